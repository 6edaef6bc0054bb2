using UnityEngine;

/// <summary>
/// Replaces this object's sprite with bg once, at start.
/// </summary>
public class BGFlip : MonoBehaviour {

    public Sprite bg;



    // Use this for initialization
    void Start () {
        
        this.GetComponent<SpriteRenderer>().sprite = bg;

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
