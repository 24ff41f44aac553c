/*
 * Refunds the plane selected in Shop. For any plane but the first whose "pl-N" key is 1, it clears
 * the key, adds price_plane[N-1] back to Money, refreshes the money display and shows the buy
 * button again. For example, plane 3 uses key "pl-3" and price_plane[2].
 */
using UnityEngine;
using UnityEngine.UI;

public class cancelshop : MonoBehaviour
{
    public Shop SH;
    public MoneyMenu ShopMM;

    // Start is called before the first frame update
    void Start()
    {
        SH = GetComponent<Shop>();
    }
    
    public void Cancel()
    {
        if (SH.numPlane != 1)
        {
            string str = "pl-" + SH.numPlane;

            if (PlayerPrefs.GetInt(str) == 1)
            {
                PlayerPrefs.SetInt(str, 0);
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + SH.price_plane[SH.numPlane-1]);
                ShopMM.ShowMoney();
                SH.Purch.SetActive(false);
                SH.buy.SetActive(true);
            }
        }
    }
}
