/*
 * Moves the player with the same keys, health bar, grounded indicator and camera follow as
 * PlayerScript. It faces left or right by rotating RotatePlayer to -90 or 90 degrees about y
 * instead of swapping models, and has no sword or animator handling.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class PlayerScript2 : MonoBehaviour
{
    public int HPcurrent = 20;
    public int HPfull;
    private float thrust = 15.5f;
    private Rigidbody rb;
    private Camera camobj;
    public Vector3 playerPos;
    public ProgressBar HPShow;
    public ColourChange cc;
    private float smoothSpeed = 0.5f;
    private float smoothSpeedR2 = 0.75f;
    private Vector3 offset = new Vector3(-10, 0, 0);
    private float distToGround;

    [SerializeField] private float groundCheckDistance = 1f;

    public GameObject r2;
    public GameObject RotatePlayer;
    public Abilities A1;
    public Abilities A2;
    public Abilities A3;

    private bool tR;
    /// <summary>
    /// Both start false, so the first A or D press sets the facing.
    /// </summary>
    private bool tL;

    // Start is called before the first frame update
    void Start()
    {
        HPfull = HPcurrent;
        rb = GetComponent<Rigidbody>();
        camobj = Camera.main;
        distToGround = GetComponent<Collider>().bounds.extents.y;
    }

    private bool isGrounded()
    {
        RaycastHit hit;
        if(Physics.Raycast(transform.position, Vector3.down, out hit, groundCheckDistance))
        {
            if(hit.transform.gameObject.layer == 6){ return true;}else { return false;}
        }

        return false;
        
    }

    // Update is called once per frame
    void Update()
    {
        HPShow.setmax = HPfull;
        HPShow.setval = HPcurrent;
        
        cc.toggle = isGrounded();

        if(Input.GetKey(KeyCode.Space)){

            if(isGrounded())
            {
                rb.AddRelativeForce(Vector3.up * thrust);
            }

            
        }

        if(Input.GetKey(KeyCode.A)){
            rb.AddRelativeForce(Vector3.forward * thrust);
            if(!tR) {Tright();}
            
        }

        if(Input.GetKey(KeyCode.D)){
           rb.AddRelativeForce(Vector3.back * thrust);
            if(!tL) {Tleft();}
        }

        playerPos = transform.position;
        
        
    }

    void Tright()
    {
        tR = true;
        tL = false;
        // Sets an absolute world rotation, so any other rotation on RotatePlayer is replaced.
        RotatePlayer.transform.rotation = Quaternion.Euler(0, 90, 0);
        
    }

    void Tleft()
    {
        tL = true;
        tR = false;
        RotatePlayer.transform.rotation = Quaternion.Euler(0, -90, 0);
    }

    private void FixedUpdate()
    {
        
        
        Vector3 desiredPosition = camobj.transform.position + offset;
        // Midpoint of the player and the camera's shifted position; a player at z 0 and a camera
        // at z 10 put the camera at z 5, with x pinned at -10.
        Vector3 smoothedPosition = Vector3.Lerp(playerPos, desiredPosition, smoothSpeed);
        camobj.transform.position = new Vector3(-10, smoothedPosition.y, smoothedPosition.z);


        // r2 uses factor 0.75, so a player at z 0 and r2 at z 8 give z 6, while r2 keeps its y.
        Vector3 desiredPositionR2 = r2.transform.position + offset;
        Vector3 smoothedPositionR2 = Vector3.Lerp(playerPos, desiredPositionR2, smoothSpeedR2);
        r2.transform.position = new Vector3(-1, r2.transform.position.y, smoothedPositionR2.z);
    }

    /// <summary>
    /// Only subtracts; unlike TakeDamage it never destroys the player.
    /// </summary>
    public void damage(int val)
    {
        HPcurrent = HPcurrent - val;
    }

    public bool LorR(Vector3 input)
    {
        if(gameObject.transform.position.z > input.z)
        {
            return true; //attemped screen left
        }else
            return false; //attemped screen right
    }

    /// <summary>
    /// Destroys the player once HP is zero or below.
    /// </summary>
    public void TakeDamage(int amount)
    {
        HPcurrent -= amount;
        if(HPcurrent <= 0)
        {
            Destroy(gameObject);
        }
    }
}
