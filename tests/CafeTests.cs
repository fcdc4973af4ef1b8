/*
 * Drives the cafe stage of SceneHome through the GameTest helpers, tapping buttons or aiming at
 * named interactables and checking the reminder, button text, carried item, animator states and
 * Host.Log lines. Each test stands alone from a fresh scene, so none relies on another having
 * reached the cafe first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CafeTests : GameTest
{
    [Fact]
    public void CoffeeButtonTakesThePlayerToTheCafe()
    {
        canvas.coffeeButton.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("请在咖啡馆找到冰淇淋怪人的藏钥匙的宝箱，获取钥匙打开笼子拯救你的邻居", Reminder);
        Assert.Equal("咖啡馆", canvas.fadeUI.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(canvas.coffeePos.position, player.transform.position);
        Assert.True(canvas.coffeeRod.GetComponent<EnemySight>().enabled);
        Assert.True(canvas.coffeeRod.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
        Assert.Contains("AudioManager: AudioSource.Play(coffeeMusic)", Host.Log);
    }

    [Fact]
    public void CluesShowPapersAndTheIdChoice()
    {
        Use("CoffeeCloth");
        Assert.Equal("今天是艾米值班", canvas.PaperTxt.text);
        Assert.True(canvas.PaperUI.activeSelf);
        Use("ShowYinTai");
        Assert.True(canvas.SelectIDUI.activeSelf);
        Use("Gabage");
        Assert.Equal("未发现什么东西", Reminder);
        // GabageRight gives the code that ChestLockWrapsAndOpensOnlyOn0816 dials in.
        Use("GabageRight");
        Assert.Equal("密码：0816", canvas.PaperTxt.text);
    }

    [Fact]
    public void OnlyCardThreeOpensTheDoor()
    {
        Aim("IDCardMec");
        Assert.Equal("没有门卡,请寻找咖啡厅员工身份卡", ButtonText);
        canvas.SelectIDUI.SetActive(true);
        // Selecting a card closes the choice and puts a clone of that card's object first under
        // itempos.
        canvas.SelectIDCard(1);
        Assert.False(canvas.SelectIDUI.activeSelf);
        Assert.Equal("IDCard1(Clone)", Carried.GetChild(0).name);
        Aim("IDCardMec");
        Assert.Equal("门卡信息错误，请获得正确的身份卡", ButtonText);
        Assert.Contains("AudioSource.PlayClipAtPoint(IDCardMecClose, (425.00, 1.80, 0.00))", Host.Log);
        // Tapping with the wrong card leaves the door shut, so openLight stays absent.
        Tap();
        Assert.Null(Find("openLight"));

        canvas.SelectIDCard(3);
        canvas.CloseSelectIDUI();
        Use("IDCardMec");
        Assert.NotNull(Find("openLight"));
        Assert.Null(Find("closeLight"));
        Assert.Equal("open", Played(Find("CoffeeDoor")));
    }

    [Fact]
    public void ChestLockWrapsAndOpensOnlyOn0816()
    {
        Use("Chest");
        Assert.True(canvas.MiMaUI.activeSelf);
        // Up steps a digit down and Down steps it up, each wrapping: Up from 0 shows 9, and Down
        // from 9 returns to 0, as the ten Down(3) calls show.
        canvas.Up(0);
        Assert.Equal("9", canvas.mima1.text);
        canvas.Down(0);
        Assert.Equal("0", canvas.mima1.text);
        for (int i = 0; i < 9; i++)
        {
            canvas.Down(3);
        }
        Assert.Equal("9", canvas.mima4.text);
        canvas.Down(3);
        Assert.Equal(0, canvas.mimanum4);
        // 0000 is wrong: the remind text plays its up animation and the lock stays open.
        canvas.OKClick();
        Assert.Equal("up", Played(canvas.remindText));
        Assert.True(canvas.MiMaUI.activeSelf);

        // Trace to 0816: eight Downs take the second digit from 0 to 8, one Down takes the third
        // to 1, and four Ups take the fourth 0, 9, 8, 7, 6.
        for (int i = 0; i < 8; i++)
        {
            canvas.Down(1);
        }
        canvas.Down(2);
        canvas.Up(3);
        canvas.Up(3);
        canvas.Up(3);
        canvas.Up(3);
        canvas.OKClick();
        Assert.False(canvas.MiMaUI.activeSelf);
        Assert.Contains("Chest: Animation.Play()", Host.Log);
        Find("Chest").GetComponent<ChestTips>().Open();
        Assert.Contains("Chest: Animation.Play(ChestAnim)", Host.Log);
        canvas.MiMaUI.SetActive(true);
        canvas.CloseMiMaUI();
        Assert.False(canvas.MiMaUI.activeSelf);
    }

    [Fact]
    public void CageKeyOpensTheLockAndWinsOnce()
    {
        Aim("Suo");
        Assert.Equal("没有钥匙", ButtonText);
        Tap();
        Assert.Null(Find("WinUI"));
        Use("FinalKey");
        Assert.True(player.isHaveFinalKey);
        Assert.Equal("FinalKeyItem(Clone)", Carried.GetChild(0).name);
        // A second use after the win still logs ShowWin only once.
        Use("Suo");
        Use("Suo");
        Assert.True(canvas.WinUI.activeSelf);
        Assert.Equal(1, Logged("activity: ShowWin()"));
    }
}
