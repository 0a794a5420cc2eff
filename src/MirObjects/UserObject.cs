/*
 * The user's name, level, class, items, skills and quest state; GameScene fills every field from
 * one UserInformation packet.
 */
using System.Collections.Generic;

namespace Client.MirObjects
{
    public sealed class UserObject : MapObject
    {
        public string Name;
        public ushort Level;
        public MirClass Class;
        public List<UserItem> Inventory = new List<UserItem>();
        public List<ClientMagic> Magics = new List<ClientMagic>();
        public List<ClientQuestProgress> CurrentQuests = new List<ClientQuestProgress>();
        public List<int> CompletedQuests = new List<int>();
    }
}
