/*
 * Recycles three cloud objects spaced 10 units apart as this object climbs. Each time it passes 5
 * above the current base height, the base moves up 10 and the lowest cloud jumps to base plus 10.
 */
using UnityEngine;

public class Paralaps_clouds : MonoBehaviour
{
    public float start_poz_y;
    public float now_poz_y;
    public GameObject[] clouds_GO;

    // Start is called before the first frame update
    void Start()
    {

        start_poz_y = 0;

        clouds_GO[0].transform.position = new Vector3(0, 10, -7);
        clouds_GO[1].transform.position = new Vector3(0, 0, -7);
        clouds_GO[2].transform.position = new Vector3(0, -10, -7);
    }

    // Update is called once per frame
    void Update()
    {
        
        now_poz_y = transform.position.y;

        // With clouds at 10, 0 and -10, reaching height 5.1 makes the base 10 and moves the cloud
        // at -10 up to 20.
        if(now_poz_y > start_poz_y + 5)
        {
            start_poz_y = start_poz_y + 10;
            if ((clouds_GO[0].transform.position.y < clouds_GO[1].transform.position.y) && (clouds_GO[0].transform.position.y < clouds_GO[2].transform.position.y))
            {
                clouds_GO[0].transform.position = new Vector3(0, start_poz_y + 10, -7);
            }
            else if ((clouds_GO[1].transform.position.y < clouds_GO[0].transform.position.y) && (clouds_GO[1].transform.position.y < clouds_GO[2].transform.position.y))
            {
                clouds_GO[1].transform.position = new Vector3(0, start_poz_y + 10, -7);
            }
            else
            {
                clouds_GO[2].transform.position = new Vector3(0, start_poz_y + 10, -7);
            }
        }
    }
}
