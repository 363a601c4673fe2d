using UnityEngine;

public class NomovEnemy : MonoBehaviour
{

    public int hp = 2;
    private int inHP;
    public ProgressBar HPShow;

    // Start is called before the first frame update
    void Start()
    {
        // The starting hp becomes the bar maximum before any damage.
        inHP = hp;
    }

    // Update is called once per frame
    void Update()
    {
        // Pushed every frame. At 0 hp the bar keeps its last value, because ProgressBar skips
        // zeros.
        HPShow.setmax = inHP;
        HPShow.setval = hp;

        if(hp <= 0)
            Destroy(this.gameObject);
    }
}
