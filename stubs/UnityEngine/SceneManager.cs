// Stand-in for Unity's scene manager; for the host, scenes built by their names and frames on a fixed step.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Dictionary<string, Action> scenes = new();
    public static List<GameObject> objects = new();
    public static string name;
    static string next;

    public static void LoadScene(string sceneName) => next = sceneName;

    public static void Open(string sceneName)
    {
        objects.Clear();
        name = sceneName;
        next = null;
        scenes[sceneName]();
    }

    public static void Frame(params KeyCode[] keys)
    {
        Input.down = keys;
        Time.time += Time.deltaTime;
        foreach (var script in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()))
        {
            if (!script.started) script.Call("Start");
            script.started = true;
            script.Call("Update");
        }
        var colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
        foreach (var a in colliders)
            foreach (var b in colliders)
            {
                Vector3 p = a.transform.position, q = b.transform.position;
                // These messages repeat on every frame the boxes overlap, and they reach any pair
                // of colliders. Unity sends OnTriggerEnter and OnCollisionEnter once, on first
                // contact, and only when a Rigidbody is involved.
                if (a == b || Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y) continue;
                bool trigger = a.isTrigger || b.isTrigger;
                foreach (var script in a.gameObject.components.OfType<MonoBehaviour>())
                    script.Call(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision { gameObject = b.gameObject });
            }
        objects.RemoveAll(o => o.destroyed);
        if (next != null) Open(next);
    }
}
