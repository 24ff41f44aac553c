/*
 * Shows the player's money and drives the rewarded-ad button. Update labels the button with
 * DayEvent's remaining cooldown, with "WATCH" once DE.IsEvent is set, or with "UPDATING" while the
 * placement is not ready. ShowAd starts WaitForAd, which polls readiness each frame and shows the
 * ad. AdFinished then restarts the cooldown, grants coins or FlyCoin, bumps achievement 2's
 * progress and reloads the Achivement component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Monetization;
using System;

public class MoneyMenu : MonoBehaviour
{
    public int Money;
    public float TimeRepeatAds;

    public Text MonTEXT;
    public DayEvent DE;

    public Text ReadyText;
    public Image ReadyBackground;

    public GameObject Congr;
    public GameObject ShopItems;

    public Text CongrMoney;

    public Color32 _not_connect;
    public Color32 _connected;

    public Achivement AV;

    public GameObject ImageCoinGO;
    public GameObject ImageFlyCoinGO;

    private string placement_id = "rewardedVideo";

    // Start is called before the first frame update
    public void Start()
    {
        ShowMoney();
    }


    // Update is called once per frame
    void Update()
    {
        if (Monetization.IsReady(placement_id))
        {
            if (!DE.IsEvent)
            {
                // Before the cooldown ends, the label is the remaining time, interval minus
                // elapsed, as a TimeSpan string.
                ReadyText.text = DE.TimeSpan - DE.DateSpan + string.Empty;
                ReadyBackground.color = _not_connect;
            }

            else
            {
                ReadyText.text = "WATCH";
                ReadyBackground.color = _connected;
            }
        }

        else
        {
            ReadyText.text = "UPDATING";
            ReadyBackground.color = _not_connect;

        }

    }

    public void ShowAd()
    {
        // Taps before the cooldown ends do nothing.
        if (DE.IsEvent)
        {
            StartCoroutine(WaitForAd());
        }
    }
    IEnumerator WaitForAd()
    {
        while (!Monetization.IsReady(placement_id))
        {
            yield return null;
        }

        ShowAdPlacementContent ad = Monetization.GetPlacementContent(placement_id) as ShowAdPlacementContent;

        // The cast yields null when the placement holds other content, and then nothing is shown.
        if (ad != null)
        {
            ad.Show(AdFinished);
        }
    }
    void AdFinished(ShowResult result)
    {

        // Skipped or failed views give no reward and leave the cooldown running.
        if (result == ShowResult.Finished)
        {
            Congr.SetActive(true);
            ShopItems.SetActive(false);

            // Saving the current time as DateSaved restarts the cooldown across sessions.
            DE.DateSaved = DE.DateNow;
            DE.SaveDate();


            // Integer Range excludes its maximum, so this yields 1..99, and 90 of those 99 values
            // pay coins.
            int randomNumber = UnityEngine.Random.Range(1, 100);
            if (randomNumber <= 90)
            {
                // The coin reward is 100..299; the FlyCoin branch below gives 1 or 2.
                int CongrMon = UnityEngine.Random.Range(100, 300);
                Money = PlayerPrefs.GetInt("Money");
                Money += CongrMon;
                PlayerPrefs.SetInt("Money", Money);
                CongrMoney.text = "+" + CongrMon;
                MonTEXT.text = string.Empty + Money;
                ImageCoinGO.SetActive(true);
                ImageFlyCoinGO.SetActive(false);
            }
            else
            {
                int CongrFC = UnityEngine.Random.Range(1, 3);
                PlayerPrefs.SetInt("FlyCoin", PlayerPrefs.GetInt("FlyCoin") + CongrFC);
                CongrMoney.text = "+" + CongrFC;
                ImageCoinGO.SetActive(false);
                ImageFlyCoinGO.SetActive(true);
            }


            DE.IsEvent = false;
            var progress = PlayerPrefs.GetString("BestOfTask").Split(';');
            

            // Achievement 2's progress counts finished ads; AV.Start afterwards rereads the string
            // so its rows match.
            progress[2] = (int.Parse(progress[2])+1)+ string.Empty;

            string NewStr = string.Empty;

            // Rejoins the entries with ';' between them and none at the end, the format Achivement
            // splits.
            for(int x = 0; x < (progress.Length-1); x++)
            {
                NewStr += progress[x] + ";";
            }
            NewStr += progress[(progress.Length - 1)];



            PlayerPrefs.SetString("BestOfTask", NewStr);
            AV.Start();

        }

    }



    public void ShowMoney()
    {
        Money = PlayerPrefs.GetInt("Money");
        MonTEXT.text = string.Empty + Money;
    }

    public void DeleteMoney()
    {
        PlayerPrefs.SetInt("Money", 0);
        Money = PlayerPrefs.GetInt("Money");
        MonTEXT.text = string.Empty + Money;
    }
    public void TestAdMoney()
    {
        Money = PlayerPrefs.GetInt("Money");
        Money += 500;
        MonTEXT.text = string.Empty + Money;
        PlayerPrefs.SetInt("Money", Money);
    }
    public void TestAdFlyCoin()
    {
        int x = PlayerPrefs.GetInt("FlyCoin");
        x += 10;
        PlayerPrefs.SetInt("FlyCoin", x);
    }
}
