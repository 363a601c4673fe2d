/*
 * Base enemy that each frame steers a NavMeshAgent to a target transform plus an offset that
 * subclasses set. It flags arrival when within 0.1 units on x and z, and destroys itself once HP
 * reaches zero. Start caches the agent and the scene's PlayerScript, which subclasses use for side
 * checks, so their overrides call base.Start first.
 */
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(NavMeshAgent))]
public class EnemyScript : PositionDebug
{
    /// <summary>
    /// Only damage lowers it; Update checks it each frame.
    /// </summary>
    private int HP = 20;
    private NavMeshAgent NMA;

    public Transform target;
    public bool arrived = false;

    protected Vector3 targetOffset;

    private Vector3 pos;

    protected PlayerScript player;

    // Start is called before the first frame update
    protected virtual void Start()
    {
        NMA = GetComponent<NavMeshAgent>();
        player = FindObjectOfType<PlayerScript>();
    }

    // Update is called once per frame
    protected virtual void Update()
    {

        pos = target.position + targetOffset;
        NMA.SetDestination(pos);

        // Y is ignored, so height differences never block arrival; for example, an agent at z 4.95
        // with a destination at z 5.0 counts as arrived.
        if((Mathf.Abs(NMA.gameObject.transform.position.x - NMA.destination.x) < 0.1f) && (Mathf.Abs(NMA.gameObject.transform.position.z - NMA.destination.z) < 0.1f))
        {
            arrived = true;
        }else
            arrived = false;

        if(HP <= 0)
            Destroy(gameObject);

    }

    void OnDrawGizmos()
    {
        // A new random colour on each draw makes the sphere change colour from redraw to redraw.
        if(target != null)
        DrawPosGizmo(pos, 1.5f, new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.5f, 1.0f)));
        
    }

    /// <summary>
    /// Destroys the old target object and replaces it with a new empty one at the world origin, so
    /// the enemy then heads to the origin plus its offset.
    /// </summary>
    public void clearTarget()
    {
        if(target != null)
        {Destroy(target.gameObject);}

        GameObject g = new GameObject();
        target = g.transform;
    }

    protected bool InView()
    {
        // Requires a Renderer on this same object.
        return GetComponent<Renderer>().isVisible;
    }

    public void damage(int val)
    {
        HP = HP - val;
    }
}
