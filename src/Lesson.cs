/*
 * Shows the lesson once, on the first launch where the "NewPlayer" key is missing. It freezes time
 * until CloseLesson hides the lesson and restores normal speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lesson : MonoBehaviour
{
    public GameObject LessonObject;

    void Start()
    {
        if (!PlayerPrefs.HasKey("NewPlayer"))
        {
            PlayerPrefs.SetInt("NewPlayer", 1);
            LessonObject.SetActive(true);
            Time.timeScale = 0;
        }
    }

    public void CloseLesson()
    {
        LessonObject.SetActive(false);
        Time.timeScale = 1;
    }
}
