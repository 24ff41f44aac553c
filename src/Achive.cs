/*
 * Tracks achievement progress for a run and keeps two PlayerPrefs strings: "Achive" holds one
 * digit character per task, and "BestOfTask" holds best values joined by ';'. Start creates both
 * strings on the first run and loads them into arrays. Update measures survival time from the
 * Timer. SaveAchive, which GameController.EndGame calls, merges this run into the arrays and
 * writes both strings back. Both arrays are indexed up to task_2.Length, so the saved strings must
 * hold at least that many entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achive : MonoBehaviour
{
    public int[] task_2;
    public char[] compele;
    public string[] best_of_task_2;

    public Timer TM;
    public GameController GC;

    public string bestOfTask;
    private string newAchStr;

    private float time_live;
    private bool achive_time_complete;
    void Start()
    {
        if (!PlayerPrefs.HasKey("Achive"))
        {
            // With three tasks this builds "111" and "0;0;0".
            for (int i = 0; i < task_2.Length; i++)
            {
                newAchStr += "1";
                if (i != task_2.Length -1)
                {
                    bestOfTask += 0 + ";";
                }
                else
                {
                    bestOfTask += 0;
                }
            }
            PlayerPrefs.SetString("Achive", newAchStr);
            PlayerPrefs.SetString("BestOfTask", bestOfTask);
        }
        compele = PlayerPrefs.GetString("Achive").ToCharArray();
        best_of_task_2 = PlayerPrefs.GetString("BestOfTask").Split(';');
    }

    void Update()
    {
        time_live = TM.minutes * 60 + TM.sec;
        // Subtracting 48, the character code of '0', turns the digit into its number. A '1' keeps
        // task_2[0] seconds as the threshold, and a '0' makes the threshold zero.
        if (time_live >= task_2[0] * (compele[0] - 48))
        {
            if (!achive_time_complete)
            {
                achive_time_complete = true;
            }
        }
    }

    public void SaveAchive()
    {
        // Slot 0 keeps the longest survival in whole seconds and slot 1 the most missiles
        // destroyed. For example, a stored "40" and a run of 52.6 s become "53".
        if (int.Parse(best_of_task_2[0]) < time_live)
        {
            best_of_task_2[0] = "" + Mathf.RoundToInt(time_live);
        }

        if (int.Parse(best_of_task_2[1]) < GC.Count_destroyed_missiles)
        {
            best_of_task_2[1] = "" + GC.Count_destroyed_missiles;
        }

        newAchStr = string.Empty;
        bestOfTask = string.Empty;
        for (int i = 0; i < task_2.Length; i++)
        {
            newAchStr += compele[i];
            if (i != task_2.Length - 1)
            {
                bestOfTask += best_of_task_2[i] + ";";
            }
            else
            {
                bestOfTask += best_of_task_2[i];
            }
        }
        PlayerPrefs.SetString("Achive", newAchStr);
        PlayerPrefs.SetString("BestOfTask", bestOfTask);
    }
}
