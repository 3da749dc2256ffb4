/*
 * Runs phone-style cheats: pressing F9 asks for a number of up to 12 characters, and a matching
 * number calls its Scripts method at once. OnTick then reapplies the lasting cheats on every
 * frame, reading static flags on Scripts that those calls change, so a flag's effect shows from
 * the next frame on. The two handlers share no other state.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

namespace Phone_Cheats
{
    /// <summary>
    /// The script the game loads. F9 opens the dial pad, and the number typed runs its cheat. Each frame applies the
    /// cheats' flags to the player and to the peds and vehicles within 50 m.
    /// </summary>
    public class Phone : Script
    {
        public Phone()
        {
            // Subscribing in the constructor makes both handlers live as soon as the script is
            // created, with no other setup step.
            KeyDown += OnKeyDown;
            Tick += OnTick;
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Any other key returns before the prompt, so the cheats can only be reached through
            // F9.
            if (e.KeyCode != Keys.F9)
            {
                return;
            }
            Ped player = Game.Player.Character;
            // Computed before the prompt for every dial, even for cheats that ignore it: a player
            // at the origin facing (1, 0, 0) gives (5, 0, 0).
            Vector3 ahead = player.Position + player.ForwardVector * 5f;
            // "1999" and a word spelt on the phone keypad. An unknown number or a cancelled input does nothing.
            switch (Game.GetUserInput(12))
            {
                // The longest numbers have 12 digits, which matches the input limit passed to
                // GetUserInput.
                case "19997842433": Scripts.CommitSuicide(); break;
                case "199974466": Scripts.SpawnVehicle(VehicleHash.Rhino, ahead); break;
                case "199949372": Scripts.SpawnVehicle(VehicleHash.Hydra, ahead); break;
                case "199925225688": Scripts.Blackout(); break;
                case "199946667825": Scripts.infinitehealth(); break;
                case "1999432584": Scripts.maxhealth(); break;
                case "199927667": Scripts.maxarmor(); break;
                case "1999662677": Scripts.NeverWanted(); break;
                case "19992666": Scripts.blowupcar(); break;
                case "199978669": Scripts.SetWeather(Weather.ExtraSunny); break;
                case "19997246": Scripts.SetWeather(Weather.Raining); break;
                case "19997669": Scripts.SetWeather(Weather.Snowing); break;
                case "199927299": Scripts.CrazyPeds(); break;
                case "1999756937": Scripts.SlowerTime(); break;
                case "1999359227": Scripts.FlyingCars(); break;
                case "199966639": Scripts.Money(); break;
                case "199944678227": Scripts.InvisibleCars(); break;
                case "1999428363": Scripts.AllPedsHateYou(); break;
                case "19997468": Scripts.PedsFightEachOther(); break;
                case "199976237243": Scripts.Aggressive(); break;
                case "19994867": Scripts.GiveAllWeapons(); break;
            }
        }

        void OnTick(object sender, EventArgs e)
        {
            Ped player = Game.Player.Character;
            // The push is repeated every frame, so its effect adds up while the flag stays on, and
            // a player on foot is skipped.
            if (Scripts.flyingcars && player.IsInVehicle())
            {
                player.CurrentVehicle.ApplyForce(new Vector3(0f, 0f, 1f));
            }
            foreach (Vehicle vehicle in World.GetNearbyVehicles(player, 50f))
            {
                // Visibility is assigned every frame, not only on change, so turning the flag off
                // shows the vehicles within 50 m again on the next tick, while farther ones keep
                // their state.
                vehicle.IsVisible = !Scripts.invisiblecars;
            }
            foreach (Ped ped in World.GetNearbyPeds(player, 50f))
            {
                // Peds already fighting any target are left alone, so their fights are not
                // redirected.
                if (Scripts.allpedshateyou && !ped.IsInCombat)
                {
                    ped.Task.FightAgainst(player);
                }
                // Without the HasWeapon check the pistol would be given again on every frame.
                if (Scripts.crazypedsformejustme && !ped.Weapons.HasWeapon(WeaponHash.Pistol))
                {
                    ped.Weapons.Give(WeaponHash.Pistol, 100, true, true);
                }
                // Only peds in a vehicle get the aggressiveness native, once per driver per frame
                // while the flag is on.
                if (Scripts.aggressive && ped.IsInVehicle())
                {
                    Function.Call(Hash.SET_DRIVER_AGGRESSIVENESS, ped, 1f);
                }
            }
            // Sent on every frame with the flag's current value, false as well as true, not only
            // when the flag changes.
            Function.Call(Hash.SET_RIOT_MODE_ENABLED, Scripts.pedsfighteachother);
        }
    }
}
