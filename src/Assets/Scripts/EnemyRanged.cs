using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyRanged : EnemyScript
{
    public GameObject cannon;
    public GameObject shot;

    Coroutine c;
    GameObject currentC;
    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        if(!arrived)
        {
            if(c != null)
            {
                StopCoroutine(c);
                c = null;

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
            if(c == null)
                c = StartCoroutine("FireContinuously");
        }

        base.Update();
    }

    IEnumerator FireContinuously()
    {
        while (true)
        {
            currentC = Instantiate(shot, cannon.transform.position, cannon.transform.rotation);
            if(currentC != null){ currentC.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 3));}
            yield return new WaitForSeconds(0.75f);
        }
    }
}
