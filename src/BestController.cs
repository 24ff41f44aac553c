/*
 * Shows the best score, coins and time from PlayerPrefs, creating all three as zero when BestScore
 * is missing; DeleteBest clears them and reruns Start to recreate and redisplay them.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestController : MonoBehaviour
{
    public Text score_text;
    public Text coins_text;
    public Text time_text;

    
    void Start()
    {
        if (!PlayerPrefs.HasKey("BestScore"))
        {
            PlayerPrefs.SetInt("BestScore", 0);
            PlayerPrefs.SetInt("BestCoins", 0);
            PlayerPrefs.SetInt("BestTime", 0);
        }

        PublishText();
    }

    void PublishText()
    {
        score_text.text = PlayerPrefs.GetInt("BestScore") + string.Empty;
        coins_text.text = PlayerPrefs.GetInt("BestCoins") + string.Empty;
        // Time is stored in seconds and printed unpadded as minutes:seconds, so 125 shows "2:5".
        time_text.text = PlayerPrefs.GetInt("BestTime")/60 + ":" + PlayerPrefs.GetInt("BestTime") % 60;
    }

    public void DeleteBest()
    {
        PlayerPrefs.DeleteKey("BestScore");
        PlayerPrefs.DeleteKey("BestCoins");
        PlayerPrefs.DeleteKey("BestTime");
        Start();
    }
}
