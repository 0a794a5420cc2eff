using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.MirControls;
using Shared;

namespace Client.MirScenes
{
    /// <summary>
    /// A whole screen of controls. It takes the window's mouse and keys and hands them to the
    /// control under the mouse.
    /// </summary>
    public abstract class MirScene : MirControl
    {
        public static MirScene ActiveScene;
        /// <summary>
        /// The control under the mouse, and the one pressed and not yet released.
        /// </summary>
        public static MirControl MouseControl, ActiveControl;
        public static Point MouseLocation;

        private MirControl _dragControl;

        protected MirScene()
        {
            Size = new Size(Settings.ScreenWidth, Settings.ScreenHeight);
        }

        public abstract void Process();
        public abstract void ProcessPacket(Packet p);

        /// <summary>
        /// While a modal control is shown, only it and its children take the mouse.
        /// </summary>
        private MirControl ControlUnderMouse(Point point)
        {
            MirControl modal = Controls.LastOrDefault(c => c.Visible && c.Modal);
            return (modal ?? this).ControlAt(point);
        }

        public virtual void OnMouseDown(MouseEventArgs e)
        {
            MouseLocation = e.Location;
            MouseControl = ActiveControl = ControlUnderMouse(e.Location);

            for (MirControl control = ActiveControl; control != null; control = control.Parent)
                if (control.Sort) control.BringToFront();

            if (e.Button == MouseButtons.Left && ActiveControl != null && ActiveControl.Movable)
                _dragControl = ActiveControl;
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (_dragControl != null)
                _dragControl.Location = new Point(_dragControl.Location.X + e.X - MouseLocation.X, _dragControl.Location.Y + e.Y - MouseLocation.Y);

            MouseLocation = e.Location;
            MouseControl = ControlUnderMouse(e.Location);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            MirControl pressed = ActiveControl;
            ActiveControl = _dragControl = null;
            MouseLocation = e.Location;
            MouseControl = ControlUnderMouse(e.Location);

            if (e.Button == MouseButtons.Left && pressed != null && pressed == MouseControl)
                pressed.RaiseClick(e);
        }

        public void OnMouseWheel(MouseEventArgs e) => ControlUnderMouse(e.Location)?.RaiseMouseWheel(e);

        public virtual void OnKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Draws the scene, then the hint of the control under the mouse beside the mouse.
        /// </summary>
        public override void Draw(Graphics graphics)
        {
            base.Draw(graphics);

            string hint = MouseControl?.Hint;
            if (string.IsNullOrEmpty(hint) || MouseControl.IsDisposed) return;

            Size size = TextRenderer.MeasureText(graphics, hint, DefaultFont);
            Rectangle area = new Rectangle(MouseLocation.X + 16, MouseLocation.Y + 16, size.Width + 8, size.Height + 6);
            area.X = System.Math.Min(area.X, Settings.ScreenWidth - area.Width);
            area.Y = System.Math.Min(area.Y, Settings.ScreenHeight - area.Height);

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(230, 20, 20, 20)))
                graphics.FillRectangle(brush, area);
            graphics.DrawRectangle(Pens.Goldenrod, area.X, area.Y, area.Width - 1, area.Height - 1);
            TextRenderer.DrawText(graphics, hint, DefaultFont, new Point(area.X + 4, area.Y + 3), Color.White);
        }
    }
}
