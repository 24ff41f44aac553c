/*
 * Reads the saved coin count from PlayerPrefs into Money and writes it to MonTEXT, shortening
 * large values, and can reset the saved count to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class MenuScript : MonoBehaviour {
    public int Money;
    public Text MonTEXT;

    private void Start()
    {
        ShowMoney();
    }
    //Просто отображает кальчество монет игрока
    public void ShowMoney()
    {
        this.Money = PlayerPrefs.GetInt("Money");

        // Below 10000 the exact number is shown. From 10000 up it is divided by 1000 and shown
        // with two decimals and a "k", so 25000 becomes "25.00k".
        if (this.Money < 10000)
        {
            MonTEXT.text = "" + Money;
        }
        if (this.Money > 9999)
        {
            float thousands = this.Money / 1000f;
            MonTEXT.text = thousands.ToString("N2") + "k";
        }
       
    }
    //Удаление монет
    public void DeleteMoney()
    {
        PlayerPrefs.SetInt("Money", 0);
        this.Money = PlayerPrefs.GetInt("Money");
        
        MonTEXT.text = "" + Money;

    }
}
