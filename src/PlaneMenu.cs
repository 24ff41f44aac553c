/*
 * Moves its object along its local y axis by speed each physics step.
 */
using UnityEngine;

public class PlaneMenu : MonoBehaviour
{
    public float speed;
    private void FixedUpdate()
    {
        transform.Translate(new Vector2(0, speed));
    }
}
