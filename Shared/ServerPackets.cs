/*
 * Server-to-client packets: the character's whole state, maintenance notices, and the cost and
 * text of one skill level. Each ReadPacket mirrors its WritePacket field for field, and lists go
 * through Packet's count-prefixed ReadList and WriteList.
 */
using System.Collections.Generic;
using System.IO;
using Shared;

namespace ServerPackets
{
    public sealed class UserInformation : Packet
    {
        public override short Index => (short)ServerPacketIds.UserInformation;

        public string Name;
        public MirClass Class;
        public ushort Level;
        public uint SP;
        /// <summary>
        /// The lists start empty, so a packet built for sending with nothing added writes counts of
        /// zero; reading replaces each list with a new one.
        /// </summary>
        public List<UserItem> Inventory = new List<UserItem>();
        public List<ClientMagic> Magics = new List<ClientMagic>();
        public List<ClientQuestInfo> QuestInfos = new List<ClientQuestInfo>();
        public List<ClientQuestProgress> CurrentQuests = new List<ClientQuestProgress>();
        public List<int> CompletedQuests = new List<int>();

        protected override void ReadPacket(BinaryReader reader)
        {
            Name = reader.ReadString();
            Class = (MirClass)reader.ReadByte();
            Level = reader.ReadUInt16();
            SP = reader.ReadUInt32();
            // These reads must follow the order of WritePacket, because only each list's count
            // marks where it ends and the next begins.
            Inventory = ReadList(reader, r => new UserItem(r));
            Magics = ReadList(reader, r => new ClientMagic(r));
            QuestInfos = ReadList(reader, r => new ClientQuestInfo(r));
            // Each progress entry carries only its Id and flags, so its QuestInfo is null after
            // reading.
            CurrentQuests = ReadList(reader, r => new ClientQuestProgress(r));
            CompletedQuests = ReadList(reader, r => r.ReadInt32());
        }

        protected override void WritePacket(BinaryWriter writer)
        {
            writer.Write(Name ?? string.Empty);
            writer.Write((byte)Class);
            writer.Write(Level);
            writer.Write(SP);
            WriteList(writer, Inventory, i => i.Save(writer));
            WriteList(writer, Magics, m => m.Save(writer));
            WriteList(writer, QuestInfos, q => q.Save(writer));
            WriteList(writer, CurrentQuests, q => q.Save(writer));
            // The method group binds to Write(int), so each completed quest id takes four bytes,
            // which r.ReadInt32 reads back.
            WriteList(writer, CompletedQuests, writer.Write);
        }
    }

    public sealed class MaintenanceInfo : Packet
    {
        public override short Index => (short)ServerPacketIds.MaintenanceInfo;

        public bool Enabled;
        public string Message;
        public bool ShowCountdown;
        public int RemainingSeconds;

        protected override void ReadPacket(BinaryReader reader)
        {
            Enabled = reader.ReadBoolean();
            Message = reader.ReadString();
            ShowCountdown = reader.ReadBoolean();
            RemainingSeconds = reader.ReadInt32();
        }

        protected override void WritePacket(BinaryWriter writer)
        {
            writer.Write(Enabled);
            // A null message is written as empty, so the reader always gets a string.
            writer.Write(Message ?? string.Empty);
            writer.Write(ShowCountdown);
            writer.Write(RemainingSeconds);
        }
    }

    public sealed class MagicUpgradeInfo : Packet
    {
        public override short Index => (short)ServerPacketIds.MagicUpgradeInfo;

        public Spell Magic;
        public byte TargetLevel;
        public ushort RequiredLevel;
        public uint RequiredSP;
        public List<string> Lines = new List<string>();

        protected override void ReadPacket(BinaryReader reader)
        {
            Magic = (Spell)reader.ReadByte();
            TargetLevel = reader.ReadByte();
            RequiredLevel = reader.ReadUInt16();
            RequiredSP = reader.ReadUInt32();
            Lines = ReadList(reader, r => r.ReadString());
        }

        protected override void WritePacket(BinaryWriter writer)
        {
            writer.Write((byte)Magic);
            writer.Write(TargetLevel);
            writer.Write(RequiredLevel);
            writer.Write(RequiredSP);
            // Here the method group binds to Write(string), so each line carries its own length
            // prefix, which r.ReadString reads back.
            WriteList(writer, Lines, writer.Write);
        }
    }
}
