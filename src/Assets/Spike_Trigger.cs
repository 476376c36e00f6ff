using UnityEngine;

public class Spike_Trigger : MonoBehaviour {
    public static Spike_Trigger S;
    // instantly turn off spike when triggered, thus we need access to the spike object
    public GameObject spike;
    private Renderer self_renderer;
    
	// Use this for initialization
	void Start () {
        S = this;
        self_renderer = GetComponent<Renderer>();
	}

    // Update is called once per frame
    void Update () {
		
	}
    private void OnTriggerEnter(Collider coll)
    {
        // Only a Head-tagged collider disarms the spikes. The tint turns green to show it.
        if (coll.gameObject.tag == "Head")
        {
            self_renderer.material.color = Color.green;
            // Deactivating the spike also disables its collider, so touching it no longer loads a
            // scene.
            spike.SetActive(false);
        }
    }
}
