/*
 * Walks the home stage of SceneHome through GameTest's helpers: the player is placed or turned by
 * hand or through the joystick and drag handlers, frames are stepped with Host.Frame or Wait, and
 * animation events are fired with Host.Event as the animations would. Each test checks what the
 * game code leaves in the scene: which objects Find still reaches, the player's flags and the item
 * under itempos, the tap button's text, animator states and Host.Log lines.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void HomeStartsWithReminderMusicAndStoredExtras()
    {
        // Prefs are written before the reload, so its lock objects reflect them: with video1 and
        // video2 set, lock1 is gone while lock0 and lock2 stay.
        PlayerPrefs.SetInt("video1", 1);
        PlayerPrefs.SetInt("video2", 2);
        Load("SceneHome");
        Assert.False(Find("FPSController").GetComponent<PlayerController>().joy.transform.parent.gameObject.activeSelf);
        Assert.Equal("拖拽屏幕移动视角，进行交互", Find("remindTxt").transform.GetChild(0).GetComponent<Text>().text);
        Assert.Contains("AudioManager: AudioSource.Play(homeMusic)", Host.Log);
        Assert.Null(Find("coffeeButton"));
        Assert.NotNull(Find("lock0"));
        Assert.Null(Find("lock1"));
        Assert.NotNull(Find("lock2"));
        // The opening reminder is gone within 3.1 seconds of frames.
        Wait(3.1f);
        Assert.Null(Find("remindTxt"));
    }

    [Fact]
    public void JoystickWalksAndDragTurnsUntilReleased()
    {
        Joystick joy = player.joy;
        Vector3 start = player.transform.position;
        // A press alone sets a unit deltapos; with m_WalkSpeed at 5, the expected 5 units in -x
        // holds when the 50 frames add up to one second of deltaTime.
        joy.OnPointerDown(new PointerEventData { position = new Vector2(150, 400) });
        Assert.Equal(1f, joy.deltapos.magnitude, 3);
        Host.Frame(50);
        Vector3 walked = player.transform.position - start;
        Assert.Equal(-5f, walked.x, 1);
        Assert.Equal(0f, walked.z, 1);
        // After release one frame settles the player; ten more frames must not move it.
        joy.OnPointerUp(new PointerEventData());
        Host.Frame();
        Vector3 stopped = player.transform.position;
        Host.Frame(10);
        Assert.Equal(stopped, player.transform.position);

        // Dragging the look pad 180 pixels to the right leaves the player facing +z; after
        // release, three more frames keep that heading.
        player.fixtouch.OnPointerDown(new PointerEventData { position = new Vector2(500, 500) });
        player.fixtouch.OnDrag(new PointerEventData { position = new Vector2(680, 500) });
        Host.Frame(3);
        Assert.Equal(0f, player.transform.forward.x, 3);
        Assert.Equal(1f, player.transform.forward.z, 3);
        player.fixtouch.OnPointerUp(new PointerEventData());
        Host.Frame(3);
        Assert.Equal(1f, player.transform.forward.z, 3);
    }

    [Fact]
    public void AimShowsTheTapButtonAndLookingAwayClearsIt()
    {
        Aim("Drawer");
        Image button = player.interactableImage;
        Assert.True(button.gameObject.activeSelf);
        Assert.Equal("DrawerIcon", button.sprite.name);
        Assert.Equal("Drawer", player.crossHairTxtObject.GetComponent<Text>().text);
        // 25 frames are enough for the crosshair label to fade in fully; 25 frames after looking
        // away it is switched off.
        Host.Frame(25);
        Assert.Equal(1f, player.crossHairTxtObject.GetComponent<CanvasGroup>().alpha);

        player.transform.rotation = Quaternion.Euler(0, 180, 0);
        Host.Frame();
        Assert.False(button.gameObject.activeSelf);
        // A tap while the button is hidden does not reach the drawer.
        Tap();
        Assert.False(Find("Drawer").GetComponent<DrawerTips>().isOpen);
        Host.Frame(25);
        Assert.False(player.crossHairTxtObject.activeSelf);

        // The ray reaches 1.5 units only.
        player.transform.rotation = Quaternion.identity;
        player.transform.position = new Vector3(0, 1, -2);
        Host.Frame();
        Assert.False(button.gameObject.activeSelf);
    }

    [Fact]
    public void DrawerOpensAndClosesByTapOrB()
    {
        DrawerTips drawer = Find("Drawer").GetComponent<DrawerTips>();
        Aim("Drawer");
        Assert.Equal("打开抽屉", ButtonText);
        // Two taps in the same frame open the drawer once: only one open play is logged.
        Tap();
        Tap();
        Assert.True(drawer.isOpen);
        Assert.Equal(1, Logged("Drawer: Animator.Play(open)"));
        Host.Frame();
        Assert.Equal("关闭抽屉", ButtonText);
        // Pressing B while aiming does what a tap does, here closing the drawer.
        Host.Press(KeyCode.B);
        Host.Frame();
        Assert.False(drawer.isOpen);
        Assert.Equal("close", Played(drawer.gameObject));
    }

    [Fact]
    public void DoorOpensAndCloses()
    {
        Use("Door");
        Assert.True(Find("Door").GetComponent<DoorTips>().isOpen);
        Assert.Equal("关闭门", ButtonText);
        Tap();
        Assert.False(Find("Door").GetComponent<DoorTips>().isOpen);
        Assert.Equal("close", Played(Find("Door")));
    }

    [Fact]
    public void WindowOpensAndItsCutSceneShowsTheMap()
    {
        Use("Window");
        Assert.True(player.joy.transform.parent.gameObject.activeSelf);
        Assert.Equal("请帮助解救小男孩", Reminder);
        Assert.Equal("open", Played(Find("Window")));

        // The window's animation event starts the cut-scene; its camera is still there at 3.9
        // seconds and gone by 4.1.
        Host.Event(Find("Window"), "ActiveWindowTrigger");
        Assert.True(Find("AniCamera").activeSelf);
        Assert.Equal("attack", Played(Find("CutsceneRod")));
        Assert.Equal("beattack", Played(Find("Pangzi")));
        Assert.Contains("Window: AudioSource.Play(windowMusic)", Host.Log);
        Wait(3.9f);
        Assert.NotNull(Find("AniCamera"));
        Wait(0.2f);
        Assert.Null(Find("AniCamera"));

        GameObject pangzi = Find("Pangzi");
        // Scream then Hide ends the cut-scene: Pangzi is hidden, the cut-scene monster removed,
        // the map shown with its particles and the ice window closed.
        Host.Event(pangzi, "Scream");
        Host.Event(pangzi, "Hide");
        Assert.False(pangzi.activeSelf);
        Assert.Null(Find("CutsceneRod"));
        Assert.NotNull(Find("Map"));
        Assert.Contains("MapParticles: ParticleSystem.Play()", Host.Log);
        Assert.Equal("close", Played(Find("IceWindow")));
        Host.Event(Find("IceWindow"), "ShowRemind");
        Assert.Equal("快想办法去解救你的邻居", Reminder);
    }

    [Fact]
    public void RopeIsNeededThenHungAndClimbedToTheLanding()
    {
        Aim("UseRope");
        Assert.Equal("您需要先找到绳子", Reminder);
        Use("Rope");
        Assert.True(player.isHaveRope);
        Assert.Null(Find("Rope"));
        GameObject carried = Carried.GetChild(0).gameObject;
        Assert.Equal("Rope", carried.tag);
        Assert.False(carried.GetComponent<BoxCollider>().enabled);

        Use("UseRope");
        Assert.True(Find("UseRope").GetComponent<UseRopeTips>().isHang);
        Assert.NotNull(Find("HangRope"));
        Assert.Equal(0, Carried.childCount);
        Assert.Equal("翻越窗口", ButtonText);
        // The joystick is switched on by hand so the climb can be seen hiding it.
        player.joy.transform.parent.gameObject.SetActive(true);
        Tap();
        Assert.False(player.joy.transform.parent.gameObject.activeSelf);
        Assert.Contains("FirstPersonCharacter: Animation.Play(Window_jump_forward)", Host.Log);

        Vector3 camera = player.transform.GetChild(0).position;
        // ChangePlayerPos puts the player one unit short of the camera in x and turns the
        // controller back on; the next frame brings the reminder and joystick back.
        Host.Event(player.transform.GetChild(0).gameObject, "ChangePlayerPos");
        Assert.Equal(camera.x - 1, player.transform.position.x, 3);
        Assert.True(player.GetComponent<CharacterController>().enabled);
        Host.Frame();
        Assert.Equal("拾起发光地图并将它悬挂在车内", Reminder);
        Assert.True(player.joy.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void DoghouseHidesThePlayerUntilOut()
    {
        Use("GouWo");
        Assert.Equal(Find("inPos").transform.position, player.transform.position);
        // Inside the doghouse the controller is off, so Move does nothing until the out button
        // restores it at outPos.
        Assert.False(player.GetComponent<CharacterController>().enabled);
        player.OutButton.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(Find("outPos").transform.position, player.transform.position);
        Assert.True(player.GetComponent<CharacterController>().enabled);
    }

    [Fact]
    public void MapWakesTheMonsterAndGoesInTheCar()
    {
        Aim("MapBox");
        Assert.Equal("未拥有地图", Reminder);
        // Pangzi is hidden first, as its Hide event would do after the window cut-scene.
        Find("Pangzi").GetComponent<PangziAniCtrl>().Hide();
        Use("Map");
        GameObject rod = Find("Rod");
        // Picking up the map wakes the monster: it is set back near startPos with its sight and
        // agent on.
        Assert.True(Vector3.Distance(Find("startPos").transform.position, rod.transform.position) < 0.1f);
        Assert.True(rod.GetComponent<EnemySight>().enabled);
        Assert.True(rod.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
        Assert.Equal("Map", Carried.GetChild(0).tag);

        Use("MapBox");
        Assert.Equal(0, Carried.childCount);
        Assert.NotNull(Find("CarMap"));
        Assert.Equal("打开地图", ButtonText);
        Tap();
        Assert.True(canvas.MapUI.activeSelf);
    }

    [Fact]
    public void LimitHoldsThePlayerBack()
    {
        Aim("Limit");
        Assert.Equal("不能走，邻居等着你去解救", Reminder);
    }

    [Fact]
    public void FenceNeedsPliersWhichAreUsedUp()
    {
        // Without pliers the tap leaves the fence in place; cutting it uses the pliers up.
        Aim("TieSiWang");
        Assert.Equal("没有钳子，无法通过", ButtonText);
        Tap();
        Assert.NotNull(Find("TieSiWang"));
        Use("QianZi");
        Assert.True(player.isHaveQianZi);
        Assert.Null(Find("QianZi"));
        Use("TieSiWang");
        Assert.False(player.isHaveQianZi);
        Assert.Null(Find("TieSiWang"));
    }
}
