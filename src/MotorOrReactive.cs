/*
 * Shows either MotorGO or ReactiveGO based on the saved "DefPlane": ReactiveGO for plane numbers
 * above 3, MotorGO for the rest.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;


public class MotorOrReactive : MonoBehaviour {

   
    public GameObject MotorGO;
    public GameObject ReactiveGO;
    public void Start()
    {
        // On first run it only stores plane 1 and leaves both objects as the scene set them.
        // Shop.VibPlane calls Start again to refresh them after a pick.
        if (!PlayerPrefs.HasKey("DefPlane"))
        {
            PlayerPrefs.SetInt("DefPlane",1);
        }
        else
        {
            if(PlayerPrefs.GetInt("DefPlane") > 3)
            {
                MotorGO.SetActive(false);
                ReactiveGO.SetActive(true);
            }
            else
            {
                MotorGO.SetActive(true);
                ReactiveGO.SetActive(false);
            }
        }
    }
}
