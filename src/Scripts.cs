/*
 * Cheat actions for a GTA V script, each run once per call to change the player, the world or a
 * static toggle flag, most then showing "Cheat Activated" or "Cheat Deactivated" through
 * textboxTop. textboxTop also plays a beep from a wav file and waits until it ends, so every cheat
 * that calls it holds its script for the sound's length. Toggle cheats keep their state only in
 * static bools, so the next call inverts what this class last set, not what the game currently
 * shows. Several public flags are only flipped and announced here; being public, other code can
 * read them.
 */
using System.Timers;
using System.Media;
using GTA;
using GTA.Math;
using GTA.Native;
using NAudio.Wave;

namespace Phone_Cheats
{
    /// <summary>
    /// All cheat functions are stored in this static class.
    /// </summary>
    public static class Scripts
    {
        /// <summary>
        /// Toggle states for the cheats
        /// </summary>
        static bool blackout = false;
        /// <summary>
        /// Private toggles for cheats whose effect this class applies itself when flipping them.
        /// </summary>
        static bool infinitehealthb = false;
        static bool neverwantedb = false;
        static bool crazypeds = false;
        /// <summary>
        /// More Booelans
        /// </summary>
        public static bool crazypedsformejustme = false;
        /// <summary>
        /// Public toggles; the methods below only flip these and show the notice, so the flag is
        /// all that changes here.
        /// </summary>
        public static bool slowertime = false;
        public static bool flyingcars = false;
        public static bool invisiblecars = false;
        public static bool allpedshateyou = false;
        public static bool aggressive = false;
        public static bool pedsfighteachother = false;

        /// <summary>
        /// Shows text as a help message, then plays the beep and returns only once playback has
        /// stopped.
        /// </summary>
        private static void textboxTop(string text)
        {
            Function.Call(Hash._SET_TEXT_COMPONENT_FORMAT, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL, 0, 0, 0, -1);

            // Relative path, so it resolves against the process working directory, not this
            // assembly's location.
            string wavpath = @".\scripts\Phone Cheats Files\INFO_BEEP_LEFT.wav";
            using (var wf = new NAudio.Wave.WaveFileReader(wavpath))
            using (WaveChannel32 volumeStream = new NAudio.Wave.WaveChannel32(wf))
            {
                // With padding on, WaveChannel32 keeps returning silence after the file ends,
                // PlaybackState never reaches Stopped and the wait loop below would never exit.
                volumeStream.PadWithZeroes = false;

                using (var player = new NAudio.Wave.DirectSoundOut())
                {
                    player.Init(volumeStream);
                    player.Play();
                    // Script.Wait yields to the game every 20 ms, so the game keeps running while
                    // this script waits for the sound to finish.
                    while (player.PlaybackState != PlaybackState.Stopped)
                    {
                        GTA.Script.Wait(20);
                    }
                    player.Stop();
                }
            }
        }// textboxTop

        public static void CommitSuicide()
        {
            Game.Player.Character.Kill();
            // The player is killed before the notice, so the message appears over the death.
            textboxTop("Cheat Activated");
        }

        public static void SpawnVehicle(VehicleHash vehiclename, Vector3 pos)
        {
            // Spawns at the exact position given; the caller chooses where, so a point inside the
            // player or a wall is not adjusted here.
            var car = World.CreateVehicle(vehiclename, pos);
            textboxTop("Cheat Activated");
            // Hands the vehicle back to the game so it can be cleaned up like traffic once it is
            // out of use; the notice's beep runs before this.
            car.MarkAsNoLongerNeeded();
        }

        public static void Blackout()
        {
            // The else-if covers every case the first branch does not, so each call alternates
            // between on and off.
            if (blackout == false)
            {
                blackout = true;
                World.SetBlackout(true);
                textboxTop("Cheat Activated");
            }
            else if (blackout == true)
            {
                blackout = false;
                World.SetBlackout(false);
                textboxTop("Cheat Deactivated");
            }
        }

        public static void infinitehealth()
        {
            if (infinitehealthb == false)
            {
                infinitehealthb = true;
                // Five damage proofs plus the native invincible flag are set together, and the off
                // branch clears all six, so the player is not left partly protected.
                Game.Player.Character.IsBulletProof = true;
                Game.Player.Character.IsCollisionProof = true;
                Game.Player.Character.IsExplosionProof = true;
                Game.Player.Character.IsFireProof = true;
                Game.Player.Character.IsMeleeProof = true;
                Function.Call(Hash.SET_PLAYER_INVINCIBLE, Game.Player, true);
                textboxTop("Cheat Activated");
            }
            else if (infinitehealthb == true)
            {
                infinitehealthb = false;
                Game.Player.Character.IsBulletProof = false;
                Game.Player.Character.IsCollisionProof = false;
                Game.Player.Character.IsExplosionProof = false;
                Game.Player.Character.IsFireProof = false;
                Game.Player.Character.IsMeleeProof = false;
                Function.Call(Hash.SET_PLAYER_INVINCIBLE, Game.Player, false);
                textboxTop("Cheat Deactivated");
            }
        }

        public static void maxhealth()
        {
            // 200 health/armor
            Game.Player.Character.Health = 200;
            textboxTop("Cheat Activated");
        }

        public static void maxarmor()
        {
            // Like maxhealth, sets 200 outright instead of adding.
            Game.Player.Character.Armor = 200;
            textboxTop("Cheat Activated");
        }

