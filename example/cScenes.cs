// The engine's part of the start: the Logo, Menu and GenerateLevel scenes and the Bike resource,
// built in code as the editor's scene files would hold them, with blank placeholders for art and
// sound.
using UnityEngine;

public static class cScenes
{
    static GameObject[] m_decorPrefabs;
    static GameObject m_eyeCandyPrefab;

    public static void register()
    {
        GameObject bike = cHost.makeAsset(new GameObject("Bike"));
        bike.AddComponent<CarController2D>();
        // Nine sprites, bike1 to bike9, one per bike; a race with m_curBikeIndex 9 rides bike9.
        bike.AddComponent<cBikeAnim>().m_sprites = placeholders<Sprite>("bike", 9);
        bike.AddComponent<SpriteRenderer>();
        // Races look this child up by the path Player_/FX_Nitro, so the name must stay.
        child("FX_Nitro", bike);
        GameObject marker = child("marker", bike);
        marker.transform.localPosition = new Vector3(0, 1.2f, 0);
        marker.AddComponent<cDeathTrigger>();
        marker.AddComponent<CircleCollider2D>().isTrigger = true;
        cHost.registerResource("Bike", bike);

        // Built once at registration, so every GenerateLevel load clones the same prefab objects.
        m_decorPrefabs = new GameObject[] { prefab("Grass"), prefab("Stone") };
        m_eyeCandyPrefab = prefab("Balloon");

        cHost.registerScene("Logo", logo);
        cHost.registerScene("Menu", menu);
        cHost.registerScene("GenerateLevel", generateLevel);
    }

    static void logo()
    {
        new GameObject("Logo").AddComponent<cLogo>();
        new GameObject("Analytics").AddComponent<UnityAnalyticsIntegration>();
        new GameObject("QuitListener").AddComponent<cQuitListener>();
        new GameObject("Screenshoter").AddComponent<cScreenshoter>();
    }

