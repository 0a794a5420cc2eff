/*
 * Draws a banner centred at the top of the screen with a maintenance message from the server, with
 * an optional countdown. Update applies each MaintenanceInfo packet: a disabled packet clears all
 * state and hides the banner, and an enabled one saves the message and a target time on the
 * CMain.Time clock. Process is meant to run every frame and only redraws when the whole-second
 * countdown value changes. Each redraw resizes the banner to fit the text and centres it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Client.MirControls;

namespace Client.MirScenes.Dialogs
{
    public sealed class MaintenanceBannerDialog : MirControl
    {
        private readonly MirLabel _textLabel;
        private bool _showCountdown;
        /// <summary>
        /// Target end time in milliseconds on the CMain.Time clock.
        /// </summary>
        private long _targetTime;
        private string _baseMessage = string.Empty;
        /// <summary>
        /// Sentinel that no real remaining value can equal, so the next countdown refresh always
        /// redraws.
        /// </summary>
        private int _lastRemainingSeconds = int.MinValue;

        public MaintenanceBannerDialog()
        {
            DrawControlTexture = true;
            BackColour = Color.FromArgb(210, 45, 20, 20);
            Border = true;
            BorderColour = Color.Goldenrod;
            Opacity = 0.85F;
            NotControl = true;
            Movable = false;
            Sort = true;
            Size = new Size(240, 30);
            Location = new Point((Settings.ScreenWidth - Size.Width) / 2, 6);

            _textLabel = new MirLabel
            {
                Parent = this,
                NotControl = true,
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter,
                Font = new Font(Settings.FontName, 9F, FontStyle.Bold),
                ForeColour = Color.Gold,
                OutLine = true,
                OutLineColour = Color.Black,
                Location = new Point(8, 4),
                Size = new Size(Size.Width - 16, Size.Height - 8),
                Text = string.Empty
            };
        }

        public void Update(ServerPackets.MaintenanceInfo p)
        {
            if (!p.Enabled)
            {
                _baseMessage = string.Empty;
                _showCountdown = false;
                _targetTime = 0;
                _lastRemainingSeconds = int.MinValue;
                Visible = false;
                _textLabel.Text = string.Empty;
                return;
            }

            // An empty or whitespace-only message falls back to the localized default text.
            _baseMessage = string.IsNullOrWhiteSpace(p.Message)
                ? GameLanguage.MaintenanceBannerDefaultSoon
                : p.Message.Trim();
            _showCountdown = p.ShowCountdown;

            int rem = Math.Max(0, p.RemainingSeconds);
            // The 1000L factor makes the product a long, so a large RemainingSeconds cannot
            // overflow int; e.g. 90 seconds gives now + 90000.
            _targetTime = CMain.Time + rem * 1000L;
            _lastRemainingSeconds = int.MinValue;
            Visible = true;
            RefreshText(force: true);
        }

        public void Process()
        {
            // A banner without a countdown never changes after Update, so nothing is done per
            // frame.
            if (!Visible || !_showCountdown)
                return;

            RefreshText(force: false);
        }

        private void RefreshText(bool force)
        {
            string line;
            if (_showCountdown)
            {
                double sec = (_targetTime - CMain.Time) / 1000.0;
                // Ceiling rounds partial seconds up, e.g. 89.2 left shows 90; once the target
                // passes the value stays at 0.
                int remaining = Math.Max(0, (int)Math.Ceiling(sec));
                // Skips the text update and the measuring inside the same displayed second.
                if (!force && remaining == _lastRemainingSeconds)
                    return;

                _lastRemainingSeconds = remaining;
                line = _baseMessage + " (" + FormatRemaining(remaining) + ")";
            }
            else
            {
                if (!force)
                    return;
                line = _baseMessage;
            }

            _textLabel.Text = line;
            ResizeToText(line);
        }

        private void ResizeToText(string text)
        {
            // Width is text plus 28 padding, kept between 180 and screen width minus 240; e.g. a
            // 100px text on a 1024 screen gives 180.
            int textPx = TextRenderer.MeasureText(CMain.Graphics, text ?? string.Empty, _textLabel.Font).Width;
            int maxW = Settings.ScreenWidth - 240;
            int minW = 180;
            int paddingTotal = 28;
            int w = Math.Max(minW, Math.Min(maxW, textPx + paddingTotal));

            Size = new Size(w, 30);
            Location = new Point((Settings.ScreenWidth - Size.Width) / 2, 6);
            _textLabel.Location = new Point(8, 4);
            _textLabel.Size = new Size(Size.Width - 16, Size.Height - 8);
        }

        private static string FormatRemaining(int remainingSeconds)
        {
            // At zero or below the localized word for "soon" replaces a time.
            if (remainingSeconds <= 0)
                return GameLanguage.MaintenanceBannerSoonWord;

            // E.g. 3725 gives h=1, m=2, s=5 and shows "1h 2m", since seconds are dropped once
            // hours appear; 125 shows "2m 5s".
            int h = remainingSeconds / 3600;
            int m = (remainingSeconds % 3600) / 60;
            int s = remainingSeconds % 60;
            if (h > 0)
                return m > 0 ? $"{h}h {m}m" : $"{h}h";
            if (m > 0)
                return s > 0 ? $"{m}m {s}s" : $"{m}m";
            return $"{s}s";
        }
    }
}
