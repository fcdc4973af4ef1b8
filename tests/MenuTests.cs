/*
 * Checks the menu scene: MoreGameButton appears only after Qudao_CallBack, the three service
 * buttons reach the activity in tap order, and Play loads SceneHome, leaving no MainMenu behind.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuButtonsReachTheActivityAndPlayLoadsTheHome()
    {
        Load("Menu");
        MainMenu menu = Find("MainMenu").GetComponent<MainMenu>();
        Assert.False(menu.MoreGameButton.activeSelf);
        menu.Qudao_CallBack();
        Assert.True(menu.MoreGameButton.activeSelf);
        menu.MoreGameButton.GetComponent<Button>().onClick.Invoke();
        Find("YinSIButton").GetComponent<Button>().onClick.Invoke();
        Find("KeFuButton").GetComponent<Button>().onClick.Invoke();
        // Only lines starting with activity are compared, so other log lines do not affect the
        // order check.
        Assert.Equal(new[] { "activity: MoreGame()", "activity: YinSI()", "activity: KeFu()" }, Host.Log.FindAll(l => l.StartsWith("activity")));

        Find("PlayButton").GetComponent<Button>().onClick.Invoke();
        Assert.Contains("LoadScene(SceneHome)", Host.Log);
        Assert.NotNull(Find("FPSController"));
        Assert.Null(Find("MainMenu"));
    }
}
