/*
 * Tracks three tiered achievements whose levels and progress persist in PlayerPrefs: "Achive"
 * holds one digit character per achievement as its level, and "BestOfTask" holds the progress
 * counts joined with ';'. Start seeds or loads both strings. CheckRecordTask then switches each
 * row between its in-progress and claimable objects, and PublishAchive writes the texts. Targets
 * and rewards scale with the level. TapToContuinion pays out, raises the level, zeroes progress,
 * refreshes the view and saves through SaveAchive.
 */
using UnityEngine;

using UnityEngine.UI;

public class Achivement : MonoBehaviour
{
    [Header("Для публикации")]
    public Text[] title_text; //Текст заголовка задачи
    public Text[] task_text; //Текст задачи
    public Text[] money_text; //Награда за выполнение
    public Text[] bestoftask2_text; //Прогресс выполнения задания

    [Header("Объекты")]
    public GameObject[] title_;
    public GameObject[] task;
    public GameObject[] record;
    public GameObject[] complete_;
    public GameObject[] ttg; //Tap To Get

    [Header("Данные")]
    public string[] title; //Заголовки задачи
    public string[] task_1; //Описание задачи
    public int[] task_2; //Число тасков
    public string[] task_3; //Описание придатка задачи
    public int[] money_reward;

    public string[] best_of_task_2;

    [Header("Остальное")]
    public char[] compele; //Регистр выполнения ачивок.
    public bool test;
    public string bestOfTask;
    public string newAchStr;
    public MoneyMenu MM;


    public void Start()
    {
        // When test is set, the inspector's compele levels and zero progress overwrite whatever is
        // saved, so the load below starts from them.
        if(test == true)
        {
            for (int i = 0; i < task_1.Length; i++)
            {
              
                newAchStr += compele[i];

                if(i != task_1.Length-1)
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
        Debug.Log(PlayerPrefs.GetString("BestOfTask"));
        // On first run every achievement starts at level '1' with progress 0, e.g. "111" and
        // "0;0;0" for three tasks.
        if (!PlayerPrefs.HasKey("Achive")) //Создание Ачив
        {
            for (int i = 0; i < task_1.Length; i++)
            {
                compele[i] = '1';
                newAchStr += compele[i];

                if (i != task_1.Length - 1)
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

        compele = PlayerPrefs.GetString("Achive").ToCharArray(); // Загрузка Ачив и их выполнение

        best_of_task_2 = PlayerPrefs.GetString("BestOfTask").Split(';');

        bestOfTask = PlayerPrefs.GetString("BestOfTask");

        Debug.Log(PlayerPrefs.GetString("BestOfTask"));
        for (int i = 0; i < task_1.Length; i++)
        {
            CheckRecordTask(i);
        }
        PublishAchive();

    }

    public void CheckRecordTask(int a)
    {
        // A task is claimable once progress reaches target times level: progress 20 with task_2 of
        // 10 at level '2' gives 20 >= 20.
        if (int.Parse(best_of_task_2[a]) >= task_2[a]*(compele[a] - 48))
        {
            title_[a].SetActive(false);
            task[a].SetActive(false);
            record[a].SetActive(false);
            complete_[a].SetActive(true);
            ttg[a].SetActive(true);
        }
        else
        {
            title_[a].SetActive(true);
            task[a].SetActive(true);
            record[a].SetActive(true);
            complete_[a].SetActive(false);
            ttg[a].SetActive(false);
        }
    }

    public void TapToContuinion(int a)
    {
        // Achievements other than index 2 pay money_reward times the level, so a reward of 50 at
        // level '3' adds 150 to Money.
        if (int.Parse(best_of_task_2[a]) >= task_2[a]*(compele[a] - 48) && a != 2)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + money_reward[a]*(compele[a]-48));

            MM.ShowMoney();
            // Adding one to the char moves the level to the next digit, '1' to '2', which raises
            // the next target and reward.
            compele[a]+= (char)1;
            best_of_task_2[a] = 0 + string.Empty;
            CheckRecordTask(a);
            PublishAchive();
            SaveAchive();
        }
        // Index 2 is claimed at a fixed progress of 3, which MoneyMenu raises by one per finished
        // ad, and it pays one FlyCoin.
        if (int.Parse(best_of_task_2[a]) >= 3 && a == 2)
        {
            PlayerPrefs.SetInt("FlyCoin", PlayerPrefs.GetInt("FlyCoin") + 1);
            compele[a] += (char)1;
            best_of_task_2[a] = 0 + string.Empty;
            CheckRecordTask(a);
            PublishAchive();
            SaveAchive();
        }
    }

    public void SaveAchive() //Функция запускает обновление новых строк Ачивок и их прогресса и сохраняет их.
    {
        newAchStr = string.Empty;
        bestOfTask = string.Empty;

        for (int i = 0; i < task_2.Length; i++)
        {
            newAchStr += compele[i];

            if (i != task_2.Length - 1)
                bestOfTask += best_of_task_2[i] + ";";
            else
                bestOfTask += best_of_task_2[i];
        }

        PlayerPrefs.SetString("Achive", newAchStr);
        PlayerPrefs.SetString("BestOfTask", bestOfTask);
    }

    public void PublishAchive()
    {
        title_text[0].text = title[0];
        // Each row shows the scaled target, the reward, and progress as "current/target", e.g.
        // "7/20".
        task_text[0].text = task_1[0] + " " + task_2[0] * (compele[0]-48) + " " + task_3[0];
        money_text[0].text = "+" + money_reward[0]*(compele[0]-48);
        bestoftask2_text[0].text = best_of_task_2[0] + "/" + task_2[0] * (compele[0]-48);

        title_text[1].text = title[1];
        task_text[1].text = task_1[1] + " " + task_2[1] * (compele[1]-48) + " " + task_3[1];
        money_text[1].text = "+" + money_reward[1] * (compele[1]-48);
        bestoftask2_text[1].text = best_of_task_2[1] + "/" + task_2[1] * (compele[1]-48);

        title_text[2].text = title[2];
        task_text[2].text = task_1[2] + " " + task_2[2] * (compele[2]-48)+ " " + task_3[2];
        money_text[2].text = "+" + money_reward[2]* (compele[2]-48);
        bestoftask2_text[2].text = best_of_task_2[2] + "/" + task_2[2] * (compele[2]-48);
    }
    public void DeleteAchive()
    {
        // Both strings are emptied because Start appends to them. With the keys deleted, Start
        // takes its first-run branch and resets every level to '1'.
        newAchStr = string.Empty;
        bestOfTask = string.Empty;
        PlayerPrefs.SetString("BestOfTask", string.Empty);
        PlayerPrefs.SetString("Achive", string.Empty);
        PlayerPrefs.DeleteKey("Achive");
        PlayerPrefs.DeleteKey("BestOfTask");
        PlayerPrefs.DeleteKey("FlyCoin");
        Start();
    }
}
