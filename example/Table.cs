using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 0, the table: what Unity's scene file would hold. Objects, names, tags, components, field
/// values and links, the way each script's fields ask. The table lies in x (left to right) and z
/// (flippers at -10, the receiver at 11); y is up.
/// </summary>
public static class Table
{
    public static void Build()
    {
        GameObject cam = Obj("MainCamera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        CameraScript camera = cam.AddComponent<CameraScript>();
        camera.start = View("StartView", 0, 20, -25, 30);
        camera.before = View("BeforeView", 0, 10, -16, 35);
        camera.game = View("GameView", 0, 14, -8, 60);
        camera.release = View("ReleaseView", 6, 9, -4, 50);
        camera.scores = View("ScoresView", 0, 6, 16, 0);
        camera.rules = View("RulesView", -12, 6, 0, 0);
        camera.movSpeed = 3;
        camera.rotSpeed = 3;

        Text score = Part<Text>("Score"), multiplier = Part<Text>("Multiplier"), balls = Part<Text>("Balls");
        DisplayScript ds = Part<DisplayScript>("Display");
        ds.gameObject.AddComponent<Text>();

        HighScores hs = Part<HighScores>("HighScores");
        GameObject board = Obj("Board", hs);
        board.SetActive(false);
        GameObject page1 = Obj("Page1To5", board.transform), page2 = Obj("Page6To10", board.transform);
        hs.names1 = Part<Text>("Names1To5", page1.transform);
        hs.scores1 = Part<Text>("Scores1To5", page1.transform);
        hs.names2 = Part<Text>("Names6To10", page2.transform);
        hs.scores2 = Part<Text>("Scores6To10", page2.transform);
        hs.NSG = Obj("NewScore", hs);
        hs.NSG.SetActive(false);
        hs.submitText = Part<Text>("Initials", hs.NSG.transform);
        hs.bg = Part<Image>("Background", hs);
        hs.HSC = Obj("HSC");
        hs.HSC.AddComponent<HighScoresContainer>();
        Host.Prefab(hs.HSC);

        HighScoresDiplay hsd = Part<HighScoresDiplay>("HighScoresDisplay");
        hsd.scores1To5 = page1;
        hsd.scores6To10 = page2;
        hsd.Highscores = board;
        hsd.ds = ds;

        GameController gc = Part<GameController>("GameController");
        gc.gameObject.tag = "GameController";
        gc.ballsText = balls;
        gc.restartText = Part<Text>("Restart");
        gc.gameOverText = Part<Text>("GameOver");
        gc.hs = hs;
        gc.display = ds;
        ScoreController sc = Part<ScoreController>("ScoreController");
        sc.gameObject.tag = "ScoreController";
        sc.scoreText = score;
        sc.multiplierText = multiplier;

        GameObject ball = Ball("Ball", "Player"), extraBall = Ball("ExtraBall", "PlayerExtra");
        Obj("Respawn", null, 5, 0.5f, -9).tag = "Respawn";

        Plunger plunger = Part<Plunger>("Plunger", null, 5, 0.5f, -10);
        Trigger(plunger);
        plunger.gameObject.AddComponent<AudioSource>();
        plunger.gameObject.AddComponent<Animator>();
        plunger.maxForce = 2000;
        plunger.forceSpeed = 1000;

        Flip("LeftFlipper", -2);
        Flip("RightFlipper", 2);

        Stopper stopper = Part<Stopper>("Stopper", null, 5, 0.5f, 9);
        stopper.speed = 5;
        Trigger(stopper);
        LeftStopper leftStopper = Part<LeftStopper>("LeftStopper", null, -5, 0.5f, -6);
        leftStopper.speed = 5;
        Trigger(leftStopper);

        for (int i = 1; i <= 3; i++)
        {
            PopBumper pop = Part<PopBumper>("PopBumper" + i, null, 2 * i - 4, 0.5f, 4 + i % 2);
            pop.score = 100;
            pop.bounceForce = 50;
            Body(pop);
            pop.gameObject.AddComponent<Animator>();
            Part<Light>("PopBumper" + i + "Light", pop).enabled = false;
        }
        GameObject tri = Obj("TriBumpers");
        tri.AddComponent<Animator>();
        TriBump("TriBumperLeft", tri, -3, 30);
        TriBump("TriBumperRight", tri, 3, -30);

        GateRolloverController gate = Part<GateRolloverController>("Gate", null, 0, 0, 10);
        gate.times1 = Lamp(Obj("X1", gate));
        gate.times2 = Lamp(Obj("X2", gate));
        gate.times3 = Lamp(Obj("X3", gate));
        gate.rolloverTriggerScripts = new Rollover[3];
        for (int i = 0; i < 3; i++)
        {
            Rollover lane = Part<Rollover>("Rollover" + (i + 1), gate, i - 1, 0, 10);
            Trigger(lane);
            lane.lightScript = Lamp(lane.gameObject);
            lane.groc = gate;
            lane.score = 100;
            lane.multiplier = i + 1;
            gate.rolloverTriggerScripts[i] = lane;
        }

        ComboScript leftCombo = Combo("LeftCombo", true, 1, -4);
        leftCombo.comboMultiplier = 2;
        leftCombo.multiplierLight = Lamp(Obj("ComboLight", leftCombo));
        Combo("RightCombo", false, 4, 4);

        SwoopScript swoop = Part<SwoopScript>("Swoop", null, -4, 0.5f, 6);
        swoop.score = 250;
        swoop.gameObject.AddComponent<Rigidbody>().useGravity = false;
        swoop.gameObject.AddComponent<Collider>();
        GameObject swoopTrigger = Obj("SwoopTrigger", null, -4, 0.5f, 6);
        swoopTrigger.tag = "SwoopTrigger";
        Trigger(swoopTrigger.transform);

        RedRecieverScript receiver = Part<RedRecieverScript>("Receiver", null, 0, 0.5f, 11);
        Body(receiver);
        receiver.blockers = new[] { Blocker("BlackBlocker1", false), Blocker("BlackBlocker2", true) };
        receiver.lights = new[] { Lamp(Obj("ReceiverLight1", receiver)), Lamp(Obj("ReceiverLight2", receiver)), Lamp(Obj("ReceiverLight3", receiver)) };
        receiver.clips = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        receiver.cs = Part<CheeringSound>("Crowd");
        receiver.cs.gameObject.AddComponent<AudioSource>().volume = 0;
        receiver.extraBall = extraBall;
        receiver.ds = ds;

        HoleTrigger hole = Part<HoleTrigger>("Hole", null, -3, 0, 8);
        Trigger(hole);
        hole.guard = Obj("HoleGuard", hole).AddComponent<Collider>();
        hole.guard.enabled = false;
        ExtraBallHole extraHole = Part<ExtraBallHole>("ExtraBallHole", hole);
        extraHole.extraBall = extraBall;
        extraHole.hole = hole;
        extraHole.force = 500;
        extraHole.spawn = Obj("ExtraBallSpawn", extraHole, 5, 0.5f, -9).transform;
        extraHole.fire = Obj("HoleFire", extraHole, -3, 0, 8).transform;
        extraHole.fire.rotation = Quaternion.Euler(0, 150, 0);

        GuardScript guard = Part<GuardScript>("Guard", null, 5, 0.5f, 10);
        guard.gameObject.AddComponent<Collider>();
        guard.speed = 5;
        guard.launch = 200;
        guard.transform.rotation = Quaternion.Euler(0, -90, 0);

        Trigger(Part<CameraTrigger>("ReleaseTrigger", null, 5, 0.5f, 2)).onOff = true;
        Trigger(Part<CameraTrigger>("GameTrigger", null, 3, 0.5f, 10)).onOff = false;

        Die die = Part<Die>("Drain", null, 0, 0, -12);
        Trigger(die);
        die.gameObject.AddComponent<AudioSource>();
        die.playerObject = ball;
        die.stopper = stopper;
        die.leftStopper = leftStopper;
        die.leftCombo = leftCombo;
        die.extra = extraHole;
        die.reciever = receiver;
        die.ds = ds;

        StartGame start = Part<StartGame>("Start", null, 0, 1, -14);
        start.gameObject.AddComponent<AudioSource>();
        start.anim = start.gameObject.AddComponent<Animator>();
        start.ds = ds;
        start.die = die;
        start.bgm = Part<AudioSource>("Music", start);
        start.bgm.volume = 0.5f;
        Part<InstructrionsScript>("Rules", null, -6, 1, -14).gameObject.AddComponent<Animator>();
    }

    static GameObject Obj(string name, Component parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        go.transform.parent = parent == null ? null : parent.transform;
        return go;
    }

    static T Part<T>(string name, Component parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        return Obj(name, parent, x, y, z).AddComponent<T>();
    }

    static Transform View(string name, float x, float y, float z, float pitch)
    {
        Transform view = Obj(name, null, x, y, z).transform;
        view.rotation = Quaternion.Euler(pitch, 0, 0);
        return view;
    }

    static T Trigger<T>(T part) where T : Component
    {
        part.gameObject.AddComponent<Collider>().isTrigger = true;
        return part;
    }

    static void Body(Component part)
    {
        part.gameObject.AddComponent<Collider>();
        part.gameObject.AddComponent<AudioSource>();
    }

    static LightScript Lamp(GameObject go)
    {
        go.AddComponent<Light>().enabled = false;
        return go.AddComponent<LightScript>();
    }

    /// <summary>A prefab: the body, its hit sound first and its rolling sound second.</summary>
    static GameObject Ball(string name, string tag)
    {
        GameObject ball = Obj(name);
        ball.tag = tag;
        ball.layer = LayerMask.NameToLayer("BallOnFloor");
        ball.AddComponent<Rigidbody>();
        Body(ball.transform);
        BallScript script = ball.AddComponent<BallScript>();
        script.rollingSFX = ball.AddComponent<AudioSource>();
        script.maxVol = 20;
        Host.Prefab(ball);
        return ball;
    }

    static void Flip(string name, float x)
    {
        Flipper flipper = Part<Flipper>(name, null, x, 0.5f, -10);
        flipper.flipKey = name;
        flipper.pressedPos = 45;
        flipper.resetPos = 0;
        flipper.gameObject.AddComponent<HingeJoint>();
        Body(flipper);
    }

    static void TriBump(string name, GameObject parent, float x, float turn)
    {
        TriBumper bumper = Part<TriBumper>(name, parent.transform, x, 0.5f, -5);
        bumper.transform.rotation = Quaternion.Euler(0, turn, 0);
        bumper.score = 200;
        bumper.force = 400;
        Body(bumper);
        Part<Light>(name + "Light", bumper).enabled = false;
    }

    static ComboScript Combo(string name, bool combo, int first, float x)
    {
        ComboScript set = Part<ComboScript>(name);
        set.combo = combo;
        set.parts = new RedBlockerScript[3];
        for (int i = 0; i < 3; i++)
        {
            RedBlockerScript blocker = Part<RedBlockerScript>("RedBlocker" + (first + i), set, x + i, 0, 2);
            Trigger(blocker);
            blocker.myLight = Lamp(blocker.gameObject);
            blocker.points = 50;
            set.parts[i] = blocker;
        }
        return set;
    }

    static BlackBlockerScript Blocker(string name, bool leftToRight)
    {
        BlackBlockerScript blocker = Part<BlackBlockerScript>(name, null, leftToRight ? 2 : -2, 0.3f, 10);
        blocker.leftToRight = leftToRight;
        blocker.gameObject.AddComponent<Collider>();
        return blocker;
    }
}
