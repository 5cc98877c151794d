/*
 * Builds a main menu with two sound sources, a music source, the SoundDetector and the settings
 * menu with its on and off flag objects. The constructor steps once, so the first run has already
 * stored Sound and Music as 1 before each test.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : EngineTest
{
    AudioSource[] src;
    AudioSource music;
    GameObject[] snd, mus;
    SettingMenuManager menu;

    public SettingsTests()
    {
        var root = Obj("Main Menu");
        src = new[] { Obj("Gun", root).AddComponent<AudioSource>(), Obj("Click", root).AddComponent<AudioSource>() };
        music = Obj("Music", root).AddComponent<AudioSource>();
        Add<SoundDetector>(root, ("audioSources", src), ("music", music));
        snd = new[] { Obj("SoundOff", root), Obj("SoundOn", root) };
        mus = new[] { Obj("MusicOff", root), Obj("MusicOn", root) };
        menu = Add<SettingMenuManager>(Obj("Settings", root), ("soundOnOffFlags", snd), ("musicOnOffFlags", mus));
        root.SetActive(true);
        Engine.Step();
    }

    /// <summary>
    /// Order: mute of the two sound sources, music mute, then the active state of SoundOff,
    /// SoundOn, MusicOff and MusicOn.
    /// </summary>
    bool[] State() => new[] { src[0].mute, src[1].mute, music.mute, snd[0].activeSelf, snd[1].activeSelf, mus[0].activeSelf, mus[1].activeSelf };

    [Fact]
    public void FirstRunIsOnAndTheSoundButtonMutesEverySourceThenUndoes()
    {
        Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("Music") });
        var on = new[] { false, false, false, false, true, false, true };
        Assert.Equal(on, State());
        // The sound button mutes both listed sources but not the music and swaps the sound flags.
        // A second press returns to the starting state.
        menu.SoundButtonClicked();
        Assert.Equal(new[] { true, true, false, true, false, false, true }, State());
        menu.SoundButtonClicked();
        Assert.Equal(on, State());
        Assert.DoesNotContain("Error:", log.ToString());
    }

    [Fact]
    public void TheMusicButtonMutesTheMusicOnly()
    {
        // The music button mutes only the music, swaps the music flags and stores Music as 0.
        menu.MusicButtonClikced();
        Assert.Equal(new[] { false, false, true, false, true, true, false }, State());
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
    }
}
