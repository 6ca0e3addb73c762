/*
 * Xunit tests drive the game's scripts through Program's scenes, rebuilding a scene before each
 * check with chosen saved hiscore and time values. The engine state lives in static classes, so
 * parallel runs are turned off. Frames run through Program.Step, the console host's path. Results
 * are read from positions, Text labels, the scene name and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Overwrites both saved values and clears the quit flag before the scene is built, so scripts
    /// starting in it read this test's values rather than another test's.
    /// </summary>
    static void Open(string scene, float hiscore = 0, float time = 0)
    {
        Program.Scenes();
        Application.hasQuit = false;
        PlayerPrefs.SetFloat("hiscore", hiscore);
        PlayerPrefs.SetFloat("time", time);
        SceneManager.Open(scene);
    }

    static GameObject Get(string name) => SceneManager.objects.Find(o => o.name == name);

    static string Label(string name) => Get(name).GetComponent<Text>().text;

    /// <summary>
    /// Copies the first obstacle prefab, including its collider of width 0.1. Changing the tag
    /// gives a box of the same size that is not tagged as an obstacle.
    /// </summary>
    static GameObject Put(float x, float y, string tag)
    {
        var copy = Object.Instantiate(Object.FindObjectOfType<Scroll>().obstacles[0], new Vector3(x, y), Quaternion.identity);
        copy.tag = tag;
        return copy;
    }

    [Fact]
    public void RunFromTheMenuEndsInACrashThatSetsTheHiScore()
    {
        Open("Menu");
        // Step("Start") presses the menu button, and its frame ends by opening MainGame. The next
        // empty step runs MainGame's Start methods.
        Assert.StartsWith("MainGame |", Program.Step("Start"));
        Program.Step("");
        float x = GameObject.FindObjectOfType<Scroll>().obstacle1.transform.position.x;
        // Steers one lane toward the first obstacle so the car is in its path: an obstacle at x
        // -0.153, for example, gives LeftArrow.
        Program.Step(x < -0.1f ? "LeftArrow" : x > 0.1f ? "RightArrow" : "");
        Assert.StartsWith("Final |", Program.Step("400"));
        Assert.True(PlayerPrefs.GetFloat("time") > 0);
        Assert.Equal(PlayerPrefs.GetFloat("time"), PlayerPrefs.GetFloat("hiscore"));
    }

    [Fact]
    public void MenuShowsTheSavedHiScoreAndItsQuitButtonEndsTheRun()
    {
        Open("Menu", 12.5f);
        Program.Step("");
        Assert.Equal("12.5", Label("HiScore"));
        Program.Step("Quit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void RoadOffsetGrowsByALargerStepEachFrame()
    {
        Open("MainGame");
        var material = Get("Road").GetComponent<Renderer>().material;
        var offsets = new float[3];
        for (int i = 0; i < 3; i++)
        {
            Program.Step("");
            offsets[i] = material.mainTextureOffset.y;
        }
        Assert.True(offsets[1] > offsets[0] && offsets[2] - offsets[1] > offsets[1] - offsets[0]);
    }

    [Fact]
    public void ObstaclesSpawnInLanesMoveDownAndAreReplacedOnceGone()
    {
        Open("MainGame");
        // With the car gone, no crash can end the scene during the 600 frames below.
        SceneManager.objects.RemoveAll(o => o.name is "Car" or "Wall");
        var scroll = Object.FindObjectOfType<Scroll>();
        Program.Step("");
        var first = scroll.obstacle1;
        var row = SceneManager.objects.Where(o => o.tag == "Obstacle").ToList();
        Assert.InRange(row.Count, 1, 2);
        Assert.All(row, o => Assert.Equal(-5.3f, o.transform.position.y));
        Assert.All(row, o => Assert.Contains(o.transform.position.x, new[] { -0.153f, 0.005f, 0.163f }));
        Program.Step("");
        Assert.True(first.transform.position.y < -5.3f);
        Program.Step("600");
        // The stub's == makes a destroyed obstacle compare equal to null.
        Assert.True(first == null && scroll.obstacle1 != null);
    }

    [Fact]
    public void ArrowsMoveTheCarOneLaneButNotOffTheRoad()
    {
        Open("MainGame");
        var car = Get("Car").transform;
        // Each arrow moves the car one lane of 0.1593. A second press toward an edge leaves it
        // where it is.
        foreach (var (key, x) in new[] { ("RightArrow", 0.1593f), ("RightArrow", 0.1593f), ("LeftArrow", 0f), ("LeftArrow", -0.1593f), ("LeftArrow", -0.1593f) })
        {
            Program.Step(key);
            Assert.Equal(x, car.position.x);
        }
        Assert.Equal(5 / 60f, PlayerPrefs.GetFloat("time"), 5);
    }

    [Theory, InlineData("MainGame"), InlineData("Final")]
    public void EscapeQuits(string scene)
    {
        Open(scene);
        Program.Step("Escape");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void TimerCountsUpWithTheFrames()
    {
        Open("MainGame");
        Program.Step("50");
        // 50 frames of 1/60 s each make about 0.833 s.
        Assert.Equal("00 : 083", Label("Timer"));
    }

    [Theory, InlineData(0f), InlineData(100f)]
    public void CrashLoadsFinalAndRaisesOnlyABeatenHiScore(float hiscore)
    {
        Open("MainGame", hiscore);
        // The obstacle is placed 0.005 from the car's centre, inside the 0.1 that is half their
        // summed widths, so the first frame reports the overlap.
        Put(0.005f, -6.3f, "Obstacle");
        Program.Step("");
        Assert.Equal("Final", SceneManager.name);
        Assert.Equal(hiscore > 0 ? hiscore : PlayerPrefs.GetFloat("time"), PlayerPrefs.GetFloat("hiscore"));
    }

    [Fact]
    public void OnlyObstaclesAreDestroyedByTheWallOrEndTheRun()
    {
        Open("MainGame");
        // The wall is 1 wide at y -6.6, so both boxes at -6.6 overlap it, since their x offsets of
        // 0.153 and 0.163 are under 0.55. Only the tagged box may go, and the untagged box on the
        // car must not end the run.
        var obstacle = Put(-0.153f, -6.6f, "Obstacle");
        var other = Put(0.163f, -6.6f, "Untagged");
        Put(0.005f, -6.3f, "Untagged");
        Program.Step("");
        Assert.True(obstacle == null);
        Assert.False(other == null);
        Assert.Equal("MainGame", SceneManager.name);
    }

    [Fact]
    public void FinalShowsTheRunsScoreAndTheHiScore()
    {
        Open("Final", 20, 12.5f);
        Program.Step("");
        Assert.Equal("12.5 ", Label("Score"));
        Assert.Equal("20", Label("HiScore"));
    }
}
