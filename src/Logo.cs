/*
 * Plays the splash: the name and caption fade in over the first two seconds and out until four
 * while the name grows. Then the background fades to transparent, and scene 1 loads at six
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Logo : MonoBehaviour
{
    public Text CompanyName; //TEXT
    public GameObject CN;
    public Text Create;

    public SpriteRenderer Background;
    private Color32 StColor;
    private Color32 EndColor;
    private Color32 BackEndColor;
    private Color32 BackStColor;

    public float timer;

    private float t;
    private int x;
    void Start()
    {
        StColor = new Color32(0, 0, 0, 0);
        EndColor = new Color32(255, 255, 255, 255);
        BackEndColor = new Color32(35, 31, 32, 0);
        BackStColor = new Color32(35, 31, 32, 255);

    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so timer counts seconds while t
        // moves a fixed amount per step.
        timer += Time.deltaTime;

        CompanyName.rectTransform.localScale = new Vector2(CompanyName.rectTransform.localScale.x + 0.001f, CompanyName.rectTransform.localScale.x + 0.001f);
       

        if (timer < 2f)
        {
            t += 0.01f;
            // Color32.Lerp clamps t to 0..1, so the colour holds at full white once t passes 1.
            CompanyName.color = Color32.Lerp(StColor, EndColor, t);
            Create.color = Color32.Lerp(StColor, EndColor, t);
        }

        if (timer > 2f && timer < 4f)
        {
            t -= 0.01f;
            CompanyName.color = Color32.Lerp(StColor, EndColor, t);
            Create.color = Color32.Lerp(StColor, EndColor, t);
            if (t == 0)
                CN.SetActive(false);
        }

        if (timer >= 4f)
        {
            t += 0.02f;
            Background.color = Color32.Lerp(BackStColor, BackEndColor, t);
        }

        if (timer >= 6f)
            SceneManager.LoadScene(1);

    }
}
