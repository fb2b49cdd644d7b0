/*
 * Drives the level scenes through the host's typed commands, then checks the printed look
 * snapshots and the static counters on Player, StageSelection and the game master. Each test sets
 * its starting statics before calling Level, which skips both explanation panels. Later commands
 * go through Do in the same session. Answer reads the shown question to press a right or wrong
 * button. Positions are compared to one decimal, so the lengths of the waits decide what is seen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// GameObject.Find returns null for an object that is gone; the Tantan test uses this to see
    /// that the enemy was destroyed.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    [Theory]
    [InlineData(true, "ExplanationIdn")]
    [InlineData(false, "Explanation")]
    public void Level_start_pauses_play_until_the_explanation_is_read(bool indonesia, string panel)
    {
        // The language flag picks the panel names, ExplanationIdn1/2 or Explanation1/2. Each
        // "next" moves one panel on. Only after the second does the level show the Player, the
        // Home button and the counters taken from the statics set here (shield 5, coin 20).
        LanguageManager.isIndonesia = indonesia;
        Player.shield = 5;
        Player.poin = 20;
        var looks = Looks(Play("wait 0.1\nlook\nsend Explanation next\nlook\nsend Explanation next\nwait 0.1\nlook", "Level1"));
        Assert.Contains("\n" + panel + "1\n", looks[0]);
        Assert.DoesNotContain("Player", looks[0]);
        Assert.DoesNotContain("\nHome\n", looks[0]);
        Assert.Contains("\n" + panel + "2\n", looks[1]);
        Assert.Contains("Player pos=(0, 0)", looks[2]);
        Assert.Contains("\nHome\n", looks[2]);
        Assert.Contains("Shield text=\"5\"\nMushroom text=\"0\"\nBanana text=\"0\"\nRock text=\"0\"\nCoin text=\"20\"", looks[2]);
        Assert.Contains("Stars text=\"0.\"", looks[2]);
    }

    [Fact]
    public void Player_moves_turns_jumps_from_the_ground_and_aims_the_arm()
    {
        // This mouse position aims the arm at 90 degrees, the same aim that later sends a thrown
        // banana straight up.
        Level("mouse 400 550\nwait 0.1");
        Assert.Equal(90f, Find("Arm").transform.rotation.eulerAngles.z, 1);
        // Holding left for one second moves the player from 0 to -3, a speed of 3 units per
        // second. It also flips both player and arm to a scale of -1, while the camera stays at 0.
        var left = Looks(Do("axis Horizontal -1\nwait 1\nlook"))[0];
        Assert.Equal(-3f, Pos(left, "Player").x, 1);
        Assert.Equal(-1f, Find("Player").transform.localScale.x);
        Assert.Equal(-1f, Find("Arm").transform.localScale.x);
        Assert.Equal(0f, Camera.main.transform.position.x);
        // Two seconds of right input from -3 at the same speed lands on 3. The scale flips back to
        // 1, and here the camera follows to 3.
        var right = Looks(Do("axis Horizontal 1\nwait 2\naxis Horizontal 0\nwait 0.1\nlook"))[0];
        Assert.Equal(3f, Pos(right, "Player").x, 1);
        Assert.Equal(1f, Find("Player").transform.localScale.x);
        Assert.Equal(3f, Camera.main.transform.position.x, 1);
        // Half a second after Space the player is at height 5 and shown in the Jump state. A
        // second Space, 1.1 seconds after the first, must leave no Jump in the look.
        var jump = Looks(Do("key Space\nwait 0.5\nlook\nwait 0.6\nkey Space\nwait 0.1\nlook"));
        Assert.Equal(5f, Pos(jump[0], "Player").y, 1);
        Assert.Contains("Jump", jump[0]);
        Assert.DoesNotContain("Jump", jump[1]);
    }

    [Fact]
    public void Pickups_are_removed_and_raise_their_counts()
    {
        // Each touch stands for a pickup. Mushroom, banana and rock raise their own counts, and
        // the Elixir raises Shield, all from 0 to 1. Each picked object is gone from the scene.
        var look = Looks(Level("touch Player MushroomItem\ntouch Player BananaItem\ntouch Player RockItem\ntouch Player Elixir\nwait 0.1\nlook"))[0];
        Assert.Contains("Shield text=\"1\"\nMushroom text=\"1\"\nBanana text=\"1\"\nRock text=\"1\"", look);
        foreach (var item in new[] { "MushroomItem", "BananaItem", "RockItem", "Elixir" }) Assert.DoesNotContain("\n" + item + "\n", look);
    }

    [Fact]
    public void The_counter_pairs_events_across_pickups_and_hits()
    {
        // Trace: the counter starts at 1, and a mushroom pickup plus a Goomba hit leave it at 1
        // again. Meanwhile mushroom goes from 0 to 1 and shield from 3 to 2.
        Player.counter = 1;
        Player.shield = 3;
        Level("touch Player MushroomItem\ntouch Player Goomba\nwait 0.1");
        Assert.Equal((1, 2, 1), (Player.mushroom, Player.shield, Player.counter));
    }

    [Fact]
    public void Throws_spend_what_is_in_hand_and_fly_their_way()
    {
        // Keys map to throws: Z throws a mushroom, Fire1 a banana and C a rock, each spending one.
        // With the arm aimed up, the banana rises at x 0 while the mushroom and rock fly right
        // past x 5.
        Player.mushroom = Player.banana = 1;
        Player.rock = 2;
        var look = Looks(Level("mouse 400 550\nwait 0.1\nkey Z\nkey Fire1\nkey C\nwait 0.5\nlook"))[0];
        Assert.Contains("Mushroom text=\"0\"\nBanana text=\"0\"\nRock text=\"1\"", look);
        Assert.True(Pos(look, "MushroomShot(Clone)").x > 5);
        Assert.True(Pos(look, "RockShot(Clone)").x > 5);
        Assert.Equal(0f, Pos(look, "BananaShot(Clone)").x, 1);
        Assert.True(Pos(look, "BananaShot(Clone)").y > 5);
        // With mushroom and banana now at 0, Z and Fire1 spawn nothing, so one shot of each of
        // those kinds remains. The last rock is thrown after a brief left turn and flies left past
        // -3.
        look = Looks(Do("key Z\nkey Fire1\naxis Horizontal -1\nwait 0.1\naxis Horizontal 0\nkey C\nwait 0.5\nlook"))[0];
        Assert.Single(look.Split('\n'), l => l.StartsWith("MushroomShot"));
        Assert.Single(look.Split('\n'), l => l.StartsWith("BananaShot"));
        Assert.True(look.Split('\n').Where(l => l.StartsWith("RockShot")).Select(l => Pos(l, "RockShot(Clone)").x).Min() < -3);
    }

    [Fact]
    public void Goomba_and_Titan_patrol_turn_and_fall_only_to_their_own_shot()
    {
        // Touching a TurnFlag turns each enemy, and one second later their positions are checked
        // against x 20 and x 40.
        Player.mushroom = Player.rock = 1;
        var look = Looks(Level("touch Goomba TurnFlag\ntouch Titan TurnFlag\nkey Z\nkey C\nwait 1\nlook"))[0];
        Assert.True(Pos(look, "Goomba").x > 20 && Pos(look, "Titan").x > 40);
        // A shot of the wrong kind leaves both enemy and shot in place, so the same two clones can
        // hit again below. Goomba falls only to a mushroom and Titan only to a rock, and each such
        // hit removes the shot as well.
        look = Looks(Do("touch RockShot(Clone) Goomba\ntouch MushroomShot(Clone) Titan\nwait 0.1\nlook"))[0];
        Assert.Contains("Goomba", look);
        Assert.Contains("Titan", look);
        look = Looks(Do("touch MushroomShot(Clone) Goomba\ntouch RockShot(Clone) Titan\nwait 0.1\nlook"))[0];
        Assert.DoesNotContain("Goomba", look);
        Assert.DoesNotContain("Titan", look);
        Assert.DoesNotContain("Shot", look);
    }

    [Fact]
    public void Tantan_throws_at_the_player_in_range_and_falls_to_a_banana()
    {
        // At the start the player is out of Tantan's range, so four seconds pass with no banana
        // thrown. After the player moves right for 1.5 seconds (4.5 units), Tantan throws: its
        // fire point turns to 180 degrees and the banana flies left toward the player.
        Player.shield = 3;
        Player.banana = 1;
        Assert.DoesNotContain("BananaTantan", Level("wait 4\nlook"));
        var look = Looks(Do("axis Horizontal 1\nwait 1.5\naxis Horizontal 0\nwait 3.1\nlook"))[0];
        Assert.True(Pos(look, "BananaTantan(Clone)").x < 10);
        Assert.Equal(180f, Find("TantanFirePoint").transform.rotation.eulerAngles.z, 1);
        // A hit from Tantan's banana shows GetHit and costs one shield (3 to 2). The player's own
        // banana, thrown with Fire1, removes Tantan.
        Assert.Contains("GetHit", Do("touch Player BananaTantan(Clone)\nwait 0.1\nlook\nkey Fire1\nwait 0.1\ntouch BananaShot(Clone) Tantan\nwait 0.1"));
        Assert.Equal(2, Player.shield);
        Assert.Null(Find("Tantan"));
    }

    [Theory]
    [InlineData("GameMaster OK", "Menu", 0)]
    [InlineData("Explanation Restart", "Language", 5)]
    public void Hits_cost_shield_push_away_and_below_zero_end_the_game(string button, string scene, int shield)
    {
        // Trace: the first Goomba hit takes shield from 1 to 0 and knocks the player left; the
        // knockback carries it further left despite 0.3 seconds of right input. The second hit, at
        // shield 0, ends the game: the player is removed, GameOver shows, and mushroom and coin
        // read 0. OK leads to Menu with shield at 0, while Restart leads to Language with shield
        // set to 5.
        Player.shield = 1;
        Player.poin = 50;
        Player.mushroom = 2;
        var looks = Looks(Level("touch Player Goomba\nwait 0.1\nlook\naxis Horizontal 1\nwait 0.3\nlook\ntouch Player Goomba\nwait 0.1\nlook\n" +
            $"send {button}\nwait 0.1\nlook"));
        Assert.Contains("GetHit", looks[0]);
        Assert.Contains("Shield text=\"0\"", looks[0]);
        Assert.True(Pos(looks[0], "Player").x < 0);
        Assert.True(Pos(looks[1], "Player").x < Pos(looks[0], "Player").x);
        Assert.DoesNotContain("Player", looks[2]);
        Assert.Contains("\nGameOver\n", looks[2]);
        Assert.Contains("Mushroom text=\"0\"", looks[2]);
        Assert.Contains("Coin text=\"0\"", looks[2]);
        Assert.StartsWith(scene, looks[3]);
        Assert.Equal(shield, Player.shield);
    }

    [Fact]
    public void A_star_asks_a_question_and_a_right_answer_scores_and_resumes()
    {
        // The player is moving so the test can see the star stop it. Touching Star1 zeroes the
        // horizontal velocity, counts the star and hides both player and star. It also opens a
        // question with a 45-second limit.
        Level("axis Horizontal 1\nwait 0.1");
        var body = Find("Player").GetComponent<Rigidbody2D>();
        var look = Looks(Do("touch Player Star1\nwait 0.1\nlook"))[0];
        Assert.Equal(0f, body.velocity.x);
        Assert.Contains("Stars text=\"1.\"", look);
        Assert.Contains("\nQuestionPlank\n", look);
        Assert.Contains("TimeLimit text=\"00 : 45\"", look);
        Assert.DoesNotContain("Player", look);
        Assert.DoesNotContain("Star1", look);
        // A right answer on the first try gives 10 coins and shows Excellent; Next closes it and
        // brings the player back.
        look = Looks(Answer(true))[0];
        Assert.Contains("\nExcellent\n", look);
        Assert.Contains("Coin text=\"10\"", look);
        Assert.DoesNotContain("QuestionPlank", look);
        look = Looks(Do("send QuestionController Next\nwait 0.1\nlook"))[0];
        Assert.DoesNotContain("Excellent", look);
        Assert.Contains("Player pos", look);
    }

    [Fact]
    public void Points_fall_with_each_try_and_the_study_material_helps_after_the_last()
    {
        // Coin trace: the first star, answered right on the second try, gives 7. On the second
        // star two wrong answers lead to FalseThreeTimes and the study material, which Materi
        // opens and Soal closes. A right answer after that gives 3, for 10 in all.
        Level("touch Player Star1");
        Assert.Contains("\nWrongAnswer\n", Answer(false));
        Do("send QuestionController TryAgain");
        Assert.Contains("Coin text=\"7\"", Answer(true));
        Do("send QuestionController Next\nwait 0.1\ntouch Player Star2");
        Answer(false);
        Do("send QuestionController TryAgain");
        Assert.Contains("\nFalseThreeTimes\n", Answer(false));
        Assert.Contains("MateriImage sprite=MateriEng1", Do("send QuestionController Materi\nwait 0.1\nlook"));
        Assert.DoesNotContain("MateriPanel", Do("send QuestionController Soal\nlook"));
        Assert.Contains("Coin text=\"10\"", Answer(true));
    }

    [Fact]
    public void A_failure_after_the_last_try_reloads_the_level_less_its_points()
    {
        // Trace: coin starts at 30 and Star1 raises it to 40. Three wrong answers on Star2, the
        // last after the study material, reload the level. Stars return to 0, coin returns to 30
        // and the first explanation panel shows again.
        Player.poin = 30;
        Level("touch Player Star1");
        Answer(true);
        Do("send QuestionController Next\nwait 0.1\ntouch Player Star2");
        Answer(false);
        Do("send QuestionController TryAgain");
        Answer(false);
        Do("send QuestionController Soal");
        var look = Looks(Answer(false))[0];
        Assert.Contains("Stars text=\"0.\"", look);
        Assert.Contains("Coin text=\"30\"", look);
        Assert.Contains("\nExplanation1\n", look);
    }

    [Fact]
    public void Running_out_of_time_counts_as_wrong()
    {
        // The limit is 45 seconds: at 44.9 no answer has been counted, and at 45.1 the question is
        // marked wrong.
        var look = Looks(Level("touch Player Star1\nwait 44.9\nlook\nwait 0.2\nlook"));
        Assert.DoesNotContain("WrongAnswer", look[0]);
        Assert.Contains("\nWrongAnswer\n", look[1]);
        // The wrong letter pressed next is the following question's answer; it must not stand when time runs out.
        Do("send QuestionController TryAgain");
        Answer(false);
        // Letting the timer run out on this try adds no coins, so the total stays 0 and Excellent
        // never shows.
        look = Looks(Do("send QuestionController Soal\nwait 45.1\nlook"));
        Assert.DoesNotContain("Excellent", look[0]);
        Assert.Contains("Coin text=\"0\"", look[0]);
    }

    [Fact]
    public void Eight_stars_complete_level_one_and_unlock_level_two()
    {
        // Eight stars, each answered right on the first try, give 8 × 10 = 80 coins. Touching Win
        // then shows MissionComplete with its sound, and level two is no longer locked in stage
        // selection.
        Level("");
        for (int i = 1; i <= 8; i++)
        {
            Do($"touch Player Star{i}");
            Answer(true);
            Do("send QuestionController Next\nwait 0.1");
        }
        var look = Looks(Do("touch Player Win\nwait 0.1\nlook"))[0];
        Assert.Contains("\nMissionComplete\n", look);
        Assert.Contains("playing: ButtonCartoon MissionCompleted", look);
        Assert.Contains("Coin text=\"80\"", look);
        Assert.DoesNotContain("LockedLv2", Do("send GameMaster LoadStageSelection\nwait 0.1\nlook"));
    }

    [Theory]
    [InlineData(2, "LoadStageSelection", "StageSelection")]
    [InlineData(3, "toEndScene", "End")]
    public void Win_needs_eight_stars_and_unlocks_the_next_level(int level, string button, string scene)
    {
        // The star count is set directly on the game master: Win does nothing at 7 stars and
        // completes the level at 8. Winning level 2 sets only level3, winning level 3 sets neither
        // flag, and level 3's button leads to End.
        Level("wait 0.1", level);
        GameMaster._gm.stars = 7;
        Assert.DoesNotContain("MissionComplete", Do("touch Player Win\nwait 0.1\nlook"));
        GameMaster._gm.stars = 8;
        Assert.Contains("\nMissionComplete\n", Do("touch Player Win\nwait 0.1\nlook"));
        Assert.Equal((false, level == 2), (StageSelection.level2, StageSelection.level3));
        Assert.StartsWith(scene, Looks(Do($"send GameMaster {button}\nwait 0.1\nlook"))[0]);
    }

    [Fact]
    public void Home_asks_before_going_back_to_Menu()
    {
        // openAreYouSure only shows the confirm panel; no hides it, and yes loads Menu.
        var looks = Looks(Level("send Home openAreYouSure\nlook\nsend Home no\nlook\nsend Home yes\nwait 0.1\nlook"));
        Assert.Contains("\nAreYouSure\n", looks[0]);
        Assert.DoesNotContain("AreYouSure", looks[1]);
        Assert.StartsWith("Menu", looks[2]);
    }
}
