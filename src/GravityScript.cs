using UnityEngine;

public class GravityScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Disables its circle collider for one second after the player enters, then re-enables it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            GetComponent<CircleCollider2D>().enabled = false;
            Invoke("truekarega", 1f);
        }
    }

    void truekarega()
    {
        GetComponent<CircleCollider2D>().enabled = true;
    }
}
