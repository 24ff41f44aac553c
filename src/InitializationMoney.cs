/*
 * Shows the Unity Monetization connection state in TextInit. Until it is initialized, Init starts
 * initialization with gameId and testMode and calls itself again one second later. Without
 * TextInit, nothing is initialized.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Monetization;

public class InitializationMoney : MonoBehaviour
{
    public bool testMode;
    public Text TextInit;
    public string gameId = string.Empty;

    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    public void Init()
    {
        if(TextInit != null)
        {
            if (Monetization.isInitialized)
            {
                TextInit.text = "Connected";
            }
            else
            {
                TextInit.text = "Not connection";
                Monetization.Initialize(gameId, testMode);
                Invoke("Init", 1f);
            }
        }
    }

    

}
