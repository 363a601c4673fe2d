using UnityEngine;
using UnityEngine.SceneManagement;

public class net : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any collider entering reloads build index 0, with no tag check.
    /// </summary>
    void OnTriggerEnter(Collider other){
        SceneManager.LoadScene(0);
    }
}
