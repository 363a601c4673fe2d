/*
 * Spawns a bullet at this object's position and rotation every 2 × shooterSpeed seconds, starting
 * in Start. It deals 3 damage to the linked PlayerScript whenever a Player-tagged object collides
 * with it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shooter : MonoBehaviour
{

    public PlayerScript playerScript;
    public float shooterSpeed = 0.5f;
    [SerializeField] public int damagegiven = 5;

    public bool PlayerControlled;

    public GameObject bullet;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(fireContinuously());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator fireContinuously()
    {
        while (true)
        {
            Instantiate(bullet, transform.position, transform.rotation);
            // The default of 0.5 gives one bullet per second.
            yield return new WaitForSeconds(shooterSpeed*2);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            // Damage goes to the assigned playerScript, not to the colliding object, and is always
            // 3.
            playerScript.TakeDamage(3);
        }
    }
}
