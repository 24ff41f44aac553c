/*
 * Keeps the camera at a fixed x offset while it follows the plane's height; Placements has no
 * members.
 */
using UnityEngine;

public class Placements : MonoBehaviour
{
    
}

public class CameraController : MonoBehaviour
{
    public GameObject Plane;
    public float PlaneOffset;

    private void FixedUpdate() 
    {
        transform.position = new Vector3(PlaneOffset, Plane.transform.position.y, -10);
    }
}
