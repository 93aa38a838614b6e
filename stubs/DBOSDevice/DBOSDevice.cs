// Stand-in for the DBOS device, which cannot be had here. It answers the program's UDP commands
// on port 5000 from its own memory: screen (written images land there), font, calibration table
// and last key. Packets with a bad start byte or CRC get no answer. One line is printed per request.
// Start: mono DBOSDevice.exe [address] [model] [id] [line]  (defaults 127.0.0.1 147 1 ST)
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

public unsafe class DBOSDevice
{
    public byte[] Screen = new byte[1024];
    public byte[] Font = new byte[2048];
    public List<uint> Calibration = new List<uint>();   // set value, measured value, set value, ...
    public byte LastKey, LastKeyTime;

    private readonly Socket socket;
    private readonly byte model;
    private readonly uint id;
    private readonly string line;
    private readonly DBUDP udp = new DBUDP();
    private volatile bool stopped;

    public DBOSDevice(string address, byte model, uint id, string line)
    {
        this.model = model;
        this.id = id;
        this.line = line;
        socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        socket.Bind(new IPEndPoint(IPAddress.Parse(address), 5000));
    }

    public static void Main(string[] args)
    {
        DBOSDevice device = new DBOSDevice(args.Length > 0 ? args[0] : "127.0.0.1", args.Length > 1 ? byte.Parse(args[1]) : (byte)147,
                                           args.Length > 2 ? uint.Parse(args[2]) : 1, args.Length > 3 ? args[3] : "ST");
        Console.WriteLine("DBOS device stand-in on " + device.socket.LocalEndPoint);
        device.Run();
    }

    // Answers until Stop closes the socket.
    public void Run()
    {
        byte[] buffer = new byte[sizeof(UDP_PACKET)];
        EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
        UDP_PACKET packet;
        while (!stopped)
        {
            try
            {
                int length = socket.ReceiveFrom(buffer, ref sender);
                Marshal.Copy(buffer, 0, (IntPtr)(&packet), length);
                if (Answer(&packet, length))
                {
                    udp.AddCRC(&packet);
                    Marshal.Copy((IntPtr)(&packet), buffer, 0, packet.BYTESTOFOLLOW + 6);
                    socket.SendTo(buffer, packet.BYTESTOFOLLOW + 6, SocketFlags.None, sender);
                }
            }
            catch (SocketException) { }       // an oversized datagram or a peer that went away
            catch (ObjectDisposedException) { }
        }
    }

    public void Stop()
    {
        stopped = true;
        socket.Close();
    }

    // Turns a request into its answer in place; false when there is nothing to answer.
    private bool Answer(UDP_PACKET* packet, int length)
    {
        byte crc1 = packet->CRC1, crc2 = packet->CRC2;
        byte command = packet->COMMAND, block = packet->DATA[0];
        int count = packet->BYTESTOFOLLOW - 1;
        if (length < 6 || packet->STARTBYTE != 0xAA || length != packet->BYTESTOFOLLOW + 6)
            return Log(command, block, "bad start byte or length");
        udp.AddCRC(packet);
        if (packet->CRC1 != crc1 || packet->CRC2 != crc2)
            return Log(command, block, "bad CRC");

        switch (command)
        {
            case 1: // device info: ID, model, line, 3 zero bytes
                *(uint*)packet->DATA = id;
                packet->DATA[4] = model;
                packet->DATA[5] = (byte)line[0];
                packet->DATA[6] = (byte)line[1];
                packet->DATA[7] = packet->DATA[8] = packet->DATA[9] = 0;
                packet->BYTESTOFOLLOW = 10;
                break;
            case 2: // read a screen block
                if (block >= 8)
                    return Log(command, block, "no screen block " + block);
                Marshal.Copy(Screen, block * 128, (IntPtr)(packet->DATA + 1), 128);
                packet->BYTESTOFOLLOW = 129;
                break;
            case 3: // write an image block into the screen
            case 4: // write a font block
                byte[] memory = command == 3 ? Screen : Font;
                if (count < 0 || block * 128 + count > memory.Length)
                    return Log(command, block, "no block " + block);
                Marshal.Copy((IntPtr)(packet->DATA + 1), memory, block * 128, count);
                packet->BYTESTOFOLLOW = 1;
                break;
            case 5: // calibration block: pairs of little-endian uint32, block 0 starts a new table
                if (block == 0)
                    Calibration.Clear();
                for (int i = 0; i < count / 4; i++)
                    Calibration.Add(*(uint*)(packet->DATA + 1 + i * 4));
                packet->BYTESTOFOLLOW = 1;
                break;
            case 6: // remove the calibration
                Calibration.Clear();
                packet->BYTESTOFOLLOW = 0;
                break;
            case 7: // key and its time
                LastKey = packet->DATA[0];
                LastKeyTime = packet->DATA[1];
                packet->BYTESTOFOLLOW = 0;
                break;
            default:
                return Log(command, block, "unknown command");
        }
        return Log(command, block, "answered");
    }

    private bool Log(byte command, byte block, string outcome)
    {
        Console.WriteLine("command " + command + (command >= 2 && command <= 5 ? " block " + block : "") + ": " + outcome);
        return outcome == "answered";
    }
}
