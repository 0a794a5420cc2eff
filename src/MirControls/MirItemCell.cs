/*
 * A fixed 72 by 36 box that prints its item's name wrapped and centred, and asks the server to use
 * the item by its UniqueID.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.MirNetwork;

namespace Client.MirControls
{
    /// <summary>
    /// One inventory slot. There is no item art, so it shows the item's name.
    /// </summary>
    public sealed class MirItemCell : MirControl
    {
        private static readonly Font NameFont = new Font(Settings.FontName, 7F);

        public UserItem Item;

        public MirItemCell()
        {
            Size = new Size(72, 36);
            DrawControlTexture = true;
            BackColour = Color.FromArgb(50, 50, 50);
            Border = true;
            BorderColour = Color.Gray;
        }

        public void UseItem()
        {
            // An empty slot sends nothing, but a slot whose item has no Info still sends, because
            // only UniqueID is needed.
            if (Item == null) return;
            // Enqueue drops the packet when there is no connection, so using an item while offline
            // has no effect.
            Network.Enqueue(new ClientPackets.UseItem { UniqueID = Item.UniqueID });
        }

        protected override void DrawControl(Graphics graphics)
        {
            base.DrawControl(graphics);
            if (Item?.Info != null)
                TextRenderer.DrawText(graphics, Item.Info.Name, NameFont, DisplayRectangle, Color.White,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
