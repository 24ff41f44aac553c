/*
 * Keeps an endless 3×3 field of clouds around the object this script sits on. The clouds start on
 * a 10-unit grid around the origin, and start_poz_x and start_poz_y hold the centre of the cell
 * the object is in. When the object strays more than 5 units from that centre, Update shifts the
 * centre by 10 and Transposition moves the trailing column or row to the far side. Indices are
 * row-major: 0–2 is the top row, 3–5 the middle and 6–8 the bottom, so the columns are 0/3/6,
 * 1/4/7 and 2/5/8.
 */
using UnityEngine;

public class Paralaps_clouds_ingame : MonoBehaviour
{
    

    /// <summary>
    /// This is the grid centre along x. It is always a multiple of 10, because it starts at 0 and
    /// changes only in steps of 10.
    /// </summary>
    public float start_poz_x;
    public float now_poz_x;
    public float start_poz_y;
    public float now_poz_y;
    public GameObject[] clouds_GO;

    // Start is called before the first frame update
    void Start()
    {
        // The grid is built around the origin wherever the object starts, and clouds_GO must hold
        // at least nine objects.
        start_poz_x = 0;
        start_poz_y = 0;
        // All clouds sit at z = -7, and every later move resets z to that value.
        clouds_GO[0].transform.position = new Vector3(-10, 10, -7);
        clouds_GO[1].transform.position = new Vector3(0, 10, -7);
        clouds_GO[2].transform.position = new Vector3(10, 10, -7);
        clouds_GO[3].transform.position = new Vector3(-10, 0, -7);
        clouds_GO[4].transform.position = new Vector3(0, 0, -7);
        clouds_GO[5].transform.position = new Vector3(10, 0, -7);
        clouds_GO[6].transform.position = new Vector3(-10, -10, -7);
        clouds_GO[7].transform.position = new Vector3(0, -10, -7);
        clouds_GO[8].transform.position = new Vector3(10, -10, -7);
    }

    // Update is called once per frame
    void Update()
    {
        now_poz_x = transform.position.x;
        now_poz_y = transform.position.y;

        // Five units is half a cell, so the centre follows the nearest multiple of 10. For
        // example, at x = 5.2 with centre 0, the centre becomes 10 and the left column jumps
        // right. Each axis moves at most one cell per frame.
        if (now_poz_x > start_poz_x + 5)
        {
            start_poz_x = start_poz_x + 10;
            Transposition(1);
        }
        // Dropping back below 5 from centre 10 reverses this: the centre returns to 0 and the
        // rightmost column jumps left. Crossing the boundary repeatedly therefore moves a column
        // back and forth.
        if (now_poz_x < start_poz_x - 5)
        {
            start_poz_x = start_poz_x - 10;
            Transposition(2);
        }

        // Vertical checks run separately from horizontal ones, so a diagonal move can shift both a
        // column and a row in the same frame.
        if (now_poz_y > start_poz_y + 5)
        {
            start_poz_y = start_poz_y + 10;
            Transposition(3);
        }
        if (now_poz_y < start_poz_y - 5)
        {
            start_poz_y = start_poz_y - 10;
            Transposition(4);
        }
    }

