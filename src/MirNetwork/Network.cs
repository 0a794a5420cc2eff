/*
 * Holds one TCP connection to the address in Settings. Connect starts an asynchronous connect, and
 * on success a chain of reads appends bytes to _rawData, cuts out whole server packets and queues
 * them. Process runs on the game loop, starts a retry when needed and hands queued packets to the
 * active scene. Enqueue writes straight to the stream from the caller's thread.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using Client.MirScenes;
using Shared;

namespace Client.MirNetwork
{
    /// <summary>
    /// The connection to the game server. Packets are read on a socket thread and handed to the
    /// active scene by Process, on the game loop; while the server cannot be reached, Process tries
    /// again every few seconds.
    /// </summary>
    public static class Network
    {
        private const long RetryDelay = 5000;

        private static TcpClient _client;
        private static bool _connecting, _connected;
        private static long _retryTime;
        private static byte[] _rawData = new byte[0];
        private static readonly byte[] ReceiveBuffer = new byte[16 * 1024];
        private static readonly ConcurrentQueue<Packet> ReceiveList = new ConcurrentQueue<Packet>();

        public static void Connect()
        {
            _client?.Close();
            _connected = false;
            _connecting = true;
            // Leftover bytes from the previous connection are dropped, so half a frame is never
            // joined to the new stream.
            _rawData = new byte[0];
            // The retry clock starts when the attempt starts, so the next attempt comes at least
            // 5000 ms after this one began, not after it failed.
            _retryTime = CMain.Time + RetryDelay;

            TcpClient client = _client = new TcpClient { NoDelay = true };
            try
            {
                client.BeginConnect(Settings.IPAddress, Settings.Port, Connected, client);
            }
            catch (SocketException)
            {
                // A synchronous failure clears _connecting, so Process retries once the delay has
                // passed.
                _connecting = false;
            }
        }

        private static void Connected(IAsyncResult result)
        {
            TcpClient client = (TcpClient)result.AsyncState;
            try
            {
                client.EndConnect(result);
            }
            catch (Exception)
            {
                client.Close();
                // Only a failure of the current client clears _connecting, so an older attempt
                // cannot mark a newer one as finished.
                if (client == _client) _connecting = false;
                return;
            }

            // A connect that finishes after a newer client has replaced it is closed and ignored.
            if (client != _client)
            {
                client.Close();
                return;
            }

            _connected = true;
            _connecting = false;
            BeginReceive(client);
        }

        private static void BeginReceive(TcpClient client)
        {
            try
            {
                client.GetStream().BeginRead(ReceiveBuffer, 0, ReceiveBuffer.Length, Received, client);
            }
            catch (Exception)
            {
                Close(client);
            }
        }

        private static void Received(IAsyncResult result)
        {
            TcpClient client = (TcpClient)result.AsyncState;
            int count;
            try
            {
                count = client.GetStream().EndRead(result);
            }
            catch (Exception)
            {
                count = 0;
            }

            // A count of 0 means the server closed the stream, and a read error is handled the
            // same way.
            if (count == 0)
            {
                Close(client);
                return;
            }

            byte[] data = new byte[_rawData.Length + count];
            Buffer.BlockCopy(_rawData, 0, data, 0, _rawData.Length);
            Buffer.BlockCopy(ReceiveBuffer, 0, data, _rawData.Length, count);
            _rawData = data;

            Packet p;
            // Each pass takes the leftover back from ReceivePacket, so a read holding two frames
            // and half of a third queues two packets and keeps the half.
            while ((p = Packet.ReceivePacket(_rawData, out _rawData, true)) != null)
                ReceiveList.Enqueue(p);

            BeginReceive(client);
        }

        private static void Close(TcpClient client)
        {
            client.Close();
            // Closing an old client leaves the current connection's state alone.
            if (client == _client) _connected = false;
        }

        /// <summary>
        /// Sends a packet at once; while there is no connection it is dropped.
        /// </summary>
        public static void Enqueue(Packet p)
        {
            TcpClient client = _client;
            if (!_connected || client == null) return;

            byte[] data = p.GetPacketBytes();
            try
            {
                client.GetStream().Write(data, 0, data.Length);
            }
            catch (Exception)
            {
                Close(client);
            }
        }

        public static void Process()
        {
            if (!_connected && !_connecting && CMain.Time >= _retryTime)
                Connect();

            // Each packet goes to the scene that is active when it is dequeued, and is dropped
            // when there is none.
            while (ReceiveList.TryDequeue(out Packet p))
                MirScene.ActiveScene?.ProcessPacket(p);
        }
    }
}
