using UnityEngine;
using UnityEngine.UI;

public class ShowScoreInTheEnd : MonoBehaviour
{
    public Text scoreLabel;
    // Start is called before the first frame update
    void Start()
    {
        // This is read once when the scene starts. The score shows 0 if "time" was never set.
        var score = PlayerPrefs.GetFloat("time").ToString();
        scoreLabel.text = string.Format("{0:00} ", score);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
