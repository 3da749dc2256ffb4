/*
 * Drives each cheat end to end through the host. The constructor loads a fresh world and script.
 * Dial clears the native log, presses F9 with the number, runs one frame and reads the notice text
 * out of the logged natives. The assertions then check the world's state or the arguments of the
 * latest call to a given native.
 */
using System;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;

// Each cheat as a player reaches it: the host's world, the number dialled through F9, then a frame. World.Peds holds
// the player, a ped on foot 10 m away, a ped driving a car 20 m away and a ped driving a car 300 m away.
public class CheatTests
{
    /// <summary>
    /// The script that Host.Load created; tests raise its Tick directly to run extra frames without
    /// dialling.
    /// </summary>
    readonly Script phone;
    readonly Ped player;

    public CheatTests()
    {
        // Notices read a file relative to the working directory, as NoticeTests shows by switching
        // to an empty folder, so the test output folder is set before anything is dialled.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        phone = Host.Load();
        player = Game.Player.Character;
    }

    // Dials the number, runs a frame, and returns the notice shown, if any.
    string Dial(string number)
    {
        // Clearing first means the notice lookup and LastNative see only this dial and its frame.
        Function.Calls.Clear();
        Host.Dial(phone, number);
        phone.RaiseTick();
        // The first text-component call carries the notice as its first argument. With no such
        // call, FirstOrDefault gives a default pair whose Value is null, so the method returns
        // null.
        return (string)Function.Calls.FirstOrDefault(c => c.Key == Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME).Value?[0];
    }

    /// <summary>
    /// Last throws when the native was never called, which fails the test instead of comparing
    /// against nothing.
    /// </summary>
    object[] LastNative(Hash hash) => Function.Calls.Last(c => c.Key == hash).Value;

    [Fact]
    public void SuicideKillsThePlayer()
    {
        Assert.Equal("Cheat Activated", Dial("19997842433"));
        Assert.Equal(0, player.Health);
    }

    [Theory]
    [InlineData("199974466", VehicleHash.Rhino)]
    [InlineData("199949372", VehicleHash.Hydra)]
    public void VehicleSpawnsFiveMetresInFrontOfThePlayerAndIsReleased(string number, VehicleHash model)
    {
        // Facing +X makes the expected point easy to read: (0, 0, 0) + (1, 0, 0) × 5 = (5, 0, 0).
        player.ForwardVector = new Vector3(1f, 0f, 0f);
        Assert.Equal("Cheat Activated", Dial(number));
        // Load creates three vehicles, so the spawned one is the fourth and last in the list.
        Vehicle car = World.Vehicles.Last();
        Assert.Equal(model, car.Model);
        Assert.Equal("(5, 0, 0)", car.Position.ToString());
        Assert.False(car.IsPersistent);
    }

    [Fact]
    public void BlackoutTogglesOnAndOff()
    {
        Assert.Equal("Cheat Activated", Dial("199925225688"));
        Assert.True(World.Blackout);
        Assert.Equal("Cheat Deactivated", Dial("199925225688"));
        Assert.False(World.Blackout);
    }

    [Fact]
    public void ImmortalTogglesEveryProofAndInvincibility()
    {
        foreach (bool on in new[] { true, false })
        {
            Assert.Equal(on ? "Cheat Activated" : "Cheat Deactivated", Dial("199946667825"));
            Assert.All(new[] { player.IsBulletProof, player.IsCollisionProof, player.IsExplosionProof,
                player.IsFireProof, player.IsMeleeProof }, proof => Assert.Equal(on, proof));
            // The first argument is the Player object, not its ped, and the second is the state.
            Assert.Equal(new object[] { Game.Player, on }, LastNative(Hash.SET_PLAYER_INVINCIBLE));
        }
    }

    [Fact]
    public void HealthSetsTwoHundred()
    {
        Dial("1999432584");
        Assert.Equal(200, player.Health);
    }

    [Fact]
    public void ArmorSetsTwoHundred()
    {
        Dial("199927667");
        Assert.Equal(200, player.Armor);
    }

    [Fact]
    public void NoCopsSetsTheMaximumWantedLevelToZeroThenBackToFive()
    {
        Assert.Equal("Cheat Activated", Dial("1999662677"));
        Assert.Equal(new object[] { 0 }, LastNative(Hash.SET_MAX_WANTED_LEVEL));
        Assert.Equal("Cheat Deactivated", Dial("1999662677"));
        Assert.Equal(new object[] { 5 }, LastNative(Hash.SET_MAX_WANTED_LEVEL));
    }

    [Fact]
    public void BoomExplodesOnlyThePlayersVehicle()
    {
        // Puts the player into the car at (3, 0, 0). The two cars driven by peds must keep their
        // spawn health of 1000.
        player.CurrentVehicle = World.Vehicles[0];
        Assert.Equal("Cheat Activated", Dial("19992666"));
        Assert.Equal(new[] { 0, 1000, 1000 }, World.Vehicles.Select(v => v.Health).ToArray());
    }

    [Fact]
    public void WeatherNumbersSetTheirWeather()
    {
        Dial("199978669");
        Assert.Equal(Weather.ExtraSunny, World.Weather);
        Dial("19997246");
        Assert.Equal(Weather.Raining, World.Weather);
        Dial("19997669");
        Assert.Equal(Weather.Snowing, World.Weather);
    }

