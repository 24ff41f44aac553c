/*
 * Runs the cooldown between rewarded ads by comparing the clock with a timestamp saved as six
 * integer PlayerPrefs keys. Start loads that timestamp, seeding it one day in the past on first
 * run, and builds the TimeRepeatAds-minute interval. Update recomputes elapsed time each frame and
 * raises IsEvent once it exceeds the interval. Nothing here lowers IsEvent: MoneyMenu clears it
 * and calls SaveDate after a finished ad.
 */
using System;
using UnityEngine;
public class DayEvent : MonoBehaviour
{
    [Header("Now")]
    public string DateNow_string; //Время и дата сегодняшнего дня в string 
    [Header("Old")]
    public string DateSave_string; //Загруженное вреям и дата в string
    private int dayO;
    private int monthO;
    private int yearO;

    private int hourO;
    private int minuteO;
    private int secondO;
    [Header("Other")]
    public int TimeRepeatAds; //Сколько минут должно пройти между роликами
    public string DateSpan_string;
    public string TimeLeft_string;

    public bool IsEvent;



    public DateTime DateSaved;
    public DateTime DateNow;
    public TimeSpan DateSpan;
    public TimeSpan TimeSpan;



    void Start()
    {
                                                                                          //Получение данных для текущей даты
        DateNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

        // Only Second is checked; if it exists, the other five keys are read as they are.
        if (!PlayerPrefs.HasKey("Second")) //Создание и сохранение ключей в PlayerPrefs, если их нет!
        {
            // Backdating by a day makes the first ad available at once whenever the interval is
            // under 1440 minutes.
            DateSaved = DateNow.AddDays(-1);
            SaveDate();
        }

        LoadSaveDate();                                                                       //Загрузка переменных из ключей
        DateSaved = new DateTime(yearO, monthO, dayO, hourO, minuteO, secondO);              //Сохранение даты из загруженных переменных в DateTime

        TimeSpan = new TimeSpan(0, TimeRepeatAds, 0);          //Сохранение времени, которое должно пройти до следующей награды.

        DateSave_string = DateSaved + string.Empty;
        DateNow_string = DateNow + string.Empty;

    }

    void Update()
    {
        DateNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

        DateSpan = DateNow - DateSaved; //Сохранение разницы между датами


       


      

        DateSpan_string = DateSpan + string.Empty;
        // This goes negative once the interval has passed, e.g. a 30-minute cooldown after 45
        // minutes elapsed gives -00:15:00.
        TimeLeft_string = (TimeSpan-DateSpan) + string.Empty;




            if (DateSpan > TimeSpan)
            {
                IsEvent = true;
            }
        
    }


    public void LoadSaveDate()
    {
        dayO = PlayerPrefs.GetInt("Day");
        monthO = PlayerPrefs.GetInt("Month");
        yearO = PlayerPrefs.GetInt("Year");

        hourO = PlayerPrefs.GetInt("Hour");
        minuteO = PlayerPrefs.GetInt("Minute");
        secondO = PlayerPrefs.GetInt("Second");
    }

    public void SaveDate()
    {
        PlayerPrefs.SetInt("Year", DateSaved.Year);
        PlayerPrefs.SetInt("Month", DateSaved.Month);
        PlayerPrefs.SetInt("Day", DateSaved.Day);

        PlayerPrefs.SetInt("Hour", DateSaved.Hour);
        PlayerPrefs.SetInt("Minute", DateSaved.Minute);
        PlayerPrefs.SetInt("Second", DateSaved.Second);
    }


    public void DeleteDate()
    {
        PlayerPrefs.DeleteKey("Year");
        PlayerPrefs.DeleteKey("Month");
        PlayerPrefs.DeleteKey("Day");
        PlayerPrefs.DeleteKey("Hour");
        PlayerPrefs.DeleteKey("Minute");
        PlayerPrefs.DeleteKey("Second");
        // Start then finds no Second key and writes a fresh backdated timestamp.
        Start();
    }
}
