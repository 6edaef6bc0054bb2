/*
 * Draws a rope from just above this object to its DistanceJoint2D's connected anchor, refreshing
 * both ends every frame, and spawns a knob prefab at that anchor once in Start.
 */
using UnityEngine;

public class DistanceJoint2Points : MonoBehaviour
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
        // High corner and cap vertex counts round the line's bends and ends.
        myLine.numCornerVertices = 90;
        myLine.numCapVertices = 90;
    }

    // Update is called once per frame
    void Update()
    {
        myLine.SetPosition(0, this.gameObject.transform.position + new Vector3(0, 0.25f, 0));
        myLine.SetPosition(1, myDis.connectedAnchor);
    }
}
