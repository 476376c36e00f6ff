using UnityEngine;
using UnityEngine.SceneManagement;

public class Blade : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider col)
    {
        // Any contact with a Player-tagged collider loads Third_Level at once.
        if (col.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("Third_Level");
        }
    }
}
