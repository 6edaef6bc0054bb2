/*
 * Opens each level with the camera parked at (xMax, yMin), waits one second, then glides it to the
 * origin at Speed units per second. Once the camera sits exactly at (0, 0, -10), canMove becomes
 * true and LateUpdate follows the object named Circle512X512, clamped to the min and max bounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraFollow : MonoBehaviour
{
    [SerializeField]
    private float Speed = 5.0f;
    [SerializeField]
    private float xMax;
    [SerializeField]
    private float yMax;
    [SerializeField]
    private float xMin;
    [SerializeField]
    private float yMin;

    GameObject target;
    bool canMove, wait;


    void Awake()
    {
        this.transform.position = new Vector3(xMax, yMin, -10);

    }

    // Use this for initialization
    void Start()
    {
        Invoke("CamMove", 1f);
    }

    // Update is called once per frame
    void Update()
    {

        // Looked up by name every frame, so a respawned ball is picked up automatically.
        target = GameObject.Find("Circle512X512");
    }

    void LateUpdate()
    {

        if (!canMove && wait)
        {

            this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(0, 0, -10), Speed * Time.deltaTime);
        }

        if (target != null)

            if (canMove)
            {
                transform.position = new Vector3(Mathf.Clamp(target.transform.position.x, xMin, xMax), Mathf.Clamp(target.transform.position.y, yMin, yMax), this.transform.position.z);
            }

        if (this.transform.position == new Vector3(0, 0, -10))
        {
            canMove = true;

        }
    }

    void CamMove()
    {
        wait = true;
    }


}
