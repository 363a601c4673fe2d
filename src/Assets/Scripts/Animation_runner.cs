using UnityEngine;

public class Animation_runner : MonoBehaviour
{
    public Animator ani;
    public GameObject character;
    public AnimationClip sprint;

    //attributes

    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A sleeping Rigidbody counts as standing still. Any motion above the sleep threshold sets
        // Running.
        if(gameObject.GetComponent<Rigidbody>().IsSleeping()){
            ani.SetBool("Running", false);
        }else
            ani.SetBool("Running", true);
    }
}
