/*
 * Walks the screens before and after play: splash logos, Opening, language choice, Story, Menu,
 * stage selection, study material and the End score. Each step sends a button or event method by
 * name and checks the next look. Where a screen fades out, the scene changes only once
 * LevelChanger's onFadeOutComplete is sent. The language and unlock flags are statics, set before
 * Play or mid-session to choose the panels shown.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Splash_shows_each_logo_then_opens_Opening()
    {
        // The first look, before any event, shows Logo1. Each onFadeInInstansiComplete moves to
        // the next logo, and the third one loads Opening.
        var looks = Looks(Play("look\nsend InstansiChanger onFadeInInstansiComplete\nlook\nsend InstansiChanger onFadeInInstansiComplete\nlook\n" +
            "send InstansiChanger onFadeInInstansiComplete\nwait 0.1\nlook"));
        Assert.Contains("Logo sprite=Logo1", looks[0]);
        Assert.Contains("Logo sprite=Logo2", looks[1]);
        Assert.Contains("Logo sprite=Logo3", looks[2]);
        Assert.StartsWith("Opening", looks[3]);
    }

    [Fact]
    public void Opening_tap_plays_a_sound_and_fades_to_Language()
    {
        // The tap plays ButtonCartoon, but the scene does not change until the fade-out completes.
        var looks = Looks(Play("send ButtonManager OpeningTap\nlook\nsend LevelChanger onFadeOutComplete\nwait 0.1\nlook", "Opening"));
        Assert.Contains("playing: ButtonCartoon", looks[0]);
        Assert.StartsWith("Language", looks[1]);
    }

    [Theory]
    [InlineData("indonesiaLang", "SelenaIdn")]
    [InlineData("englishLang", "SelenaEng")]
    public void Language_is_chosen_before_Selena_shows_then_fades_to_Story(string choice, string selena)
    {
        // toSelena before any choice keeps the ChooseLanguage panel. After a choice it shows the
        // Selena panel for that language and hides the chooser.
        var looks = Looks(Play("send LanguageManager ToLanguage\nsend LanguageManager toSelena\nlook\n" +
            $"send LanguageManager {choice}\nsend LanguageManager toSelena\nlook\n" +
            "send LanguageManager toSceneStory\nsend LevelChanger onFadeOutComplete\nwait 0.1\nlook", "Language"));
        Assert.Contains("\nChooseLanguage\n", looks[0]);
        Assert.Contains("\n" + selena + "\n", looks[1]);
        Assert.DoesNotContain("ChooseLanguage", looks[1]);
        Assert.StartsWith("Story", looks[2]);
    }

    [Fact]
    public void Story_runs_its_steps_in_turn_and_ends_in_Menu()
    {
        LanguageManager.isIndonesia = true;
        // With Indonesian set, Morroc shows its Indonesian sprite and Krypton's Animator starts
        // disabled. Within 6.1 seconds the three story steps print their markers in order (run,
        // laugh, challenge), and three seconds more reach Menu.
        var printed = Play("look\nwait 6.1", "Story");
        Assert.Contains("Morroc sprite=MorrocIdn", printed);
        Assert.False(GameObject.Find("Krypton").GetComponent<Animator>().enabled);
        int run = printed.IndexOf("KryptonRunWas"), laugh = printed.IndexOf("MorrocLaughWas"), challange = printed.IndexOf("ChallangeMorrocWas");
        Assert.True(run >= 0 && run < laugh && laugh < challange);
        Assert.StartsWith("Menu", Looks(Do("wait 3\nlook"))[0]);
    }

    [Fact]
    public void Story_events_move_Krypton_laugh_and_fade_to_Menu()
    {
        // The story's event methods are called directly: kryptonRun sets the Animator's Speed to
        // 1, idleAndLaugh sets it to 0 and plays EvilLaugh, and changeScene fades to Menu.
        Play("send Krypton kryptonRun", "Story");
        var krypton = GameObject.Find("Krypton").GetComponent<Animator>();
        Assert.Equal(1f, krypton.GetFloat("Speed"));
        Assert.Contains("playing: EvilLaugh", Do("send Krypton idleAndLaugh\nlook"));
        Assert.Equal(0f, krypton.GetFloat("Speed"));
        Assert.StartsWith("Menu", Looks(Do("send Krypton changeScene\nsend LevelChanger onFadeOutComplete\nwait 0.1\nlook"))[0]);
    }

    [Theory]
    [InlineData(true, "Idn")]
    [InlineData(false, "")]
    public void Menu_panels_open_in_the_language_and_Home_closes_them(bool indonesia, string suffix)
    {
        LanguageManager.isIndonesia = indonesia;
        // Panel names carry Idn for Indonesian and no suffix for English, while the menu itself is
        // MenuIdn or MenuEng. All three panels open together, and Home closes every one.
        var looks = Looks(Play("wait 0.1\nsend MenuButtonManager Indicator\nsend MenuButtonManager Instruction\nsend MenuButtonManager Rules\nlook\n" +
            "send MenuButtonManager Home\nlook", "Menu"));
        Assert.Contains("\nMenu" + (indonesia ? "Idn" : "Eng") + "\n", looks[0]);
        foreach (var panel in new[] { "Indicator", "Instruction", "Rules" })
        {
            Assert.Contains("\n" + panel + suffix + "\n", looks[0]);
            Assert.DoesNotContain("\n" + panel + suffix + "\n", looks[1]);
        }
    }

    [Fact]
    public void Mulai_shows_the_load_progress_and_opens_StageSelection()
    {
        // After 0.04 seconds the load is a third done: the slider shows 0.33 and the text shows
        // the float 1/3 × 100, which single precision prints as 33.333336%. Another 0.04 seconds
        // finishes the load into StageSelection.
        var looks = Looks(Play("send MenuButtonManager Mulai\nwait 0.04\nlook\nwait 0.04\nlook", "Menu"));
        Assert.Contains("Slider slider=0.33", looks[0]);
        Assert.Contains("Progress text=\"33.333336%\"", looks[0]);
        Assert.StartsWith("StageSelection", looks[1]);
    }

    [Fact]
    public void Exit_ends_the_session()
    {
        // Exit ends the session, so the look after it prints nothing.
        Assert.DoesNotContain("scene:", Play("send MenuButtonManager Exit\nlook", "Menu"));
    }

    [Fact]
    public void Stage_selection_opens_level_one_and_refuses_locked_levels()
    {
        // LevelTwo and LevelThree only print their locked message while the flags are false.
        // LevelOne opens the English PlayAndLearn panel and HomeMM closes it. Main after a chosen
        // LevelOne loads Level1.
        var printed = Play("send StageButtonManager Main\nwait 0.1\nsend StageButtonManager LevelTwo\nsend StageButtonManager LevelThree\n" +
            "send StageButtonManager LevelOne\nlook\nsend StageButtonManager HomeMM\nlook\nsend StageButtonManager LevelOne\nsend StageButtonManager Main\nwait 0.1\nlook", "StageSelection");
        var looks = Looks(printed);
        Assert.Contains("Level 2 is Locked", printed);
        Assert.Contains("Level 3 is Locked", printed);
        Assert.Contains("\nPlayAndLearnEng\n", looks[0]);
        Assert.DoesNotContain("PlayAndLearnEng", looks[1]);
        Assert.StartsWith("Level1", looks[2]);
    }

    [Fact]
    public void Unlocked_levels_hide_their_locks_and_Home_goes_to_Menu()
    {
        LanguageManager.isIndonesia = true;
        var looks = Looks(Play("look", "StageSelection"));
        Assert.Contains("\nLockedLv2\n", looks[0]);
        // The unlock flags are set mid-scene without reloading. By the next look both locks are
        // gone, and LevelThree opens the Indonesian panel.
        StageSelection.level2 = StageSelection.level3 = true;
        looks = Looks(Do("send StageButtonManager LevelThree\nwait 0.1\nlook\nsend StageButtonManager Home\nwait 0.1\nlook"));
        Assert.DoesNotContain("Locked", looks[0]);
        Assert.Contains("\nPlayAndLearnIdn\n", looks[0]);
        Assert.StartsWith("Menu", looks[1]);
    }

    [Fact]
    public void Study_material_pages_on_and_back_wrapping_at_both_ends()
    {
        LanguageManager.isIndonesia = true;
        // The page counter is zero-based out of 2, so page one shows 0/2. Kiri from the first page
        // wraps to the third (2/2); two Kanan from there wrap to the first and then the second
        // (1/2).
        var looks = Looks(Play("send StageButtonManager materi\nwait 0.1\nlook\nsend Materi Kiri\nwait 0.1\nlook\nsend Materi Kanan\nsend Materi Kanan\nwait 0.1\nlook", "StageSelection"));
        Assert.Contains("MateriImage sprite=MateriIdn1\nPages text=\"0/2\"", looks[0]);
        Assert.Contains("MateriImage sprite=MateriIdn3\nPages text=\"2/2\"", looks[1]);
        Assert.Contains("MateriImage sprite=MateriIdn2\nPages text=\"1/2\"", looks[2]);
    }

    /// <summary>
    /// Grade boundaries: 70 is VERY BAD and 71 GOOD, 131 is GREAT and 240 EXCELLENT, and 241, above
    /// the top, falls back to VERY BAD.
    /// </summary>
    [Theory]
    [InlineData(70, "VERY BAD")]
    [InlineData(71, "GOOD")]
    [InlineData(131, "GREAT")]
    [InlineData(240, "EXCELLENT")]
    [InlineData(241, "VERY BAD")]
    public void End_shows_the_score_and_its_grade(int points, string grade)
    {
        Player.poin = points;
        var look = Looks(Play("look", "End"))[0];
        Assert.Contains("ScoreText text=\"Your Score is \\n" + points + "\"", look);
        Assert.Contains("Predicate text=\"" + grade + "\"", look);
    }
}
