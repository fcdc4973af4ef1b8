/*
 * Drives the canvas panels through the shared GameTest fixture, which supplies canvas, player,
 * Host, Find, Load and Wait. Each test calls canvas methods or button listeners in sequence and
 * checks Time.timeScale, panel activeSelf flags and Host.Log entries. Later asserts depend on the
 * state that earlier calls in the same test left behind.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests : GameTest
{
    [Fact]
    public void PauseHoldsTheGameUntilResumeAndRestartOrMenuReload()
    {
        canvas.Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(canvas.pausePanel.activeSelf);
        Assert.Contains("activity: ShowPause()", Host.Log);
        Wait(5);
        Assert.Equal("拖拽屏幕移动视角，进行交互", Reminder);
        canvas.Resume();
        Assert.False(canvas.pausePanel.activeSelf);
        // Once 3.1 seconds pass after Resume, the reminder must be empty again.
        Wait(3.1f);
        Assert.Equal("", Reminder);

        canvas.Pause();
        canvas.Restart();
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("LoadScene(SceneHome)", Host.Log);
        // Restart reloads the home scene, so the old canvas reference is stale and the new
        // CanvasManager is looked up for each later call.
        Assert.NotEqual(canvas, Find("Canvas").GetComponent<CanvasManager>());
        Find("Canvas").GetComponent<CanvasManager>().Pause();
        Find("Canvas").GetComponent<CanvasManager>().Menu();
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("MainMenu"));
    }

    [Fact]
    public void TipsPagesTurnAndTheirButtonsStopAtTheEnds()
    {
        canvas.ShowTips();
        Assert.Contains("activity: ShowTips()", Host.Log);
        Assert.True(canvas.TipsUI.activeSelf);
        Assert.False(canvas.preBtn.activeSelf);
        // The buttons are clicked through onClick, so the listeners wired on them turn the pages.
        canvas.nextBtn.GetComponent<Button>().onClick.Invoke();
        Assert.True(canvas.page2.activeSelf);
        Assert.True(canvas.preBtn.activeSelf);
        canvas.nextBtn.GetComponent<Button>().onClick.Invoke();
        Assert.True(canvas.page3.activeSelf);
        Assert.False(canvas.page2.activeSelf);
        Assert.False(canvas.nextBtn.activeSelf);
        // Two previous clicks from page 3 reach page 1, where the previous button hides and next
        // shows again.
        canvas.preBtn.GetComponent<Button>().onClick.Invoke();
        canvas.preBtn.GetComponent<Button>().onClick.Invoke();
        Assert.True(canvas.page1.activeSelf);
        Assert.False(canvas.page2.activeSelf);
        Assert.False(canvas.preBtn.activeSelf);
        Assert.True(canvas.nextBtn.activeSelf);
        canvas.CloseTips();
        Assert.False(canvas.TipsUI.activeSelf);
    }

    [Fact]
    public void OnlyTheVideoCallbackUnlocksAnExtraAndItStaysUnlocked()
    {
        canvas.VideoClick(2);
        Assert.Contains("activity: Video(2)", Host.Log);
        // The lock stays after ten frames, so only the callback removes it.
        Host.Frame(10);
        Assert.True(canvas.locks[2].activeSelf);
        canvas.Video_CallBack("2");
        Assert.False(canvas.locks[2].activeSelf);
        // After a reload lock2 is gone while lock1, never unlocked, remains.
        Load("SceneHome");
        Assert.Null(Find("lock2"));
        Assert.NotNull(Find("lock1"));
    }

    [Fact]
    public void SmallHelpersHidePanelsAndSetTheHeight()
    {
        canvas.MapUI.SetActive(true);
        canvas.PaperUI.SetActive(true);
        canvas.CloseMap();
        canvas.ClosePaper();
        Assert.False(canvas.MapUI.activeSelf);
        Assert.False(canvas.PaperUI.activeSelf);
        canvas.fadeUI.SetActive(true);
        // Host.Event fires Des on the panel, which hides it.
        Host.Event(canvas.fadeUI, "Des");
        Assert.False(canvas.fadeUI.activeSelf);
        canvas.remindText.SetActive(true);
        Host.Event(canvas.remindText, "Des");
        Assert.False(canvas.remindText.activeSelf);
        player.Down();
        Assert.Equal(0f, player.GetComponent<CharacterController>().height);
        player.Up();
        Assert.Equal(1f, player.GetComponent<CharacterController>().height);
    }
}
