/*
 * Drives GameScene through the Harness's loopback server. Each test starts a fresh scene from one
 * fixed wizard with two items and three skills, then clicks, sends packets or moves CMain.Time,
 * and checks the controls and the packets the client sent. The first item allows favourites and
 * the second does not, and the item menu test relies on this.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client;
using Client.MirControls;
using Client.MirScenes;
using Xunit;
using C = ClientPackets;
using S = ServerPackets;

namespace Tests
{
    public class GameSceneTests
    {
        public static S.UserInformation User() => new S.UserInformation
        {
            Name = "Arden", Class = MirClass.Wizard, Level = 40, SP = 1000,
            Inventory =
            {
                new UserItem { UniqueID = 1001, Info = new ItemInfo { Name = "Sun Potion", AllowUserFavourite = true } },
                new UserItem { UniqueID = 1002, Info = new ItemInfo { Name = "Town Scroll", AllowUserFavourite = false } }
            },
            Magics =
            {
                new ClientMagic { Name = "FireBall", Spell = Spell.FireBall, Level = 5 },
                new ClientMagic { Name = "GreatFireBall", Spell = Spell.GreatFireBall, Level = 2 },
                new ClientMagic { Name = "Mirroring", Spell = Spell.Mirroring, Level = 3 }
            }
        };

        [Fact]
        public void Start_ShowsTheUsersItemCellsAndSkillButtons()
        {
            GameScene scene = Harness.Start(User());

            // Cells and buttons are found in the order they were added, so the ids and skill names
            // follow User().
            Assert.Equal(new[] { 1001UL, 1002UL }, scene.Controls.OfType<MirItemCell>().Select(c => c.Item.UniqueID));
            Assert.Equal(new[] { "FireBall", "GreatFireBall", "Mirroring" }, scene.Controls.OfType<MirButton>().Select(b => b.Text));
            Assert.False(scene.MaintenanceBanner.Visible);
            Assert.False(scene.QuestDiary.Visible);

            // A second UserInformation replaces the cells rather than adding to them.
            scene.ProcessPacket(User());
            Assert.Equal(2, scene.Controls.OfType<MirItemCell>().Count());
        }

        [Fact]
        public void ItemMenu_UsesAndTogglesItemsThatAllowFavourites()
        {
            GameScene scene = Harness.Start(User());
            MirItemCell[] cells = scene.Controls.OfType<MirItemCell>().ToArray();
            // The menu's first button uses the item and its last toggles the favourite mark.
            MirButton use = scene.ItemMenu.Controls.OfType<MirButton>().First(), toggle = scene.ItemMenu.Controls.OfType<MirButton>().Last();

            // Town Scroll does not allow favourites, so a right click on it leaves the menu
            // closed.
            Harness.Click(cells[1], MouseButtons.Right);
            Assert.False(scene.ItemMenu.Visible);

            Harness.Click(cells[0], MouseButtons.Right);
            Assert.True(scene.ItemMenu.Visible);
            // The menu opens at the click point, and Click puts that point at the cell's middle.
            Assert.Equal(Harness.Middle(cells[0]), scene.ItemMenu.Location);
            Assert.Equal(GameLanguage.ContextMenu_MarkAsFavourite, toggle.Text);

            Harness.Click(use);
            Assert.Equal(1001UL, Harness.Read<C.UseItem>().UniqueID);
            // Each menu action sends one packet and closes the menu.
            Assert.False(scene.ItemMenu.Visible);

            Harness.Click(cells[0], MouseButtons.Right);
            Harness.Click(toggle);
            C.ToggleItemFavourite sent = Harness.Read<C.ToggleItemFavourite>();
            Assert.Equal(1001UL, sent.UniqueID);
            // Favourite carries the new state, which is true because the item was not yet a
            // favourite.
            Assert.True(sent.Favourite);
            Assert.False(scene.ItemMenu.Visible);

            // Setting the flag locally flips the toggle's text without any server reply.
            cells[0].Item.UserFavourite = true;
            Harness.Click(cells[0], MouseButtons.Right);
            Assert.Equal(GameLanguage.ContextMenu_RemoveFavourite, toggle.Text);
            // A left click on empty screen closes the menu without sending anything.
            Harness.Click(new Point(600, 400));
            Assert.False(scene.ItemMenu.Visible);
            Harness.AssertNothingSent();
        }

        [Fact]
        public void ItemMenu_NearTheRightOrBottomEdge_StaysOnTheScreen()
        {
            GameScene scene = Harness.Start(User());
            MirItemCell cell = scene.Controls.OfType<MirItemCell>().First();

            scene.ItemMenu.ShowFor(cell, new Point(Settings.ScreenWidth - 10, Settings.ScreenHeight - 10));
            // The test expects a point 10 pixels from the corner to be pulled back by the menu's
            // 150 by 50 size, so the menu ends at the screen's edges.
            Assert.Equal(new Point(Settings.ScreenWidth - 150, Settings.ScreenHeight - 50), scene.ItemMenu.Location);

            scene.ItemMenu.ShowFor(cell, new Point(-20, 100));
            // Only the right and bottom edges are clamped, so a negative x is kept as given.
            Assert.Equal(new Point(-20, 100), scene.ItemMenu.Location);
        }

        [Fact]
        public void Banner_ShowsTheMessageAndCountsDown()
        {
            GameScene scene = Harness.Start(User());
            string Text() => Harness.LabelText(scene.MaintenanceBanner);

            scene.ProcessPacket(new S.MaintenanceInfo { Enabled = true, Message = "  Restart  ", ShowCountdown = true, RemainingSeconds = 3725 });
            Assert.True(scene.MaintenanceBanner.Visible);
            // The message is trimmed, and 3725 seconds (1h 2m 5s) shows only hours and minutes.
            Assert.Equal("Restart (1h 2m)", Text());

            // This leaves 3725000 - 3662700 = 62300 ms, which the test expects to appear rounded
            // up as 1m 3s.
            CMain.Time = (3725 - 62) * 1000L - 300;
            scene.Process();
            Assert.Equal("Restart (1m 3s)", Text());

            // At the deadline the countdown gives way to the soon word.
            CMain.Time = 3725 * 1000L;
            scene.Process();
            Assert.Equal("Restart (" + GameLanguage.MaintenanceBannerSoonWord + ")", Text());

            // A blank message with no countdown falls back to the default text, which stays after
            // the time has run out.
            scene.ProcessPacket(new S.MaintenanceInfo { Enabled = true, Message = " ", ShowCountdown = false, RemainingSeconds = 60 });
            CMain.Time += 120 * 1000L;
            scene.Process();
            Assert.Equal(GameLanguage.MaintenanceBannerDefaultSoon, Text());
            Assert.Equal((Settings.ScreenWidth - scene.MaintenanceBanner.Size.Width) / 2, scene.MaintenanceBanner.Location.X);

            scene.ProcessPacket(new S.MaintenanceInfo { Enabled = false });
            Assert.False(scene.MaintenanceBanner.Visible);
        }

    }
}
