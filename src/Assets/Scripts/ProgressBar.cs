/*
 * Shows a value against a maximum as an image fill and as "val / max" text. Owners push both
 * numbers through the write-only setters, and Update refreshes the display.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ProgressBar : MonoBehaviour
{
    public Image progressBar;
    public TextMeshProUGUI txt;

    private int max;
    private int val;

    private int per;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Skipping zeros avoids dividing by zero, but it also leaves the last display in place
        // when val drops to 0.
        if(val != 0 && max != 0)
        {
                    // Integer division truncates to a whole percent; for example, 7 of 20 gives 35
                    // and a fill of 0.35.
                    per = val * 100 / max;
                    progressBar.fillAmount = per / 100f;
                    txt.text = val.ToString() + " / " + max.ToString();
        }
    }

    public int setval
    {
        set{val = value; }
    }

    public int setmax
    {
        set {max = value; }
    }

    /// <summary>
    /// The last whole percent computed in Update.
    /// </summary>
    public int returnVal
    {
        get {return per;}
    }
}
