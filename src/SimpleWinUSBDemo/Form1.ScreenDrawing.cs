/*
 * Turns the raw screen buffer read from the device into bitmaps for the form's picture boxes, plus
 * the tab handlers and a small parsing helper. Both converters read the unsafe static pointer
 * buffScreen and choose a layout from firmDeviceID. Graphic IDs treat the buffer as 1024 column
 * bytes; ID 148 treats it as 24 character codes whose 5x8 glyphs come from charSet1. The results
 * are stored in the static bitmap fields and assigned to the picture boxes. Entering the in-mode
 * tab turns timerInMode on, and entering any other tab handled here turns it off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleWinUSBDemo
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds bmpScreenInModeBig, an enlarged khaki-and-black view with a one-pixel drop
		/// shadow, from the current buffScreen contents and shows it in pictureBoxScreenInMode.
		/// </summary>
		private static unsafe void ConvertScreenInMode()
        {
			int i, j, k, n, m, w;
			byte MASK;
			byte numSet=0;
            int p = 0;

            // Graphic IDs read 1024 bytes in page order: byte p covers column p % 128 and the
            // eight rows starting at 8 * (p / 128). For example, p = 130 fills column 2, rows 8 to
            // 15.
            if (firmDeviceID == 147 || firmDeviceID == 149 || firmDeviceID == 153 || firmDeviceID == 154 || firmDeviceID == 150 || firmDeviceID == 151 || firmDeviceID == 152 || firmDeviceID == 155)
            {
                bmpScreenInMode = new Bitmap(128, 64);
                bmpScreenInModeBig = new Bitmap(258, 130);

                for (k = 0; k < bmpScreenInMode.Height; k += 8)
                {
                    for (j = 0; j < bmpScreenInMode.Width; j++)
                    {
                        // Bit i of the byte becomes row k + i, so bit 0 is the top pixel of the
                        // 8-row page. A set bit is drawn black and a clear bit khaki.
                        for (i = 7; i >= 0; i--)
                        {
                            MASK = 1;
                           
                            numSet = (byte)((*(buffScreen + p) >> i) & MASK);
                            if (numSet == 0)
                                bmpScreenInMode.SetPixel(j, k + i, Color.Khaki);
                            else
                                bmpScreenInMode.SetPixel(j, k + i, Color.FromArgb(0, 0, 0));
                        }
                        
                        p++;
                    }
                }

                // The outer one-pixel frame of the 258x130 image is khaki; the 256x128 interior is
                // filled below.
                for (w = 0; w < bmpScreenInModeBig.Height; w++)
                {
                    bmpScreenInModeBig.SetPixel(0, w, Color.Khaki);
                    bmpScreenInModeBig.SetPixel(bmpScreenInModeBig.Width - 1, w, Color.Khaki);
                }

                for (m = 0; m < bmpScreenInModeBig.Width; m++)
                {
                    bmpScreenInModeBig.SetPixel(m, 0, Color.Khaki);
                    bmpScreenInModeBig.SetPixel(m, bmpScreenInModeBig.Height - 1, Color.Khaki);
                }

                // Each source pixel is doubled in both directions. Big pixel (m + 1, n + 1) takes
                // source (m / 2, n / 2), so big columns 5 and 6 both come from source column 2.
                for (n = 0; n < bmpScreenInModeBig.Height - 2; n++)
                    for (m = 0; m < bmpScreenInModeBig.Width - 2; m++)
                        bmpScreenInModeBig.SetPixel(m + 1, n + 1, bmpScreenInMode.GetPixel(m / 2, n / 2));
            }

            if (firmDeviceID == 148)
            {
                bmpScreenInMode = new Bitmap(128, 32);
                bmpScreenInModeBig = new Bitmap(258, 66);

                for (k = 0; k < bmpScreenInMode.Height; k++)
                {
                    for (j = 0; j < bmpScreenInMode.Width; j++)
                    {
                        bmpScreenInMode.SetPixel(j, k, Color.Khaki);
                    }
                }

                // Draws two lines of 12 characters each. The top line takes its codes from
                // buffScreen[0..11] and the bottom line from buffScreen[12..23]. Glyph row j of a
                // code is the byte at charSet1[code * 8 + j]. Bit 4 is the leftmost of the five
                // columns, and cells sit 7 pixels apart after a 2-pixel margin. For cell k = 3,
                // bit 4 lands at x = 23 and bit 0 at x = 27.
                for (k = 0; k < 12; k++)
                {
                    for (j = 0; j < 8; j++)
                    {
                        for (i = 0; i < 5; i++)
                        {
                            numSet = (byte)((*(charSet1 + (*(buffScreen + k) * 8) + j) >> i) & 1);
                            if (numSet == 0)
                                bmpScreenInMode.SetPixel(k * 7 + (4 - i) + 2, j + 2, Color.Khaki);
                            else
                                bmpScreenInMode.SetPixel(k * 7 + (4 - i) + 2, j + 2, Color.FromArgb(0, 0, 0));
                        }
                    }

                    for (j = 0; j < 8; j++)
                    {
                        for (i = 0; i < 5; i++)
                        {
                            numSet = (byte)((*(charSet1 + (*(buffScreen + (k + 12)) * 8) + j) >> i) & 1);
                            if (numSet == 0)
                                bmpScreenInMode.SetPixel(k * 7 + (4 - i) + 2, j + 12, Color.Khaki);
                            else
                                bmpScreenInMode.SetPixel(k * 7 + (4 - i) + 2, j + 12, Color.FromArgb(0, 0, 0));
                        }
                    }
                }

                // This layout uses a two-pixel khaki frame on each edge of the 258x66 image.
                for (w = 0; w < bmpScreenInModeBig.Height; w++)
                {
                    bmpScreenInModeBig.SetPixel(0, w, Color.Khaki);
                    bmpScreenInModeBig.SetPixel(1, w, Color.Khaki);
                    bmpScreenInModeBig.SetPixel(bmpScreenInModeBig.Width - 1, w, Color.Khaki);
                    bmpScreenInModeBig.SetPixel(bmpScreenInModeBig.Width - 2, w, Color.Khaki);
                }

                for (m = 0; m < bmpScreenInModeBig.Width; m++)
                {
                    bmpScreenInModeBig.SetPixel(m, 0, Color.Khaki);
                    bmpScreenInModeBig.SetPixel(m, 1, Color.Khaki);
                    bmpScreenInModeBig.SetPixel(m, bmpScreenInModeBig.Height - 1, Color.Khaki);
                    bmpScreenInModeBig.SetPixel(m, bmpScreenInModeBig.Height - 2, Color.Khaki);
                }

                // Scale factor 3: big (m + 1, n + 1) takes source (m / 3, n / 3). Only source
                // columns 0 to 84 and rows 0 to 20 are read, which covers every drawn character
                // pixel (x up to 83, y up to 19).
                for (n = 0; n < bmpScreenInModeBig.Height - 3; n++)
                    for (m = 0; m < bmpScreenInModeBig.Width - 3; m++)
                        bmpScreenInModeBig.SetPixel(m + 1, n + 1, bmpScreenInMode.GetPixel(m / 3, n / 3));
            }

            // Shadow pass, done in place from top-left to bottom-right. It compares only the red
            // channel: khaki is 240, black is 0 and the grey shadow is 176. A grey pixel therefore
            // neither casts nor takes a shadow. Each branch above writes every pixel of the big
            // image, so no unset pixel with red 0 is mistaken for black. Example: a black pixel at
            // (10, 10) with khaki at (9, 10) turns (9, 10) grey. If firmDeviceID matched neither
            // branch, this pass and the assignment below act on whatever bitmap the field already
            // holds.
            for (n = 1; n < bmpScreenInModeBig.Height - 1; n++)
            {
                for (m = 1; m < bmpScreenInModeBig.Width - 1; m++)
                {
                    if (bmpScreenInModeBig.GetPixel(m - 1, n).R == Color.Khaki.R)
                        if (bmpScreenInModeBig.GetPixel(m, n).R == 0)
                            bmpScreenInModeBig.SetPixel(m - 1, n, Color.FromArgb(176, 176, 176));  //Left Shadow

                    if (bmpScreenInModeBig.GetPixel(m, n).R == 0)
                        if (bmpScreenInModeBig.GetPixel(m + 1, n).R == Color.Khaki.R)
                            bmpScreenInModeBig.SetPixel(m + 1, n, Color.FromArgb(176, 176, 176));  //Right Shadow
                    
                    if (bmpScreenInModeBig.GetPixel(m, n - 1).R == Color.Khaki.R)
                        if (bmpScreenInModeBig.GetPixel(m, n).R == 0)
                            bmpScreenInModeBig.SetPixel(m, n - 1, Color.FromArgb(176, 176, 176));  //Top Shadow
                    
                    if (bmpScreenInModeBig.GetPixel(m, n).R == 0)
						if (bmpScreenInModeBig.GetPixel(m, n + 1).R == Color.Khaki.R)
							bmpScreenInModeBig.SetPixel(m, n + 1, Color.FromArgb(176, 176, 176));  //Bottom Shadow
                }
            }

			pictureBoxScreenInMode.Image = bmpScreenInModeBig;
		}

		/// <summary>
		/// Renders buffScreen into bmpScreen (greyscale) and bmpScreen4 (a tinted or enlarged
		/// variant) and shows them in pictureBoxScreen and pictureBoxScreen2.
		/// </summary>
		private static unsafe void ConvertScreen()
		{
			int i, j, k, n=0, p, c;
			byte MASK;
			byte numSet=0;
			int screenRow;
			int glyphColumn;
			
			// Same page-ordered byte layout as the in-mode view. (1 - bit) * 255 maps a set bit to
			// 0 (black) and a clear bit to 255 (white). In bmpScreen4 the white pixels are tinted
			// green and the black ones stay black.
			if (firmDeviceID == 147)
			{
				bmpScreen = new Bitmap(128, 64);
				bmpScreen4 = new Bitmap(128, 64);
				for(k=0; k<bmpScreen.Height; k+=8)
				{
					for(j=0;j<bmpScreen.Width; j++)
					{
						for(i=7; i>=0; i--)
						{
							MASK = 1;
							numSet = (byte)((*(buffScreen + n) >> i) & MASK);
							numSet = (byte)((1-numSet)*255);
							bmpScreen.SetPixel(j, k+i, Color.FromArgb(numSet, numSet, numSet));

							if(numSet == 255)
								bmpScreen4.SetPixel(j, k+i, Color.FromArgb(109, 251, 40));
							else
								bmpScreen4.SetPixel(j, k+i, Color.FromArgb(0, 0, 0));
						}
						n++;
					}
				}
			}
			// These IDs get the same decoding and the same green-on-black tint as ID 147.
			if (firmDeviceID == 153 || firmDeviceID == 154 || firmDeviceID == 155)
			{
				bmpScreen = new Bitmap(128, 64);
				bmpScreen4 = new Bitmap(128, 64);
				for(k=0; k<bmpScreen.Height; k+=8)
				{
					for(j=0;j<bmpScreen.Width; j++)
					{
						for(i=7; i>=0; i--)
						{
							MASK = 1;
							numSet = (byte)((*(buffScreen + n) >> i) & MASK);

							numSet = (byte)((1-numSet)*255);
							bmpScreen.SetPixel(j, k+i, Color.FromArgb(numSet, numSet, numSet));

							if(numSet == 255)
								bmpScreen4.SetPixel(j, k+i, Color.FromArgb(109, 251, 40));
							else
								bmpScreen4.SetPixel(j, k+i, Color.FromArgb(0, 0, 0));
						}
						n++;
					}
				}
			}
			// ID 149 uses the same decoding with a different palette: clear bits become (57, 49,
			// 133) and set bits become white.
			if (firmDeviceID == 149)
			{
				bmpScreen = new Bitmap(128, 64);
				bmpScreen4 = new Bitmap(128, 64);
				for(k=0; k<bmpScreen.Height; k+=8)
				{
					for(j=0;j<bmpScreen.Width; j++)
					{
						for(i=7; i>=0; i--)
						{
							MASK = 1;
							numSet = (byte)((*(buffScreen + n) >> i) & MASK);
							numSet = (byte)((1-numSet)*255);
							bmpScreen.SetPixel(j, k+i, Color.FromArgb(numSet, numSet, numSet));

							if(numSet == 255)
								bmpScreen4.SetPixel(j, k+i, Color.FromArgb(57, 49, 133));
							else
								bmpScreen4.SetPixel(j, k+i, Color.FromArgb(255, 255, 255));
						}
						n++;
					}
				}
			}

			if (firmDeviceID == 150 || firmDeviceID == 151 || firmDeviceID == 152)
			{
				bmpScreen = new Bitmap(128, 64);
				bmpScreen4 = new Bitmap(128, 64);
				for(k=0; k<bmpScreen.Height; k+=8)
				{
					for(j=0;j<bmpScreen.Width; j++)
					{
						for(i=7; i>=0; i--)
						{
							MASK = 1;
							numSet = (byte)((*(buffScreen + n) >> i) & MASK);
							numSet = (byte)((1-numSet)*255);
							bmpScreen.SetPixel(j, k+i, Color.FromArgb(numSet, numSet, numSet));
							
							if(numSet == 255)
								bmpScreen4.SetPixel(j, k+i, Color.FromArgb(109, 251, 40));
							else
								bmpScreen4.SetPixel(j, k+i, Color.FromArgb(0, 0, 0));
						}
						n++;
					}
				}
			}

			// Character layout: a white 86x22 bitmap, where 12 cells at a 7-pixel pitch plus the
			// 2-pixel margin give 86. The glyphs are placed as in the in-mode view, with set glyph
			// bits drawn black.
			if (firmDeviceID == 148)
			{
				bmpScreen = new Bitmap(86, 22);

				for(k=0; k<bmpScreen.Height; k++)
				{
					for(j=0;j<bmpScreen.Width; j++)
					{
						bmpScreen.SetPixel(j, k, Color.FromArgb(255,255,255));
					}
				}
				//including contrast
				for(k=0; k<12; k++)
				{
					for(j=0;j<8; j++)
					{
						for(i=0; i<5; i++)
						{
							numSet = (byte)((*(charSet1 + (*(buffScreen + k)) * 8 + j) >> i) & 1);
							numSet = (byte)((1-numSet)*255);

							bmpScreen.SetPixel(k*7+(4-i)+2, j+2, Color.FromArgb(numSet, numSet, numSet));
						}
					}
					
					for(j=0;j<8; j++)
					{
						for(i=0; i<5; i++)
						{
							numSet = (byte)((*(charSet1 + (*(buffScreen + (k+12)) * 8) + j) >> i) & 1);
							numSet = (byte)((1-numSet)*255);

							bmpScreen.SetPixel(k*7+(4-i)+2, j+12, Color.FromArgb(numSet, numSet, numSet));
						}
					}
				}
				
				//characters without contrast
				bmpScreen2 = new Bitmap(128, 64);

				for(k=0; k<bmpScreen2.Height; k++)
				{
					for(j=0;j<bmpScreen2.Width; j++)
					{
						bmpScreen2.SetPixel(j, k, Color.FromArgb(28,52,93));
					}
				}

				// Packs the same glyphs with no gaps into bmpScreen2: 5-pixel pitch, top line in
				// rows 0 to 7, bottom line in rows 8 to 15. Only the top-left 60x16 area carries
				// characters, and the stretch step below reads only from there.
				for(k=0; k<12; k++)
				{
					for(j=0;j<8; j++)
					{
						for(i=0; i<5; i++)
						{
							numSet = (byte)((*(charSet1 + (*(buffScreen + k)) * 8 + j) >> i) & 1);
							if(numSet == 0)
							bmpScreen2.SetPixel(k*5+(4-i), j, Color.FromArgb(28,52,93));
							else
							bmpScreen2.SetPixel(k*5+(4-i), j, Color.FromArgb(230,213,117));
						}
					}
					
					for(j=0;j<8; j++)
					{
						for(i=0; i<5; i++)
						{
							numSet = (byte)((*(charSet1 + (*(buffScreen + (k+12)) * 8) + j) >> i) & 1);
							if(numSet == 0)
								bmpScreen2.SetPixel(k*5+(4-i), j+8, Color.FromArgb(28,52,93));
							else
								bmpScreen2.SetPixel(k*5+(4-i), j+8, Color.FromArgb(230,213,117));
						}
					}
				}
				
				bmpScreen3 = new Bitmap(256, 64);

				for(k=0; k<bmpScreen3.Height; k++)
				{
					for(j=0;j<bmpScreen3.Width; j++)
					{
						bmpScreen3.SetPixel(j, k, Color.FromArgb(28,52,93));
					}
				}

				screenRow=0;
				glyphColumn = 0;
				// Stretches each 5-pixel glyph row to 9 columns. Between each pair of neighbours
				// it inserts a copy if they match, or the blend colour (190, 173, 77) if they
				// differ. Cells start 11 columns apart. Example: dark, lit, lit, dark, dark
				// becomes D, blend, L, L, L, blend, D, D, D. glyphColumn is reset after every row,
				// so each row starts at column k * 11.
				for(k=0; k<12; k++)
				{
					for(j=0; j<8; j++)
					{
						for(p=0; p<5; p++)
						{
							bmpScreen3.SetPixel(k*11+glyphColumn,j,bmpScreen2.GetPixel(k*5+p, j));
							glyphColumn++;
						
							if(p != 4)
							{
								if(bmpScreen2.GetPixel(k*5+p, j) == bmpScreen2.GetPixel(k*5+(p+1), j))
								{
									bmpScreen3.SetPixel(k*11+glyphColumn,j,bmpScreen2.GetPixel(k*5+p, j));
									glyphColumn++;
								}
								else
								{
									bmpScreen3.SetPixel(k*11+glyphColumn,j,Color.FromArgb(190,173,77));
									glyphColumn++;
								}
							}
						}
						glyphColumn=0;
					}
				}
				
				// Bottom-line rows 8 to 15 are written at y 11 to 18, leaving rows 8 to 10 as a
				// gap. glyphColumn is already 0 from the reset at the end of the loop above.
				for(k=0; k<12; k++)
				{
					for(j=8; j<16; j++)
					{
						for(c=0; c<5; c++)
						{
							bmpScreen3.SetPixel(k*11+glyphColumn,j+3,bmpScreen2.GetPixel(k*5+c, j));
							glyphColumn++;
						
							if(c != 4)
							{
								if(bmpScreen2.GetPixel(k*5+c, j) == bmpScreen2.GetPixel(k*5+(c+1), j))
								{
									bmpScreen3.SetPixel(k*11+glyphColumn,j+3,bmpScreen2.GetPixel(k*5+c, j));
									glyphColumn++;
								}
								else
								{
									bmpScreen3.SetPixel(k*11+glyphColumn,j+3,Color.FromArgb(190,173,77));
									glyphColumn++;
								}
							}
						}
						glyphColumn=0;
					}
				}

				// Width 130 fits the last stretched column, 11 * 11 + 8 = 129. Height 38 holds 19
				// source rows, each drawn twice.
				bmpScreen4 = new Bitmap(130, 19*2);

				screenRow=0;
				// Row k of bmpScreen3 is copied to rows 2k and 2k + 1, doubling the height only.
				// Columns are copied one to one.
				for(k=0; k<bmpScreen4.Height/2; k++)
				{
					for(j=0;j<bmpScreen4.Width; j++)
					{
						bmpScreen4.SetPixel(j, screenRow, bmpScreen3.GetPixel(j,k));
						bmpScreen4.SetPixel(j, screenRow+1, bmpScreen3.GetPixel(j,k));
					}
					screenRow=screenRow+2;
				}
			}
			// For an ID that matched no branch, both picture boxes get whatever bitmaps the fields
			// already hold.
			pictureBoxScreen.Image = bmpScreen;
			pictureBoxScreen2.Image = bmpScreen4;
		}


        /// <summary>
        /// Only the in-mode tab runs timerInMode.
        /// </summary>
        private void tabPageInMode_Enter(object sender, EventArgs e)
        {
            timerInMode.Enabled = true;
        }

        /// <summary>
        /// Entering this tab, or any of the other tabs below, stops timerInMode.
        /// </summary>
        private void tabPageFactory_Enter(object sender, EventArgs e)
        {
            timerInMode.Enabled = false;
        }

        private void tabPageSettings_Enter(object sender, EventArgs e)
        {
            timerInMode.Enabled = false;
        }

        private void tabPageCalibration_Enter(object sender, EventArgs e)
        {
            timerInMode.Enabled = false;
        }

        private void tabPageUSBTest_Enter(object sender, EventArgs e)
        {
            timerInMode.Enabled = false;
        }

        private void tabPageTest_Enter(object sender, EventArgs e)
        {
            timerInMode.Enabled = false;
        }

        private void tabPageCode_Enter(object sender, EventArgs e)
        {
            timerInMode.Enabled = false;
        }

        private void tabPageCodeGen_Enter(object sender, EventArgs e)
        {
            timerInMode.Enabled = false;
        }


        #region Data Validation Methods

        private void SetPERUSBTextBoxes()
        {
        }

        /// <summary>
        /// Parses a decimal string and writes the value through numByte only if it lies in 0 to
        /// 255. Returns true only when that write happened.
        /// </summary>
        unsafe private bool StringToByte(string numString, byte* numByte)
        {
            bool tryPass = true;
            int tempNum;

            tryPass = int.TryParse(numString, out tempNum);

            // The else belongs to the inner if. A failed parse already leaves tryPass false, and
            // *numByte is not touched on any false result. "300" parses but returns false, "12"
            // writes 12 and returns true, and "-1" returns false.
            if (tryPass)
            if(tempNum < 256 && tempNum >= 0)
                *numByte = (byte)tempNum;
            else
                tryPass = false;

            return tryPass;
        }

        #endregion

	}
}
