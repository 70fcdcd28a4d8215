// One test a job, each through the example's scenes and input lines.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The base constructor loads SampleScene and runs two frames, so each test begins with the stage
/// built and every script started.
/// </summary>
public class JobTests : Game
{
    [Fact]
    public void StartLoadsTheStageOnceTheLoadingAnimationEnds()
    {
        Load("Title");
        Run("*10");
        Assert.True(Get<Image>("progress_SD").fillAmount < 0.05f);
        // Sixty frames fill the bar while the async load holds at 0.9 with activation off, so the
        // title's objects are still there.
        Run("STARTtoGame.Button_START *60");
        Assert.Equal(1f, Get<Image>("progress_SD").fillAmount);
        Assert.True(Obj("Yoshino_SD").transform.position.x >= 52f);
        Assert.NotNull(GameObject.Find("STARTtoGame"));
        // Sends the message that the end of the loading animation would send, which allows
        // activation; the stage is built at the end of that frame.
        Run("LoadingFinish.loadingFinish");
        Assert.NotNull(GameObject.Find("Player"));
        // The ten frames after the return let the title's Start run; if_START must be false again
        // so the bar stays empty.
        Run("button_title.Button_title");
        Run("*10");
        Assert.False(STARTtoGame.if_START);
        Assert.True(Get<Image>("progress_SD").fillAmount < 0.05f);
    }

    [Fact]
    public void EntranceAnimationStopsAtItsEnd()
    {
        // The entrance animator stays on while the object is above z 10 and is turned off once it
        // reaches 10.
        Run("Anima_Start=0,0,10.5");
        Assert.True(Get<Animator>("Anima_Start").enabled);
        Run("Anima_Start=0,0,10");
        Assert.False(Get<Animator>("Anima_Start").enabled);
    }

    [Fact]
    public void EveryLightIsOnAtStart()
    {
        Assert.All(new[] { "mainLight", "DireLight", "spotLight" }, light => Assert.True(Obj(light).activeInHierarchy));
    }

    [Fact]
    public void PlayerMovesByTheAxes()
    {
        // Six frames are 0.1 s, and the asserts imply 30 units a second. That gives 1 × 30 × 0.1 =
        // 3 to the player's right and 0.5 × 3 = 1.5 down, so y = 10 − 1.5 = 8.5.
        Run("Horizontal=1 Vertical=-0.5 *6");
        var at = Obj("Player").transform.position;
        Assert.Equal(-3f, at.x, 3);   // the player faces -z, so its right is the world's left
        Assert.Equal(8.5f, at.y, 3);
    }

    [Fact]
    public void SpaceChargesAndFiresWithFreshWind()
    {
        var wind = Get<Text>("wind_txt").text;
        var pointer = (Obj("wind_point_core").transform.rotation * new Vector3(1, 1, 1)).ToString();
        Assert.NotEqual("(1.00, 1.00, 1.00)", pointer);
        // Space is held for all 100 frames, and 0.495 is 99 steps of 0.005.
        Run("Space *100");
        Assert.Equal(0.495f, Get<Image>("fill_Power").fillAmount, 4);
        Assert.Equal("ImgPowers0", Sprite("ImgPower"));
        // The key stays held across both lines, so no new down event comes. The charge goes on
        // until full power swaps the power sprite.
        Assert.Contains("FULL POWER!", Logged(() => Run("Space *101")));
        Assert.Equal("ImgPowers1", Sprite("ImgPower"));
        Assert.Equal(1f, Get<Animator>("ImgPower").speed);
        // The empty key set releases Space, which fires. The two frames' log holds the new wind
        // values, which Read parses by label.
        var log = Logged(() => Run("*2")).Split('\n');
        float Read(string label) => float.Parse(log.First(l => l.StartsWith(label))[label.Length..]);
        // The pointer shows the new wind alone: its up axis leans to the wind's y part.
        Assert.Equal(Read("Wind Speed in Y: "), Read("The wind speed is ") * (Obj("wind_point_core").transform.rotation * new Vector3(0, 1, 0)).y, tolerance: 0.001f);
        Assert.Equal(0f, Get<Image>("fill_Power").fillAmount);
        // Instantiate adds "(Clone)" to the copy's name, and its velocity carries it away from the
        // player.
        var bullet = Obj("bullet(Clone)");
        Assert.NotEqual(Obj("Player").transform.position.ToString(), bullet.transform.position.ToString());
        Assert.NotEqual(0f, bullet.GetComponent<Rigidbody>().velocity.z);
        Assert.NotEqual(wind, Get<Text>("wind_txt").text);
        Assert.NotEqual(pointer, (Obj("wind_point_core").transform.rotation * new Vector3(1, 1, 1)).ToString());
    }

