// The build list and one builder a kind of scene. A scene holds what its scripts look up; art is a
// blank placeholder, and prefabs stay out of the scene until instantiated.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Build indices follow this order: Loading 0, MainMenu1 1, LevelMenu 2, "Level 1" to "Level
    /// 56" at 3 to 58, GamePlay 59 and MainMenu 60. So "Level N" sits at N + 2, and scenes are
    /// looked up here by name.
    /// </summary>
    public static readonly string[] BuildList = new[] { "Loading", "MainMenu1", "LevelMenu" }
        .Concat(Enumerable.Range(1, 56).Select(n => "Level " + n))
        .Concat(new[] { "GamePlay", "MainMenu" }).ToArray();

    /// <summary>
    /// Common runs first for every name, so the branches can rely on its objects. MainMenu, and any
    /// name not matched, gets only those shared objects. Only level scenes use the returned camera.
    /// </summary>
    public static void Build(string scene)
    {
        GameObject cam = Common();
        if (scene == "Loading") Loading();
        else if (scene == "MainMenu1") MainMenu1();
        else if (scene == "LevelMenu") LevelMenu();
        else if (scene == "GamePlay") GamePlay();
        else if (scene.StartsWith("Level ")) Level(cam);
    }

    // Every scene: camera with Service, the tagged GameManager, sounds, the Smoky overlay, music.
    static GameObject Common()
    {
        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<Service>();

        GameObject manager = Obj("GameManager");
        // GamePlay finds the manager by this tag to add GameManagerNew, so the tag has to be set
        // before any scene builder runs.
        manager.tag = "GameManager";
        GameManager gm = manager.AddComponent<GameManager>();
        // The game-over and offer panels start inactive. Next gets no listener, while Yes, No and
        // Watch call the manager's methods directly.
        gm.gameOverPanle = Obj("GameOver", manager, false);
        gm.NextBtn = Btn("Next", gm.gameOverPanle, null);
        gm.OfferCanvas = Obj("Offer", manager, false);
        Btn("Yes", gm.OfferCanvas, gm.WatchVideoReward);
        Btn("No", gm.OfferCanvas, gm.btnOfferCanvasNo);
        gm.videoPlane = Obj("Video", manager);
        Btn("Watch", gm.videoPlane, gm.WatchVideowin);

        Sounds(Obj("AudioManager").AddComponent<AudioManager>());

        GameObject smoky = Obj("Smoky");
        smoky.tag = "Smoky";
        DestroyAfterLoad overlay = smoky.AddComponent<DestroyAfterLoad>();
        Obj("Smoke", smoky).AddComponent<Animator>();
        overlay.textTitle = Obj("Title", smoky);
        // The overlay outlives the scene, so its buttons reach the manager of the scene open now.
        overlay.backToLoading = Btn("BackToLoading", smoky, () => GameManager._instance.BackToLoading());
        overlay.backToMenu = Btn("BackToMenu", smoky, () => GameManager._instance.BackToMenu());

        GameObject music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<DntDestroyOnLoad>();
        return cam;
    }

    static void Loading()
    {
        GameObject load = Obj("Loading");
        load.AddComponent<loading>();
        Sounds(load.AddComponent<AudioLoading>());
        GameObject sound = Obj("LoadingSound");
        sound.AddComponent<AudioSource>().clip = new AudioClip { length = 6 };
        sound.AddComponent<DestroyAfterPlay>();
    }

    static void MainMenu1()
    {
        GameObject canvas = Obj("Canvas");
        Obj("Information", canvas, false);
        GameObject shop = canvas;
        // The path splits into five names, each made a child of the one before. So
        // "Canvas/MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1" reaches Buy1
        // through Host.Find.
        foreach (string name in "MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1".Split('/')) shop = Obj(name, shop);
    }

    // Pages "1-10" ... "51-60" 5.625 apart; groups "1" ... "56": the ball, then two hands.
    static void LevelMenu()
    {
        // There are six pages for 56 levels. Page 5 is "51-60" at x = 28.125, though only groups
        // 51 to 56 sit on it.
        for (int page = 0; page < 6; page++)
            Obj((page * 10 + 1) + "-" + (page * 10 + 10)).transform.position = new Vector3(page * 5.625f, 0, 0);
        for (int n = 1; n <= 56; n++)
        {
            GameObject group = Obj(n.ToString());
            // Integer division puts ten levels on a page. n = 10 gives 9 / 10 = 0, so x = 0; n =
            // 11 gives x = 5.625; n = 56 gives 5 × 5.625 = 28.125.
            group.transform.position = new Vector3((n - 1) / 10 * 5.625f, 0, 0);
            GameObject ball = Obj("Ball", group);
            ball.AddComponent<SpriteRenderer>();
            ball.AddComponent<CircleCollider2D>();
            ball.AddComponent<LevelSelection>();
            GameObject label = Obj("Text", ball);
            label.AddComponent<TextMesh>();
            label.AddComponent<Text>();
            label.AddComponent<LevelNameTextScript>();
            for (int h = 1; h <= 2; h++)
            {
                GameObject hand = Obj("Hand" + h, group);
                hand.AddComponent<SpriteRenderer>();
                hand.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            }
        }
        GameObject canvas = Obj("Canvas");
        ButtonManager bm = canvas.AddComponent<ButtonManager>();
        Btn("btnRight", canvas, bm.btnRight);
        Btn("btnLeft", canvas, bm.btnLeft);
    }

    static void Level(GameObject cam)
    {
        // Every "Level N" gets this same layout, and its number shows only through the build
        // index. Set writes the follow bounds by reflection, whether public or not. A name the
        // script doesn't declare makes GetField return null, and the call throws.
        cam.AddComponent<BoxCollider2D>();
        CameraFollow follow = cam.AddComponent<CameraFollow>();
        Set(follow, "xMin", -5f);
        Set(follow, "xMax", 5f);
        Set(follow, "yMin", -3f);
        Set(follow, "yMax", 3f);

        // HitImpact and PowerBall are prefabs. HitImpact is linked into PowerBall, and PowerBall
        // into each ball's PlayerScript.
        GameObject hit = Prefab("HitImpact");
        hit.AddComponent<ParticleSystem>();
        hit.AddComponent<DestroyParticle>();
        GameObject power = Prefab("PowerBall");
        power.AddComponent<CircleCollider2D>();
        power.AddComponent<Rigidbody2D>();
        power.AddComponent<BallPowerScript>().hitImpact = hit;

        Ball(Obj("Ball"), power).transform.position = new Vector3(-3, 2, 0);
        GameObject dead = Obj("DeadZone");
        dead.transform.position = new Vector3(0, -6, 0);
        dead.AddComponent<BoxCollider2D>();
        // DeadScript's PlayerPrefab is a second ball, built as a prefab with the same parts and
        // PowerBall link as the live one.
        Set(dead.AddComponent<DeadScript>(), "PlayerPrefab", Ball(Prefab("Ball"), power));
        GameObject goal = Obj("Goal");
        goal.tag = "Goal";
        goal.transform.position = new Vector3(4, -1, 0);
        goal.AddComponent<SpriteRenderer>();
        goal.AddComponent<BoxCollider2D>();

        GameObject bg = Obj("BG");
        bg.AddComponent<SpriteRenderer>();
        bg.AddComponent<BGFlip>().bg = new Sprite { name = "bg" };
        GameObject bgText = Obj("BGText");
        bgText.AddComponent<MeshRenderer>();
        bgText.AddComponent<TextMesh>();
        bgText.AddComponent<BGTextScript>();

        GameObject gravity = Obj("Gravity");
        gravity.AddComponent<CircleCollider2D>();
        gravity.AddComponent<GravityScript>();
        // One Knob prefab is given to all three ropes. Each anchor becomes its joint's
        // connectedAnchor: (-2, 4) for Rope, (2, 4) for Rope3 and (0, 4) for Hinge.
        GameObject knob = Prefab("Knob");
        knob.AddComponent<SpriteRenderer>();
        Rope<DistanceJoint2Points, DistanceJoint2D>("Rope", knob, new Vector2(-2, 4));
        GameObject rope = Rope<DistanceJointLineRender, DistanceJoint2D>("Rope3", knob, new Vector2(2, 4));
        Obj("End1", rope).transform.position = new Vector3(1, 2, 0);
        Obj("End2", rope).transform.position = new Vector3(3, 2, 0);
        Rope<LineRenderScript, HingeJoint2D>("Hinge", knob, new Vector2(0, 4));

        GameObject canvas = Obj("Canvas");
        ButtonManager bm = canvas.AddComponent<ButtonManager>();
        GameObject plane = Prefab("PowerPlane");
        plane.AddComponent<SpriteRenderer>();
        bm.PowerPlane = plane;
        bm.levelNumber = Obj("LevelNumber", canvas).AddComponent<Text>();
        Btn("btnReload", canvas, bm.Restart);
        Btn("btnPower", canvas, bm.btnPower);
        Btn("btnPower1", canvas, bm.btnPower);
        Btn("btnHome", canvas, bm.home);
    }

    static void GamePlay()
    {
        // This depends on Common having run first in Build, because the tagged GameManager must
        // already exist to take GameManagerNew.
        GameObject.FindGameObjectWithTag("GameManager").AddComponent<GameManagerNew>();
        GameObject canvas = Obj("ButtonCanvas");
        canvas.AddComponent<ButtonCanvas>().dialoge = Obj("Dialoge", canvas);
    }

    // The ball: root "Ball", child "Circle512X512" tagged Player.
    static GameObject Ball(GameObject root, GameObject power)
    {
        GameObject circle = Obj("Circle512X512", root);
        circle.tag = "Player";
        circle.AddComponent<SpriteRenderer>();
        circle.AddComponent<CircleCollider2D>();
        circle.AddComponent<Rigidbody2D>();
        circle.AddComponent<PlayerScript>().PowerBall = power;
        return root;
    }

    /// <summary>
    /// T is the rope's drawing script and J its joint. Set fills T's Knob and mat fields, so T must
    /// declare fields with those names.
    /// </summary>
    static GameObject Rope<T, J>(string name, GameObject knob, Vector2 anchor) where T : MonoBehaviour, new() where J : AnchoredJoint2D, new()
    {
        GameObject rope = Obj(name);
        rope.AddComponent<LineRenderer>();
        rope.AddComponent<J>().connectedAnchor = anchor;
        T script = rope.AddComponent<T>();
        Set(script, "Knob", knob);
        Set(script, "mat", new Material());
        return rope;
    }

    // One child a sound, named after the field, so that a played sound prints its field's name.
    static void Sounds(MonoBehaviour holder)
    {
        // GetFields with no flags returns only public fields, so private AudioSource fields stay
        // null. A field named click gets a child "click"; an AudioSource[] field named click gets
        // two, "click1" and "click2".
        foreach (FieldInfo f in holder.GetType().GetFields())
        {
            if (f.FieldType == typeof(AudioSource)) f.SetValue(holder, Sound(f.Name, holder));
            else if (f.FieldType == typeof(AudioSource[])) f.SetValue(holder, new[] { Sound(f.Name + "1", holder), Sound(f.Name + "2", holder) });
        }
    }

    static AudioSource Sound(string name, MonoBehaviour holder) => Obj(name, holder.gameObject).AddComponent<AudioSource>();

    static GameObject Btn(string name, GameObject parent, UnityAction onClick)
    {
        GameObject button = Obj(name, parent);
        Button b = button.AddComponent<Button>();
        // A null onClick leaves the button with no listener, as for Next. Every button gets a Text
        // child for its label.
        if (onClick != null) b.onClick.AddListener(onClick);
        Obj("Text", button).AddComponent<Text>();
        return button;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        // The active argument sets activeSelf. Children of an inactive parent such as GameOver are
        // skipped by the engine's active-only walk, which stops at any inactive object.
        GameObject go = new GameObject(name) { activeSelf = active };
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        // The object is taken out of Engine.roots, so Load's Awake pass, each Frame and Host.Find,
        // which all start from the roots, never reach it.
        Engine.roots.Remove(go);
        return go;
    }

    // What the Inspector sets on a serialized field.
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(script, value);
}
