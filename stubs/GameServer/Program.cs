// A stand-in for the game's server, which this project does not hold. It serves the one character
// of a world file to every client that connects, prints what each client sends, answers skill
// upgrade questions from the world's upgrade table, and sends the maintenance notices typed on its
// standard input. It keeps no state beyond the file: nothing a client does changes the world.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;
using Shared;
using C = ClientPackets;
using S = ServerPackets;

namespace GameServer
{
    public class World
    {
        public S.UserInformation Character;
        public List<S.MagicUpgradeInfo> Upgrades = new List<S.MagicUpgradeInfo>();
    }

    internal static class Program
    {
        // The port in the client's Settings.
        private const int Port = 7000;

        private static World _world;
        private static readonly List<NetworkStream> Clients = new List<NetworkStream>();

        private static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : "stubs/GameServer/World.xml";
            using (FileStream file = File.OpenRead(path))
                _world = (World)new XmlSerializer(typeof(World)).Deserialize(file);

            TcpListener listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Console.WriteLine($"Serving {_world.Character.Name} on 127.0.0.1:{Port}");
            new Thread(() => Accept(listener)) { IsBackground = true }.Start();

            string line;
            while ((line = Console.ReadLine()) != null)
                Command(line.Trim());

            // With no standard input left it goes on serving.
            Thread.Sleep(Timeout.Infinite);
        }

        private static void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                Console.WriteLine("Client connected");
                lock (Clients) Clients.Add(stream);
                Send(stream, _world.Character);
                new Thread(() => Receive(client, stream)) { IsBackground = true }.Start();
            }
        }

        private static void Receive(TcpClient client, NetworkStream stream)
        {
            byte[] buffer = new byte[8 * 1024], rawData = new byte[0];
            try
            {
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    rawData = rawData.Concat(buffer.Take(count)).ToArray();
                    Packet p;
                    while ((p = Packet.ReceivePacket(rawData, out rawData, false)) != null)
                        Process(stream, p);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Client error: " + ex.Message);
            }

            lock (Clients) Clients.Remove(stream);
            client.Close();
            Console.WriteLine("Client disconnected");
        }

        private static void Process(NetworkStream stream, Packet p)
        {
            switch (p)
            {
                case C.UseItem use:
                    Console.WriteLine($"UseItem {use.UniqueID}");
                    break;
                case C.ToggleItemFavourite toggle:
                    Console.WriteLine($"ToggleItemFavourite {toggle.UniqueID} {toggle.Favourite}");
                    break;
                case C.MagicUpdate update:
                    Console.WriteLine($"MagicUpdate {update.Magic} {update.TargetLevel}");
                    break;
                case C.RequestMagicUpgradeInfo request:
                    S.MagicUpgradeInfo row = _world.Upgrades.FirstOrDefault(u => u.Magic == request.Magic && u.TargetLevel == request.TargetLevel);
                    Console.WriteLine($"RequestMagicUpgradeInfo {request.Magic} {request.TargetLevel}: {(row == null ? "no such row" : "answered")}");
                    if (row != null) Send(stream, row);
                    break;
            }
        }

        /// <summary>
        /// maintenance SECONDS countdown MESSAGE, maintenance SECONDS plain MESSAGE, maintenance off.
        /// </summary>
        private static void Command(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, 4);
            S.MaintenanceInfo info;
            if (parts.Length == 2 && parts[0] == "maintenance" && parts[1] == "off")
                info = new S.MaintenanceInfo { Enabled = false };
            else if (parts.Length >= 3 && parts[0] == "maintenance" && int.TryParse(parts[1], out int seconds) && (parts[2] == "countdown" || parts[2] == "plain"))
                info = new S.MaintenanceInfo
                {
                    Enabled = true,
                    RemainingSeconds = seconds,
                    ShowCountdown = parts[2] == "countdown",
                    Message = parts.Length > 3 ? parts[3] : string.Empty
                };
            else
            {
                if (line.Length > 0)
                    Console.WriteLine("Commands: maintenance SECONDS countdown|plain [MESSAGE], maintenance off");
                return;
            }

            lock (Clients)
            {
                foreach (NetworkStream stream in Clients)
                    Send(stream, info);
                Console.WriteLine($"Maintenance notice sent to {Clients.Count} client(s)");
            }
        }

        private static void Send(NetworkStream stream, Packet p)
        {
            byte[] data = p.GetPacketBytes();
            try
            {
                lock (stream) stream.Write(data, 0, data.Length);
            }
            catch (IOException)
            {
            }
        }
    }
}
