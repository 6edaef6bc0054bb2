/*
 * Acts as a kill zone: when a Player-tagged collider enters before the level is complete, it plays
 * a random fail sound, destroys the player's parent object, and one second later resets the camera
 * to the origin and respawns the prefab at the Ball's starting position.
 */
using UnityEngine;

public class DeadScript : MonoBehaviour {


    Vector3 startPos;
    [SerializeField]
    GameObject PlayerPrefab;
    public int deads;

    // Use this for initialization
    void Start  () {
        startPos = GameObject.Find("Ball").transform.position;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player" && !FindObjectOfType<PlayerScript>().comp)
        {
            FindObjectOfType<AudioManager>().Fail[Random.Range(0, FindObjectOfType<AudioManager>().Fail.Length)].Play() ;
            Destroy(col.gameObject.transform.parent.gameObject);
            Invoke("Instati", 1f);

            // deads runs 0 to 5; the sixth death in a row resets it to 0 and, with no power-ups
            // left and VideoAppear 1, shows the offer canvas.
            if(deads <= 4)
            {
                deads++;
            }
            else
            {
                if(PlayerPrefs.GetInt("PowerUps") == 0 && GlobalValue.VideoAppear == 1)
                {
                    FindObjectOfType<GameManager>().offerCanvasDisplay();
                }
                deads = 0;
            }

        }
    }

    void Instati()
    {
        Camera.main.transform.position = new Vector3(0f, 0f, -10f);
        Instantiate(PlayerPrefab, startPos, Quaternion.identity);
    }
}
