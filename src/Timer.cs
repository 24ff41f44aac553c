/*
 * Counts elapsed time in FixedUpdate, where Time.deltaTime is the fixed step, and shows it as
 * minutes and whole seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
    public Text tim;
    float timer;
    public int minutes;
    public float sec;
    private void FixedUpdate()
    {
        timer += Time.deltaTime;
        if(timer >= 60)
        {
            minutes++;
            timer = 0;
        }
        sec = timer;
        // Seconds under 10 get a leading zero, so 2 minutes and 7.6 seconds show "2:07".
        if(Mathf.Floor(sec) < 10)
        {
            tim.text = minutes + ":0" + Mathf.Floor(sec);
        }
        else
        {
            tim.text = minutes + ":" + Mathf.Floor(sec);
        }
    }
    
}
