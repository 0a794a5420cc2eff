/*
 * A small popup menu for an inventory item cell, with a Use button and a favourite toggle that
 * sends a request to the server. ShowFor binds the cell, picks the toggle caption from the item's
 * current favourite flag and keeps the menu on screen. The menu opens only for items whose Info
 * allows user favourites; for any other item ShowFor hides it, Use button included. Hide clears
 * the bound cell, so a click after hiding does nothing.
 */
using System.Drawing;
using Client.MirNetwork;

namespace Client.MirControls
{
    public sealed class MirItemContextMenu : MirControl
    {
        private MirButton _use, _toggleFavourite;
        /// <summary>
        /// Cell the menu was opened for; null while hidden, which makes both click handlers return
        /// at once.
        /// </summary>
        private MirItemCell _cell;

        public MirItemContextMenu()
        {
            Size = new Size(150, 50);
            BackColour = Color.FromArgb(210, 30, 30, 30);
            DrawControlTexture = true;
            Border = true;

            _use = new MirButton
            {
                Parent = this,
                Size = new Size(146, 22),
                Location = new Point(2, 2),
                DrawImage = false,
                Text = GameLanguage.ContextMenu_Use
            };

            _toggleFavourite = new MirButton
            {
                Parent = this,
                Size = new Size(146, 22),
                Location = new Point(2, 26),
                DrawImage = false,
                Text = ""
            };

            _use.Click += (o, e) =>
            {
                if (_cell == null) return;
                _cell.UseItem();
                Hide();
            };

            // The flag is checked again here because the item can change while the menu is open.
            _toggleFavourite.Click += (o, e) =>
            {
                if (_cell?.Item == null) return;
                var item = _cell.Item;
                if (item.Info == null || !item.Info.AllowUserFavourite) return;
                // Sends the inverse of the current flag; the local UserFavourite value is not
                // changed here.
                Network.Enqueue(new ClientPackets.ToggleItemFavourite
                {
                    UniqueID = item.UniqueID,
                    Favourite = !item.UserFavourite
                });
                Hide();
            };

            Visible = false;
        }

        public void ShowFor(MirItemCell cell, Point screenLocation)
        {
            _cell = cell;
            // Clears the bound cell and hides the menu instead of showing a toggle that could not
            // act on this item.
            if (_cell?.Item == null || _cell.Item.Info == null || !_cell.Item.Info.AllowUserFavourite)
            {
                Hide();
                return;
            }

            _toggleFavourite.Text = _cell.Item.UserFavourite ? GameLanguage.ContextMenu_RemoveFavourite : GameLanguage.ContextMenu_MarkAsFavourite;
            Location = screenLocation;

            // Keeps the menu fully on screen, e.g. width 150 on a 1024-wide screen at X=950 moves
            // it to X=874.
            if (Location.X + Size.Width > Settings.ScreenWidth)
                Location = new Point(Settings.ScreenWidth - Size.Width, Location.Y);
            if (Location.Y + Size.Height > Settings.ScreenHeight)
                Location = new Point(Location.X, Settings.ScreenHeight - Size.Height);

            BringToFront();
            Visible = true;
        }

        /// <summary>
        /// Dropping the cell reference is what turns both buttons into no-ops once the menu closes.
        /// </summary>
        public override void Hide()
        {
            _cell = null;
            Visible = false;
        }
    }
}
