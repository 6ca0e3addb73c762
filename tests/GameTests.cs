using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Open(string scene, float hiscore = 0, float time = 0)
    {
        Program.Scenes();
        Application.hasQuit = false;
        PlayerPrefs.SetFloat("hiscore", hiscore);
        PlayerPrefs.SetFloat("time", time);
        SceneManager.Open(scene);
    }

    [Fact]
    public void RunFromTheMenuEndsInACrashThatSetsTheHiScore()
    {
        Open("Menu");
        Assert.StartsWith("MainGame |", Program.Step("Start"));
        Program.Step("");
        float x = GameObject.FindObjectOfType<Scroll>().obstacle1.transform.position.x;
        Program.Step(x < -0.1f ? "LeftArrow" : x > 0.1f ? "RightArrow" : "");
        Assert.StartsWith("Final |", Program.Step("400"));
        Assert.True(PlayerPrefs.GetFloat("time") > 0);
        Assert.Equal(PlayerPrefs.GetFloat("time"), PlayerPrefs.GetFloat("hiscore"));
    }
}
