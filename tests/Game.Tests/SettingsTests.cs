/*
 * Checks that the sound and music settings take effect, survive a restart and show on screen,
 * along with the hole and frame-rate overlays. Output captures what a block of play writes to the
 * console, where tagged sound and analytics lines appear. It restores the previous writer in a
 * finally block, so an exception inside the play still leaves the console as it was.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SettingsTests
{
    private static string Output(Action play)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    [Fact]
    public void SoundOffIsKeptAndSilencesEffectsAndExplosions()
    {
        MainController main = GameTest.Start(new SavegameData { Money = 1000 });
        // With 1000 money the POWER row can be bought, which logs the Upgrade sound.
        Assert.Contains("[sound] Upgrade", Output(() => Player.Tap("POWER")));
        Assert.Contains("[sound] ExplosionSmall", Output(() => Player.Wait(5)));

        Player.Tap("Sound");

        Assert.False(DataManager.Instance.SettingData.Sound);
        Assert.False(main.GameController.SettingEnableSound);
        string played = Output(() =>
        {
            Player.Tap("POWER");
            Player.Wait(5);
        });
        Assert.DoesNotContain("[sound]", played);
        // Analytics still log with sound off. This second purchase takes POWER to level 3.
        Assert.Contains("[analytics] upgrade_power level=3", played);

        GameTest.Restart();
        Assert.Contains("Sound/Disable: SOUND OFF", Player.ReadScreen());
        Assert.DoesNotContain("[sound]", Output(() => Player.Wait(5)));
    }

    [Fact]
    public void TheMusicIsMutedWhileTheMusicSettingIsOff()
    {
        MainController main = GameTest.Start();
        AudioSource music = (AudioSource)typeof(AudioController).GetField("MusicSource", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main.AudioController);
        Assert.True(music.loop);
        Assert.False(music.mute);

        Player.Tap("Music");
        Assert.True(music.mute);
        Assert.Contains("Music/Disable: MUSIC OFF", Player.ReadScreen());
        Player.Tap("Music");
        Assert.False(music.mute);
    }

    [Fact]
    public void TheOverlaysShowHolesAndFrameRate()
    {
        GameTest.Start();
        Player.Wait(60);
        string screen = Player.ReadScreen();
        Assert.Matches(@"\d+ Holes , \d+ Live\n Time: 00:01:00", screen);
        // 16.7 ms is 1000 ms divided by 60 frames.
        Assert.Contains("16.7 ms (60 fps)", screen);
    }
}
