using UnityEngine;
using UnityEngine.SceneManagement;

public class BGTextScript : MonoBehaviour
{

    MeshRenderer myMesh;
    TextMesh myText;

    // Use this for initialization
    void Start()
    {
        myMesh = GetComponent<MeshRenderer>();
        // Sorting order -19 draws the text behind anything on a higher order in the same layer.
        myMesh.sortingOrder = -19;
        myText = GetComponent<TextMesh>();
        // Drops the first six characters of the scene name, e.g. "Level 12" becomes "12".
        myText.text = SceneManager.GetActiveScene().name.Substring(6);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
