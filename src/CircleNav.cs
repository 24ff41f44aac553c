using UnityEngine;

public class CircleNav : MonoBehaviour
{
    //create enemy and player's transform
    public GameObject forw;
    public Transform player;
    public Transform enemy;

    void Start()
    {
        //check if player not connected
        if (player == null)
        {
            //then get transform from player object tag
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }
    }
    /// <summary>
    /// Follows the player every frame and turns forw so its local x axis points at enemy; Atan2
    /// gives the angle from the +x axis.
    /// </summary>
    void Update()
    {
        //move this object to player's transform
        transform.position = player.position;

        //calcucate direction
        Vector3 direction = enemy.position - forw.transform.position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        //get direction & set it
        forw.transform.rotation = Quaternion.Euler(0f, 0f, angle);
    }
}