    [Fact]
    public void EachTargetScoresOnceWhenItFalls()
    {
        // God1 at height 4.8 scores its 1000 within three frames, while Master1 at 4.5 adds
        // nothing.
        Run("God1=0,4.8,-50 *3");
        Assert.Equal("1000", Get<Text>("txt_point").text);
        Run("Master1=0,4.5,-60 *3");
        Assert.Equal("1000", Get<Text>("txt_point").text);
        // God1 is not dropped again, so it counts once; every other target, Master1 included, is
        // lowered to the ground.
        var log = Logged(() => Fell("God2", "God3", "Master1", "Master2", "Master3", "Common1", "Common2", "Common3"));
        // One more frame lets the score reach the full total.
        Run("");
        Assert.Equal("5400", Get<Text>("txt_point").text);
        Assert.Contains("CLEAR!!!", log);
    }

    [Fact]
    public void SixthShotShowsTheResultThenHelp()
    {
        // Shots presses Space once per shot; no target has fallen, so the sixth shot's result is a
        // loss.
        Shots(5);
        Assert.False(Obj("UI_win").activeSelf);
        Shots(1);
        Assert.True(Obj("UI_win").activeSelf && Obj("BG_white").activeSelf);
        Assert.StartsWith("UI_losetag", Sprite("UI_win"));
        Assert.StartsWith("loseVoice", Get<AudioSource>("VoicePlay").clip.name);
        // 302 frames, just over five seconds, end the result and open the help, which stops time.
        Run("*302");
        Assert.False(Obj("UI_win").activeSelf);
        Assert.True(Obj("Img_helpUI").activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PracticePictureAppearsAfterTheResultAndPauses()
    {
        Assert.False(Get<Image>("Img_Pract").enabled);
        Shots(6);
        Assert.True(Get<Image>("Img_Pract").enabled && Get<Animator>("Img_Pract").enabled);
        // The event toggles the speed: 0 on the first call and back to 1 on the second.
        Run("Img_Pract.Img_Prac_Anima");
        Assert.Equal(0f, Get<Animator>("Img_Pract").speed);
        Run("Img_Pract.Img_Prac_Anima");
        Assert.Equal(1f, Get<Animator>("Img_Pract").speed);
    }

    [Fact]
    public void RandomPlayGoesOnAndStepsBack()
    {
        Assert.Equal(Song, Get<Text>("txt_SongName").text);
        Assert.True(Get<AudioSource>("MainBGMsource").isPlaying);
        var first = Song;
        // Alpha2 moves to another song; later, Alpha1 steps back to this one from the song after
        // it.
        Press("Alpha2");
        var second = Song;
        Assert.NotEqual(first, second);
        // 183 frames pass the 180-frame end of a 3 s clip, so another song starts and its name is
        // shown.
        Run("*183");
        Assert.NotEqual(second, Song);
        Assert.Equal(Song, Get<Text>("txt_SongName").text);
        Assert.Contains("BgmReturn.", Logged(() => Press("Alpha1")));
        Assert.Equal(second, Song);
    }

    [Fact]
    public void Key3AndTheModeButtonCycleTheModes()
    {
        // Alpha3 and the mode button step through the same cycle: imgMODE1 with PlayMode_2, then
        // imgMODE2 with PlayMode_3, then imgMODE0 with PlayMode_1, one script enabled at a time.
        Assert.Contains("PlayMode:Loop", Logged(() => Press("Alpha3")));
        Assert.Equal("imgMODE1", Sprite("MainBGMsource"));
        Assert.True(Get<PlayMode_2>("MainBGMsource").enabled && !Get<PlayMode_1>("MainBGMsource").enabled);
        Assert.Contains("PlayMode:Only", Logged(() => Press("MainBGMsource.MODE_switch")));
        Assert.Equal("imgMODE2", Sprite("MainBGMsource"));
        Assert.True(Get<PlayMode_3>("MainBGMsource").enabled && !Get<PlayMode_2>("MainBGMsource").enabled);
        Press("Alpha3");
        Assert.Equal("imgMODE0", Sprite("MainBGMsource"));
        Assert.True(Get<PlayMode_1>("MainBGMsource").enabled && !Get<PlayMode_3>("MainBGMsource").enabled);
    }

    [Fact]
    public void SongButtonsPressKeys1And2()
    {
        // Alpha3 first leaves the default mode. With nowIndex set to 4, the next button steps down
        // to Song3 and the last button steps up to Song4.
        Press("Alpha3");
        PlayMode_S.nowIndex = 4;
        Assert.Contains("BgmDOWN.", Logged(() => Press("button_nextS.button_nextSong")));
        Assert.Equal("Song3", Song);
        Assert.Contains("BgmUP.", Logged(() => Press("button_lastS.button_lastSong")));
        Assert.Equal("Song4", Song);
    }

    [Fact]
    public void PauseHoldsTheTrack()
    {
        var song = Song;
        // 240 frames is longer than a clip, but the paused source does not advance. So the same
        // song stays and resumes on the second press.
        Run("PlayOrNot.PLAYorPAUSE *240");
        Assert.False(Get<AudioSource>("MainBGMsource").isPlaying);
        Assert.Equal("ImgPlayOrNot0", Sprite("PlayOrNot"));
        Assert.Equal(song, Song);
        Run("PlayOrNot.PLAYorPAUSE");
        Assert.True(Get<AudioSource>("MainBGMsource").isPlaying);
        Assert.Equal("ImgPlayOrNot1", Sprite("PlayOrNot"));
        Assert.Equal(song, Song);
    }

    [Fact]
    public void SliderDrivesTheVolumeAndTheMuteButtonRestoresIt()
    {
        // One frame with E held sets the volume to 0.6; each mute press gets one empty frame after
        // it to take effect.
        Press("E");
        Assert.Equal(0.6f, Get<AudioSource>("MainBGMsource").volume, 4);
        Run("ImgBGM.button_BGM");
        Run("");
        Assert.Equal(0f, Get<AudioSource>("MainBGMsource").volume);
        Assert.Equal("BGMoff", Sprite("ImgBGM"));
        Run("ImgBGM.button_BGM");
        Run("");
        Assert.Equal(0.6f, Get<AudioSource>("MainBGMsource").volume, 4);
        Assert.Equal("BGMon", Sprite("ImgBGM"));
    }

    [Fact]
    public void HelpPausesTimeWhileShown()
    {
        // With time stopped, deltaTime is 0, so ten frames of full axis leave the player where it
        // was.
        Run("button_help.help_display");
        Assert.True(Obj("Img_helpUI").activeSelf && Obj("BG_white").activeSelf);
        Assert.StartsWith("Imgs_helpUI", Sprite("Img_helpUI"));
        Run("Horizontal=1 *10");
        Assert.Equal(0f, Obj("Player").transform.position.x);
        Run("button_return.Button_return");
        Assert.False(Obj("Img_helpUI").activeSelf || Obj("BG_white").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Escape toggles the help on each press, while Tab shows it only as long as the key is
        // held.
        Press("Escape");
        Assert.True(Obj("Img_helpUI").activeSelf);
        Press("Escape");
        Assert.False(Obj("Img_helpUI").activeSelf);
        Run("Tab *5");
        Assert.True(Obj("Img_helpUI").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Run("");
        Assert.False(Obj("Img_helpUI").activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartBeginsAFreshRound()
    {
        // One target scores and the round finishes; the restart then needs three frames for the
        // new scene to build and start.
        Fell("God1");
        Shots(6);
        Run("button_reborn.Button_reborn *3");
        Assert.Equal("0", Get<Text>("txt_point").text);
        // God1 is back at its height of 10, and dropping it again scores 1000 anew.
        Assert.Equal(10f, Obj("God1").transform.position.y);
        Assert.False(Obj("UI_win").activeSelf);
        Assert.Equal((0, true), (shoot.check_fin, shoot.check_tag));
        Fell("God1");
        Run("");
        Assert.Equal("1000", Get<Text>("txt_point").text);
    }

    [Fact]
    public void TitleButtonGoesBackToTheTitle()
    {
        // After two shots, going back to the title still leaves check_fin at 0.
        Shots(2);
        Run("button_title.Button_title");
        Assert.NotNull(GameObject.Find("STARTtoGame"));
        Assert.Null(GameObject.Find("Player"));
        Assert.Equal(0, shoot.check_fin);
    }
}
