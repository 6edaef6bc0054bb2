using UnityEngine;

/// <summary>
/// GamePlay's button canvas; dialoge is the dialog that more balls close.
/// </summary>
public class ButtonCanvas : MonoBehaviour
{
    public static ButtonCanvas instance;
    public GameObject dialoge;

    void Awake()
    {
        instance = this;
    }
}
