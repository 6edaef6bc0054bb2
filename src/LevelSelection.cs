/*
 * Drives a level ball on the level-select screen. While moving is true, each frame pans the camera
 * toward the highest group of ten whose first level is unlocked, stopping on arrival;
 * ButtonManager's paging waits for that. A tap starts loading "Level " plus the parent's name with
 * activation held, and fades the ball and its two sibling hands while making the hands dynamic.
 * One second later it triggers smoke-in, then after another 0.7 seconds smoke-out and activation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

    GameObject[] hand;
    bool balltapped;
    public GameObject Effects;
    public Color[] myCol;
    public bool moving = true;
    AsyncOperation async;
    Animator myAnim;
    float alpha = 1f;
    /// <summary>
    /// Static, so it is shared by every ball on the screen and records the last frame in which any
    /// ball panned.
    /// </summary>
    static int panFrame;

    // Use this for initialization
    void Awake()
    {
        // Marks Level 1 unlocked on every entry, so LevelCheck always finds at least the 1-10
        // group.
        PlayerPrefs.SetInt("Level 1", 1);
    }
	void Start () {
        hand = new GameObject[2];
        for (int i = 0; i < hand.Length; i++)
        {
            // Takes the parent's second and third children as the hands, so the parent needs at
            // least three children.
            hand[i] = this.gameObject.transform.parent.GetChild(i + 1).gameObject;
        }
        moving = true;
        myAnim = GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        LevelCheck();

        if (balltapped)
        {

            // Lerp by 2 times deltaTime shrinks alpha by a fraction each frame, about 3.3 percent
            // at 60 fps, so it approaches 0 without reaching it exactly.
            alpha = Mathf.Lerp(alpha, 0f, Time.deltaTime * 2f);
            for (int i = 0; i < hand.Length; i++)
            {
                hand[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);
                hand[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);
                this.gameObject.transform.GetChild(0).gameObject.GetComponent<TextMesh>().color = new Color(1f, 1f, 1f, alpha);
            }
               
        }
    }

    private void OnMouseDown()
    {
        FindObjectOfType<AudioManager>().CompSound1.Play();
        FindObjectOfType<AudioManager>().ButtonTap.Play();

        balltapped = true;


        

        Invoke("Anim", 1f);

        // Disabling the collider stops a second tap from starting another load.
        this.GetComponent<CircleCollider2D>().enabled = false;

        async = SceneManager.LoadSceneAsync("Level " + this.gameObject.transform.parent.gameObject.name);
        // Holding activation keeps the level from replacing this scene until LoadScene runs after
        // smoke-in.
        async.allowSceneActivation = false;

    }

    void Anim()
    {
        // myAnim is the Animator under the Smoky-tagged object found in Start.
        myAnim.SetTrigger("SmokeIn");
        Invoke("LoadScene", 0.7f);
    }

    void LoadScene()
    {
        myAnim.SetTrigger("SmokeOut");
        async.allowSceneActivation = true;
    }

    void LevelCheck()
    {
        if (moving == true)
        {
            // Only the first ball to run in a frame moves the camera.
            float step = panFrame == Time.frameCount ? 0f : 0.02f;
            // Storing the frame gives every later ball in this frame a step of 0; at 0.02 units
            // per frame a 5.625 gap takes 282 frames.
            panFrame = Time.frameCount;
            // Checks from the highest group down, so with Level 21 unlocked but not Level 31 the
            // camera heads to 21-30.
            if (PlayerPrefs.GetInt("Level 51") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("51-60").transform.position + new Vector3(0, 0, -10), step);
                if (Camera.main.transform.position == GameObject.Find("51-60").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level 41") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("41-50").transform.position + new Vector3(0, 0, -10), step);
                if (Camera.main.transform.position == GameObject.Find("41-50").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level 31") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("31-40").transform.position + new Vector3(0, 0, -10), step);
                if (Camera.main.transform.position == GameObject.Find("31-40").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level 21") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("21-30").transform.position + new Vector3(0, 0, -10), step);
                if (Camera.main.transform.position == GameObject.Find("21-30").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level 11") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("11-20").transform.position + new Vector3(0, 0, -10), step);
                if (Camera.main.transform.position == GameObject.Find("11-20").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
            else if (PlayerPrefs.GetInt("Level 1") == 1)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, GameObject.Find("1-10").transform.position + new Vector3(0, 0, -10), step);
                if (Camera.main.transform.position == GameObject.Find("1-10").transform.position + new Vector3(0, 0, -10))
                {
                    moving = false;
                }
            }
        }
    }
}
