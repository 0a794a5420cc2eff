/*
 * Loads numbered PNG images on first use and caches them per library, and Libraries holds the
 * named sets that controls draw from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Client.MirGraphics
{
    public static class Libraries
    {
        public static readonly MLibrary
            Prguse = new MLibrary("Prguse"),
            Prguse2 = new MLibrary("Prguse2"),
            Title = new MLibrary("Title"),
            CustomSkillsUI = new MLibrary("CustomSkillsUI"),
            MagIcon2 = new MLibrary("MagIcon2");
    }

    /// <summary>
    /// A set of numbered images, read from Data/NAME/INDEX.png beside the program. An index with no
    /// file has no size and draws nothing.
    /// </summary>
    public sealed class MLibrary
    {
        private readonly string _folder;
        private readonly Dictionary<int, Image> _images = new Dictionary<int, Image>();

        public MLibrary(string name)
        {
            _folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        private Image GetImage(int index)
        {
            // A missing file is cached as null too, so the disk is checked at most once per index.
            if (!_images.TryGetValue(index, out Image image))
            {
                string path = Path.Combine(_folder, index + ".png");
                image = File.Exists(path) ? Image.FromFile(path) : null;
                _images[index] = image;
            }
            return image;
        }

        /// <summary>
        /// A missing image measures Size.Empty, which gives a MirImageControl with an unknown index
        /// a size of zero.
        /// </summary>
        public Size GetSize(int index) => GetImage(index)?.Size ?? Size.Empty;

        public void Draw(Graphics graphics, int index, Point location)
        {
            Image image = GetImage(index);
            if (image != null)
                graphics.DrawImage(image, new Rectangle(location, image.Size));
        }
    }
}
