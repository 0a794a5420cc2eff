/*
 * Shows a modal panel for raising a learned spell to a target level from 4 to 7 by spending SP.
 * Picking a level button calls SelectLevel, which clears the cached requirements and sends
 * RequestMagicUpgradeInfo. The server's reply is handed to ApplyUpgradeInfo, which accepts it only
 * if it matches the current spell and the selected level, then fills the requirement labels, the
 * two preview columns and their hover hint. Save runs local checks, asks for confirmation, then
 * sends MagicUpdate and closes the panel. The static Instance holds the most recently built panel
 * until that same panel is disposed.
 */
using Client.MirControls;
using Client.MirGraphics;
using Client.MirNetwork;
using Client.MirObjects;
using Client.MirSounds;
using System;
using System.Collections.Generic;
using System.Linq;
using C = ClientPackets;
using S = ServerPackets;

namespace Client.MirScenes.Dialogs
{
    public sealed class UpdateMagicPanel : MirImageControl
    {
        public MirButton SaveButton, CancelButton;
        public MirLabel TitleLabel, RequiredLevelLabel, RequiredSPLabel;

        public MirLabel UpgradeInfoLabelLeft;
        public MirLabel UpgradeInfoLabelRight;

        public MirImageControl MagicImage;
        /// <summary>
        /// Button i stands for target level i + 4. Its images come in blocks of eight: i*8+5
        /// normal, +6 hover, +7 pressed or locked, and +8 selected.
        /// </summary>
        public MirButton[] MKeys;

        public ClientMagic Magic;

        /// <summary>
        /// Target level, from 4 to 7 once a level is chosen. It stays 0 if no selection is ever
        /// made, and the Save handler rejects anything below 4.
        /// </summary>
        private byte SelectedLevel;
        /// <summary>
        /// RequiredLevel and RequiredSP are reset to 0 on every selection and filled by
        /// ApplyUpgradeInfo. Save treats both being 0 as "reply not yet received".
        /// </summary>
        private ushort RequiredLevel;
        private uint RequiredSP;

        /// <summary>
        /// Set by the constructor. Dispose clears it only while it still refers to the same panel,
        /// so disposing an older panel never clears a newer one.
        /// </summary>
        public static UpdateMagicPanel Instance { get; private set; }

        /// <summary>
        /// Turns the short keys at the start of server-sent upgrade lines into readable names. The
        /// lookup ignores case, so "dr" and "DR" both match.
        /// </summary>
        private static readonly Dictionary<string, string> UpgradeKeyPretty = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["DR"] = "Damage Reduction",
            ["Acc"] = "Accuracy",
            ["Hit"] = "Hit Chance",
            ["CD"] = "Cooldown",
            ["MP"] = "Mana Cost",
            ["Mult"] = "Multiplier",
            ["Pw"] = "Power",
            ["Dur"] = "Duration",
            ["AoE"] = "Area",
            ["Stn"] = "Stun",
            ["Slow"] = "Slow",
            ["Slow%"] = "Slow Chance",
            ["Frz%"] = "Freeze Chance",
            ["Pois%"] = "Poison Chance",
            ["PDur"] = "Poison Duration",
            ["HP"] = "HP Bonus",
            ["HPRegen"] = "HP Regen",
            ["MPRegen"] = "MP Regen",
            ["MaxDC"] = "Max DC",
            ["Grp"] = "Group Dmg",
            ["Agi"] = "Agility",
            ["AS"] = "Attack Speed",
            ["TPMP%"] = "Teleport MP Penalty",
            ["MP%"] = "MP Penalty",
            ["CC"] = "Control Duration",
            ["Wall"] = "Wall Shot",
            ["Shld"] = "Shield",
            ["Use"] = "Uses",
            ["Rng"] = "Range",
            ["Tgt"] = "Target Limit",
            ["Hex"] = "Hex Traps",
            ["Agg"] = "Aggro",
            ["Pull"] = "Pull",
            ["Bk"] = "Backstep Dist",
            ["PetLv"] = "Pet Level",
            ["PetMax"] = "Pet Max Level",
            ["PetDC"] = "Pet DC Bonus",
            ["PetAC"] = "Pet AC Bonus",
            ["Alive"] = "Alive Time",
            ["HPLe"] = "HP Leech",
            ["Lch%"] = "Leech Chance",
            ["MPStl"] = "MP Steal",
            ["Proc"] = "Proc",
            ["Trk"] = "Trickshot Penalty",
            ["Ch"] = "Chance",
            ["Suc"] = "Success",
            ["Clr"] = "Cleanse Chance",
            ["ES%"] = "Energy Shield",
            ["D/M/S"] = "DC/MC/SC Bonus"
        };

