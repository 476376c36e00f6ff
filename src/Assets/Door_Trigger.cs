using UnityEngine;

// can *only* be triggered by the "head" tagged object.
// when triggered, opens the door through the static door instance
public class Door_Trigger : MonoBehaviour {
    private Renderer self_renderer;
	// Use this for initialization
	void Start () {
        self_renderer = GetComponent<Renderer>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider coll)
    {
        // Only a Head-tagged collider opens the door. The green tint shows the switch was hit.
        if (coll.gameObject.tag == "Head")
        {
            OpenDoor();
            self_renderer.material.color = Color.green;
        }
    }
    public void OpenDoor()
    {
        // Open_Door.S is assigned in the door's Start, so a door must exist in the scene.
        Open_Door.S.open = true;
    }
}
