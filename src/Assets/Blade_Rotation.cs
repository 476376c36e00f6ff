using UnityEngine;

public class Blade_Rotation : MonoBehaviour {
    public float w; //rotational velocity
    public float theta; //angle
    private float T; //4theta/w
    
	// Use this for initialization
	void Start () {
        // Period of one full swing, out and back, is 4*theta/w; e.g. theta 45 and w 90 give T = 2
        // seconds. w must be nonzero.
        T = 4 * theta / w;
	}
	
	// Update is called once per frame
	void Update () {
        float t = Time.time; //time since game start
        float t2 = t % T; //number of seconds into period t is
        float angle;
        // The first half of the period sweeps from -theta to +theta, and the second half sweeps
        // back.
        if (t2 < T / 2)
        {
            angle = w * t2 - theta;
        }
        else
        {
            angle = theta - w * (t2 - T / 2);
        }
        transform.localEulerAngles = new Vector3(0, 0, angle);
	}
}
