/*
 * Manages the doubler purchase flag and money bundles. Start creates isDoubler as 0 if missing and
 * shows the active or passive offer with the matching price colour. BuyDoubler and DeletePurchase
 * change the flag and rerun Start to refresh. Segment_3 and Segment_4 add their reward to the
 * saved Money and then call MS.ShowMoney.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyShopItems : MonoBehaviour
{
    [Header("Segment 2")]
    public GameObject ActiveGO;
    public GameObject PassiveGO;
    public Image PriceBackground;
    public Color32 ActivePriceBackground;
    public Color32 PassivePriceBackground;

    [Header("Other")]
    public MenuScript MS;


    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("isDoubler")) //Создание и сохранение ключей в PlayerPrefs, если их нет!
        {
            PlayerPrefs.SetInt("isDoubler", 0);
        }
       

        if (PlayerPrefs.GetInt("isDoubler") == 0)
        {
            ActiveGO.SetActive(true);
            PassiveGO.SetActive(false);
            PriceBackground.color = ActivePriceBackground;
        }
        else
        {
           ActiveGO.SetActive(false);
            PassiveGO.SetActive(true);
            PriceBackground.color = PassivePriceBackground;
        }
    }

    public void BuyDoubler()
    {
        // The flag goes from 0 to 1 only once; later calls change nothing.
        if (PlayerPrefs.GetInt("isDoubler") == 0)
        {
            PlayerPrefs.SetInt("isDoubler", 1);
            Start();
        }
    }

    public void Segment_3(int reward)
    {
        int Mon= PlayerPrefs.GetInt("Money");
        Mon += reward;

        PlayerPrefs.SetInt("Money", Mon);
        MS.ShowMoney();
    }

    public void Segment_4(int reward)
    {
        int Mon = PlayerPrefs.GetInt("Money");
        Mon += reward;

        PlayerPrefs.SetInt("Money", Mon);
        MS.ShowMoney();
    }

    public void DeletePurchase()
    {
        // With the key gone, Start recreates it as 0 and shows the active offer again.
        PlayerPrefs.DeleteKey("isDoubler");
        Start();
    }
}
