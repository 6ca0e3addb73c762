using UnityEngine;

public class ObstacleSpeed : MonoBehaviour
{
    /// <summary>
    /// This is a public serialized field, so a value set in the Inspector replaces this default.
    /// </summary>
    public float speed = 0.00001f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        
    }
}
