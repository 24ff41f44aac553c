/*
 * Steers a homing missile. Each frame it turns toward the player by a fixed step, and each physics
 * step it moves forward. It hides Circle once its MsSkin reports death. Start finds GameController
 * and the player by tag, which replaces any values set in the Inspector.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public Transform player, enemy;
    public float SpeedEnemy, RotationSpeed, DeadZone = .01f;
    private float rotateDirection;
    public GameController GC;
    public GameObject Circle;
    public MsSkin MS;

    private GameObject MC;
    private PlayerController PC;

    void Start()
    {
        MC = GameObject.FindGameObjectWithTag("MainCamera");
        GC = MC.GetComponent<GameController>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
        PC = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }

    void LateUpdate()
    {
        // The player's position in the missile's local space picks the turn. Positive x beyond
        // half the dead zone turns clockwise, and negative x turns counter-clockwise. A target
        // straight behind (y below zero) still forces a turn.
        if (enemy.InverseTransformPoint(player.position).x > DeadZone / 2f)
        {
            rotateDirection = -1f;
        }
        else if (enemy.InverseTransformPoint(player.position).x < -DeadZone / 2f)
        {
            rotateDirection = 1f;
        }
        else if (enemy.InverseTransformPoint(player.position).y < 0)
        {
            rotateDirection = 1f;
        }
        else
        {
            rotateDirection = 0f;
        }
        // Turning stops while the game is paused or after the player dies, but FixedUpdate keeps
        // moving the missile.
        if (!GC.StopGame &&!PC.isDead)
        {
            enemy.rotation *= Quaternion.Euler(0f, 0f, RotationSpeed * rotateDirection);
        }


    }

    void FixedUpdate()
    {
        
            enemy.Translate(new Vector2(0, SpeedEnemy));

            if (MS.isDead)
            {
                Circle.SetActive(false);
            }

            
        
        
    }
}
