/*
 * Controls a spawned power projectile that lives at most 2.5 seconds and completes the level if it
 * reaches a Goal first. A trigger or solid contact with a Goal plays the completion sounds, sets
 * PlayerScript.PowerComp and calls Levelpaar, unless PlayerScript.comp is already set. A solid
 * collision also tints the goal red and spawns an impact effect at double scale. Touching the
 * MainCamera-tagged object destroys the projectile early.
 */
using UnityEngine;

public class BallPowerScript : MonoBehaviour {
    Animator myAnim;
    public GameObject hitImpact;

    // Use this for initialization
    void Start () {
        Destroy(this.gameObject, 2.5f);
    }
	
	// Update is called once per frame
	void Update () {
    }



    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag=="Goal" && !FindObjectOfType<PlayerScript>().comp)
        {
            FindObjectOfType<AudioManager>().CompSound1.Play();
            FindObjectOfType<AudioManager>().Success.Play();
            FindObjectOfType<PlayerScript>().PowerComp = true;
            FindObjectOfType<PlayerScript>().Levelpaar();
        }
        if(col.gameObject.tag == "MainCamera")
        {
            Destroy(this.gameObject);
        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Goal" && !FindObjectOfType<PlayerScript>().comp)
        {
            col.collider.GetComponent<SpriteRenderer>().color = Color.red;

            // Uses the first contact point so the impact effect appears where the projectile
            // struck.
            ContactPoint2D contact = col.contacts[0];
            GameObject HitObject = Instantiate(hitImpact, contact.point, Quaternion.identity);
            HitObject.transform.localScale = new Vector3(2, 2, 2);

            FindObjectOfType<AudioManager>().CompSound1.Play();
            FindObjectOfType<AudioManager>().Success.Play();

            FindObjectOfType<PlayerScript>().PowerComp = true;
            FindObjectOfType<PlayerScript>().Levelpaar();
        }
        if (col.gameObject.tag == "MainCamera")
        {
            Destroy(this.gameObject);
        }
    }
}
