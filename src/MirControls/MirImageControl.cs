/*
 * Draws one image from an MLibrary over the base background and border, and takes the size of that
 * image until a size is assigned.
 */
using System.Drawing;
using Client.MirGraphics;

namespace Client.MirControls
{
    public class MirImageControl : MirControl
    {
        private bool _sizeSet;

        public MLibrary Library;
        public int Index;
        public bool DrawImage = true;

        /// <summary>
        /// The image's size, unless a size has been set.
        /// </summary>
        public override Size Size
        {
            // Once Size is set, the image size is no longer used; with no Library, the stored size
            // is used, which is 0 by 0 until set.
            get => _sizeSet || Library == null ? base.Size : Library.GetSize(Index);
            set
            {
                base.Size = value;
                _sizeSet = true;
            }
        }

        protected virtual int DrawIndex => Index;

        protected override void DrawControl(Graphics graphics)
        {
            base.DrawControl(graphics);
            if (DrawImage)
                Library?.Draw(graphics, DrawIndex, DisplayLocation);
        }
    }
}
