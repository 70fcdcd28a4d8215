// The rules the jobs rest on: result branches, the play modes' stepping, the volume's ends and
// the movement box.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : Game
{
    /// <summary>
    /// Nine targets: the first test fells the first seven for a win without a clear, then all nine
    /// for a clear.
    /// </summary>
    private static readonly string[] Targets = { "God1", "God2", "God3", "Master1", "Master2", "Master3", "Common1", "Common2", "Common3" };

    [Fact]
    public void ResultPassesFrom5000AndClearsAtTheMaximumWithItsCGOnce()
    {
        Fell(Targets[..7]);
        Shots(6);
        Assert.StartsWith("UI_wintag", Sprite("UI_win"));
        Assert.StartsWith("winVoice", Get<AudioSource>("VoicePlay").clip.name);
        // With seven targets felled, the win sprite and voice show, but neither the CLEAR panel
        // nor the CG panel is active.
        Assert.False(Obj("UI_CLEAR").activeSelf || Obj("UI_CGaward").activeSelf);

        // After the reborn button, felling all nine targets must also turn on CLEAR and the CG
        // award.
        Run("button_reborn.Button_reborn *2");
        Fell(Targets);
        Shots(6);
        Assert.StartsWith("UI_wintag", Sprite("UI_win"));
        Assert.True(Obj("UI_CLEAR").activeSelf && Obj("UI_CGaward").activeSelf);
        Assert.StartsWith("UI_clearCG", Sprite("UI_CGaward"));
        // The CG is hidden, then one more shot must not bring it back, so the CG is shown once.
        Obj("UI_CGaward").SetActive(false);
        Shots(1);
        Assert.False(Obj("UI_CGaward").activeSelf);
    }

    [Fact]
    public void RandomModeDrawsOnAnEmptyStackAndStepsBackThroughIt()
    {
        // On an empty history, Alpha1 must log BgmGO and not BgmReturn.
        var log = Logged(() => Press("Alpha1"));
        Assert.Contains("BgmGO.", log);
        Assert.DoesNotContain("BgmReturn.", log);
        Press("Alpha2");
        var first = Song;
        Press("Alpha2");
        var second = Song;
        // After a third Alpha2 draw, each Alpha1 steps back one entry: first to the second song,
        // then to the first.
        Press("Alpha2");
        Press("Alpha1");
        Assert.Equal(second, Song);
        Press("Alpha1");
        Assert.Equal(first, Song);
    }

    [Fact]
    public void OrderedModesWrapAtBothEnds()
    {
        Press("Alpha3");
        // Index 9 is the last of Song0 to Song9, so Alpha1 wraps to Song0 and Alpha2 wraps back to
        // Song9.
        PlayMode_S.nowIndex = 9;
        Press("Alpha1");
        Assert.Equal("Song0", Song);
        Press("Alpha2");
        Assert.Equal("Song9", Song);
        Press("Alpha3");
        Run("*183");
        Assert.Equal("Song8", Song);
    }

    [Fact]
    public void SliderStopsAtZeroAndUnmuteFallsBackTo04()
    {
        // Seven presses of Q must stop the slider at 0 and show the BGMoff sprite.
        for (int i = 0; i < 7; i++) Press("Q");
        Assert.Equal(0f, Get<Slider>("slider_BGM").value);
        Assert.Equal("BGMoff", Sprite("ImgBGM"));
        Run("ImgBGM.button_BGM");
        Run("");
        Assert.Equal(0.4f, Get<AudioSource>("MainBGMsource").volume, 4);
    }

    [Fact]
    public void PlayerOutsideTheBoxIsPushedBack()
    {
        // Starting at (25,2), the player ends 100/60 back inside on each axis, so x goes from 25
        // to about 23.333.
        Run("Player=25,2,0 Horizontal=1 *2");
        var at = Obj("Player").transform.position;
        Assert.Equal(25f - 100f / 60f, at.x, 3);
        Assert.Equal(2f + 100f / 60f, at.y, 3);
        Run("Player=-25,25,0 *2");
        at = Obj("Player").transform.position;
        Assert.Equal(-25f + 100f / 60f, at.x, 3);
        Assert.Equal(25f - 100f / 60f, at.y, 3);
    }
}
