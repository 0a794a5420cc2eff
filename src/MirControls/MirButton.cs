/*
 * An image control whose image index follows the mouse state held by MirScene, with an optional
 * caption centred over the image.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.MirScenes;

namespace Client.MirControls
{
    public class MirButton : MirImageControl
    {
        public int HoverIndex = -1, PressedIndex = -1;
        public string Text;
        public Font Font = DefaultFont;
        public Color ForeColour = Color.White;

        /// <summary>
        /// PressedIndex while pressed under the mouse, HoverIndex under the mouse, else Index.
        /// </summary>
        protected override int DrawIndex
        {
            get
            {
                // A disabled button shows Index even under the mouse.
                if (MirScene.MouseControl != this || !Enabled) return Index;
                // PressedIndex and HoverIndex start at -1, and any negative value falls back to
                // Index.
                if (MirScene.ActiveControl == this) return PressedIndex >= 0 ? PressedIndex : Index;
                return HoverIndex >= 0 ? HoverIndex : Index;
            }
        }

        protected override void DrawControl(Graphics graphics)
        {
            base.DrawControl(graphics);
            if (!string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(graphics, Text, Font, DisplayRectangle, ForeColour, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
