/*
 * Keeps one of eight plane models active based on a plane number, and plays the Animation on
 * animat after each call. Start and Delete both cache that Animation and apply the saved
 * "DefPlane".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class Skin : MonoBehaviour {
    public GameObject plane_1;
    public GameObject plane_2;
    public GameObject plane_3;
    public GameObject plane_4;
    public GameObject plane_5;
    public GameObject plane_6;
    public GameObject plane_7;
    public GameObject plane_8;
    public GameObject animat;
    public Animation anim;
    public void Start()
    {
        anim = animat.GetComponent<Animation>();
        PlSkin(PlayerPrefs.GetInt("DefPlane"));
    }
    /// <summary>
    /// A number outside 1 to 8, including 0 from a missing "DefPlane" key, leaves the models as
    /// they are but still plays the animation. anim must already be set by Start or Delete.
    /// </summary>
    public void PlSkin(int a) {
        if(a == 1)
        {
            FalseAll();
            plane_1.SetActive(true);
        }
        if (a == 2)
        {
            FalseAll();
            plane_2.SetActive(true);
        }
        if (a == 3)
        {
            FalseAll();
            plane_3.SetActive(true);
        }
        if (a == 4)
        {
            FalseAll();
            plane_4.SetActive(true);
        }
        if (a == 5)
        {
            FalseAll();
            plane_5.SetActive(true);
        }
        if (a == 6)
        {
            FalseAll();
            plane_6.SetActive(true);
        }
        if (a == 7)
        {
            FalseAll();
            plane_7.SetActive(true);
        }
        if (a == 8)
        {
            FalseAll();
            plane_8.SetActive(true);
        }
        anim.Play();
    }
    public void FalseAll()
    {
        plane_1.SetActive(false);
        plane_2.SetActive(false);
        plane_3.SetActive(false);
        plane_4.SetActive(false);
        plane_5.SetActive(false);
        plane_6.SetActive(false);
        plane_7.SetActive(false);
        plane_8.SetActive(false);
    }
    public void Delete()
    {
        // Repeats Start so the model can be re-applied after the saved default has changed.
        anim = animat.GetComponent<Animation>();
        PlSkin(PlayerPrefs.GetInt("DefPlane"));
    }
}
