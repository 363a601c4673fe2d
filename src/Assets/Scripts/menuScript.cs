/*
 * Runs the menu. F5 flips which of two cameras renders. The public methods set animator flags for
 * menu and options transitions, quit the application, or load a scene by build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuScript : MonoBehaviour
{

    public Camera cam1;
    public Camera cam2;

    /// <summary>
    /// True means cam2 is active, matching the state Start sets.
    /// </summary>
    bool tog = true;

    // Start is called before the first frame update
    void Start()
    {
        cam2.enabled = true;
        cam1.enabled = false;
    }

    void switchCamera()
    {
        if(tog)
        {
            cam1.enabled = true;
            cam2.enabled = false;
            tog = false;
            
        }else
        {
            cam2.enabled = true;
            cam1.enabled = false;
            tog = true;
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        if(Input.GetKeyDown(KeyCode.F5))
            switchCamera();
    }

    

    public void gotooptions(Animator ani)
    {
        ani.SetBool("ToOptions", true);
        ani.SetBool("ToMenu", false);
        // The flag is cleared after half a second of real time, so the transition fires once and
        // still works while timeScale is 0.
        StartCoroutine(optionsTime(ani));
    }

    public void gotomenu(Animator ani)
    {
        ani.SetBool("ToOptions", false);
        ani.SetBool("ToMenu", true);
        // Sets ToMenu and clears ToOptions so only one transition is requested at a time.
        StartCoroutine(menuTime(ani));
    }

    IEnumerator menuTime(Animator ani)
    {
        
        yield return new WaitForSecondsRealtime(0.5f);
        ani.SetBool("ToMenu", false);
    }

    IEnumerator optionsTime(Animator ani)
    {
        yield return new WaitForSecondsRealtime(0.5f);
        ani.SetBool("ToOptions", false);

    }

    public void exit()
    {
        // Has no effect when running in the editor.
        Application.Quit();
    }

    public void gotoScene(int index)
    {
        // The index follows the scene order in the build settings.
        SceneManager.LoadScene(index);
    }


}