        /// <summary>
        /// Splits at the first colon, looks up the trimmed key and turns "-&gt;" into an arrow. For
        /// example, "CD: 10-&gt;8" becomes "Cooldown: 10 → 8". Unknown keys are kept as written,
        /// but the line is rebuilt as "key: rest".
        /// </summary>
        private static string ExpandUpgradeLine(string line)
        {
            if (string.IsNullOrWhiteSpace(line)) return string.Empty;
            // Lines that begin with an ellipsis, such as the overflow marker built in
            // ApplyUpgradeInfo, pass through unchanged.
            if (line.StartsWith("…")) return line;

            int colon = line.IndexOf(':');
            // If there is no colon, or the colon is the first character, there is no key, so the
            // line is returned as it came.
            if (colon <= 0) return line;

            string key = line.Substring(0, colon).Trim();
            string rest = line.Substring(colon + 1).Trim();

            rest = rest.Replace("->", " → ");

            if (!UpgradeKeyPretty.TryGetValue(key, out string name))
                name = key;

            return $"{name}: {rest}";
        }

        /// <summary>
        /// Builds the hover hint from the full, untruncated list, expanding each line and skipping
        /// blank ones. A null list, or one with only blank lines, gives the placeholder text.
        /// </summary>
        private static string BuildUpgradeHint(IEnumerable<string> rawLines)
        {
            if (rawLines == null) return "No changes to display.";

            var lines = new List<string>();
            foreach (var s in rawLines)
            {
                if (string.IsNullOrWhiteSpace(s)) continue;
                lines.Add(ExpandUpgradeLine(s));
            }

            if (lines.Count == 0) return "No changes to display.";
            return string.Join("\n", lines);
        }

