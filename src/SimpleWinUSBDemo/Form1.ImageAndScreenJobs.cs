/*
 * Loads a bitmap, checks it against the selected display's size limits, packs it into the
 * display's one-bit byte layout and moves image, font and screen data to and from the device on
 * worker threads. OpenImage fills the colour tables and sets checkImage1, and both ConvertImage
 * and the image send depend on that flag, so a bitmap has to pass OpenImage before it is packed or
 * sent. Screen reads land in buffScreen and are handed to ConvertScreen or ConvertScreenInMode.
 * While checkProgram1 is true, the In Mode timer repeats those reads and forwards queued key
 * presses. The register-view name arrays and their tooltips are also set up here, and
 * SetPERUSBDefaultLabel must run before SetPERUSBToolTips reads them.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using dotnetCHARTING;
 
namespace SimpleWinUSBDemo
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Gives the 32 bits of every register view their default names D0..D31.
		/// </summary>
		private void SetPERUSBDefaultLabel()
		{
			// Each call builds new arrays, so any names put into the four views before this call
			// are replaced by the defaults.
			PERUSBDataInLabel = new string[32];
			PERUSBSettingsLabel = new string[32];
			PERUSBCalibrationLabel = new string[32];
			PERUSBFactoryLabel = new string[32];
			// Index i names bit i, so bit 5 of every view reads "D5".
			for (int i = 0; i < 32; i++)
			{
				PERUSBDataInLabel[i] = "D" + i.ToString();
				PERUSBSettingsLabel[i] = "D" + i.ToString();
				PERUSBCalibrationLabel[i] = "D" + i.ToString();
				PERUSBFactoryLabel[i] = "D" + i.ToString();
			}
		}

		/// <summary>
		/// Copies the 32 names of the view picked by the radio buttons onto the tooltips of the 32
		/// bit labels, labelPERUSBDataD0 to labelPERUSBDataD31, which all views share. The arrays
		/// must already exist, as SetPERUSBDefaultLabel creates them.
		/// </summary>
		private void SetPERUSBToolTips()
		{
			// The tests run in the order Data, Settings, Factory, Calibration, and the first
			// checked button wins; when none is checked, the tooltips keep their old text.
			if (this.radioButtonPERUSBData.Checked == true)
			{
				this.toolTipPERUSBDataD0.SetToolTip(this.labelPERUSBDataD0, this.PERUSBDataInLabel[0]);
				this.toolTipPERUSBDataD1.SetToolTip(this.labelPERUSBDataD1, this.PERUSBDataInLabel[1]);
				this.toolTipPERUSBDataD2.SetToolTip(this.labelPERUSBDataD2, this.PERUSBDataInLabel[2]);
				this.toolTipPERUSBDataD3.SetToolTip(this.labelPERUSBDataD3, this.PERUSBDataInLabel[3]);
				this.toolTipPERUSBDataD4.SetToolTip(this.labelPERUSBDataD4, this.PERUSBDataInLabel[4]);
				this.toolTipPERUSBDataD5.SetToolTip(this.labelPERUSBDataD5, this.PERUSBDataInLabel[5]);
				this.toolTipPERUSBDataD6.SetToolTip(this.labelPERUSBDataD6, this.PERUSBDataInLabel[6]);
				this.toolTipPERUSBDataD7.SetToolTip(this.labelPERUSBDataD7, this.PERUSBDataInLabel[7]);
				this.toolTipPERUSBDataD8.SetToolTip(this.labelPERUSBDataD8, this.PERUSBDataInLabel[8]);
				this.toolTipPERUSBDataD9.SetToolTip(this.labelPERUSBDataD9, this.PERUSBDataInLabel[9]);
				this.toolTipPERUSBDataD10.SetToolTip(this.labelPERUSBDataD10, this.PERUSBDataInLabel[10]);
				this.toolTipPERUSBDataD11.SetToolTip(this.labelPERUSBDataD11, this.PERUSBDataInLabel[11]);
				this.toolTipPERUSBDataD12.SetToolTip(this.labelPERUSBDataD12, this.PERUSBDataInLabel[12]);
				this.toolTipPERUSBDataD13.SetToolTip(this.labelPERUSBDataD13, this.PERUSBDataInLabel[13]);
				this.toolTipPERUSBDataD14.SetToolTip(this.labelPERUSBDataD14, this.PERUSBDataInLabel[14]);
				this.toolTipPERUSBDataD15.SetToolTip(this.labelPERUSBDataD15, this.PERUSBDataInLabel[15]);
				this.toolTipPERUSBDataD16.SetToolTip(this.labelPERUSBDataD16, this.PERUSBDataInLabel[16]);
				this.toolTipPERUSBDataD17.SetToolTip(this.labelPERUSBDataD17, this.PERUSBDataInLabel[17]);
				this.toolTipPERUSBDataD18.SetToolTip(this.labelPERUSBDataD18, this.PERUSBDataInLabel[18]);
				this.toolTipPERUSBDataD19.SetToolTip(this.labelPERUSBDataD19, this.PERUSBDataInLabel[19]);
				this.toolTipPERUSBDataD20.SetToolTip(this.labelPERUSBDataD20, this.PERUSBDataInLabel[20]);
				this.toolTipPERUSBDataD21.SetToolTip(this.labelPERUSBDataD21, this.PERUSBDataInLabel[21]);
				this.toolTipPERUSBDataD22.SetToolTip(this.labelPERUSBDataD22, this.PERUSBDataInLabel[22]);
				this.toolTipPERUSBDataD23.SetToolTip(this.labelPERUSBDataD23, this.PERUSBDataInLabel[23]);
				this.toolTipPERUSBDataD24.SetToolTip(this.labelPERUSBDataD24, this.PERUSBDataInLabel[24]);
				this.toolTipPERUSBDataD25.SetToolTip(this.labelPERUSBDataD25, this.PERUSBDataInLabel[25]);
				this.toolTipPERUSBDataD26.SetToolTip(this.labelPERUSBDataD26, this.PERUSBDataInLabel[26]);
				this.toolTipPERUSBDataD27.SetToolTip(this.labelPERUSBDataD27, this.PERUSBDataInLabel[27]);
				this.toolTipPERUSBDataD28.SetToolTip(this.labelPERUSBDataD28, this.PERUSBDataInLabel[28]);
				this.toolTipPERUSBDataD29.SetToolTip(this.labelPERUSBDataD29, this.PERUSBDataInLabel[29]);
				this.toolTipPERUSBDataD30.SetToolTip(this.labelPERUSBDataD30, this.PERUSBDataInLabel[30]);
				this.toolTipPERUSBDataD31.SetToolTip(this.labelPERUSBDataD31, this.PERUSBDataInLabel[31]);
			}
			else if (this.radioButtonPERUSBSettings.Checked == true)
			{
				// The same tooltip and label pairs are reused; only the source array changes to
				// the settings names.
				this.toolTipPERUSBDataD0.SetToolTip(this.labelPERUSBDataD0, this.PERUSBSettingsLabel[0]);
				this.toolTipPERUSBDataD1.SetToolTip(this.labelPERUSBDataD1, this.PERUSBSettingsLabel[1]);
				this.toolTipPERUSBDataD2.SetToolTip(this.labelPERUSBDataD2, this.PERUSBSettingsLabel[2]);
				this.toolTipPERUSBDataD3.SetToolTip(this.labelPERUSBDataD3, this.PERUSBSettingsLabel[3]);
				this.toolTipPERUSBDataD4.SetToolTip(this.labelPERUSBDataD4, this.PERUSBSettingsLabel[4]);
				this.toolTipPERUSBDataD5.SetToolTip(this.labelPERUSBDataD5, this.PERUSBSettingsLabel[5]);
				this.toolTipPERUSBDataD6.SetToolTip(this.labelPERUSBDataD6, this.PERUSBSettingsLabel[6]);
				this.toolTipPERUSBDataD7.SetToolTip(this.labelPERUSBDataD7, this.PERUSBSettingsLabel[7]);
				this.toolTipPERUSBDataD8.SetToolTip(this.labelPERUSBDataD8, this.PERUSBSettingsLabel[8]);
				this.toolTipPERUSBDataD9.SetToolTip(this.labelPERUSBDataD9, this.PERUSBSettingsLabel[9]);
				this.toolTipPERUSBDataD10.SetToolTip(this.labelPERUSBDataD10, this.PERUSBSettingsLabel[10]);
				this.toolTipPERUSBDataD11.SetToolTip(this.labelPERUSBDataD11, this.PERUSBSettingsLabel[11]);
				this.toolTipPERUSBDataD12.SetToolTip(this.labelPERUSBDataD12, this.PERUSBSettingsLabel[12]);
				this.toolTipPERUSBDataD13.SetToolTip(this.labelPERUSBDataD13, this.PERUSBSettingsLabel[13]);
				this.toolTipPERUSBDataD14.SetToolTip(this.labelPERUSBDataD14, this.PERUSBSettingsLabel[14]);
				this.toolTipPERUSBDataD15.SetToolTip(this.labelPERUSBDataD15, this.PERUSBSettingsLabel[15]);
				this.toolTipPERUSBDataD16.SetToolTip(this.labelPERUSBDataD16, this.PERUSBSettingsLabel[16]);
				this.toolTipPERUSBDataD17.SetToolTip(this.labelPERUSBDataD17, this.PERUSBSettingsLabel[17]);
				this.toolTipPERUSBDataD18.SetToolTip(this.labelPERUSBDataD18, this.PERUSBSettingsLabel[18]);
				this.toolTipPERUSBDataD19.SetToolTip(this.labelPERUSBDataD19, this.PERUSBSettingsLabel[19]);
				this.toolTipPERUSBDataD20.SetToolTip(this.labelPERUSBDataD20, this.PERUSBSettingsLabel[20]);
				this.toolTipPERUSBDataD21.SetToolTip(this.labelPERUSBDataD21, this.PERUSBSettingsLabel[21]);
				this.toolTipPERUSBDataD22.SetToolTip(this.labelPERUSBDataD22, this.PERUSBSettingsLabel[22]);
				this.toolTipPERUSBDataD23.SetToolTip(this.labelPERUSBDataD23, this.PERUSBSettingsLabel[23]);
				this.toolTipPERUSBDataD24.SetToolTip(this.labelPERUSBDataD24, this.PERUSBSettingsLabel[24]);
				this.toolTipPERUSBDataD25.SetToolTip(this.labelPERUSBDataD25, this.PERUSBSettingsLabel[25]);
				this.toolTipPERUSBDataD26.SetToolTip(this.labelPERUSBDataD26, this.PERUSBSettingsLabel[26]);
				this.toolTipPERUSBDataD27.SetToolTip(this.labelPERUSBDataD27, this.PERUSBSettingsLabel[27]);
				this.toolTipPERUSBDataD28.SetToolTip(this.labelPERUSBDataD28, this.PERUSBSettingsLabel[28]);
				this.toolTipPERUSBDataD29.SetToolTip(this.labelPERUSBDataD29, this.PERUSBSettingsLabel[29]);
				this.toolTipPERUSBDataD30.SetToolTip(this.labelPERUSBDataD30, this.PERUSBSettingsLabel[30]);
				this.toolTipPERUSBDataD31.SetToolTip(this.labelPERUSBDataD31, this.PERUSBSettingsLabel[31]);
			}
			else if (this.radioButtonPERUSBFactory.Checked == true)
			{
				// Factory view: same 32 pairs, filled from PERUSBFactoryLabel.
				this.toolTipPERUSBDataD0.SetToolTip(this.labelPERUSBDataD0, this.PERUSBFactoryLabel[0]);
				this.toolTipPERUSBDataD1.SetToolTip(this.labelPERUSBDataD1, this.PERUSBFactoryLabel[1]);
				this.toolTipPERUSBDataD2.SetToolTip(this.labelPERUSBDataD2, this.PERUSBFactoryLabel[2]);
				this.toolTipPERUSBDataD3.SetToolTip(this.labelPERUSBDataD3, this.PERUSBFactoryLabel[3]);
				this.toolTipPERUSBDataD4.SetToolTip(this.labelPERUSBDataD4, this.PERUSBFactoryLabel[4]);
				this.toolTipPERUSBDataD5.SetToolTip(this.labelPERUSBDataD5, this.PERUSBFactoryLabel[5]);
				this.toolTipPERUSBDataD6.SetToolTip(this.labelPERUSBDataD6, this.PERUSBFactoryLabel[6]);
				this.toolTipPERUSBDataD7.SetToolTip(this.labelPERUSBDataD7, this.PERUSBFactoryLabel[7]);
				this.toolTipPERUSBDataD8.SetToolTip(this.labelPERUSBDataD8, this.PERUSBFactoryLabel[8]);
				this.toolTipPERUSBDataD9.SetToolTip(this.labelPERUSBDataD9, this.PERUSBFactoryLabel[9]);
				this.toolTipPERUSBDataD10.SetToolTip(this.labelPERUSBDataD10, this.PERUSBFactoryLabel[10]);
				this.toolTipPERUSBDataD11.SetToolTip(this.labelPERUSBDataD11, this.PERUSBFactoryLabel[11]);
				this.toolTipPERUSBDataD12.SetToolTip(this.labelPERUSBDataD12, this.PERUSBFactoryLabel[12]);
				this.toolTipPERUSBDataD13.SetToolTip(this.labelPERUSBDataD13, this.PERUSBFactoryLabel[13]);
				this.toolTipPERUSBDataD14.SetToolTip(this.labelPERUSBDataD14, this.PERUSBFactoryLabel[14]);
				this.toolTipPERUSBDataD15.SetToolTip(this.labelPERUSBDataD15, this.PERUSBFactoryLabel[15]);
				this.toolTipPERUSBDataD16.SetToolTip(this.labelPERUSBDataD16, this.PERUSBFactoryLabel[16]);
				this.toolTipPERUSBDataD17.SetToolTip(this.labelPERUSBDataD17, this.PERUSBFactoryLabel[17]);
				this.toolTipPERUSBDataD18.SetToolTip(this.labelPERUSBDataD18, this.PERUSBFactoryLabel[18]);
				this.toolTipPERUSBDataD19.SetToolTip(this.labelPERUSBDataD19, this.PERUSBFactoryLabel[19]);
				this.toolTipPERUSBDataD20.SetToolTip(this.labelPERUSBDataD20, this.PERUSBFactoryLabel[20]);
				this.toolTipPERUSBDataD21.SetToolTip(this.labelPERUSBDataD21, this.PERUSBFactoryLabel[21]);
				this.toolTipPERUSBDataD22.SetToolTip(this.labelPERUSBDataD22, this.PERUSBFactoryLabel[22]);
				this.toolTipPERUSBDataD23.SetToolTip(this.labelPERUSBDataD23, this.PERUSBFactoryLabel[23]);
				this.toolTipPERUSBDataD24.SetToolTip(this.labelPERUSBDataD24, this.PERUSBFactoryLabel[24]);
				this.toolTipPERUSBDataD25.SetToolTip(this.labelPERUSBDataD25, this.PERUSBFactoryLabel[25]);
				this.toolTipPERUSBDataD26.SetToolTip(this.labelPERUSBDataD26, this.PERUSBFactoryLabel[26]);
				this.toolTipPERUSBDataD27.SetToolTip(this.labelPERUSBDataD27, this.PERUSBFactoryLabel[27]);
				this.toolTipPERUSBDataD28.SetToolTip(this.labelPERUSBDataD28, this.PERUSBFactoryLabel[28]);
				this.toolTipPERUSBDataD29.SetToolTip(this.labelPERUSBDataD29, this.PERUSBFactoryLabel[29]);
				this.toolTipPERUSBDataD30.SetToolTip(this.labelPERUSBDataD30, this.PERUSBFactoryLabel[30]);
				this.toolTipPERUSBDataD31.SetToolTip(this.labelPERUSBDataD31, this.PERUSBFactoryLabel[31]);
			}
			else if (this.radioButtonPERUSBCalibration.Checked == true)
			{
				// Calibration view: same 32 pairs, filled from PERUSBCalibrationLabel.
				this.toolTipPERUSBDataD0.SetToolTip(this.labelPERUSBDataD0, this.PERUSBCalibrationLabel[0]);
				this.toolTipPERUSBDataD1.SetToolTip(this.labelPERUSBDataD1, this.PERUSBCalibrationLabel[1]);
				this.toolTipPERUSBDataD2.SetToolTip(this.labelPERUSBDataD2, this.PERUSBCalibrationLabel[2]);
				this.toolTipPERUSBDataD3.SetToolTip(this.labelPERUSBDataD3, this.PERUSBCalibrationLabel[3]);
				this.toolTipPERUSBDataD4.SetToolTip(this.labelPERUSBDataD4, this.PERUSBCalibrationLabel[4]);
				this.toolTipPERUSBDataD5.SetToolTip(this.labelPERUSBDataD5, this.PERUSBCalibrationLabel[5]);
				this.toolTipPERUSBDataD6.SetToolTip(this.labelPERUSBDataD6, this.PERUSBCalibrationLabel[6]);
				this.toolTipPERUSBDataD7.SetToolTip(this.labelPERUSBDataD7, this.PERUSBCalibrationLabel[7]);
				this.toolTipPERUSBDataD8.SetToolTip(this.labelPERUSBDataD8, this.PERUSBCalibrationLabel[8]);
				this.toolTipPERUSBDataD9.SetToolTip(this.labelPERUSBDataD9, this.PERUSBCalibrationLabel[9]);
				this.toolTipPERUSBDataD10.SetToolTip(this.labelPERUSBDataD10, this.PERUSBCalibrationLabel[10]);
				this.toolTipPERUSBDataD11.SetToolTip(this.labelPERUSBDataD11, this.PERUSBCalibrationLabel[11]);
				this.toolTipPERUSBDataD12.SetToolTip(this.labelPERUSBDataD12, this.PERUSBCalibrationLabel[12]);
				this.toolTipPERUSBDataD13.SetToolTip(this.labelPERUSBDataD13, this.PERUSBCalibrationLabel[13]);
				this.toolTipPERUSBDataD14.SetToolTip(this.labelPERUSBDataD14, this.PERUSBCalibrationLabel[14]);
				this.toolTipPERUSBDataD15.SetToolTip(this.labelPERUSBDataD15, this.PERUSBCalibrationLabel[15]);
				this.toolTipPERUSBDataD16.SetToolTip(this.labelPERUSBDataD16, this.PERUSBCalibrationLabel[16]);
				this.toolTipPERUSBDataD17.SetToolTip(this.labelPERUSBDataD17, this.PERUSBCalibrationLabel[17]);
				this.toolTipPERUSBDataD18.SetToolTip(this.labelPERUSBDataD18, this.PERUSBCalibrationLabel[18]);
				this.toolTipPERUSBDataD19.SetToolTip(this.labelPERUSBDataD19, this.PERUSBCalibrationLabel[19]);
				this.toolTipPERUSBDataD20.SetToolTip(this.labelPERUSBDataD20, this.PERUSBCalibrationLabel[20]);
				this.toolTipPERUSBDataD21.SetToolTip(this.labelPERUSBDataD21, this.PERUSBCalibrationLabel[21]);
				this.toolTipPERUSBDataD22.SetToolTip(this.labelPERUSBDataD22, this.PERUSBCalibrationLabel[22]);
				this.toolTipPERUSBDataD23.SetToolTip(this.labelPERUSBDataD23, this.PERUSBCalibrationLabel[23]);
				this.toolTipPERUSBDataD24.SetToolTip(this.labelPERUSBDataD24, this.PERUSBCalibrationLabel[24]);
				this.toolTipPERUSBDataD25.SetToolTip(this.labelPERUSBDataD25, this.PERUSBCalibrationLabel[25]);
				this.toolTipPERUSBDataD26.SetToolTip(this.labelPERUSBDataD26, this.PERUSBCalibrationLabel[26]);
				this.toolTipPERUSBDataD27.SetToolTip(this.labelPERUSBDataD27, this.PERUSBCalibrationLabel[27]);
				this.toolTipPERUSBDataD28.SetToolTip(this.labelPERUSBDataD28, this.PERUSBCalibrationLabel[28]);
				this.toolTipPERUSBDataD29.SetToolTip(this.labelPERUSBDataD29, this.PERUSBCalibrationLabel[29]);
				this.toolTipPERUSBDataD30.SetToolTip(this.labelPERUSBDataD30, this.PERUSBCalibrationLabel[30]);
				this.toolTipPERUSBDataD31.SetToolTip(this.labelPERUSBDataD31, this.PERUSBCalibrationLabel[31]);
			}
		}

		/// <summary>
		/// Packs bmpGraph into the display's one-bit format. Each byte holds a vertical strip of 8
		/// pixels in one column, and buffImage is filled band by band, Width bytes per band.
		/// buffImage must hold Width * ((Height + 7) / 8) bytes; a 128 x 64 image gives 8 bands of
		/// 128, that is 1024 bytes.
		/// </summary>
		private void ConvertImage()
		{
			int i,j,k;
			byte temp;
			byte temp2;
			unsafe
			{
				// Every band reads rows i to i+7; rows past the bottom edge stay blank (bit 0), so a
				// height that is no multiple of 8 fills its last band in part.
				for(i=0;i<bmpGraph.Height;i+=8)
					for(j=0;j<bmpGraph.Width;j++)
					{
						temp = 0;
  						// Because temp shifts left before each new bit is added, row i+7 ends in
  						// bit 7 and row i ends in bit 0, so the top pixel of a strip is the lowest
  						// bit. Rows below the image still shift and add a 0.
  						for(k=7;k>=0;k--)
						{
							temp <<= 1;
							if (i+k >= bmpGraph.Height)
								continue;
							// GetPixel takes the column first, so j is x and i+k is y.
							Color c = bmpGraph.GetPixel(j,i+k);
							// The bit follows the average of red, green and blue.
							temp2 = (byte)((c.R+c.G+c.B)/3);
							temp2 = (byte)(0xFF - temp2);
							// Inverting and keeping the top bit sets the bit for dark pixels. An
							// average of 100 gives 255-100 = 155, bit 1; 200 gives 55, bit 0. The cut
							// lies between 127 (on) and 128 (off).
							temp2 >>= 7;
							temp |= temp2;
						}
						*(buffImage+((i / 8)*bmpGraph.Width + j)) = temp;
					}
			}
		}

		/// <summary>
		/// Shows the width, height and bits per pixel of bmpGraph, counts its distinct colours into
		/// buffRED2, buffGREEN2 and buffBLUE2, and sets checkImage1 according to whether the image
		/// fits the display chosen by selectGraph.
		/// </summary>
		private void OpenImage()
		{
			int i,j,k,l;
			int select;
			int imageWidth = bmpGraph.Width;
			labelImageParam1.Text = imageWidth.ToString()+" pixs";
			int imageHeight = bmpGraph.Height;
			labelImageParam2.Text = imageHeight.ToString()+" pixs";
			// GetPixelFormatSize gives bits per pixel from the format, for example 24 for a 24-bit
			// RGB bitmap.
			int imagebppVal = System.Drawing.Image.GetPixelFormatSize(bmpGraph.PixelFormat);
			labelImageParam3.Text = imagebppVal.ToString()+" bits";
			pictureBox2.Image = bmpGraph;
			unsafe
			{ 
				// The colour of pixel (0,0) is stored as colour 0 before the scan, so k starts as
				// the count of colours already found, 1.
				k=1; 
				Color c = bmpGraph.GetPixel(0,0);
				*(buffRED2) = c.R;
				*(buffGREEN2) = c.G;
				*(buffBLUE2) = c.B;
				select = 1;
 				for (i=0; i<bmpGraph.Height; i++)
					for (j=0; j<bmpGraph.Width; j++)
					{ 
						// Once k reaches 257 the search stops for the rest of the image. The three
						// tables are written at indices 0 to 256, so they must hold 257 entries
						// each.
						if (k < 257)
						{  
							select = 1;
 							// Linear search of the colours found so far; select drops to 0 when
 							// all three channels match an entry.
 							for (l=0; l<k; l++)
							{ 
								Color pixel = bmpGraph.GetPixel(j,i);	  
								if ((*(buffRED2+l)) == pixel.R) 
								{
									if ((*(buffGREEN2+l)) == pixel.G) 
									{ 
										if ((*(buffBLUE2+l)) == pixel.B) 
										{
											select = 0; 
											break;
										} 
									} 
								}
							} 
							// A new colour goes into slot k and raises the count. An image made of
							// black and white gives k = 2.
							if (select == 1)
							{ 
								Color pixel = bmpGraph.GetPixel(j,i);
								*(buffRED2 + k) = pixel.R;
								*(buffGREEN2 + k) = pixel.G;
								*(buffBLUE2 + k) = pixel.B; 
								k+=1; 
							}
						}
 					} 
				// k is the number of distinct colours, or 257 when the image has more than 256.
				bmpGraphColor = k;
				listBoxColors.Items.Clear();
				if (bmpGraphColor <= 256)
				{
					labelImageParam4.Text = bmpGraphColor.ToString() ;
					// The colour list is filled only when multiImageFlag is false; the count label
					// is updated either way.
					if (!multiImageFlag)
					{
						for (i=0; i<bmpGraphColor; i++)
						{ 
							listBoxColors.Items.Add("Color "+i+":");
							listBoxColors.Items.Add((*(buffRED2+i))+", "+(*(buffGREEN2+i))+", "+(*(buffBLUE2+i)));
						}
					}
				}
				else
				{
					labelImageParam4.Text = ">colorMax";
					listBoxColors.Items.Add("too many");
					listBoxColors.Items.Add("colors");
					listBoxColors.Items.Add(">colorMax");
				}
				listBoxStatus.Items.Clear();
				// paramGraph holds one row of paramGraphLength values per display. Offset 0 of the
				// row chosen by selectGraph is compared with the width and offset 1 with the
				// height.
				if ((bmpGraph.Width > *(paramGraph+(selectGraph*paramGraphLength+0))) || (bmpGraph.Height > *(paramGraph+(selectGraph*paramGraphLength+1))))
				{
					// With checkImage1 false, ConvertImage is skipped after loading and
					// HandleSendImage_Thread reports "image not sent" without contacting the
					// device.
					checkImage1 = false;
					listBoxStatus.Items.Add("image has");
					listBoxStatus.Items.Add("too high");
					listBoxStatus.Items.Add("resolution");
				}
				else 
				{ 
					checkImage1=true;
					listBoxStatus.Items.Add("open image");
				}	 
			}
		} 

		/// <summary>
		/// Loads a .bmp and analyses it; when it fits the display, converts it and appends the
		/// first 1024 bytes of buffImage to the status list as "index: value".
		/// </summary>
		private void buttonOpenImage_Click(object sender, System.EventArgs e)
		{
			int i;
			byte temp;
			// A fresh dialog is made on every click, starting at the root of drive C and showing
			// .bmp files only.
			openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory = "c:\\";
			openFileDialog1.Filter = "bmp files (*.bmp)|*.bmp";
			openFileDialog1.FilterIndex =1;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Repaints the form after the dialog closes, before the slower image analysis
				// begins.
				base.Refresh();
				textBoxOpenImagePath.Text = openFileDialog1.FileName;
				// The old bitmap is kept until the new one has loaded and been analysed, so it can
				// then be disposed.
				Bitmap bmpGraphOld = this.bmpGraph;
				this.bmpGraph = new Bitmap(openFileDialog1.FileName);
				// OpenImage clears the status list, so it has to run before the byte dump below.
				// ConvertImage runs only when the size check passed: a larger image would write
				// past buffImage.
				OpenImage();
				// The previous image is no longer shown, so it is released with its file.
				if (bmpGraphOld != null)
					bmpGraphOld.Dispose();
				if (checkImage1)
				{
					ConvertImage();
					for (i=0;i<1024;i++)
					{	
						unsafe{temp=*(buffImage+i);}
						listBoxStatus.Items.Add(i+": "+temp);
					}
				}
			}
		}

		/// <summary>
		/// Each send or read button starts the job on a new thread and returns at once; the thread
		/// reports its outcome to listBoxStatus or labelScreenInfo.
		/// </summary>
		private void buttonSendFont_Click(object sender, System.EventArgs e)
		{			
			Thread thread1 = new Thread(new ThreadStart(HandleSendFont_Thread));
			thread1.Priority = System.Threading.ThreadPriority.Normal;
			thread1.Start();
		}

		private void buttonDeCalibrationSend_Click(object sender, System.EventArgs e)
		{			
			Thread thread1 = new Thread(new ThreadStart(HandleSendDeCalibration_Thread));
			thread1.Priority = System.Threading.ThreadPriority.Normal;
			thread1.Start();
		}

		private void buttonCalibrationSend_Click(object sender, System.EventArgs e)
		{			
			Thread thread1 = new Thread(new ThreadStart(HandleSendCalibration_Thread));
			thread1.Priority = System.Threading.ThreadPriority.Normal;
			thread1.Start();
		}

		private void buttonSendImage_Click(object sender, System.EventArgs e)
		{
			Thread thread1 = new Thread(new ThreadStart(HandleSendImage_Thread));
			thread1.Priority = System.Threading.ThreadPriority.Normal;
			thread1.Start();
		}

		/// <summary>
		/// The device jobs of these threads move 128-byte blocks: command 2 reads the screen,
		/// 3 writes the image, 4 writes the font.
		/// </summary>
		private unsafe void HandleSendImage_Thread()
		{
			// The byte count matches the layout from ConvertImage: a 128 x 64 image gives 128 * 8
			// = 1024 bytes. If checkImage1 is false, GetDevice is not called.
			if (checkImage1 && GetDevice() && TransferBlocks(3, buffImage, bmpGraph.Width * ((bmpGraph.Height + 7) / 8), true))
				listBoxStatus.Items.Add("image has been sent");
			else
				listBoxStatus.Items.Add("image not sent");
		}

		private unsafe void HandleSendFont_Thread()
		{
			// The font table charSet1 is sent as 2048 bytes, sixteen 128-byte blocks. The last
			// argument is true for the two sends and false for the screen reads.
			if (GetDevice() && TransferBlocks(4, charSet1, 2048, true))
				listBoxStatus.Items.Add("font has been sent");
			else
				listBoxStatus.Items.Add("font not sent");
		}

		private unsafe void HandleGetScreen_Thread()
		{
			// A screen read fills 1024 bytes of buffScreen, eight 128-byte blocks, and only a
			// complete read is converted.
			if (GetDevice() && TransferBlocks(2, buffScreen, 1024, false))
			{
				ConvertScreen();
				labelScreenInfo.Text = "Screen has been read.";
			}
			else
				labelScreenInfo.Text = "Can´t read the screen.";
		}

		/// <summary>
		/// After a good read the timer keeps the In Mode picture live (checkProgram1).
		/// </summary>
		private unsafe void HandleGetScreenInMode_Thread()
		{
			// A failed read leaves checkProgram1 unchanged and writes no message.
			if (GetDevice() && TransferBlocks(2, buffScreen, 1024, false))
			{
				ConvertScreenInMode();
				checkProgram1 = true;
			}
		}

		/// <summary>
		/// The timer's read of the connected device; a failed read stops the live view.
		/// </summary>
		private unsafe void GetFastScreenInMode()
		{
			// GetDevice is not called here, so this depends on the device found by
			// HandleGetScreenInMode_Thread.
			if (TransferBlocks(2, buffScreen, 1024, false))
				ConvertScreenInMode();
			else
				checkProgram1 = false;
		}

		/// <summary>
		/// Fills only DATA[0] with the key code and DATA[1] with its time, then passes the values 7
		/// and 2 with the packet's address to TransferUDP.
		/// </summary>
		private unsafe void SendKeyInMode(byte key, byte time)
		{
			UDP_PACKET packet;
			packet.DATA[0] = key;
			packet.DATA[1] = time;
			TransferUDP(7, 2, &packet);
		}

		private void tabPageInMode_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Nothing happens until checkProgram1 is true. After that, every twelfth tick sends any
		/// finished key press and then reads the screen.
		/// </summary>
		private void timerInMode_Tick(object sender, System.EventArgs e)
		{
			if (checkProgram1 == true)
			{
				// When a key is pending (keyFlagInMode 1), the tick loops until keyEndInMode
				// becomes nonzero, then sets the counter to 11. The increment below lifts it to
				// 12, so the key is sent in this same tick.
				if (keyFlagInMode == 1)
				{	
					while (keyEndInMode == 0);
					timerInTimeCounter=11;
				}

				// The counter runs 1 to 12; at 12 the work below runs and the count restarts from
				// 0, so with no key pending a read occurs once per 12 ticks.
				timerInTimeCounter+=1;
				if (timerInTimeCounter == 12)
				{
					// The key goes out before the screen read, so the picture that follows can
					// show its effect. Both key flags are cleared so it is not sent twice.
					if (keyEndInMode == 1) 
					{
						SendKeyInMode(keyPressInMode,keyTimeInMode);
						keyFlagInMode = 0;
						keyEndInMode = 0;
					}
					GetFastScreenInMode();
					timerInTimeCounter=0;
				}
			}
		}

		/// <summary>
		/// A one-shot read that reports in labelScreenInfo, unlike the In Mode read, which starts
		/// the timer's live view.
		/// </summary>
		private void buttonGetScreen_Click(object sender, System.EventArgs e)
		{			
			Thread thread1 = new Thread(new ThreadStart(HandleGetScreen_Thread));
			thread1.Priority = System.Threading.ThreadPriority.Normal;
			thread1.Start();
		}

		private void buttonGetScreenInMode_Click(object sender, System.EventArgs e)
		{
			Thread thread1 = new Thread(new ThreadStart(HandleGetScreenInMode_Thread));
			thread1.Priority = System.Threading.ThreadPriority.Normal;
			thread1.Start();
		}
	}
}
