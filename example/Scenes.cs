// The engine's part for the game's two scenes. The Menu and SceneHome scene files are not written
// here: these builders make the objects that they hold, with every inspector field that the game's
// scripts read, and the engine stand-in's SceneManager.LoadScene runs them. Art and sound are blank
// placeholders: a Sprite or an AudioClip that has only a name.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Scenes
{
    /// <summary>
    /// Pairs each scene name with its builder; the names must match the strings given to LoadScene,
    /// as "Menu" in Program.Main.
    /// </summary>
    public static void Register()
    {
        Host.Scene("Menu", Menu);
        Host.Scene("SceneHome", Home);
    }

    static void Menu()
    {
        MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
        menu.gameObject.AddComponent<MenuChir>();
        // AddComponent returns the component, so .gameObject goes back to the same object for the
        // next script, as MainMenu and MenuChir also share one.
        Obj("FirstScript").AddComponent<ChristmasLogvillage.GameManager_Christmas>().gameObject.AddComponent<FirstScript>();
        Tap(Obj("PlayButton"), menu.Play);
        Tap(Obj("YinSIButton"), menu.YinSI);
        Tap(Obj("KeFuButton"), menu.KeFu);
        // The field is set before hiding: GameObject.Find skips inactive objects, so this
        // reference is the only way to reach the button while hidden.
        menu.MoreGameButton = Tap(Obj("MoreGameButton"), menu.MoreGame);
        menu.MoreGameButton.SetActive(false);
    }

    static void Home()
    {
        // SceneHome is laid out along x: bedroom and yard from 0 to 40, park from 205, café from
        // 405, usable objects on z = 0 and monsters on z = 40.
        GameObject canvas = Obj("Canvas");
        // The touch field comes before the player, so its drag of this frame is ready when
        // PlayerController reads it.
        FixedTouchField touch = Obj("TouchField", canvas).AddComponent<FixedTouchField>();
        // Joystick.OnDrag takes this object's world position, here (150, 150), as the centre: a
        // touch at (250, 150) with radius 100 gives deltapos (1, 0).
        Joystick joy = Obj("Joystick", Obj("JoystickPanel", canvas), 150, 150, 0).AddComponent<Joystick>();

        // The player starts beside the bedroom window, looking along -X.
        GameObject player = Obj("FPSController", null, 10, 1, -1);
        player.tag = "Player";
        // Euler(0, -90, 0) turns forward (0, 0, 1) into (-1, 0, 0); a quarter turn right brings it
        // to +Z, toward the Window at (10, 1.8, 0).
        player.transform.rotation = Quaternion.Euler(0, -90, 0);
        PlayerController pc = player.AddComponent<PlayerController>();
        pc.fps = player.AddComponent<FirstPersonController>();
        player.AddComponent<CharacterController>();
        // The camera ends at world (10, 1.8, -1): level with every Interactable and 1 unit in
        // front of the Window.
        GameObject camera = Obj("FirstPersonCharacter", player, 0, 0.8f, 0);
        camera.AddComponent<Animation>();
        camera.AddComponent<AnimationControlPlayer>();
        // PickUp finds the first active object named itempos, this child of the camera, so a
        // carried item moves and turns with the view.
        Obj("itempos", camera, 0.3f, -0.3f, 0.5f);
        pc.joy = joy;
        pc.fixtouch = touch;
        pc.crossHairTxtObject = Hidden(Obj("crossHairTxt", canvas));
        pc.crossHairTxtObject.AddComponent<Text>();
        pc.crossHairTxtObject.AddComponent<CanvasGroup>().alpha = 0;
        // Program.Main taps the Button on this object and reads interactableTxt, its child, so
        // both must stay on interactableImage.
        pc.interactableImage = Hidden(Obj("interactableImage", canvas)).AddComponent<Image>();
        pc.interactableImage.gameObject.AddComponent<Button>();
        pc.interactableTxt = Obj("interactableTxt", pc.interactableImage.gameObject).AddComponent<Text>();
        // Program.Show reads the Text of remindTxt's first child, so the Text object made next
        // must remain child 0.
        pc.remindTxtObject = Hidden(Obj("remindTxt", canvas));
        Obj("Text", pc.remindTxtObject).AddComponent<Text>();

        GameObject audio = Obj("AudioManager");
        audio.AddComponent<AudioSource>();
        AudioManager music = audio.AddComponent<AudioManager>();
        music.homeClip = Clip("homeMusic");
        music.parkClip = Clip("parkMusic");
        music.coffeeClip = Clip("coffeeMusic");

        // UseMapTips.OpenMapUI reaches this component through GameObject.Find("Canvas"), so the
        // canvas must keep that name and stay active.
        CanvasManager ui = canvas.AddComponent<CanvasManager>();
        ui.light = Obj("light");
        ui.fadeUI = Hidden(Obj("fadeUI", canvas));
        ui.fadeUI.AddComponent<Animator>();
        ui.fadeUI.AddComponent<FadeUI>();
        Obj("Text", ui.fadeUI).AddComponent<Text>();
        ui.parkPos = Obj("parkPos", null, 200, 1, -3).transform;
        ui.coffeePos = Obj("coffeePos", null, 400, 1, -3).transform;
        ui.MapUI = Hidden(Obj("MapUI", canvas));
        ui.parkButton = Tap(Obj("parkButton", ui.MapUI), ui.GoPark);
        ui.coffeeButton = Tap(Obj("coffeeButton", ui.MapUI), ui.GoCoffee);
        ui.PaperUI = Hidden(Obj("PaperUI", canvas));
        ui.PaperTxt = Obj("PaperTxt", ui.PaperUI).AddComponent<Text>();
        ui.SelectIDUI = Hidden(Obj("SelectIDUI", canvas));
        ui.idPrefab = new GameObject[4];
        // A copy made by Instantiate clones each component, so every ID card copy keeps this
        // BoxCollider.
        for (int i = 0; i < ui.idPrefab.Length; i++)
        {
            ui.idPrefab[i] = Host.Prefab("IDCard" + i);
            ui.idPrefab[i].AddComponent<BoxCollider>();
        }
        ui.MiMaUI = Hidden(Obj("MiMaUI", canvas));
        ui.mima1 = Digit(ui.MiMaUI, 1);
        ui.mima2 = Digit(ui.MiMaUI, 2);
        ui.mima3 = Digit(ui.MiMaUI, 3);
        ui.mima4 = Digit(ui.MiMaUI, 4);
        ui.remindText = Hidden(Obj("MiMaRemind", ui.MiMaUI));
        ui.remindText.AddComponent<Animator>();
        ui.remindText.AddComponent<DesTxt>();
        ui.WinUI = Hidden(Obj("WinUI", canvas));
        ui.GameOverUI = Hidden(Obj("GameOverUI", canvas));
        ui.pausePanel = Hidden(Obj("pausePanel", canvas));
        ui.TipsUI = Hidden(Obj("TipsUI", canvas));
        // The tips open on page1 with only nextBtn showing; page2, page3 and preBtn start hidden.
        ui.page1 = Obj("page1", ui.TipsUI);
        ui.page2 = Hidden(Obj("page2", ui.TipsUI));
        ui.page3 = Hidden(Obj("page3", ui.TipsUI));
        ui.nextBtn = Tap(Obj("nextBtn", ui.TipsUI), ui.Next);
        ui.preBtn = Hidden(Tap(Obj("preBtn", ui.TipsUI), ui.Pre));
        ui.locks = new[] { Obj("lock0", canvas), Obj("lock1", canvas), Obj("lock2", canvas) };

        // Home: the bedroom, the window cut-scene, the yard and the car.
        Interactable<DrawerTips>("Drawer", "Drawer", 0);
        Interactable<DoorTips>("Door", "Door", 5).gameObject.AddComponent<DoorAI>().sphereRadius = 2;
        MainWindowTips window = Interactable<MainWindowTips>("Window", "Window", 10);
        window.aniCamera = Hidden(Obj("AniCamera"));
        window.hangObject = Hidden(Obj("HangObject"));
        window.UIFade = Hidden(Obj("UIFade", canvas));
        window.UIFade.AddComponent<Animator>();
        window.UIFade.AddComponent<FadeUI>();
        // CutsceneRod, Pangzi and IceWindow stand 8 units past the window along +Z, the way the
        // player faces when aiming at it.
        window.rodAni = Obj("CutsceneRod", null, 10, 1, 8).AddComponent<Animator>();
        window.audio = window.gameObject.AddComponent<AudioSource>();
        window.audio.clip = Clip("windowMusic");
        PangziAniCtrl pangzi = Obj("Pangzi", null, 12, 1, 8).AddComponent<PangziAniCtrl>();
        window.pangziAni = pangzi.gameObject.AddComponent<Animator>();
        pangzi.rodObj = window.rodAni.gameObject;
        pangzi.iceAni = Obj("IceWindow", null, 12, 3, 8).AddComponent<Animator>();
        pangzi.iceAni.gameObject.AddComponent<icecreamwindowanictrl>();
        pangzi.scream = Clip("scream");
        Interactable<RopeTips>("Rope", "Rope", 15).ropeObj = Item("RopeItem", "Rope");
        // HangRope starts hidden half a unit behind UseRope at x 20; UseRopeTips.HangRope sets it
        // active.
        Interactable<UseRopeTips>("UseRope", "UseRope", 20).hangRope = Hidden(Obj("HangRope", null, 20, 1, 0.5f));
        // The climb lands the player one unit along -X of the camera, inside this trigger.
        GameObject landing = Obj("LuoDi", null, 18.9f, 1.8f, -1);
        landing.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        landing.GetComponent<BoxCollider>().isTrigger = true;
        landing.AddComponent<LuoDiTrigger>();
        GouWoTips gouWo = Interactable<GouWoTips>("GouWo", "GouWo", 25);
        gouWo.inPos = Obj("inPos", null, 25, 0.5f, 2).transform;
        gouWo.outPos = Obj("outPos", null, 25, 1, -2).transform;
        gouWo.Player = player;
        // The Out button sits on the canvas but is held by PlayerController and wired to
        // gouWo.Out; it starts hidden.
        pc.OutButton = Hidden(Tap(Obj("OutButton", canvas), gouWo.Out));
        MapTips map = Interactable<MapTips>("Map", "Map", 30);
        // The Map object starts hidden and is handed to Pangzi; while it is inactive, Find and
        // FindGameObjectWithTag pass over it and its MapParticles child.
        pangzi.mapObj = Hidden(map.gameObject);
        Obj("MapParticles", map.gameObject).AddComponent<ParticleSystem>();
        map.mapObject = Item("MapItem", "Map");
        map.rodObject = Hidden(Monster("Rod", 60, 40, player));
        map.startPos = Obj("startPos", null, 60, 1, 40).transform;
        // CarMap starts hidden; UseMapTips.Open shows it after passing the carried map to Destroy.
        Interactable<UseMapTips>("MapBox", "MapBox", 35).carMap = Hidden(Obj("CarMap", null, 35, 1.5f, 0.5f));
        Interactable<LimitTips>("Limit", "Limit", 40);

        // Park.
        Interactable<ClothTips>("Cloth", "Cloth", 205).parkKeyObj = Item("Llave_repuesto", "Untagged");
        Interactable<DoorTips>("ParkDoor", "ParkDoor", 210);
        Interactable<YouTongTips>("YouTong", "YouTong", 215).youTongObj = Item("YouTongItem", "Untagged");
        Interactable<JiaYouZhanTips>("JiaYouZhan", "JiaYouZhan", 220);
        Interactable<UseMapTips>("CarMap", "CarMap", 225);
        Interactable<QianZiTips>("QianZi", "QianZi", 230).qianZiObj = Item("QianZiItem", "Untagged");
        Interactable<TieSiWangTips>("TieSiWang", "TieSiWang", 235);
        // Unlike Rod, the park and café monsters are left active; CanvasManager holds them in
        // parkRod and coffeeRod.
        ui.parkRod = Monster("ParkRod", 215, 40, player);

        // Café.
        Interactable<InteractableBase>("CoffeeCloth", "CoffeeCloth", 405).gameObject.AddComponent<CoffeeClothTips>();
        Interactable<InteractableBase>("ShowYinTai", "ShowYinTai", 410);
        Interactable<GabageTips>("Gabage", "Gabage", 415);
        Interactable<GabageTips>("GabageRight", "GabageRight", 420);
        IDCardMecTips cardReader = Interactable<IDCardMecTips>("IDCardMec", "IDCardMec", 425);
        // The card reader starts with closeLight showing and openLight hidden; its door Animator
        // is on CoffeeDoor at x 427.
        cardReader.openLight = Hidden(Obj("openLight", cardReader.gameObject));
        cardReader.closeLight = Obj("closeLight", cardReader.gameObject);
        cardReader.doorAni = Obj("CoffeeDoor", null, 427, 1, 0).AddComponent<Animator>();
        Interactable<ChestTips>("Chest", "Chest", 430).gameObject.AddComponent<Animation>();
        Interactable<FinalKeyTips>("FinalKey", "FinalKey", 435).keyObj = Item("FinalKeyItem", "Untagged");
        Interactable<SuoTips>("Suo", "Suo", 440);
        ui.coffeeRod = Monster("CoffeeRod", 415, 40, player);
    }

    /// <summary>
    /// A usable object at eye height on the line z = 0, on layer Interactable. Standing at
    /// (x, 1, -1) and looking along +Z, the player aims at it from 0.75 units.
    /// </summary>
    static T Interactable<T>(string name, string tag, float x) where T : InteractableBase, new()
    {
        GameObject obj = Obj(name, null, x, 1.8f, 0);
        obj.tag = tag;
        obj.layer = LayerMask.NameToLayer("Interactable");
        // Half-size 0.25 puts the near face at z = -0.25, 0.75 from a camera at z = -1.
        obj.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        obj.AddComponent<Animator>();
        T tips = obj.AddComponent<T>();
        tips.iconSprite = new Sprite { name = name + "Icon" };
        tips.crossHairTxt = name;
        // Sounds are named after the object, as WindowOpen, so the PlayClipAtPoint line in
        // Host.Log shows which object played.
        tips.openSound = Clip(name + "Open");
        tips.closeSound = Clip(name + "Close");
        return tips;
    }

    /// <summary>
    /// A monster on layer Rod: its sight and agent stay off until the game turns them on. It
    /// patrols three waypoints around where it stands.
    /// </summary>
    static GameObject Monster(string name, float x, float z, GameObject target)
    {
        GameObject rod = Obj(name, null, x, 1, z);
        rod.tag = "Rod";
        rod.layer = LayerMask.NameToLayer("Rod");
        rod.AddComponent<BoxCollider>();
        rod.AddComponent<AudioSource>().clip = Clip("chase");
        EnemySight sight = rod.AddComponent<EnemySight>();
        sight.enabled = false;
        sight.navAgent = rod.AddComponent<NavMeshAgent>();
        sight.navAgent.enabled = false;
        sight.ani = rod.AddComponent<Animator>();
        sight.target = target;
        // Waypoints lie at x, x + 10 and x - 10 on the monster's z: for Rod, (60, 1, 40), (70, 1,
        // 40) and (50, 1, 40).
        sight.wayPos = new[] { Obj(name + "Way0", null, x, 1, z).transform, Obj(name + "Way1", null, x + 10, 1, z).transform, Obj(name + "Way2", null, x - 10, 1, z).transform };
        sight.catchCam = Hidden(Obj(name + "CatchCam", rod));
        AttackParticleControl attack = rod.AddComponent<AttackParticleControl>();
        attack.freezObject = Hidden(Obj(name + "Freez", rod));
        attack.freezObject.AddComponent<ParticleSystem>();
        attack.freezClip = Clip("freez");
        attack.stepSound = new[] { Clip("step0"), Clip("step1"), Clip("step2"), Clip("step3"), Clip("step4") };
        rod.AddComponent<Enemy>();
        rod.AddComponent<ActiveRodPos>();
        return rod;
    }

    /// <summary>A carried item's prefab: it needs a BoxCollider, which its copy turns off.</summary>
    static GameObject Item(string name, string tag)
    {
        GameObject item = Host.Prefab(name);
        item.tag = tag;
        item.layer = LayerMask.NameToLayer("Interactable");
        // Instantiate copies this collider with the item, so GetComponent<BoxCollider>() in PickUp
        // finds it on the copy.
        item.AddComponent<BoxCollider>();
        return item;
    }

    static Text Digit(GameObject parent, int index)
    {
        Text digit = Obj("mima" + index, parent).AddComponent<Text>();
        digit.text = "0";
        return digit;
    }

    /// <summary>
    /// Returns obj, not the Button, so the result can go straight into a GameObject field or into
    /// Hidden.
    /// </summary>
    static GameObject Tap(GameObject obj, UnityAction onClick)
    {
        obj.AddComponent<Button>().onClick.AddListener(onClick);
        return obj;
    }

    /// <summary>
    /// Children of an inactive object fail activeInHierarchy too, so GameObject.Find skips a hidden
    /// panel with everything under it.
    /// </summary>
    static GameObject Hidden(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// With worldPositionStays false, (x, y, z) is an offset from the parent, turned by its
    /// rotation; with no parent it is a world position.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform, false);
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    static AudioClip Clip(string name)
    {
        // AudioSource writes clip?.name to Host.Log, so this name is what a played sound shows.
        return new AudioClip { name = name };
    }
}
