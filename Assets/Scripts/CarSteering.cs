/*
 * Moves the car one lane left or right per arrow-key press and keeps a running play time under the
 * PlayerPrefs key "time", which the crash and end-screen scripts read as the score. Escape quits.
 */
using UnityEngine;

public class CarSteering : MonoBehaviour
{
    float time;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetFloat("time", 0);
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        // This is saved every frame so the crash handler always reads the current time.
        PlayerPrefs.SetFloat("time", time);
        float carX, carY;
        carX = transform.position.x;
        carY = transform.position.y;
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            // At x of -0.1593 the car is already in the left lane and stays put.
            if (carX != -0.1593f) transform.position = new Vector3(carX - 0.1593f, carY);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (carX != 0.1593f) transform.position = new Vector3(carX + 0.1593f, carY);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
