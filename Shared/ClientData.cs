/*
 * Plain records for skills, quests and inventory items, each read from a BinaryReader by a
 * constructor and written by Save with the same fields in the same order. A record written by Save
 * reads back into the same values, except that a null string comes back empty. Enum fields go on
 * the wire as single bytes. ServerPackets builds its lists of these records through these two
 * calls.
 */
using System.IO;

public class ClientMagic
{
    public string Name;
    public Spell Spell;
    public byte BaseCost, LevelCost, Icon;
    public byte Level1, Level2, Level3;
    public ushort Need1, Need2, Need3;
    public byte Level, Key, Range;
    public ushort Experience;
    public bool IsTempSpell;
    public long CastTime, Delay;

    public ClientMagic() { }

    /// <summary>
    /// The order here must match Save exactly, because the stream has no field names or tags;
    /// reading one field out of place shifts every field after it.
    /// </summary>
    public ClientMagic(BinaryReader reader)
    {
        Name = reader.ReadString();
        // The byte is cast with no range check, so a byte past the last Spell gives an unnamed
        // Spell value rather than an error.
        Spell = (Spell)reader.ReadByte();
        BaseCost = reader.ReadByte();
        LevelCost = reader.ReadByte();
        Icon = reader.ReadByte();
        Level1 = reader.ReadByte();
        Level2 = reader.ReadByte();
        Level3 = reader.ReadByte();
        Need1 = reader.ReadUInt16();
        Need2 = reader.ReadUInt16();
        Need3 = reader.ReadUInt16();
        Level = reader.ReadByte();
        Key = reader.ReadByte();
        Range = reader.ReadByte();
        Experience = reader.ReadUInt16();
        IsTempSpell = reader.ReadBoolean();
        CastTime = reader.ReadInt64();
        Delay = reader.ReadInt64();
    }

    public void Save(BinaryWriter writer)
    {
        // Null is written as empty, because BinaryWriter.Write(string) throws on null.
        writer.Write(Name ?? string.Empty);
        writer.Write((byte)Spell);
        writer.Write(BaseCost);
        writer.Write(LevelCost);
        writer.Write(Icon);
        writer.Write(Level1);
        writer.Write(Level2);
        writer.Write(Level3);
        writer.Write(Need1);
        writer.Write(Need2);
        writer.Write(Need3);
        writer.Write(Level);
        writer.Write(Key);
        writer.Write(Range);
        writer.Write(Experience);
        writer.Write(IsTempSpell);
        writer.Write(CastTime);
        writer.Write(Delay);
    }
}

public class ClientQuestInfo
{
    public int Index;
    public string Name, Group;
    public QuestType Type;
    public ushort MinLevelNeeded, MaxLevelNeeded;
    public RequiredClass ClassNeeded;
    public int QuestNeeded;

    public ClientQuestInfo() { }

    public ClientQuestInfo(BinaryReader reader)
    {
        Index = reader.ReadInt32();
        Name = reader.ReadString();
        Group = reader.ReadString();
        Type = (QuestType)reader.ReadByte();
        MinLevelNeeded = reader.ReadUInt16();
        MaxLevelNeeded = reader.ReadUInt16();
        // RequiredClass is a flags byte, so 5 here means Warrior and Taoist together (1 + 4).
        ClassNeeded = (RequiredClass)reader.ReadByte();
        QuestNeeded = reader.ReadInt32();
    }

    public void Save(BinaryWriter writer)
    {
        writer.Write(Index);
        writer.Write(Name ?? string.Empty);
        writer.Write(Group ?? string.Empty);
        writer.Write((byte)Type);
        writer.Write(MinLevelNeeded);
        writer.Write(MaxLevelNeeded);
        writer.Write((byte)ClassNeeded);
        writer.Write(QuestNeeded);
    }
}

/// <summary>
/// One quest the character holds. Only Id travels; the client finds QuestInfo by that Id.
/// </summary>
public class ClientQuestProgress
{
    public int Id;
    public ClientQuestInfo QuestInfo;
    public bool Taken, Completed, New;

    public ClientQuestProgress() { }

    public ClientQuestProgress(BinaryReader reader)
    {
        Id = reader.ReadInt32();
        Taken = reader.ReadBoolean();
        Completed = reader.ReadBoolean();
        New = reader.ReadBoolean();
    }

    /// <summary>
    /// QuestInfo is not written, so a record passed through Save and the reader comes back with
    /// QuestInfo null.
    /// </summary>
    public void Save(BinaryWriter writer)
    {
        writer.Write(Id);
        writer.Write(Taken);
        writer.Write(Completed);
        writer.Write(New);
    }
}

public class ItemInfo
{
    public string Name;
    public bool AllowUserFavourite;
}

public class UserItem
{
    public ulong UniqueID;
    public ItemInfo Info;
    public bool UserFavourite;

    public UserItem() { }

    /// <summary>
    /// The item's info travels inline after the id and favourite flag, and each item gets its own
    /// new ItemInfo, even when two items share a name.
    /// </summary>
    public UserItem(BinaryReader reader)
    {
        UniqueID = reader.ReadUInt64();
        UserFavourite = reader.ReadBoolean();
        Info = new ItemInfo { Name = reader.ReadString(), AllowUserFavourite = reader.ReadBoolean() };
    }

    public void Save(BinaryWriter writer)
    {
        writer.Write(UniqueID);
        writer.Write(UserFavourite);
        writer.Write(Info?.Name ?? string.Empty);
        // A missing Info is written as an empty name and false, which the reader turns into an
        // ItemInfo rather than null.
        writer.Write(Info != null && Info.AllowUserFavourite);
    }
}
