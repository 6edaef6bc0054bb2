using UnityEngine;
using UnityEngine.UI;

public class LevelNameTextScript : MonoBehaviour {

    Text myTex;

	// Use this for initialization
	void Start () {
        myTex = GetComponent<Text>();
        // Shows the grandparent object's name, so this object must sit at least two levels deep.
        myTex.text = this.gameObject.transform.parent.parent.gameObject.name;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
