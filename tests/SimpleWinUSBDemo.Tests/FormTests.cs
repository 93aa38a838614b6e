/*
 * Builds a fresh Form1 in each test and drives it through its private controls, fields and
 * handlers, which Ui reaches by reflection, then checks what the window shows. Each form is
 * disposed at the end of its using block, so no state carries between tests. The cases covered are
 * the start-up tabs and tooltips, image loading into the display buffer, PERUSB mode switching,
 * the factory tab staying disabled, stopping test runs, the InMode timer and calibration input
 * errors.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SimpleWinUSBDemo;
using Xunit;

// The main window and the jobs that need no device.
public class FormTests
{
    [Fact]
    public void StartShowsTheUnlicensedTabsWithDefaultTooltips()
    {
        using (var form = new Form1())
        {
            var pages = Ui.Get<TabControl>(form, "tabMain").TabPages.Cast<TabPage>().Select(p => p.Name);
            // Only these three pages exist at start, so the other tab pages are not in the
            // control's collection.
            Assert.Equal(new[] { "tabPageInMode", "tabPageUSBTest", "tabPageCode" }, pages);
            Assert.NotNull(Ui.Get<Panel>(form, "panelDB").BackgroundImage);
            Assert.False(Ui.Get<RadioButton>(form, "radioButtonPERUSBCalibration").Enabled);
            Assert.False(Ui.Get<RadioButton>(form, "radioButtonPERUSBFactory").Enabled);
            Assert.Equal("Ethernet interface will be activated at the next release.",
                         Ui.Get<ToolTip>(form, "toolTipFutureVersion").GetToolTip(Ui.Get<RadioButton>(form, "radioButtonCommDevTypeUSB")));
            // All 32 data labels, D0 to D31, start with their own name as tooltip.
            for (int i = 0; i < 32; i++)
                Assert.Equal("D" + i, Ui.Get<ToolTip>(form, "toolTipPERUSBDataD" + i).GetToolTip(Ui.Get<Label>(form, "labelPERUSBDataD" + i)));
        }
    }

    [Fact]
    public unsafe void OpenImageListsItsColoursAndDisplayBytes()
    {
        using (var form = new Form1())
        {
            // black, white, red (average 66: dark) and cyan (average 133: light) in the top row
            Ui.OpenImage(form, Ui.Image(16, 8, Color.Black, Color.White, Color.FromArgb(200, 0, 0), Color.FromArgb(0, 200, 200)));

            Assert.Equal("16 pixs", Ui.Get<Label>(form, "labelImageParam1").Text);
            Assert.Equal("8 pixs", Ui.Get<Label>(form, "labelImageParam2").Text);
            // Ui.Image always creates a Format24bppRgb bitmap, so 24 bits is expected.
            Assert.Equal("24 bits", Ui.Get<Label>(form, "labelImageParam3").Text);
            // Only four distinct colours are counted, because every pixel outside the first row is
            // also white.
            Assert.Equal("4", Ui.Get<Label>(form, "labelImageParam4").Text);
            Assert.Equal(new[] { "Color 0:", "0, 0, 0", "Color 1:", "255, 255, 255", "Color 2:", "200, 0, 0", "Color 3:", "0, 200, 200" },
                         Ui.Get<ListBox>(form, "listBoxColors").Items.Cast<string>());
            var status = Ui.Get<ListBox>(form, "listBoxStatus").Items.Cast<string>().ToList();
            // The "open image" heading plus 1024 numbered lines.
            Assert.Equal(1025, status.Count);
            // Pixels 0 to 4 are black, white, red, cyan and white, so dark pixels give 1 and light
            // ones give 0.
            Assert.Equal(new[] { "open image", "0: 1", "1: 0", "2: 1", "3: 0", "4: 0" }, status.Take(6));
            Assert.True(Ui.Get<bool>(form, "checkImage1"));
        }
    }

    [Fact]
    public unsafe void AnImageOverTheDisplaySizeIsNotConverted()
    {
        using (var form = new Form1())
        {
            // The buffer is read through a raw pointer because it is a pointer field.
            byte* buffImage = (byte*)Ui.Pointer(form, "buffImage");
            // A marker byte that only a conversion would overwrite; it is checked again after the
            // rejected image.
            buffImage[0] = 0x5A;
            Ui.OpenImage(form, Ui.Image(136, 8));

            Assert.Equal(new[] { "image has", "too high", "resolution" }, Ui.Get<ListBox>(form, "listBoxStatus").Items.Cast<string>());
            Assert.False(Ui.Get<bool>(form, "checkImage1"));
            Assert.Equal(0x5A, buffImage[0]);
        }
    }

    [Fact]
    public void PERUSBModesSwitchGetDataAndTooltips()
    {
        using (var form = new Form1())
        {
            var getData = Ui.Get<Button>(form, "buttonPERUSBGetData");
            // The label array is changed before Settings is checked, so the tooltip for D3 must be
            // read from the array when the mode switches.
            Ui.Get<string[]>(form, "PERUSBSettingsLabel")[3] = "settings bit";
            Ui.Get<RadioButton>(form, "radioButtonPERUSBSettings").Checked = true;
            Assert.True(getData.Enabled);
            Assert.Equal("settings bit", Ui.Get<ToolTip>(form, "toolTipPERUSBDataD3").GetToolTip(Ui.Get<Label>(form, "labelPERUSBDataD3")));

            Ui.Get<RadioButton>(form, "radioButtonPERUSBCalibration").Checked = true;
            Assert.False(getData.Enabled);
            Ui.Get<RadioButton>(form, "radioButtonPERUSBData").Checked = true;
            Assert.True(getData.Enabled);
            Ui.Get<RadioButton>(form, "radioButtonPERUSBFactory").Checked = true;
            Assert.False(getData.Enabled);
        }
    }

    [Fact]
    public void FactoryLabelDoubleClickNeedsTheFactoryLicence()
    {
        using (var form = new Form1())
        {
            // With no licence loaded, the double-click leaves the factory tab disabled.
            Ui.Raise(Ui.Get<Label>(form, "labelTabFactoryEnabled"), "OnDoubleClick");
            Assert.False(Ui.Get<TabPage>(form, "tabPageFactory").Enabled);
        }
    }

    [Fact]
    public void StopButtonsEndTheTestRun()
    {
        using (var form = new Form1())
        {
            foreach (string button in new[] { "buttonStopTest", "buttonStopAutoTest" })
            {
                // testRun is set again before each button, so each button is tested on its own.
                Ui.Set(form, "testRun", true);
                Ui.Click(form, button);
                Assert.False(Ui.Get<bool>(form, "testRun"), button);
            }
        }
    }

    [Fact]
    public void OnlyTheInModeTabRunsTheLiveTimer()
    {
        using (var form = new Form1())
        {
            var timer = Ui.Get<Timer>(form, "timerInMode");
            foreach (string page in new[] { "USBTest", "Code", "Calibration", "Test", "Settings", "Factory", "CodeGen" })
            {
                // InMode is entered again on every pass; otherwise, after the first page, the
                // timer would already be off and the check would prove nothing.
                Ui.Raise(Ui.Get<TabPage>(form, "tabPageInMode"), "OnEnter");
                Assert.True(timer.Enabled);
                Ui.Raise(Ui.Get<TabPage>(form, "tabPage" + page), "OnEnter");
                Assert.False(timer.Enabled, page);
            }
        }
    }

    [Fact]
    public void MeterErrorsSayWhatFailed()
    {
        using (var form = new Form1())
        {
            var info = Ui.Get<ListBox>(form, "listBoxCalibrationInfo");
            Ui.Get<TextBox>(form, "textBoxMeasRange").Text = "x";
            Ui.Click(form, "buttonSetMeasRange");
            // Exactly one line is expected, so the list starts empty and "x" is rejected as a
            // range.
            Assert.Equal(new[] { "Wrong input parameters" }, info.Items.Cast<string>());

            Ui.Get<TextBox>(form, "textBoxCOMPortX").Text = "99";
            Ui.Click(form, "buttonDEVXInit");
            // Only the last line is checked, because the earlier message is still in the list.
            Assert.Equal("COM port error.", Ui.Last(info));
        }
    }
}
