/*
 * Turns a row of plane panels into a snapping carousel. Start spaces the panels panelWidth plus
 * panelOffSet apart and records each snap target. Every physics step then enlarges the panel
 * nearest the content position and reports it to Shop. Unless Scrolling(true) is in effect, the
 * content first jumps to the saved DefPlane and afterwards eases toward the nearest panel.
 */
using UnityEngine;

public class NewShop : MonoBehaviour
{

    [Header("For Scroll Bar")]
    public GameObject[] Planes;
    public GameObject Arrows;
    public int PanelCount;
    public float panelWidth;
    public float panelOffSet;
    [Range(0, 20)]
    public float snapSpeed;

    public Shop SP;
    public bool isStart;


    Vector2[] pansPos;
    RectTransform contentRect;
    int selectedPanId;
    bool isScrolling;
    Vector2 contentVector;

    int defPlane;

    
    void Start()
    {
        contentRect = GetComponent<RectTransform>();
        pansPos = new Vector2[PanelCount];

        Arrows.transform.localPosition = new Vector2(Planes[0].transform.localPosition.x-175, Planes[0].transform.localPosition.y); //Дополнительная стрелочка

        for (int i = 0; i < PanelCount; i++)
        {
            if (i == 0)
            {
                continue;
            }
            Planes[i].transform.localPosition = new Vector2(Planes[i - 1].transform.localPosition.x + panelWidth + panelOffSet, Planes[i].transform.localPosition.y); //Перемещение самолетов

            // Snap targets are the negated panel positions; pansPos[0] keeps its default of zero.
            pansPos[i] = -Planes[i].transform.localPosition;

        }
    }

    private void FixedUpdate()
    {
        for (int i = 0; i < PanelCount; i++)
        {
            Planes[i].transform.localScale = new Vector3(0.9f, 0.9f, 1); //Масштабируем все самолеты
        }

        Planes[selectedPanId].transform.localScale = new Vector3(1.1f, 1.1f, 1); //Масштабируем выбранный

        // DefPlane is read before the loop below can overwrite it through SP.VibPlane.
        if (!isStart)
            defPlane = PlayerPrefs.GetInt("DefPlane");

        float nearValue = float.MaxValue;

        for (int i = 0; i < PanelCount; i++)
        {
            float abs_value =  Mathf.Abs(contentRect.anchoredPosition.x - pansPos[i].x);

            if (abs_value < nearValue)
            {
                nearValue = abs_value;
                selectedPanId = i;

                // These calls run each time the scan finds a nearer panel, so earlier panels can
                // be reported before the nearest one; VibPlane gets a 1-based number.
                SP.publShopContent(i);
                SP.VibPlane(i + 1);
            }
        }

        if (isScrolling) return;

        if (!isStart)
        {
            // DefPlane is 1-based: with spacing 300 and plane 3, the content goes to 300 - 900 =
            // -600, which is pansPos[2] when panel 0 sits at x 0.
            contentRect.anchoredPosition = new Vector2((panelWidth + panelOffSet) - defPlane* (panelWidth + panelOffSet), 0);
            SP.publShopContent(defPlane-1);
            isStart = true;
        }
        else
        {
            contentVector.x = Mathf.SmoothStep(contentRect.anchoredPosition.x, pansPos[selectedPanId].x, snapSpeed * Time.fixedDeltaTime);
            contentRect.anchoredPosition = contentVector;
        }
               

    }
    public void Scrolling(bool scroll)
    {
        isScrolling = scroll;
    }
}
