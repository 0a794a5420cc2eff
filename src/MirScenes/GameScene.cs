/*
 * Runs the game screen. The banner, quest diary and item menu are built once, and packets and
 * input drive the rest. A UserInformation packet replaces the shared user, links each current
 * quest to its info by index, and rebuilds the item cells and skill buttons after disposing the
 * old ones. Right clicks on item cells open the item menu, and Q toggles the diary once a user
 * exists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.MirControls;
using Client.MirObjects;
using Client.MirScenes.Dialogs;
using Shared;
using S = ServerPackets;

namespace Client.MirScenes
{
    /// <summary>
    /// The game screen: the maintenance banner, the quest diary, the item menu, and the user's item
    /// cells and skill buttons once the server has sent them.
    /// </summary>
    public sealed class GameScene : MirScene
    {
        public static GameScene Scene;
        public static UserObject User => MapObject.User;
        public static List<ClientQuestInfo> QuestInfoList = new List<ClientQuestInfo>();
        public static uint CurrentSP;

        public readonly MaintenanceBannerDialog MaintenanceBanner;
        public readonly QuestDiaryDialog QuestDiary;
        public readonly MirItemContextMenu ItemMenu;

        private readonly List<MirControl> _userControls = new List<MirControl>();

        public GameScene()
        {
            Scene = this;
            MaintenanceBanner = new MaintenanceBannerDialog { Parent = this, Visible = false };
            QuestDiary = new QuestDiaryDialog { Parent = this, Visible = false };
            ItemMenu = new MirItemContextMenu { Parent = this };
        }

        /// <summary>
        /// Each frame only the banner is advanced, which is where its countdown text changes.
        /// </summary>
        public override void Process() => MaintenanceBanner.Process();

        public override void ProcessPacket(Packet p)
        {
            switch (p)
            {
                case S.UserInformation info:
                    UserInformation(info);
                    break;
                case S.MaintenanceInfo info:
                    MaintenanceBanner.Update(info);
                    break;
                case S.MagicUpgradeInfo info:
                    // With no open magic panel the Instance is null and the upgrade info is
                    // dropped.
                    UpdateMagicPanel.Instance?.ApplyUpgradeInfo(info);
                    break;
            }
        }

        private void UserInformation(S.UserInformation p)
        {
            MapObject.User = new UserObject
            {
                Name = p.Name,
                Level = p.Level,
                Class = p.Class,
                Inventory = p.Inventory,
                Magics = p.Magics,
                CurrentQuests = p.CurrentQuests,
                CompletedQuests = p.CompletedQuests
            };
            QuestInfoList = p.QuestInfos;
            // A quest whose Id matches no Index gets a null QuestInfo, and the diary lines show no
            // name for it.
            foreach (ClientQuestProgress progress in p.CurrentQuests)
                progress.QuestInfo = QuestInfoList.FirstOrDefault(info => info.Index == progress.Id);
            CurrentSP = p.SP;

            // Controls from an earlier UserInformation are disposed and forgotten, so a repeated
            // packet replaces them rather than adding to them.
            foreach (MirControl control in _userControls)
                control.Dispose();
            _userControls.Clear();

            // Cells sit in one row 76 pixels apart and 84 above the bottom; the third item (i = 2)
            // lands at x = 162, y = 684.
            for (int i = 0; i < p.Inventory.Count; i++)
                _userControls.Add(new MirItemCell
                {
                    Parent = this,
                    Item = p.Inventory[i],
                    Location = new Point(10 + i * 76, Settings.ScreenHeight - 84)
                });

            // Skill buttons are 110 wide on a 114 step, which leaves a 4-pixel gap, and sit 40
            // above the bottom.
            for (int i = 0; i < p.Magics.Count; i++)
            {
                ClientMagic magic = p.Magics[i];
                MirButton button = new MirButton
                {
                    Parent = this,
                    Location = new Point(10 + i * 114, Settings.ScreenHeight - 40),
                    Size = new Size(110, 26),
                    DrawControlTexture = true,
                    BackColour = Color.FromArgb(60, 60, 90),
                    Border = true,
                    BorderColour = Color.Gray,
                    Text = magic.Name
                };
                // magic is declared inside the loop, so each handler keeps its own skill, and each
                // click creates a new panel.
                button.Click += (o, e) => new UpdateMagicPanel(magic);
                _userControls.Add(button);
            }
        }

        /// <summary>
        /// A right click on an item cell opens the item menu for it at the mouse; a press anywhere
        /// else but on the menu's buttons closes the menu.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // base.OnMouseDown has already set MouseControl. Only direct children of the menu
            // count as its buttons, so a press on one of them keeps the menu open.
            if (e.Button == MouseButtons.Right && MouseControl is MirItemCell cell)
                ItemMenu.ShowFor(cell, e.Location);
            else if (ItemMenu.Visible && MouseControl?.Parent != ItemMenu)
                ItemMenu.Hide();
        }

        /// <summary>
        /// Q shows the quest diary, or hides it when shown.
        /// </summary>
        public override void OnKeyDown(KeyEventArgs e)
        {
            // Keys other than Q are ignored, and so is Q before any UserInformation has arrived.
            if (e.KeyCode != Keys.Q || User == null) return;

            if (QuestDiary.Visible)
            {
                QuestDiary.Hide();
                return;
            }

            QuestDiary.BringToFront();
            QuestDiary.Show();
        }
    }
}
