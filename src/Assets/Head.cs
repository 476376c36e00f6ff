using UnityEngine;

public class Head : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public bool Blocked(Vector3 dir)
    {
        // Blocking is only reported while attached. The ray reaches 0.1 units from the head.
        return Player.S.head_state == Head_state.attatched && Physics.Raycast(transform.position, dir, 0.1f);
    }
    
}