        public static void NeverWanted()
        {
            if (neverwantedb == false)
            {
                neverwantedb = true;
                // A cap of 0 keeps the player from gaining any wanted stars while the flag is on.
                Function.Call(Hash.SET_MAX_WANTED_LEVEL, 0);
                textboxTop("Cheat Activated");
            }
            else if (neverwantedb == true)
            {
                neverwantedb = false;
                // Turning the cheat off sets the cap to 5, regardless of what the cap was before
                // it was turned on.
                Function.Call(Hash.SET_MAX_WANTED_LEVEL, 5);
                textboxTop("Cheat Deactivated");
            }
        }

        public static void blowupcar()
        {
            // Outside a vehicle nothing happens and no notice or beep is shown.
            if (Game.Player.Character.IsInVehicle())
            {
                Game.Player.Character.CurrentVehicle.Explode();
                textboxTop("Cheat Activated");
            }
        }

        public static void SetWeather(Weather weather)
        {
            World.Weather = weather;
            textboxTop("Cheat Activated");
        }

        public static void CrazyPeds()
        {
            // Flips the public crazypedsformejustme flag, not the private crazypeds field.
            if (crazypedsformejustme == false)
            {
                crazypedsformejustme = true;
                textboxTop("Cheat Activated");
            }
            else if (crazypedsformejustme == true)
            {
                crazypedsformejustme = false;
                textboxTop("Cheat Deactivated");
            }
        }

        public static void SlowerTime()
        {
            if (slowertime == false)
            {
                slowertime = true;
                // 0.2 runs the game at a fifth of normal speed: one real second passes as 0.2 game
                // seconds.
                Game.TimeScale = 0.2f;
                textboxTop("Cheat Activated");
            }
            else if (slowertime == true)
            {
                slowertime = false;
                // Turning off restores 1, normal speed, rather than any scale set before the
                // cheat.
                Game.TimeScale = 1f;
                textboxTop("Cheat Deactivated");
            }
        }

        /// <summary>
        /// Only the public flag and the notice change here; no vehicle is touched.
        /// </summary>
        public static void FlyingCars()
        {
            if (flyingcars == false)
            {
                flyingcars = true;
                textboxTop("Cheat Activated");
            }
            else if (flyingcars == true)
            {
                flyingcars = false;
                textboxTop("Cheat Deactivated");
            }
        }

        public static void Money()
        {
            //adds 250k
            Game.Player.Money += 250000;
            textboxTop("Cheat Activated");
        }

        /// <summary>
        /// Same pattern as FlyingCars: only the public flag and the notice change.
        /// </summary>
        public static void InvisibleCars()
        {

            if (invisiblecars == false)
            {
                invisiblecars = true;
                textboxTop("Cheat Activated");
            }
            else if (invisiblecars == true)
            {
                invisiblecars = false;
                textboxTop("Cheat Deactivated");
            }
        }

        /// <summary>
        /// Only the public flag and the notice change; no ped is given orders here.
        /// </summary>
        public static void AllPedsHateYou()
        {
            // Make All Peds attack you
            if (allpedshateyou == false)
            {
                allpedshateyou = true;
                textboxTop("Cheat Activated");
            }
            else if (allpedshateyou == true)
            {
                allpedshateyou = false;
                textboxTop("Cheat Deactivated");
            }
        }

        public static void PedsFightEachOther()
        {
            if (pedsfighteachother == false)
            {
                // The notice comes before the flip here, and textboxTop waits for the beep, so the
                // flag changes only after the sound ends.
                textboxTop("Cheat Activated");
                pedsfighteachother = true;
            }
            else if (pedsfighteachother == true)
            {
                textboxTop("Cheat Deactivated");
                pedsfighteachother = false;
            }
        }

        public static void Aggressive()
        {
            if (aggressive == false)
            {
                // As in PedsFightEachOther, the flag flips only after the beep has finished.
                textboxTop("Cheat Activated");
                aggressive = true;
            }
            else if (aggressive == true)
            {
                textboxTop("Cheat Deactivated");
                aggressive = false;
            }
        }
        //giving yourself all weapons
        public static void GiveAllWeapons()
        {
            // The notice and its beep run first, so the weapons arrive only after the sound ends.
            textboxTop("Cheat Activated");
            // Each call gives 9999 ammo; passing false for equipNow leaves the weapon in hand
            // unchanged.
            Game.Player.Character.Weapons.Give(WeaponHash.AdvancedRifle, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.APPistol, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.AssaultRifle, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.AssaultShotgun, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.AssaultSMG, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Bat, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.BullpupRifle, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.BullpupShotgun, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.BZGas, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.CarbineRifle, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.CombatMG, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.CombatPDW, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.CombatPistol, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Crowbar, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Dagger, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.FireExtinguisher, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Firework, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.GolfClub, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Grenade, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.GrenadeLauncher, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.GrenadeLauncherSmoke, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Gusenberg, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Hammer, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Hatchet, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.HeavyPistol, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.HeavyShotgun, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.HeavySniper, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.HomingLauncher, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Knife, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.KnuckleDuster, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.MarksmanPistol, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.MarksmanRifle, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.MG, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.MicroSMG, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Minigun, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Molotov, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Musket, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Nightstick, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.PetrolCan, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Pistol, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Pistol50, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.ProximityMine, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.PumpShotgun, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Railgun, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.RPG, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.SawnOffShotgun, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.SMG, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.SmokeGrenade, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.SniperRifle, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.Snowball, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.SNSPistol, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.SpecialCarbine, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.StickyBomb, 9999, false, true);
            Game.Player.Character.Weapons.Give(WeaponHash.StunGun, 9999, false, true);
            // Not a toggle: calling again gives the same weapons and ammo again.
            Game.Player.Character.Weapons.Give(WeaponHash.VintagePistol, 9999, false, true);
        }//give all weapons

    }//clas scripts
}//namespace //class
