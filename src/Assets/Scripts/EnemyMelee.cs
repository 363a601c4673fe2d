/*
 * Drives a melee enemy that moves to one unit beside its target, damages the player on contact,
 * and then moves to twenty units out on its own side. Behaviour and the base navigation run only
 * while its renderer is visible to a camera.
 */
using UnityEngine;
using UnityEngine.Serialization;


/// <summary>
/// Monster comes to player but when it attacks, it runs away from the player
/// </summary>
public class EnemyMelee : EnemyScript
{
    public int Edamage = 1;
    /// <summary>
    /// This class only ever sets it to true, on a hit.
    /// </summary>
    [FormerlySerializedAs("reteting")] public bool retreating = false;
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
            // Behaviour runs before base.Update so the offset it picks is used for this frame's
            // destination.
            Behaviour();
            base.Update();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            other.GetComponent<PlayerScript>().damage(Edamage);
            retreating = true;
        }
    }

    void Behaviour()
    {
        if(!arrived && !retreating){
            Debug.Log("attacking");

            // LorR is true when the player's z is greater than this enemy's. For example, with the
            // player at z 5 and the enemy at z 0 the offset is -1, so the destination is one unit
            // on the enemy's side of the target.
            if(player.LorR(gameObject.transform.position)){ targetOffset = new Vector3(0, 0, -1); }else { targetOffset = new Vector3(0, 0, 1); }

        }

        // Retreat starts only after the approach point was reached; until then the approach offset
        // stays as it was.
        if(arrived && retreating){
            //go back
            Debug.Log("running away");
            if(player.LorR(gameObject.transform.position)){ targetOffset = new Vector3(0, 0, -20); }else { targetOffset = new Vector3(0, 0, 20); }
        }
    }
}
