// The host's part for scenes: scene files are not written, so this builds each scene's objects from the
// game's scripts when it loads, with the fields a scene would set. Sprites, clips and textures are blank
// placeholders; prefabs are the host's (Host.Prefab) for what the scripts Instantiate.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class SceneBuilder
{
    public const int Ground = 8, Ladder = 9, CanMove = 10, CanNotMove = 11, Slot = 12;

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        var loading = Obj("Loading").AddComponent<LoadingScript>();
        loading.slide = Obj("Slider").AddComponent<Slider>();
        loading.loadingBg = Obj("LoadingBg", active: false);
        Obj("Fade").AddComponent<FadeInScript>().fadeInTex = new Texture2D();
        if (scene.buildIndex == 0) First();
        else if (scene.name == "MainMenu") MainMenu();
        else if (scene.name == "WorldsSelect") WorldsSelect();
        else if (scene.name.StartsWith("Worlds")) LevelList(scene.name[^1] - '1');
        else Level(scene.name);
    }

    public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", int layer = 0, bool active = true, bool prefab = false)
    {
        var g = prefab ? Host.Prefab(name) : new GameObject(name);
        g.tag = tag;
        g.layer = layer;
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y);
        g.SetActive(active);
        return g;
    }

    public static BoxCollider2D BoxCollider(GameObject g, float width, float height, bool isTrigger = true)
    {
        var c = g.AddComponent<BoxCollider2D>();
        c.size = new Vector2(width, height);
        c.isTrigger = isTrigger;
        return c;
    }

    static void First()
    {
        Obj("GameManager").AddComponent<GameManager>();
        var sound = Obj("BgSound").AddComponent<BgSound>();
        sound.mainSound = Obj("MainSound", parent: sound.gameObject);
        sound.bgDungeon = Obj("BgDungeon", parent: sound.gameObject);
        sound.mainSound.AddComponent<AudioSource>();
        sound.bgDungeon.AddComponent<AudioSource>();
        Obj("First").AddComponent<FirstScript>();
    }

    static void MainMenu()
    {
        var menu = Obj("Menu").AddComponent<MainMenuButtonScript>();
        menu.ControlPanel = Obj("ControlPanel");
        menu.resetPanel = Obj("ResetPanel");
        menu.quitPanel = Obj("QuitPanel");
        menu.settingPannel = Obj("SettingPanel");
        menu.zoomPanel = Obj("ZoomPanel");
        menu.continueButton = Obj("ContinueButton");
        var newGame = Obj("NewGame");
        newGame.AddComponent<Animator>();
        newGame.AddComponent<NewGameScript>();
    }

    static void Back()
    {
        Obj("Back").AddComponent<BackButtonWorld>().tutorialButton = Obj("TutorialButton");
    }

    static void WorldsSelect()
    {
        for (int i = 0; i < 4; i++)
        {
            var button = Obj("World" + (i + 1));
            button.AddComponent<Image>();
            var world = button.AddComponent<WorldStarsScript>();
            world.worlds = i;
            world.unlocked = new Sprite();
            world.Star1 = Obj("Star1", parent: button);
            world.Star2 = Obj("Star2", parent: button);
            world.Star3 = Obj("Star3", parent: button);
        }
        Back();
        Obj("Cheat").AddComponent<CheatButtonScript>();
    }

    static void LevelList(int world)
    {
        for (int i = 0; i < 15; i++)
        {
            var button = Obj("Level" + (i + 1));
            button.AddComponent<Image>();
            Obj("Number", parent: button).AddComponent<Text>();
            var level = button.AddComponent<LevelStarsScript>();
            level.world = world;
            level.level = i;
            level.oneStars = new Sprite();
            level.twoStars = new Sprite();
            level.threeStars = new Sprite();
        }
        Back();
    }

    static GameObject Effect<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        var g = Obj(name, tag: tag, prefab: true);
        g.AddComponent<T>();
        return g;
    }

    static GameObject Box(string name, float x, float y, bool prefab = false)
    {
        var box = Obj(name, x, y, tag: "Box", layer: CanMove, prefab: prefab);
        BoxCollider(box, 1, 1, false);
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<SpriteRenderer>();
        return box;
    }

    static GameObject LadderAt(string name, float x, float y, bool prefab = false)
    {
        var ladder = Obj(name, x, y, tag: "Ladder", layer: Ladder, prefab: prefab);
        BoxCollider(ladder, 1, 4);
        return ladder;
    }

    static GameObject Ice(string name, float x, float y, float height, bool prefab = false)
    {
        var ice = Obj(name, x, y, tag: "Ice", prefab: prefab);
        BoxCollider(ice, 1, height);
        ice.AddComponent<Rigidbody2D>().isKinematic = true;
        return ice;
    }

    // A fireball box on the lower ground, either box script, firing a fireball prefab with either flight
    // script; the two pairs share their field names but no type.
    static void FireballBox<TBox, TFlight>(string name, float x, float pointX, string fireballName, GameObject col, GameObject spark)
        where TBox : MonoBehaviour, new() where TFlight : MonoBehaviour, new()
    {
        var box = Obj(name, x, -2.5f);
        box.AddComponent<Animator>();
        box.AddComponent<AudioSource>();
        dynamic fire = box.AddComponent<TBox>();
        (fire.delay, fire.waitTime, fire.spark) = (1f, 3f, spark);
        fire.point = Obj(name + "Point", pointX, 0, box).transform;
        var fireball = Obj(fireballName, tag: "Fireball", prefab: true);
        fireball.AddComponent<CircleCollider2D>().isTrigger = true;
        dynamic flight = fireball.AddComponent<TFlight>();
        (flight.fireballCol, flight.moveSpeed) = (col, 5f);
        fire.fireball = fireball;
    }

    static void EmptySlot(string name, float x)
    {
        var slot = Obj(name, x, 0.5f, tag: "Empty", layer: Slot);
        BoxCollider(slot, 0.2f, 0.2f);
        slot.AddComponent<SpriteRenderer>();
        slot.AddComponent<Animation>();
    }

    static T Pickup<T>(string name, float x) where T : MonoBehaviour, new()
    {
        var g = Obj(name, x, 0.5f);
        g.AddComponent<CircleCollider2D>().isTrigger = true;
        g.AddComponent<AudioSource>();
        return g.AddComponent<T>();
    }

    static GameObject Option(string name, GameObject panel)
    {
        var option = Obj(name, parent: panel);
        option.AddComponent<Image>();
        Obj("Label", parent: option).AddComponent<Text>();
        return option;
    }

    // One small level holding each gameplay object once. Ground tops are at y 0 (x -12..12) and -3
    // (x 12..42); the player starts at x 0, the pickups and the exit lie to the left, the box, slots,
    // ladder and ledge to the right, and below the ledge the hazards: two fireball boxes, an ice
    // block, hanging ice over a box, and a fish. The tutorial and level 1.1 add their prompts.
    static void Level(string name)
    {
        var smoke = Effect<DestroySmokeScript>("Smoke", "Smoke");
        var col = Effect<DestroyColScript>("Col");

        BoxCollider(Obj("Ground", 0, -0.5f, tag: "Ground", layer: Ground), 24, 1, false);
        BoxCollider(Obj("LowGround", 27, -3.5f, tag: "Ground", layer: Ground), 30, 1, false);
        BoxCollider(Obj("LeftWall", -12.5f, 2, tag: "Wall", layer: CanNotMove), 1, 6, false);
        BoxCollider(Obj("Cliff", 11, -2, tag: "Wall", layer: CanNotMove), 2, 2, false);
        BoxCollider(Obj("RightWall", 42.5f, -1, tag: "Wall", layer: CanNotMove), 1, 6, false);
        Box("Box", 3, 0.5f);
        EmptySlot("BoxSlot", 3);
        EmptySlot("FreeSlot", 6);
        LadderAt("Ladder", 9, 2);
        EmptySlot("LadderSlot", 9);

        var player = Obj("Player", 0, 0.5f, tag: "Player");
        player.AddComponent<Rigidbody2D>();
        // The player's collider is a small circle at its feet, so it leaves a ledge where its ground check does.
        var body = player.AddComponent<CircleCollider2D>();
        (body.radius, body.offset) = (0.125f, new Vector2(0, -0.375f));
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        var move = player.AddComponent<PlayerMovementScript>();
        move.moveSpeed = 3;
        move.climbSpeed = 2;
        move.groundCheck = Obj("GroundCheck", 0, -0.5f, player).transform;
        move.ladderCheck = Obj("LadderCheck", parent: player).transform;
        move.moveCheck = Obj("MoveCheck", 0.6f, 0, player).transform;
        move.whatIsGround = 1 << Ground | 1 << CanMove;
        move.whatIsLadder = 1 << Ladder;
        move.whatCanMove = 1 << CanMove | 1 << Ladder;
        move.whatCanNotMove = 1 << CanNotMove;
        move.boxIcon = Obj("BoxIcon", 0, 1, player, active: false);
        move.ladderIcon = Obj("LadderIcon", 0, 1, player, active: false);
        move.hammerSound = new AudioClip();
        move.completeBox = new AudioClip();
        var hammer = Obj("Hammer", 0.6f, 0, player, "Hammer", active: false);
        BoxCollider(hammer, 0.4f, 0.4f);
        hammer.AddComponent<HammerScript>().smoke = smoke;
        var build = hammer.AddComponent<HammerScript2>();
        build.box = Box("BoxPrefab", 0, 0, true);
        build.Ladder = LadderAt("LadderPrefab", 0, 0, true);
        var check = Obj("EmptyCheck", 0.8f, 0, player);
        BoxCollider(check, 0.6f, 0.6f);
        var empty = check.AddComponent<EmptyCheckScript>();
        empty.boxSelect = new Sprite();
        empty.emptySelect = new Sprite();

        var coinUi = Obj("CoinUi", 0, 10);
        coinUi.AddComponent<Animator>();
        var heartUi = Obj("HeartUi", 2, 10);
        heartUi.AddComponent<Animator>();
        var keyImage = Obj("KeyImage", 4, 10, active: false);
        foreach (var text in new[] { Obj("CoinText"), Obj("HeartText"), Obj("StageText") })
            text.AddComponent<Text>();
        GameObject.Find("CoinText").AddComponent<CoinTextScript>();
        GameObject.Find("HeartText").AddComponent<HeartTextScript>();
        GameObject.Find("StageText").AddComponent<StageTextScript>();

        var heart = Pickup<HeartScript>("Heart", -2);
        heart.heartPoint = heartUi.transform;
        heart.col = col;
        heart.heartUi = heartUi;
        var coin = Pickup<CoinScript>("Coin", -4);
        coin.coinPoint = coinUi.transform;
        coin.col = col;
        coin.coinUi = coinUi;
        var key = Pickup<KeyScript>("Key", -6);
        key.keyPoint = keyImage.transform;
        key.col = col;
        key.keyImage = keyImage;

        var clearBox = Obj("ClearBox");
        clearBox.AddComponent<Animator>();
        clearBox.AddComponent<ClearStageScript>();
        var exit = Obj("Exit", -9, 1, tag: "Exit");
        BoxCollider(exit, 1, 2);
        exit.AddComponent<AudioSource>();
        exit.AddComponent<Animator>();
        var exitScript = exit.AddComponent<ExitScript>();
        exitScript.clearBox = clearBox;
        exitScript.smoke = smoke;

        var fireballCol = Effect<DestroyFireballScript>("FireballCol");
        var spark = Effect<DestroySparkScript>("Spark");
        FireballBox<FireballBoxScript, FireballRightScript>("FireballBox", 20, -1, "Fireball", fireballCol, spark);
        FireballBox<FireBallBoxScript2, FireballLeftScript>("FireBallBox2", 22, 1, "FireballLeft", fireballCol, spark);

        var iceBreak = Effect<DestroyParticleScript>("IceBreak").AddComponent<ParticleSystem>();
        var iceBlock = Ice("IceBlock", 0, 0, 2.8f, true);
        iceBlock.AddComponent<IceBlockScript>().iceBreak = iceBreak;
        var icePoint = Obj("IcePoint", 27, -1.5f);
        BoxCollider(icePoint, 1, 1);
        icePoint.AddComponent<IcePointScript>().iceBlock = iceBlock;
        Object.Instantiate(iceBlock, icePoint.transform.position, Quaternion.identity);
        BoxCollider(Obj("IceFloor", 27, -3.5f, tag: "Wall", layer: Ground), 2, 1, false);
        var hanging = Ice("HangingIce", 32, 0, 1);
        BoxCollider(Obj("IceTrigger", -2, -2.5f, hanging), 1, 1).gameObject.AddComponent<IceBlock2Script>();
        var iceBox = Box("IceBox", 32, -2.5f);
        iceBox.AddComponent<Animator>();
        var breaker = Obj("Break", 0, 0.5f, iceBox);
        BoxCollider(breaker, 1, 0.2f);
        breaker.AddComponent<IceDestroyScript>().box = iceBox;

        var fish = Obj("Fish", 38, -1).AddComponent<FishScript>();
        fish.check = Obj("FishCheck", 1, 0, fish.gameObject).transform;
        fish.whatIsWall = 1 << CanNotMove;
        fish.moveSpeed = 2;
        fish.moveRight = true;
        BoxCollider(Obj("FishWall", 34, -1, tag: "Wall", layer: CanNotMove), 1, 1, false);

        // The tutorial's menu is TutorialButtonScript, with the same panels but no control panel field.
        dynamic menu = name == "TutorialLevel" ? Obj("Menu").AddComponent<TutorialButtonScript>() : Obj("Menu").AddComponent<InGameMenuScript>();
        GameObject controlPanel = Obj("ControlPanel"), controlOption = Obj("ControlOption"), zoomPanel = Obj("ZoomPanel");
        if (menu is InGameMenuScript) menu.contolerPanel = controlPanel;
        menu.pauseButton = Obj("PausePanel");
        menu.settingPanel = Obj("SettingPanel");
        menu.zoomPanel = zoomPanel;
        menu.controlOption = controlOption;
        menu.control01 = Obj("Layout1", parent: controlPanel);
        menu.control02 = Obj("Layout2", parent: controlPanel);
        menu.control03 = Obj("Layout3", parent: controlPanel);
        menu.control04 = Obj("Layout4", parent: controlPanel);
        var options = controlOption.AddComponent<ControllerOptionScript>();
        options.control01 = Option("Option1", controlOption);
        options.control02 = Option("Option2", controlOption);
        options.control03 = Option("Option3", controlOption);
        options.control04 = Option("Option4", controlOption);
        options.selected01 = options.selected02 = options.selected03 = options.selected04 = new Sprite();
        options.unselected01 = options.unselected02 = options.unselected03 = options.unselected04 = new Sprite();

        var camera = Obj("Camera", 0, 5, tag: "MainCamera");
        camera.AddComponent<Camera>().orthographicSize = 8;
        var follow = camera.AddComponent<CameraControlScript>();
        follow.player = player.transform;
        follow.margin = new Vector2(2, 2);
        follow.smoothing = new Vector2(5, 5);
        follow.border = BoxCollider(Obj("Border", 5, 5), 80, 40);
        var zoom = camera.AddComponent<CameraSelectScript>();
        zoom.zoom1 = Obj("Zoom1", parent: zoomPanel).AddComponent<Image>();
        zoom.zoom2 = Obj("Zoom2", parent: zoomPanel).AddComponent<Image>();
        zoom.zoom3 = Obj("Zoom3", parent: zoomPanel).AddComponent<Image>();
        zoom.zoomSelect = new Sprite();
        zoom.zoomEmpty = new Sprite();

        var controls = Obj("Controls");
        controls.AddComponent<AudioSource>();
        controls.AddComponent<ControlButtonScript>();

        var manager = Obj("LevelManager");
        manager.AddComponent<AudioSource>();
        manager.AddComponent<GameOverReset>();
        var level = manager.AddComponent<LevelManager>();
        level.respawnPoint = Obj("RespawnPoint", 0, 0.5f);
        level.deathParticle = Effect<DestroyParticleScript>("DeathParticle");
        level.deathParticle.AddComponent<ParticleSystem>();
        level.smoke = smoke;
        level.gameOver = Obj("GameOverPanel");
        level.heartMinus = Effect<DestroyHeartMinus>("HeartMinus");
        level.gameOverSound = new AudioClip();

        if (name == "Level1.1") Obj("Help").AddComponent<Tutoriallv11>().panel = Obj("HelpPanel", active: false);
        if (name == "TutorialLevel") Tutorial();
    }

    // The tutorial's prompts; its triggers lie where the hammer meets the box, the free slot and the ladder.
    static void Tutorial()
    {
        var tutorial = Obj("Tutorial").AddComponent<TutorialScript>();
        tutorial.tutorialPanel = Obj("TutorialPanel", active: false);
        tutorial.tutorial0 = Obj("Tutorial0", active: false);
        tutorial.tutorial1 = Obj("Tutorial1", active: false);
        tutorial.tutorial2 = Obj("Tutorial2", active: false);
        tutorial.tutorial3 = Obj("Tutorial3", active: false);
        tutorial.okButton = Obj("Ok", active: false);
        tutorial.Count = Obj("Count", active: false);
        tutorial.Count.AddComponent<countScript>();
        tutorial.tutorialArrow = Obj("Arrow", active: false);
        tutorial.trigger1 = GameObject.Find("BoxSlot");
        BoxCollider(Obj("Trigger2", 3, 0.5f), 1, 1).gameObject.AddComponent<Trigger2Script>();
        BoxCollider(Obj("Trigger3", 6, 0.5f), 1, 1).gameObject.AddComponent<Trigger3Script>();
        BoxCollider(Obj("Trigger4", 9, 0.5f), 1, 1).gameObject.AddComponent<Trigger4Script>();
    }
}
