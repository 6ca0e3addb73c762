using UnityEngine;
using UnityEngine.UI;

public class HiScoreFileCheck : MonoBehaviour
{
    void Start()
    {
        // A missing key reads as 0, so writing 0 here creates the stored key.
        if (PlayerPrefs.GetFloat("hiscore") == 0)
        {
            PlayerPrefs.SetFloat("hiscore", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
