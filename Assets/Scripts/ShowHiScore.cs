/*
 * Each frame reads the saved hiscore from PlayerPrefs, shows it in the label and logs it to the
 * console.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowHiScore : MonoBehaviour
{
    public Text labelHiScore;
    public string hiscore = string.Empty;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        hiscore = PlayerPrefs.GetFloat("hiscore").ToString();
        print(hiscore);
        labelHiScore.text = string.Format("{0:00}", hiscore);
    }
}
