using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed = 1f;

    void Update()
    {
        StartCoroutine(shoter());
        transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.Self); //superceded by addforce

    }

    void OnTriggerEnter(Collider other) {
        Destroy(this);
        Destroy(other.gameObject);
    }

    IEnumerator shoter()
    {
        while (true)
        {
            Destroy(this);
            yield return new WaitForSeconds(0.5f);
        }
    }


}
