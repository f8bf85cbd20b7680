// The scenes that Unity's editor held, built in code as shared/scenes.md lists them: the objects that
// the code finds by name or reads from a public field, their components, the taps wired to their
// click methods and the animator triggers to their animation events. Art is blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    const float PanelClip = 0.5f;//弹出菜单动画时长
    const float GuideStepClip = 0.7f;//引导动画时长，长于一次合成

    // The Resources, the music player and the scenes; then the first scene loads.
    public static void Start()
    {
        // Two sprites per value, plain then selected: index i names value i / 2 + 1 with a star
        // when i is odd, so index 5 is block3*, which Block.Update picks for a selected 3 as 2 * 3
        // - 2 + 1.
        Resources.Register("sprite", Enumerable.Range(0, 24).Select(i => new Sprite("block" + (i / 2 + 1) + (i % 2 == 1 ? "*" : ""))).ToArray());
        // Clip names follow their index except the last two, gameover and button.
        Resources.Register("audio", Enumerable.Range(0, 15).Select(i => new AudioClip(i == 13 ? "gameover" : i == 14 ? "button" : "audio" + i)).ToArray());
        // Each fragment is taken out of the scene by Player.Prefab, so it neither runs nor shows
        // and serves only as an asset to copy.
        Resources.Register("fragement", Enumerable.Range(0, 4).Select(i => Player.Prefab(Make<Fragment>("fragement" + i).gameObject)).ToArray());

        // Marked kept, so scene loads skip this object; buttons such as ArcadeButton find it by
        // name for its AudioSource.
        GameObject backgroundPlayer = new GameObject("BackGroundPlayer");
        backgroundPlayer.AddComponent<AudioSource>();
        UnityEngine.Object.DontDestroyOnLoad(backgroundPlayer);

        // The Load scene holds only LoadController, whose Start picks the next scene.
        Player.RegisterScene("Load", () => Make<LoadController>("LoadController"));
        Player.RegisterScene("Menu", Menu);
        Player.RegisterScene("Game", Game);
        // This builds and wakes the Load scene but runs no frame, so LoadController.Start waits
        // for the host's first Player.Frame.
        Player.Start("Load");
    }

    static void Menu()
    {
        Make<MenuDataController>("MenuDataController");
        Tappable<StartButton>("StartButton");

        GameObject modeSelectImage = Panel("ModeSelectImage", "ModeSelectImageDown", "ModeSelectImageUp");
        // Buttons inside a panel are its children, so while the panel is inactive they are too:
        // Find misses them and taps on them fail until the panel is shown.
        Tappable<ModeButton>("ModeButton").ModeSelectImage = modeSelectImage;
        Make<ModeMask>("ModeMask", modeSelectImage).gameObject.AddComponent<Mask>();
        Tappable<ArcadeButton>("ArcadeButton", modeSelectImage);
        Tappable<FlashButton>("FlashButton", modeSelectImage);
        Tappable<RefreshButton>("RefreshButton", modeSelectImage);
        Tappable<ModeBackButton>("ModeBackButton", modeSelectImage);

        // With no up trigger, no animation event hides this panel.
        GameObject settingImage = Panel("SettingImage", "SettingImageDown", null);
        Tappable<SettingButton>("SettingButton").SettingImage = settingImage;
        SettingButtons(settingImage);
        Tappable<GuideButton>("GuideButton", settingImage);
        // Wired by hand because the close method is on the panel's SecondaryMenu and is not named
        // after the button's class.
        Wire(Make<Button>("CloseButton", settingImage), settingImage.GetComponent<SecondaryMenu>(), "CancleSecondaryMenu");
    }

    static void Game()
    {
        GameObject uiCanvas = new GameObject("UI_Canvas");
        Make<FragementRefresh>("BackgroundImage");

        GameController controller = Make<GameController>("GameController");
        Make<SaveController>("SaveController");
        controller.baseBlockPosition = new Vector3(-280, -280, 0);
        // The block template: its Button calls BlockClick on its Block, and its Image is the one
        // Block.Start reads. Instantiate repoints the Button's target at the copy's own Block, so
        // each copy's tap reaches that copy.
        GameObject block = Make<Block>("Block").gameObject;
        Wire(block.AddComponent<Button>(), block.GetComponent<Block>(), "BlockClick");
        block.AddComponent<Image>();
        // Taken out of the scene before the load's wake-up pass, so the template never runs Awake,
        // Start or Update; only its copies do.
        controller.blockPrefab = Player.Prefab(block);
        controller.DefeatParticle = Particle("DefeatParticle");
        controller.Combine11ParticlePrefab = Particle("Combine11ParticlePrefab");
        controller.Combine12ParticlePrefab = Particle("Combine12ParticlePrefab");

        Make<ScoreText>("ScoreText").gameObject.AddComponent<Text>();
        Make<GoalNumImage>("GoalNumImage").gameObject.AddComponent<Image>();
        Make<SecondGoalNumImage>("SecondGoalNumImage").gameObject.AddComponent<Image>();

        controller.ClockImage = Make<Image>("ClockImage").gameObject;
        Make<Text>("Minutes", controller.ClockImage);
        Make<Text>("Seconds", controller.ClockImage);

        TextInformationImage1 textInformation = Make<TextInformationImage1>("TextInformationImage");
        textInformation.gameObject.AddComponent<Image>();
        textInformation.playingSprite = new Sprite("goal-text");
        textInformation.defeatSprite = new Sprite("defeat-text");
        controller.TextInformationImage = textInformation.gameObject;

        FlashInterfaceImage flashInterface = Make<FlashInterfaceImage>("FlashInterfaceImage");
        flashInterface.gameObject.AddComponent<Image>();
        flashInterface.playingSprite = new Sprite("flash");
        flashInterface.defeatSprite = new Sprite("flash-defeat");
        flashInterface.flashTimeSlider = Make<Slider>("FlashTimeSlider", flashInterface.gameObject);
        flashInterface.flashTimeSlider.gameObject.AddComponent<FlashTimeSlider>();
        controller.FlashInterfaceImage = flashInterface.gameObject;

        controller.GuideInformationImage = Make<GuideInformationImage>("GuideInformationImage").gameObject;
        controller.GuideInformationImage.AddComponent<Image>();
        // Only the classic and refresh modes show it, in the tutorial.
        controller.GuideInformationImage.SetActive(false);
        controller.GuidePanel = Tappable<GuidePanel>("GuidePanel").gameObject;
        Make<MaskOneImage>("MaskOneImage", controller.GuidePanel).gameObject.AddComponent<Image>();

        // No down trigger, so the opening clip plays each time this panel is shown and unlocks it
        // half a second later; GuideImageExit hides it.
        GameObject guideImage = Panel("GuideImage", null, "GuideImageExit");
        Wire(guideImage.AddComponent<Button>(), guideImage.AddComponent<GuideImage>(), "GuideImageClick");

        GameObject menuCanvas = new GameObject("MenuCanvas");
        GuideAnimController guideAnim = menuCanvas.AddComponent<GuideAnimController>();
        Animator menuAnim = menuCanvas.AddComponent<Animator>();
        // The tutorial's first step waits for the blocks to land.
        menuAnim.opening = (2f, guideAnim.GuidePanelClickActive);
        // Triggers GuideAnimStep1 to GuideAnimStep3 each give the panel tap back 0.7 seconds
        // later.
        for (int step = 1; step <= 3; step++)
            menuAnim.clips["GuideAnimStep" + step] = (GuideStepClip, guideAnim.GuidePanelClickActive);
        // The last step ends the guide and shows GuideImage, whose own opening clip then starts.
        menuAnim.clips["GuideAnimStep4"] = (GuideStepClip, () => { guideAnim.GuideEnd(); guideImage.SetActive(true); });

        controller.RefreshInformationImage = Make<RefreshInformationImage>("RefreshInformationImage").gameObject;
        controller.RefreshInformationImage.AddComponent<Image>();
        controller.RefreshInformationImage.SetActive(false);

        // The pause panel also holds the sound and music buttons, the same pair the menu's setting
        // panel gets.
        controller.PauseImage = Panel("PauseImage", "PauseImageDown", "PauseImageUp");
        Tappable<PauseButton>("PauseButton").PauseImage = controller.PauseImage;
        Tappable<ResumeButton>("ResumeButton", controller.PauseImage);
        Tappable<RestartButton>("RestartButton", controller.PauseImage);
        Tappable<MenuButton>("MenuButton", controller.PauseImage);
        SettingButtons(controller.PauseImage);

        // Neither trigger: the opening clip unlocks its OK and new-goal buttons, and no animation
        // event hides it.
        controller.ElevenImage = Panel("ElevenImage", null, null);
        Tappable<OkButton>("OkButton", controller.ElevenImage);
        Tappable<NewGoalButton>("NewGoalButton", controller.ElevenImage);

        controller.WinImage = ResultPanel("WinImage");
        // Only the win panel gets these two buttons, both calling its SecondaryMenu by method
        // name.
        Wire(Make<Button>("LoadGameSence", controller.WinImage), controller.WinImage.GetComponent<SecondaryMenu>(), "LoadGameSence");
        Wire(Make<Button>("LoadMenuSence", controller.WinImage), controller.WinImage.GetComponent<SecondaryMenu>(), "LoadMenuSence");
        controller.DefeatImage = ResultPanel("DefeatImage");
    }

    // A popup, inactive at first: its opening or its down trigger unlocks its buttons, and its up
    // trigger hides it.
    static GameObject Panel(string name, string down, string up)
    {
        GameObject panel = new GameObject(name);
        SecondaryMenu menu = panel.AddComponent<SecondaryMenu>();
        Animator animator = panel.AddComponent<Animator>();
        // Without a down trigger the unlock moves to the opening clip, which plays every time the
        // panel turns from inactive to active.
        if (down != null)
            animator.clips[down] = (PanelClip, menu.SecondaryMenuDownEnd);
        else
            animator.opening = (PanelClip, menu.SecondaryMenuDownEnd);
        if (up != null)
            animator.clips[up] = (PanelClip, () => panel.SetActive(false));
        // Inactive when the scene wakes, so the panel's components get Awake only when it is first
        // shown.
        panel.SetActive(false);
        return panel;
    }

    static GameObject ResultPanel(string name)
    {
        GameObject panel = Panel(name, null, null);
        LevelLogo logo = Make<LevelLogo>("LevelLogo", panel);
        logo.gameObject.AddComponent<Image>();
        // Eight logos, two per mode 0 to 3, the record version second: index 5 is
        // logo-mode2-record.
        logo.LogoSprites = Enumerable.Range(0, 8).Select(i => new Sprite("logo-mode" + i / 2 + (i % 2 == 1 ? "-record" : ""))).ToArray();
        Make<LightImage>("LightImage", panel).gameObject.AddComponent<Image>();
        Tappable<PlayAgainButton>("PlayAgainButton", panel);
        Tappable<MenuButton>("MenuButton", panel);
        Tappable<RankButton>("RankButton", panel);
        Tappable<ShareButton>("ShareButton", panel);
        return panel;
    }

    static void SettingButtons(GameObject panel)
    {
        SoundButton sound = Tappable<SoundButton>("SoundButton", panel);
        sound.gameObject.AddComponent<Image>();
        sound.soundEnableSprite = new Sprite("sound-on");
        sound.soundDisableSprite = new Sprite("sound-off");
        MusicButton music = Tappable<MusicButton>("MusicButton", panel);
        music.gameObject.AddComponent<Image>();
        music.musicEnableSprite = new Sprite("music-on");
        music.musicDisableSprite = new Sprite("music-off");
    }

    static GameObject Particle(string name)
    {
        ParticleAutoDestroy particle = Make<ParticleAutoDestroy>(name);
        particle.totalLife = 1.5f;
        return Player.Prefab(particle.gameObject);
    }

    /// <summary>
    /// Made during a scene build, the component waits for the load's wake-up pass; made at any
    /// other time, it gets Awake at once if its object is active.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        return go.AddComponent<T>();
    }

    // An object named after its class, whose tap calls the class's click method.
    static T Tappable<T>(string name, GameObject parent = null) where T : MonoBehaviour, new()
    {
        T component = Make<T>(name, parent);
        // The click method is named after the class, so PauseButton calls PauseButtonClick.
        Wire(component.gameObject.AddComponent<Button>(), component, typeof(T).Name + "Click");
        return component;
    }

    static void Wire(Button button, Component target, string method)
    {
        // The method is looked up by name on each tap, among parameterless methods up the class
        // chain; a name that matches none does nothing, and Tap still reports success.
        button.target = target;
        button.method = method;
    }
}
