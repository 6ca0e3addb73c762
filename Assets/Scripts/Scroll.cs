/*
 * Scrolls the road texture at a rising speed and spawns one or two obstacle cars across three
 * lanes. It moves them down each frame and destroys them once they fall below y -6.75. New cars
 * appear only after both obstacle slots are empty. lastOffset and offsetSpeed carry the texture
 * offset between frames, so obstacles move in step with the road.
 */
using UnityEngine;

public class Scroll : MonoBehaviour
{
    public float speed = 0.01f;
    public float cameraRange = 1.135f;
    public GameObject[] obstacles;
    public GameObject obstacle1, obstacle2;
    public float lastOffset, offsetSpeed;
    public int lane, car1, car2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps last frame's offset so the obstacle step below is this frame's change.
        lastOffset = offsetSpeed;
        offsetSpeed = Time.time * speed;
        var roadOffset = new Vector2 (0, offsetSpeed);
        // Growth is per frame, so it depends on frame rate: after 1000 frames speed is about
        // 1.001^1000, roughly 2.72 times its start value.
        speed *= 1.001f;
        GetComponent<Renderer>().material.mainTextureOffset = roadOffset;
        // Spawns only when both slots are empty, so a pair must clear before the next wave.
        if (obstacle1 == null && obstacle2 == null)
        {
            // Rounding a float from 1 to 2 gives 1 below 1.5 and 2 from 1.5 up.
            int car_num = Mathf.RoundToInt(Random.Range(1f, 2f));
            switch (car_num)
            {
                case 1:
                    // Rounding a value from 0 to 2 gives 0, 1 or 2, with 1 picked about half the
                    // time. The car index uses the same draw, so obstacles needs at least three
                    // prefabs. Lanes 0, 1 and 2 sit at x -0.153, 0.005 and 0.163.
                    lane = Mathf.RoundToInt(Random.Range(0f, 2f));
                    switch (lane)
                    {
                        case 0:
                            car1 = Mathf.RoundToInt(Random.Range(0f, 2f));
                            obstacle1 = Instantiate(obstacles[car1], new Vector3(-0.153f, -5.3f, -0.22f), Quaternion.identity);
                            break;
                        case 1:
                            car1 = Mathf.RoundToInt(Random.Range(0f, 2f));
                            obstacle1 = Instantiate(obstacles[car1], new Vector3(0.005f, -5.3f, -0.22f), Quaternion.identity);
                            break;
                        case 2:
                            car1 = Mathf.RoundToInt(Random.Range(0f, 2f));
                            obstacle1 = Instantiate(obstacles[car1], new Vector3(0.163f, -5.3f, -0.22f), Quaternion.identity);
                            break;
                    }
                    break;
                case 2:
                    // With two cars, lane names the one lane left free, and the cars fill the
                    // other two.
                    lane = Mathf.RoundToInt(Random.Range(0f, 2f));
                    switch (lane)
                    {
                        case 0:
                            car1 = Mathf.RoundToInt(Random.Range(0f, 2f));
                            car2 = Mathf.RoundToInt(Random.Range(0f, 2f));

                            obstacle1 = Instantiate(obstacles[car1], new Vector3(0.005f, -5.3f, -0.22f), Quaternion.identity);
                            obstacle2 = Instantiate(obstacles[car2], new Vector3(0.163f, -5.3f, -0.22f), Quaternion.identity);

                            break;
                        case 1:
                            car1 = Mathf.RoundToInt(Random.Range(0f, 2f));
                            car2 = Mathf.RoundToInt(Random.Range(0f, 2f));

                            obstacle1 = Instantiate(obstacles[car1], new Vector3(-0.153f, -5.3f, -0.22f), Quaternion.identity);
                            obstacle2 = Instantiate(obstacles[car2], new Vector3(0.163f, -5.3f, -0.22f), Quaternion.identity);

                            break;
                        case 2:
                            car1 = Mathf.RoundToInt(Random.Range(0f, 2f));
                            car2 = Mathf.RoundToInt(Random.Range(0f, 2f));

                            obstacle1 = Instantiate(obstacles[car1], new Vector3(-0.153f, -5.3f, -0.22f), Quaternion.identity);
                            obstacle2 = Instantiate(obstacles[car2], new Vector3(0.005f, -5.3f, -0.22f), Quaternion.identity);

                            break;
                    }
                    break;  
            }  
        } else
        {
            if (obstacle1 != null)
            {
                // The offset difference is negative while the road scrolls, so the car moves down
                // by the road's step plus 0.0025.
                obstacle1.transform.Translate(0, lastOffset - offsetSpeed - 0.0025f, 0);
                if (obstacle1.transform.position.y < -6.75f)
                {
                    Destroy(obstacle1);
                    // Clearing the slot lets the spawn check see it as empty on the next frame.
                    obstacle1 = null;
                }
            }           
            if (obstacle2 != null)
            {
                obstacle2.transform.Translate(0, lastOffset - offsetSpeed - 0.0025f, 0);
                
                if (obstacle2.transform.position.y < -6.75f)
                {
                    Destroy(obstacle2);
                    obstacle2 = null;
                }
                
            }
            
        }

    }


}
