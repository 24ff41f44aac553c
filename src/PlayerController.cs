/*
 * Flies the player plane. Each physics step it moves forward at speed, turns while LR is non-zero,
 * and pins the camera to its position. The on-screen button methods set LR, and Start loads speed
 * and turn rate for the saved "DefPlane". An "Enemy" trigger kills the plane and calls
 * GameController.EndGame, and a "Money" trigger restarts a shrinking particle effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    [Header("Хар-ки самолёта")]

    public float speed;
    public float speedRotate;
    private int level_plane;

    public float[] speed_plane;
    public float[] turning_plane;

    [Header("Аудио")]
    public GameObject DethAudio;
    public AudioSource DethSource;

    public GameObject EngineAudio;

    [Header("Остальное")]
    public GameObject cam;
    public ParticleSystem particleSystemObj;

    public Text MonText;
    public int money;
    public bool isDead;

    private GameObject GO;
    private GameController GC;
    private SkinPlane SP;

    public bool Right;
    public bool Left;
    public int LR;

    private float z;

    private bool isMoneyAnim;
    private float timer;

    void Start()
    {
        GC = cam.GetComponent<GameController>();
        SP = GetComponent<SkinPlane>();

        if(!PlayerPrefs.HasKey("DefPlane"))
        {
            PlayerPrefs.SetInt("DefPlane", 1);
            change_speed_turning(1);
        }
        else
        {
            // DefPlane is 1-based, so plane 3 reads speed_plane[2] and turning_plane[2].
            change_speed_turning(PlayerPrefs.GetInt("DefPlane"));
        }
    }

    void FixedUpdate()
    {
        // This is the z component of the rotation quaternion, between -1 and 1, not an angle.
        z = transform.localRotation.z;

        transform.Translate(new Vector2(0, speed));

        // With speedRotate 100, LR 1, z 0.3 and a 0.02 s step, the plane turns (0.3 + 100) × 0.02
        // ≈ 2 degrees.
        if (LR == 1) 
        {
            transform.Rotate(0, 0, (z + LR * speedRotate) * Time.deltaTime);
        }

        if (LR == -1) 
        {
            transform.Rotate(0, 0, (z + LR * speedRotate) * Time.deltaTime);
        }

        cam.transform.position = new Vector3(transform.position.x, transform.position.y ,-10);

        timer += Time.deltaTime;
        // Starting from 0.2 and shrinking 0.002 per step, the effect ends after 100 steps.
        if(isMoneyAnim && particleSystemObj.startSize > 0)
        {
            particleSystemObj.startSize -= 0.002f;
        }
        if(isMoneyAnim && particleSystemObj.startSize <= 0)
        {
            isMoneyAnim = false;
        }
    }

    /// <summary>
    /// Releasing one button while the other is held switches to the held direction.
    /// </summary>
    public void Left_Up()
    {
        if (Right)
        {
            LR = -1;
        }
        else LR = 0;

        Left = false;
    }

    public void Left_Down()
    {
        LR = 1;
        Left = true;
    }

    public void Rigth_Up()
    {
        if (Left)
        {
            LR = 1;
        }
        else LR = 0;

        Right = false;
    }

    public void Right_Down()
    {
        LR = -1;
        Right = true;
    }

    public void MoneyText()
    {
        MonText.text = "" + money;
    }


    public void change_speed_turning(int a)
    {
        speed = speed_plane[a - 1];
        speedRotate = turning_plane[a - 1];
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // The isDead guard makes this run once, so EndGame is called once even if several missiles
        // hit.
        if(coll.gameObject.tag == "Enemy" && !isDead)
        {
            EngineAudio.SetActive(false);
            DethAudio.SetActive(true);
            DethSource.Play();
            SP.anim_or.SetBool("Is_blow", true);
            speed = 0;
            speedRotate = 0;
            Destroy(coll.gameObject.transform.parent.gameObject.transform.parent.gameObject);
            isDead = true;
            GC.EndGame();
           
        }

        if (coll.gameObject.tag == "Money")
        {
            isMoneyAnim = true;
            particleSystemObj.startSize = 0.2f;
            timer = 0;
        }
    }

}
