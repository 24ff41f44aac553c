/*
 * Controls a missile's look and lifetime. Start sets the animator variant from the "Miss_level"
 * key that GameController.Spawn writes, or from a when test is on. FixedUpdate kills the missile
 * after 15 s unless the game is over, and touching another "Enemy" kills it too. Values outside 1
 * to 3 leave the variant unchanged.
 */
using UnityEngine;

public class MsSkin : MonoBehaviour
{
    public Animator anim_or;

    public EnemyController EC;


    public bool test;

    public bool isDead;

    public int a;

    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        anim_or = GetComponent<Animator>();
        PlSkin(PlayerPrefs.GetInt("Miss_level"));
        if (test)
        {
            PlSkin(a);
        }

    }

    
    void FixedUpdate()
    {
        timer += Time.deltaTime;

        if(timer > 15 && !isDead && !EC.GC.isGameOver)
        {
            Death();
        }
    }

    public void PlSkin(int a)
    {
        if (a == 1)
        {
            anim_or.SetInteger("Missiles_num", 1);
        }

        if (a == 2)
        {
            anim_or.SetInteger("Missiles_num", 2);
        }

        if (a == 3)
        {
            anim_or.SetInteger("Missiles_num", 3);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Enemy" && !isDead)
        {
            Death();
        }
    }

    void Death()
    {
        EC.GC.Count_destroyed_missiles += 1;
        Debug.Log(EC.GC.Count_destroyed_missiles + " = count destroy missiles");
        EC.SpeedEnemy = 0;
        anim_or.SetBool("IsDead", true);
        isDead = true;
        // After retagging, the "Enemy" checks here and in PlayerController no longer match this
        // missile during its 1.2 s death animation. The grandparent destroyed next is the
        // missile's root.
        gameObject.tag = "EnemyDeaded";
        Destroy(gameObject.transform.parent.gameObject.transform.parent.gameObject, 1.2f);

    }
}
