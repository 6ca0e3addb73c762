/*
 * Destroys any object tagged Obstacle that collides with this object.
 */
using UnityEngine;

public class DestroyObstacle : MonoBehaviour
{
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Obstacle" && col.gameObject != null)
        {
            Destroy(col.gameObject);
        }
    }
}
