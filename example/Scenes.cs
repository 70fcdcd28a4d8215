// The game's two scenes, built from its own scripts with every public field set as the scene sets
// it. Sprites and clips are blank placeholders that carry only a name (and a clip a length).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every GameObject constructor adds itself to Host.Objects. So each object made while a builder
/// runs belongs to the scene that SceneManager builds at the end of a frame, after it drops the old
/// objects.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The keys are the names that LoadScene, name_Gaming and name_titleScene pass; a name
        // missing here throws when the scene is built.
        Host.Scenes["Title"] = Title;
        Host.Scenes["SampleScene"] = SampleScene;
    }

    /// <summary>
    /// The listed component types are added after the Transform that the constructor always adds
    /// first.
    /// </summary>
    private static GameObject Make(string name, params Type[] components) => new GameObject(name, components);

    private static GameObject Make(string name, float x, float y, float z)
    {
        var made = Make(name);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// i runs from 1 to 3, so the targets stand at x = −5, 0 and 5, height 10; Targets("God", -50)
    /// makes God1 at (−5, 10, −50).
    /// </summary>
    private static GameObject[] Targets(string name, float z) =>
        Enumerable.Range(1, 3).Select(i => Make(name + i, -10 + 5 * i, 10, z)).ToArray();

    /// <summary>
    /// Numbered from zero: Sprites("imgMODE", 3) names imgMODE0, imgMODE1 and imgMODE2, the names
    /// the tests read back.
    /// </summary>
    private static Sprite[] Sprites(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

    /// <summary>
    /// seconds × 44100 samples at 44100 Hz gives a clip of that many seconds, so each Song clip
    /// lasts 3 s, or 180 frames of 1/60 s.
    /// </summary>
    private static AudioClip[] Clips(string name, int count, int seconds) =>
        Enumerable.Range(0, count).Select(i => AudioClip.Create(name + i, seconds * 44100, 2, 44100, false)).ToArray();

    private static void Title()
    {
        Make("STARTtoGame").AddComponent<STARTtoGame>().name_Gaming = "SampleScene";
        // The Image on progress_SD is the bar that fills; Yoshino_SD is a separate object whose
        // position the tests check.
        Make("progress_SD", typeof(Image)).AddComponent<progress_SD>().Yoshino_SD = Make("Yoshino_SD");
        Make("LoadingFinish", typeof(Animator)).AddComponent<LoadingFinish>();
    }

    private static void SampleScene()
    {
        // shoot, button_help and button_return all get these same two objects, so each script
        // shows and hides the same ones.
        var white = Make("BG_white", typeof(Image));
        var help = Make("Img_helpUI", typeof(Image));
        var modes = Sprites("imgMODE", 3);

        // One object carries the music AudioSource, the Image that shows the mode sprite and every
        // play-mode script; PlayOrNot and Gam_BGM_vol are both given this object.
        var music = Make("MainBGMsource", typeof(AudioSource), typeof(Image));
        var player = music.AddComponent<PlayMode_S>();
        player.audios = Clips("Song", 10, 3);
        player.txt_SongName = Make("txt_SongName", typeof(Text));
        player.imgMODE = modes;
        music.AddComponent<PlayMode_1>();
        music.AddComponent<PlayMode_2>();
        music.AddComponent<PlayMode_3>();

        var shooter = Make("Player", 0, 10, 0);
        shooter.transform.rotation = Quaternion.Euler(0, 180, 0);   // faces -z, toward the targets
        shooter.AddComponent<movement>();
        var gun = shooter.AddComponent<shoot>();
        // Its Rigidbody is copied into each clone that Instantiate makes.
        gun.bullet = Make("bullet", typeof(Rigidbody));
        Host.Objects.Remove(gun.bullet);   // a prefab: not in the scene itself
        gun.ImgPower = Make("ImgPower", typeof(Image), typeof(Animator));
        gun.ImgPowers = Sprites("ImgPowers", 2);
        gun.fill_Power = Make("fill_Power", typeof(Image));
        gun.wind_point_core = Make("wind_point_core");
        gun.wind_txt = Make("wind_txt", typeof(Text));
        gun.UI_CGaward = Make("UI_CGaward", typeof(Image));
        gun.UI_clearCG = Sprites("UI_clearCG", 3);
        gun.UI_win = Make("UI_win", typeof(Image));
        gun.BG_white = white;
        gun.UI_CLEAR = Make("UI_CLEAR", typeof(Image));
        gun.UI_wintag = Sprites("UI_wintag", 3);
        gun.UI_losetag = Sprites("UI_losetag", 3);
        gun.loseVoice = Clips("loseVoice", 2, 2);
        gun.winVoice = Clips("winVoice", 2, 2);
        gun.VoicePlay = Make("VoicePlay", typeof(AudioSource));

        // 3 × 1000 + 3 × 600 + 3 × 200 = 5400 at most; the targets stand above their lines.
        var points = Make("Point_Sum").AddComponent<Point_Sum>();
        // The groups stand 10 apart in depth, at −50, −60 and −70, in front of the player, who
        // faces −z.
        points.God = Targets("God", -50);
        points.Master = Targets("Master", -60);
        points.Common = Targets("Common", -70);
        points.txt_point = Make("txt_point", typeof(Text));

        // Starts at depth 30; the entrance test moves it to 10.5 and then to 10.
        var entrance = Make("Anima_Start", 0, 0, 30);
        entrance.AddComponent<Animator>();
        entrance.AddComponent<Anima_Start>();
        var lights = Make("LightAmount").AddComponent<LightAmount>();
        lights.mainLight = new[] { Make("mainLight") };
        lights.DireLight = new[] { Make("DireLight") };
        lights.spotLight = new[] { Make("spotLight") };
        // The lights start inactive, yet the tests expect all of them to be active after the
        // scene's first two frames.
        foreach (var light in lights.mainLight.Concat(lights.DireLight).Concat(lights.spotLight)) light.SetActive(false);
        Make("Img_Pract", typeof(Image), typeof(Animator)).AddComponent<Img_Pract>();

        var playOrNot = Make("PlayOrNot", typeof(Image)).AddComponent<PlayOrNot>();
        playOrNot.SourcePlayer = music;
        playOrNot.ImgPlayOrNot = Sprites("ImgPlayOrNot", 2);
        var slider = Make("slider_BGM", typeof(Slider));
        var mute = Make("ImgBGM", typeof(Image));
        mute.AddComponent<img_BGM>().slider_BGM = slider;
        // The volume script sits on the slider object and holds the mute button, its two sprites
        // and the music object.
        var volume = slider.AddComponent<Gam_BGM_vol>();
        volume.BGMoff = new Sprite { name = "BGMoff" };
        volume.BGMon = new Sprite { name = "BGMon" };
        volume.ImgBGM = mute;
        volume.MainBGMsource = music;
        Make("button_lastS").AddComponent<button_lastS>();
        // The mode sprites are the same array the music player's imgMODE holds.
        Make("button_nextS").AddComponent<button_nextS>().imgMODE = modes;

        var helpButton = Make("button_help").AddComponent<button_help>();
        helpButton.Img_helpUI = help;
        helpButton.BG_white = white;
        helpButton.Imgs_helpUI = Sprites("Imgs_helpUI", 3);
        var back = Make("button_return").AddComponent<button_return>();
        back.Img_helpUI = help;
        back.BG_white = white;
        // Restart loads the stage scene again, so the whole round is rebuilt from new objects.
        Make("button_reborn").AddComponent<button_reborn>().name_Gaming = "SampleScene";
        Make("button_title").AddComponent<button_title>().name_titleScene = "Title";
    }
}
