/*
 * Covers the park stage: the park button swaps buttons, plays the fade and music, moves the player
 * and enables the park enemy. The second test walks the key, gate and fuel chain, where Aim reads
 * the interaction button text and Use performs it. Each blocked action is checked before the item
 * that unlocks it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ParkTests : GameTest
{
    [Fact]
    public void ParkButtonTakesThePlayerToThePark()
    {
        canvas.parkButton.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("我们下车寻找油箱吧", Reminder);
        Assert.False(canvas.light.activeSelf);
        Assert.False(canvas.parkButton.activeSelf);
        Assert.True(canvas.coffeeButton.activeSelf);
        Assert.Equal("操场", canvas.fadeUI.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("UIFade", Played(canvas.fadeUI));
        Assert.Equal(canvas.parkPos.position, player.transform.position);
        Assert.True(canvas.parkRod.GetComponent<EnemySight>().enabled);
        Assert.True(canvas.parkRod.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
        Assert.Contains("AudioManager: AudioSource.Play(parkMusic)", Host.Log);
    }

    [Fact]
    public void KeyOpensTheGateAndFilledCanLetsTheCarShowTheMap()
    {
        canvas.GoPark();
        Aim("ParkDoor");
        Assert.Equal("没有加油站钥匙", ButtonText);
        Use("Cloth");
        Assert.Equal("你从衣服内发现了加油站的钥匙", Reminder);
        Assert.Null(Find("Cloth"));
        Assert.NotNull(Find("Llave_repuesto(Clone)"));
        // Opening the door consumes the spawned key clone.
        Use("ParkDoor");
        Assert.True(Find("ParkDoor").GetComponent<DoorTips>().isOpen);
        Assert.Null(Find("Llave_repuesto(Clone)"));

        Aim("JiaYouZhan");
        Assert.Equal("没有油桶", ButtonText);
        Aim("CarMap");
        Assert.Equal("无法驾驶", ButtonText);
        Assert.Equal("车子油量太低，请加油", Reminder);
        // The can must be picked up before the station fills it, and the car opens the map only
        // after isFullOil is set.
        Use("YouTong");
        Assert.True(player.isHaveYouTong);
        Assert.Null(Find("YouTong"));
        Use("JiaYouZhan");
        Assert.True(player.isFullOil);
        Assert.Equal("油桶加满了，现在可以驾驶车辆了", Reminder);
        Use("CarMap");
        Assert.True(canvas.MapUI.activeSelf);
    }
}
