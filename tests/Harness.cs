/*
 * Stands in for both the server and the window in tests. The static constructor runs once, before
 * any test uses the harness: it opens a listener on a free loopback port, points Settings.Port at
 * it, connects the client's Network and keeps the one accepted stream for every test. Start feeds
 * a UserInformation through that stream and pumps Network until the user appears. Read and
 * AssertNothingSent then inspect what the client wrote back, and Click and Wheel call the active
 * scene's mouse handlers directly.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Client;
using Client.MirControls;
using Client.MirNetwork;
using Client.MirObjects;
using Client.MirScenes;
using Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Plays the game server on a loopback listener that the client's Network connects to, and the
    /// window, by handing mouse and keys to the active scene.
    /// </summary>
    internal static class Harness
    {
        private static readonly TcpClient Server;
        private static readonly NetworkStream Stream;
        private static byte[] _pending = new byte[0];

        static Harness()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system pick a free port, and the client must learn it before
            // Network.Connect.
            Settings.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            MirScene.ActiveScene = new GameScene();
            Network.Connect();
            Server = listener.AcceptTcpClient();
            Stream = Server.GetStream();
            // A five-second read timeout makes Read fail, rather than hang, when the client never
            // sends.
            Stream.ReadTimeout = 5000;
            listener.Stop();
        }

        /// <summary>
        /// A new active game scene, fed a UserInformation through the network as the server sends it.
        /// </summary>
        public static GameScene Start(ServerPackets.UserInformation user)
        {
            GameScene scene = new GameScene();
            MirScene.ActiveScene = scene;
            MapObject.User = null;
            CMain.Time = 0;
            Send(user);
            // Polls up to 500 times 10 ms apart, about five seconds, for the packet to arrive and
            // be handled.
            for (int i = 0; i < 500 && MapObject.User == null; i++)
            {
                Thread.Sleep(10);
                Network.Process();
            }
            Assert.NotNull(MapObject.User);
            // Bytes the client sent while starting are discarded, so later Reads see only what the
            // test itself causes.
            Drain();
            return scene;
        }

        public static void Send(Packet p)
        {
            byte[] data = p.GetPacketBytes();
            Stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// The next packet the client sent.
        /// </summary>
        public static T Read<T>() where T : Packet
        {
            byte[] buffer = new byte[4096];
            Packet p;
            // Bytes left over after one packet stay in _pending for the next Read.
            while ((p = Packet.ReceivePacket(_pending, out _pending, false)) == null)
            {
                int count = Stream.Read(buffer, 0, buffer.Length);
                _pending = _pending.Concat(buffer.Take(count)).ToArray();
            }
            return Assert.IsType<T>(p);
        }

        public static void AssertNothingSent()
        {
            // The pause gives the client time to send before the test checks that nothing arrived.
            Thread.Sleep(150);
            Assert.Equal(0, Server.Available);
            Assert.Empty(_pending);
        }

        private static void Drain()
        {
            Thread.Sleep(50);
            byte[] buffer = new byte[4096];
            while (Server.Available > 0)
                Stream.Read(buffer, 0, buffer.Length);
            _pending = new byte[0];
        }

        public static Point Middle(MirControl control)
        {
            Rectangle area = control.DisplayRectangle;
            return new Point(area.X + area.Width / 2, area.Y + area.Height / 2);
        }

        public static void Click(MirControl control, MouseButtons button = MouseButtons.Left) => Click(Middle(control), button);

        public static void Click(Point point, MouseButtons button = MouseButtons.Left)
        {
            MouseEventArgs e = new MouseEventArgs(button, 1, point.X, point.Y, 0);
            // The press and the release come at the same point, so the pressed control is still
            // under the mouse on release and gets its click.
            MirScene.ActiveScene.OnMouseDown(e);
            MirScene.ActiveScene.OnMouseUp(e);
        }

        public static void Wheel(MirControl control, int delta)
        {
            Point point = Middle(control);
            MirScene.ActiveScene.OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, delta));
        }

        public static string LabelText(MirControl control) => control.Controls.OfType<MirLabel>().First().Text;
    }
}
