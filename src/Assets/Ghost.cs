/*
 * Drives the object vertically at speed vel, flipping the sign of its velocity once it reaches
 * height 0 or 9, and loads Fourth_Level when a Head or Player tagged collider touches it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ghost : MonoBehaviour {
    private Rigidbody ghost_body;
    public float vel;
	// Use this for initialization
	void Start () {
        ghost_body = GetComponent<Rigidbody>();
        ghost_body.velocity = new Vector3(0, vel, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Past either bound the same velocity is reassigned each frame, so overshoot does no harm.
		if(transform.position.y <= 0) 
        {
            ghost_body.velocity = new Vector3(0, vel, 0);
        }
        else if(transform.position.y >= 9)
        {
            ghost_body.velocity = new Vector3(0, vel*-1, 0);
        }
	}
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Head" || col.gameObject.tag == "Player") 
        {
            SceneManager.LoadScene("Fourth_Level");
        }
    }
}
