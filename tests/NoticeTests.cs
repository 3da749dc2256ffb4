/*
 * Calls Scripts cheats directly, with no dial pad or frame, to check the notice each one shows and
 * what happens when the beep file cannot be found. Both tests depend on the working directory: the
 * test output folder normally, or a new empty temporary folder that leaves the beep missing.
 */
using System;
using System.IO;
using System.Linq;
using GTA;
using GTA.Native;
using Phone_Cheats;
using Xunit;

public class NoticeTests
{
    public NoticeTests()
    {
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        Host.Load();
    }

    [Fact]
    public void ShowsTheNoticeThroughTheThreeTextNativesInOrderAndReturnsOnceTheBeepHasPlayed()
    {
        Scripts.maxhealth();
        Assert.Equal(new[] { Hash._SET_TEXT_COMPONENT_FORMAT, Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME,
            Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL }, Function.Calls.Select(c => c.Key).ToArray());
        // The flattened arguments, in call order, are the format label, the notice text and the
        // four display arguments.
        Assert.Equal(new object[] { "STRING", "Cheat Activated", 0, 0, 0, -1 }, Function.Calls.SelectMany(c => c.Value).ToArray());
        Assert.Equal(200, Game.Player.Character.Health);
    }

    [Fact]
    public void WithTheBeepMissingTheExceptionReachesTheCheatAfterItsChange()
    {
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        Assert.ThrowsAny<IOException>(() => Scripts.maxarmor());
        // The armor is already 200 when the exception arrives, so this cheat makes its change
        // before the beep.
        Assert.Equal(200, Game.Player.Character.Armor);
        Assert.ThrowsAny<IOException>(() => Scripts.PedsFightEachOther());
        // The riot flag is still false after the throw.
        Assert.False(Scripts.pedsfighteachother);
    }
}
