/*
 * Moves a projectile along its own forward axis and destroys it half a second after it spawns, or
 * as soon as it enters any trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed = 1f;

    void Start()
    {
        StartCoroutine(destroyAfterLifetime());
    }

    void Update()
    {
        // Speed is in units per second because it is scaled by frame time.
        transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.Self); //superceded by addforce

    }

    void OnTriggerEnter(Collider other) {
        Destroy(gameObject);
        // The touched object is destroyed along with the bullet.
        Destroy(other.gameObject);
    }

    IEnumerator destroyAfterLifetime()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            Destroy(gameObject);
        }
    }


}
