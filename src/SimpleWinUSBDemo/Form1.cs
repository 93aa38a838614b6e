/*
 * Builds the main window's starting state: after the designer controls exist, the constructor
 * fills the device combo box and tooltips, then hides tabs or disables options depending on
 * licence files under a fixed folder. It then allocates many fixed-size blocks through CRuntime.
 * These blocks stay outside the managed heap, so their pointers keep pointing at the same memory
 * for the form's lifetime. It also fills small lookup tables and resets flags, counters and
 * strings. InitializeComponent must run first because every later step touches controls it
 * creates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.IO;
using dotnetCHARTING.WinForms;


namespace SimpleWinUSBDemo
{
	/// <summary>
	/// Thin wrapper over the C runtime malloc, so buffers live outside the managed heap and are
	/// never moved by the garbage collector. The memory is not zeroed; free gives a block back.
	/// </summary>
	internal static unsafe class CRuntime
	{
		/// <summary>
		/// size is declared as UIntPtr so it matches the pointer-width size_t argument of the C
		/// function in both 32- and 64-bit processes.
		/// </summary>
		[DllImport("msvcrt.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl)]
		static extern void* NativeMalloc(UIntPtr size);

		/// <summary>
		/// Widens the 32-bit request to pointer width, so callers here can pass plain uint byte
		/// counts.
		/// </summary>
		public static void* malloc(uint size)
		{
			return NativeMalloc((UIntPtr)size);
		}

		/// <summary>
		/// Give back only pointers obtained from malloc, each one exactly once.
		/// </summary>
		[DllImport("msvcrt.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl)]
		public static extern void free(void* block);
	}

	public partial class Form1 : Form
	{
		unsafe public Form1()
		{
			InitializeComponent();
			// Four bytes hold exactly one uint.
			mediaAddr = (uint*)CRuntime.malloc(4);
			
			
			PERUSBDataInSize = 0; 
            PERUSBDataOutSize = 0;
            PERUSBSettingsSize = 0; 
            PERUSBCalibrationSize = 0;
            PERUSBFactorySize = 0;

			SetPERUSBDefaultLabel();
			SetPERUSBToolTips();
            toolTipFutureVersion.SetToolTip(radioButtonCommDevTypeUSB, "Ethernet interface will be activated at the next release.");
			

			comboBoxDEVX.Items.Add("Agilent 34401A");
			comboBoxDEVX.Items.Add("Protek D620");  
			comboBoxDEVX.SelectedIndex = 0;
			
			// File/screen selection starts at 1, not 0.
			indexFileScreen = 1;
					
			// The relative path resolves against the process's current directory, and
			// Image.FromFile throws if the skin file is not there.
			panelDB.BackgroundImage = Image.FromFile(Path.Combine("Image", "DB_skin_XX.png"));	
			
			tabPageFactory.Enabled = false;
			factoryEnabled = false;      
            StreamReader readLogic;
            FileInfo logicExist = null;
			// Each licence check has the same shape: the feature stays available only if the file
			// exists and its first line equals the expected text. A missing file or a mismatched
			// line removes the tab. An empty file also removes it, because ReadLine returns null.
			logicExist = new FileInfo(@"C:\Garnoren\Licences\DBOS_Control_Settings.lic");
			if (logicExist.Exists) {
                readLogic = new StreamReader(@"C:\Garnoren\Licences\DBOS_Control_Settings.lic");
				if (readLogic.ReadLine() != "<SETTINGS_LICENCE_KEY>") {   
					tabMain.TabPages.Remove(tabPageSettings);
				}
			} else tabMain.TabPages.Remove(tabPageSettings);
			
			logicExist = new FileInfo(@"C:\Garnoren\Licences\DBOS_Control_Factory.lic"); 
			if (logicExist.Exists) {
                readLogic = new StreamReader(@"C:\Garnoren\Licences\DBOS_Control_Factory.lic");
				if (readLogic.ReadLine() != "<FACTORY_LICENCE_KEY>") {   
     				tabMain.TabPages.Remove(tabPageFactory);
				} else {
					// factoryEnabled becomes true only on this path, so a missing or wrong factory
					// licence leaves it false.
					factoryEnabled = true;
				}
			} else tabMain.TabPages.Remove(tabPageFactory);
		
			logicExist = new FileInfo(@"C:\Garnoren\Licences\DBOS_Control_Calibration.lic");
			if (logicExist.Exists) {
                readLogic = new StreamReader(@"C:\Garnoren\Licences\DBOS_Control_Calibration.lic");
				if (readLogic.ReadLine() != "<CALIBRATION_LICENCE_KEY>") {   
					tabMain.TabPages.Remove(tabPageCalibration);
				}
			} else tabMain.TabPages.Remove(tabPageCalibration);

			logicExist = new FileInfo(@"C:\Garnoren\Licences\DBOS_Control_PERUSB.lic");
			if (logicExist.Exists) {
                readLogic = new StreamReader(@"C:\Garnoren\Licences\DBOS_Control_PERUSB.lic");
				// Unlike the other checks, this one keeps its tab and only disables the
				// calibration and factory radio buttons.
				if (readLogic.ReadLine() != "<PERUSB_LICENCE_KEY>") {   
                    radioButtonPERUSBCalibration.Enabled = false;
					radioButtonPERUSBFactory.Enabled = false;
				}
			} else {
                    radioButtonPERUSBCalibration.Enabled = false;
					radioButtonPERUSBFactory.Enabled = false;
			}			

			logicExist = new FileInfo(@"C:\Garnoren\Licences\DBOS_Control_Test.lic");
			if (logicExist.Exists) {
                readLogic = new StreamReader(@"C:\Garnoren\Licences\DBOS_Control_Test.lic");
				if (readLogic.ReadLine() != "<TEST_LICENCE_KEY>") {   
     				tabMain.TabPages.Remove(tabPageTest);
				} 
			} else tabMain.TabPages.Remove(tabPageTest);

			logicExist = new FileInfo(@"C:\Garnoren\Licences\DBOS_Control_CodeGen.lic");
			if (logicExist.Exists) {
	            StreamReader readLic;
                readLic = new StreamReader(@"C:\Garnoren\Licences\DBOS_Control_CodeGen.lic");
				if (readLic.ReadLine() != "<CODEGEN_LICENCE_KEY>") {   
     				tabMain.TabPages.Remove(tabPageCodeGen);
				} 
			} else tabMain.TabPages.Remove(tabPageCodeGen);
	
			
	       myDBUDP = new DBUDP();

			tabPageFactory.Visible = false;
			
			// Each palette channel gets 256 bytes, one per 8-bit index.
			paletteRED = (byte*)CRuntime.malloc(256);
			paletteGREEN = (byte*)CRuntime.malloc(256);
			paletteBLUE = (byte*)CRuntime.malloc(256);
			
			// Each of these colour and map buffers is 264 bytes. buffRGBReduced holds the same 264
			// entries as ints, which is 264 × 4 = 1056 bytes.
			buffRED2 = (byte*)CRuntime.malloc(264); 
	        buffGREEN2 = (byte*)CRuntime.malloc(264); 
	        buffBLUE2 = (byte*)CRuntime.malloc(264); 

	        buffRED3 = (byte*)CRuntime.malloc(264); 
	        buffGREEN3 = (byte*)CRuntime.malloc(264); 
	        buffBLUE3 = (byte*)CRuntime.malloc(264);	        
	        
	        buffRED4 = (byte*)CRuntime.malloc(264); 
	        buffGREEN4 = (byte*)CRuntime.malloc(264); 
	        buffBLUE4 = (byte*)CRuntime.malloc(264); 
	        
	        buffCOLMAP = (byte*)CRuntime.malloc(264);
	        buffRGBReduced = (int*)CRuntime.malloc(1056);
			
			bmpCOL2 = (byte*)CRuntime.malloc(8256);
			
            buffImage = (byte*)CRuntime.malloc(8256);
            buffScreen = (byte*)CRuntime.malloc(8256);
            
            charSet1 = (byte*)CRuntime.malloc(4096);
            // Only the first 2048 bytes of the font file are copied into the 4096-byte block, so
            // the upper half stays uninitialized. A file shorter than 2048 bytes makes
            // Marshal.Copy throw.
            Marshal.Copy(File.ReadAllBytes(Path.Combine("Font", "charSet1.bin")), 0, (IntPtr)charSet1, 2048);
			
			// 512 bytes give 128 uint or float entries per calibration array. The 4000-byte test
			// arrays below give 1000 uint entries each.
			calValue = (uint*)CRuntime.malloc(512); 
            calMeasValue = (uint*)CRuntime.malloc(512);
            calMeasValueSolve = (uint*)CRuntime.malloc(512); 
            calMeasValueSolvePercent = (float*)CRuntime.malloc(512); 
         
			testValue = (uint*)CRuntime.malloc(4000); 
            testMeasValue = (uint*)CRuntime.malloc(4000); 
            
            // The 32-byte block gives eight ints. Each depth is a colour count whose matching
            // colorMemory entry is the bit count: colorDepth[i] == 1 << colorMemory[i], for
            // example 1 << 10 = 1024.
            colorDepth = (int*)CRuntime.malloc(32);
            colorDepth[0] = 2;
            colorDepth[1] = 4;
            colorDepth[2] = 16;
            colorDepth[3] = 64;
            colorDepth[4] = 256;
            colorDepth[5] = 1024;
            colorDepth[6] = 4096;
            colorDepth[7] = 65536;
            
            colorMemory = (int*)CRuntime.malloc(32);
            colorMemory[0] = 1;
            colorMemory[1] = 2;
            colorMemory[2] = 4;
            colorMemory[3] = 6;
            colorMemory[4] = 8;
            colorMemory[5] = 10;
            colorMemory[6] = 12;
            colorMemory[7] = 16;
        
            // malloc does not zero memory, so all eight enable flags are cleared one by one.
            // colorDepthChecked starts with every bit set.
            colorDepthEnable = (byte*)CRuntime.malloc(8);
            colorDepthEnable[0] = 0; 
            colorDepthEnable[1] = 0;
            colorDepthEnable[2] = 0;
            colorDepthEnable[3] = 0;
            colorDepthEnable[4] = 0; 
            colorDepthEnable[5] = 0;
            colorDepthEnable[6] = 0;
            colorDepthEnable[7] = 0;
            colorDepthChecked = 0xff;
            
            animParam = (int*)CRuntime.malloc(1024);
            paramGraph = (int*)CRuntime.malloc(1024);
            
            paramGraphLength = 4;
            
            // The block has room for 256 ints, but only four records of four values are filled,
            // matching paramGraphLength = 4.
            paramGraph[0] = 96; paramGraph[1] = 64; paramGraph[2] = 24; paramGraph[3] = 16;
            paramGraph[4] = 64; paramGraph[5] = 96; paramGraph[6] = 24; paramGraph[7] = 16;
            paramGraph[8] = 320; paramGraph[9] = 240; paramGraph[10] = 24; paramGraph[11] = 256;
            paramGraph[12] = 128; paramGraph[13] = 64; paramGraph[14] = 24; paramGraph[15] = 256;
            
            checkImage1 = false;
            checkImage2 = false;
            multiImageFlag = false;
	        selectGraph = 3;
       
	        enableFactoryParamChange = false;
			enableSettingsParamChange = false;
			enableFactoryButtonInit = false;
		 	enableSettingsButtonInit = false;
            
            CRuntime.free(animParam);
            animParam = (int*)CRuntime.malloc(1024);
            
            // 364 bytes give 91 floats per scope array, one more than signalLength below.
            dataScopeVolt = (float*)CRuntime.malloc(364);
            dataScopeTime = (float*)CRuntime.malloc(364);
            
            scopeTimeUnit = "";
            tempString = "";
            
            posTimeUnit = "";
            posFreqUnit = "";
            
            selectedFolderPath = "";
            
	        firmDeviceID = 0;
            firmDeviceName = "";
            firmDeviceForm = "";
            firmDeviceLine = "";
            
            // recalCalibrGainCh and recalGainCh each hold eight ints, and voltValCh holds two.
            recalCalibrGainCh = (int*)CRuntime.malloc(32);
            recalGainCh = (int*)CRuntime.malloc(32);
            voltValCh = (int*)CRuntime.malloc(8);
            deviceSettings = (byte*)CRuntime.malloc(64);

            TRB = false; 
            RTCSynchro = false;
            RTC_on_PC = default(DateTime);
            
            // The pen takes the form's background colour as it is at this point.
            penConfig = new Pen(this.BackColor);
                           
            CheckForIllegalCrossThreadCalls = false;	
            
            checkProgram1 = false;	
            checkProgram2 = false;	
            checkProgram3 = false;	
            checkProgram4 = false;	
            signalLength = 90;
            // Each image block is 16 MiB (16777216 bytes). imageLength holds 1024 ints.
            byteImageBuff = (byte*)CRuntime.malloc(16777216);
            byteImageFolderPlusHeader = (byte*)CRuntime.malloc(16777216);
            imageLength = (int*)CRuntime.malloc(4096);
            
            // This loop zeroes all eight recalCalibrGainCh entries, since malloc leaves them with
            // arbitrary contents. recalGainCh is left as allocated.
            for (uint k2 = 0;k2 < 8 ; k2++) recalCalibrGainCh[k2] = 0;
            
            keyFlagInMode = 0;	
		    keyPressInMode = 0;
		    keyTimeInMode = 0;
		    keyEndInMode = 0;
		    timerInTimeCounter = 0;   
		    
		    // These are ordinary managed arrays, unlike the malloc blocks above. devMediaAddrNum
		    // starts at 0, so none of the 256 address slots counts as used yet.
		    dataCOM = new byte[64];
		    devMediaAddr = new uint[256];
		    devMediaInfo = new byte[2560];
		    devMediaAddrNum = 0;
		    
		    basicCode = "<BASIC_CODE>";
		    
		    generalDeviceType = 0;
		}
		
		/// <summary>
		/// Disposes only the designer's components container, then lets the base Form release its
		/// own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
