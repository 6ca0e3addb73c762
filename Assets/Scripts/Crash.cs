using UnityEngine;
using UnityEngine.SceneManagement;

public class Crash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Obstacle")
        {
            // PlayerPrefs returns 0 for a missing key. The strict ">" leaves the stored hiscore
            // unchanged on a tie.
            if (PlayerPrefs.GetFloat("time") > PlayerPrefs.GetFloat("hiscore")) {
                float newHiScore = PlayerPrefs.GetFloat("time");
                PlayerPrefs.SetFloat("hiscore", newHiScore);
            }
            // The hiscore is saved before loading "Final", so that scene reads the updated value.
            SceneManager.LoadScene("Final");
        }
    }
}