    static void menu()
    {
        GameObject root = new GameObject("Menu");
        cMenu menu = root.AddComponent<cMenu>();
        GameObject main = child("Main", root);
        GameObject garage = child("Garage", root);
        GameObject levels = child("LevelSelect", root);
        GameObject help = child("Help", root);
        // cMenu gets the pages only through this array, so their order here is what each index
        // means.
        menu.m_menus = new GameObject[] { main, garage, levels, help };

        // Handlers are named by string, so renaming a cMenu method means renaming it here too.
        button("Start", main, root, "onStartGame", null);
        button("Garage", main, root, "onGarage", null);
        button("Exit", main, root, "onExit", null);
        button("Back", garage, root, "onBackToMainMenu", null);
        button("Back", levels, root, "onBackToMainMenu", null);
        button("Continue", help, root, "onHelpContinue", null);

        menu.m_lvlButtonsRoot = child("Levels", levels);
        for (int i = 1; i <= 30; i++)
        {
            // Names are padded to two digits: level 5 is "05" and level 12 is "12".
            button("Button", child((i < 10 ? "0" : "") + i, menu.m_lvlButtonsRoot), root, "onStartLevel", null);
        }

        menu.m_bikesObjs = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            menu.m_bikesObjs[i] = child("Bike" + (i + 1), garage);
            child("Lock", menu.m_bikesObjs[i]);
            // The value is the 1-based bike number as a string: Bike3 sends "3".
            button("Button", menu.m_bikesObjs[i], root, "onSelectBike", "" + (i + 1)).AddComponent<UICheckbox>();
        }
    }

    static void generateLevel()
    {
        GameObject root = new GameObject("Game");
        cGame game = root.AddComponent<cGame>();

        cLevelGenerator generator = new GameObject("Level").AddComponent<cLevelGenerator>();
        generator.m_difficulties = new cDifficulty[] { new cDifficulty() };
        cDecorationsPack pack = new cDecorationsPack();
        pack.m_decor = new cDecoration[m_decorPrefabs.Length];
        for (int i = 0; i < pack.m_decor.Length; i++)
        {
            pack.m_decor[i] = new cDecoration();
            pack.m_decor[i].m_prefab = m_decorPrefabs[i];
            // Angles run from -10 to 10 and scales from 0.8 to 1.2; the level tests check that
            // scale range.
            pack.m_decor[i].m_angMin = -10;
            pack.m_decor[i].m_angMax = 10;
            pack.m_decor[i].m_scaleMin = 0.8f;
            pack.m_decor[i].m_scaleMax = 1.2f;
        }
        generator.m_decorations = new cDecorationsPack[] { pack };
        cEyeCandy candy = new cEyeCandy();
        candy.m_level = 1;
        candy.m_prefab = m_eyeCandyPrefab;
        generator.m_eyeCandy = new cEyeCandy[] { candy };
        game.m_lvlGenerator = generator;

        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        cGameMusic music = new GameObject("Music").AddComponent<cGameMusic>();
        music.m_source = music.gameObject.AddComponent<AudioSource>();
        // Three tracks, music1 to music3; a level 4 race plays music2.
        music.m_clips = placeholders<AudioClip>("music", 3);
        game.m_ramSounds = placeholders<AudioClip>("ram", 2);
        game.m_dieSounds = placeholders<AudioClip>("die", 2);
        game.m_nitroReady = placeholders<AudioClip>("nitroReady", 1)[0];

        GameObject ui = new GameObject("UI");
        game.m_UIObject = ui.transform;
        game.m_placeLabel = child("Place", ui).AddComponent<UILabel>();
        game.m_progressBar = child("Progress", ui).AddComponent<UISlider>();
        game.m_racerMarkerPrefab = child("RacerMarker", game.m_progressBar.gameObject);
        game.m_playerMarkerPrefab = child("PlayerMarker", game.m_progressBar.gameObject);
        game.m_nitroBar = child("Nitro", ui).AddComponent<UISlider>();
        game.m_nitroGUIColorEffect = game.m_nitroBar.gameObject.AddComponent<TweenColor>();
        game.m_nitroGUIScaleEffect = game.m_nitroBar.gameObject.AddComponent<TweenScale>();
        game.m_nitroHelpMessage = label("NitroHelp", ui, "Nitro ready: press Space");
        game.m_counter = label("Counter", ui, "3 2 1 GO!");
        // The counter is destroyed after 3.5 s, while condition messages only hide after 3 s and
        // can be shown again.
        game.m_counter.AddComponent<cSelfDestroy>().m_lifeTime = 3.5f;
        game.m_conditionMessagies = new GameObject[] { label("Condition1", ui, "Finish first"), label("Condition2", ui, "Finish in the first two"), label("Condition3", ui, "Finish in the first three") };
        foreach (GameObject message in game.m_conditionMessagies)
        {
            message.AddComponent<cSelfDeactivate>().m_time = 3f;
        }
        button("Pause", ui, root, "onPause", "");

        game.m_windowLevelDone = label("LevelDone", ui, "Level done!");
        GameObject stats = child("StatsWin", game.m_windowLevelDone);
        // Bike1 has no label here, as it is open from the start.
        for (int i = 2; i <= 9; i++)
        {
            label("Bike" + i, stats, "New bike: " + i);
        }
        button("Continue", game.m_windowLevelDone, root, "onLevelDone", null);
        game.m_windowLevelFail = label("LevelFail", ui, "Level failed");
        button("Retry", game.m_windowLevelFail, root, "onLevelFail", null);
        button("Menu", game.m_windowLevelFail, root, "onMainMenu", null);
        game.m_windowGameDone = label("GameDone", ui, "All levels done!");
        game.m_windowPause = label("Pause", ui, "Pause");
        button("Resume", game.m_windowPause, root, "onResume", null);
        button("Restart", game.m_windowPause, root, "onRestart", null);
        button("Menu", game.m_windowPause, root, "onMainMenu", null);
    }

    static GameObject child(string name, GameObject parent)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent.transform;
        return obj;
    }

    static GameObject button(string name, GameObject parent, GameObject target, string function, string value)
    {
        GameObject obj = child(name, parent);
        cButtonLevel button = obj.AddComponent<cButtonLevel>();
        button.m_target = target;
        button.m_function = function;
        button.m_value = value;
        return obj;
    }

    /// <summary>
    /// An inactive object with a label.
    /// </summary>
    static GameObject label(string name, GameObject parent, string text)
    {
        GameObject obj = child(name, parent);
        obj.AddComponent<UILabel>().text = text;
        // Left inactive, it also hides every child, buttons included, until the game shows it.
        obj.SetActive(false);
        return obj;
    }

    static GameObject prefab(string name)
    {
        GameObject obj = cHost.makeAsset(new GameObject(name));
        // The sprite takes the lower-case name plus 1: Grass gives grass1.
        obj.AddComponent<SpriteRenderer>().sprite = placeholders<Sprite>(name.ToLower(), 1)[0];
        return obj;
    }

    /// <summary>
    /// Blank art or sound, named name1, name2, ...
    /// </summary>
    static T[] placeholders<T>(string name, int count) where T : Object, new()
    {
        // Callers take [0], so count must be at least 1 there; count 0 gives an empty array.
        T[] assets = new T[count];
        for (int i = 0; i < count; i++)
        {
            assets[i] = new T();
            assets[i].name = name + (i + 1);
        }
        return assets;
    }
}
