/*
 * Shared enumerations for character class, class requirements, quest kind and skills, each stored
 * as one byte so packets can write them with a single byte cast. MirClass numbers the classes 0 to
 * 5, while RequiredClass gives each class its own bit so several can be combined.
 */
using System;

public enum MirClass : byte
{
    Warrior,
    Wizard,
    Taoist,
    Assassin,
    Archer,
    Monk
}

/// <summary>
/// There is one bit per class, in MirClass order, so class n has the value 1 &lt;&lt; n: Archer is
/// 4 in MirClass and 16 here.
/// </summary>
[Flags]
public enum RequiredClass : byte
{
    Warrior = 1,
    Wizard = 2,
    Taoist = 4,
    Assassin = 8,
    Archer = 16,
    Monk = 32,
    /// <summary>
    /// All is the OR of the six bits, 1 + 2 + 4 + 8 + 16 + 32 = 63.
    /// </summary>
    All = Warrior | Wizard | Taoist | Assassin | Archer | Monk
}

public enum QuestType : byte
{
    General,
    Repeatable,
    DailyRepeatable
}

/// <summary>
/// Values count up from Fencing = 0 in declaration order, so inserting a name shifts the value, and
/// the wire byte, of every skill after it.
/// </summary>
public enum Spell : byte
{
    Fencing, Slaying, Thrusting, HalfMoon, Fortitude, ShoulderDash, TwinDrakeBlade, Entrapment,
    HellFireSlash, IceThrustSlash, FlamingSword, LionRoar, CrossHalfMoon, BladeAvalanche,
    ProtectionField, BladeStorm, Rage, Fury, CounterAttack, BattleCry, SliceNDice, SlashingBurst,
    Berserker, Massacre, ImmortalSkin, FireBall, Brainstorm, Repulsion, ElectricShock, GreatFireBall,
    HellFire, ThunderBolt, Teleport, Blink, FireBang, FireWall, Lightning, FrostCrunch, ThunderStorm,
    MagicShield, TurnUndead, Vampirism, IceStorm, DragonTornado, FlameDisruptor, Mirroring, FlameField,
    FireBounce, Blizzard, MagicBooster, MeteorShower, MeteorStrike, IceThrust, ChainLightning,
    StormEscape, Tempest, Healing, SpiritSword, Poisoning, SoulFireBall, SummonSkeleton, Hiding,
    MassHiding, SoulShield, Revelation, BlessedArmour, EnergyRepulsor, TrapHexagon, Purification,
    MassHealing, Hallucination, UltimateEnhancer, SummonShinsu, Reincarnation, SummonHolyDeva,
    HealingCircle, Curse, Plague, PoisonCloud, PetEnhancer, EnergyShield, TaoExplosion, SoulSiphon,
    FatalSword, DoubleSlash, Haste, FlashDash, LightBody, HeavenlySword, FireBurst, DragonFury, Trap,
    PoisonSword, DragonClaw, MoonLight, MPEater, ShadowStep, SwiftFeet, VampiricTouch, DarkBody,
    Hemorrhage, MoonMist, CrescentSlash, CatTongue, Bloodlust, Focus, StraightShot, MentalState,
    DoubleShot, Meditation, ElementalShot, ExplosiveTrap, Concentration, VampireShot, SummonVampire,
    BackStep, DelayedExplosion, ElementalBarrier, BindingShot, NapalmShot, SummonToad, FrostShot,
    PoisonShot, Stonetrap, CrippleShot, SummonSnakes, OneWithNature, SummonBear, MatterConflux,
    DragonShot, FrenzyFlash, BlazingShot, Portal, Qigong, ZenFlow, Punish, Celerity, TrigramPalm,
    SpiritPalm, SpiritSurge, AgniTouch, Stronghold, DharmaStrike, Repeal, SacredBell, Exploit,
    ZenShift, SpiritStrength, VajraStrike, MaelstromPulse, SpiritVortex, IndraSmash, AgniStrike,
    ZenithStrike, LotusBloom, Nirvana
}
