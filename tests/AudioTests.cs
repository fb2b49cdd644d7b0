/*
 * Checks the audio manager end to end. A GameObject gets two named one-second clips (60 samples at
 * 60 Hz), and after the first frame the "Level" background plays. Sounds then start and stop by
 * name, and an unknown name changes nothing. The background keeps playing across frames until
 * isBreakBackground is set; after that, a stop holds.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AudioTests
{
    [Fact]
    public void Sounds_play_and_stop_by_name_and_the_background_loops_until_broken()
    {
        Engine.Reset();
        AudioManager.isBreakBackground = false;
        var sounds = new[] { "Level", "Jump" }.Select(n => new Sound { name = n, clip = AudioClip.Create(n, 60, 1, 60, false) }).ToArray();
        var go = new GameObject("AudioManager");
        go.SetActive(false);
        // The object is inactive while the private sounds array is set by reflection. The
        // component therefore starts up only at SetActive(true), with its sounds already in place.
        typeof(AudioManager).GetField("sounds", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go.AddComponent<AudioManager>(), sounds);
        go.SetActive(true);
        Engine.Frame();
        Assert.True(sounds[0].isPlay());

        AudioManager.instance.PlaySound("Jump");
        Assert.True(sounds[1].isPlay());
        AudioManager.instance.StopSound("Jump");
        AudioManager.instance.PlaySound("Nothing");
        Assert.False(sounds[1].isPlay());

        for (int i = 0; i < 90; i++) Engine.Frame();
        Assert.True(sounds[0].isPlay());

        AudioManager.isBreakBackground = true;
        AudioManager.instance.StopSound("Level");
        for (int i = 0; i < 90; i++) Engine.Frame();
        Assert.False(sounds[0].isPlay());
        // The flag is static and outlives this test, so it is put back for the tests that follow.
        AudioManager.isBreakBackground = false;
    }
}
