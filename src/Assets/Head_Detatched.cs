using UnityEngine;

public class Head_Detatched : MonoBehaviour {
    // this has to be static to be referenced by the player object
    public static Head_Detatched S;
    
	// Use this for initialization
	void Start () {
        // Each newly spawned head overwrites S, so S points to the latest one.
        S = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
