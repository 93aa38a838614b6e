/*
 * Checks the UDP layer and device discovery. A plain UdpClient on loopback port 5000 acts as the
 * device and feeds DBUDP.ReceiveData one good answer and four damaged ones; the test checks the
 * returned code, the packet ID step and the error counters. The other tests run GetDevice with a
 * started DBOSDevice or with none. They check the device choice window, the fields filled from the
 * device-info answer and the saved test file.
 */
extern alias device;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SimpleWinUSBDemo;
using Xunit;

// DBUDP and GetDevice: finding, choosing and identifying the device.
public class DeviceLinkTests
{
    /// <summary>
    /// Builds an 8-byte answer that carries the current global packet ID, count 2, command 2 and
    /// data 5 and 6. Copying the struct's first bytes relies on its field order: start byte at 0,
    /// packet ID at 3, count at 4 and command at 5, as the ping check also shows.
    /// </summary>
    static unsafe byte[] Answer(DBUDP udp)
    {
        UDP_PACKET packet;
        packet.STARTBYTE = 0xAA;
        packet.PACKETID = Module1.UDPGlobalPacketID;
        packet.BYTESTOFOLLOW = 2;
        packet.COMMAND = 2;
        packet.DATA[0] = 5;
        packet.DATA[1] = 6;
        udp.AddCRC(&packet);
        byte[] bytes = new byte[8];
        for (int i = 0; i < 8; i++)
            bytes[i] = ((byte*)&packet)[i];
        return bytes;
    }

    [Fact]
    public unsafe void ReceiveDataChecksEachAnswer()
    {
        using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 5000)))
        {
            var udp = new DBUDP();
            // The ping is a 6-byte device-info request with count 0 and command 1. Receiving it
            // records the program's endpoint, so answers can be sent back to it.
            Assert.True(udp.ConnectionPing("127.0.0.1"));
            IPEndPoint program = null;
            byte[] ping = peer.Receive(ref program);
            Assert.Equal(6, ping.Length);
            Assert.Equal(new byte[] { 0xAA, Module1.UDPGlobalPacketID, 0, 1 }, new[] { ping[0], ping[3], ping[4], ping[5] });

            UDP_PACKET packet;
            uint addr = 0;
            Func<byte[], byte[]> good = bytes => bytes;
            var cases = new Tuple<UDPERRORS, Func<byte[], byte[]>>[] {
                Tuple.Create(UDPERRORS.NO_UDPERRORS, good),
                Tuple.Create(UDPERRORS.STARTBYTEERR, (Func<byte[], byte[]>)(b => { b[0] = 0x55; return b; })),
                Tuple.Create(UDPERRORS.PACKETIDERR, (Func<byte[], byte[]>)(b => { b[3]++; return b; })),
                Tuple.Create(UDPERRORS.BYTESTOFLLOWERR, (Func<byte[], byte[]>)(b => b.Take(7).ToArray())),
                Tuple.Create(UDPERRORS.CRCERR, (Func<byte[], byte[]>)(b => { b[1] ^= 1; return b; })) };
            // Each case builds its answer with the current packet ID before damaging it. b[3] is
            // the ID, seven bytes is one short of the 6+2 that the count announces, and b[1] is
            // part of the CRC.
            foreach (var c in cases)
            {
                byte id = Module1.UDPGlobalPacketID;
                byte[] bytes = c.Item2(Answer(udp));
                peer.Send(bytes, bytes.Length, program);
                Assert.Equal((byte)c.Item1, udp.ReceiveData(&packet, false, &addr));
                // Every ReceiveData call advances the global packet ID by one, whatever the
                // result.
                Assert.Equal((byte)(id + 1), Module1.UDPGlobalPacketID);
            }
            Assert.Equal(0x0100007Fu, addr);
            // Nothing more is sent, so this call returns REC_SOCKET_ERR.
            Assert.Equal((byte)UDPERRORS.REC_SOCKET_ERR, udp.ReceiveData(&packet, true, &addr));

            var errors = (uint[])typeof(DBUDP).Assembly.GetType("UDPGlobalObject").GetField("UDPErrors").GetValue(null);
            // The counters are read by reflection and must hold this pattern after the six
            // receives above.
            Assert.Equal(new uint[] { 1, 1, 0, 1, 0, 1, 1 }, errors);
        }
    }

    [Fact]
    public void GetDeviceFindsTheDeviceAndConnectsTheChosenOne()
    {
        var device = Ui.StartDevice(148, 7, "HP");
        try
        {
            using (var form = new Form1())
            {
                bool found = false;
                // GetDevice waits for the choice made in Form2, so it runs on its own thread.
                // Meanwhile the test polls OpenForms for up to 100 × 100 ms.
                var job = new Thread(() => found = (bool)Ui.Call(form, "GetDevice"));
                job.Start();
                Form2 choice = null;
                for (int wait = 0; wait < 100 && choice == null; wait++)
                {
                    Thread.Sleep(100);
                    choice = Application.OpenForms.OfType<Form2>().FirstOrDefault(f => f.IsHandleCreated);
                }
                Assert.NotNull(choice);
                Assert.Equal(new[] { "ID 7   DBOS 148 HP   127.0.0.1" }, choice.DSListBoxSettingsDevices.Items.Cast<string>());
                Assert.Equal(0, choice.DSListBoxSettingsDevices.SelectedIndex);
                // Form2 belongs to the job thread, so the click goes through Invoke.
                choice.Invoke((Action)(() => Ui.Click(choice, "DSConnect_btn")));
                job.Join();

                Assert.True(found);
                // The ID, model and line come from the device-info answer: 7, 148 and "HP".
                Assert.Equal(7u, Ui.Get<uint>(form, "deviceID"));
                Assert.Equal(148, Ui.Get<byte>(form, "firmDeviceID"));
                Assert.Equal("HP", Ui.Get<string>(form, "firmDeviceLine"));
            }
        }
        finally
        {
            device.Stop();
        }
    }

    [Fact]
    public void WithNoDeviceTheIDCannotBeRead()
    {
        using (var form = new Form1())
        {
            // With no device started, GetDevice returns false and no ID is known, so saving the
            // test data reports the missing ID.
            Assert.False((bool)Ui.Call(form, "GetDevice"));
            Ui.Click(form, "buttonSaveAutoTest");
            Assert.Equal("Can´t read the Device ID.", Ui.Get<Label>(form, "labelTestInfo").Text);
        }
    }

    [Fact]
    public unsafe void SaveAutoTestWritesTheTestDataOfTheDevice()
    {
        var device = Ui.StartDevice(147, 3, "ST");
        try
        {
            using (var form = new Form1())
            {
                Ui.Connected(form);
                uint* testValue = (uint*)Ui.Pointer(form, "testValue");
                uint* testMeasValue = (uint*)Ui.Pointer(form, "testMeasValue");
                testValue[0] = 100;
                testMeasValue[0] = 2001;
                testValue[1] = 1000;
                testMeasValue[1] = 19998;
                Ui.Set(form, "testStepMax", 2);
                Ui.Click(form, "buttonSaveAutoTest");

                Assert.Equal("The test data has been saved.", Ui.Get<Label>(form, "labelTestInfo").Text);
                // Each line is the set value and the measured value divided by 20, with two
                // decimals and a comma: 2001/20 = 100,05 and 19998/20 = 999,90. The file name
                // comes from device ID 3.
                Assert.Equal(new[] { "100;100,05", "1000;999,90" }, File.ReadAllLines(Path.Combine("Calibration", "ID3.txt")));
            }
        }
        finally
        {
            device.Stop();
        }
    }
}
