/*
 * Checks the quest diary dialog. Start gives a level 20 Monk quests that differ in group, class,
 * level range, prerequisite and progress, starts the scene through the harness and presses Q to
 * open the diary. The helpers read each group's header, counts and first quest line back from its
 * labels. The tests check group order and counts, opening a group from its header, and scrolling
 * the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Client.MirControls;
using Client.MirScenes;
using Client.MirScenes.Dialogs;
using Xunit;
using S = ServerPackets;

namespace Tests
{
    public class QuestDiaryTests
    {
        /// <summary>
        /// Defaults let any class at level 20 see the quest, so each call in Start changes only the
        /// one limit it names.
        /// </summary>
        private static ClientQuestInfo Quest(int index, string group, ushort min = 1, ushort max = 60, RequiredClass classNeeded = RequiredClass.All, int needed = 0, QuestType type = QuestType.General)
            => new ClientQuestInfo { Index = index, Name = "Quest " + index, Group = group, Type = type, MinLevelNeeded = min, MaxLevelNeeded = max, ClassNeeded = classNeeded, QuestNeeded = needed };

        private static GameScene Start()
        {
            S.UserInformation user = new S.UserInformation { Name = "Tester", Class = MirClass.Monk, Level = 20 };
            // Quest 3 wants a Warrior, 4 starts at level 25, 5 ends at level 10 and 7 needs quest
            // 99, which is never completed, so all four are hidden; 6 needs quest 1, completed
            // below, so it is open.
            user.QuestInfos.AddRange(new[]
            {
                Quest(1, "Beta"),
                Quest(2, "Beta", classNeeded: RequiredClass.Monk),
                Quest(3, "Beta", classNeeded: RequiredClass.Warrior),
                Quest(4, "Beta", min: 25),
                Quest(5, "Beta", max: 10),
                Quest(6, "Beta", needed: 1),
                Quest(7, "Beta", needed: 99),
                Quest(8, "Beta", type: QuestType.Repeatable),
                Quest(9, "Alpha")
            });
            user.CurrentQuests.AddRange(new[]
            {
                new ClientQuestProgress { Id = 2, Taken = true },
                new ClientQuestProgress { Id = 8, Taken = true, Completed = true },
                new ClientQuestProgress { Id = 9, Taken = true, Completed = true }
            });
            user.CompletedQuests.Add(1);
            // Thirty completed Gamma quests make that group taller than the visible list, which
            // the scrolling test needs.
            for (int i = 100; i < 130; i++)
            {
                user.QuestInfos.Add(Quest(i, "Gamma"));
                user.CompletedQuests.Add(i);
            }

            GameScene scene = Harness.Start(user);
            // Q toggles the diary, so every test begins with it open.
            scene.OnKeyDown(new KeyEventArgs(Keys.Q));
            return scene;
        }

        private static string[] Headers(QuestDiaryDialog diary) => diary.TaskGroups.Select(Harness.LabelText).ToArray();
        private static string Counts(QuestGroupQuestItem group) => group.Controls.OfType<MirLabel>().ElementAt(1).Text;
        /// <summary>
        /// Labels after the header and counts are quest lines, so index 2 is the topmost quest
        /// shown.
        /// </summary>
        private static string FirstQuest(QuestDiaryDialog diary) => diary.TaskGroups[0].Controls.OfType<MirLabel>().ElementAt(2).Text.Trim();

        [Fact]
        public void Q_OpensTheDiaryWithGroupsInNameOrderAndTheirCounts()
        {
            GameScene scene = Start();
            QuestDiaryDialog diary = scene.QuestDiary;

            Assert.True(diary.Visible);
            Assert.Same(diary, scene.Controls.Last());
            Assert.Equal(new[] { "+ Alpha", "+ Beta", "+ Gamma" }, Headers(diary));
            // Beta: quest 2 active, 1 completed, and only 6 of the unmet ones is open to a level 20 Monk.
            Assert.Equal(new[] { "0 1 0 0", "1 0 1 1", "0 0 30 0" }, diary.TaskGroups.Select(Counts));
            Assert.Equal("List: 3/50", diary.Controls.OfType<MirLabel>().First().Text);

            scene.OnKeyDown(new KeyEventArgs(Keys.Q));
            Assert.False(diary.Visible);
        }

        [Fact]
        public void ClickingAHeader_OpensAndClosesItsGroup()
        {
            QuestDiaryDialog diary = Start().QuestDiary;

            Harness.Click(diary.TaskGroups[1].Controls[0]);
            Assert.Equal(new[] { "+ Alpha", "- Beta", "+ Gamma" }, Headers(diary));
            // Active quests first, the repeatable one too, then completed ones.
            Assert.Equal(new[] { "Quest 2", "Quest 8 (claim)", "Quest 1 (done)" },
                diary.TaskGroups[1].Controls.OfType<MirLabel>().Skip(2).Select(l => l.Text.Trim()));
            // Lines are 16 high: Beta's header and three quests give 16 * 4, and Gamma sits below
            // Alpha's one header line and Beta, at 16 + 64.
            Assert.Equal(16 * 4, diary.TaskGroups[1].SizeY);
            Assert.Equal(16 * 4 + 16, diary.TaskGroups[2].Location.Y);

            Harness.Click(diary.TaskGroups[1].Controls[0]);
            Assert.Equal(new[] { "+ Alpha", "+ Beta", "+ Gamma" }, Headers(diary));
        }

        [Fact]
        public void TheWheelAndTheButtons_ScrollByThreeLinesWithinTheList()
        {
            QuestDiaryDialog diary = Start().QuestDiary;
            MirButton up = diary.Controls.OfType<MirButton>().Single(b => b.Index == 197);
            MirButton down = diary.Controls.OfType<MirButton>().Single(b => b.Index == 207);
            // With three one-line groups the whole list fits, so down starts disabled.
            Assert.False(down.Enabled);

            // 1 + 1 + 31 lines: the start can go down to line 8.
            Harness.Click(diary.TaskGroups[2].Controls[0]);
            Assert.True(down.Enabled);
            Assert.False(up.Enabled);

            Harness.Wheel(diary.TaskGroups[0], -120);
            Assert.Equal("- Gamma", Harness.LabelText(diary.TaskGroups.Single()));
            Assert.Equal("Quest 101 (done)", FirstQuest(diary));
            Assert.Equal(16 * 25, diary.TaskGroups.Single().SizeY);

            // Down moves the start to 6, Quest 103 under the header, so Quest 104 shows; the next
            // wheel step would reach 9 but stops at 8, showing Quest 106.
            Harness.Click(down);
            Assert.Equal("Quest 104 (done)", FirstQuest(diary));
            Harness.Wheel(diary.TaskGroups[0], -120);
            Assert.Equal("Quest 106 (done)", FirstQuest(diary));
            // The last page still ends with the group's last quest.
            Assert.Equal("Quest 129 (done)", diary.TaskGroups[0].Controls.OfType<MirLabel>().Last().Text.Trim());
            Assert.False(down.Enabled);

            // Up from 8 gives 5, so Quest 103 shows first; two clicks then give 2 and 0, where all
            // three groups return.
            Harness.Wheel(diary.TaskGroups[0], 120);
            Assert.Equal("Quest 103 (done)", FirstQuest(diary));
            Harness.Click(up);
            Harness.Click(up);
            Assert.Equal(3, diary.TaskGroups.Count);
            Assert.False(up.Enabled);
        }
    }
}
