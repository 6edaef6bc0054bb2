/*
 * Draws a line from this object to its HingeJoint2D's connected anchor each frame, after placing a
 * knob prefab at that anchor once; the joint is fetched again on every Update.
 */
using UnityEngine;

public class LineRenderScript : MonoBehaviour {
    LineRenderer myLine;
    [SerializeField]
    GameObject Knob;
    [SerializeField]
    Material mat;

	// Use this for initialization
	void Start () {
        myLine = GetComponent<LineRenderer>();
        Instantiate(Knob, this.gameObject.GetComponent<HingeJoint2D>().connectedAnchor, Quaternion.identity);
        myLine.material = mat;

        myLine.numCapVertices = 90;
       

    }
	
	// Update is called once per frame
	void Update () {
        myLine.SetPosition(0, this.transform.position );
        myLine.SetPosition(1, this.gameObject.GetComponent<HingeJoint2D>().connectedAnchor);
	}
}