    /// <summary>
    /// Codes 1 to 4 mean moving right, left, up and down. Top-row clouds 0, 1 and 2 stand for their
    /// columns, and left-column clouds 0, 3 and 6 stand for their rows. This works only because
    /// every column and row always moves as a unit, so moving one cloud alone would break these
    /// comparisons.
    /// </summary>
    void Transposition(int i)
    {
        if (i == 1)
        {


            // Finds the leftmost column and puts it one cell right of the new centre. Trace: after
            // Start the columns sit at -10, 0 and 10. When the centre moves to 10, cloud 0 is
            // smallest, so column 0/3/6 goes to x = 20. On the next step, to centre 20, cloud 1 at
            // 0 is smallest and column 1/4/7 goes to 30.
            if (clouds_GO[0].transform.position.x < clouds_GO[1].transform.position.x)
            {
                // Cloud 0 is left of cloud 1 here. If it is also left of cloud 2 it is leftmost;
                // otherwise cloud 2 is.
                if (clouds_GO[0].transform.position.x < clouds_GO[2].transform.position.x)
                {
                    // Only x changes, so the clouds keep their row heights.
                    clouds_GO[0].transform.position = new Vector3(start_poz_x + 10, clouds_GO[0].transform.position.y, -7);
                    clouds_GO[3].transform.position = new Vector3(start_poz_x + 10, clouds_GO[3].transform.position.y, -7);
                    clouds_GO[6].transform.position = new Vector3(start_poz_x + 10, clouds_GO[6].transform.position.y, -7);
                }
                else
                {
                    clouds_GO[2].transform.position = new Vector3(start_poz_x + 10, clouds_GO[2].transform.position.y, -7);
                    clouds_GO[5].transform.position = new Vector3(start_poz_x + 10, clouds_GO[5].transform.position.y, -7);
                    clouds_GO[8].transform.position = new Vector3(start_poz_x + 10, clouds_GO[8].transform.position.y, -7);
                }
            }
            else if (clouds_GO[1].transform.position.x < clouds_GO[0].transform.position.x)
            {
                // Cloud 1 is left of cloud 0 here. It is leftmost unless cloud 2 lies further
                // left.
                if (clouds_GO[1].transform.position.x < clouds_GO[2].transform.position.x)
                {
                    clouds_GO[1].transform.position = new Vector3(start_poz_x + 10, clouds_GO[1].transform.position.y, -7);
                    clouds_GO[4].transform.position = new Vector3(start_poz_x + 10, clouds_GO[4].transform.position.y, -7);
                    clouds_GO[7].transform.position = new Vector3(start_poz_x + 10, clouds_GO[7].transform.position.y, -7);
                }
                else
                {
                    clouds_GO[2].transform.position = new Vector3(start_poz_x + 10, clouds_GO[2].transform.position.y, -7);
                    clouds_GO[5].transform.position = new Vector3(start_poz_x + 10, clouds_GO[5].transform.position.y, -7);
                    clouds_GO[8].transform.position = new Vector3(start_poz_x + 10, clouds_GO[8].transform.position.y, -7);
                }
            }
            else
            {
                // Reached when clouds 0 and 1 share the same x; column 2 is moved in that case.
                clouds_GO[2].transform.position = new Vector3(start_poz_x + 10, clouds_GO[2].transform.position.y, -7);
                clouds_GO[5].transform.position = new Vector3(start_poz_x + 10, clouds_GO[5].transform.position.y, -7);
                clouds_GO[8].transform.position = new Vector3(start_poz_x + 10, clouds_GO[8].transform.position.y, -7);
            }
        }
        // Mirror of moving right: the rightmost column goes one cell left of the new centre. From
        // the start layout, the centre becomes -10 and column 2/5/8 moves from x = 10 to -20.
        if (i == 2)
        {


            if (clouds_GO[0].transform.position.x > clouds_GO[1].transform.position.x)
            {
                if (clouds_GO[0].transform.position.x > clouds_GO[2].transform.position.x)
                {
                    clouds_GO[0].transform.position = new Vector3(start_poz_x - 10, clouds_GO[0].transform.position.y, -7);
                    clouds_GO[3].transform.position = new Vector3(start_poz_x - 10, clouds_GO[3].transform.position.y, -7);
                    clouds_GO[6].transform.position = new Vector3(start_poz_x - 10, clouds_GO[6].transform.position.y, -7);
                }
                else
                {
                    clouds_GO[2].transform.position = new Vector3(start_poz_x - 10, clouds_GO[2].transform.position.y, -7);
                    clouds_GO[5].transform.position = new Vector3(start_poz_x - 10, clouds_GO[5].transform.position.y, -7);
                    clouds_GO[8].transform.position = new Vector3(start_poz_x - 10, clouds_GO[8].transform.position.y, -7);
                }
            }
            else if (clouds_GO[1].transform.position.x > clouds_GO[0].transform.position.x)
            {
                if (clouds_GO[1].transform.position.x > clouds_GO[2].transform.position.x)
                {
                    clouds_GO[1].transform.position = new Vector3(start_poz_x - 10, clouds_GO[1].transform.position.y, -7);
                    clouds_GO[4].transform.position = new Vector3(start_poz_x - 10, clouds_GO[4].transform.position.y, -7);
                    clouds_GO[7].transform.position = new Vector3(start_poz_x - 10, clouds_GO[7].transform.position.y, -7);
                }
                else
                {
                    clouds_GO[2].transform.position = new Vector3(start_poz_x - 10, clouds_GO[2].transform.position.y, -7);
                    clouds_GO[5].transform.position = new Vector3(start_poz_x - 10, clouds_GO[5].transform.position.y, -7);
                    clouds_GO[8].transform.position = new Vector3(start_poz_x - 10, clouds_GO[8].transform.position.y, -7);
                }
            }
            else
            {
                // A tie between clouds 0 and 1 again falls to column 2.
                clouds_GO[2].transform.position = new Vector3(start_poz_x - 10, clouds_GO[2].transform.position.y, -7);
                clouds_GO[5].transform.position = new Vector3(start_poz_x - 10, clouds_GO[5].transform.position.y, -7);
                clouds_GO[8].transform.position = new Vector3(start_poz_x - 10, clouds_GO[8].transform.position.y, -7);
            }
        }

        // Moving up compares row heights through clouds 0, 3 and 6 and puts the lowest row one
        // cell above the new centre. At the start the rows sit at 10, 0 and -10. With centre 10,
        // neither cloud 0 nor cloud 3 passes both tests, so row 6/7/8 moves to y = 20.
        if (i == 3)
        {


            if (clouds_GO[0].transform.position.y < clouds_GO[3].transform.position.y)
            {
                if (clouds_GO[0].transform.position.y < clouds_GO[6].transform.position.y)
                {
                    // Only y changes, so the clouds keep their columns.
                    clouds_GO[0].transform.position = new Vector3(clouds_GO[0].transform.position.x, start_poz_y + 10, -7);
                    clouds_GO[1].transform.position = new Vector3(clouds_GO[1].transform.position.x, start_poz_y + 10, -7);
                    clouds_GO[2].transform.position = new Vector3(clouds_GO[2].transform.position.x, start_poz_y + 10, -7);
                }
                else
                {
                    clouds_GO[6].transform.position = new Vector3(clouds_GO[6].transform.position.x, start_poz_y + 10, -7);
                    clouds_GO[7].transform.position = new Vector3(clouds_GO[7].transform.position.x, start_poz_y + 10, -7);
                    clouds_GO[8].transform.position = new Vector3(clouds_GO[8].transform.position.x, start_poz_y + 10, -7);
                }
            }
            else if (clouds_GO[3].transform.position.y < clouds_GO[0].transform.position.y)
            {
                if (clouds_GO[3].transform.position.y < clouds_GO[6].transform.position.y)
                {
                    clouds_GO[3].transform.position = new Vector3(clouds_GO[3].transform.position.x, start_poz_y + 10, -7);
                    clouds_GO[4].transform.position = new Vector3(clouds_GO[4].transform.position.x, start_poz_y + 10, -7);
                    clouds_GO[5].transform.position = new Vector3(clouds_GO[5].transform.position.x, start_poz_y + 10, -7);
                }
                else
                {
                    clouds_GO[6].transform.position = new Vector3(clouds_GO[6].transform.position.x, start_poz_y + 10, -7);
                    clouds_GO[7].transform.position = new Vector3(clouds_GO[7].transform.position.x, start_poz_y + 10, -7);
                    clouds_GO[8].transform.position = new Vector3(clouds_GO[8].transform.position.x, start_poz_y + 10, -7);
                }
            }
            else
            {
                clouds_GO[6].transform.position = new Vector3(clouds_GO[6].transform.position.x, start_poz_y + 10, -7);
                clouds_GO[7].transform.position = new Vector3(clouds_GO[7].transform.position.x, start_poz_y + 10, -7);
                clouds_GO[8].transform.position = new Vector3(clouds_GO[8].transform.position.x, start_poz_y + 10, -7);
            }
        }
        // Moving down puts the highest row one cell below the new centre. At the start, centre -10
        // moves row 0/1/2 from y = 10 to -20.
        if (i == 4)
        {


            if (clouds_GO[0].transform.position.y > clouds_GO[3].transform.position.y)
            {
                if (clouds_GO[0].transform.position.y > clouds_GO[6].transform.position.y)
                {
                    clouds_GO[0].transform.position = new Vector3(clouds_GO[0].transform.position.x, start_poz_y - 10, -7);
                    clouds_GO[1].transform.position = new Vector3(clouds_GO[1].transform.position.x, start_poz_y - 10, -7);
                    clouds_GO[2].transform.position = new Vector3(clouds_GO[2].transform.position.x, start_poz_y - 10, -7);
                }
                else
                {
                    clouds_GO[6].transform.position = new Vector3(clouds_GO[6].transform.position.x, start_poz_y - 10, -7);
                    clouds_GO[7].transform.position = new Vector3(clouds_GO[7].transform.position.x, start_poz_y - 10, -7);
                    clouds_GO[8].transform.position = new Vector3(clouds_GO[8].transform.position.x, start_poz_y - 10, -7);
                }
            }
            else if (clouds_GO[3].transform.position.y > clouds_GO[0].transform.position.y)
            {
                if (clouds_GO[3].transform.position.y > clouds_GO[6].transform.position.y)
                {
                    clouds_GO[3].transform.position = new Vector3(clouds_GO[3].transform.position.x, start_poz_y - 10, -7);
                    clouds_GO[4].transform.position = new Vector3(clouds_GO[4].transform.position.x, start_poz_y - 10, -7);
                    clouds_GO[5].transform.position = new Vector3(clouds_GO[5].transform.position.x, start_poz_y - 10, -7);
                }
                else
                {
                    clouds_GO[6].transform.position = new Vector3(clouds_GO[6].transform.position.x, start_poz_y - 10, -7);
                    clouds_GO[7].transform.position = new Vector3(clouds_GO[7].transform.position.x, start_poz_y - 10, -7);
                    clouds_GO[8].transform.position = new Vector3(clouds_GO[8].transform.position.x, start_poz_y - 10, -7);
                }
            }
            else
            {
                // A tie between clouds 0 and 3 falls to row 6/7/8.
                clouds_GO[6].transform.position = new Vector3(clouds_GO[6].transform.position.x, start_poz_y - 10, -7);
                clouds_GO[7].transform.position = new Vector3(clouds_GO[7].transform.position.x, start_poz_y - 10, -7);
                clouds_GO[8].transform.position = new Vector3(clouds_GO[8].transform.position.x, start_poz_y - 10, -7);
            }
        }

    }
}
