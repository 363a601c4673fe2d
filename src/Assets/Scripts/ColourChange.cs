using UnityEngine;
using UnityEngine.UI;

public class ColourChange : MonoBehaviour
{
    public Color col1;
    public Color col2;

    public Image img;

    public bool toggle;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Colour is reapplied every frame, so a change to toggle shows on the next Update: col2
        // when true, col1 when false.
        if(toggle)
        {
            img.color = col2;
        }else
            img.color = col1;
    }
}