    [Fact]
    public void CrazyArmsThePedsWithin50MetresWhileOn()
    {
        Assert.Equal("Cheat Activated", Dial("199927299"));
        // Order is player, ped at 10 m, driver at 20 m, driver at 300 m. The player is left out of
        // the nearby query and the far driver is beyond 50 m, which gives false, true, true,
        // false.
        Assert.Equal(new[] { false, true, true, false }, World.Peds.Select(p => p.Weapons.HasWeapon(WeaponHash.Pistol)).ToArray());
        Assert.Equal("Cheat Deactivated", Dial("199927299"));
        // Taking ped 1's weapons away and running another frame shows that no pistol is handed out
        // once the flag is off.
        World.Peds[1].Weapons.Ammo.Clear();
        phone.RaiseTick();
        Assert.False(World.Peds[1].Weapons.HasWeapon(WeaponHash.Pistol));
    }

    [Fact]
    public void SlowerSetsOneFifthSpeedThenNormal()
    {
        Assert.Equal("Cheat Activated", Dial("1999756937"));
        Assert.Equal(0.2f, Game.TimeScale);
        Assert.Equal("Cheat Deactivated", Dial("1999756937"));
        Assert.Equal(1f, Game.TimeScale);
    }

    [Fact]
    public void FlyCarLiftsOnlyTheVehicleThePlayerIsInWhileOn()
    {
        Assert.Equal("Cheat Activated", Dial("1999359227"));
        // The dial's own frame runs while the player is on foot, so nothing rises yet.
        Assert.All(World.Vehicles, v => Assert.Equal(0f, v.Position.Z));
        player.CurrentVehicle = World.Vehicles[0];
        phone.RaiseTick();
        phone.RaiseTick();
        // Two frames with a push of 1 in Z lift vehicle 0, the player's car, to Z = 2. The other
        // cars stay at 0.
        Assert.Equal(new[] { 2f, 0f, 0f }, World.Vehicles.Select(v => v.Position.Z).ToArray());
        Assert.Equal("Cheat Deactivated", Dial("1999359227"));
        // The frame after deactivating adds no more lift, so Z stays at 2.
        Assert.Equal(2f, World.Vehicles[0].Position.Z);
    }

    [Fact]
    public void MoneyAdds250000()
    {
        Game.Player.Money = 1;
        Dial("199966639");
        // Starting from 1 shows the amount is added, not assigned: 1 + 250000 = 250001.
        Assert.Equal(250001, Game.Player.Money);
    }

    [Fact]
    public void GhostCarHidesTheVehiclesWithin50MetresWhileOn()
    {
        Assert.Equal("Cheat Activated", Dial("199944678227"));
        // Vehicles 0 (3 m) and 1 (20 m) are within 50 m and hidden, while vehicle 2 at 300 m stays
        // visible.
        Assert.Equal(new[] { false, false, true }, World.Vehicles.Select(v => v.IsVisible).ToArray());
        Assert.Equal("Cheat Deactivated", Dial("199944678227"));
        Assert.All(World.Vehicles, v => Assert.True(v.IsVisible));
    }

    [Fact]
    public void HateMeSetsThePedsWithin50MetresThatAreNotFightingOnThePlayerWhileOn()
    {
        // Gives ped 1 an existing fight so the test can show that a busy ped keeps its target.
        World.Peds[1].CombatTarget = World.Peds[3];
        Assert.Equal("Cheat Activated", Dial("1999428363"));
        // The player has no target, ped 1 keeps ped 3, ped 2 at 20 m is sent after the player, and
        // ped 3 is beyond 50 m.
        Assert.Equal(new[] { null, World.Peds[3], player, null }, World.Peds.Select(p => p.CombatTarget).ToArray());
        Assert.Equal("Cheat Deactivated", Dial("1999428363"));
        // With the flag off, a cleared target and a new frame must not start another fight.
        World.Peds[2].CombatTarget = null;
        phone.RaiseTick();
        Assert.Null(World.Peds[2].CombatTarget);
    }

    [Fact]
    public void RiotEnablesRiotModeThenDisablesIt()
    {
        Assert.Equal("Cheat Activated", Dial("19997468"));
        Assert.Equal(new object[] { true }, LastNative(Hash.SET_RIOT_MODE_ENABLED));
        Assert.Equal("Cheat Deactivated", Dial("19997468"));
        Assert.Equal(new object[] { false }, LastNative(Hash.SET_RIOT_MODE_ENABLED));
    }

    [Fact]
    public void RoadRageMakesTheDriversWithin50MetresAggressiveWhileOn()
    {
        Assert.Equal("Cheat Activated", Dial("199976237243"));
        // Ped 3 also drives, but at 300 m, so the flattened arguments are exactly ped 2 and 1.
        Assert.Equal(new object[] { World.Peds[2], 1f },
            Function.Calls.Where(c => c.Key == Hash.SET_DRIVER_AGGRESSIVENESS).SelectMany(c => c.Value).ToArray());
        Assert.Equal("Cheat Deactivated", Dial("199976237243"));
        // The frame after deactivating logs no aggressiveness call at all.
        Assert.DoesNotContain(Function.Calls, c => c.Key == Hash.SET_DRIVER_AGGRESSIVENESS);
    }

    [Fact]
    public void GunsGivesEveryWeaponWith9999Rounds()
    {
        Dial("19994867");
        // WeaponHash has 55 members and the player started with none, so every weapon type was
        // given.
        Assert.Equal(55, player.Weapons.Ammo.Count);
        Assert.All(player.Weapons.Ammo.Values, ammo => Assert.Equal(9999, ammo));
    }

    [Fact]
    public void UnknownNumberCancelledInputAndBoomOnFootChangeNothing()
    {
        // The snapshot covers the world, player, vehicles and peds, so any change a frame makes
        // would show.
        string before = Host.Describe();
        // A number with no matching case, a cancelled prompt and the explode cheat while on foot:
        // each must show no notice and leave the state unchanged.
        foreach (string input in new[] { "1999", null, "19992666" })
        {
            Assert.Null(Dial(input));
            Assert.Equal(before, Host.Describe());
        }
    }
}
