/*
 * Holds fixed, per-class tables of skill definitions and hands them out by character class. It
 * also has a copier for single entries. Six static read-only lists are built once from object
 * initializers when the class is first used. GetByClass picks one of them with a switch on
 * MirClass and returns that same shared list on every call, or a fresh empty list for any other
 * class value. Clone builds a separate ClientMagic from an existing one, so a caller can take a
 * catalog entry and fill in per-character values such as Level, Key or Experience without touching
 * the shared table entry.
 */
using System.Collections.Generic;
using Shared;

namespace Client.MirScenes.Dialogs
{
    /// <summary>
    /// Class-keyed catalog of every skill each character class can have.
    /// </summary>
    internal static class MagicCatalog
    {
        /// <summary>
        /// Warrior table. Like the other five lists, its entries are in ascending Level1 order (7,
        /// 15, 22, 26 … 60). In every entry, Level2 and Level3 sit 3 and 6 above Level1; Slaying,
        /// for example, has 15, 18, 21. Here Need2 and Need3 are always two and three times Need1,
        /// as in Slaying's 200, 400, 600 or ImmortalSkin's 6400, 12800, 19200. No entry sets Level,
        /// Key, Experience, IsTempSpell or CastTime, so those keep ClientMagic's defaults until a
        /// clone is filled in. Range is 0 everywhere except Entrapment and Massacre, which use 9.
        /// </summary>
        private static readonly IReadOnlyList<ClientMagic> Warrior = new List<ClientMagic>
        {
            new ClientMagic { Name = "Fencing", Spell = Spell.Fencing, Icon = 2, Level1 = 7, Level2 = 10, Level3 = 13, Need1 = 100, Need2 = 200, Need3 = 300, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Slaying", Spell = Spell.Slaying, Icon = 6, Level1 = 15, Level2 = 18, Level3 = 21, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Thrusting", Spell = Spell.Thrusting, Icon = 11, Level1 = 22, Level2 = 25, Level3 = 28, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "HalfMoon", Spell = Spell.HalfMoon, Icon = 24, Level1 = 26, Level2 = 29, Level3 = 32, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 3, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Fortitude", Spell = Spell.Fortitude, Icon = 168, Level1 = 28, Level2 = 31, Level3 = 34, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "ShoulderDash", Spell = Spell.ShoulderDash, Icon = 26, Level1 = 30, Level2 = 33, Level3 = 36, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 4, LevelCost = 4, Delay = 2500, Range = 0 },
            new ClientMagic { Name = "TwinDrakeBlade", Spell = Spell.TwinDrakeBlade, Icon = 37, Level1 = 31, Level2 = 34, Level3 = 37, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 10, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Entrapment", Spell = Spell.Entrapment, Icon = 46, Level1 = 32, Level2 = 35, Level3 = 38, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 15, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "HellFireSlash", Spell = Spell.HellFireSlash, Icon = 149, Level1 = 33, Level2 = 36, Level3 = 39, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 20, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "IceThrustSlash", Spell = Spell.IceThrustSlash, Icon = 150, Level1 = 34, Level2 = 37, Level3 = 40, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 20, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "FlamingSword", Spell = Spell.FlamingSword, Icon = 25, Level1 = 35, Level2 = 38, Level3 = 41, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 20, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "LionRoar", Spell = Spell.LionRoar, Icon = 42, Level1 = 36, Level2 = 39, Level3 = 42, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 14, LevelCost = 4, Delay = 0, Range = 0 },
            new ClientMagic { Name = "CrossHalfMoon", Spell = Spell.CrossHalfMoon, Icon = 33, Level1 = 37, Level2 = 40, Level3 = 43, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 6, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "BladeAvalanche", Spell = Spell.BladeAvalanche, Icon = 71, Level1 = 38, Level2 = 41, Level3 = 44, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 14, LevelCost = 4, Delay = 0, Range = 0 },
            new ClientMagic { Name = "ProtectionField", Spell = Spell.ProtectionField, Icon = 50, Level1 = 39, Level2 = 42, Level3 = 45, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 23, LevelCost = 6, Delay = 0, Range = 0 },
            new ClientMagic { Name = "BladeStorm", Spell = Spell.BladeStorm, Icon = 148, Level1 = 40, Level2 = 43, Level3 = 46, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 30, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Rage", Spell = Spell.Rage, Icon = 49, Level1 = 44, Level2 = 47, Level3 = 50, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 20, LevelCost = 5, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Fury", Spell = Spell.Fury, Icon = 76, Level1 = 45, Level2 = 48, Level3 = 51, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 10, LevelCost = 4, Delay = 300000, Range = 0 },
            new ClientMagic { Name = "CounterAttack", Spell = Spell.CounterAttack, Icon = 72, Level1 = 47, Level2 = 50, Level3 = 53, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 12, LevelCost = 4, Delay = 24000, Range = 0 },
            new ClientMagic { Name = "BattleCry", Spell = Spell.BattleCry, Icon = 42, Level1 = 48, Level2 = 51, Level3 = 54, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 22, LevelCost = 10, Delay = 0, Range = 0 },
            new ClientMagic { Name = "SliceNDice", Spell = Spell.SliceNDice, Icon = 142, Level1 = 49, Level2 = 52, Level3 = 55, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 30, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "SlashingBurst", Spell = Spell.SlashingBurst, Icon = 55, Level1 = 50, Level2 = 53, Level3 = 56, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 40, LevelCost = 20, Delay = 14000, Range = 0 },
            new ClientMagic { Name = "Berserker", Spell = Spell.Berserker, Icon = 147, Level1 = 53, Level2 = 56, Level3 = 59, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 10, LevelCost = 4, Delay = 380000, Range = 0 },
            new ClientMagic { Name = "Massacre", Spell = Spell.Massacre, Icon = 146, Level1 = 55, Level2 = 58, Level3 = 61, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 100, LevelCost = 60, Delay = 0, Range = 9 },
            new ClientMagic { Name = "ImmortalSkin", Spell = Spell.ImmortalSkin, Icon = 80, Level1 = 60, Level2 = 63, Level3 = 66, Need1 = 6400, Need2 = 12800, Need3 = 19200, BaseCost = 10, LevelCost = 4, Delay = 380000, Range = 0 },
        };

        /// <summary>
        /// Wizard table, ordered by Level1 from FireBall at 7 to Tempest at 65. The +3/+6 spacing
        /// of Level2 and Level3 holds here too, but the Need values do not always keep the 1:2:3
        /// ratio. Blink stores Need1 200, Need2 400 and Need3 800, while its neighbour Teleport
        /// stores 200, 400, 600. Any code that works out Need2 or Need3 from Need1 instead of
        /// reading the stored fields would get 600 rather than 800 for Blink's third tier. In this
        /// list Delay is 0 for every entry, and Range takes only the values 0 and 9.
        /// </summary>
        private static readonly IReadOnlyList<ClientMagic> Wizard = new List<ClientMagic>
        {
            new ClientMagic { Name = "FireBall", Spell = Spell.FireBall, Icon = 0, Level1 = 7, Level2 = 10, Level3 = 13, Need1 = 100, Need2 = 200, Need3 = 300, BaseCost = 3, LevelCost = 2, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Brainstorm", Spell = Spell.Brainstorm, Icon = 151, Level1 = 11, Level2 = 14, Level3 = 17, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 1, LevelCost = 1, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Repulsion", Spell = Spell.Repulsion, Icon = 7, Level1 = 12, Level2 = 15, Level3 = 18, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 2, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "ElectricShock", Spell = Spell.ElectricShock, Icon = 19, Level1 = 13, Level2 = 16, Level3 = 19, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 3, LevelCost = 1, Delay = 0, Range = 9 },
            new ClientMagic { Name = "GreatFireBall", Spell = Spell.GreatFireBall, Icon = 4, Level1 = 15, Level2 = 18, Level3 = 21, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 5, LevelCost = 1, Delay = 0, Range = 9 },
            new ClientMagic { Name = "HellFire", Spell = Spell.HellFire, Icon = 8, Level1 = 16, Level2 = 19, Level3 = 22, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 10, LevelCost = 3, Delay = 0, Range = 0 },
            new ClientMagic { Name = "ThunderBolt", Spell = Spell.ThunderBolt, Icon = 10, Level1 = 17, Level2 = 20, Level3 = 23, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 9, LevelCost = 2, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Teleport", Spell = Spell.Teleport, Icon = 20, Level1 = 18, Level2 = 21, Level3 = 24, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 10, LevelCost = 3, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Blink", Spell = Spell.Blink, Icon = 164, Level1 = 19, Level2 = 22, Level3 = 25, Need1 = 200, Need2 = 400, Need3 = 800, BaseCost = 10, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "FireBang", Spell = Spell.FireBang, Icon = 22, Level1 = 22, Level2 = 25, Level3 = 28, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 14, LevelCost = 4, Delay = 0, Range = 9 },
            new ClientMagic { Name = "FireWall", Spell = Spell.FireWall, Icon = 21, Level1 = 24, Level2 = 27, Level3 = 30, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 30, LevelCost = 5, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Lightning", Spell = Spell.Lightning, Icon = 9, Level1 = 26, Level2 = 29, Level3 = 32, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 38, LevelCost = 7, Delay = 0, Range = 0 },
            new ClientMagic { Name = "FrostCrunch", Spell = Spell.FrostCrunch, Icon = 38, Level1 = 28, Level2 = 31, Level3 = 34, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 15, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "ThunderStorm", Spell = Spell.ThunderStorm, Icon = 23, Level1 = 30, Level2 = 33, Level3 = 36, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 29, LevelCost = 9, Delay = 0, Range = 0 },
            new ClientMagic { Name = "MagicShield", Spell = Spell.MagicShield, Icon = 30, Level1 = 31, Level2 = 34, Level3 = 37, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 35, LevelCost = 5, Delay = 0, Range = 0 },
            new ClientMagic { Name = "TurnUndead", Spell = Spell.TurnUndead, Icon = 31, Level1 = 32, Level2 = 35, Level3 = 38, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 52, LevelCost = 13, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Vampirism", Spell = Spell.Vampirism, Icon = 47, Level1 = 33, Level2 = 36, Level3 = 39, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 26, LevelCost = 13, Delay = 0, Range = 9 },
            new ClientMagic { Name = "IceStorm", Spell = Spell.IceStorm, Icon = 32, Level1 = 35, Level2 = 38, Level3 = 41, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 33, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "DragonTornado", Spell = Spell.DragonTornado, Icon = 171, Level1 = 36, Level2 = 39, Level3 = 42, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 35, LevelCost = 5, Delay = 0, Range = 9 },
            new ClientMagic { Name = "FlameDisruptor", Spell = Spell.FlameDisruptor, Icon = 34, Level1 = 38, Level2 = 41, Level3 = 44, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 28, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Mirroring", Spell = Spell.Mirroring, Icon = 41, Level1 = 41, Level2 = 44, Level3 = 47, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 21, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "FlameField", Spell = Spell.FlameField, Icon = 44, Level1 = 42, Level2 = 45, Level3 = 48, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 45, LevelCost = 8, Delay = 0, Range = 9 },
            new ClientMagic { Name = "FireBounce", Spell = Spell.FireBounce, Icon = 161, Level1 = 43, Level2 = 46, Level3 = 49, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 20, LevelCost = 5, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Blizzard", Spell = Spell.Blizzard, Icon = 51, Level1 = 44, Level2 = 47, Level3 = 50, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 70, LevelCost = 15, Delay = 0, Range = 9 },
            new ClientMagic { Name = "MagicBooster", Spell = Spell.MagicBooster, Icon = 73, Level1 = 47, Level2 = 50, Level3 = 53, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 150, LevelCost = 15, Delay = 0, Range = 0 },
            new ClientMagic { Name = "MeteorShower", Spell = Spell.MeteorShower, Icon = 162, Level1 = 48, Level2 = 51, Level3 = 54, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 28, LevelCost = 10, Delay = 0, Range = 9 },
            new ClientMagic { Name = "MeteorStrike", Spell = Spell.MeteorStrike, Icon = 52, Level1 = 49, Level2 = 52, Level3 = 55, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 125, LevelCost = 20, Delay = 0, Range = 9 },
            new ClientMagic { Name = "IceThrust", Spell = Spell.IceThrust, Icon = 56, Level1 = 53, Level2 = 56, Level3 = 59, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 100, LevelCost = 20, Delay = 0, Range = 0 },
            new ClientMagic { Name = "ChainLightning", Spell = Spell.ChainLightning, Icon = 156, Level1 = 55, Level2 = 58, Level3 = 61, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 100, LevelCost = 35, Delay = 0, Range = 9 },
            new ClientMagic { Name = "StormEscape", Spell = Spell.StormEscape, Icon = 163, Level1 = 60, Level2 = 63, Level3 = 66, Need1 = 6400, Need2 = 12800, Need3 = 19200, BaseCost = 65, LevelCost = 8, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Tempest", Spell = Spell.Tempest, Icon = 170, Level1 = 65, Level2 = 68, Level3 = 71, Need1 = 6400, Need2 = 12800, Need3 = 19200, BaseCost = 120, LevelCost = 20, Delay = 0, Range = 9 },
        };

        /// <summary>
        /// Taoist table, ordered by Level1 from Healing at 7 to SoulSiphon at 60. Each entry keeps
        /// the 1:2:3 Need ratio; Healing's 100, 200, 300 and SoulSiphon's 6400, 12800, 19200 are
        /// the two ends. Delay is 0 on every entry except PoisonCloud, which carries 18000. Range
        /// is again only 0 or 9. Cost pairs are not unique across entries: SummonShinsu and the
        /// entry named UltimateEnchancer both store BaseCost 112 and LevelCost 16. So a lookup must
        /// go by Spell or Name, never by cost values.
        /// </summary>
        private static readonly IReadOnlyList<ClientMagic> Taoist = new List<ClientMagic>
        {
            new ClientMagic { Name = "Healing", Spell = Spell.Healing, Icon = 1, Level1 = 7, Level2 = 10, Level3 = 13, Need1 = 100, Need2 = 200, Need3 = 300, BaseCost = 3, LevelCost = 2, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SpiritSword", Spell = Spell.SpiritSword, Icon = 3, Level1 = 9, Level2 = 12, Level3 = 15, Need1 = 100, Need2 = 200, Need3 = 300, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Poisoning", Spell = Spell.Poisoning, Icon = 5, Level1 = 14, Level2 = 17, Level3 = 20, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 6, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SoulFireBall", Spell = Spell.SoulFireBall, Icon = 12, Level1 = 18, Level2 = 21, Level3 = 24, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 9, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SummonSkeleton", Spell = Spell.SummonSkeleton, Icon = 16, Level1 = 19, Level2 = 22, Level3 = 25, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 48, LevelCost = 16, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Hiding", Spell = Spell.Hiding, Icon = 17, Level1 = 20, Level2 = 23, Level3 = 26, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 3, LevelCost = 3, Delay = 0, Range = 0 },
            new ClientMagic { Name = "MassHiding", Spell = Spell.MassHiding, Icon = 18, Level1 = 21, Level2 = 24, Level3 = 27, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 6, LevelCost = 6, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SoulShield", Spell = Spell.SoulShield, Icon = 13, Level1 = 22, Level2 = 25, Level3 = 28, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 6, LevelCost = 6, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Revelation", Spell = Spell.Revelation, Icon = 27, Level1 = 23, Level2 = 26, Level3 = 29, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 4, LevelCost = 4, Delay = 0, Range = 9 },
            new ClientMagic { Name = "BlessedArmour", Spell = Spell.BlessedArmour, Icon = 14, Level1 = 25, Level2 = 28, Level3 = 31, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 6, LevelCost = 6, Delay = 0, Range = 9 },
            new ClientMagic { Name = "EnergyRepulsor", Spell = Spell.EnergyRepulsor, Icon = 36, Level1 = 27, Level2 = 30, Level3 = 33, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 2, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "TrapHexagon", Spell = Spell.TrapHexagon, Icon = 15, Level1 = 28, Level2 = 31, Level3 = 34, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 21, LevelCost = 9, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Purification", Spell = Spell.Purification, Icon = 39, Level1 = 30, Level2 = 33, Level3 = 36, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 14, LevelCost = 2, Delay = 0, Range = 9 },
            new ClientMagic { Name = "MassHealing", Spell = Spell.MassHealing, Icon = 28, Level1 = 31, Level2 = 34, Level3 = 37, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 28, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Hallucination", Spell = Spell.Hallucination, Icon = 48, Level1 = 32, Level2 = 35, Level3 = 38, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 66, LevelCost = 30, Delay = 0, Range = 9 },
            new ClientMagic { Name = "UltimateEnchancer", Spell = Spell.UltimateEnhancer, Icon = 35, Level1 = 33, Level2 = 36, Level3 = 39, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 112, LevelCost = 16, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SummonShinsu", Spell = Spell.SummonShinsu, Icon = 29, Level1 = 35, Level2 = 38, Level3 = 41, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 112, LevelCost = 16, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Reincarnation", Spell = Spell.Reincarnation, Icon = 53, Level1 = 37, Level2 = 40, Level3 = 43, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 200, LevelCost = 40, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SummonHolyDeva", Spell = Spell.SummonHolyDeva, Icon = 40, Level1 = 38, Level2 = 41, Level3 = 44, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 116, LevelCost = 16, Delay = 0, Range = 0 },
            new ClientMagic { Name = "HealingCircle", Spell = Spell.HealingCircle, Icon = 82, Level1 = 39, Level2 = 42, Level3 = 45, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 84, LevelCost = 27, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Curse", Spell = Spell.Curse, Icon = 45, Level1 = 40, Level2 = 43, Level3 = 46, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 51, LevelCost = 9, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Plague", Spell = Spell.Plague, Icon = 74, Level1 = 42, Level2 = 45, Level3 = 48, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 60, LevelCost = 15, Delay = 0, Range = 9 },
            new ClientMagic { Name = "PoisonCloud", Spell = Spell.PoisonCloud, Icon = 54, Level1 = 43, Level2 = 46, Level3 = 49, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 90, LevelCost = 15, Delay = 18000, Range = 9 },
            new ClientMagic { Name = "PetEnhancer", Spell = Spell.PetEnhancer, Icon = 78, Level1 = 45, Level2 = 48, Level3 = 51, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 30, LevelCost = 40, Delay = 0, Range = 0 },
            new ClientMagic { Name = "EnergyShield", Spell = Spell.EnergyShield, Icon = 57, Level1 = 48, Level2 = 51, Level3 = 54, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 50, LevelCost = 20, Delay = 0, Range = 9 },
            new ClientMagic { Name = "TaoExplosion", Spell = Spell.TaoExplosion, Icon = 152, Level1 = 49, Level2 = 52, Level3 = 55, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 50, LevelCost = 20, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SoulSiphon", Spell = Spell.SoulSiphon, Icon = 153, Level1 = 60, Level2 = 63, Level3 = 66, Need1 = 6400, Need2 = 12800, Need3 = 19200, BaseCost = 100, LevelCost = 20, Delay = 0, Range = 9 },
        };

        /// <summary>
        /// Assassin table, ordered by Level1 from FatalSword at 7 to BloodLust at 60. FatalSword,
        /// MPEater, VampiricTouch and Hemorrhage store BaseCost and LevelCost of 0. Five entries
        /// carry a nonzero Delay: FlashDash 200, Trap 60000, SwiftFeet 210000, and MoonMist and
        /// CatTongue 20000 each. Need1 cannot be worked out from Level1 across classes. SwiftFeet
        /// has Level1 40 with Need1 800, while the entries at Level1 40 in the Warrior, Taoist,
        /// Archer and Monk tables store 1600. So callers must read the stored value.
        /// </summary>
        private static readonly IReadOnlyList<ClientMagic> Assassin = new List<ClientMagic>
        {
            new ClientMagic { Name = "FatalSword", Spell = Spell.FatalSword, Icon = 58, Level1 = 7, Level2 = 10, Level3 = 13, Need1 = 100, Need2 = 200, Need3 = 300, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "DoubleSlash", Spell = Spell.DoubleSlash, Icon = 59, Level1 = 15, Level2 = 18, Level3 = 21, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 2, LevelCost = 1, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Haste", Spell = Spell.Haste, Icon = 60, Level1 = 20, Level2 = 23, Level3 = 26, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 3, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "FlashDash", Spell = Spell.FlashDash, Icon = 61, Level1 = 25, Level2 = 28, Level3 = 31, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 12, LevelCost = 2, Delay = 200, Range = 0 },
            new ClientMagic { Name = "LightBody", Spell = Spell.LightBody, Icon = 68, Level1 = 27, Level2 = 30, Level3 = 33, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 11, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "HeavenlySword", Spell = Spell.HeavenlySword, Icon = 62, Level1 = 30, Level2 = 33, Level3 = 36, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 13, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "FireBurst", Spell = Spell.FireBurst, Icon = 63, Level1 = 31, Level2 = 34, Level3 = 37, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 10, LevelCost = 1, Delay = 0, Range = 0 },
            new ClientMagic { Name = "DragonFury", Spell = Spell.DragonFury, Icon = 154, Level1 = 32, Level2 = 35, Level3 = 38, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 30, LevelCost = 10, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Trap", Spell = Spell.Trap, Icon = 64, Level1 = 33, Level2 = 36, Level3 = 39, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 14, LevelCost = 2, Delay = 60000, Range = 9 },
            new ClientMagic { Name = "PoisonSword", Spell = Spell.PoisonSword, Icon = 69, Level1 = 34, Level2 = 37, Level3 = 40, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 42, LevelCost = 9, Delay = 0, Range = 0 },
            new ClientMagic { Name = "DragonClaw", Spell = Spell.DragonClaw, Icon = 138, Level1 = 35, Level2 = 38, Level3 = 41, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 30, LevelCost = 10, Delay = 0, Range = 9 },
            new ClientMagic { Name = "MoonLight", Spell = Spell.MoonLight, Icon = 65, Level1 = 36, Level2 = 39, Level3 = 42, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 36, LevelCost = 3, Delay = 0, Range = 0 },
            new ClientMagic { Name = "MPEater", Spell = Spell.MPEater, Icon = 66, Level1 = 38, Level2 = 41, Level3 = 44, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "ShadowStep", Spell = Spell.ShadowStep, Icon = 134, Level1 = 39, Level2 = 42, Level3 = 45, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 20, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SwiftFeet", Spell = Spell.SwiftFeet, Icon = 67, Level1 = 40, Level2 = 43, Level3 = 46, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 17, LevelCost = 5, Delay = 210000, Range = 0 },
            new ClientMagic { Name = "VampiricTouch", Spell = Spell.VampiricTouch, Icon = 155, Level1 = 42, Level2 = 45, Level3 = 48, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "DarkBody", Spell = Spell.DarkBody, Icon = 70, Level1 = 46, Level2 = 49, Level3 = 52, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 40, LevelCost = 7, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Hemorrhage", Spell = Spell.Hemorrhage, Icon = 75, Level1 = 47, Level2 = 50, Level3 = 53, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "MoonMist", Spell = Spell.MoonMist, Icon = 83, Level1 = 48, Level2 = 51, Level3 = 54, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 30, LevelCost = 5, Delay = 20000, Range = 9 },
            new ClientMagic { Name = "CrescentSlash", Spell = Spell.CrescentSlash, Icon = 43, Level1 = 50, Level2 = 53, Level3 = 56, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 19, LevelCost = 5, Delay = 0, Range = 0 },
            new ClientMagic { Name = "CatTongue", Spell = Spell.CatTongue, Icon = 79, Level1 = 55, Level2 = 58, Level3 = 61, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 30, LevelCost = 5, Delay = 20000, Range = 9 },
            new ClientMagic { Name = "BloodLust", Spell = Spell.Bloodlust, Icon = 139, Level1 = 60, Level2 = 63, Level3 = 66, Need1 = 6400, Need2 = 12800, Need3 = 19200, BaseCost = 23, LevelCost = 6, Delay = 0, Range = 0 },
        };

        /// <summary>
        /// Archer table, ordered by Level1 from Focus at 7 to Portal at 65. BackStep, with 2500, is
        /// the only entry here whose Delay is not 0. Icon values are not a unique key: Stonetrap
        /// and BindingShot both store Icon 97, just as LionRoar and BattleCry both store 42 in the
        /// Warrior table. Anything that needs to tell entries apart should use Spell, not Icon.
        /// Range in this list is 0 or 9, and the Need values keep the 1:2:3 ratio, from Focus's
        /// 100, 200, 300 up to Portal's 6400, 12800, 19200.
        /// </summary>
        private static readonly IReadOnlyList<ClientMagic> Archer = new List<ClientMagic>
        {
            new ClientMagic { Name = "Focus", Spell = Spell.Focus, Icon = 88, Level1 = 7, Level2 = 10, Level3 = 13, Need1 = 100, Need2 = 200, Need3 = 300, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "StraightShot", Spell = Spell.StraightShot, Icon = 89, Level1 = 9, Level2 = 12, Level3 = 15, Need1 = 100, Need2 = 200, Need3 = 300, BaseCost = 3, LevelCost = 2, Delay = 0, Range = 9 },
            new ClientMagic { Name = "MentalState", Spell = Spell.MentalState, Icon = 81, Level1 = 11, Level2 = 14, Level3 = 17, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 1, LevelCost = 1, Delay = 0, Range = 0 },
            new ClientMagic { Name = "DoubleShot", Spell = Spell.DoubleShot, Icon = 90, Level1 = 14, Level2 = 17, Level3 = 20, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 3, LevelCost = 2, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Meditation", Spell = Spell.Meditation, Icon = 93, Level1 = 19, Level2 = 22, Level3 = 25, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 8, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "ElementalShot", Spell = Spell.ElementalShot, Icon = 94, Level1 = 20, Level2 = 23, Level3 = 26, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 8, LevelCost = 2, Delay = 0, Range = 9 },
            new ClientMagic { Name = "ExplosiveTrap", Spell = Spell.ExplosiveTrap, Icon = 91, Level1 = 22, Level2 = 25, Level3 = 28, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 20, LevelCost = 6, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Concentration", Spell = Spell.Concentration, Icon = 96, Level1 = 23, Level2 = 26, Level3 = 29, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 8, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "VampireShot", Spell = Spell.VampireShot, Icon = 100, Level1 = 26, Level2 = 29, Level3 = 32, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 12, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SummonVampire", Spell = Spell.SummonVampire, Icon = 99, Level1 = 28, Level2 = 31, Level3 = 34, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 40, LevelCost = 20, Delay = 0, Range = 9 },
            new ClientMagic { Name = "BackStep", Spell = Spell.BackStep, Icon = 95, Level1 = 30, Level2 = 33, Level3 = 36, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 12, LevelCost = 2, Delay = 2500, Range = 0 },
            new ClientMagic { Name = "DelayedExplosion", Spell = Spell.DelayedExplosion, Icon = 92, Level1 = 31, Level2 = 34, Level3 = 37, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 8, LevelCost = 2, Delay = 0, Range = 9 },
            new ClientMagic { Name = "ElementalBarrier", Spell = Spell.ElementalBarrier, Icon = 98, Level1 = 33, Level2 = 36, Level3 = 39, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 10, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "BindingShot", Spell = Spell.BindingShot, Icon = 97, Level1 = 35, Level2 = 38, Level3 = 41, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 7, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "NapalmShot", Spell = Spell.NapalmShot, Icon = 105, Level1 = 36, Level2 = 39, Level3 = 42, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 40, LevelCost = 10, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SummonToad", Spell = Spell.SummonToad, Icon = 101, Level1 = 37, Level2 = 40, Level3 = 43, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 40, LevelCost = 20, Delay = 0, Range = 9 },
            new ClientMagic { Name = "FrostShot", Spell = Spell.FrostShot, Icon = 141, Level1 = 38, Level2 = 41, Level3 = 44, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 15, LevelCost = 6, Delay = 0, Range = 9 },
            new ClientMagic { Name = "PoisonShot", Spell = Spell.PoisonShot, Icon = 102, Level1 = 40, Level2 = 43, Level3 = 46, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 15, LevelCost = 6, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Stonetrap", Spell = Spell.Stonetrap, Icon = 97, Level1 = 41, Level2 = 44, Level3 = 47, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 28, LevelCost = 6, Delay = 0, Range = 9 },
            new ClientMagic { Name = "CrippleShot", Spell = Spell.CrippleShot, Icon = 103, Level1 = 43, Level2 = 46, Level3 = 49, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 15, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SummonSnakes", Spell = Spell.SummonSnakes, Icon = 104, Level1 = 46, Level2 = 49, Level3 = 52, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 40, LevelCost = 20, Delay = 0, Range = 9 },
            new ClientMagic { Name = "OneWithNature", Spell = Spell.OneWithNature, Icon = 106, Level1 = 50, Level2 = 53, Level3 = 56, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 80, LevelCost = 15, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SummonBear", Spell = Spell.SummonBear, Icon = 143, Level1 = 53, Level2 = 56, Level3 = 59, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 10, LevelCost = 5, Delay = 0, Range = 9 },
            new ClientMagic { Name = "MatterConflux", Spell = Spell.MatterConflux, Icon = 144, Level1 = 55, Level2 = 58, Level3 = 61, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 50, LevelCost = 15, Delay = 0, Range = 0 },
            new ClientMagic { Name = "DragonShot", Spell = Spell.DragonShot, Icon = 145, Level1 = 57, Level2 = 60, Level3 = 63, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 40, LevelCost = 210, Delay = 0, Range = 9 },
            new ClientMagic { Name = "FrenzyFlash", Spell = Spell.FrenzyFlash, Icon = 140, Level1 = 60, Level2 = 63, Level3 = 66, Need1 = 6400, Need2 = 12800, Need3 = 19200, BaseCost = 50, LevelCost = 15, Delay = 0, Range = 0 },
            new ClientMagic { Name = "BlazingShot", Spell = Spell.BlazingShot, Icon = 157, Level1 = 63, Level2 = 66, Level3 = 69, Need1 = 6400, Need2 = 12800, Need3 = 19200, BaseCost = 80, LevelCost = 20, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Portal", Spell = Spell.Portal, Icon = 165, Level1 = 65, Level2 = 68, Level3 = 71, Need1 = 6400, Need2 = 12800, Need3 = 19200, BaseCost = 65, LevelCost = 8, Delay = 0, Range = 9 },
        };

        /// <summary>
        /// Monk table, ordered by Level1 from Qigong at 7 to Nirvana at 60. Nirvana stores Range 3,
        /// the only Range in the whole catalog that is neither 0 nor 9. Code that assumes only
        /// those two values must allow for it. Celerity, with 1800, is the only Monk entry with a
        /// nonzero Delay. Qigong, ZenFlow, Punish and Exploit store zero for both BaseCost and
        /// LevelCost. The catalog only stores these cost numbers and never combines them into a
        /// final cost itself.
        /// </summary>
        private static readonly IReadOnlyList<ClientMagic> Monk = new List<ClientMagic>
        {
            new ClientMagic { Name = "Qigong", Spell = Spell.Qigong, Icon = 112, Level1 = 7, Level2 = 10, Level3 = 13, Need1 = 100, Need2 = 200, Need3 = 300, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "ZenFlow", Spell = Spell.ZenFlow, Icon = 158, Level1 = 9, Level2 = 12, Level3 = 15, Need1 = 100, Need2 = 200, Need3 = 300, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Punish", Spell = Spell.Punish, Icon = 114, Level1 = 15, Level2 = 18, Level3 = 21, Need1 = 200, Need2 = 400, Need3 = 600, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Celerity", Spell = Spell.Celerity, Icon = 131, Level1 = 20, Level2 = 23, Level3 = 26, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 3, LevelCost = 2, Delay = 1800, Range = 0 },
            new ClientMagic { Name = "TrigramPalm", Spell = Spell.TrigramPalm, Icon = 120, Level1 = 25, Level2 = 28, Level3 = 31, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 38, LevelCost = 7, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SpiritPalm", Spell = Spell.SpiritPalm, Icon = 118, Level1 = 27, Level2 = 30, Level3 = 33, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 30, LevelCost = 5, Delay = 0, Range = 0 },
            new ClientMagic { Name = "SpiritSurge", Spell = Spell.SpiritSurge, Icon = 169, Level1 = 28, Level2 = 31, Level3 = 34, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 10, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "AgniTouch", Spell = Spell.AgniTouch, Icon = 128, Level1 = 29, Level2 = 32, Level3 = 35, Need1 = 400, Need2 = 800, Need3 = 1200, BaseCost = 18, LevelCost = 5, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Stronghold", Spell = Spell.Stronghold, Icon = 132, Level1 = 30, Level2 = 33, Level3 = 36, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 23, LevelCost = 6, Delay = 0, Range = 0 },
            new ClientMagic { Name = "DharmaStrike", Spell = Spell.DharmaStrike, Icon = 117, Level1 = 32, Level2 = 35, Level3 = 38, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 10, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Repeal", Spell = Spell.Repeal, Icon = 124, Level1 = 33, Level2 = 36, Level3 = 39, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 2, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "SacredBell", Spell = Spell.SacredBell, Icon = 113, Level1 = 35, Level2 = 38, Level3 = 41, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 35, LevelCost = 5, Delay = 0, Range = 0 },
            new ClientMagic { Name = "Exploit", Spell = Spell.Exploit, Icon = 115, Level1 = 38, Level2 = 41, Level3 = 44, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 0, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "ZenShift", Spell = Spell.ZenShift, Icon = 135, Level1 = 39, Level2 = 42, Level3 = 45, Need1 = 800, Need2 = 1600, Need3 = 2400, BaseCost = 10, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SpiritStrength", Spell = Spell.SpiritStrength, Icon = 133, Level1 = 40, Level2 = 43, Level3 = 46, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 20, LevelCost = 5, Delay = 0, Range = 0 },
            new ClientMagic { Name = "VajraStrike", Spell = Spell.VajraStrike, Icon = 119, Level1 = 41, Level2 = 44, Level3 = 47, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 10, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "MaelstromPulse", Spell = Spell.MaelstromPulse, Icon = 129, Level1 = 43, Level2 = 46, Level3 = 49, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 40, LevelCost = 10, Delay = 0, Range = 9 },
            new ClientMagic { Name = "SpiritVortex", Spell = Spell.SpiritVortex, Icon = 136, Level1 = 47, Level2 = 50, Level3 = 53, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 15, LevelCost = 3, Delay = 0, Range = 9 },
            new ClientMagic { Name = "IndraSmash", Spell = Spell.IndraSmash, Icon = 137, Level1 = 49, Level2 = 52, Level3 = 55, Need1 = 1600, Need2 = 3200, Need3 = 4800, BaseCost = 30, LevelCost = 0, Delay = 0, Range = 0 },
            new ClientMagic { Name = "AgniStrike", Spell = Spell.AgniStrike, Icon = 122, Level1 = 50, Level2 = 53, Level3 = 56, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 10, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "ZenithStrike", Spell = Spell.ZenithStrike, Icon = 130, Level1 = 53, Level2 = 56, Level3 = 59, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 10, LevelCost = 2, Delay = 0, Range = 0 },
            new ClientMagic { Name = "LotusBloom", Spell = Spell.LotusBloom, Icon = 160, Level1 = 55, Level2 = 58, Level3 = 61, Need1 = 3200, Need2 = 6400, Need3 = 9600, BaseCost = 100, LevelCost = 30, Delay = 0, Range = 9 },
            new ClientMagic { Name = "Nirvana", Spell = Spell.Nirvana, Icon = 159, Level1 = 60, Level2 = 63, Level3 = 66, Need1 = 6400, Need2 = 12800, Need3 = 19200, BaseCost = 10, LevelCost = 0, Delay = 0, Range = 3 },
        };

        /// <summary>
        /// Looks up the skill table for one class and never returns null. For each of the six named
        /// classes, the result is the static list built above. It is the same instance on every
        /// call, so every caller sees one shared set of ClientMagic objects. A caller that wants to
        /// record a character's own Level, Key, Experience or CastTime on an entry should first
        /// copy it with Clone and change the copy. Changing a returned entry directly would change
        /// what every later caller of GetByClass sees for that class.
        /// </summary>
        public static IReadOnlyList<ClientMagic> GetByClass(MirClass mirClass)
        {
            // Each case returns at once, so no fall-through is possible and only one branch runs
            // per call. Any MirClass value not named in a case reaches the default branch. That
            // includes an integer cast to MirClass that matches no member.
            switch (mirClass)
            {
                // Warrior is matched first; the order of cases does not change the result, since
                // each value can match only one case.
                case MirClass.Warrior:
                    // Hands back the shared Warrior list. Its first entry is Fencing, with Level1
                    // 7, and its last is ImmortalSkin, with Level1 60.
                    return Warrior;
                // For MirClass.Wizard the switch yields the Wizard table built from its field
                // initializer.
                case MirClass.Wizard:
                    // The shared Wizard list, the only one whose Need values break the 1:2:3
                    // ratio, at its Blink entry.
                    return Wizard;
                // For MirClass.Taoist the result is the Taoist table, whose one nonzero Delay sits
                // on PoisonCloud.
                case MirClass.Taoist:
                    // Returns the shared Taoist list; the caller gets references to the same
                    // entries each time, not copies.
                    return Taoist;
                // For MirClass.Assassin the result is the Assassin table, which holds more nonzero
                // Delay values than any other list.
                case MirClass.Assassin:
                    // Returns the shared Assassin list; as with the other cases, the same instance
                    // is handed to every caller.
                    return Assassin;
                // For MirClass.Archer the result is the Archer table, where Icon 97 appears on two
                // entries.
                case MirClass.Archer:
                    // Returns the shared Archer list, ordered by Level1 from 7 to 65.
                    return Archer;
                // For MirClass.Monk the result is the Monk table, which holds the one Range 3
                // entry.
                case MirClass.Monk:
                    // Returns the shared Monk list, ordered by Level1 from 7 to 60.
                    return Monk;
                // Reached for every MirClass value other than the six handled above.
                default:
                    // Builds a new empty list on each call rather than returning null. Callers can
                    // loop over the result or read its Count without a null check, and simply see
                    // zero skills. Because it is a fresh object each time, nothing is shared
                    // between callers on this path. The result cannot be told apart from a class
                    // that has a table with no entries.
                    return new List<ClientMagic>();
            }
        }

        /// <summary>
        /// Makes a separate ClientMagic by copying the eighteen properties named in the initializer
        /// one by one from the argument. The argument is read for every property, so it must be a
        /// usable value. Any ClientMagic property not named here is left at its default in the
        /// result, so a new property must also be added to this list to be carried over. For
        /// example, cloning the Warrior Slaying entry gives an object with Level1 15 and Need1 200.
        /// Setting Level or Key on that clone leaves the catalog entry returned by GetByClass
        /// unchanged.
        /// </summary>
        public static ClientMagic Clone(ClientMagic magic) => new()
        {
            Name = magic.Name,
            Spell = magic.Spell,
            BaseCost = magic.BaseCost,
            LevelCost = magic.LevelCost,
            Icon = magic.Icon,
            Level1 = magic.Level1,
            Level2 = magic.Level2,
            Level3 = magic.Level3,
            Need1 = magic.Need1,
            Need2 = magic.Need2,
            Need3 = magic.Need3,
            Level = magic.Level,
            Key = magic.Key,
            Experience = magic.Experience,
            IsTempSpell = magic.IsTempSpell,
            CastTime = magic.CastTime,
            Delay = magic.Delay,
            Range = magic.Range
        };
    }
}
