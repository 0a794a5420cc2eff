/*
 * Starts the client and drives it from a timer of about 16 ms. Each tick stamps Time, then
 * Network.Process, then the scene's Process, then Invalidate, so received packets are handled
 * before the scene updates and the repaint shows both.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Client.MirNetwork;
using Client.MirScenes;

namespace Client
{
    /// <summary>
    /// The game window: a timer loop runs the network and the active scene, and the window paints
    /// that scene and hands it the mouse and keys.
    /// </summary>
    public sealed class CMain : Form
    {
        /// <summary>
        /// Time counts milliseconds since start and changes once per tick, so it is 0 until the
        /// first tick.
        /// </summary>
        public static long Time;
        /// <summary>
        /// For measuring text without a window.
        /// </summary>
        public static readonly Graphics Graphics = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));

        private static readonly Stopwatch Timer = Stopwatch.StartNew();
        private readonly System.Windows.Forms.Timer _loop = new System.Windows.Forms.Timer { Interval = 16 };

        public CMain()
        {
            Text = "Client";
            ClientSize = new Size(Settings.ScreenWidth, Settings.ScreenHeight);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // Double buffering keeps the full clear and redraw in OnPaint from flickering.
            DoubleBuffered = true;

            MirScene.ActiveScene = new GameScene();
            // Connect runs while Time is still 0, so its retry time is 5000 and a failed first
            // attempt is retried at the first tick at or past 5000 ms.
            Network.Connect();

            _loop.Tick += (o, e) =>
            {
                Time = Timer.ElapsedMilliseconds;
                Network.Process();
                MirScene.ActiveScene?.Process();
                Invalidate();
            };
            _loop.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            MirScene.ActiveScene?.Draw(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e) => MirScene.ActiveScene?.OnMouseDown(e);
        protected override void OnMouseUp(MouseEventArgs e) => MirScene.ActiveScene?.OnMouseUp(e);
        protected override void OnMouseMove(MouseEventArgs e) => MirScene.ActiveScene?.OnMouseMove(e);
        protected override void OnMouseWheel(MouseEventArgs e) => MirScene.ActiveScene?.OnMouseWheel(e);
        protected override void OnKeyDown(KeyEventArgs e) => MirScene.ActiveScene?.OnKeyDown(e);
    }
}
