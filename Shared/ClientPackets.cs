/*
 * Client-to-server packets, each tying an id from ClientPacketIds to the fields written after the
 * frame header that GetPacketBytes adds. UseItem and ToggleItemFavourite name an inventory item by
 * its UniqueID. The two skill packets share one layout through MagicLevelPacket and differ only in
 * their Index.
 */
using System.IO;
using Shared;

namespace ClientPackets
{
    public sealed class UseItem : Packet
    {
        /// <summary>
        /// GetClientPacket switches on this id to choose the class when a frame is decoded.
        /// </summary>
        public override short Index => (short)ClientPacketIds.UseItem;

        public ulong UniqueID;

        protected override void ReadPacket(BinaryReader reader)
        {
            UniqueID = reader.ReadUInt64();
        }

        protected override void WritePacket(BinaryWriter writer)
        {
            writer.Write(UniqueID);
        }
    }

    public sealed class ToggleItemFavourite : Packet
    {
        public override short Index => (short)ClientPacketIds.ToggleItemFavourite;

        public ulong UniqueID;
        public bool Favourite;

        protected override void ReadPacket(BinaryReader reader)
        {
            UniqueID = reader.ReadUInt64();
            Favourite = reader.ReadBoolean();
        }

        protected override void WritePacket(BinaryWriter writer)
        {
            writer.Write(UniqueID);
            writer.Write(Favourite);
        }
    }

    /// <summary>
    /// A skill and the level asked for it.
    /// </summary>
    public abstract class MagicLevelPacket : Packet
    {
        public Spell Magic;
        public byte TargetLevel;

        /// <summary>
        /// The layout is two bytes, the Spell as a byte and then the level, and both subclasses use
        /// it unchanged.
        /// </summary>
        protected override void ReadPacket(BinaryReader reader)
        {
            Magic = (Spell)reader.ReadByte();
            TargetLevel = reader.ReadByte();
        }

        protected override void WritePacket(BinaryWriter writer)
        {
            writer.Write((byte)Magic);
            writer.Write(TargetLevel);
        }
    }

    public sealed class RequestMagicUpgradeInfo : MagicLevelPacket
    {
        public override short Index => (short)ClientPacketIds.RequestMagicUpgradeInfo;
    }

    public sealed class MagicUpdate : MagicLevelPacket
    {
        public override short Index => (short)ClientPacketIds.MagicUpdate;
    }
}
