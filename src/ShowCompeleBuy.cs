/*
 * Shows only the confirmation object of one plane and hides the rest; plane number 2 maps to
 * planes[0], so id_plane must be at least 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCompeleBuy : MonoBehaviour {

    public GameObject[] planes;

    public void ShowCompele(int id_plane)
    {
        FalseAll();
        planes[id_plane - 2].SetActive(true);
    }
    public void FalseAll()
    {
        for (int i = 0; i < planes.Length; i++)
        {
            planes[i].SetActive(false);
        }
    }
}
