/*
 * Frames, builds and decodes the packets passed between client and server. GetPacketBytes writes a
 * whole frame for any packet. ReceivePacket cuts one frame off a byte buffer, reads its index,
 * gets an empty packet of that kind from GetClientPacket or GetServerPacket, and lets that packet
 * read its own fields. ReadList and WriteList give subclasses one count-prefixed list format.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Shared
{
    public enum ClientPacketIds : short
    {
        UseItem,
        ToggleItemFavourite,
        RequestMagicUpgradeInfo,
        MagicUpdate
    }

    public enum ServerPacketIds : short
    {
        UserInformation,
        MaintenanceInfo,
        MagicUpgradeInfo
    }

    /// <summary>
    /// A message between client and server. On the stream each one is an int length (the whole
    /// frame, length included), the short index, then the packet's own fields.
    /// </summary>
    public abstract class Packet
    {
        public abstract short Index { get; }

        protected abstract void ReadPacket(BinaryReader reader);
        protected abstract void WritePacket(BinaryWriter writer);

        public byte[] GetPacketBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                // This zero holds the length's place and is overwritten once the body is written
                // and the total size is known.
                writer.Write(0);
                writer.Write(Index);
                WritePacket(writer);
                writer.Seek(0, SeekOrigin.Begin);
                // The length includes the header, so UseItem is 4 + 2 + 8 = 14 bytes.
                writer.Write((int)stream.Length);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Takes the first whole packet off rawBytes, or gives null while none is complete; extra is
        /// what is left.
        /// </summary>
        public static Packet ReceivePacket(byte[] rawBytes, out byte[] extra, bool fromServer)
        {
            extra = rawBytes;
            // Six bytes, a length and an index, is the smallest possible frame, so below that
            // nothing can be read yet.
            if (rawBytes.Length < 6) return null;

            int length = BitConverter.ToInt32(rawBytes, 0);
            // A length under six cannot hold its own header, so the data is rejected rather than
            // waited on.
            if (length < 6) throw new InvalidDataException("Bad packet length " + length);
            if (rawBytes.Length < length) return null;

            Packet p;
            // The reader sees only this frame from the index onward, so reading past the packet's
            // fields throws EndOfStreamException instead of running into the next frame.
            using (BinaryReader reader = new BinaryReader(new MemoryStream(rawBytes, 4, length - 4)))
            {
                short index = reader.ReadInt16();
                p = fromServer ? GetServerPacket(index) : GetClientPacket(index);
                if (p == null) throw new InvalidDataException("Unknown packet " + index);
                p.ReadPacket(reader);
            }

            // The rest is copied to a new array: a 20-byte buffer holding one 14-byte frame leaves
            // the last 6 bytes in extra.
            extra = new byte[rawBytes.Length - length];
            Buffer.BlockCopy(rawBytes, length, extra, 0, extra.Length);
            return p;
        }

        public static Packet GetClientPacket(short index)
        {
            switch ((ClientPacketIds)index)
            {
                case ClientPacketIds.UseItem: return new ClientPackets.UseItem();
                case ClientPacketIds.ToggleItemFavourite: return new ClientPackets.ToggleItemFavourite();
                case ClientPacketIds.RequestMagicUpgradeInfo: return new ClientPackets.RequestMagicUpgradeInfo();
                case ClientPacketIds.MagicUpdate: return new ClientPackets.MagicUpdate();
                default: return null;
            }
        }

        public static Packet GetServerPacket(short index)
        {
            switch ((ServerPacketIds)index)
            {
                case ServerPacketIds.UserInformation: return new ServerPackets.UserInformation();
                case ServerPacketIds.MaintenanceInfo: return new ServerPackets.MaintenanceInfo();
                case ServerPacketIds.MagicUpgradeInfo: return new ServerPackets.MagicUpgradeInfo();
                default: return null;
            }
        }

        /// <summary>
        /// The Int32 count also sizes the list in advance, so a negative count makes the List
        /// constructor throw.
        /// </summary>
        protected static List<T> ReadList<T>(BinaryReader reader, Func<BinaryReader, T> read)
        {
            int count = reader.ReadInt32();
            List<T> list = new List<T>(count);
            for (int i = 0; i < count; i++)
                list.Add(read(reader));
            return list;
        }

        protected static void WriteList<T>(BinaryWriter writer, List<T> list, Action<T> write)
        {
            // A null list is written as a count of zero and reads back as an empty list, not null.
            writer.Write(list?.Count ?? 0);
            if (list == null) return;
            foreach (T item in list)
                write(item);
        }
    }
}
