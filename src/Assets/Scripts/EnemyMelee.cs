using UnityEngine;


/// <summary>
/// Monster comes to player but when it attacks, it runs away from the player
/// </summary>
public class EnemyMelee : EnemyScript
{
    public int Edamage = 1;
    public bool reteting = false;
    private Vector3 ogSpawn;

    protected override void Start()
    {
        base.Start();
        ogSpawn = this.transform.position;

    }

    protected override void Update()
    {
        if(InView())
        {
            Behaviour();
            base.Update();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            other.GetComponent<PlayerScript>().damage(Edamage);
            reteting = true;
        }
    }

    void Behaviour()
    {
        if(!arrived && !reteting){
            Debug.Log("attacking");

            if(player.LorR(gameObject.transform.position)){ targetOffset = new Vector3(0, 0, -1); }else { targetOffset = new Vector3(0, 0, 1); }

        }

        if(arrived && reteting){
            //go back
            Debug.Log("running away");
            if(player.LorR(gameObject.transform.position)){ targetOffset = new Vector3(0, 0, -20); }else { targetOffset = new Vector3(0, 0, 20); }
        }
    }
}