        public UpdateMagicPanel(ClientMagic magic)
        {
            Magic = magic;
            Instance = this;

            Modal = true;
            Index = 0;
            Library = Libraries.CustomSkillsUI;
            Location = Center;
            Parent = GameScene.Scene;
            Visible = true;

            MagicImage = new MirImageControl
            {
                Location = new System.Drawing.Point(30, 44),
                Index = magic.Icon * 2,
                Library = Libraries.MagIcon2,
                Parent = this
            };

            TitleLabel = new MirLabel
            {
                Location = new System.Drawing.Point(40, 24),
                Size = new System.Drawing.Size(100, 16),
                Text = magic.Name,
                Parent = this,
                Font = new System.Drawing.Font(Settings.FontName, 9F, System.Drawing.FontStyle.Regular),
                ForeColour = System.Drawing.Color.White,
                DrawFormat = System.Windows.Forms.TextFormatFlags.VerticalCenter
            };

            RequiredLevelLabel = new MirLabel
            {
                Location = new System.Drawing.Point(65, 44),
                Size = new System.Drawing.Size(80, 14),
                Text = "Level: —",
                Parent = this,
                Font = new System.Drawing.Font(Settings.FontName, 8F, System.Drawing.FontStyle.Regular),
                ForeColour = System.Drawing.Color.Gainsboro,
                DrawFormat = System.Windows.Forms.TextFormatFlags.VerticalCenter
            };

            RequiredSPLabel = new MirLabel
            {
                Location = new System.Drawing.Point(65, 58),
                Size = new System.Drawing.Size(80, 14),
                Text = "SP: —",
                Parent = this,
                Font = new System.Drawing.Font(Settings.FontName, 8F, System.Drawing.FontStyle.Regular),
                ForeColour = System.Drawing.Color.Gainsboro,
                DrawFormat = System.Windows.Forms.TextFormatFlags.VerticalCenter
            };

            // The preview area is a 220x45 box split into two columns. Each column is colW = (220
            // - 6) / 2 = 107 pixels wide, so the right column starts at x = 150 + 107 + 6 = 263.
            int boxX = 150;
            int boxY = 35;
            int boxW = 220;
            int boxH = 45;

            int gap = 6;
            int colW = (boxW - gap) / 2;

            UpgradeInfoLabelLeft = new MirLabel
            {
                Location = new System.Drawing.Point(boxX, boxY),
                Size = new System.Drawing.Size(colW, boxH),
                Text = string.Empty,
                Parent = this,
                Font = new System.Drawing.Font(Settings.FontName, 7F, System.Drawing.FontStyle.Regular),
                ForeColour = System.Drawing.Color.White,
                DrawFormat = System.Windows.Forms.TextFormatFlags.Top | System.Windows.Forms.TextFormatFlags.Left
            };

            UpgradeInfoLabelRight = new MirLabel
            {
                Location = new System.Drawing.Point(boxX + colW + gap, boxY),
                Size = new System.Drawing.Size(colW, boxH),
                Text = string.Empty,
                Parent = this,
                Font = new System.Drawing.Font(Settings.FontName, 7F, System.Drawing.FontStyle.Regular),
                ForeColour = System.Drawing.Color.White,
                DrawFormat = System.Windows.Forms.TextFormatFlags.Top | System.Windows.Forms.TextFormatFlags.Left
            };

            CancelButton = new MirButton
            {
                Index = 147,
                HoverIndex = 148,
                PressedIndex = 149,
                Library = Libraries.CustomSkillsUI,
                Parent = this,
                Location = new System.Drawing.Point(295, 150)
            };
            // Cancel sends nothing and only closes the panel.
            CancelButton.Click += (o, e) => Dispose();

            SaveButton = new MirButton
            {
                Library = Libraries.CustomSkillsUI,
                Parent = this,
                Location = new System.Drawing.Point(60, 150),
                Index = 141,
                HoverIndex = 142,
                PressedIndex = 143
            };
            // The checks run in this order: a level is chosen, the server reply has arrived, the
            // spell is at least level 3, the character level is high enough, and there is enough
            // SP. Nothing is sent until the confirmation box is accepted.
            SaveButton.Click += (o, e) =>
            {
                if (SelectedLevel < 4)
                {
                    new MirMessageBox("Choose a level before accepting.", MirMessageBoxButtons.OK).Show();
                    return;
                }

                if (RequiredLevel == 0 && RequiredSP == 0)
                {
                    new MirMessageBox("Please wait for the upgrade information.", MirMessageBoxButtons.OK).Show();
                    return;
                }

                if (Magic.Level < 3)
                {
                    new MirMessageBox("You must reach at least level 3 of the ability to raise it.", MirMessageBoxButtons.OK).Show();
                    return;
                }

                if (MapObject.User.Level < RequiredLevel)
                {
                    new MirMessageBox("You do not have the level needed to learn this skill.", MirMessageBoxButtons.OK).Show();
                    return;
                }

                if (GameScene.CurrentSP < RequiredSP)
                {
                    new MirMessageBox("You don't have enough SP.", MirMessageBoxButtons.OK).Show();
                    return;
                }

                var msgBox = new MirMessageBox("Do you want to raise the level skill?", MirMessageBoxButtons.OKCancel);
                // SelectedLevel is read when OK is clicked, not when the box opens. After sending,
                // the panel disposes itself.
                msgBox.OKButton.Click += (o1, a) =>
                {
                    Network.Enqueue(new ClientPackets.MagicUpdate
                    {
                        Magic = Magic.Spell,
                        TargetLevel = SelectedLevel
                    });
                    Dispose();
                };
                msgBox.Show();
            };

            // The four buttons sit at x = 30, 75, 120 and 165.
            MKeys = new MirButton[4];
            for (int i = 0; i < MKeys.Length; i++)
            {
                // The index is copied so each click handler captures its own value. For example,
                // button 0 always selects level 4.
                int buttonIndex = i;
                MKeys[i] = new MirButton
                {
                    Index = buttonIndex * 8 + 5,
                    HoverIndex = buttonIndex * 8 + 6,
                    PressedIndex = buttonIndex * 8 + 7,
                    Library = Libraries.CustomSkillsUI,
                    Parent = this,
                    Location = new System.Drawing.Point(30 + buttonIndex * 45, 90),
                    Sound = SoundList.ButtonA
                };

                MKeys[i].Click += (o, e) =>
                {
                    SelectLevel((byte)(buttonIndex + 4));
                };
            }

            // For spells excluded by MagicCanUseSP, the level buttons are hidden and the
            // constructor returns before any selection. SelectedLevel therefore stays 0, and Save
            // refuses to proceed.
            if (!MagicCanUseSP(Magic.Spell))
            {
                for (int i = 0; i < MKeys.Length; i++)
                    MKeys[i].Visible = false;

                RequiredLevelLabel.Text = "Level: —";
                RequiredSPLabel.Text = "SP: —";

                if (UpgradeInfoLabelLeft != null) UpgradeInfoLabelLeft.Text = "";
                if (UpgradeInfoLabelRight != null) UpgradeInfoLabelRight.Text = "";
                return;
            }

            // The default is the level after the current one, limited to the range 4 to 7. A spell
            // at level 5 opens on 6, one at level 2 opens on 4, and one at level 7 gives 8, which
            // is clamped to 7.
            byte defaultSelect = 4;

            if (Magic != null)
            {
                if (Magic.Level >= 4) defaultSelect = (byte)(Magic.Level + 1);

                if (defaultSelect < 4) defaultSelect = 4;
                if (defaultSelect > 7) defaultSelect = 7;
            }

            SelectLevel(defaultSelect);

            // A spell at level 7 has nothing left to raise, so Save is disabled. HighlightLevel
            // has also locked all four buttons in this case.
            if (Magic != null && Magic.Level >= 7)
            {
                SaveButton.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ReferenceEquals(Instance, this))
                Instance = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// The requirements are cleared before the request is sent, so Save stays blocked until the
        /// matching reply arrives. A request goes out on every click, even when the same level is
        /// clicked again.
        /// </summary>
        private void SelectLevel(byte level)
        {
            SelectedLevel = level;
            HighlightLevel(level);

            RequiredLevel = 0;
            RequiredSP = 0;

            RequiredLevelLabel.Text = $"Level: …";
            RequiredSPLabel.Text = $"SP: …";

            if (UpgradeInfoLabelLeft != null) UpgradeInfoLabelLeft.Text = "";
            if (UpgradeInfoLabelRight != null) UpgradeInfoLabelRight.Text = "";

            Network.Enqueue(new ClientPackets.RequestMagicUpgradeInfo
            {
                Magic = Magic.Spell,
                TargetLevel = SelectedLevel
            });
        }

        /// <summary>
        /// A reply for another spell, or for a level the user has since moved away from, is
        /// dropped. This stops an older reply from overwriting the requirements of the current
        /// choice.
        /// </summary>
        public void ApplyUpgradeInfo(ServerPackets.MagicUpgradeInfo p)
        {
            if (Magic == null) return;
            if (p.Magic != Magic.Spell) return;
            if (p.TargetLevel != SelectedLevel) return;

            RequiredLevel = p.RequiredLevel;
            RequiredSP = p.RequiredSP;

            RequiredLevelLabel.Text = $"Level: {RequiredLevel}";
            RequiredSPLabel.Text = $"SP: {RequiredSP}";

            // The packet's list is copied, so removing blank lines and truncating never change
            // p.Lines. BuildUpgradeHint reads p.Lines further down.
            var lines = p.Lines == null ? new List<string>() : new List<string>(p.Lines);
            lines.RemoveAll(s => string.IsNullOrWhiteSpace(s));

            // Only six slots fit in the two columns, so the sixth slot is replaced with a marker
            // carrying the count of lines left out, its own line included.
            if (lines.Count > 6)
            {
                // With 9 lines, extra = 9 - 5 = 4. Lines one to five are kept, and the sixth slot
                // shows "… +4 more".
                int extra = lines.Count - 5;
                lines = lines.GetRange(0, 6);
                lines[5] = $"… +{extra} more";
            }

            string leftText = string.Empty;
            string rightText = string.Empty;

            if (lines.Count == 0)
            {
                leftText = "No changes to display.";
            }
            else
            {
                // The left column gets lines one to three and the right column gets lines four to
                // six. With three lines or fewer, the right column stays empty.
                leftText = string.Join("\n", lines.Take(3));
                rightText = string.Join("\n", lines.Skip(3).Take(3));
            }

            if (UpgradeInfoLabelLeft != null) UpgradeInfoLabelLeft.Text = leftText;
            if (UpgradeInfoLabelRight != null) UpgradeInfoLabelRight.Text = rightText;

            // The hint is built from the original p.Lines, so hovering shows every line, including
            // those cut from the columns.
            string hint = BuildUpgradeHint(p.Lines);

            if (UpgradeInfoLabelLeft != null) UpgradeInfoLabelLeft.Hint = hint;
            if (UpgradeInfoLabelRight != null) UpgradeInfoLabelRight.Hint = hint;
        }

        private void HighlightLevel(int level)
        {
            // Buttons for levels already reached are locked. lockedCount is Level - 3, so level 5
            // locks two buttons (levels 4 and 5), and level 3 or below locks none.
            int lockedCount = 0;
            // Below level 4 nothing is locked, so all four buttons are available.
            if (Magic != null && Magic.Level >= 4)
                lockedCount = Magic.Level - 3;

            if (lockedCount < 0) lockedCount = 0;
            // This caps the count at four buttons, so level 7 locks every button and no higher
            // level can run past the array.
            if (lockedCount > MKeys.Length) lockedCount = MKeys.Length;

            for (int i = 0; i < MKeys.Length; i++)
            {
                // A locked button shows its pressed image in all three states and is disabled, so
                // clicking it cannot select that level.
                if (i < lockedCount)
                {
                    MKeys[i].Index = i * 8 + 7;
                    MKeys[i].HoverIndex = i * 8 + 7;
                    MKeys[i].PressedIndex = i * 8 + 7;
                    MKeys[i].Enabled = false;
                    continue;
                }

                // Each unlocked button is reset to its normal images first, which clears the
                // highlight left by the previous selection.
                MKeys[i].Enabled = true;
                MKeys[i].Index = i * 8 + 5;
                MKeys[i].HoverIndex = i * 8 + 6;
                MKeys[i].PressedIndex = i * 8 + 7;

                // The button matching the selected level switches to its selected image. If that
                // button is locked, the continue above skips it, so it gets no highlight.
                if (level - 4 == i)
                {
                    MKeys[i].Index = i * 8 + 8;
                    MKeys[i].HoverIndex = i * 8 + 8;
                    MKeys[i].PressedIndex = i * 8 + 8;
                }
            }
        }

        /// <summary>
        /// Four spells return false and all others return true. The constructor uses the result to
        /// decide whether this panel offers any level choices.
        /// </summary>
        private static bool MagicCanUseSP(Spell spell)
        {
            switch (spell)
            {
                case Spell.Mirroring:
                case Spell.Purification:
                case Spell.Focus:
                case Spell.Meditation:
                    return false;

                default:
                    return true;
            }
        }
    }
}
