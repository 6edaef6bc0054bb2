using UnityEngine;

public class DestroyParticle : MonoBehaviour {

    ParticleSystem part;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        // Removes the object on the first frame its particle system is no longer playing.
        if (this.gameObject.GetComponent<ParticleSystem>().isPlaying)
        {
            return;
        }

        Destroy(this.gameObject);
	}
}
