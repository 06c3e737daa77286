/*
 * Stands in for the player and the two scene files. Main registers Title and Stage as builder
 * callbacks with PlayerLoop, loads Title, then runs one console command per line until input ends
 * or quit is typed. The builders create objects with Make, attach the game's components and wire
 * their events with AddListener, so a tap reaches game code through the listeners wired here.
 * Commands either run frames (tap, wait), change state directly (slide, offline, online) or print
 * the active hierarchy (look), and PlayerPrefs are saved once the loop ends.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The start: does the part of Unity's player and of the Title and Stage scene files for the game's
/// scripts. It makes the scenes' objects with the real components, wires their events as a scene's
/// event lists would, and plays them from commands typed one a line (see README). Sprites and clips
/// are blank placeholders with names.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Invariant culture makes float.Parse accept "0.5", and makes look print dots, whatever
        // the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Set before any scene is built, so components that read Screen in Awake or Start see a
        // 1080 by 2340 portrait screen rather than the stub's default height of 1920.
        Screen.width = 1080;
        Screen.height = 2340;
        PlayerLoop.AddScene("Title", Title);
        PlayerLoop.AddScene("Stage", Stage);
        // LoadLevel only records the request, and the scene is built at the end of a frame, so
        // frames are run here before the first command is read.
        Application.LoadLevel("Title");
        PlayerLoop.Frame();
        PlayerLoop.Frame();

        string line;
        // ReadLine gives null at end of input, which ends the session just as quit does; Trim also
        // lets " quit " through.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Repeated spaces give no empty words, and a blank line gives an empty array, which
            // Command ignores.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A bad command prints its message and the session goes on. Examples are wait with no
            // number (index out of range) and slide on a name that is not found.
            try
            {
                Command(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        PlayerPrefs.Save();
    }

    static void Command(string[] words)
    {
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "tap":
                // Find matches only active objects, and the null-conditional call avoids a throw
                // when nothing matches. The bool test then rejects a missing object, one with no
                // Button and a locked one alike.
                var button = GameObject.Find(words[1])?.GetComponent<Button>();
                if (!button || !button.interactable)
                {
                    Console.WriteLine("no button " + words[1] + " to tap");
                    break;
                }
                // Listeners run in the order they were added; one frame follows so the click's
                // effects are processed before the next command.
                button.onClick.Invoke();
                PlayerLoop.Frame();
                break;
            case "wait":
                // Seconds become frames at 60 a second: "wait 2" runs 120 frames, "wait 0.01"
                // rounds 0.6 up to 1, and zero or a negative value runs none.
                for (int i = Mathf.RoundToInt(float.Parse(words[1]) * 60); i > 0; i--)
                {
                    PlayerLoop.Frame();
                }
                break;
            case "slide":
                // The value is set with no frame run after it.
                GameObject.Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2]);
                break;
            case "offline":
                // Only the reachability field changes; ad loads read it the next time they are
                // requested.
                Application.internetReachability = NetworkReachability.NotReachable;
                break;
            case "online":
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "look":
                foreach (var root in PlayerLoop.Roots)
                {
                    Look(root.transform, "");
                }
                break;
            default:
                Console.WriteLine("commands: tap NAME, wait SECONDS, slide NAME VALUE, offline, online, look, quit");
                break;
        }
    }

    /// <summary>
    /// Prints one line per object, indented two spaces per level. An inactive object returns before
    /// its children are visited, so its whole subtree is left out even if some children are active.
    /// </summary>
    static void Look(Transform t, string indent)
    {
        var go = t.gameObject;
        if (!go.activeSelf)
        {
            return;
        }
        var text = go.GetComponent<Text>();
        var image = go.GetComponent<Image>();
        var button = go.GetComponent<Button>();
        var slider = go.GetComponent<Slider>();
        var audio = go.GetComponent<AudioSource>();
        var cam = go.GetComponent<Camera>();
        // Newlines are escaped to keep one line per object, and each component present adds its
        // part; a locked stage button, for example, prints "Stage2 [button, locked]".
        Console.WriteLine(indent + go.name
            + (text ? " \"" + text.text.Replace("\n", "\\n") + "\"" : "")
            + (image ? " sprite=" + (image.sprite ? image.sprite.name : "none") : "")
            + (button ? (button.interactable ? " [button]" : " [button, locked]") : "")
            + (slider ? " value=" + slider.value : "")
            + (audio ? " clip=" + (audio.clip ? audio.clip.name : "none") + " volume=" + audio.volume + (audio.isPlaying ? " playing" : " stopped") : "")
            + (cam ? " fieldOfView=" + cam.fieldOfView : ""));
        for (int i = 0; i < t.childCount; i++)
        {
            Look(t.GetChild(i), indent + "  ");
        }
    }

    /// <summary>
    /// Builds the title scene: language switching, music, the stage menu, the title animation that
    /// reveals Start, and the ad objects.
    /// </summary>
    static void Title()
    {
        var language = Make("LanguageManager").AddComponent<LanguageManager>();
        var cam = Make("Main Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraScale>();

        var music = Make("MusicPlayer").AddComponent<MusicPlayer>();
        music.audioSource = music.gameObject.AddComponent<AudioSource>();
        music.audioSource.loop = true;
        // Lengths are in seconds; the stub's AudioSource reports isPlaying for that long unless it
        // loops.
        music.musics.AddRange(new[] { Clip("title", 90), Clip("stage", 90), Clip("clear", 5), Clip("fail", 5) });
        music.musicSlider = Make("Volume").AddComponent<Slider>();
        music.musicSlider.onValueChanged.AddListener(music.SetVolume);

        Make("UpdateSaveLoad").AddComponent<UpdateSaveLoad>();

        var label = Localized("Language", null, "Language_US");
        language.languageKeyText = label.gameObject.AddComponent<LanguageKeyText>();
        foreach (var code in new[] { "zh", "ja", "en" })
        {
            // Each iteration captures its own code, so the zh, ja and en buttons each pass their
            // own code to SetLanguage.
            Click(Make(code), () => language.SetLanguage(code));
        }
        var logo = Make("Logo");
        logo.AddComponent<Image>();
        language.languageSprite = new[] { logo.AddComponent<LanguageSprite>() };
        // Sprites are listed in the same zh, ja, en order as the buttons.
        language.languageSprite[0].sprites = new[] { Sprite("logo_zh"), Sprite("logo_ja"), Sprite("logo_en") };
        language.languageActive = new[] { "zh", "ja", "en" }.Select(code =>
        {
            var only = Make("Only_" + code).AddComponent<LanguageActive>();
            only.key = code;
            return only;
        }).ToArray();

        var menu = Make("Menu");
        menu.tag = "Menu";
        var stages = menu.AddComponent<StageManager>();
        // Makes two stage buttons. Only Stage1 is interactable and shows its open child, while
        // Stage2 is locked and shows its lock child; both are kept in StageButtons.
        for (int i = 1; i <= 2; i++)
        {
            var stage = Make("Stage" + i, menu.transform);
            var sound = stage.AddComponent<SceneSoundPlay>();
            sound.sound = Clip("click", 0.3f);
            var load = stage.AddComponent<LoadScene>();
            // The click sound listener is added before the scene load, so it runs first on a tap.
            var button = Click(stage, sound.PlaySoundOnLoad);
            button.onClick.AddListener(() => load.LoadSceneByName("Stage"));
            button.interactable = i == 1;
            Make("open", stage.transform).SetActive(i == 1);
            Make("lock", stage.transform).SetActive(i != 1);
            stages.StageButtons.Add(stage);
        }

        var start = Localized("Start", null, "Start");
        Click(start.gameObject, () => menu.SetActive(true));
        // Hidden until the title animation's end event shows it.
        start.gameObject.SetActive(false);
        language.languageText = new[] { Localized("TitleText", null, "Title"), start };

        var title = Make("TitleAnimation");
        var animation = title.AddComponent<Animation>();
        animation.clip = new AnimationClip { name = "title", length = 2 };
        // At 0.5 seconds into the 2-second clip, the stub's Animation calls PlayBGMSingle by name
        // on every component of TitleAnimation.
        animation.clip.events = new[] { new AnimationEvent { time = 0.5f, functionName = "PlayBGMSingle" } };
        title.AddComponent<AnimationSoundEvent>();
        title.AddComponent<OnAnimationEnd>().OnAniEnd.AddListener(() => start.gameObject.SetActive(true));

        Make("Block").tag = "Block";
        Make("AD").AddComponent<AdBanner>().adUnitId = "bottom-banner";
        Make("AdMove").AddComponent<AdMove>().adUnitId = "hint-video";
    }

    /// <summary>
    /// Builds the stage scene: a drawer gives the key, the door uses it to clear the stage and a
    /// trap fails it, plus hint, retry, navigation and banner buttons.
    /// </summary>
    static void Stage()
    {
        var canvas = Make("Canvas");
        canvas.tag = "MainCanvas";
        var ui = canvas.transform;

        var control = Make("StageControl", ui).AddComponent<StageControl>();
        control.clearDelay = 1;
        control.failDelay = 1;
        var stages = control.gameObject.AddComponent<StageManager>();

        var items = Make("Items", ui).AddComponent<Items>();
        items.itemSlot = Make("Slot", items.transform);
        var key = PlayerLoop.Prefab("Key");
        key.AddComponent<Image>().sprite = Sprite("key");
        key.AddComponent<Item>().id = "Key";
        items.itemPrefab.Add(key);
        Click(Make("Drawer", ui), () => items.GetItem("Key"));

        var unlock = Make("Door", ui).AddComponent<UnLock>();
        unlock.keyId = "Key";
        unlock.itemSlot = items.itemSlot;
        Click(unlock.gameObject, unlock.UnlockDoor);
        // On unlock the door's listeners run in this order: the key is used, the stage is cleared,
        // then 2 is passed to SaveClearStage.
        unlock.unlockEvent.AddListener(() => items.UseItem("Key"));
        unlock.unlockEvent.AddListener(control.ClearStage);
        unlock.unlockEvent.AddListener(() => stages.SaveClearStage(2));
        Click(Make("Trap", ui), control.FailStage);

        var clear = Label(Make("Clear", ui), "Stage clear!");
        var fail = Label(Make("Fail", ui), "You were caught.");
        // Both result panels start hidden and are shown only by the control's clear and fail
        // events.
        clear.SetActive(false);
        fail.SetActive(false);
        control.OnClear.AddListener(() => clear.SetActive(true));
        control.OnFial.AddListener(() => fail.SetActive(true));

        var hints = Make("Hints", ui).AddComponent<HintManager>();
        hints.hintKey = "hint";
        hints.keys = new[] { "hint1", "hint2", "hint3" };
        // Each hint text is made under Hints with its own key and starts hidden.
        hints.hintObj = new[] { "Hint1", "Hint2", "Hint3" }.Select(k => Localized(k, hints.transform, k).gameObject).ToArray();
        foreach (var hint in hints.hintObj)
        {
            hint.SetActive(false);
        }

        var video = Make("Hint", ui).AddComponent<AdMoveControl>();
        video.buttons = new[] { Click(video.gameObject, video.ShowVideo) };
        video.Icos = new[] { Make("Icon", video.transform).AddComponent<Image>() };
        video.Icos[0].sprite = Sprite("video");
        video.color = new Color(0.5f, 0.5f, 0.5f);
        video.hintManager = hints;
        // These prefabs get their text here but are not placed in the scene.
        video.loadingBlockPrefab = Label(PlayerLoop.Prefab("Loading"), "Loading a video...");
        video.messageWindowPrefab = Label(PlayerLoop.Prefab("NoVideo"), "No video right now. Try again later.");

        var retry = Make("Retry", ui).AddComponent<RestartScene>();
        Click(retry.gameObject, retry.RestartThisScene);
        foreach (var scene in new[] { "Title", "StageMenu" })
        {
            // The button is named Title or Menu. As with the language buttons, each lambda
            // captures its own iteration's scene and load.
            var load = Make(scene == "Title" ? "Title" : "Menu", ui).AddComponent<LoadScene>();
            Click(load.gameObject, () => load.LoadSceneByName(scene));
        }
        var banner = Make("HideAd", ui).AddComponent<HidBunner>();
        Click(banner.gameObject, banner.HideBanner);
        Click(Make("ShowAd", ui), banner.ShowBunner);
        Make("AD", ui).AddComponent<AdBanner>().adUnitId = "bottom-banner";
    }

    /// <summary>
    /// With no parent, the object stays at the top level.
    /// </summary>
    static GameObject Make(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// Returns the Button so callers can lock it or add more listeners; the listener given here
    /// runs first.
    /// </summary>
    static Button Click(GameObject go, UnityAction onClick)
    {
        var button = go.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject Label(GameObject go, string text)
    {
        go.AddComponent<Text>().text = text;
        return go;
    }

    /// <summary>
    /// The Text is added before LanguageText, and key picks the localized string; name only names
    /// the object.
    /// </summary>
    static LanguageText Localized(string name, Transform parent, string key)
    {
        var go = Make(name, parent);
        go.AddComponent<Text>();
        var text = go.AddComponent<LanguageText>();
        text.key = key;
        return text;
    }

    /// <summary>
    /// A placeholder: only a name and a length in seconds.
    /// </summary>
    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }

    static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }
}
