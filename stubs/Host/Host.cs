// Stand-in for the game's part (Grand Theft Auto V with ScriptHookVDotNet loading the mod), which can't be had here.
// It builds a small world, creates the mod's script as the script loader does, and reads lines from standard input:
// a number is dialled (F9, then the text input answers with the line); "enter" and "exit" put the player into the
// nearest vehicle and out of it. After each line it runs a frame and prints the native calls and the state.
using System;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

public static class Host
{
    public static Script Load()
    {
        Function.Calls.Clear();
        World.Peds.Clear();
        World.Vehicles.Clear();
        World.Weather = Weather.Clear;
        World.Blackout = false;
        Game.TimeScale = 1f;
        Game.Player = new Player { Character = new Ped() };
        World.Peds.Add(Game.Player.Character);
        World.CreateVehicle(VehicleHash.Blista, new Vector3(3f, 0f, 0f));
        World.Peds.Add(new Ped { Position = new Vector3(0f, 10f, 0f) });
        World.Peds.Add(new Ped { CurrentVehicle = World.CreateVehicle(VehicleHash.Blista, new Vector3(-20f, 0f, 0f)) });
        World.Peds.Add(new Ped { CurrentVehicle = World.CreateVehicle(VehicleHash.Blista, new Vector3(300f, 0f, 0f)) });
        Type script = typeof(Phone_Cheats.Scripts).Assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(Script)));
        return (Script)Activator.CreateInstance(script);
    }

    public static void Dial(Script script, string number)
    {
        Game.UserInput = number;
        script.RaiseKeyDown(Keys.F9);
    }

    public static string Describe()
    {
        string Of(Entity e) => $"{e.Position} health {e.Health}{(e.IsVisible ? "" : " hidden")}";
        Ped player = Game.Player.Character;
        return $"world: weather {World.Weather}, blackout {World.Blackout}, time scale {Game.TimeScale}\n" +
            $"player: {Of(player)} armor {player.Armor} money {Game.Player.Money} weapons {player.Weapons.Ammo.Count}" +
            $" proof {player.IsBulletProof}/{player.IsCollisionProof}/{player.IsExplosionProof}/{player.IsFireProof}" +
            $"/{player.IsMeleeProof}" + (player.IsInVehicle() ? $" in vehicle {World.Vehicles.IndexOf(player.CurrentVehicle)}" : "") +
            string.Concat(World.Vehicles.Select((v, i) => $"\nvehicle {i} {v.Model}: {Of(v)}{(v.IsPersistent ? "" : " released")}")) +
            string.Concat(World.Peds.Skip(1).Select((p, i) => $"\nped {i}: {Of(p)} weapons {p.Weapons.Ammo.Count}" +
                (p.IsInCombat ? " fighting the player" : "")));
    }

    static void Main()
    {
        Script script = Load();
        Ped player = Game.Player.Character;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Function.Calls.Clear();
            if (line == "enter")
            {
                player.CurrentVehicle = World.Vehicles.OrderBy(v => v.Position.DistanceTo(player.Position)).First();
            }
            else if (line == "exit")
            {
                player.Position = player.Position;
                player.CurrentVehicle = null;
            }
            else
            {
                Dial(script, line);
            }
            script.RaiseTick();
            Console.WriteLine($"> {line}");
            foreach (var call in Function.Calls)
            {
                Console.WriteLine($"native {call.Key}({string.Join(", ", call.Value)})");
            }
            Console.WriteLine(Describe());
        }
    }
}
