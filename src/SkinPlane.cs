/*
 * Plays the "Plane N" animation state for the saved "DefPlane" and writes plane 1 on the first
 * run. Awake does this before PlayerController.Start reads the same key.
 */
using UnityEngine;

public class SkinPlane : MonoBehaviour
{
    public Animator anim_or;

    private void Awake()
    {
        if (!PlayerPrefs.HasKey("DefPlane"))
        {
            PlayerPrefs.SetInt("DefPlane", 1);
            PlSkin(1);
        }
        else
        {
            PlSkin(PlayerPrefs.GetInt("DefPlane"));
        }
    }

    /// <summary>
    /// Any plane number outside 1 to 8 leaves the animator state unchanged.
    /// </summary>
    public void PlSkin(int a)
    {
        if (a == 1)
        {
            anim_or.Play("Plane 1");
        }

        if (a == 2)
        {
            anim_or.Play("Plane 2");
        }

        if (a == 3)
        {
            anim_or.Play("Plane 3");
        }

        if (a == 4)
        {
            anim_or.Play("Plane 4");
        }

        if (a == 5)
        {
            anim_or.Play("Plane 5");
        }

        if (a == 6)
        {
            anim_or.Play("Plane 6");
        }

        if (a == 7)
        {
            anim_or.Play("Plane 7");
        }

        if (a == 8)
        {
            anim_or.Play("Plane 8");
        }
    }
}
