// Form1's controls, laid out by hand in the form designer's style.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleWinUSBDemo
{
	public partial class Form1
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tabPageInMode;
		private System.Windows.Forms.TabPage tabPageUSBTest;
		private System.Windows.Forms.TabPage tabPageCode;
		private System.Windows.Forms.TabPage tabPageCalibration;
		private System.Windows.Forms.TabPage tabPageTest;
		private System.Windows.Forms.TabPage tabPageSettings;
		private System.Windows.Forms.TabPage tabPageFactory;
		private System.Windows.Forms.TabPage tabPageCodeGen;
		private System.Windows.Forms.Panel panelDB;
		private static System.Windows.Forms.PictureBox pictureBoxScreenInMode;
		private System.Windows.Forms.Button buttonGetScreenInMode;
		private System.Windows.Forms.Button buttonGetScreen;
		private static System.Windows.Forms.PictureBox pictureBoxScreen;
		private static System.Windows.Forms.PictureBox pictureBoxScreen2;
		private System.Windows.Forms.Button buttonSaveScreen;
		private System.Windows.Forms.Label labelScreenInfo;
		private System.Windows.Forms.RadioButton radioButtonPERUSBData;
		private System.Windows.Forms.RadioButton radioButtonPERUSBSettings;
		private System.Windows.Forms.RadioButton radioButtonPERUSBCalibration;
		private System.Windows.Forms.RadioButton radioButtonPERUSBFactory;
		private System.Windows.Forms.Label labelPERUSBDataD0;
		private System.Windows.Forms.Label labelPERUSBDataD1;
		private System.Windows.Forms.Label labelPERUSBDataD2;
		private System.Windows.Forms.Label labelPERUSBDataD3;
		private System.Windows.Forms.Label labelPERUSBDataD4;
		private System.Windows.Forms.Label labelPERUSBDataD5;
		private System.Windows.Forms.Label labelPERUSBDataD6;
		private System.Windows.Forms.Label labelPERUSBDataD7;
		private System.Windows.Forms.Label labelPERUSBDataD8;
		private System.Windows.Forms.Label labelPERUSBDataD9;
		private System.Windows.Forms.Label labelPERUSBDataD10;
		private System.Windows.Forms.Label labelPERUSBDataD11;
		private System.Windows.Forms.Label labelPERUSBDataD12;
		private System.Windows.Forms.Label labelPERUSBDataD13;
		private System.Windows.Forms.Label labelPERUSBDataD14;
		private System.Windows.Forms.Label labelPERUSBDataD15;
		private System.Windows.Forms.Label labelPERUSBDataD16;
		private System.Windows.Forms.Label labelPERUSBDataD17;
		private System.Windows.Forms.Label labelPERUSBDataD18;
		private System.Windows.Forms.Label labelPERUSBDataD19;
		private System.Windows.Forms.Label labelPERUSBDataD20;
		private System.Windows.Forms.Label labelPERUSBDataD21;
		private System.Windows.Forms.Label labelPERUSBDataD22;
		private System.Windows.Forms.Label labelPERUSBDataD23;
		private System.Windows.Forms.Label labelPERUSBDataD24;
		private System.Windows.Forms.Label labelPERUSBDataD25;
		private System.Windows.Forms.Label labelPERUSBDataD26;
		private System.Windows.Forms.Label labelPERUSBDataD27;
		private System.Windows.Forms.Label labelPERUSBDataD28;
		private System.Windows.Forms.Label labelPERUSBDataD29;
		private System.Windows.Forms.Label labelPERUSBDataD30;
		private System.Windows.Forms.Label labelPERUSBDataD31;
		private System.Windows.Forms.Button buttonPERUSBGetData;
		private System.Windows.Forms.Button buttonOpenImage;
		private System.Windows.Forms.TextBox textBoxOpenImagePath;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label labelImageParam1;
		private System.Windows.Forms.Label labelImageParam2;
		private System.Windows.Forms.Label labelImageParam3;
		private System.Windows.Forms.Label labelImageParam4;
		private System.Windows.Forms.ListBox listBoxColors;
		private System.Windows.Forms.ListBox listBoxStatus;
		private System.Windows.Forms.Button buttonSendImage;
		private System.Windows.Forms.Button buttonSendFont;
		private System.Windows.Forms.ComboBox comboBoxDEVX;
		private System.Windows.Forms.TextBox textBoxCOMPortX;
		private System.Windows.Forms.Button buttonDEVXInit;
		private System.Windows.Forms.TextBox textBoxMeasRange;
		private System.Windows.Forms.Button buttonSetMeasRange;
		private System.Windows.Forms.Button buttonCalibration;
		private System.Windows.Forms.Button buttonCalibrationSend;
		private System.Windows.Forms.Button buttonDeCalibrationSend;
		private System.Windows.Forms.ListBox listBoxCalibrationInfo;
		private System.Windows.Forms.Label labelTestInfo;
		private System.Windows.Forms.ListBox listBoxTestErrorData;
		private System.Windows.Forms.Button buttonStartTest;
		private System.Windows.Forms.Button buttonStopTest;
		private System.Windows.Forms.Button buttonStopAutoTest;
		private System.Windows.Forms.Button buttonSaveAutoTest;
		private System.Windows.Forms.RadioButton radioButtonCommDevTypeUSB;
		private System.Windows.Forms.Label labelTabFactoryEnabled;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD0;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD1;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD2;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD3;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD4;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD5;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD6;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD7;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD8;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD9;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD10;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD11;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD12;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD13;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD14;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD15;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD16;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD17;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD18;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD19;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD20;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD21;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD22;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD23;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD24;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD25;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD26;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD27;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD28;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD29;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD30;
		private System.Windows.Forms.ToolTip toolTipPERUSBDataD31;
		private System.Windows.Forms.ToolTip toolTipFutureVersion;
		private System.Windows.Forms.Timer timerInMode;
		private System.Windows.Forms.Timer timerCalibration;
		private System.Windows.Forms.Timer timerTest;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		// Fields of Form1 that are not controls
		private unsafe uint* mediaAddr;
		private DBUDP myDBUDP;
		private uint[] devMediaAddr;
		private byte[] devMediaInfo;
		private int devMediaAddrNum;
		private uint deviceID;
		private static byte firmDeviceID;
		private string firmDeviceName, firmDeviceForm, firmDeviceLine;
		private byte generalDeviceType;
		private string basicCode;

		private int PERUSBDataInSize, PERUSBDataOutSize, PERUSBSettingsSize, PERUSBCalibrationSize, PERUSBFactorySize;
		private string[] PERUSBDataInLabel, PERUSBSettingsLabel, PERUSBCalibrationLabel, PERUSBFactoryLabel;

		private bool factoryEnabled;
		private bool enableFactoryParamChange, enableSettingsParamChange, enableFactoryButtonInit, enableSettingsButtonInit;

		private Bitmap bmpGraph;
		private int bmpGraphColor;
		private static Bitmap bmpScreen, bmpScreen2, bmpScreen3, bmpScreen4, bmpScreenInMode, bmpScreenInModeBig;
		private int indexFileScreen;
		private unsafe byte* paletteRED, paletteGREEN, paletteBLUE;
		private unsafe byte* buffRED2, buffGREEN2, buffBLUE2, buffRED3, buffGREEN3, buffBLUE3, buffRED4, buffGREEN4, buffBLUE4;
		private unsafe byte* buffCOLMAP, bmpCOL2, buffImage;
		private unsafe int* buffRGBReduced;
		private static unsafe byte* buffScreen, charSet1;
		private unsafe int* colorDepth, colorMemory;
		private unsafe byte* colorDepthEnable;
		private byte colorDepthChecked;
		private unsafe int* animParam, paramGraph;
		private int paramGraphLength, selectGraph;
		private bool checkImage1, checkImage2, multiImageFlag;
		private unsafe byte* byteImageBuff, byteImageFolderPlusHeader;
		private unsafe int* imageLength;

		private bool checkProgram1, checkProgram2, checkProgram3, checkProgram4;
		private byte keyFlagInMode, keyPressInMode, keyTimeInMode, keyEndInMode;
		private int timerInTimeCounter;

		private byte[] dataCOM;
		private unsafe uint* calValue, calMeasValue, calMeasValueSolve;
		private unsafe float* calMeasValueSolvePercent;
		private uint calValueOld;
		private byte calRange;
		private int calibrationStep;
		private unsafe uint* testValue, testMeasValue;
		private int testStep, testStepMax;
		private bool testRun;

		private unsafe float* dataScopeVolt, dataScopeTime;
		private int signalLength;
		private string scopeTimeUnit, tempString, posTimeUnit, posFreqUnit, selectedFolderPath;
		private unsafe int* recalCalibrGainCh, recalGainCh, voltValCh;
		private unsafe byte* deviceSettings;
		private bool TRB, RTCSynchro;
		private DateTime RTC_on_PC;
		private Pen penConfig;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabPageInMode = new System.Windows.Forms.TabPage();
			this.tabPageUSBTest = new System.Windows.Forms.TabPage();
			this.tabPageCode = new System.Windows.Forms.TabPage();
			this.tabPageCalibration = new System.Windows.Forms.TabPage();
			this.tabPageTest = new System.Windows.Forms.TabPage();
			this.tabPageSettings = new System.Windows.Forms.TabPage();
			this.tabPageFactory = new System.Windows.Forms.TabPage();
			this.tabPageCodeGen = new System.Windows.Forms.TabPage();
			this.panelDB = new System.Windows.Forms.Panel();
			pictureBoxScreenInMode = new System.Windows.Forms.PictureBox();
			this.buttonGetScreenInMode = new System.Windows.Forms.Button();
			this.buttonGetScreen = new System.Windows.Forms.Button();
			pictureBoxScreen = new System.Windows.Forms.PictureBox();
			pictureBoxScreen2 = new System.Windows.Forms.PictureBox();
			this.buttonSaveScreen = new System.Windows.Forms.Button();
			this.labelScreenInfo = new System.Windows.Forms.Label();
			this.radioButtonPERUSBData = new System.Windows.Forms.RadioButton();
			this.radioButtonPERUSBSettings = new System.Windows.Forms.RadioButton();
			this.radioButtonPERUSBCalibration = new System.Windows.Forms.RadioButton();
			this.radioButtonPERUSBFactory = new System.Windows.Forms.RadioButton();
			this.labelPERUSBDataD0 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD1 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD2 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD3 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD4 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD5 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD6 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD7 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD8 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD9 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD10 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD11 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD12 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD13 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD14 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD15 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD16 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD17 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD18 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD19 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD20 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD21 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD22 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD23 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD24 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD25 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD26 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD27 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD28 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD29 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD30 = new System.Windows.Forms.Label();
			this.labelPERUSBDataD31 = new System.Windows.Forms.Label();
			this.buttonPERUSBGetData = new System.Windows.Forms.Button();
			this.buttonOpenImage = new System.Windows.Forms.Button();
			this.textBoxOpenImagePath = new System.Windows.Forms.TextBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.labelImageParam1 = new System.Windows.Forms.Label();
			this.labelImageParam2 = new System.Windows.Forms.Label();
			this.labelImageParam3 = new System.Windows.Forms.Label();
			this.labelImageParam4 = new System.Windows.Forms.Label();
			this.listBoxColors = new System.Windows.Forms.ListBox();
			this.listBoxStatus = new System.Windows.Forms.ListBox();
			this.buttonSendImage = new System.Windows.Forms.Button();
			this.buttonSendFont = new System.Windows.Forms.Button();
			this.comboBoxDEVX = new System.Windows.Forms.ComboBox();
			this.textBoxCOMPortX = new System.Windows.Forms.TextBox();
			this.buttonDEVXInit = new System.Windows.Forms.Button();
			this.textBoxMeasRange = new System.Windows.Forms.TextBox();
			this.buttonSetMeasRange = new System.Windows.Forms.Button();
			this.buttonCalibration = new System.Windows.Forms.Button();
			this.buttonCalibrationSend = new System.Windows.Forms.Button();
			this.buttonDeCalibrationSend = new System.Windows.Forms.Button();
			this.listBoxCalibrationInfo = new System.Windows.Forms.ListBox();
			this.labelTestInfo = new System.Windows.Forms.Label();
			this.listBoxTestErrorData = new System.Windows.Forms.ListBox();
			this.buttonStartTest = new System.Windows.Forms.Button();
			this.buttonStopTest = new System.Windows.Forms.Button();
			this.buttonStopAutoTest = new System.Windows.Forms.Button();
			this.buttonSaveAutoTest = new System.Windows.Forms.Button();
			this.radioButtonCommDevTypeUSB = new System.Windows.Forms.RadioButton();
			this.labelTabFactoryEnabled = new System.Windows.Forms.Label();
			this.toolTipPERUSBDataD0 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD2 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD3 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD4 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD5 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD6 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD7 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD8 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD9 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD10 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD11 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD12 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD13 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD14 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD15 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD16 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD17 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD18 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD19 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD20 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD21 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD22 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD23 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD24 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD25 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD26 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD27 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD28 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD29 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD30 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipPERUSBDataD31 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipFutureVersion = new System.Windows.Forms.ToolTip(this.components);
			this.timerInMode = new System.Windows.Forms.Timer(this.components);
			this.timerCalibration = new System.Windows.Forms.Timer(this.components);
			this.timerTest = new System.Windows.Forms.Timer(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.tabMain.SuspendLayout();
			this.SuspendLayout();
			//
			// tabMain
			//
			this.tabMain.Controls.Add(this.tabPageInMode);
			this.tabMain.Controls.Add(this.tabPageUSBTest);
			this.tabMain.Controls.Add(this.tabPageCode);
			this.tabMain.Controls.Add(this.tabPageCalibration);
			this.tabMain.Controls.Add(this.tabPageTest);
			this.tabMain.Controls.Add(this.tabPageSettings);
			this.tabMain.Controls.Add(this.tabPageFactory);
			this.tabMain.Controls.Add(this.tabPageCodeGen);
			this.tabMain.Location = new System.Drawing.Point(12, 12);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(720, 510);
			//
			// tabPageInMode
			//
			this.tabPageInMode.Controls.Add(this.panelDB);
			this.tabPageInMode.Controls.Add(this.buttonGetScreenInMode);
			this.tabPageInMode.Name = "tabPageInMode";
			this.tabPageInMode.Text = "In Mode";
			this.tabPageInMode.Enter += new System.EventHandler(this.tabPageInMode_Enter);
			//
			// tabPageUSBTest
			//
			this.tabPageUSBTest.Controls.Add(this.buttonGetScreen);
			this.tabPageUSBTest.Controls.Add(pictureBoxScreen);
			this.tabPageUSBTest.Controls.Add(pictureBoxScreen2);
			this.tabPageUSBTest.Controls.Add(this.buttonSaveScreen);
			this.tabPageUSBTest.Controls.Add(this.labelScreenInfo);
			this.tabPageUSBTest.Controls.Add(this.radioButtonPERUSBData);
			this.tabPageUSBTest.Controls.Add(this.radioButtonPERUSBSettings);
			this.tabPageUSBTest.Controls.Add(this.radioButtonPERUSBCalibration);
			this.tabPageUSBTest.Controls.Add(this.radioButtonPERUSBFactory);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD0);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD1);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD2);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD3);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD4);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD5);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD6);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD7);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD8);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD9);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD10);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD11);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD12);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD13);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD14);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD15);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD16);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD17);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD18);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD19);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD20);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD21);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD22);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD23);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD24);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD25);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD26);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD27);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD28);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD29);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD30);
			this.tabPageUSBTest.Controls.Add(this.labelPERUSBDataD31);
			this.tabPageUSBTest.Controls.Add(this.buttonPERUSBGetData);
			this.tabPageUSBTest.Name = "tabPageUSBTest";
			this.tabPageUSBTest.Text = "USB Test";
			this.tabPageUSBTest.Enter += new System.EventHandler(this.tabPageUSBTest_Enter);
			//
			// tabPageCode
			//
			this.tabPageCode.Controls.Add(this.buttonOpenImage);
			this.tabPageCode.Controls.Add(this.textBoxOpenImagePath);
			this.tabPageCode.Controls.Add(this.pictureBox2);
			this.tabPageCode.Controls.Add(this.labelImageParam1);
			this.tabPageCode.Controls.Add(this.labelImageParam2);
			this.tabPageCode.Controls.Add(this.labelImageParam3);
			this.tabPageCode.Controls.Add(this.labelImageParam4);
			this.tabPageCode.Controls.Add(this.listBoxColors);
			this.tabPageCode.Controls.Add(this.listBoxStatus);
			this.tabPageCode.Controls.Add(this.buttonSendImage);
			this.tabPageCode.Controls.Add(this.buttonSendFont);
			this.tabPageCode.Name = "tabPageCode";
			this.tabPageCode.Text = "Code";
			this.tabPageCode.Enter += new System.EventHandler(this.tabPageCode_Enter);
			//
			// tabPageCalibration
			//
			this.tabPageCalibration.Controls.Add(this.comboBoxDEVX);
			this.tabPageCalibration.Controls.Add(this.textBoxCOMPortX);
			this.tabPageCalibration.Controls.Add(this.buttonDEVXInit);
			this.tabPageCalibration.Controls.Add(this.textBoxMeasRange);
			this.tabPageCalibration.Controls.Add(this.buttonSetMeasRange);
			this.tabPageCalibration.Controls.Add(this.buttonCalibration);
			this.tabPageCalibration.Controls.Add(this.buttonCalibrationSend);
			this.tabPageCalibration.Controls.Add(this.buttonDeCalibrationSend);
			this.tabPageCalibration.Controls.Add(this.listBoxCalibrationInfo);
			this.tabPageCalibration.Name = "tabPageCalibration";
			this.tabPageCalibration.Text = "Calibration";
			this.tabPageCalibration.Enter += new System.EventHandler(this.tabPageCalibration_Enter);
			//
			// tabPageTest
			//
			this.tabPageTest.Controls.Add(this.labelTestInfo);
			this.tabPageTest.Controls.Add(this.listBoxTestErrorData);
			this.tabPageTest.Controls.Add(this.buttonStartTest);
			this.tabPageTest.Controls.Add(this.buttonStopTest);
			this.tabPageTest.Controls.Add(this.buttonStopAutoTest);
			this.tabPageTest.Controls.Add(this.buttonSaveAutoTest);
			this.tabPageTest.Name = "tabPageTest";
			this.tabPageTest.Text = "Test";
			this.tabPageTest.Enter += new System.EventHandler(this.tabPageTest_Enter);
			//
			// tabPageSettings
			//
			this.tabPageSettings.Controls.Add(this.radioButtonCommDevTypeUSB);
			this.tabPageSettings.Name = "tabPageSettings";
			this.tabPageSettings.Text = "Settings";
			this.tabPageSettings.Enter += new System.EventHandler(this.tabPageSettings_Enter);
			//
			// tabPageFactory
			//
			this.tabPageFactory.Name = "tabPageFactory";
			this.tabPageFactory.Text = "Factory";
			this.tabPageFactory.Enter += new System.EventHandler(this.tabPageFactory_Enter);
			//
			// tabPageCodeGen
			//
			this.tabPageCodeGen.Name = "tabPageCodeGen";
			this.tabPageCodeGen.Text = "CodeGen";
			this.tabPageCodeGen.Enter += new System.EventHandler(this.tabPageCodeGen_Enter);
			//
			// panelDB
			//
			this.panelDB.Controls.Add(pictureBoxScreenInMode);
			this.panelDB.Location = new System.Drawing.Point(10, 10);
			this.panelDB.Size = new System.Drawing.Size(330, 200);
			this.panelDB.Name = "panelDB";
			//
			// pictureBoxScreenInMode
			//
			pictureBoxScreenInMode.Location = new System.Drawing.Point(36, 35);
			pictureBoxScreenInMode.Size = new System.Drawing.Size(258, 130);
			pictureBoxScreenInMode.Name = "pictureBoxScreenInMode";
			//
			// buttonGetScreenInMode
			//
			this.buttonGetScreenInMode.Location = new System.Drawing.Point(360, 10);
			this.buttonGetScreenInMode.Size = new System.Drawing.Size(120, 30);
			this.buttonGetScreenInMode.Text = "Get Screen";
			this.buttonGetScreenInMode.Name = "buttonGetScreenInMode";
			this.buttonGetScreenInMode.Click += new System.EventHandler(this.buttonGetScreenInMode_Click);
			//
			// buttonGetScreen
			//
			this.buttonGetScreen.Location = new System.Drawing.Point(10, 10);
			this.buttonGetScreen.Size = new System.Drawing.Size(120, 30);
			this.buttonGetScreen.Text = "Get Screen";
			this.buttonGetScreen.Name = "buttonGetScreen";
			this.buttonGetScreen.Click += new System.EventHandler(this.buttonGetScreen_Click);
			//
			// pictureBoxScreen
			//
			pictureBoxScreen.Location = new System.Drawing.Point(10, 50);
			pictureBoxScreen.Size = new System.Drawing.Size(130, 64);
			pictureBoxScreen.Name = "pictureBoxScreen";
			//
			// pictureBoxScreen2
			//
			pictureBoxScreen2.Location = new System.Drawing.Point(150, 50);
			pictureBoxScreen2.Size = new System.Drawing.Size(130, 64);
			pictureBoxScreen2.Name = "pictureBoxScreen2";
			//
			// buttonSaveScreen
			//
			this.buttonSaveScreen.Location = new System.Drawing.Point(10, 125);
			this.buttonSaveScreen.Size = new System.Drawing.Size(120, 30);
			this.buttonSaveScreen.Text = "Save Screen";
			this.buttonSaveScreen.Name = "buttonSaveScreen";
			this.buttonSaveScreen.Click += new System.EventHandler(this.buttonSaveScreen_Click);
			//
			// labelScreenInfo
			//
			this.labelScreenInfo.Location = new System.Drawing.Point(140, 133);
			this.labelScreenInfo.Size = new System.Drawing.Size(400, 20);
			this.labelScreenInfo.Name = "labelScreenInfo";
			//
			// radioButtonPERUSBData
			//
			this.radioButtonPERUSBData.Location = new System.Drawing.Point(10, 170);
			this.radioButtonPERUSBData.Size = new System.Drawing.Size(100, 24);
			this.radioButtonPERUSBData.Text = "Data";
			this.radioButtonPERUSBData.Checked = true;
			this.radioButtonPERUSBData.Name = "radioButtonPERUSBData";
			this.radioButtonPERUSBData.CheckedChanged += new System.EventHandler(this.radioButtonPERUSBData_CheckedChanged);
			//
			// radioButtonPERUSBSettings
			//
			this.radioButtonPERUSBSettings.Location = new System.Drawing.Point(120, 170);
			this.radioButtonPERUSBSettings.Size = new System.Drawing.Size(100, 24);
			this.radioButtonPERUSBSettings.Text = "Settings";
			this.radioButtonPERUSBSettings.Name = "radioButtonPERUSBSettings";
			this.radioButtonPERUSBSettings.CheckedChanged += new System.EventHandler(this.radioButtonPERUSBSettings_CheckedChanged);
			//
			// radioButtonPERUSBCalibration
			//
			this.radioButtonPERUSBCalibration.Location = new System.Drawing.Point(230, 170);
			this.radioButtonPERUSBCalibration.Size = new System.Drawing.Size(100, 24);
			this.radioButtonPERUSBCalibration.Text = "Calibration";
			this.radioButtonPERUSBCalibration.Name = "radioButtonPERUSBCalibration";
			this.radioButtonPERUSBCalibration.CheckedChanged += new System.EventHandler(this.radioButtonPERUSBCalibration_CheckedChanged);
			//
			// radioButtonPERUSBFactory
			//
			this.radioButtonPERUSBFactory.Location = new System.Drawing.Point(340, 170);
			this.radioButtonPERUSBFactory.Size = new System.Drawing.Size(100, 24);
			this.radioButtonPERUSBFactory.Text = "Factory";
			this.radioButtonPERUSBFactory.Name = "radioButtonPERUSBFactory";
			this.radioButtonPERUSBFactory.CheckedChanged += new System.EventHandler(this.radioButtonPERUSBFactory_CheckedChanged);
			//
			// labelPERUSBDataD0
			//
			this.labelPERUSBDataD0.Location = new System.Drawing.Point(10, 205);
			this.labelPERUSBDataD0.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD0.Text = "D0";
			this.labelPERUSBDataD0.Name = "labelPERUSBDataD0";
			//
			// labelPERUSBDataD1
			//
			this.labelPERUSBDataD1.Location = new System.Drawing.Point(50, 205);
			this.labelPERUSBDataD1.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD1.Text = "D1";
			this.labelPERUSBDataD1.Name = "labelPERUSBDataD1";
			//
			// labelPERUSBDataD2
			//
			this.labelPERUSBDataD2.Location = new System.Drawing.Point(90, 205);
			this.labelPERUSBDataD2.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD2.Text = "D2";
			this.labelPERUSBDataD2.Name = "labelPERUSBDataD2";
			//
			// labelPERUSBDataD3
			//
			this.labelPERUSBDataD3.Location = new System.Drawing.Point(130, 205);
			this.labelPERUSBDataD3.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD3.Text = "D3";
			this.labelPERUSBDataD3.Name = "labelPERUSBDataD3";
			//
			// labelPERUSBDataD4
			//
			this.labelPERUSBDataD4.Location = new System.Drawing.Point(170, 205);
			this.labelPERUSBDataD4.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD4.Text = "D4";
			this.labelPERUSBDataD4.Name = "labelPERUSBDataD4";
			//
			// labelPERUSBDataD5
			//
			this.labelPERUSBDataD5.Location = new System.Drawing.Point(210, 205);
			this.labelPERUSBDataD5.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD5.Text = "D5";
			this.labelPERUSBDataD5.Name = "labelPERUSBDataD5";
			//
			// labelPERUSBDataD6
			//
			this.labelPERUSBDataD6.Location = new System.Drawing.Point(250, 205);
			this.labelPERUSBDataD6.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD6.Text = "D6";
			this.labelPERUSBDataD6.Name = "labelPERUSBDataD6";
			//
			// labelPERUSBDataD7
			//
			this.labelPERUSBDataD7.Location = new System.Drawing.Point(290, 205);
			this.labelPERUSBDataD7.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD7.Text = "D7";
			this.labelPERUSBDataD7.Name = "labelPERUSBDataD7";
			//
			// labelPERUSBDataD8
			//
			this.labelPERUSBDataD8.Location = new System.Drawing.Point(330, 205);
			this.labelPERUSBDataD8.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD8.Text = "D8";
			this.labelPERUSBDataD8.Name = "labelPERUSBDataD8";
			//
			// labelPERUSBDataD9
			//
			this.labelPERUSBDataD9.Location = new System.Drawing.Point(370, 205);
			this.labelPERUSBDataD9.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD9.Text = "D9";
			this.labelPERUSBDataD9.Name = "labelPERUSBDataD9";
			//
			// labelPERUSBDataD10
			//
			this.labelPERUSBDataD10.Location = new System.Drawing.Point(410, 205);
			this.labelPERUSBDataD10.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD10.Text = "D10";
			this.labelPERUSBDataD10.Name = "labelPERUSBDataD10";
			//
			// labelPERUSBDataD11
			//
			this.labelPERUSBDataD11.Location = new System.Drawing.Point(450, 205);
			this.labelPERUSBDataD11.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD11.Text = "D11";
			this.labelPERUSBDataD11.Name = "labelPERUSBDataD11";
			//
			// labelPERUSBDataD12
			//
			this.labelPERUSBDataD12.Location = new System.Drawing.Point(490, 205);
			this.labelPERUSBDataD12.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD12.Text = "D12";
			this.labelPERUSBDataD12.Name = "labelPERUSBDataD12";
			//
			// labelPERUSBDataD13
			//
			this.labelPERUSBDataD13.Location = new System.Drawing.Point(530, 205);
			this.labelPERUSBDataD13.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD13.Text = "D13";
			this.labelPERUSBDataD13.Name = "labelPERUSBDataD13";
			//
			// labelPERUSBDataD14
			//
			this.labelPERUSBDataD14.Location = new System.Drawing.Point(570, 205);
			this.labelPERUSBDataD14.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD14.Text = "D14";
			this.labelPERUSBDataD14.Name = "labelPERUSBDataD14";
			//
			// labelPERUSBDataD15
			//
			this.labelPERUSBDataD15.Location = new System.Drawing.Point(610, 205);
			this.labelPERUSBDataD15.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD15.Text = "D15";
			this.labelPERUSBDataD15.Name = "labelPERUSBDataD15";
			//
			// labelPERUSBDataD16
			//
			this.labelPERUSBDataD16.Location = new System.Drawing.Point(10, 227);
			this.labelPERUSBDataD16.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD16.Text = "D16";
			this.labelPERUSBDataD16.Name = "labelPERUSBDataD16";
			//
			// labelPERUSBDataD17
			//
			this.labelPERUSBDataD17.Location = new System.Drawing.Point(50, 227);
			this.labelPERUSBDataD17.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD17.Text = "D17";
			this.labelPERUSBDataD17.Name = "labelPERUSBDataD17";
			//
			// labelPERUSBDataD18
			//
			this.labelPERUSBDataD18.Location = new System.Drawing.Point(90, 227);
			this.labelPERUSBDataD18.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD18.Text = "D18";
			this.labelPERUSBDataD18.Name = "labelPERUSBDataD18";
			//
			// labelPERUSBDataD19
			//
			this.labelPERUSBDataD19.Location = new System.Drawing.Point(130, 227);
			this.labelPERUSBDataD19.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD19.Text = "D19";
			this.labelPERUSBDataD19.Name = "labelPERUSBDataD19";
			//
			// labelPERUSBDataD20
			//
			this.labelPERUSBDataD20.Location = new System.Drawing.Point(170, 227);
			this.labelPERUSBDataD20.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD20.Text = "D20";
			this.labelPERUSBDataD20.Name = "labelPERUSBDataD20";
			//
			// labelPERUSBDataD21
			//
			this.labelPERUSBDataD21.Location = new System.Drawing.Point(210, 227);
			this.labelPERUSBDataD21.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD21.Text = "D21";
			this.labelPERUSBDataD21.Name = "labelPERUSBDataD21";
			//
			// labelPERUSBDataD22
			//
			this.labelPERUSBDataD22.Location = new System.Drawing.Point(250, 227);
			this.labelPERUSBDataD22.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD22.Text = "D22";
			this.labelPERUSBDataD22.Name = "labelPERUSBDataD22";
			//
			// labelPERUSBDataD23
			//
			this.labelPERUSBDataD23.Location = new System.Drawing.Point(290, 227);
			this.labelPERUSBDataD23.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD23.Text = "D23";
			this.labelPERUSBDataD23.Name = "labelPERUSBDataD23";
			//
			// labelPERUSBDataD24
			//
			this.labelPERUSBDataD24.Location = new System.Drawing.Point(330, 227);
			this.labelPERUSBDataD24.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD24.Text = "D24";
			this.labelPERUSBDataD24.Name = "labelPERUSBDataD24";
			//
			// labelPERUSBDataD25
			//
			this.labelPERUSBDataD25.Location = new System.Drawing.Point(370, 227);
			this.labelPERUSBDataD25.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD25.Text = "D25";
			this.labelPERUSBDataD25.Name = "labelPERUSBDataD25";
			//
			// labelPERUSBDataD26
			//
			this.labelPERUSBDataD26.Location = new System.Drawing.Point(410, 227);
			this.labelPERUSBDataD26.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD26.Text = "D26";
			this.labelPERUSBDataD26.Name = "labelPERUSBDataD26";
			//
			// labelPERUSBDataD27
			//
			this.labelPERUSBDataD27.Location = new System.Drawing.Point(450, 227);
			this.labelPERUSBDataD27.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD27.Text = "D27";
			this.labelPERUSBDataD27.Name = "labelPERUSBDataD27";
			//
			// labelPERUSBDataD28
			//
			this.labelPERUSBDataD28.Location = new System.Drawing.Point(490, 227);
			this.labelPERUSBDataD28.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD28.Text = "D28";
			this.labelPERUSBDataD28.Name = "labelPERUSBDataD28";
			//
			// labelPERUSBDataD29
			//
			this.labelPERUSBDataD29.Location = new System.Drawing.Point(530, 227);
			this.labelPERUSBDataD29.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD29.Text = "D29";
			this.labelPERUSBDataD29.Name = "labelPERUSBDataD29";
			//
			// labelPERUSBDataD30
			//
			this.labelPERUSBDataD30.Location = new System.Drawing.Point(570, 227);
			this.labelPERUSBDataD30.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD30.Text = "D30";
			this.labelPERUSBDataD30.Name = "labelPERUSBDataD30";
			//
			// labelPERUSBDataD31
			//
			this.labelPERUSBDataD31.Location = new System.Drawing.Point(610, 227);
			this.labelPERUSBDataD31.Size = new System.Drawing.Size(36, 20);
			this.labelPERUSBDataD31.Text = "D31";
			this.labelPERUSBDataD31.Name = "labelPERUSBDataD31";
			//
			// buttonPERUSBGetData
			//
			this.buttonPERUSBGetData.Location = new System.Drawing.Point(10, 255);
			this.buttonPERUSBGetData.Size = new System.Drawing.Size(120, 30);
			this.buttonPERUSBGetData.Text = "Get Data";
			this.buttonPERUSBGetData.Name = "buttonPERUSBGetData";
			//
			// buttonOpenImage
			//
			this.buttonOpenImage.Location = new System.Drawing.Point(10, 10);
			this.buttonOpenImage.Size = new System.Drawing.Size(120, 30);
			this.buttonOpenImage.Text = "Open Image";
			this.buttonOpenImage.Name = "buttonOpenImage";
			this.buttonOpenImage.Click += new System.EventHandler(this.buttonOpenImage_Click);
			//
			// textBoxOpenImagePath
			//
			this.textBoxOpenImagePath.Location = new System.Drawing.Point(140, 15);
			this.textBoxOpenImagePath.Size = new System.Drawing.Size(400, 20);
			this.textBoxOpenImagePath.Name = "textBoxOpenImagePath";
			//
			// pictureBox2
			//
			this.pictureBox2.Location = new System.Drawing.Point(10, 50);
			this.pictureBox2.Size = new System.Drawing.Size(256, 128);
			this.pictureBox2.Name = "pictureBox2";
			//
			// labelImageParam1
			//
			this.labelImageParam1.Location = new System.Drawing.Point(280, 50);
			this.labelImageParam1.Size = new System.Drawing.Size(100, 20);
			this.labelImageParam1.Name = "labelImageParam1";
			//
			// labelImageParam2
			//
			this.labelImageParam2.Location = new System.Drawing.Point(280, 75);
			this.labelImageParam2.Size = new System.Drawing.Size(100, 20);
			this.labelImageParam2.Name = "labelImageParam2";
			//
			// labelImageParam3
			//
			this.labelImageParam3.Location = new System.Drawing.Point(280, 100);
			this.labelImageParam3.Size = new System.Drawing.Size(100, 20);
			this.labelImageParam3.Name = "labelImageParam3";
			//
			// labelImageParam4
			//
			this.labelImageParam4.Location = new System.Drawing.Point(280, 125);
			this.labelImageParam4.Size = new System.Drawing.Size(100, 20);
			this.labelImageParam4.Name = "labelImageParam4";
			//
			// listBoxColors
			//
			this.listBoxColors.Location = new System.Drawing.Point(400, 50);
			this.listBoxColors.Size = new System.Drawing.Size(140, 290);
			this.listBoxColors.Name = "listBoxColors";
			//
			// listBoxStatus
			//
			this.listBoxStatus.Location = new System.Drawing.Point(550, 50);
			this.listBoxStatus.Size = new System.Drawing.Size(150, 290);
			this.listBoxStatus.Name = "listBoxStatus";
			//
			// buttonSendImage
			//
			this.buttonSendImage.Location = new System.Drawing.Point(10, 190);
			this.buttonSendImage.Size = new System.Drawing.Size(120, 30);
			this.buttonSendImage.Text = "Send Image";
			this.buttonSendImage.Name = "buttonSendImage";
			this.buttonSendImage.Click += new System.EventHandler(this.buttonSendImage_Click);
			//
			// buttonSendFont
			//
			this.buttonSendFont.Location = new System.Drawing.Point(10, 230);
			this.buttonSendFont.Size = new System.Drawing.Size(120, 30);
			this.buttonSendFont.Text = "Send Font";
			this.buttonSendFont.Name = "buttonSendFont";
			this.buttonSendFont.Click += new System.EventHandler(this.buttonSendFont_Click);
			//
			// comboBoxDEVX
			//
			this.comboBoxDEVX.Location = new System.Drawing.Point(10, 10);
			this.comboBoxDEVX.Size = new System.Drawing.Size(150, 21);
			this.comboBoxDEVX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDEVX.Name = "comboBoxDEVX";
			//
			// textBoxCOMPortX
			//
			this.textBoxCOMPortX.Location = new System.Drawing.Point(170, 10);
			this.textBoxCOMPortX.Size = new System.Drawing.Size(40, 20);
			this.textBoxCOMPortX.Text = "1";
			this.textBoxCOMPortX.Name = "textBoxCOMPortX";
			//
			// buttonDEVXInit
			//
			this.buttonDEVXInit.Location = new System.Drawing.Point(220, 5);
			this.buttonDEVXInit.Size = new System.Drawing.Size(120, 30);
			this.buttonDEVXInit.Text = "Init Meter";
			this.buttonDEVXInit.Name = "buttonDEVXInit";
			this.buttonDEVXInit.Click += new System.EventHandler(this.buttonDEVXInit_Click);
			//
			// textBoxMeasRange
			//
			this.textBoxMeasRange.Location = new System.Drawing.Point(10, 45);
			this.textBoxMeasRange.Size = new System.Drawing.Size(40, 20);
			this.textBoxMeasRange.Text = "0";
			this.textBoxMeasRange.Name = "textBoxMeasRange";
			//
			// buttonSetMeasRange
			//
			this.buttonSetMeasRange.Location = new System.Drawing.Point(60, 40);
			this.buttonSetMeasRange.Size = new System.Drawing.Size(120, 30);
			this.buttonSetMeasRange.Text = "Set Range";
			this.buttonSetMeasRange.Name = "buttonSetMeasRange";
			this.buttonSetMeasRange.Click += new System.EventHandler(this.buttonSetMeasRange_Click);
			//
			// buttonCalibration
			//
			this.buttonCalibration.Location = new System.Drawing.Point(10, 80);
			this.buttonCalibration.Size = new System.Drawing.Size(120, 30);
			this.buttonCalibration.Text = "Calibration";
			this.buttonCalibration.Name = "buttonCalibration";
			//
			// buttonCalibrationSend
			//
			this.buttonCalibrationSend.Location = new System.Drawing.Point(140, 80);
			this.buttonCalibrationSend.Size = new System.Drawing.Size(140, 30);
			this.buttonCalibrationSend.Text = "Send Calibration";
			this.buttonCalibrationSend.Name = "buttonCalibrationSend";
			this.buttonCalibrationSend.Click += new System.EventHandler(this.buttonCalibrationSend_Click);
			//
			// buttonDeCalibrationSend
			//
			this.buttonDeCalibrationSend.Location = new System.Drawing.Point(290, 80);
			this.buttonDeCalibrationSend.Size = new System.Drawing.Size(140, 30);
			this.buttonDeCalibrationSend.Text = "Send DeCalibration";
			this.buttonDeCalibrationSend.Name = "buttonDeCalibrationSend";
			this.buttonDeCalibrationSend.Click += new System.EventHandler(this.buttonDeCalibrationSend_Click);
			//
			// listBoxCalibrationInfo
			//
			this.listBoxCalibrationInfo.Location = new System.Drawing.Point(10, 120);
			this.listBoxCalibrationInfo.Size = new System.Drawing.Size(420, 290);
			this.listBoxCalibrationInfo.Name = "listBoxCalibrationInfo";
			//
			// labelTestInfo
			//
			this.labelTestInfo.Location = new System.Drawing.Point(10, 10);
			this.labelTestInfo.Size = new System.Drawing.Size(400, 20);
			this.labelTestInfo.Name = "labelTestInfo";
			//
			// listBoxTestErrorData
			//
			this.listBoxTestErrorData.Location = new System.Drawing.Point(10, 40);
			this.listBoxTestErrorData.Size = new System.Drawing.Size(200, 290);
			this.listBoxTestErrorData.Name = "listBoxTestErrorData";
			//
			// buttonStartTest
			//
			this.buttonStartTest.Location = new System.Drawing.Point(230, 40);
			this.buttonStartTest.Size = new System.Drawing.Size(120, 30);
			this.buttonStartTest.Text = "Start Test";
			this.buttonStartTest.Name = "buttonStartTest";
			//
			// buttonStopTest
			//
			this.buttonStopTest.Location = new System.Drawing.Point(230, 80);
			this.buttonStopTest.Size = new System.Drawing.Size(120, 30);
			this.buttonStopTest.Text = "Stop Test";
			this.buttonStopTest.Name = "buttonStopTest";
			this.buttonStopTest.Click += new System.EventHandler(this.buttonStopTest_Click);
			//
			// buttonStopAutoTest
			//
			this.buttonStopAutoTest.Location = new System.Drawing.Point(230, 120);
			this.buttonStopAutoTest.Size = new System.Drawing.Size(120, 30);
			this.buttonStopAutoTest.Text = "Stop Auto Test";
			this.buttonStopAutoTest.Name = "buttonStopAutoTest";
			this.buttonStopAutoTest.Click += new System.EventHandler(this.buttonStopAutoTest_Click);
			//
			// buttonSaveAutoTest
			//
			this.buttonSaveAutoTest.Location = new System.Drawing.Point(230, 160);
			this.buttonSaveAutoTest.Size = new System.Drawing.Size(120, 30);
			this.buttonSaveAutoTest.Text = "Save Auto Test";
			this.buttonSaveAutoTest.Name = "buttonSaveAutoTest";
			this.buttonSaveAutoTest.Click += new System.EventHandler(this.buttonSaveAutoTest_Click);
			//
			// radioButtonCommDevTypeUSB
			//
			this.radioButtonCommDevTypeUSB.Location = new System.Drawing.Point(10, 10);
			this.radioButtonCommDevTypeUSB.Size = new System.Drawing.Size(100, 24);
			this.radioButtonCommDevTypeUSB.Text = "USB";
			this.radioButtonCommDevTypeUSB.Checked = true;
			this.radioButtonCommDevTypeUSB.Name = "radioButtonCommDevTypeUSB";
			//
			// labelTabFactoryEnabled
			//
			this.labelTabFactoryEnabled.Location = new System.Drawing.Point(12, 530);
			this.labelTabFactoryEnabled.Size = new System.Drawing.Size(60, 20);
			this.labelTabFactoryEnabled.Text = "Factory";
			this.labelTabFactoryEnabled.Name = "labelTabFactoryEnabled";
			this.labelTabFactoryEnabled.DoubleClick += new System.EventHandler(this.labelTabFactoryEnabled_DoubleClick);
			//
			// timerInMode: runs while the In Mode tab, the first one, is shown
			//
			this.timerInMode.Enabled = true;
			this.timerInMode.Interval = 100;
			this.timerInMode.Tick += new System.EventHandler(this.timerInMode_Tick);
			//
			// Form1
			//
			this.ClientSize = new System.Drawing.Size(744, 556);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.labelTabFactoryEnabled);
			this.Name = "Form1";
			this.Text = "DBOS Control";
			this.tabMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
