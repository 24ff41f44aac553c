/*
 * A coin pickup. When the player's collider enters its trigger, it adds 10 to the player's money,
 * refreshes the money text and destroys itself after 0.1 s.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    private GameObject player;
    private PlayerController PC;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        PC = player.GetComponent<PlayerController>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            PC.money += 10;
            PC.MoneyText();
            Destroy(gameObject,0.1f);
        }
    }
}
