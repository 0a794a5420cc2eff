/*
 * Checks data and wire formats shared by client and server. The magic catalog tests check each
 * class's spell list, that repeated calls give the same list, and that cloning gives an
 * independent copy with identical serialized bytes. The packet test writes server and client
 * packets holding boundary values, reads each back through ReceivePacket from a short and an
 * overlong buffer, and compares bytes and chosen fields.
 */
using System.Collections.Generic;
using System.Linq;
using Client.MirScenes.Dialogs;
using Shared;
using Xunit;
using C = ClientPackets;
using S = ServerPackets;

namespace Tests
{
    public class SharedTests
    {
        [Fact]
        public void MagicCatalog_GivesEachClassItsOwnListInOrder()
        {
            Assert.Equal(new[] { "Fencing", "Slaying", "Thrusting" }, MagicCatalog.GetByClass(MirClass.Warrior).Take(3).Select(m => m.Spell.ToString()));
            Assert.Equal(Spell.FireBall, MagicCatalog.GetByClass(MirClass.Wizard)[0].Spell);
            Assert.Equal(Spell.Healing, MagicCatalog.GetByClass(MirClass.Taoist)[0].Spell);
            Assert.Equal(Spell.FatalSword, MagicCatalog.GetByClass(MirClass.Assassin)[0].Spell);
            Assert.Contains(MagicCatalog.GetByClass(MirClass.Archer), m => m.Spell == Spell.Focus);
            Assert.Contains(MagicCatalog.GetByClass(MirClass.Monk), m => m.Spell == Spell.Nirvana);
            // Repeated calls for a class return the very same list instance.
            Assert.Same(MagicCatalog.GetByClass(MirClass.Wizard), MagicCatalog.GetByClass(MirClass.Wizard));

            // An unknown class gets an empty list that the caller may change without affecting
            // later calls.
            var none = (List<ClientMagic>)MagicCatalog.GetByClass((MirClass)99);
            Assert.Empty(none);
            none.Add(new ClientMagic());
            Assert.Empty(MagicCatalog.GetByClass((MirClass)99));
        }

        [Fact]
        public void MagicCatalog_CloneCopiesEveryFieldAndStaysApart()
        {
            ClientMagic row = MagicCatalog.GetByClass(MirClass.Warrior).Single(m => m.Spell == Spell.Berserker);
            ClientMagic copy = MagicCatalog.Clone(row);

            Assert.NotSame(row, copy);
            // Equal serialized bytes cover every field Save writes; the Delay check confirms a
            // non-zero value came across.
            Assert.Equal(Save(row), Save(copy));
            Assert.Equal(380000, copy.Delay);

            // Changes to the copy leave the catalog row at level 0 with its own name.
            copy.Level = 3;
            copy.Name = "Changed";
            Assert.Equal(0, row.Level);
            Assert.Equal("Berserker", row.Name);
        }

        /// <summary>
        /// Serializes a magic with its own Save, so two objects can be compared as bytes.
        /// </summary>
        private static byte[] Save(ClientMagic magic)
        {
            var stream = new System.IO.MemoryStream();
            magic.Save(new System.IO.BinaryWriter(stream));
            return stream.ToArray();
        }

        [Fact]
        public void EveryPacket_WrittenAndReadBack_KeepsItsFields()
        {
            // Values sit near the edges of their types: combined class flags, ulong.MaxValue,
            // level 300, a negative countdown, an SP cost above int.MaxValue and an empty line, so
            // a narrowed or sign-changed field would not read back equal.
            var info = new ClientQuestInfo { Index = 7, Name = "Snake Den", Group = "Valley", Type = QuestType.DailyRepeatable, MinLevelNeeded = 5, MaxLevelNeeded = 60, ClassNeeded = RequiredClass.Wizard | RequiredClass.Monk, QuestNeeded = 3 };
            var user = new S.UserInformation
            {
                Name = "Arden", Class = MirClass.Monk, Level = 300, SP = 70000,
                Inventory = { new UserItem { UniqueID = ulong.MaxValue, UserFavourite = true, Info = new ItemInfo { Name = "Ring", AllowUserFavourite = true } } },
                Magics = { MagicCatalog.Clone(MagicCatalog.GetByClass(MirClass.Warrior).Last()) },
                QuestInfos = { info },
                CurrentQuests = { new ClientQuestProgress { Id = 7, Taken = true, Completed = false, New = true } },
                CompletedQuests = { 1, 8 }
            };
            user.Magics[0].Level = 3;

            Packet[] server =
            {
                user,
                new S.MaintenanceInfo { Enabled = true, Message = "Patch", ShowCountdown = true, RemainingSeconds = -5 },
                new S.MagicUpgradeInfo { Magic = Spell.Nirvana, TargetLevel = 7, RequiredLevel = 65000, RequiredSP = 4000000000, Lines = { "CD: 10->8", "" } }
            };
            Packet[] client =
            {
                new C.UseItem { UniqueID = 12345678901 },
                new C.ToggleItemFavourite { UniqueID = 42, Favourite = true },
                new C.RequestMagicUpgradeInfo { Magic = Spell.ThunderBolt, TargetLevel = 6 },
                new C.MagicUpdate { Magic = Spell.Mirroring, TargetLevel = 5 }
            };

            foreach (Packet p in server.Concat(client))
            {
                byte[] bytes = p.GetPacketBytes();
                // The first four bytes carry the frame's total length, header included.
                Assert.Equal(bytes.Length, System.BitConverter.ToInt32(bytes, 0));

                // Half a frame is not a packet yet; a frame and a half gives one packet and keeps the rest.
                Assert.Null(Packet.ReceivePacket(bytes.Take(bytes.Length - 1).ToArray(), out byte[] extra, server.Contains(p)));
                // The last argument says whether to decode as a server packet, taken from which
                // array the packet came from; the three spare bytes come back in extra.
                Packet back = Packet.ReceivePacket(bytes.Concat(bytes.Take(3)).ToArray(), out extra, server.Contains(p));

                Assert.Equal(3, extra.Length);
                Assert.Equal(p.GetType(), back.GetType());
                // Writing the decoded packet again must give the same bytes.
                Assert.Equal(bytes, back.GetPacketBytes());
            }

            // Fields are also checked directly, since equal bytes would still pass if writing and
            // reading both skipped the same field.
            var read = (S.UserInformation)Packet.ReceivePacket(user.GetPacketBytes(), out _, true);
            Assert.Equal(380000, read.Magics[0].Delay);
            Assert.Equal(RequiredClass.Wizard | RequiredClass.Monk, read.QuestInfos[0].ClassNeeded);
            Assert.Equal(new[] { 1, 8 }, read.CompletedQuests);
            Assert.Equal("Ring", read.Inventory[0].Info.Name);
        }
    }
}
