/*
 * Checks the panel that raises a skill's level with SP. Open clicks the skill's button in the
 * scene and returns the panel's single instance; the panel asks the server for upgrade information
 * and fills itself from the matching reply. Accepting asks for confirmation in a message box
 * before the update is sent. The tests cover request and reply, refusals with a message, and a
 * skill without level buttons.
 */
using System.Linq;
using Client.MirControls;
using Client.MirScenes;
using Client.MirScenes.Dialogs;
using Xunit;
using C = ClientPackets;
using S = ServerPackets;

namespace Tests
{
    public class UpdateMagicPanelTests
    {
        private static UpdateMagicPanel Open(GameScene scene, string skill)
        {
            Harness.Click(scene.Controls.OfType<MirButton>().Single(b => b.Text == skill));
            return UpdateMagicPanel.Instance;
        }

        private static string Message(GameScene scene) => Harness.LabelText(scene.Controls.OfType<MirMessageBox>().Last());

        /// <summary>
        /// Builds a FireBall reply for a target level and SP cost; its eight lines include a blank
        /// one and more than the short labels can show.
        /// </summary>
        private static S.MagicUpgradeInfo Reply(byte level, uint sp) => new S.MagicUpgradeInfo
        {
            Magic = Spell.FireBall, TargetLevel = level, RequiredLevel = 40, RequiredSP = sp,
            Lines = { "Pw: 26->32", "CD: 10->8", " ", "MP: 3->4", "Rng: 9->10", "AoE: 1->2", "Zz: 1->2", "Stn: 0->1" }
        };

        [Fact]
        public void ASkillButton_AsksForTheNextLevel_AndTheMatchingReplyFillsThePanel()
        {
            GameScene scene = Harness.Start(GameSceneTests.User());
            UpdateMagicPanel panel = Open(scene, "FireBall");

            C.RequestMagicUpgradeInfo request = Harness.Read<C.RequestMagicUpgradeInfo>();
            Assert.Equal(Spell.FireBall, request.Magic);
            Assert.Equal(6, request.TargetLevel);
            // Level 5 has reached the first two level buttons.
            Assert.Equal(new[] { false, false, true, true }, panel.MKeys.Select(k => k.Enabled));

            // A reply for level 7 does not match the pending request for 6, so it is ignored and
            // the SP label keeps its waiting text.
            scene.ProcessPacket(Reply(7, 800));
            Assert.Equal("SP: …", panel.RequiredSPLabel.Text);

            scene.ProcessPacket(Reply(6, 800));
            Assert.Equal("Level: 40", panel.RequiredLevelLabel.Text);
            Assert.Equal("SP: 800", panel.RequiredSPLabel.Text);
            // The blank line is skipped: the left label takes the first three lines, the right the
            // next two, and the remaining two are summed up as "+2 more".
            Assert.Equal("Pw: 26->32\nCD: 10->8\nMP: 3->4", panel.UpgradeInfoLabelLeft.Text);
            Assert.Equal("Rng: 9->10\nAoE: 1->2\n… +2 more", panel.UpgradeInfoLabelRight.Text);
            // The hint holds all seven lines with known abbreviations spelled out and "->" shown
            // as an arrow; "Zz" is kept as it stands.
            Assert.Equal("Power: 26 → 32\nCooldown: 10 → 8\nMana Cost: 3 → 4\nRange: 9 → 10\nArea: 1 → 2\nZz: 1 → 2\nStun: 0 → 1", panel.UpgradeInfoLabelLeft.Hint);

            // Save only opens a confirmation; after OK the update is sent and the panel closes and
            // clears its instance.
            Harness.Click(panel.SaveButton);
            Harness.Click(scene.Controls.OfType<MirMessageBox>().Last().OKButton);
            C.MagicUpdate update = Harness.Read<C.MagicUpdate>();
            Assert.Equal(Spell.FireBall, update.Magic);
            Assert.Equal(6, update.TargetLevel);
            Assert.Null(UpdateMagicPanel.Instance);
            Assert.Null(panel.Parent);
        }

        [Fact]
        public void Accepting_WithoutEnoughSPOrBelowLevelThree_ShowsWhyAndSendsNothing()
        {
            GameScene scene = Harness.Start(GameSceneTests.User());
            UpdateMagicPanel panel = Open(scene, "FireBall");
            Harness.Read<C.RequestMagicUpgradeInfo>();

            Harness.Click(panel.MKeys[3]);
            // Picking another level button sends a new request for that level.
            Assert.Equal(7, Harness.Read<C.RequestMagicUpgradeInfo>().TargetLevel);
            Harness.Click(panel.SaveButton);
            Assert.Equal("Please wait for the upgrade information.", Message(scene));
            Harness.Click(scene.Controls.OfType<MirMessageBox>().Last().OKButton);

            scene.ProcessPacket(Reply(7, 5000));
            Harness.Click(panel.SaveButton);
            Assert.Equal("You don't have enough SP.", Message(scene));
            // While the message is up, it alone takes the mouse.
            Harness.Click(panel.CancelButton);
            Assert.Same(panel, UpdateMagicPanel.Instance);
            Harness.Click(scene.Controls.OfType<MirMessageBox>().Last().OKButton);
            // Once the message is dismissed, cancel closes the panel and clears the instance.
            Harness.Click(panel.CancelButton);
            Assert.Null(UpdateMagicPanel.Instance);

            panel = Open(scene, "GreatFireBall");
            Assert.Equal(4, Harness.Read<C.RequestMagicUpgradeInfo>().TargetLevel);
            S.MagicUpgradeInfo reply = Reply(4, 100);
            // Reply builds a FireBall reply, so its Magic is set to the skill this panel asked
            // about.
            reply.Magic = Spell.GreatFireBall;
            scene.ProcessPacket(reply);
            Harness.Click(panel.SaveButton);
            Assert.Equal("You must reach at least level 3 of the ability to raise it.", Message(scene));
            // Earlier requests were read off, so this confirms that none of the refusals sent
            // anything.
            Harness.AssertNothingSent();
        }

        [Fact]
        public void ASkillThatCannotUseSP_HasNoLevelButtons()
        {
            GameScene scene = Harness.Start(GameSceneTests.User());
            UpdateMagicPanel panel = Open(scene, "Mirroring");

            // With every level button hidden, no level can be picked, so accepting is refused.
            Assert.All(panel.MKeys, k => Assert.False(k.Visible));
            Harness.Click(panel.SaveButton);
            Assert.Equal("Choose a level before accepting.", Message(scene));
            Harness.AssertNothingSent();
        }
    }
}
