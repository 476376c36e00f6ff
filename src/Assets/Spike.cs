using UnityEngine;
using UnityEngine.SceneManagement;

public class Spike : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    // if player touches spikes, instantly load next scene (or repeat the level)
    private void OnTriggerEnter(Collider col)
    {
        // Touching any spike loads Second_Level, whatever scene it sits in.
        if (col.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("Second_Level");
        }
    }
}
