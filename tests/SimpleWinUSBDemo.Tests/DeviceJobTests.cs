/*
 * Runs Form1's device jobs against a DBOSDevice started inside the test, then checks what the form
 * shows or saves and what the device memory holds. WithDevice starts the device, builds a form
 * that is already connected to it and stops the device afterwards. Each test fills device or form
 * memory with a known pattern, calls a job method or clicks a button through the Ui helpers, and
 * asserts pixels, labels, list entries, files or device buffers. The last test starts no device
 * and checks the failure messages each job reports.
 */
extern alias device;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SimpleWinUSBDemo;
using Xunit;
using DBOSDevice = device::DBOSDevice;

// The device jobs, each against the stand-in that the test starts, connected as after Form2.
public class DeviceJobTests
{
    /// <summary>
    /// Runs one job against a new device with the given model, ID 1 and line ST. The finally stops
    /// the device even when an assertion throws, so its socket closes and the next test can bind
    /// its own.
    /// </summary>
    static void WithDevice(byte model, Action<Form1, DBOSDevice> job)
    {
        DBOSDevice device = Ui.StartDevice(model, 1, "ST");
        try
        {
            using (var form = new Form1())
            {
                Ui.Connected(form);
                job(form, device);
            }
        }
        finally
        {
            device.Stop();
        }
    }

    /// <summary>
    /// The cast throws unless the box holds a Bitmap, and a box with no image gives null.
    /// </summary>
    static Bitmap Picture(Form1 form, string name) { return (Bitmap)Ui.Get<PictureBox>(form, name).Image; }

