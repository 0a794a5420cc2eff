/*
 * Builds one quest diary group as a stack of fixed-height labels: a clickable header, a
 * right-aligned line of counts and, when expanded, one line per quest. The control never rebuilds
 * itself. Clicking the header only flips Expanded and raises ExpandedChanged, so the owner must
 * build a new item with the new state before the quest lines appear or vanish.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Client.MirControls;

namespace Client.MirScenes.Dialogs
{
    /// <summary>
    /// One group of the quest diary: a header line with an open/closed mark, the group's name and
    /// its counts, and when expanded one line for each quest it was given.
    /// </summary>
    public sealed class QuestGroupQuestItem : MirControl
    {
        private const int LineHeight = 16, LineWidth = 280;

        public bool Expanded { get; private set; }
        public event EventHandler ExpandedChanged;

        public int SizeY => Size.Height;

        public QuestGroupQuestItem(string group, List<ClientQuestProgress> quests, bool expanded,
            int activeCount, int claimCount, int completedCount, int undiscoveredCount)
        {
            Expanded = expanded;
            // The height is one line for the header plus one per quest when expanded; three quests
            // expanded give 16 * 4 = 64 pixels, and a collapsed group is always 16.
            Size = new Size(LineWidth, LineHeight * (expanded ? quests.Count + 1 : 1));

            MirLabel header = new MirLabel
            {
                Parent = this,
                Size = new Size(LineWidth, LineHeight),
                ForeColour = Color.Gold,
                Text = (expanded ? "- " : "+ ") + group,
                Hint = "Active, to claim, completed, undiscovered"
            };
            header.Click += (o, e) =>
            {
                Expanded = !Expanded;
                ExpandedChanged?.Invoke(this, EventArgs.Empty);
            };

            new MirLabel
            {
                Parent = this,
                NotControl = true,
                Location = new Point(LineWidth - 90, 0),
                Size = new Size(90, LineHeight),
                ForeColour = Color.Gold,
                DrawFormat = System.Windows.Forms.TextFormatFlags.Right,
                Text = $"{activeCount} {claimCount} {completedCount} {undiscoveredCount}"
            };

            // A collapsed group stops after the header and counts, which matches the one-line Size
            // set above.
            if (!expanded) return;

            for (int i = 0; i < quests.Count; i++)
            {
                ClientQuestProgress quest = quests[i];
                // A completed and taken quest reads " (claim)" and a completed one not taken reads
                // " (done)"; an unfinished quest gets " (new)" only if New is set, and otherwise
                // has no suffix.
                string state = quest.Completed ? (quest.Taken ? " (claim)" : " (done)") : quest.New ? " (new)" : string.Empty;
                new MirLabel
                {
                    Parent = this,
                    NotControl = true,
                    Location = new Point(0, LineHeight * (i + 1)),
                    Size = new Size(LineWidth, LineHeight),
                    ForeColour = quest.Completed && !quest.Taken ? Color.DarkGray : Color.White,
                    Text = "    " + quest.QuestInfo?.Name + state
                };
            }
        }
    }
}
