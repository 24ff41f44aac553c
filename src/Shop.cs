/*
 * Runs the plane shop: picking a plane by number 1 to 8, buying it, and showing which planes are
 * owned. Ownership is kept in PlayerPrefs keys "pl-2" to "pl-8", where 1 means owned and 0 or a
 * missing key means not owned; plane 1 counts as always owned. The chosen plane is kept in
 * "DefPlane", coins in "Money" and the second currency in "FlyCoin". VibPlane stores the pick in
 * numPlane and shows the select, buy or get button, and BuyPlane then acts on that stored number,
 * so VibPlane must run first. Purchases refresh the money texts through ShopMM and MenuScr and the
 * owned or locked art through ShowShadow, while Skin shows the plane model and MotorOrReactive its
 * engine variant.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class Shop : MonoBehaviour{
    /// <summary>
    /// These per-plane arrays are indexed by plane number minus one, so price_plane[1] is the price
    /// of plane 2 and price_plane[7] that of plane 8.
    /// </summary>
    [Header("Название самолётов")]
    public string[] plane_name;
    public Text name_text;
    [Header("Цена самолётов")]
    public int[] price_plane;
    public Text price;
    [Header("Скорость и поворотливость")]
    public int[] speed_level;
    public int[] turning_level;
    public Text speed_text, turning_text;
    [Header("Описание")]
    public string[] about_;
    public Text AboutText;
    /// <summary>
    /// Unlike the other arrays, plane_image and plane_shadow start at plane 2, so element 0 belongs
    /// to plane 2.
    /// </summary>
    [Header("Основная картинка")]
    public GameObject[] plane_image;
    [Header("Тень самолёта")]
    public GameObject[] plane_shadow;
    [Header("Остальное")]
    public Text level_plane_text;
    public Text getButtonText;
    public Text getButtonPrice;
    public GameObject buy;
    public GameObject Purch, getButt;
    public GameObject ShopPlane, ShopCoins, AchiveGO, GetObj;
    /// <summary>
    /// Plane number last picked by VibPlane; BuyPlane and BuyForReal read it.
    /// </summary>
    public int numPlane;
    GameObject plane;
    Skin SK;
    public MoneyMenu ShopMM;
    public MenuScript MenuScr;
    public MotorOrReactive MOR;
    public NewShop NS;
    private void Start()
    {
        // Needs an object tagged "Player" that carries a Skin. If none exists,
        // FindGameObjectWithTag returns null and the next line throws.
        plane = GameObject.FindGameObjectWithTag("Player");
        SK = plane.GetComponent<Skin>();
        ShowShadow();
        ShopMM.ShowMoney();
        // Sets plane 1's price to 0 whatever the inspector holds, which matches plane 1 being
        // always owned.
        price_plane[0] = 0;
        
    }
    //Вывод на Текстовые обекты цен и названий самалётов 
    public void publShopContent(int a)
    {
        // Here a is a zero-based index into the arrays, so a = 0 fills in plane 1 and shows "LEVEL
        // 1".
        AboutText.text = about_[a];
        price.text = "" + price_plane[a];
        name_text.text = plane_name[a];
        level_plane_text.text = "LEVEL "+(a+1);
        speed_text.text = "+"+speed_level[a];
        turning_text.text = "+"+turning_level[a];
    }
    //Вызывается при нажатии на самолёты в магазине
    public void VibPlane(int a)
    {
        // Here a is a plane number from 1 to 8, not an index. All three buttons are hidden first
        // so that only the one matching the plane's state is shown again below.
        numPlane = a;
        buy.SetActive(false);
        Purch.SetActive(false);
        getButt.SetActive(false);

        // Plane 1 needs no ownership check. It becomes the default, Skin shows its model and
        // "lvlDoubler" is set to 1.
        if (a == 1)
        {
            PlayerPrefs.SetInt("DefPlane",1);
            SK.PlSkin(1);
            Purch.SetActive(true);
            PlayerPrefs.SetInt("lvlDoubler", 1);
        }
        if (a == 2)
        {
            // An owned plane is selected the same way as plane 1. Otherwise its key is written as
            // 0 so it exists, the shown model stays unchanged and the buy button shows
            // price_plane[a-1]. Planes 3 to 7 repeat this pattern.
            if (PlayerPrefs.GetInt("pl-2") == 1)
            {
                PlayerPrefs.SetInt("DefPlane",2);
                SK.PlSkin(2);
                Purch.SetActive(true);
                PlayerPrefs.SetInt("lvlDoubler", 1);
            }
            else
            {
                PlayerPrefs.SetInt("pl-2",0);
                buy.SetActive(true);
                price.text = "" + price_plane[1];
            }
        }
          if (a == 3)
        {
        if (PlayerPrefs.GetInt("pl-3") == 1 )
            {
                PlayerPrefs.SetInt("DefPlane",3);
                    SK.PlSkin(3);
                    Purch.SetActive(true);
                PlayerPrefs.SetInt("lvlDoubler", 1);
            }
            else
            {
                PlayerPrefs.SetInt("pl-3",0);
                buy.SetActive(true);
                price.text = ""+ price_plane[2];
            }
        }
         if (a == 4)
        {
        if (PlayerPrefs.GetInt("pl-4") == 1)
            {
                PlayerPrefs.SetInt("DefPlane",4);
                    SK.PlSkin(4);
                    Purch.SetActive(true);
                PlayerPrefs.SetInt("lvlDoubler", 1);
            }
            else
            {
                PlayerPrefs.SetInt("pl-4", 0);
                buy.SetActive(true);
                price.text = "" + price_plane[3];
            }
        }
         if (a == 5)
        {
        if (PlayerPrefs.GetInt("pl-5") == 1 )
            {
                PlayerPrefs.SetInt("DefPlane", 5);
                    SK.PlSkin(5);
                    Purch.SetActive(true);
                PlayerPrefs.SetInt("lvlDoubler", 1);
            }
            else
            {
                PlayerPrefs.SetInt("pl-5",0);
                buy.SetActive(true);
                price.text = "" + price_plane[4];
            }
        }
         if (a == 6)
        {
                if (PlayerPrefs.GetInt("pl-6") == 1)
            {
                PlayerPrefs.SetInt("DefPlane",6);
                    SK.PlSkin(6);
                    Purch.SetActive(true);
                PlayerPrefs.SetInt("lvlDoubler", 1);
            }
            else
            {
                PlayerPrefs.SetInt("pl-6",0);
                buy.SetActive(true);
                price.text = "" + price_plane[5];
            }
        }
          if (a == 7)
        {
                if (PlayerPrefs.GetInt("pl-7") == 1)
            {
                PlayerPrefs.SetInt("DefPlane",7);
                    SK.PlSkin(7);
                    Purch.SetActive(true);
                PlayerPrefs.SetInt("lvlDoubler", 1);
            }
            else
            {
                PlayerPrefs.SetInt("pl-7",0);
                buy.SetActive(true);
                price.text = "" + price_plane[6];
            }
        }
        if (a == 8)
        {
                // Plane 8 differs in two ways. Owning it sets "lvlDoubler" to 2. When it is not
                // owned, the get button shows FlyCoin progress as "current/price" and a money
                // price of price_plane[7] minus 0.01: with 3 FlyCoin and a price of 5 it reads
                // "3/5" and "4.99$".
                if (PlayerPrefs.GetInt("pl-8") == 1)
            {
                PlayerPrefs.SetInt("DefPlane", 8);
                SK.PlSkin(8);
                Purch.SetActive(true);
                PlayerPrefs.SetInt("lvlDoubler", 2);
            }
            else
            {
                PlayerPrefs.SetInt("pl-8", 0);
                getButt.SetActive(true);
                getButtonText.text = PlayerPrefs.GetInt("FlyCoin") + "/" + price_plane[7];
                getButtonPrice.text = price_plane[7] - 0.01f + "$";
            }
        }
        // Re-runs MotorOrReactive.Start so the engine object matches "DefPlane"; if the picked
        // plane was not owned, "DefPlane" is unchanged.
        MOR.Start();
    }
    public void Delete()
    {
        // Resets ownership of planes 2 to 8 and the default to plane 1, then redraws the shop art;
        // coins and the shown model are left as they are.
        PlayerPrefs.SetInt("DefPlane", 1);
        PlayerPrefs.SetInt("pl-2", 0);
        PlayerPrefs.SetInt("pl-3", 0);
        PlayerPrefs.SetInt("pl-4", 0);
        PlayerPrefs.SetInt("pl-5", 0);
        PlayerPrefs.SetInt("pl-6", 0);
        PlayerPrefs.SetInt("pl-7", 0);
        PlayerPrefs.SetInt("pl-8", 0);

        ShowShadow();
    }
     public void Close()
    {
                // Shows the model of the saved default plane again and clears NS.isStart.
                SK.PlSkin(PlayerPrefs.GetInt("DefPlane"));
        NS.isStart = false;
        buy.SetActive(false);
    }
    //Покупка самолётов
    public void BuyPlane() {
        // Uses numPlane from the last VibPlane. For planes 2 to 7 the coin balance is compared
        // with price_plane[numPlane-1]. For example, 500 coins and a price of 300 for plane 3
        // leave 200 coins and set "pl-3" to 1 and "DefPlane" to 3. Both money texts and the shop
        // art are refreshed, but the model and engine object are not changed here; a later Close
        // shows the new default.
        if(numPlane == 2)
        {
            if (PlayerPrefs.GetInt("Money") >= price_plane[1])
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - price_plane[1]);
                PlayerPrefs.SetInt("pl-2", 1);
                PlayerPrefs.SetInt("DefPlane", 2);
                ShopMM.ShowMoney();
                MenuScr.ShowMoney();
                Purch.SetActive(true);
                buy.SetActive(false);
                ShowShadow();
            }
            else
            {
                // With too few coins, the plane panel is swapped for the coin shop panel.
                ShopCoins.SetActive(true);
                ShopPlane.SetActive(false);
            }
        }

        if (numPlane == 3)
        {
            if (PlayerPrefs.GetInt("Money") >= price_plane[2])
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - price_plane[2]);
                PlayerPrefs.SetInt("pl-3", 1);
                PlayerPrefs.SetInt("DefPlane", 3);
                ShopMM.ShowMoney();
                MenuScr.ShowMoney();
                Purch.SetActive(true);
                buy.SetActive(false);
                ShowShadow();
            }
            else
            {
                ShopCoins.SetActive(true);
                ShopPlane.SetActive(false);
            }
        }
        if (numPlane == 4)
        {
            if (PlayerPrefs.GetInt("Money") >= price_plane[3])
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - price_plane[3]);
                PlayerPrefs.SetInt("pl-4", 1);
                PlayerPrefs.SetInt("DefPlane", 4);
                ShopMM.ShowMoney();
                MenuScr.ShowMoney();
                Purch.SetActive(true);
                buy.SetActive(false);
                ShowShadow();
            }
            else
            {
                ShopCoins.SetActive(true);
                ShopPlane.SetActive(false);
            }
        }
        if (numPlane == 5)
        {
            if (PlayerPrefs.GetInt("Money") >= price_plane[4])
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - price_plane[4]);
                PlayerPrefs.SetInt("pl-5", 1);
                PlayerPrefs.SetInt("DefPlane", 5);
                ShopMM.ShowMoney();
                MenuScr.ShowMoney();
                Purch.SetActive(true);
                buy.SetActive(false);
                ShowShadow();
            }
            else
            {
                ShopCoins.SetActive(true);
                ShopPlane.SetActive(false);
            }
        }
        if (numPlane == 6)
        {
            if (PlayerPrefs.GetInt("Money") >= price_plane[5])
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - price_plane[5]);
                PlayerPrefs.SetInt("pl-6", 1);
                PlayerPrefs.SetInt("DefPlane", 6);
                ShopMM.ShowMoney();
                MenuScr.ShowMoney();
                Purch.SetActive(true);
                buy.SetActive(false);
                ShowShadow();
            }
            else
            {
                ShopCoins.SetActive(true);
                ShopPlane.SetActive(false);
            }
        }
        if (numPlane == 7)
        {
            if (PlayerPrefs.GetInt("Money") >= price_plane[6])
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - price_plane[6]);
                PlayerPrefs.SetInt("pl-7", 1);
                PlayerPrefs.SetInt("DefPlane", 7);
                ShopMM.ShowMoney();
                MenuScr.ShowMoney();
                Purch.SetActive(true);
                buy.SetActive(false);
                ShowShadow();
            }
            else
            {
                ShopCoins.SetActive(true);
                ShopPlane.SetActive(false);
            }
        }
        if (numPlane == 8)
        {
            // Plane 8 is paid in FlyCoin rather than coins, and a shortfall opens AchiveGO instead
            // of the coin shop.
            if (PlayerPrefs.GetInt("FlyCoin") >= price_plane[7])
            {
                PlayerPrefs.SetInt("FlyCoin", PlayerPrefs.GetInt("FlyCoin") - price_plane[7]);
                PlayerPrefs.SetInt("pl-8", 1);
                PlayerPrefs.SetInt("DefPlane", 8);
                ShopMM.ShowMoney();
                MenuScr.ShowMoney();
                Purch.SetActive(true);
                getButt.SetActive(false);
                ShowShadow();
            }
            else
            {
                AchiveGO.SetActive(true);
                ShopPlane.SetActive(false);
            }
        }
    }
    //Отображение самалётов
    public void ShowShadow()
    {
        // For i = 0 the key is "pl-2". A value of 0, or a missing key because GetInt then returns
        // 0, shows the shadow instead of the picture. plane_shadow must be at least as long as
        // plane_image.
        for(int i = 0; i < plane_image.Length; i++)
        {
            string key = "pl-" + (i+2);
            if (PlayerPrefs.GetInt(key) == 0)
            {
                plane_image[i].SetActive(false);
                plane_shadow[i].SetActive(true);
            }
            else
            {
                plane_image[i].SetActive(true);
                plane_shadow[i].SetActive(false);
            }
        }
    }
    //Покупка самолётов за реал
    public void BuyForReal()
    {
        // Only plane 8 is handled: it is marked owned and selected, and this method deducts no
        // currency. Any other numPlane does nothing.
        if (numPlane == 8)
        {
            PlayerPrefs.SetInt("pl-8", 1);
            PlayerPrefs.SetInt("DefPlane", 8);
            Purch.SetActive(true);
            getButt.SetActive(false);
            ShowShadow();
        }
    }
    public void GetPlane()
    {
        GetObj.SetActive(true);
    }
}
