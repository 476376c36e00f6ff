using UnityEngine;

public enum Head_state { attatched, detatched };
public class Player : MonoBehaviour {
    private enum Direction { left, right };
    public static Player S;
    private Rigidbody self_body;
    public float force_magnitude;
    public bool on_ground;
    public Head_state head_state;
    private Direction dir;
    private GameObject head;
    private GameObject head_detatched;
    private bool can_pick_up;
    private SphereCollider head_collider;
    public GameObject head_detatched_prefab;

    void Awake()
    {
        // S is set in Awake so other scripts can use it during their Start.
        S = this;
    }
    // Use this for initialization
    void Start () {
        head_collider = GetComponent<SphereCollider>();
        head = transform.FindChild("Head").gameObject;
        head_state = Head_state.attatched;
        dir = Direction.right;
        on_ground = false;
        self_body = GetComponent<Rigidbody>();

    }

    // Update is called once per frame
    void Update () {

        // if body is moving right, set direction to be right
        if (self_body.velocity.x > 0)
        {
            dir = Direction.right;
        }
        else if (self_body.velocity.x < 0)
        {
            dir = Direction.left;
        }

        // if head is detatched, disable it
        if (head_state == Head_state.detatched)
        {
            // The collider and head child follow head_state every frame, so other code only needs
            // to change the state.
            head_collider.enabled = false;
            head.SetActive(false);
        }
        else
        {
            head_collider.enabled = true;
            head.SetActive(true);
        } 

        // move player 
        float horizontalMove = 0;
        // With no arrow key held, horizontal velocity is set to zero, so the player stops
        // instantly.
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
        {
            horizontalMove = Input.GetAxis("Horizontal") * 10;
        }

        // Vertical speed is kept unless Up is held.
        float verticalMove = self_body.velocity.y; //no change
        if (Input.GetKey(KeyCode.UpArrow))
        {
            verticalMove = Input.GetAxis("Vertical") * 10;
        }

        Vector3 theVelocity = self_body.velocity;
        theVelocity.x = horizontalMove;

        // Vertical input only applies while the foot reports ground, so the player cannot steer or
        // jump in midair.
        if (on_ground)
        {
            theVelocity.y = verticalMove;
        }
        self_body.velocity = theVelocity;

        // if head is attatched to body
        if (head_state == Head_state.attatched) 
        {  
            // if detatch, set to state of being detatched and shoot out head
            //   if going left, shoot out head left
            if (Input.GetKeyDown("b")) 
            {
                // The attached head is hidden on the next frame by the state check above.
                head_state = Head_state.detatched;
                GameObject new_head = Instantiate(head_detatched_prefab) as GameObject;
                Vector3 pos = head.transform.position;
                pos.y += 0.1f;
                new_head.transform.position = pos;
                // The head is thrown the way the body last moved. dir keeps its value while
                // standing still.
                if (dir == Direction.left)
                {
                    Rigidbody body = new_head.GetComponent<Rigidbody>();
                    // Clearing velocity first makes every throw start from rest with the same
                    // impulse.
                    body.velocity = Vector3.zero;
                    body.AddForce(Vector3.left * force_magnitude);
                }
                else 
                {
                    Rigidbody body = new_head.GetComponent<Rigidbody>();
                    body.velocity = Vector3.zero;
                    body.AddForce(Vector3.right * force_magnitude);
                }
            } 
        }
        else if (Input.GetKeyDown("b") && Vector3.Magnitude(Head_Detatched.S.transform.position - transform.position) <= 1.5)
        {
            // set state to being attatched and destroy detatched head object
            head_state = Head_state.attatched;
            // Head_Detatched.S still refers to this destroyed object until another head is thrown.
            Destroy(Head_Detatched.S.gameObject);
        }

    }
    void FixedUpdate()
    {
    }
}
