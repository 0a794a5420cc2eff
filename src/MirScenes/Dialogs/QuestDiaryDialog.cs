/*
 * Shows the player's quest diary as a scrollable list of collapsible quest groups, each with a
 * header line and, when expanded, one line per quest. DisplayQuests rebuilds everything on each
 * call. It gathers the user's active quests and their non-repeatable completed ones, groups them
 * by name in sorted order, and works out per-group counts. It then creates group controls only for
 * the window of up to 25 lines starting at startLineIndex. Expansion is kept as a set of
 * group-name hashes, loaded from settings on Show and changed by the group controls. Scroll
 * buttons, the mouse wheel and every expand toggle each trigger a full rebuild.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.MirControls;
using Client.MirGraphics;
using Client.MirSounds;
using C = ClientPackets;
using S = ServerPackets;

namespace Client.MirScenes.Dialogs
{
    public sealed class QuestDiaryDialog : MirImageControl
    {
        #region Fields
        private MirButton _closeButton, _upButton, _downButton;
        private MirLabel _takenQuestsLabel;
        private MirControl _scrollArea;

        /// <summary>
        /// A line is either a group header or one quest row; the view never counts more than this
        /// many.
        /// </summary>
        const int MaxVisibleLines = 25;
        int startLineIndex;                    // global index of the first visible line
        int totalLinesCount;                   // sum of the lines of all groups
        /// <summary>
        /// Lines moved per button click or wheel notch.
        /// </summary>
        const int ScrollAmount = 3;

        /// <summary>
        /// Reassigned on every DisplayQuests to the user's CurrentQuests list itself, or to a new
        /// empty list when that is null.
        /// </summary>
        public List<ClientQuestProgress> Quests = new List<ClientQuestProgress>();
        /// <summary>
        /// Holds only the group controls built for the current view; ClearLog disposes and empties
        /// it before each rebuild.
        /// </summary>
        public List<QuestGroupQuestItem> TaskGroups = new List<QuestGroupQuestItem>();
        /// <summary>
        /// Hashes come from string.GetHashCode of the group name, the same value stored in
        /// QuestDiaryGroupData.Hash.
        /// </summary>
        public HashSet<int> ExpandedGroupHashes = new HashSet<int>();
        /// <summary>
        /// Holds every group, visible or not, so the total line count can be computed independently
        /// of what is drawn.
        /// </summary>
        private readonly List<QuestDiaryGroupData> _groupData = new List<QuestDiaryGroupData>();
        #endregion

        #region Constructor
        public QuestDiaryDialog()
        {
            Index = 961;
            Library = Libraries.Prguse;

            Movable = true;
            Sort = true;
            // Horizontal position is half the screen width minus 320; with a 1024-wide screen the
            // dialog starts at x = 192.
            Location = new Point(Settings.ScreenWidth / 2 - 320, 60);

            _takenQuestsLabel = new MirLabel
            {
                Font = new Font(Settings.FontName, 8F),
                Parent = this,
                AutoSize = true,
                Location = new Point(55, 438)
            };

            _closeButton = new MirButton
            {
                Index = 193,
                HoverIndex = 194,
                PressedIndex = 195,
                Library = Libraries.Title,
                Parent = this,
                Location = new Point(200, 434),
                Sound = SoundList.ButtonA
            };
            // Only hides; group controls stay until the next Show rebuilds them.
            _closeButton.Click += (o, e) => Hide();

            _upButton = new MirButton
            {
                Index = 197,
                HoverIndex = 198,
                PressedIndex = 199,
                Library = Libraries.Prguse2,
                Parent = this,
                Size = new Size(16, 14),
                Location = new Point(293, 32),
                Sound = SoundList.ButtonA
            };
            _upButton.Click += (o, e) => ScrollUp(ScrollAmount);

            _downButton = new MirButton
            {
                Index = 207,
                HoverIndex = 208,
                PressedIndex = 209,
                Library = Libraries.Prguse2,
                Parent = this,
                Size = new Size(16, 14),
                Location = new Point(293, 416),
                Sound = SoundList.ButtonA
            };
            _downButton.Click += (o, e) => ScrollDown(ScrollAmount);

            _scrollArea = new MirControl
            {
                Parent = this,
                Size = new Size(300, 400),
                Location = new Point(10, 40),
                Sound = SoundList.None
            };

            // The wheel is hooked on the scroll area and the dialog here; group controls created
            // later get it through AttachWheel.
            _scrollArea.MouseWheel += QuestDiaryDialog_MouseWheel;
            this.MouseWheel += QuestDiaryDialog_MouseWheel;

            // The scroll area spans x 10–310 and y 40–440, overlapping both buttons, so they are
            // raised to stay clickable.
            _upButton.BringToFront();
            _downButton.BringToFront();
        }
        #endregion

        #region Mouse wheel scrolling
        private void QuestDiaryDialog_MouseWheel(object sender, MouseEventArgs e)
        {
            // A positive Delta scrolls up; zero or negative scrolls down.
            if (e.Delta > 0)
                ScrollUp(ScrollAmount);
            else
                ScrollDown(ScrollAmount);
        }

        private void ScrollUp(int amount)
        {
            // Returning early at the top avoids a needless rebuild.
            if (startLineIndex == 0)
                return;
            // Clamped at zero: start 2 with amount 3 gives 0.
            startLineIndex = Math.Max(0, startLineIndex - amount);
            DisplayQuests();
        }

        private void ScrollDown(int amount)
        {
            // Also stops scrolling when all lines fit, i.e. totalLinesCount is 25 or fewer.
            if (startLineIndex + MaxVisibleLines >= totalLinesCount)
                return;
            startLineIndex = Math.Min(totalLinesCount - MaxVisibleLines, startLineIndex + amount);
            DisplayQuests();
        }

        /// <summary>
        /// Recurses through all nested MirControl children so the wheel works over any part of a
        /// group control.
        /// </summary>
        private void AttachWheel(MirControl ctrl)
        {
            ctrl.MouseWheel += QuestDiaryDialog_MouseWheel;
            foreach (var child in ctrl.Controls.OfType<MirControl>())
                AttachWheel(child);
        }
        #endregion

        #region Display quests
        public void DisplayQuests()
        {
            // Earlier group controls are disposed first, because every call creates a fresh set.
            ClearLog();

            Quests = GameScene.User.CurrentQuests ?? new List<ClientQuestProgress>();
            // The 50 in the label is fixed text, not derived from any value here.
            _takenQuestsLabel.Text = $"List: {Quests.Count}/50";

            _groupData.Clear();

            // Map the quests of QuestInfoList by Index
            Dictionary<int, ClientQuestInfo> infoById = new Dictionary<int, ClientQuestInfo>();
            // Null entries are skipped, and for a duplicate Index the first entry wins.
            if (GameScene.QuestInfoList != null)
            {
                for (int i = 0; i < GameScene.QuestInfoList.Count; i++)
                {
                    ClientQuestInfo info = GameScene.QuestInfoList[i];
                    if (info == null || infoById.ContainsKey(info.Index))
                        continue;
                    infoById.Add(info.Index, info);
                }
            }

            // Completed quests, to rebuild the non-repeatable part of each group already done
            HashSet<int> activeIds = new HashSet<int>();
            // Active ids are collected so a quest that is both active and listed as completed
            // appears only once, as active.
            for (int i = 0; i < Quests.Count; i++)
            {
                if (Quests[i] != null)
                    activeIds.Add(Quests[i].Id);
            }

            List<ClientQuestInfo> completedQuests = new List<ClientQuestInfo>();
            if (GameScene.User != null && GameScene.User.CompletedQuests != null)
            {
                for (int i = 0; i < GameScene.User.CompletedQuests.Count; i++)
                {
                    int completedId = GameScene.User.CompletedQuests[i];
                    if (activeIds.Contains(completedId))
                        continue;

                    ClientQuestInfo info;
                    // Completed ids with no matching quest info are dropped.
                    if (!infoById.TryGetValue(completedId, out info) || info == null)
                        continue;

                    // Completed repeatable and daily quests are left out, so the completed part
                    // holds only one-time quests.
                    if (info.Type == QuestType.Repeatable || info.Type == QuestType.DailyRepeatable)
                        continue;

                    completedQuests.Add(info);
                }
            }

            // The set merges group names from active and completed quests so each group appears
            // once.
            HashSet<string> groupSet = new HashSet<string>();

            for (int i = 0; i < Quests.Count; i++)
            {
                ClientQuestProgress prog = Quests[i];
                if (prog == null || prog.QuestInfo == null)
                    continue;

                groupSet.Add(prog.QuestInfo.Group);
            }

            for (int i = 0; i < completedQuests.Count; i++)
            {
                ClientQuestInfo info = completedQuests[i];
                if (info == null)
                    continue;

                groupSet.Add(info.Group);
            }

            // Sorted with the default string comparer, which fixes the order of groups on screen.
            var groupList = groupSet.OrderBy(g => g).ToList();

            Func<ClientQuestInfo, bool> isRepeatableOrDaily = info =>
            {
                if (info == null)
                    return false;

                return info.Type == QuestType.Repeatable || info.Type == QuestType.DailyRepeatable;
            };

            // Without a user, level 0 and Warrior are used for the reachability test.
            int userLevel = GameScene.User != null ? GameScene.User.Level : 0;
            MirClass userClass = GameScene.User != null ? GameScene.User.Class : MirClass.Warrior;
            HashSet<int> completedIds = GameScene.User != null && GameScene.User.CompletedQuests != null
                ? new HashSet<int>(GameScene.User.CompletedQuests)
                : new HashSet<int>();

            // A quest is reachable when the user's level lies within
            // MinLevelNeeded..MaxLevelNeeded inclusive, the class fits, and any prerequisite quest
            // is completed.
            Func<ClientQuestInfo, bool> isReachable = info =>
            {
                if (info == null)
                    return false;

                if (info.MinLevelNeeded > userLevel) return false;
                if (info.MaxLevelNeeded < userLevel) return false;

                // With the All flag set, any class passes; otherwise the user's own class flag
                // must be present, and a class missing from the switch passes.
                if (!info.ClassNeeded.HasFlag(RequiredClass.All))
                {
                    switch (userClass)
                    {
                        case MirClass.Warrior:
                            if (!info.ClassNeeded.HasFlag(RequiredClass.Warrior)) return false;
                            break;
                        case MirClass.Wizard:
                            if (!info.ClassNeeded.HasFlag(RequiredClass.Wizard)) return false;
                            break;
                        case MirClass.Taoist:
                            if (!info.ClassNeeded.HasFlag(RequiredClass.Taoist)) return false;
                            break;
                        case MirClass.Assassin:
                            if (!info.ClassNeeded.HasFlag(RequiredClass.Assassin)) return false;
                            break;
                        case MirClass.Archer:
                            if (!info.ClassNeeded.HasFlag(RequiredClass.Archer)) return false;
                            break;
                        case MirClass.Monk:
                            if (!info.ClassNeeded.HasFlag(RequiredClass.Monk)) return false;
                            break;
                    }
                }

                // A QuestNeeded of zero or less means no prerequisite.
                if (info.QuestNeeded > 0 && !completedIds.Contains(info.QuestNeeded))
                    return false;

                return true;
            };

            for (int g = 0; g < groupList.Count; g++)
            {
                // A null group name becomes empty for the header and hash, while the filters below
                // still compare against groupList[g], so null-group quests still match.
                string groupName = groupList[g] ?? string.Empty;
                int groupHash = groupName.GetHashCode();

                var groupData = new QuestDiaryGroupData
                {
                    Group = groupName,
                    Hash = groupHash
                };

                List<ClientQuestProgress> activeGroupQuests = new List<ClientQuestProgress>();
                for (int i = 0; i < Quests.Count; i++)
                {
                    ClientQuestProgress prog = Quests[i];
                    if (prog == null || prog.QuestInfo == null || prog.QuestInfo.Group != groupList[g])
                        continue;

                    activeGroupQuests.Add(prog);
                }

                List<ClientQuestInfo> completedGroupQuests = new List<ClientQuestInfo>();
                for (int i = 0; i < completedQuests.Count; i++)
                {
                    ClientQuestInfo info = completedQuests[i];
                    if (info == null || info.Group != groupList[g])
                        continue;

                    completedGroupQuests.Add(info);
                }

                // Active counts unfinished quests; claim counts quests finished but still held,
                // i.e. not yet handed in.
                int activeCount = 0;
                int claimCount = 0;
                for (int i = 0; i < activeGroupQuests.Count; i++)
                {
                    ClientQuestProgress prog = activeGroupQuests[i];
                    // The counters leave out repeatable and daily quests, but the display list
                    // still holds them. A finished but unclaimed quest counts as claimable.
                    if (prog == null || prog.QuestInfo == null || isRepeatableOrDaily(prog.QuestInfo))
                        continue;

                    if (prog.Completed)
                        claimCount++;
                    else
                        activeCount++;
                }

                // Counts only the group's completed one-time quests, with no reachability test.
                int completedCount = 0;
                for (int i = 0; i < completedGroupQuests.Count; i++)
                {
                    if (isRepeatableOrDaily(completedGroupQuests[i]))
                        continue;

                    completedCount++;
                }

                // All non-repeatable quests of this group that the user can currently reach, taken
                // from the full quest info list.
                int totalPossibleCount = 0;
                if (GameScene.QuestInfoList != null)
                {
                    for (int i = 0; i < GameScene.QuestInfoList.Count; i++)
                    {
                        ClientQuestInfo info = GameScene.QuestInfoList[i];
                        if (info == null || info.Group != groupList[g])
                            continue;

                        if (isRepeatableOrDaily(info) || !isReachable(info))
                            continue;

                        totalPossibleCount++;
                    }
                }

                // QuestInfo is non-null here because entries with a null QuestInfo were filtered
                // out above.
                int visibleActiveCount = 0;
                for (int i = 0; i < activeGroupQuests.Count; i++)
                {
                    ClientQuestInfo info = activeGroupQuests[i].QuestInfo;
                    if (isRepeatableOrDaily(info) || !isReachable(info))
                        continue;

                    visibleActiveCount++;
                }

                int visibleCompletedCount = 0;
                for (int i = 0; i < completedGroupQuests.Count; i++)
                {
                    ClientQuestInfo info = completedGroupQuests[i];
                    if (isRepeatableOrDaily(info) || !isReachable(info))
                        continue;

                    visibleCompletedCount++;
                }

                // Reachable quests neither held nor done: 10 possible, 2 active and 5 completed
                // gives 3; Max keeps the result from going negative.
                int undiscoveredCount = Math.Max(0, totalPossibleCount - visibleActiveCount - visibleCompletedCount);

                // Fill the final list
                groupData.ActiveCount = activeCount;
                groupData.ClaimCount = claimCount;
                groupData.CompletedCount = completedCount;
                groupData.UndiscoveredCount = undiscoveredCount;
                // Active quests come first, repeatable ones included, followed by completed
                // one-time quests.
                groupData.DisplayList.AddRange(activeGroupQuests);

                for (int i = 0; i < completedGroupQuests.Count; i++)
                {
                    ClientQuestInfo info = completedGroupQuests[i];
                    if (isRepeatableOrDaily(info))
                        continue;

                    // Completed quests have no progress entry, so one is built marked as done and
                    // not taken, using the quest's Index as Id.
                    groupData.DisplayList.Add(new ClientQuestProgress
                    {
                        Id = info.Index,
                        QuestInfo = info,
                        Taken = false,
                        Completed = true,
                        New = false
                    });
                }

                _groupData.Add(groupData);
            }

            // Must run after _groupData is filled, and uses the expansion set as it stands now.
            UpdateTotalLinesCount();

            // Pulls the view back when the list has shrunk, e.g. after collapsing a group: total
            // 20 lines with start 10 becomes start 0.
            if (startLineIndex > totalLinesCount - MaxVisibleLines)
                startLineIndex = Math.Max(0, totalLinesCount - MaxVisibleLines);

            int nextY = 0;
            int linesDrawn = 0;
            int linesBefore = 0;

            for (int g = 0; g < _groupData.Count; g++)
            {
                var data = _groupData[g];
                int groupHash = data.Hash;
                bool expanded = ExpandedGroupHashes.Contains(groupHash);

                var displayList = data.DisplayList;
                // Same line rule as UpdateTotalLinesCount: one header plus one line per quest when
                // expanded.
                int groupLines = expanded ? displayList.Count + 1 : 1;

                // Skip groups above the view:
                if (linesBefore + groupLines <= startLineIndex)
                {
                    // The whole group lies above the view, so only its lines are counted and no
                    // control is created.
                    linesBefore += groupLines;
                    continue;
                }

                // Stop once the view is full:
                if (linesDrawn >= MaxVisibleLines)
                    break;

                // Work out how many lines of this group to draw
                int canShow = MaxVisibleLines - linesDrawn;
                // Lines of this group above the view: start 7, five lines before, a six-line group
                // gives skip 2 and drawN = Min(4, canShow).
                int skipIntoGroup = Math.Max(0, startLineIndex - linesBefore);
                int drawN = Math.Min(groupLines - skipIntoGroup, canShow);

                // Pick the quests to show from whether this group is open and skipIntoGroup > 0
                List<ClientQuestProgress> visible = displayList;
                // The header stays in view in place of the group's first visible line, so skipping
                // k lines into an open group drops k quests.
                if (expanded && skipIntoGroup > 0)
                {
                    // the header stays in view; skip skipIntoGroup quests
                    if (skipIntoGroup < displayList.Count)
                        visible = displayList.Skip(skipIntoGroup).Take(drawN - 1).ToList();
                    else
                        visible = new List<ClientQuestProgress>();
                }
                else if (!expanded)
                {
                    // closed group ⇒ no quests
                    visible = new List<ClientQuestProgress>();
                }
                else
                {
                    // open group ⇒ skipIntoGroup == 0, so take the first drawN - 1 quests
                    if (drawN - 1 < displayList.Count)
                        visible = displayList.Take(drawN - 1).ToList();
                }

                // The control gets only the visible slice of quests, but always draws its header
                // and the group's full counts.
                var groupCtrl = new QuestGroupQuestItem(
                    data.Group,
                    visible,
                    expanded,
                    data.ActiveCount,
                    data.ClaimCount,
                    data.CompletedCount,
                    data.UndiscoveredCount
                )
                {
                    Parent = _scrollArea,
                    Location = new Point(0, nextY),
                    Visible = true
                };
                // Hooks the wheel on the new control and all its children so scrolling works over
                // it.
                AttachWheel(groupCtrl);

                // Toggle event
                groupCtrl.ExpandedChanged += (o, e) =>
                {
                    // The new state goes only into ExpandedGroupHashes; nothing here writes it
                    // back to settings.
                    if (groupCtrl.Expanded)
                        ExpandedGroupHashes.Add(groupHash);
                    else
                        ExpandedGroupHashes.Remove(groupHash);

                    // A full rebuild is needed because expanding or collapsing changes the total
                    // line count and the layout of every later group.
                    DisplayQuests();
                };

                // Vertical placement follows each control's actual height, while scrolling is
                // counted in lines.
                nextY += groupCtrl.SizeY;
                // Adds the lines this group takes in the view, which the full-view check compares
                // against MaxVisibleLines.
                linesDrawn += drawN;
                TaskGroups.Add(groupCtrl);

                // Adds all of the group's lines, including skipped ones, so later groups compute
                // their skip offset correctly.
                linesBefore += groupLines;
            }

            AdjustScrollButtons();
        }

        public void ClearLog()
        {
            foreach (var g in TaskGroups)
                g.Dispose();
            TaskGroups.Clear();
        }

        /// <summary>
        /// The Visible guard prevents a reload when already shown; each real show reloads the
        /// expansion state and rebuilds.
        /// </summary>
        public override void Show()
        {
            if (Visible) return;
            Visible = true;

            LoadExpandedGroups();
            DisplayQuests();
        }

        public override void Hide()
        {
            if (!Visible) return;
            Visible = false;
        }

        private void LoadExpandedGroups()
        {
            // Tracked-quest settings are loaded under the user's name.
            Settings.LoadTrackedQuests(GameScene.User.Name);
            // The loaded TrackedQuests values are used as group-name hashes for the expansion set.
            ExpandedGroupHashes = Settings.TrackedQuests != null
                ? new HashSet<int>(Settings.TrackedQuests)
                : new HashSet<int>();
        }

        /// <summary>
        /// Counts lines for every group, not only the ones drawn, which scrolling uses as its
        /// limit.
        /// </summary>
        private void UpdateTotalLinesCount()
        {
            totalLinesCount = 0;
            for (int i = 0; i < _groupData.Count; i++)
            {
                var data = _groupData[i];
                bool expanded = ExpandedGroupHashes.Contains(data.Hash);
                totalLinesCount += expanded
                    ? data.DisplayList.Count + 1
                    : 1;
            }
        }

        private void AdjustScrollButtons()
        {
            // Buttons are enabled only when a scroll in that direction would move the view,
            // matching the checks in ScrollUp and ScrollDown.
            _upButton.Enabled = startLineIndex > 0;
            _downButton.Enabled = startLineIndex + MaxVisibleLines < totalLinesCount;
        }

        /// <summary>
        /// The base control is disposed first, then the quest list is emptied and the group
        /// controls disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Quests.Clear();
            ClearLog();
        }
        #endregion

        /// <summary>
        /// Per-group result of DisplayQuests: the counts shown in the header plus the rows shown
        /// when expanded.
        /// </summary>
        private sealed class QuestDiaryGroupData
        {
            public string Group;
            public int Hash;
            public int ActiveCount;
            public int ClaimCount;
            public int CompletedCount;
            public int UndiscoveredCount;
            public List<ClientQuestProgress> DisplayList = new List<ClientQuestProgress>();
        }
    }
}
