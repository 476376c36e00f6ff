/*
 * Acts as a level exit that stays shut until something sets open on the shared instance S; each
 * frame after that it shows the open sprite and enables its trigger, and Player contact with that
 * trigger loads nest_level_name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Open_Door : MonoBehaviour {
    public static Open_Door S;
    public bool open;
	private SpriteRenderer self_render;
    public Sprite open_door;
    private BoxCollider exit_trigger;
    public string nest_level_name; // name of next level

	// Use this for initialization
	void Start () {
        self_render = GetComponent<SpriteRenderer>();
        exit_trigger = GetComponent<BoxCollider>();
        // Keeps the exit inert until the door is opened.
        exit_trigger.enabled = false;
        S = this;
    }
	
	// Update is called once per frame
	void Update () {
		if (open)
        {
            self_render.sprite = open_door;
            exit_trigger.enabled = true;
        }
	}
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            SceneManager.LoadScene(nest_level_name);
            print("exited!");
        }
    }
}
