/*
 * Holds shop item texts in English, Russian and the active language as Inspector arrays; nothing
 * here fills or reads them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Languiges : MonoBehaviour
{
    //Текст в магазине

    [Header("Английский язык")]
    public string[] shop_items_EN;

    [Header("Русский язык")]
    public string[] shop_items_RU;

    [Header("Основной язык")]
    public string[] shop_items;

    void Start()
    {
        
    }

}
