// The host's part, which Unity plays for the game: it builds the scenes that Unity would load,
// runs their frames with the keys typed in and prints each scene as a line of text.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scenes must be registered before Open looks one up by name. The first Step on an empty line
    /// runs one frame, so each script's Start has run before the first scene is printed. The loop
    /// ends once a script quits or input runs out.
    /// </summary>
    public static void Main()
    {
        Scenes();
        SceneManager.Open("Menu");
        Console.WriteLine(Step(""));
        for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Step(line));
    }

    public static void Scenes()
    {
        SceneManager.scenes["Menu"] = () =>
        {
            var menu = new GameObject("Menu");
            menu.AddComponent<StartGame>();
            menu.AddComponent<HiScoreFileCheck>();
            HiScore();
        };
        SceneManager.scenes["MainGame"] = () =>
        {
            var road = new GameObject("Road");
            road.AddComponent<Renderer>();
            // Three prefabs, numbered 1 to 3, that are kept out of the scene's object list, so
            // they never update or collide until Scroll copies them.
            road.AddComponent<Scroll>().obstacles = Enumerable.Range(1, 3).Select(Obstacle).ToArray();
            var car = Box("Car", 0, -6.3f, 0.1f);
            car.GetComponent<Collider>().isTrigger = true;
            car.AddComponent<CarSteering>();
            car.AddComponent<Crash>();
            // The wall sits 0.3 below the car. Boxes of height 0.2 meet only when their centres
            // are under 0.2 apart vertically, so the car and the wall never touch.
            Box("Wall", 0, -6.6f, 1).AddComponent<DestroyObstacle>();
            var timer = new GameObject("Timer");
            timer.AddComponent<TimerScript>().timerLabel = timer.AddComponent<Text>();
        };
        SceneManager.scenes["Final"] = () =>
        {
            var score = new GameObject("Score");
            score.AddComponent<ShowScoreInTheEnd>().scoreLabel = score.AddComponent<Text>();
            HiScore();
            new GameObject("Exit").AddComponent<ExitGame>();
        };
    }

    static void HiScore()
    {
        var hiScore = new GameObject("HiScore");
        hiScore.AddComponent<ShowHiScore>().labelHiScore = hiScore.AddComponent<Text>();
    }

    // A prefab: kept out of the scene until Scroll copies it in.
    static GameObject Obstacle(int number)
    {
        var prefab = Box("Obstacle" + number, 0, 0, 0.1f);
        prefab.tag = "Obstacle";
        prefab.AddComponent<ObstacleSpeed>();
        // The GameObject constructor has already listed the prefab in the scene, so it is taken
        // out again here.
        SceneManager.objects.Remove(prefab);
        return prefab;
    }

    static GameObject Box(string name, float x, float y, float width)
    {
        var box = new GameObject(name);
        box.transform.position = new Vector3(x, y);
        box.AddComponent<Collider>().size = new Vector2(width, 0.2f);
        return box;
    }

    public static string Step(string line)
    {
        var menu = GameObject.FindObjectOfType<StartGame>();
        if (line == "Start") menu?.Start_Game_Main();
        if (line == "Quit") menu?.QuitGame();
        // A number runs that many frames with no key, or none if it is zero or negative. A KeyCode
        // name runs one frame with that key down. Any other line, Start and Quit included, runs
        // one plain frame, and a LoadScene from a button takes effect at the end of that frame.
        if (int.TryParse(line, out var frames)) while (frames-- > 0) SceneManager.Frame();
        else if (Enum.TryParse(line, out KeyCode key)) SceneManager.Frame(key);
        else SceneManager.Frame();
        // Gives a line such as "MainGame | Road (0, 0) | Car (0, -6.3) | ...". An object with a
        // Text shows its text, and any other object shows its position to at most three decimals.
        return SceneManager.name + string.Concat(SceneManager.objects.Select(o => " | " + o.name + " "
            + (o.GetComponent<Text>()?.text ?? $"({o.transform.position.x:0.###}, {o.transform.position.y:0.###})")));
    }
}
