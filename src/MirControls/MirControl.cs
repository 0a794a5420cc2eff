// The controls draw themselves with System.Drawing onto the game window: this is a plain stand-in
// for the game's own renderer, with no textures, effects or animation.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Client.MirSounds;

namespace Client.MirControls
{
    public class MirControl : IDisposable
    {
        protected static readonly Font DefaultFont = new Font(Settings.FontName, 8F);

        private MirControl _parent;
        private Size _size;

        /// <summary>
        /// Children in drawing order: later ones are drawn over, and take the mouse before, earlier ones.
        /// </summary>
        public readonly List<MirControl> Controls = new List<MirControl>();

        public Point Location { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool NotControl, Movable, Sort, Modal;
        public string Hint;
        public SoundList Sound;

        public bool DrawControlTexture, Border;
        public Color BackColour = Color.Empty, BorderColour = Color.Black;
        public float Opacity = 1F;

        public bool IsDisposed { get; private set; }

        public event EventHandler Click;
        public event MouseEventHandler MouseWheel;

        public MirControl Parent
        {
            get => _parent;
            set
            {
                if (_parent == value) return;
                _parent?.Controls.Remove(this);
                _parent = value;
                _parent?.Controls.Add(this);
            }
        }

        public virtual Size Size
        {
            get => _size;
            set => _size = value;
        }

        public Point DisplayLocation => _parent == null
            ? Location
            : new Point(_parent.DisplayLocation.X + Location.X, _parent.DisplayLocation.Y + Location.Y);

        public Rectangle DisplayRectangle => new Rectangle(DisplayLocation, Size);

        /// <summary>
        /// The location that centres this control on the screen.
        /// </summary>
        public Point Center => new Point((Settings.ScreenWidth - Size.Width) / 2, (Settings.ScreenHeight - Size.Height) / 2);

        public void BringToFront()
        {
            if (_parent == null) return;
            _parent.Controls.Remove(this);
            _parent.Controls.Add(this);
        }

        public virtual void Show() => Visible = true;
        public virtual void Hide() => Visible = false;

        public void RaiseClick(EventArgs e) => Click?.Invoke(this, e);
        public void RaiseMouseWheel(MouseEventArgs e) => MouseWheel?.Invoke(this, e);

        /// <summary>
        /// The topmost visible, enabled control at a screen point that is not NotControl, searched from
        /// this one down.
        /// </summary>
        public MirControl ControlAt(Point point)
        {
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (!Controls[i].Visible) continue;
                MirControl hit = Controls[i].ControlAt(point);
                if (hit != null) return hit;
            }

            return !NotControl && Enabled && DisplayRectangle.Contains(point) ? this : null;
        }

        public virtual void Draw(Graphics graphics)
        {
            if (!Visible || IsDisposed) return;

            DrawControl(graphics);
            foreach (MirControl child in Controls.ToArray())
                child.Draw(graphics);
        }

        protected virtual void DrawControl(Graphics graphics)
        {
            Rectangle area = DisplayRectangle;
            if (DrawControlTexture)
                using (SolidBrush brush = new SolidBrush(Color.FromArgb((int)(BackColour.A * Opacity), BackColour)))
                    graphics.FillRectangle(brush, area);

            if (Border)
                using (Pen pen = new Pen(BorderColour))
                    graphics.DrawRectangle(pen, area.X, area.Y, area.Width - 1, area.Height - 1);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Takes the control off its parent and disposes its children.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed) return;
            IsDisposed = true;

            Parent = null;
            foreach (MirControl child in Controls.ToArray())
                child.Dispose();
            Controls.Clear();
        }
    }
}
