/*
 * Counts time since this component began updating and shows it as seconds and hundredths.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour
{
    public Text timerLabel;
    float time;

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;

        int seconds = (int)time;
        // For example, 3.456 gives 345 % 100 = 45, shown as 045.
        int hundredths = (int)(time * 100) % 100;

        timerLabel.text = string.Format("{0:00} : {1:000}", seconds, hundredths);
    }
}
