using UnityEngine;
/// <summary>
/// make an empty object and put here to make a "patrol route" for ememies
/// </summary>
public class basic_mov : MonoBehaviour
{
    /// <summary>
    /// pointA - used in conjunction with bool to check if enemy is already in that "lane"
    /// </summary>
    [SerializeField] private Transform pointA;
    /// pointB - used in conjunction with bool to check if enemy is already in that "lane"
    [SerializeField] private Transform pointB;

    /// <summary>
    /// reached... - for when the pointA or pointB is reached
    /// </summary>
    private bool reachedPointA;
    private bool reachedPointB;

    private int inHP;
    public ProgressBar HPShow;
    /// <summary>
    /// enemyHP - used for healthpoints
    /// </summary>
    public int hp = 20;

    /// <summary>
    /// Speed at which the enemy travels at
    /// </summary>
    private float enemySpeed = 6.0f;

    /// <summary>
    /// currentGoToPosition - the point the enemy is currently heading to
    /// </summary>
    private Transform currentGoToPosition;

    Animation_runner AR;
    bool tL = true;

    public GameObject LeftGO;
    public GameObject RightGO;

    private bool tR;

    void Start() {
        AR = GetComponent<Animation_runner>();

        inHP = hp;

        // Position is flattened to x 0, y 0 at pointA's z, so the enemy only ever moves along z.
        transform.position = Zmov(pointA.position); //start at point A
    }

    void Tright()
    {
        tR = true;
        tL = false;
        RightGO.SetActive(true);
        LeftGO.SetActive(false);
    }

    void Tleft()
    {
        tL = true;
        tR = false;
        RightGO.SetActive(false);
        LeftGO.SetActive(true);
    }

    /// <summary>
    /// True only when vec1 is strictly further along z.
    /// </summary>
    bool LR(Vector3 vec1, Vector3 vec2)
    {
        if(vec1.z > vec2.z)
            return true;

        return false;
    }

    void Update()
    {
        HPShow.setmax = inHP;
        HPShow.setval = hp;

        // Destroy takes effect after this frame, so the rest of Update still runs.
        if(hp <= 0)
            Destroy(this.gameObject);

        // Heads to B once A was reached, otherwise to A. Both flags start false, so the first goal
        // is A.
        currentGoToPosition = reachedPointA ? pointB : pointA;

            // Faces right while its z exceeds the goal's z, otherwise left.
            if(LR(transform.position, currentGoToPosition.position))
            {
                if(!tR) { Tright();}
            }else
                if(!tL) { Tleft();}

        // Rebinds Animation_runner to the active model so the Running flag reaches the visible
        // Animator.
        if(tR){
            AR.ani = RightGO.GetComponent<Animator>();
            AR.character = RightGO;
        }

        if(tL){
            AR.ani = LeftGO.GetComponent<Animator>();
            AR.character = LeftGO;
        }

        // MoveTowards lands exactly on the goal, which lets the exact z comparisons below succeed.
        // Speed is 6 units per second.
        transform.position = Vector3.MoveTowards(Zmov(transform.position), Zmov(currentGoToPosition.position), enemySpeed * Time.deltaTime);

        // The flags flip only on exact arrival. In between, the last flag keeps the current leg.
        if(transform.position.z == pointA.position.z)
        {
            reachedPointA = true;
            reachedPointB = false;
        }else if(transform.position.z == pointB.position.z)
        {
            reachedPointA = false;
            reachedPointB = true;
        }
        
    }

    /// <summary>
    /// Drops x and y, keeping only z.
    /// </summary>
    Vector3 Zmov(Vector3 input)
    {
        return new Vector3(0, 0, input.z);
    }
}
