/*
 * Links the form to a meter over a serial port and to a device over UDP, and turns meter readings
 * into values in twentieths of a unit. comboBoxDEVX picks the meter protocol everywhere: index 0
 * sends CR LF terminated text commands, index 1 sends STX "R" digit CR frames, and any other index
 * sends nothing. dataCOM is shared: callers fill it, and TransferCOM writes it and then overwrites
 * it with the reply. GetDevice connects and sets deviceID and firmDeviceLine, which the file
 * names, range tables and error thresholds depend on, so the handlers here call it first.
 * HandleSendCalibration_Thread reads back and sends the test results that buttonSaveAutoTest_Click
 * saves to Calibration\ID<deviceID>.txt.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using dotnetCHARTING;

namespace SimpleWinUSBDemo
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Both images are saved as BMP files in the Screen folder below the working directory,
		/// which must already exist. indexFileScreen goes up only after both saves, so with index 3
		/// the files are screen_3.bmp and screen2_3.bmp, and the next click uses index 4.
		/// </summary>
		private void buttonSaveScreen_Click(System.Object sender, System.EventArgs e)
		{
			pictureBoxScreen.Image.Save(Path.Combine("Screen", "screen_" + indexFileScreen.ToString() + ".bmp"));
			pictureBoxScreen2.Image.Save(Path.Combine("Screen", "screen2_" + indexFileScreen.ToString() + ".bmp"));
			labelScreenInfo.Text = "Screen has been saved.";
			indexFileScreen = indexFileScreen + 1;
		}

		/// <summary>
		/// The double-click toggles the factory tab only while factoryEnabled is set; otherwise it
		/// does nothing.
		/// </summary>
		private void labelTabFactoryEnabled_DoubleClick(System.Object sender, System.EventArgs e)
		{
			if (factoryEnabled == true) {
				if (tabPageFactory.Enabled == true)
					tabPageFactory.Enabled = false;
				else
					tabPageFactory.Enabled = true;
			}
		}

		//For COM Access
		private void buttonDEVXInit_Click(System.Object sender, System.EventArgs e)
		{
			// result starts false, so a selection other than 0 or 1 (such as -1 with nothing
			// chosen) is reported as a COM port error. In case 0 the second TransferCOM overwrites
			// the result of the first, so the message reflects only the SYST:REM send; TransferCOM
			// itself already logs the exception text of a failed transfer.
			bool result = false;
			switch (comboBoxDEVX.SelectedIndex) {
				case 0:
					//For pSerie
					//Send "*CLS"
					dataCOM[0] = (byte)'*';
					dataCOM[1] = (byte)'C';
					dataCOM[2] = (byte)'L';
					dataCOM[3] = (byte)'S';
					dataCOM[4] = 13;
					//cr
					dataCOM[5] = 10;
					//lf

					result = TransferCOM(6, 0);

					//Send "SYST:REM"
					dataCOM[0] = (byte)'S';
					dataCOM[1] = (byte)'Y';
					dataCOM[2] = (byte)'S';
					dataCOM[3] = (byte)'T';
					dataCOM[4] = (byte)':';
					dataCOM[5] = (byte)'R';
					dataCOM[6] = (byte)'E';
					dataCOM[7] = (byte)'M';
					dataCOM[8] = 13;
					//cr
					dataCOM[9] = 10;
					//lf

					result = TransferCOM(10, 0);
					break;
				// This meter needs no remote-mode setup, so it counts as success without opening
				// the port.
				case 1:
					result = true;
					break;
			}

			if (!result)
				listBoxCalibrationInfo.Items.Add("COM port error.");
		}

		private void buttonSetMeasRange_Click(System.Object sender, System.EventArgs e)
		{
			int range;
			// Text that isn't an integer logs "Wrong input parameters" and returns before any port
			// access. With an unmatched meter selection, result stays true from the parse, so
			// nothing is sent and no error is logged.
			bool result = int.TryParse(textBoxMeasRange.Text, out range);

			if (result) {
				switch (comboBoxDEVX.SelectedIndex) {
					case 0:
						//For pSerie
						//Send "RES:RANG 1E" and the exponent
						dataCOM[0] = (byte)'R';
						dataCOM[1] = (byte)'E';
						dataCOM[2] = (byte)'S';
						dataCOM[3] = (byte)':';
						dataCOM[4] = (byte)'R';
						dataCOM[5] = (byte)'A';
						dataCOM[6] = (byte)'N';
						dataCOM[7] = (byte)'G';
						dataCOM[8] = (byte)' ';
						dataCOM[9] = (byte)'1';
						dataCOM[10] = (byte)'E';
						// The exponent digit is range plus '2', so range 0 sends "1E2" and range 3
						// sends "1E5"; only ranges 0 to 7 give a single digit.
						dataCOM[11] = (byte)(range + '2');
						dataCOM[12] = 13;
						//cr
						dataCOM[13] = 10;
						//lf

						result = TransferCOM(14, 0);
						break;

					// Here the range goes as range plus '0', so range 3 sends STX R 3 CR; only 0
					// to 9 stay a single digit.
					case 1:
						//For PERUSB
						//Send stx "R" range
						dataCOM[0] = 2;
						//stx
						dataCOM[1] = (byte)'R';
						//R
						dataCOM[2] = (byte)(range + '0');
						//range
						dataCOM[3] = 13;
						//cr

						result = TransferCOM(4, 0);
						break;
				}
			} else {
				listBoxCalibrationInfo.Items.Add("Wrong input parameters");
				return;
			}

			if (!result)
				listBoxCalibrationInfo.Items.Add("COM port error.");
		}

		/// <summary>
		/// Picks calRange for a calibration value. For meter 0 it only sets calRange and returns
		/// true; for meter 1 it also sends the range and returns the transfer result. When
		/// calibrationStep is not 0 and the same value comes twice in a row, meter 0 gets one range
		/// higher, capped at 6: 5000 gives range 2, and 5000 again gives 3.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool SetMeterRangeCal(uint value)
		{
			bool result = false;
			uint hyst = 0;

			if ((calibrationStep != 0 & calValueOld == value)) {
				hyst = 1;
			}

			// calValueOld is updated on every call, for either meter, so the repeat check only
			// compares with the value of the previous call.
			calValueOld = value;

			switch (comboBoxDEVX.SelectedIndex) {
				case 0:
					// Devices of line XW stop at range 4 (100000 and up), so only the repeat bump
					// can lift them to 5.
					if (firmDeviceLine == "XW") {
						if ((value < 100)) {
							calRange = 0;
						} else if ((value < 1000)) {
							calRange = 1;
						} else if ((value < 10000)) {
							calRange = 2;
						} else if ((value < 100000)) {
							calRange = 3;
						} else {
							calRange = 4;
						}
					} else {
						if ((value < 100)) {
							calRange = 0;
						} else if ((value < 1000)) {
							calRange = 1;
						} else if ((value < 10000)) {
							calRange = 2;
						} else if ((value < 100000)) {
							calRange = 3;
						} else if ((value < 1000000)) {
							calRange = 4;
						} else if ((value < 11100000)) {
							calRange = 5;
						} else {
							calRange = 6;
						}
					}

					if (hyst == 1) {
						calRange = (byte)(calRange + 1);
					}

					if (calRange > 6) {
						calRange = 6;
					}

					result = true;
					break;

				// Meter 1 has ranges 1 to 5 and switches at 95 percent of each decade, so 949
				// gives 1 and 950 gives 2; the repeat bump does not apply here.
				case 1:
					//For PERUSB
					if ((value < 950)) {
						calRange = 1;
					} else if ((value < 9500)) {
						calRange = 2;
					} else if ((value < 95000)) {
						calRange = 3;
					} else if ((value < 950000)) {
						calRange = 4;
					} else {
						calRange = 5;
					}
					//Send stx "R" range
					dataCOM[0] = 2;
					//stx
					dataCOM[1] = (byte)'R';
					//R
					dataCOM[2] = Convert.ToByte(calRange + '0');
					//range
					dataCOM[3] = 13;
					//cr
					result = TransferCOM(4, 0);

					break;
			}

			return result;
		}

		/// <summary>
		/// Same range choice for test values, without the repeat bump. Meter 0 switches 10 percent
		/// above each decade, so 105 gives range 0, 110 gives 1, and 11000000 and above give 6.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool SetMeterRangeTest(uint value)
		{
			bool result = false;

			switch (comboBoxDEVX.SelectedIndex) {
				case 0:
					//For pSerie
					if ((value < 110)) {
						calRange = 0;
					} else if ((value < 1100)) {
						calRange = 1;
					} else if ((value < 11000)) {
						calRange = 2;
					} else if ((value < 110000)) {
						calRange = 3;
					} else if ((value < 1100000)) {
						calRange = 4;
					} else if ((value < 11000000)) {
						calRange = 5;
					} else {
						calRange = 6;
					}

					result = true;
					break;

				case 1:
					//For PERUSB
					if ((value < 950)) {
						calRange = 1;
					} else if ((value < 9500)) {
						calRange = 2;
					} else if ((value < 95000)) {
						calRange = 3;
					} else if ((value < 950000)) {
						calRange = 4;
					} else {
						calRange = 5;
					}
					//Send stx "R" range
					dataCOM[0] = 2;
					//stx
					dataCOM[1] = (byte)'R';
					//R
					dataCOM[2] = Convert.ToByte(calRange + '0');
					//range
					dataCOM[3] = 13;
					//cr

					result = TransferCOM(4, 0);
					break;
			}
			return result;
		}

		/// <summary>
		/// Writes one line per test step as "set;whole,dd" from a measured value in twentieths. For
		/// 207: 207/20 = 10, then 207%20/2 = 3 tenths and 207%2*5 = 5 hundredths, so with a set
		/// value of 1000 the line reads "1000;10,35". The two fraction digits are concatenated, so
		/// they always take two characters.
		/// </summary>
		private unsafe void buttonSaveAutoTest_Click(System.Object sender, System.EventArgs e)
		{
			int index;
			StreamWriter file = null;

			// GetDevice runs first so the file name uses the ID of the device now connected; if it
			// fails, nothing is written.
			bool result = GetDevice();

			if (result == true) {
				// The Calibration folder must exist; an existing file for the same ID is replaced.
				file = new StreamWriter("Calibration\\" + "ID" + deviceID.ToString() + ".txt");

				for (index = 0; index < testStepMax; index++) {
					uint setValue = testValue[index];
					uint measValue = testMeasValue[index];
					file.WriteLine(setValue.ToString() + ";" + (measValue / 20).ToString() + "," + (measValue % 20 / 2).ToString() + (measValue % 2 * 5).ToString());
				}
				file.Flush();
				file.Close();

				labelTestInfo.Text = "The test data has been saved.";
			}
			else {
				labelTestInfo.Text = "Can´t read the Device ID.";
			}
		}

		/// <summary>
		/// Only clears testRun; nothing is sent to the meter or the device.
		/// </summary>
		private void buttonStopAutoTest_Click(System.Object sender, System.EventArgs e)
		{
			testRun = false;
		}

		private void buttonStopTest_Click(System.Object sender, System.EventArgs e)
		{
			testRun = false;
		}


		/// <summary>
		/// Compares the reading of the current testStep with its set value, in hundredths of a
		/// percent. The set value is scaled by 20 to match the twentieths of the reading, 4 is
		/// subtracted from the reading, and error = |reading*10000/set - 10000|. Set 1000 gives
		/// 20000, and reading 20204 gives 20200*10000/20000 = 10100, so error is 100, shown as
		/// "1.00 @ 1000". long math keeps reading*10000 from overflowing uint. The set value must
		/// be nonzero, because long division by zero throws.
		/// </summary>
		unsafe private void CheckTestErrorData()
		{
			long error = 0;
			long errorScaling = 0;
			long value = 0;
			long measValue = 0;

			//Scaling
			if (firmDeviceLine == "ST") {
				errorScaling = 100;
			} else if (firmDeviceLine == "HP") {
				errorScaling = 10;
			} else if (firmDeviceLine == "PW") {
				errorScaling = 100;
			} else if (firmDeviceLine == "XW") {
				errorScaling = 25;
			} else {
				// errorScaling is the allowed error per device line in the same units; an unknown
				// line gets 0, leaving only the fixed margins of 10 and 20 below.
				errorScaling = 0;
			}

			//Error Calculation
			value = testValue[testStep];
			value = value * 20;
			measValue = testMeasValue[testStep];
			measValue = measValue - 4;
			measValue = measValue * 10000;
			error = measValue / value;
			error = Math.Abs(error - 10000);

			// An error of 1000 or more (10 percent) is listed as "error @ set" for any set value.
			// Smaller errors are listed only when the set value is above 150 and the error reaches
			// errorScaling+10. For line HP at set 1000, an error of 20 (0.20 percent) is listed
			// and 19 is not.
			if (error >= 1000) {
				//Impossible reading
				error = 999;
				uint stepValue = testValue[testStep];
				listBoxTestErrorData.Items.Add("error @ " + stepValue.ToString());
			} else if (error >= (errorScaling + 10) & testValue[testStep] > 150 || error >= (errorScaling + 20)) {
				if (testValue[testStep] > 150) {
					long errorFraction = error % 100;
					long errorWhole = error / 100;
					uint stepValue = testValue[testStep];
					listBoxTestErrorData.Items.Add((errorWhole.ToString() + "." + (errorFraction).ToString("00")) + " @ " + stepValue.ToString());
				}
			}
		}

		/// <summary>
		/// Stops the calibration timer and re-enables its button before logging; codes other than 0
		/// to 2 stop without a message.
		/// </summary>
		private void ErrorCalibration(byte error)
		{
			timerCalibration.Enabled = false;
			buttonCalibration.Enabled = true;
			switch (error) {
				case 0:
					listBoxCalibrationInfo.Items.Add("Decade communication error");
					break;

				case 1:
					listBoxCalibrationInfo.Items.Add("Meter communication error");
					break;

				case 2:
					listBoxCalibrationInfo.Items.Add("Over range error");
					break;
			}
		}

		/// <summary>
		/// Sends the pairs of Calibration\ID<deviceID>.txt (command 5), 16 a block: DATA[0] is the
		/// block, then set and measured value (1/20 units) as little-endian uint32.
		/// </summary>
		private unsafe void HandleSendCalibration_Thread()
		{
			// count stays 0 when GetDevice fails, and result false then skips the send loop and
			// ends in ErrorCalibration(0).
			UDP_PACKET packet;
			string[] lines;
			string[] parts;
			int count = 0, index, block, pairs;
			bool result = GetDevice();

			if (result) {
				string path = Path.Combine("Calibration", "ID" + deviceID.ToString() + ".txt");
				// A missing file only logs and returns, leaving the timer and button as they are.
				if (!File.Exists(path)) {
					listBoxCalibrationInfo.Items.Add("No calibration file " + path);
					return;
				}
				//Lines "set;whole,dd" as buttonSaveAutoTest_Click writes them
				lines = File.ReadAllLines(path);
				// At most 128 lines are read, and each one reverses the save format, so "10,35"
				// gives 10*20 + 35/5 = 207. A line that doesn't split into three numbers makes
				// uint.Parse or the array index throw.
				for (count = 0; count < lines.Length && count < 128; count++) {
					parts = lines[count].Split(';', ',');
					calValue[count] = uint.Parse(parts[0]);
					calMeasValue[count] = uint.Parse(parts[1]) * 20 + uint.Parse(parts[2]) / 5;
				}
			}

			// 40 pairs go as blocks 0, 1 and 2 with 16, 16 and 8 pairs, which is 129, 129 and 65
			// bytes. The loop stops at the first failed transfer. An empty file sends nothing and
			// still reports success.
			for (block = 0; result && block * 16 < count; block++) {
				pairs = Math.Min(16, count - block * 16);
				packet.DATA[0] = (byte)block;
				for (index = 0; index < pairs; index++) {
					*(uint*)(packet.DATA + 1 + index * 8) = calValue[block * 16 + index];
					*(uint*)(packet.DATA + 5 + index * 8) = calMeasValue[block * 16 + index];
				}
				result = TransferUDP(5, (byte)(1 + pairs * 8), &packet);
			}

			if (result)
				listBoxCalibrationInfo.Items.Add("Calibration has been sent.");
			else
				ErrorCalibration(0);
		}

		/// <summary>
		/// Command 6 carries no payload; a failed GetDevice and a failed transfer both end in
		/// ErrorCalibration(0).
		/// </summary>
		private unsafe void HandleSendDeCalibration_Thread()
		{
			UDP_PACKET packet;

			if (GetDevice() && TransferUDP(6, 0, &packet))
				listBoxCalibrationInfo.Items.Add("Calibration has been removed.");
			else
				ErrorCalibration(0);
		}

		/// <summary>
		/// Works like ErrorCalibration for the test timer and button, with code 3 for bad input;
		/// other codes stop without a message.
		/// </summary>
		private void ErrorTest(byte error)
		{
			timerTest.Enabled = false;
			buttonStartTest.Enabled = true;
			switch (error) {
				case 0:
					labelTestInfo.Text = "Decade communication error";
					break;

				case 1:
					labelTestInfo.Text = "Meter communication error";
					break;

				case 2:
					labelTestInfo.Text = "Over range error";
					break;

				case 3:
					labelTestInfo.Text = "Wrong input parameters";
					break;
			}
		}

		/// <summary>
		/// Turns a parsed reading into twentieths of a unit. For meter 0, vBP is the digit before
		/// the point, vPP holds up to seven digits after it, and range is the decimal exponent.
		/// Each loop pass multiplies vBP by 10 and moves the top digit of vPP (vPP/1000000) into
		/// it. While zPP counts leading zeros, only vPP is shifted, since that digit is 0. Range 0
		/// skips the loop.
		/// </summary>
		private uint ConvertMeasValue(uint vBP, uint vPP, uint zPP, byte range)
		{
			uint result = 0;
			int loop = 0;

			switch (comboBoxDEVX.SelectedIndex) {
				case 0:
					for (loop = 0; loop <= range - 1; loop++) {
						vBP = vBP * 10;
						if ((zPP != 0)) {
							zPP = zPP - 1;
							vPP = vPP * 10;
						} else {
							vBP = vBP + vPP / 1000000;
							vPP = vPP - vPP / 1000000 * 1000000;
							vPP = vPP * 10;
						}
					}

					// One more shift gives tenths, then doubling and the next two fraction digits
					// round to the nearest 0.05. For 1.2345670 with range 2 this gives 1234 tenths
					// with 56 left over, so 2468 + 1 = 2469, which is 123.45.
					vBP = vBP * 10;
					vBP = vBP + vPP / 1000000;
					vPP = vPP - vPP / 1000000 * 1000000;
					vPP = vPP * 10;

					vBP = vBP * 2;
					if ((vPP / 100000 >= 75)) {
						vBP = vBP + 2;
					} else if ((vPP / 100000 >= 25)) {
						vBP = vBP + 1;
					}

					result = vBP;
					break;

				// Meter 1 scales vBP and vPP by a fixed factor per range: range 2 with vBP 1 and
				// vPP 234 gives 1*20*1000 + 234*2 = 20468. Ranges 1 and 4 use only vPP, and ranges
				// above 5 give 0.
				case 1:
					//Get Power
					if (range == 0) {
						result = vBP * 20 + vPP / 50;
					} else if (range == 1) {
						result = vPP / 5;
					} else if (range == 2) {
						result = vBP * 20 * 1000 + vPP * 2;
					} else if (range == 3) {
						result = vBP * 20 * 1000 + vPP * 20;
					} else if (range == 4) {
						result = vPP * 200;
					} else if (range == 5) {
						result = vBP * 20 * 1000 * 1000 + vPP * 20 * 1000;
					} else {
						result = 0;
					}
					break;
			}

			return result;
		}

		/// <summary>
		/// Reads a fixed-position reply into its parts. For meter 0, byte 0 (the sign) is skipped
		/// and byte 1 is the digit before the point. Digits from byte 3 up to byte 9, at most
		/// seven, build vPP, and zPP counts the zeros before the first other digit. Bytes 13 and 14
		/// are two ASCII digits combined into a number returned as unit; if it equals the code of
		/// '%', the result is false, though the outputs are still written.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe private bool TryParseMeasValue(byte* buffer, uint* vBP, uint* vPP, byte* zPP, byte* unit)
		{
			bool result = true;
			byte value = 0;
			uint vBPs = 0;
			uint vPPs = 0;
			byte zPPs = 0;
			uint loop = 0;
			bool counterZero = false;

			switch (comboBoxDEVX.SelectedIndex) {
				case 0:
					//This function tryparse the right buffer datas to Power Information
					//Intitialize...
					loop = 1;

					vBPs = 0;
					vPPs = 0;
					zPPs = 0;
					counterZero = true;

					//ignore Sign
					value = buffer[loop];
					vBPs = (uint)(value - 48);
					loop = 3;
					value = buffer[loop];

					while (value >= 48 && value <= 57 && loop < 10) {
						if (value == 48 && counterZero)
							zPPs = (byte)(zPPs + 1);
						else
							counterZero = false;

						vPPs = vPPs * 10;
						vPPs = vPPs + (uint)(value - 48);
						loop = loop + 1;
						value = buffer[loop];
					}

					//Unit
					value = (byte)((buffer[13] - 48) * 10 + (buffer[14] - 48));
					if ((value == '%'))
						result = false;

					break;

				// For meter 1, an "OL" anywhere from byte 6 to byte 16 returns false before any
				// output is written. Digits from byte 6 up to the '.' form vBP, skipping other
				// characters, and digits after it up to byte 15 form vPP. unit gets the byte where
				// the fraction scan stopped.
				case 1:
					//ignore Overload
					for (loop = 6; loop <= 15; loop++) {
						if (buffer[loop] == 'O' & buffer[loop + 1] == 'L') {
							return false;
						}
					}

					//Skip Status and Sign 
					loop = 6;

					vBPs = 0;
					vPPs = 0;
					zPPs = 0;
					counterZero = true;

					//Before ','
					value = buffer[loop];

					while (value != '.' & loop <= 15) {
						if (value >= 48 & value <= 57) {
							vBPs = vBPs * 10;
							vBPs = vBPs + (uint)(value - 48);
						}
						loop = loop + 1;
						value = buffer[loop];
					}

					loop = loop + 1;

					//After ','
					value = buffer[loop];

					while (value >= 48 && value <= 57 && loop <= 15) {
						if (value == 48 && counterZero)
							zPPs = (byte)(zPPs + 1);
						else
							counterZero = false;

						vPPs = vPPs * 10;
						vPPs = vPPs + (uint)(value - 48);
						loop = loop + 1;
						value = buffer[loop];
					}
					break;
			}

			*vBP = vBPs;
			*vPP = vPPs;
			*zPP = zPPs;
			*unit = value;
			return result;
		}


		/// <summary>
		/// Opens the port named "COM" plus the text box on each call. Meter 0 uses 9600 baud, 8
		/// bits and two stop bits, and waits 800 ms before reading; meter 1 uses one stop bit and
		/// waits 100 ms. The reply is read into dataCOM from index 0, overwriting the command, and
		/// a readLength of 0 only writes. IO, timeout and access errors log their message and
		/// return false; any other selection sends nothing and returns true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool TransferCOM(byte writeLength, byte readLength)
		{
			bool result = true;
			SerialPort SerialPort = null;
			SerialPort SerialPort1 = null;

			try {
				switch (comboBoxDEVX.SelectedIndex) {
					case 0:
						SerialPort = new SerialPort("COM" + textBoxCOMPortX.Text, 9600, Parity.None, 8, StopBits.Two);
						SerialPort.ReadTimeout = 1000;
						SerialPort.WriteTimeout = 1000;
						SerialPort.DtrEnable = true;
						SerialPort.Open();
						SerialPort.Write(dataCOM, 0, writeLength);
						if (readLength > 0) {
							Module1.Sleep(800);
							SerialPort.Read(dataCOM, 0, readLength);
						}
						break;

					case 1:
						SerialPort1 = new SerialPort("COM" + textBoxCOMPortX.Text, 9600, Parity.None, 8, StopBits.One);
						SerialPort1.ReadTimeout = 1000;
						SerialPort1.WriteTimeout = 1000;
						SerialPort1.DtrEnable = true;
						SerialPort1.Open();
						SerialPort1.Write(dataCOM, 0, writeLength);
						if (readLength > 0) {
							Module1.Sleep(100);
							SerialPort1.Read(dataCOM, 0, readLength);
						}
						break;
				}
			} catch (Exception ex) when (ex is IOException || ex is TimeoutException || ex is UnauthorizedAccessException) {
				result = false;
				listBoxCalibrationInfo.Items.Add(ex.Message);
			} finally {
				//The port is closed also when a transfer fails, so the next one can open it
				if (SerialPort != null)
					SerialPort.Close();
				if (SerialPort1 != null)
					SerialPort1.Close();
			}

			return result;
		}

		/// <summary>
		/// With no device connected, pings the DeviceAddress setting, lets the user choose one of
		/// the devices that answer in Form2 and connects to it. Then reads the ID, model and line
		/// of the device (command 1); on failure the next call searches again.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool GetDevice()
		{
			// devMediaAddrNum 0 means no device is chosen. After the ping, each answer with
			// command 1 adds its sender address from mediaAddr and its first 10 data bytes: the ID
			// as uint32, a byte, and two line characters. Other answers are skipped. The search
			// ends on a socket receive error or at 256 devices.
			bool result = true;
			byte error;
			int index;
			UDP_PACKET packet;
			Form2 form2 = null;

			if (devMediaAddrNum == 0) {
				result = myDBUDP.ConnectionPing(ConfigurationManager.AppSettings["DeviceAddress"]);
				while (result && devMediaAddrNum < 256) {
					error = myDBUDP.ReceiveData(&packet, true, mediaAddr);
					if (error == (byte)UDPERRORS.REC_SOCKET_ERR)
						break;
					if (error == (byte)UDPERRORS.NO_UDPERRORS && packet.COMMAND == 1) {
						devMediaAddr[devMediaAddrNum] = *mediaAddr;
						for (index = 0; index < 10; index++)
							devMediaInfo[devMediaAddrNum * 10 + index] = packet.DATA[index];
						devMediaAddrNum = devMediaAddrNum + 1;
					}
				}
				// If no device answers, the method returns false without showing Form2.
				if (devMediaAddrNum == 0)
					return false;

				form2 = new Form2();
				for (index = 0; index < devMediaAddrNum; index++)
					form2.DSListBoxSettingsDevices.Items.Add("ID " + BitConverter.ToUInt32(devMediaInfo, index * 10).ToString() + "   DBOS " + devMediaInfo[index * 10 + 4].ToString() + " " + (char)devMediaInfo[index * 10 + 5] + (char)devMediaInfo[index * 10 + 6] + "   " + new IPAddress(devMediaAddr[index]).ToString());
				form2.DSListBoxSettingsDevices.SelectedIndex = 0;
				form2.ShowDialog();
				// Math.Max maps a selection of -1 to the first device.
				myDBUDP.ConnectionInit(devMediaAddr[Math.Max(form2.DSListBoxSettingsDevices.SelectedIndex, 0)]);
			}

			// Command 1 then goes to the connected device, and its answer sets deviceID,
			// firmDeviceID and the two-character firmDeviceLine compared elsewhere here, such as
			// "XW".
			result = TransferUDP(1, 0, &packet);
			if (result) {
				deviceID = *(uint*)packet.DATA;
				firmDeviceID = packet.DATA[4];
				firmDeviceLine = ((char)packet.DATA[5]).ToString() + (char)packet.DATA[6];
			} else {
				devMediaAddrNum = 0;
			}

			return result;
		}

		//For UDP Access: sends the command with writeLength bytes of packet->DATA; the answer
		//of the device lands in packet.
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool TransferUDP(byte command, byte writeLength, UDP_PACKET* packet)
		{
			// The reply overwrites packet and counts only if it echoes the sent command; a send
			// error skips the receive.
			bool result = true;

			packet->COMMAND = command;
			packet->BYTESTOFOLLOW = writeLength;
			if (myDBUDP.SendData(packet) != (byte)UDPERRORS.NO_UDPERRORS)
				result = false;
			else if (myDBUDP.ReceiveData(packet, false, mediaAddr) != (byte)UDPERRORS.NO_UDPERRORS || packet->COMMAND != command)
				result = false;

			return result;
		}

		/// <summary>
		/// Moves length bytes of buffer in blocks of 128: DATA[0] is the block number and
		/// DATA[1..128] the bytes at block*128, sent with the command when write is true and taken
		/// from the answer otherwise.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool TransferBlocks(byte command, byte* buffer, int length, [MarshalAs(UnmanagedType.U1)] bool write)
		{
			// A length of 300 moves blocks of 128, 128 and 44 bytes. A read request carries only
			// the block number, and a block's bytes are copied back only after its transfer
			// succeeds. The loop stops at the first failure, and length 0 transfers nothing and
			// returns true.
			bool result = true;
			int block, index, size;
			UDP_PACKET packet;

			for (block = 0; result && block * 128 < length; block++) {
				size = Math.Min(128, length - block * 128);
				packet.DATA[0] = (byte)block;
				for (index = 0; write && index < size; index++)
					packet.DATA[index + 1] = buffer[block * 128 + index];
				result = TransferUDP(command, (byte)(write ? size + 1 : 1), &packet);
				for (index = 0; result && !write && index < size; index++)
					buffer[block * 128 + index] = packet.DATA[index + 1];
			}

			return result;
		}

		/// <summary>
		/// These handlers are empty, so the events wired to them do nothing.
		/// </summary>
		private void labelChartTop1_Click(System.Object sender, System.EventArgs e)
		{

		}

		private void listBox4_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{

		}

		private void button8_Click(System.Object sender, System.EventArgs e)
		{

		}

		private void button10_Click(System.Object sender, System.EventArgs e)
		{

		}

		private void button32_Click(System.Object sender, System.EventArgs e)
		{

		}

		private void button17_Click(System.Object sender, System.EventArgs e)
		{

		}

		private void tabPageScope_Click(System.Object sender, System.EventArgs e)
		{

		}

		private void tabMain_Enter(System.Object sender, System.EventArgs e)
		{

		}

		private void groupBox7_Enter(System.Object sender, System.EventArgs e)
		{

		}

		private void toolTipPERUSBDataD7_Popup(System.Object sender, System.Windows.Forms.PopupEventArgs e)
		{

		}

		/// <summary>
		/// CheckedChanged fires for the button being cleared as well as the one being set, so the
		/// checks read which button is checked now rather than using the sender. Get data stays
		/// enabled for Data and Settings and is disabled for Calibration and Factory. With none
		/// checked it keeps its state, and the tooltips are refreshed either way.
		/// </summary>
		private void radioButtonPERUSBData_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (radioButtonPERUSBData.Checked == true) {
				buttonPERUSBGetData.Enabled = true;
			} else if (radioButtonPERUSBSettings.Checked == true) {
				buttonPERUSBGetData.Enabled = true;
			} else if (radioButtonPERUSBCalibration.Checked == true) {
				buttonPERUSBGetData.Enabled = false;
			} else if (radioButtonPERUSBFactory.Checked == true) {
				buttonPERUSBGetData.Enabled = false;
			}

			SetPERUSBToolTips();
		}

		/// <summary>
		/// Same logic as radioButtonPERUSBData_CheckedChanged, so any of the four events gives the
		/// same result.
		/// </summary>
		private void radioButtonPERUSBSettings_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (radioButtonPERUSBData.Checked == true) {
				buttonPERUSBGetData.Enabled = true;
			} else if (radioButtonPERUSBSettings.Checked == true) {
				buttonPERUSBGetData.Enabled = true;
			} else if (radioButtonPERUSBCalibration.Checked == true) {
				buttonPERUSBGetData.Enabled = false;
			} else if (radioButtonPERUSBFactory.Checked == true) {
				buttonPERUSBGetData.Enabled = false;
			}

			SetPERUSBToolTips();
		}

		private void radioButtonPERUSBCalibration_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (radioButtonPERUSBData.Checked == true) {
				buttonPERUSBGetData.Enabled = true;
			} else if (radioButtonPERUSBSettings.Checked == true) {
				buttonPERUSBGetData.Enabled = true;
			} else if (radioButtonPERUSBCalibration.Checked == true) {
				buttonPERUSBGetData.Enabled = false;
			} else if (radioButtonPERUSBFactory.Checked == true) {
				buttonPERUSBGetData.Enabled = false;
			}

			SetPERUSBToolTips();
		}

		private void radioButtonPERUSBFactory_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (radioButtonPERUSBData.Checked == true) {
				buttonPERUSBGetData.Enabled = true;
			} else if (radioButtonPERUSBSettings.Checked == true) {
				buttonPERUSBGetData.Enabled = true;
			} else if (radioButtonPERUSBCalibration.Checked == true) {
				buttonPERUSBGetData.Enabled = false;
			} else if (radioButtonPERUSBFactory.Checked == true) {
				buttonPERUSBGetData.Enabled = false;
			}

			SetPERUSBToolTips();
		}
	}
}