    [Fact]
    public void GetScreenShowsAGraphicScreen()
    {
        WithDevice(147, (form, device) =>
        {
            // Screen bytes run band by band, with 128 columns per band of eight rows and bit 0 on
            // top. Row 15 is band 1, bit 7, which gives index 1*128+0 and value 0x80.
            device.Screen[0] = 0x01;    // column 0, row 0
            device.Screen[128] = 0x80;  // column 0, row 15
            Ui.Call(form, "HandleGetScreen_Thread");

            Assert.Equal("Screen has been read.", Ui.Get<Label>(form, "labelScreenInfo").Text);
            Bitmap plain = Picture(form, "pictureBoxScreen"), coloured = Picture(form, "pictureBoxScreen2");
            Assert.Equal(Color.Black.ToArgb(), plain.GetPixel(0, 0).ToArgb());
            // Bit 1 of Screen[0] is clear, so row 1 stays white in the plain picture.
            Assert.Equal(Color.White.ToArgb(), plain.GetPixel(0, 1).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), plain.GetPixel(0, 15).ToArgb());
            // The coloured picture also paints set pixels black, but it paints clear pixels in the
            // colour asserted next rather than white.
            Assert.Equal(Color.Black.ToArgb(), coloured.GetPixel(0, 15).ToArgb());
            Assert.Equal(Color.FromArgb(109, 251, 40).ToArgb(), coloured.GetPixel(0, 14).ToArgb());
        });
    }

    [Fact]
    public unsafe void GetScreenDrawsTheCharactersOfModel148()
    {
        WithDevice(148, (form, device) =>
        {
            // charSet1 is 2048 bytes of form memory, eight per glyph. Zeroing it leaves glyph 65
            // as the only glyph that draws anything.
            byte* charSet1 = (byte*)Ui.Pointer(form, "charSet1");
            for (int i = 0; i < 2048; i++)
                charSet1[i] = 0;
            charSet1[65 * 8] = 0x10;    // glyph 65, top row: only the leftmost column
            device.Screen[13] = 65;     // bottom line, second character
            Ui.Call(form, "HandleGetScreen_Thread");

            Bitmap plain = Picture(form, "pictureBoxScreen");
            Assert.Equal(new Size(86, 22), plain.Size);
            // The set top-left pixel of the second bottom-line character must land at x 9, y 12,
            // and its neighbour at x 10 stays white.
            Assert.Equal(Color.Black.ToArgb(), plain.GetPixel(9, 12).ToArgb());
            Assert.Equal(Color.White.ToArgb(), plain.GetPixel(10, 12).ToArgb());
            // Every other screen byte is 0 and glyph 0 is now empty, so (2,2) stays white.
            Assert.Equal(Color.White.ToArgb(), plain.GetPixel(2, 2).ToArgb());
            Bitmap coloured = Picture(form, "pictureBoxScreen2");
            // The coloured picture has its own geometry: y 22 already lies outside the
            // 22-pixel-high plain picture.
            Assert.Equal(Color.FromArgb(230, 213, 117).ToArgb(), coloured.GetPixel(11, 22).ToArgb());
            Assert.Equal(Color.FromArgb(28, 52, 93).ToArgb(), coloured.GetPixel(0, 22).ToArgb());
        });
    }

    [Fact]
    public void InModeShowsTheScreenAndKeepsItLive()
    {
        WithDevice(147, (form, device) =>
        {
            // The in-mode picture is 258 by 130 and paints clear pixels Khaki. Its pixel (1,1)
            // shows bit 0 of Screen[0], which is still clear here.
            Ui.Call(form, "HandleGetScreenInMode_Thread");
            Bitmap first = Picture(form, "pictureBoxScreenInMode");
            Assert.Equal(new Size(258, 130), first.Size);
            Assert.Equal(Color.Khaki.ToArgb(), first.GetPixel(1, 1).ToArgb());

            device.Screen[0] = 0x01;
            // Twelve timer ticks give the form time to fetch the screen again and repaint (1,1)
            // black.
            for (int tick = 0; tick < 12; tick++)
                Ui.Call(form, "timerInMode_Tick", null, EventArgs.Empty);
            Assert.Equal(Color.Black.ToArgb(), Picture(form, "pictureBoxScreenInMode").GetPixel(1, 1).ToArgb());

            // Once the device is gone, ticks that get no answer must leave checkProgram1 false.
            device.Stop();
            for (int tick = 0; tick < 12; tick++)
                Ui.Call(form, "timerInMode_Tick", null, EventArgs.Empty);
            Assert.False(Ui.Get<bool>(form, "checkProgram1"));
        });
    }

    [Fact]
    public void SaveScreenWritesBothPictures()
    {
        WithDevice(147, (form, device) =>
        {
            // Fixing the index makes the saved names end in _90, in the Screen folder under the
            // working directory.
            Ui.Set(form, "indexFileScreen", 90);
            Ui.Call(form, "HandleGetScreen_Thread");
            Ui.Click(form, "buttonSaveScreen");

            Assert.Equal("Screen has been saved.", Ui.Get<Label>(form, "labelScreenInfo").Text);
            Assert.True(File.Exists(Path.Combine("Screen", "screen_90.bmp")));
            Assert.True(File.Exists(Path.Combine("Screen", "screen2_90.bmp")));
        });
    }

    [Fact]
    public void ASentImageIsReadBackAsTheScreen()
    {
        WithDevice(147, (form, device) =>
        {
            // The assertions require one black pixel at (1,0), which is column 1, band 0, bit 0,
            // so Screen[1] is 1. Every other screen byte stays 0, which means 1023 of the 1024
            // bytes are zero.
            Ui.OpenImage(form, Ui.Image(128, 64, Color.White, Color.Black));
            Ui.Call(form, "HandleSendImage_Thread");
            Assert.Equal("image has been sent", Ui.Last(Ui.Get<ListBox>(form, "listBoxStatus")));
            Assert.Equal(1, device.Screen[1]);
            Assert.Equal(1024, device.Screen.Count(b => b == 0) + 1);

            // Reading the screen back draws those same bytes, so pixel (1,0) of the plain picture
            // is black.
            Ui.Call(form, "HandleGetScreen_Thread");
            Assert.Equal(Color.Black.ToArgb(), Picture(form, "pictureBoxScreen").GetPixel(1, 0).ToArgb());

            // a height of 60: the last band holds rows 56..59, the bytes up to the last column go
            Bitmap image = Ui.Image(128, 60);
            // Pixel (127,56) falls in band 56/8 = 7 at bit 0, column 127, so it lands in
            // Screen[7*128+127] = Screen[1023] with value 1.
            image.SetPixel(127, 56, Color.Black);
            Ui.OpenImage(form, image);
            Ui.Call(form, "HandleSendImage_Thread");
            Assert.Equal(1, device.Screen[1023]);
        });
    }

    [Fact]
    public unsafe void TheFontArrivesWhole()
    {
        WithDevice(147, (form, device) =>
        {
            byte* charSet1 = (byte*)Ui.Pointer(form, "charSet1");
            // Filling with i*7 cut to a byte (for example i = 40 gives 280-256 = 24) makes
            // neighbouring 128-byte blocks differ. A block that is dropped or written to the wrong
            // place then fails the comparison.
            for (int i = 0; i < 2048; i++)
                charSet1[i] = (byte)(i * 7);
            Ui.Call(form, "HandleSendFont_Thread");

            Assert.Equal("font has been sent", Ui.Last(Ui.Get<ListBox>(form, "listBoxStatus")));
            Assert.Equal(Enumerable.Range(0, 2048).Select(i => (byte)(i * 7)), device.Font);
        });
    }

    [Fact]
    public unsafe void TheSavedCalibrationIsSentAndRemoved()
    {
        WithDevice(147, (form, device) =>
        {
            var info = Ui.Get<ListBox>(form, "listBoxCalibrationInfo");
            // Device ID 1 names the file ID1.txt. Deleting it first makes the send stop with the
            // missing-file line.
            File.Delete(Path.Combine("Calibration", "ID1.txt"));
            Ui.Call(form, "HandleSendCalibration_Thread");
            Assert.Equal("No calibration file " + Path.Combine("Calibration", "ID1.txt"), Ui.Last(info));

            // 20 pairs: two blocks; measured values with every twentieth
            uint* testValue = (uint*)Ui.Pointer(form, "testValue");
            uint* testMeasValue = (uint*)Ui.Pointer(form, "testMeasValue");
            // Saving stores each measured value divided by 20 with two decimals (2001 becomes
            // 100,05 in the other test class). The +i gives fractions such as 4001/20 = 200,05,
            // which the send must turn back into the exact integer.
            for (uint i = 0; i < 20; i++)
            {
                testValue[i] = 100 * (i + 1);
                testMeasValue[i] = 2000 * (i + 1) + i;
            }
            Ui.Set(form, "testStepMax", 20);
            // Saving writes Calibration/ID1.txt from these three fields, and the send then reads
            // that file.
            Ui.Click(form, "buttonSaveAutoTest");
            Ui.Call(form, "HandleSendCalibration_Thread");

            Assert.Equal("Calibration has been sent.", Ui.Last(info));
            // The device keeps set and measured values alternately, so the expectation interleaves
            // the 20 pairs as 40 values.
            Assert.Equal(Enumerable.Range(0, 20).SelectMany(i => new[] { 100u * (uint)(i + 1), 2000u * (uint)(i + 1) + (uint)i }), device.Calibration);

            Ui.Call(form, "HandleSendDeCalibration_Thread");
            Assert.Equal("Calibration has been removed.", Ui.Last(info));
            Assert.Empty(device.Calibration);
        });
    }

    [Fact]
    public void EverySendSaysWhenNoDeviceAnswers()
    {
        using (var form = new Form1())
        {
            Ui.OpenImage(form, Ui.Image(8, 8));
            Ui.Call(form, "HandleSendImage_Thread");
            Ui.Call(form, "HandleSendFont_Thread");
            // Skipping 1025 entries and expecting two means the list ends with exactly 1027
            // entries, the last two being the failure lines.
            Assert.Equal(new[] { "image not sent", "font not sent" }, Ui.Get<ListBox>(form, "listBoxStatus").Items.Cast<string>().Skip(1025));

            Ui.Call(form, "HandleGetScreen_Thread");
            Assert.Equal("Can´t read the screen.", Ui.Get<Label>(form, "labelScreenInfo").Text);

            Ui.Call(form, "HandleSendCalibration_Thread");
            Ui.Call(form, "HandleSendDeCalibration_Thread");
            // Both calibration jobs fail the same way, and nothing else reaches that list.
            Assert.Equal(new[] { "Decade communication error", "Decade communication error" }, Ui.Get<ListBox>(form, "listBoxCalibrationInfo").Items.Cast<string>());
        }
    }
}
