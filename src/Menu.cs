/*
 * Play loads scene index 2; DeleteLesson removes the NewPlayer PlayerPrefs key.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class Menu : MonoBehaviour
{

    public void Play()
    {
        SceneManager.LoadScene(2);
    }
    public void DeleteLesson()
    {
        PlayerPrefs.DeleteKey("NewPlayer");
    }
}
