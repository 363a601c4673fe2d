/*
 * Drives a ranged enemy that moves to three units beside its target on its own side. Once there,
 * it fires a shot from the cannon every 0.75 seconds, and it stops firing as soon as it is no
 * longer at that point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyRanged : EnemyScript
{
    public GameObject cannon;
    public GameObject shot;

    Coroutine firing;
    GameObject currentShot;
    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        if(!arrived)
        {
            // Clearing the handle lets the else branch start one new loop on the next arrival.
            if(firing != null)
            {
                StopCoroutine(firing);
                firing = null;

            }

            if(player.LorR(gameObject.transform.position))
            {
                targetOffset = new Vector3(0, 0, -3);
            }else{
                targetOffset = new Vector3(0, 0, 3);
            }
            
        }
        else
        {
            // The handle check keeps only a single firing loop running while arrived stays true.
            if(firing == null)
                firing = StartCoroutine("FireContinuously");
        }

        // The base update recomputes arrived afterwards, so the branch above acts on the previous
        // frame's value.
        base.Update();
    }

    IEnumerator FireContinuously()
    {
        while (true)
        {
            currentShot = Instantiate(shot, cannon.transform.position, cannon.transform.rotation);
            // The force points along world +z whatever way the cannon faces.
            if(currentShot != null){ currentShot.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 3));}
            yield return new WaitForSeconds(0.75f);
        }
    }
}
