using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(NavMeshAgent))]
public class EnemyScript : PositionDebug
{
    private int HP;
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

        if(HP == 0)
            Destroy(this);

    }

    void OnDrawGizmos()
    {
        
        
        DrawPosGizmo(pos, 1.5f, new Color(1.0f, 1.0f, 1.0f));
        
    }

    public void clearTarget()
    {
        if(target != null)
        {Destroy(target.gameObject);}

        GameObject g = new GameObject();
        target = g.transform;
    }

    protected bool InView()
    {
        return GetComponent<Renderer>().isVisible;
    }

    public void damage(int val)
    {
        HP = HP - val;
    }
}
