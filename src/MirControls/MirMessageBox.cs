/*
 * A 300 by 110 box centred on screen with a wrapped message and one or two buttons. Clicking
 * either button disposes the box, which detaches it from its parent; Show attaches it to the
 * active scene.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.MirScenes;

namespace Client.MirControls
{
    public enum MirMessageBoxButtons
    {
        OK,
        OKCancel
    }

    /// <summary>
    /// A modal message on the active scene; its buttons close it.
    /// </summary>
    public sealed class MirMessageBox : MirControl
    {
        public MirButton OKButton, CancelButton;

        public MirMessageBox(string message, MirMessageBoxButtons buttons)
        {
            Modal = true;
            DrawControlTexture = true;
            BackColour = Color.FromArgb(235, 25, 25, 25);
            Border = true;
            BorderColour = Color.Goldenrod;
            Size = new Size(300, 110);
            // Center is computed from Size, so it must come after Size is set; across this gives
            // (Settings.ScreenWidth - 300) / 2.
            Location = Center;

            new MirLabel
            {
                // NotControl makes the label ignore hit tests, so a click on the text lands on the
                // box itself.
                Parent = this,
                NotControl = true,
                Location = new Point(10, 10),
                Size = new Size(280, 56),
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak,
                Text = message
            };

            // A single 80-pixel button at x 110 is centred in 300, and two buttons at 55 and 165
            // leave 55-pixel margins with a 30-pixel gap between them.
            OKButton = NewButton("OK", buttons == MirMessageBoxButtons.OK ? 110 : 55);
            if (buttons == MirMessageBoxButtons.OKCancel)
                CancelButton = NewButton("Cancel", 165);
        }

        private MirButton NewButton(string text, int x)
        {
            MirButton button = new MirButton
            {
                Parent = this,
                Location = new Point(x, 76),
                Size = new Size(80, 24),
                DrawControlTexture = true,
                BackColour = Color.DimGray,
                Border = true,
                Text = text
            };
            button.Click += (o, e) => Dispose();
            return button;
        }

        public override void Show()
        {
            Parent = MirScene.ActiveScene;
            Visible = true;
        }
    }
}
