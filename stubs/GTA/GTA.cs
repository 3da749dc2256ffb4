// Stand-in for ScriptHookVDotNet's v2 scripting API (GTA, GTA.Math, GTA.Native) and the game behind it, which can't
// be had here. It holds the game's state as plain objects that the mod's calls change, records each native call, and
// has only the members that the mod calls, plus the state and the event raising that the host (the game's part) uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GTA.Math;

namespace GTA
{
    public enum Weather { Clear, ExtraSunny, Raining, Snowing }

    public enum VehicleHash { Blista, Rhino, Hydra }

    public enum WeaponHash
    {
        AdvancedRifle, APPistol, AssaultRifle, AssaultShotgun, AssaultSMG, Bat, BullpupRifle, BullpupShotgun, BZGas,
        CarbineRifle, CombatMG, CombatPDW, CombatPistol, Crowbar, Dagger, FireExtinguisher, Firework, GolfClub, Grenade,
        GrenadeLauncher, GrenadeLauncherSmoke, Gusenberg, Hammer, Hatchet, HeavyPistol, HeavyShotgun, HeavySniper,
        HomingLauncher, Knife, KnuckleDuster, MarksmanPistol, MarksmanRifle, MG, MicroSMG, Minigun, Molotov, Musket,
        Nightstick, PetrolCan, Pistol, Pistol50, ProximityMine, PumpShotgun, Railgun, RPG, SawnOffShotgun, SMG,
        SmokeGrenade, SniperRifle, Snowball, SNSPistol, SpecialCarbine, StickyBomb, StunGun, VintagePistol
    }

    public abstract class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;

        public static void Wait(int ms) { Thread.Sleep(ms); }

        // The game's part: the host runs a frame and hands on the player's key presses.
        public void RaiseTick() { Tick?.Invoke(this, EventArgs.Empty); }
        public void RaiseKeyDown(Keys key) { KeyDown?.Invoke(this, new KeyEventArgs(key)); }
    }

    public static class Game
    {
        public static Player Player;
        public static float TimeScale = 1f;
        // What the player types into the next text input; null when the player cancels it.
        public static string UserInput;

        public static string GetUserInput(int maxLength)
        {
            return UserInput?.Substring(0, System.Math.Min(maxLength, UserInput.Length));
        }
    }

    public class Player
    {
        public Ped Character;
        public int Money; // the character's account balance, not the cash that the ped carries
    }

    public class Entity
    {
        public virtual Vector3 Position { get; set; }
        public int Health = 100;
        public bool IsVisible = true, IsPersistent = true;

        // The stand-in's physics: a frame's push moves the entity by it.
        public void ApplyForce(Vector3 direction) { Position += direction; }
        public void MarkAsNoLongerNeeded() { IsPersistent = false; }
    }

    public class Vehicle : Entity
    {
        public VehicleHash Model;

        public void Explode() { Health = 0; }
    }

    public class Ped : Entity
    {
        public int Armor;
        public bool IsBulletProof, IsCollisionProof, IsExplosionProof, IsFireProof, IsMeleeProof;
        public Vector3 ForwardVector = new Vector3(0f, 1f, 0f);
        public Vehicle CurrentVehicle;
        public Ped CombatTarget;
        public readonly WeaponCollection Weapons = new WeaponCollection();

        public override Vector3 Position
        {
            get { return CurrentVehicle?.Position ?? base.Position; }
            set { base.Position = value; }
        }
        public bool IsInCombat => CombatTarget != null;
        public Tasks Task => new Tasks(this);

        public bool IsInVehicle() { return CurrentVehicle != null; }
        public void Kill() { Health = 0; }
    }

    public class Tasks
    {
        readonly Ped ped;

        public Tasks(Ped ped) { this.ped = ped; }

        public void FightAgainst(Ped target) { ped.CombatTarget = target; }
    }

    public class WeaponCollection
    {
        public readonly Dictionary<WeaponHash, int> Ammo = new Dictionary<WeaponHash, int>();

        public bool HasWeapon(WeaponHash hash) { return Ammo.ContainsKey(hash); }
        public void Give(WeaponHash hash, int ammoCount, bool equipNow, bool isAmmoLoaded) { Ammo[hash] = ammoCount; }
    }

    public static class World
    {
        public static readonly List<Ped> Peds = new List<Ped>();
        public static readonly List<Vehicle> Vehicles = new List<Vehicle>();
        public static Weather Weather;
        public static bool Blackout;

        public static void SetBlackout(bool enable) { Blackout = enable; }

        public static Vehicle CreateVehicle(VehicleHash model, Vector3 position)
        {
            var vehicle = new Vehicle { Model = model, Position = position, Health = 1000 };
            Vehicles.Add(vehicle);
            return vehicle;
        }

        public static Ped[] GetNearbyPeds(Ped ped, float radius)
        {
            return Peds.Where(p => p != ped && p.Position.DistanceTo(ped.Position) <= radius).ToArray();
        }

        public static Vehicle[] GetNearbyVehicles(Ped ped, float radius)
        {
            return Vehicles.Where(v => v.Position.DistanceTo(ped.Position) <= radius).ToArray();
        }
    }
}

namespace GTA.Math
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.X * f, a.Y * f, a.Z * f); }
        public float DistanceTo(Vector3 p)
        {
            return (float)System.Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y) + (Z - p.Z) * (Z - p.Z));
        }
        public override string ToString() { return $"({X:0.#}, {Y:0.#}, {Z:0.#})"; }
    }
}

namespace GTA.Native
{
    public enum Hash
    {
        _SET_TEXT_COMPONENT_FORMAT, ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, _DISPLAY_HELP_TEXT_FROM_STRING_LABEL,
        SET_PLAYER_INVINCIBLE, SET_MAX_WANTED_LEVEL, SET_DRIVER_AGGRESSIVENESS, SET_RIOT_MODE_ENABLED
    }

    public static class Function
    {
        // Each native call in order, with its arguments: what the host prints and the tests read.
        public static readonly List<KeyValuePair<Hash, object[]>> Calls = new List<KeyValuePair<Hash, object[]>>();

        public static void Call(Hash hash, params object[] arguments)
        {
            Calls.Add(new KeyValuePair<Hash, object[]>(hash, arguments));
        }
    }
}
