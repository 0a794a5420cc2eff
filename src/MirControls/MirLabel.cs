/*
 * A text control that can size itself to its text and draw that text with a one-pixel outline.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Client.MirControls
{
    public class MirLabel : MirControl
    {
        private string _text = string.Empty;
        private bool _autoSize;

        public Font Font = DefaultFont;
        public Color ForeColour = Color.White, OutLineColour = Color.Black;
        public TextFormatFlags DrawFormat;
        public bool OutLine;

        public string Text
        {
            get => _text;
            set
            {
                // Null is stored as empty, so measuring and drawing never see null.
                _text = value ?? string.Empty;
                FitText();
            }
        }

        /// <summary>
        /// When set, the size follows the text.
        /// </summary>
        public bool AutoSize
        {
            get => _autoSize;
            set
            {
                _autoSize = value;
                FitText();
            }
        }

        private void FitText()
        {
            if (_autoSize)
                Size = TextRenderer.MeasureText(CMain.Graphics, _text, Font);
        }

        protected override void DrawControl(Graphics graphics)
        {
            base.DrawControl(graphics);
            Rectangle area = DisplayRectangle;
            if (OutLine)
            {
                // The text is drawn eight times in OutLineColour, at every offset from (-1,-1) to
                // (1,1) except the centre, and then once on top in ForeColour.
                for (int x = -1; x <= 1; x++)
                    for (int y = -1; y <= 1; y++)
                        if (x != 0 || y != 0)
                            TextRenderer.DrawText(graphics, _text, Font, new Rectangle(area.X + x, area.Y + y, area.Width, area.Height), OutLineColour, DrawFormat);
            }
            TextRenderer.DrawText(graphics, _text, Font, area, ForeColour, DrawFormat);
        }
    }
}
