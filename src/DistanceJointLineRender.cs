/*
 * Draws a three-point line from the first child through the DistanceJoint2D's connected anchor to
 * the second child, updated each frame, after spawning a knob prefab at the anchor. The object
 * needs at least two children for GetChild to succeed.
 */
using UnityEngine;

public class DistanceJointLineRender : MonoBehaviour
{
    LineRenderer myLine;
    [SerializeField]
    GameObject Knob;
    [SerializeField]
    Material mat;

    DistanceJoint2D myDis;


    // Use this for initialization
    void Start()
    {
        myLine = GetComponent<LineRenderer>();
        myDis = GetComponent<DistanceJoint2D>();

        Instantiate(Knob, myDis.connectedAnchor, Quaternion.identity);
        myLine.material = mat;
        myLine.numCornerVertices = 90;
        myLine.numCapVertices = 90;
        myLine.positionCount = 3;
    }

    // Update is called once per frame
    void Update()
    {
        myLine.SetPosition(0, this.gameObject.transform.GetChild(0).position);
        myLine.SetPosition(1, myDis.connectedAnchor);
        myLine.SetPosition(2, this.gameObject.transform.GetChild(1).position);
    }
}
