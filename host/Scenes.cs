// The start's scenes: builds in code, as the Unity scenes did, just the objects that the game's
// scripts look up by name or are wired to, with their buttons and tween callbacks. Art and sound
// are blank placeholders: a sprite is a name, a clip a length.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Boot sets this before the first scene loads. Each build copies it into the LoadingScene or
    /// GameplayManager it makes.
    /// </summary>
    public static bool free;

    /// <summary>
    /// The object is parented before its position is set, so x and y are relative to the parent;
    /// with no parent it sits at the scene root. Objects made with on false are hidden only after
    /// they are placed.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x = 0, float y = 0, bool on = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        if (!on) g.SetActive(false);
        return g;
    }

    static UILabel Label(string name, Transform parent, string text, float x = 0, float y = 0, bool on = true)
    {
        UILabel l = Make(name, parent, x, y, on).AddComponent<UILabel>();
        l.text = text;
        return l;
    }

    static UISlicedSprite Sprite(string name, Transform parent, string sprite, float x = 0, float y = 0, bool on = true)
    {
        UISlicedSprite s = Make(name, parent, x, y, on).AddComponent<UISlicedSprite>();
        s.spriteName = sprite;
        return s;
    }

    /// <summary>A tappable object: a collider and a UIButtonMessage sending function to target.</summary>
    static GameObject Button(GameObject g, GameObject target, string function)
    {
        // Program's tap command looks only for an enabled BoxCollider, so this collider is what
        // makes the object tappable.
        g.AddComponent<BoxCollider>().size = new Vector3(100, 40, 1);
        UIButtonMessage b = g.AddComponent<UIButtonMessage>();
        // Every Button call passes a target; the message goes there and not to the tapped object.
        b.target = target;
        b.functionName = function;
        return g;
    }

    /// <summary>
    /// With on false the tween waits idle until something plays it. A null receiver sends the
    /// finish call to the tween's own object, and an empty call name sends nothing.
    /// </summary>
    static T Tween<T>(GameObject g, float duration, bool on, GameObject receiver = null, string call = "") where T : UITweener, new()
    {
        T t = g.AddComponent<T>();
        t.duration = duration;
        t.enabled = on;
        t.eventReceiver = receiver;
        t.callWhenFinished = call;
        return t;
    }

    /// <summary>
    /// From and to are local positions.
    /// </summary>
    static TweenPosition Move(GameObject g, float duration, Vector3 from, Vector3 to, bool on, GameObject receiver = null, string call = "")
    {
        TweenPosition t = Tween<TweenPosition>(g, duration, on, receiver, call);
        t.from = from;
        t.to = to;
        return t;
    }

    /// <summary>
    /// The default runs alpha from 1 to 0 and starts idle. Callers overwrite from and to for other
    /// ranges, as with the menu labels' 0.5 to 1.
    /// </summary>
    static TweenAlpha Fade(GameObject g, float duration, bool on = false)
    {
        TweenAlpha t = Tween<TweenAlpha>(g, duration, on);
        t.from = 1f;
        t.to = 0f;
        return t;
    }

    /// <summary>
    /// The default shrinks from 1.3 to 1 with z held at 1. The tween always starts idle.
    /// </summary>
    static TweenScale Pop(GameObject g, float duration, float from = 1.3f, float to = 1f)
    {
        TweenScale t = Tween<TweenScale>(g, duration, false);
        t.from = new Vector3(from, from, 1);
        t.to = new Vector3(to, to, 1);
        return t;
    }

    static AudioSource Sound(GameObject g, float length)
    {
        AudioSource a = g.AddComponent<AudioSource>();
        // The clip is a blank with only a length.
        a.clip = Clip("sound", length);
        return a;
    }

    static AudioClip Clip(string name, float length)
    {
        AudioClip c = new AudioClip();
        c.name = name;
        c.length = length;
        return c;
    }

    static Vector3 V(float x, float y) { return new Vector3(x, y, 0); }

    /// <summary>
    /// EngineLoop calls this with each scene name it loads, through the builder that Boot sets. Any
    /// other name builds nothing.
    /// </summary>
    public static void Build(string level)
    {
        if (level == "Loading") BuildLoading();
        if (level == "Gameplay") BuildGameplay();
    }

    static void BuildLoading()
    {
        GameObject loading = Make("LoadingScene", null);
        LoadingScene scene = loading.AddComponent<LoadingScene>();
        scene.isFreeVersion = free;
        scene.progressBar = Make("ProgressBar", null);
        scene.progressBar.AddComponent<UISlider>();
        GameObject tween = Make("LoadingTween", null);
        // This runs at once for 1.5 seconds, which is 90 frames, and then sends StartMenu to the
        // LoadingScene object.
        Move(tween, 1.5f, V(0, 0), V(1, 0), true, loading, "StartMenu");
        scene.loadingTween = tween.transform;
    }

    static void BuildGameplay()
    {
        // NGUI scales its root so that the screen, 800 pixels high, is 2 world units high.
        GameObject root = Make("UI Root", null);
        // At this scale a local position of 400 pixels is 1 world unit, so y 400 is the top edge
        // of the screen.
        root.transform.localScale = new Vector3(2f / 800f, 2f / 800f, 2f / 800f);
        Transform panel = Make("Panel", root.transform).transform;
        Make("Anchor", panel);
        Make("ParticleSystem", panel).AddComponent<ParticleSystem>();

        // The manager sits at the scene root, outside the scaled panel.
        GameObject manager = Make("GameplayManager", null);
        GameplayManager gm = manager.AddComponent<GameplayManager>();
        // This short sound is the one the panels fetch from the manager by
        // GetComponent<AudioSource> as a click.
        Sound(manager, 0.2f);
        gm.FREEVersion = free;
        gm.panelTransf = panel;
        // The music has its own object, so the manager's GetComponent<AudioSource> still finds the
        // click sound and not the music.
        AudioSource music = Make("Music", null).AddComponent<AudioSource>();
        gm.audioSrc = music;
        gm.menuClip = Clip("menu", 60);
        gm.gameplayClip = Clip("gameplay", 90);
        gm.gameOverJingle = Clip("gameOverJingle", 3);
        gm.gameOverBG = Clip("gameOverBG", 30);
        // The menu clip starts looping as soon as the scene is built.
        music.clip = gm.menuClip;
        music.loop = true;
        music.Play();

        // The ship: the Player object is the drag area; PlayerSprite moves and carries the hull.
        GameObject player = Make("Player", panel, 0, -280);
        player.AddComponent<Player>().GpMng = gm;
        // The drag area is 480 by 200 pixels around the bottom of the screen.
        player.AddComponent<BoxCollider>().size = new Vector3(480, 200, 1);
        Transform ship = Make("PlayerSprite", player.transform).transform;
        UIDragObject drag = player.AddComponent<UIDragObject>();
        // A drag moves PlayerSprite inside the area, so the hull and its children move while the
        // area stays put.
        drag.target = ship;
        gm.player = player;
        UISlicedSprite hull = Sprite("SpaceShip_Sprite", ship, "SpaceShip_3Life");
        // Red reacts only to a collider tagged "Player", so hits land on this 90 by 60 hull
        // collider and not on the drag area.
        hull.gameObject.tag = "Player";
        hull.gameObject.AddComponent<BoxCollider>().size = new Vector3(90, 60, 1);
        TweenColor flash = Tween<TweenColor>(hull.gameObject, 0.5f, false);
        flash.to = Color.white;
        // Red looks up this name when it hits the ship, and a shield found there takes the hit and
        // is hidden.
        Sprite("ShieldSprite", ship, "shield");
        gm.fireSprite = Sprite("FireSprite", ship, "fire", 0, -40, false).gameObject;
        gm.explosionSprite = Sprite("ExplosionSprite", ship, "explosion", 0, 0, false).gameObject;
        // The same portal object is handed to the PowerUpManager further down. FrenzyAnimation
        // hides it again whenever the frenzy is not active.
        GameObject frenzy = Sprite("FrenzyAnimation", ship, "portal", 0, 0, false).gameObject;
        frenzy.AddComponent<FrenzyAnimation>();
        frenzy.AddComponent<Gravity>();

        UILabel score = Label("LabelScore", panel, "0000", 0, 370);
        Pop(score.gameObject, 0.2f);
        gm.labelScore = score;
        LifePanel lifePanel = Make("LifePanel", panel, -200, 370).AddComponent<LifePanel>();
        lifePanel.lives = new UISlicedSprite[3];
        // The three life icons sit 30 pixels apart, at x -200, -170 and -140 on the panel.
        for (int i = 0; i < 3; i++) lifePanel.lives[i] = Sprite("Life" + (i + 1), lifePanel.transform, "life", i * 30);
        gm.labelGreen = Label("LabelGreen", panel, "+1", 0, -210, false).gameObject;
        Pop(gm.labelGreen, 0.5f);
        // The +1 label both shrinks and fades over the same half second.
        Fade(gm.labelGreen, 0.5f);
        gm.labelLife = Label("LabelLife", panel, "", 0, -200, false).gameObject;
        Pop(gm.labelLife, 0.5f);
        Fade(gm.labelLife, 0.5f);
        gm.extraLife = Label("ExtraLife", panel, "+1 LIFE", 0, 300, false).gameObject;
        gm.greenComboBonus = Label("GreenComboBonus", panel, "COMBO BONUS!", 0, 250, false).gameObject;
        gm.greenComboStreak = Label("GreenComboStreak", panel, "COMBO", 150, 370, false).gameObject;
        // The count is a child of the streak label, so hiding the streak hides it too; it sits at
        // x 210 on the panel.
        gm.greenComboLabel = Label("LabelComboCount", gm.greenComboStreak.transform, "0", 60);
        Pop(gm.greenComboLabel.gameObject, 0.2f);
        gm.redScreen = Sprite("RedScreen", panel, "red_screen", 0, 0, false).gameObject;
        gm.speedEffect = Sprite("SpeedEffect", panel, "speed", 0, 0, false).gameObject;
        gm.labelStage = Label("LabelStage", panel, "STAGE 1", 0, 100, false).gameObject;
        // This tween is enabled although the label starts hidden. It sweeps from x 600 to -600 in
        // 2 seconds and then sends StartGame to the manager.
        Move(gm.labelStage, 2f, V(600, 100), V(-600, 100), true, manager, "StartGame");
        UILabel action = Label("LabelAction", panel, "GO!", 0, 0);
        // GO! starts invisible.
        action.alpha = 0;
        // The fade's call name is empty, so the receiver gets nothing unless a call name is set
        // later.
        Fade(action.gameObject, 1f).eventReceiver = manager;
        Sound(action.gameObject, 0.3f);
        gm.labelAction = action.gameObject;
        gm.pauseButton = Button(Make("PauseButton", panel, 200, 370, false), manager, "PauseGame");

        GameObject pause = Make("PausePanel", panel, 0, 0, false);
        PausePanel pausePanel = pause.AddComponent<PausePanel>();
        gm.pausePanel = pause;
        Button(Label("ButtonResume", pause.transform, "RESUME", 0, 50).gameObject, manager, "ResumeGame");
        // Quit goes to the pause panel, not the manager, which asks for confirmation first.
        Button(Label("ButtonQuit", pause.transform, "QUIT", 0, -50).gameObject, pause, "ShowConfirmPanel");
        pausePanel.confirmPanel = Make("ConfirmPanel", pause.transform, 0, -150);
        // The confirm panel is active, but it starts hidden with its parent pause panel.
        Button(Label("ButtonConfirmQuit", pausePanel.confirmPanel.transform, "YES").gameObject, pause, "ExitGame");

        GameObject gameOver = Make("GameOverPanel", panel, 0, 0, false);
        gm.gameOverPanel = gameOver;
        Label("LabelFinalScore", gameOver.transform, "0", 0, 100);
        Button(Label("LabelRestart", gameOver.transform, "RESTART", 0, -100).gameObject, manager, "RestartGame");
        GameObject coins = Label("LabelRestartCoins", gameOver.transform, "Insert Coin 0/2", 0, -150).gameObject;
        Pop(coins, 0.3f);
        Sound(coins, 0.5f);
        Label("LabelPlayerName", gameOver.transform, "Player", 0, 0);

        GameObject porogi = Make("PorogiCharacter", panel, -150, -120);
        PorogiAnimation mascot = porogi.AddComponent<PorogiAnimation>();
        // The mascot follows PlayerSprite, the transform that the drag actually moves.
        mascot.player = ship;
        mascot.weeee = Clip("weeee", 1.5f);
        Button(porogi, porogi, "PorogiVoice");
        // These tweens run from the start and turn round at each end. The mascot patrols between x
        // -150 and 150, four seconds each way, and rocks between 0 and 10 degrees every 0.3
        // seconds.
        Move(porogi, 4f, V(-150, -120), V(150, -120), true).pingPong = true;
        Tween<TweenRotation>(porogi, 0.3f, true).to = new Vector3(0, 0, 10);
        porogi.GetComponent<TweenRotation>().pingPong = true;
        Sound(porogi, 0.8f);
        GameObject jumper = Sprite("Porogi", porogi.transform, "porogiAnim3").gameObject;
        // The hop is idle and has no call name, so it sends nothing when it ends.
        Move(jumper, 0.5f, V(0, 0), V(0, 80), false, porogi);
        jumper.AddComponent<ObjRotation>().enabled = false;
        gm.porogiCharacter = porogi;

        // The menu is built before its panels, so that it reads Back before a panel closes.
        GameObject menu = Make("MenuPanel", panel);
        MenuPanel menuPanel = menu.AddComponent<MenuPanel>();
        gm.menuPanel = menu;
        // From and to are both the origin, so playing this either way leaves the menu where it is.
        Move(menu, 0.5f, V(0, 0), V(0, 0), false);
        Tween<TweenScale>(menu, 0.3f, false).to = new Vector3(0.8f, 0.8f, 1);
        // MenuPanel keeps the collider and not the label, so it can switch tapping on and off.
        menuPanel.labelStart = Button(Label("LabelStart", menu.transform, "START", 0, 100).gameObject, manager, "StartStage1").GetComponent<BoxCollider>();
        GameObject highscores = Button(Label("LabelHighscores", menu.transform, "HIGH SCORES", 0, 40).gameObject, menu, "ShowHighScores");
        // Fade sets 1 to 0; these two lines turn it into 0.5 to 1.
        Fade(highscores, 0.3f).from = 0.5f;
        highscores.GetComponent<TweenAlpha>().to = 1f;
        menuPanel.labelHighscores = highscores.GetComponent<BoxCollider>();
        GameObject upgrades = Button(Label("LabelPowerUp", menu.transform, "UPGRADES", 0, -20).gameObject, menu, "ShowPowerUP");
        Fade(upgrades, 0.3f).from = 0.5f;
        upgrades.GetComponent<TweenAlpha>().to = 1f;
        // The upgrades label can also pulse between white and yellow without end once this is
        // played.
        TweenColor pulse = Tween<TweenColor>(upgrades, 0.5f, false);
        pulse.to = Color.yellow;
        pulse.pingPong = true;
        menuPanel.labelUpgrades = upgrades.GetComponent<BoxCollider>();
        Button(Label("LabelCredits", menu.transform, "CREDITS", 0, -80).gameObject, menu, "ShowCreditsPanel");
        Button(Sprite("ButtonOptions", menu.transform, "options", 180, -300).gameObject, menu, "ShowOptionPanel");
        Button(Sprite("ButtonRate", menu.transform, "rate", -180, -300).gameObject, manager, "OpenRatingStore");
        Button(Sprite("ButtonFacebook", menu.transform, "facebook", -100, -300).gameObject, manager, "OpenFBPage");
        Label("LabelCurrentCoins", menu.transform, "0", 180, 300);
        Label("LabelFREEversion", menu.transform, "FREE VERSION", 0, 200);

        GameObject google = Make("G+Panel", panel, 0, -350);
        GooglePanel googlePanel = google.AddComponent<GooglePanel>();
        googlePanel.signInButton = Button(Sprite("ButtonSignIn", google.transform, "signin", -100).gameObject, google, "LogIn");
        // Sign-in shows first; sign-out starts hidden at the same spot.
        googlePanel.signOutButton = Button(Sprite("ButtonSignOut", google.transform, "signout", -100, 0, false).gameObject, google, "LogOut");
        googlePanel.labelAchievements = Label("LabelAchievements", google.transform, "ACHIEVEMENTS", 100);
        Button(googlePanel.labelAchievements.gameObject, manager, "ShowAchievements");

        // The high scores panel waits off screen at x 500 and slides to the centre when played.
        GameObject scores = Make("HighScoresPanel", panel, 500, 0, false);
        scores.AddComponent<HighScoresPanel>().menuPanel = menu;
        menuPanel.highScoresPanel = scores;
        Move(scores, 0.5f, V(500, 0), V(0, 0), false);
        for (int i = 1; i <= 10; i++)
        {
            // The ten rows run down 40 pixels each: Player1 at y 210 to Player10 at y -150.
            Transform row = Make("Player" + i, scores.transform, 0, 250 - i * 40).transform;
            Label("PlayerName", row, "---", -100);
            Label("PlayerScore", row, "0", 100);
        }
        Button(Sprite("PopUpFrameWorld", scores.transform, "world", 0, -250).gameObject, scores, "ShowWorldLeaderboard");
        Button(Sprite("ButtonCloseHighScores", scores.transform, "close", 200, 350).gameObject, scores, "CloseHighScoresPanel");
        GameObject hsMascot = Sprite("PorogiHighscores", scores.transform, "porogiAnim1", -300, -330).gameObject;
        hsMascot.AddComponent<PorogiHighscoresAnimation>();
        Move(hsMascot, 0.5f, V(-300, -330), V(-150, -330), false);
        Sound(hsMascot, 0.8f);
        // The mascot is its own button target, so a tap sends PorogiAnimation to itself.
        Button(hsMascot, hsMascot, "PorogiAnimation");

        // UpgradesPanel closes on Back only when its x is exactly 0. That works because the tween
        // ends exactly on its end value.
        GameObject shop = Make("UpgradesPanel", panel, -500, 0, false);
        shop.AddComponent<UpgradesPanel>().menuPanel = menu;
        menuPanel.upgradesPanel = shop;
        Move(shop, 0.5f, V(-500, 0), V(0, 0), false);
        PopUpUpgradeFrame info = shop.AddComponent<PopUpUpgradeFrame>();
        string[] items = { "Barrier", "Freeze", "Frenzy", "BlackHole", "Life", "Shield" };
        for (int i = 0; i < items.Length; i++)
        {
            // The names are built from the item: Barrier gives ButtonBuyBarrier sending BuyBarrier
            // and InfoBarrier sending ShowBarrierPopUp. The rows run from y 200 down to -100, 60
            // apart.
            Button(Label("ButtonBuy" + items[i], shop.transform, "BUY", 100, 200 - i * 60).gameObject, shop, "Buy" + items[i]);
            Button(Sprite("Info" + items[i], shop.transform, "info", -100, 200 - i * 60).gameObject, shop, "Show" + items[i] + "PopUp");
        }
        // The info frame starts hidden, and tapping it sends ResetPopUp to the shop.
        info.popUpFrame = Button(Sprite("PopUpFrame", shop.transform, "frame", 0, -200, false).gameObject, shop, "ResetPopUp");
        info.labelInfos = Label("LabelInfos", info.popUpFrame.transform, "");
        Button(Sprite("ButtonCloseUpgrades", shop.transform, "close", 200, 350).gameObject, shop, "CloseUpgradesPanel");

        GameObject credits = Make("CreditsPanel", panel, 0, 0, false);
        credits.AddComponent<CreditsPanel>().menuPanel = menu;
        // The whole credits panel is its own button, so a tap anywhere on it closes it.
        Button(credits, credits, "CloseCreditsPanel");
        menuPanel.creditsPanel = credits;

        GameObject options = Make("OptionPanel", panel, 0, 0, false);
        OptionPanel optionPanel = options.AddComponent<OptionPanel>();
        menuPanel.optionPanel = options;
        optionPanel.menuPanel = menu;
        optionPanel.player = drag;
        // The pop-in scales from zero to the default one, with the panel itself as receiver.
        Tween<TweenScale>(options, 0.3f, false, options).from = Vector3.zero;
        optionPanel.backgroundSprite = Sprite("OptionBackground", options.transform, "background").gameObject;
        // Fade's range is overwritten to 0 to 0.8, so the backdrop never becomes fully opaque.
        Fade(optionPanel.backgroundSprite, 0.3f).from = 0;
        optionPanel.backgroundSprite.GetComponent<TweenAlpha>().to = 0.8f;
        // Program's slide command finds this object by the name "Slider".
        optionPanel.slider = Make("Slider", options.transform, 0, 100).AddComponent<UISlider>();
        // Each changed value goes to the options panel under the slider's default function name,
        // OnSliderChange.
        optionPanel.slider.eventReceiver = options;
        optionPanel.labelSliderValue = Label("LabelSliderValue", options.transform, "normal", 0, 60);
        Button(Sprite("ButtonMusic", options.transform, "music", -100, -50).gameObject, manager, "SwitchMusic").AddComponent<IconAlpha>().iconType = IconAlpha.MyEnum.music;
        Button(Sprite("ButtonFX", options.transform, "fx", 100, -50).gameObject, manager, "SwitchFX").AddComponent<IconAlpha>().iconType = IconAlpha.MyEnum.fx;
        optionPanel.musicONOFF = Label("LabelMusicONOFF", options.transform, "ON", -100, -100);
        optionPanel.fxONOFF = Label("LabelFXONOFF", options.transform, "ON", 100, -100);
        Button(Sprite("ButtonCloseOptions", options.transform, "close", 200, 200).gameObject, options, "CloseOptionPanel");

        // Power-ups: the bar reads the tween's world x, so the tween sits at the scene root.
        GameObject bar = Make("PowerUpBar", panel, 0, 330);
        bar.AddComponent<UISlider>();
        Make("ForegroundPowerUP", bar.transform).AddComponent<UIFilledSprite>();
        GameObject powerUps = Make("PowerUpManager", null);
        PowerUpManager pum = powerUps.AddComponent<PowerUpManager>();
        pum.gameMng = gm;
        pum.powerUpBar = bar;
        pum.powerUpTween = Make("PowerUpTween", null);
        // When played, the tween runs x from 1 down to 0 over one second.
        Move(pum.powerUpTween, 1f, V(1, 0), V(0, 0), false);
        pum.freezeCooldown = Make("FreezeCooldown", null);
        // Three seconds after it is played, this sends EndFreezeCooldown to the PowerUpManager.
        Move(pum.freezeCooldown, 3f, V(1, 0), V(0, 0), false, powerUps, "EndFreezeCooldown");
        pum.barrierAnimation = Sprite("BarrierAnimation", panel, "barrier", 0, -150, false).gameObject;
        pum.barrierAnimation.AddComponent<Barrier>();
        // The barrier is a 480 by 20 strip at y -150, above the ship at y -280.
        pum.barrierAnimation.AddComponent<BoxCollider>().size = new Vector3(480, 20, 1);
        pum.freezeAnimation = Sprite("FreezeAnimation", panel, "freeze", 0, 0, false).gameObject;
        pum.freezeAnimation.AddComponent<FreezeAnimation>();
        pum.frenzyAnimation = frenzy;
        pum.blackHoleAnimation = Sprite("BlackHoleAnimation", panel, "blackhole", 0, 100, false).gameObject;
        pum.blackHoleAnimation.AddComponent<BlackHole>();
        pum.blackHoleAnimation.AddComponent<BoxCollider>().size = new Vector3(200, 200, 1);

        // These names are the ones scripts spawn by; BlackHole spawns "GreenMobRect" in a red's
        // place.
        PoolManager.Register("GreenMobRect", () => Mob("Green"));
        PoolManager.Register("RedMobRect", () => Mob("Red"));
        // There is one pool per power-up type, named "PowerUP_" plus the type name. Each loop pass
        // captures its own type variable, so each factory builds its own kind.
        foreach (PowerUP.MyEnum type in System.Enum.GetValues(typeof(PowerUP.MyEnum)))
            PoolManager.Register("PowerUP_" + type, () => PowerUp(type));
    }

    /// <summary>The GreenMobRect and RedMobRect prefabs: they fall by their impulse, no gravity.</summary>
    static GameObject Mob(string tag)
    {
        GameObject g = Make(tag + "MobRect", null);
        // The tag is what Barrier, BlackHole and Red test, such as "Red".
        g.tag = tag;
        g.AddComponent<Rigidbody>();
        g.AddComponent<CapsuleCollider>().radius = 20;
        Sound(g, 0.3f);
        // Red finds the "EnemySprite" and "Explosion" children by these names when it resets or
        // explodes. The sprite name is lowercase, as in green_mob.
        Sprite("EnemySprite", g.transform, tag.ToLower() + "_mob");
        Sprite("Explosion", g.transform, "explosion", 0, 0, false);
        if (tag == "Green") g.AddComponent<Green>();
        else g.AddComponent<Red>();
        return g;
    }

    /// <summary>The PowerUP_ prefabs: they fall by gravity slowed by drag.</summary>
    static GameObject PowerUp(PowerUP.MyEnum type)
    {
        GameObject g = Make("PowerUP_" + type, null);
        Rigidbody body = g.AddComponent<Rigidbody>();
        body.useGravity = true;
        // A drag of 10 keeps the fall slow under gravity.
        body.drag = 10;
        g.AddComponent<BoxCollider>().size = new Vector3(50, 50, 1);
        Sound(g, 0.5f);
        Sprite("PowerUpSprite", g.transform, type.ToString());
        g.AddComponent<PowerUP>().PowerUpType = type;
        // Types whose names start with ExtraLife also get a life icon. It grows from 1 to 2 and
        // rises 100 pixels over a second, then sends DestroyThiObj to the power-up object.
        if (type.ToString().StartsWith("ExtraLife"))
        {
            GameObject life = Sprite("LifeSprite", g.transform, "life").gameObject;
            Pop(life, 1f, 1f, 2f);
            Move(life, 1f, V(0, 0), V(0, 100), false, g, "DestroyThiObj");
            Sprite("no_life", g.transform, "no_life");
        }
        return g;
    }
}
