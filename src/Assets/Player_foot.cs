using UnityEngine;

public class Player_foot : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerStay(Collider coll)
    {
        if (coll.tag == "Ground")
        {
            // This is reasserted every physics step while touching ground, so leaving one of two
            // overlapping grounds recovers on the next step.
            Player.S.on_ground = true;
        }
    }
    void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Ground")
        {
            Player.S.on_ground = false;
        }
    }
}
