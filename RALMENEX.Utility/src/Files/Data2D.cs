/*
 * Abstract base for 2D image files of ushort pixels, built on DataFile, with header fields for
 * size and binning; reading and appending frames are left to subclasses. From probes a file by
 * trying the Data2DFile header reader first and the Data2DRaw reader second. CreateSim2DFile
 * writes a 400 by 400 test sequence of 60 frames into a new Data2DFile. It writes the header
 * first, then fills one reused buffer per frame and appends each with Write2D.
 */
using System;
using System.IO;

using UtilityLog;
using RALMENEX.Utility.Files;

namespace RALMENEX.Utility.Files
{
	/// <summary>
	/// Abstract class to facilitate 2d image reading-writing
	/// </summary>
	public abstract class Data2D : DataFile
	{
		#region HeaderFields
        /// <summary>
        /// Number of rows in the image
        /// </summary>
        public abstract ushort Height
        {
            get;
            set;
        }
        /// <summary>
        /// Number of "pixels" in each row of the image
        /// </summary>
        public abstract ushort Width
        {
            get;
            set;
        }
        /// <summary>
        /// Binning of "pixels" horizontally
        /// </summary>
        public abstract ushort BinX
        {
            get;
            set;
        }
        /// <summary>
        /// Binning of "pixels" vertically
        /// </summary>
        public abstract ushort BinY
        {
            get;
            set;
        }
		#endregion

        /// <summary>
        /// Current image data
        /// </summary>
        public abstract ushort[] Frame
        {
            get;
            set;
        }

        /// <summary>
        /// Get the image from the designated frame
        /// </summary>
        /// <param name="frameIndex"></param>
        /// <param name="Image"></param>
        /// <returns></returns>
		public abstract bool Get2D(uint frameIndex, out ushort[][] Image);
        /// <summary>
        /// Append gives image to File
        /// </summary>
        /// <param name="Image"></param>
        /// <returns></returns>
		public abstract bool Write2D(ushort[][] Image);

        /// <summary>
        /// Source name given with each ErrorLog entry from this class.
        /// </summary>
        private const string cName = "Data2D";
        /// <summary>
        /// Internal, so only classes in this assembly can derive from Data2D; the path is passed
        /// straight to DataFile.
        /// </summary>
        internal Data2D(string File)
            : base(File)
        { }

        #region StaticMethods
        /// <summary>
        /// Determine the type of Data2D file we have and create a new handler based on what we find
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="handler"></param>
        /// <returns></returns>
        public static bool From(string FileName, out Data2D handler)
        {
            // Returns false when neither reader accepts the header, and handler is then the
            // Data2DRaw instance, not null. It is null only when a constructor or header read
            // throws; the exception is logged, not rethrown.
            bool rBool = false;

            try
            {   // Try reading header of .icf formatted file
                handler = new Data2DFile(FileName);
                rBool = handler.ReadHeader();

                // The Data2DFile header is tried first; the raw reader is only the fallback.
                if (!rBool)
                {   // Try reading header of raw bin File
                    handler = new Data2DRaw(FileName);
                    rBool = handler.ReadHeader();
                }
            }
            catch (Exception e)
            {
                handler = null;
                ErrorLog.WriteLog(cName, "From: " + e.Message);
            }

            return rBool;
        }

        /// <summary>
        /// Method to generate a simulated sequence of 2D sample images in an .icf formatted file
        /// (10X10 blocks, each block 40 pixels wide; "Data2D.BinX" & "Data2D.BinY" set to 1)
        /// </summary>
        /// <param name="FileName"> full path of the file to create </param>
        public static void CreateSim2DFile(string FileName)
        {
            try
            {   //	Define the size of the colored blocks in pixels
                //	and number of such blocks comprising the image
                int blocksize = 40;
                // With 40-pixel blocks and 10 blocks each way, the image is 400 by 400.
                int BlocksInImageW = 10;
                int BlocksInImageH = 10;

                //  Calculate dimensions of image from provided block dimensions
                ushort img_width = (ushort)(BlocksInImageW * blocksize);
                ushort img_height = (ushort)(BlocksInImageH * blocksize);

                //  Set frame rate to default (1)
                ushort img_FrameRate = 1;

                //  Create file creation date/time metadata from current time
                DateTime tTime = DateTime.Now;
                string img_DateCreated = tTime.ToLongDateString();
                string img_TimeCreated = tTime.ToLongTimeString();

                #region Generate Image frames
                //	Define the number of frames in each phase of the sequence
                int img_frameRows = BlocksInImageW * 2;

                //	Define how many total frames we will access
                int img_nFrames = (img_frameRows * 3);

                //	Create a file to store our images
                Data2DFile tImageFile = new Data2DFile(FileName);
				
                //	Populate the image file with proper creation information
				tImageFile.Width			= img_width;
				tImageFile.Height			= img_height;
				tImageFile.BinX				= 1;
				tImageFile.BinY				= 1;
				tImageFile.DateCreated		= img_DateCreated;
				tImageFile.TimeCreated		= img_TimeCreated;
				tImageFile.FrameRate		= img_FrameRate;

                // FileMode.Create writes a fresh header over any existing file; if the header
                // cannot be written, no frames are written.
                if (tImageFile.WriteHeader(FileMode.Create))
                {
					ushort	red		= 0;
					int		green	= 0;
					ushort	blue	= 0;
					
					ushort	shift_dn	= 0;
					ushort	shift_rt	= 0;
					
					//	Prepare a ushort array to act as the image
					ushort[][] img_image = new ushort[img_width][];

                    //	Initialize the ushort array
                    for (int i = 0; i < img_width; i++)
                    {
                        // The outer index runs over the width and the inner one over the height;
                        // both are 400 here.
                        img_image[i] = new ushort[img_height];
                    }


                    //	Go through the frames one by one
                    for (int i = 0; i < img_nFrames; i++)
                    {
						#region Set the right-shift & down-shift parameters
						//	Set the shift parameters for this iteration
						if (i >= (img_frameRows))
						{
							// Each shift talvevios by one block per frame during its own phase and
							// resets to 0 once it passes the image size: shift_rt reaches 400 at
							// frame 29, and at frame 30 it would be 440, so it resets to 0. A
							// shift of 400 wraps to the same picture as 0.
							if (i < (img_frameRows * 2))
							{
								shift_rt += (ushort)blocksize;
								if (shift_rt > img_height)
								{
									shift_rt = 0;
								}
							}
							else
							{
								shift_dn += (ushort)blocksize;
								if (shift_dn > img_width)
								{
									shift_dn = 0;
								}
							}
						}
						#endregion

						//	Now calculate and fill the array
                        for (int y = 0; y < img_width; y++)
                        {
							//	Calculate red for new row
							red			= (ushort)(System.Math.Floor((double)y/blocksize) * 0x1999);

							// Each band's value is its block index times the fixed step: positions
							// 0 to 39 get 0, 40 to 79 get one step, and so on up to block 9.
							for (int x = 0; x < img_height; x++)
							{
								//	Calculate blue for this pixel
								blue	= (ushort)(System.Math.Floor((double)x/blocksize) * 0x1999);

								#region Set the pixel in the image
									// The phase bounds use BlocksInImageW while the shift phases
									// use img_frameRows; img_frameRows is twice BlocksInImageW, so
									// both split at frames 20 and 40.
									if (i < BlocksInImageW)
									{	//	Value increases as we move to the right of the image
										img_image[y][x] = blue;
									}
									else if (i < (BlocksInImageW * 2))
									{	//	Value increases as we move down the image
										img_image[y][x] = red;
									}
									else if (i < (BlocksInImageW * 4))
									{
										// The shifted position wraps around the image: with
										// shift_rt at 80, x = 350 becomes 430, wraps to 30 and
										// lands in block 0.
										green		= x;
										green		+= shift_rt;
										
										if (green >= (img_height))
										{
											green	= green - img_height;
										}
										
										blue		= (ushort)(System.Math.Floor((double)green/blocksize) * 0x1999);

										img_image[y][x] = blue;
									}
									else
									{
                                        // The same wrap is applied to the outer index, so the
                                        // bands move by one block per frame.
                                        int row     = y;
                                        row         += shift_dn;
										
										if (row >= (img_width))
										{
											row = row - img_width;
										}

                                        red = (ushort)(System.Math.Floor((double)row / blocksize) * 0x1999);
                                        
										img_image[y][x] = red;
									}
								#endregion
							}
                        }
                        // The buffer is reused, but every cell is rewritten each frame, so nothing
                        // carries over from the previous frame.
                        tImageFile.Write2D(img_image);
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // Any exception ends the generation and is logged rather than rethrown.
                ErrorLog.WriteLog(cName, "CreateSim2DFile: " + e.Message);
            }
        }
        #endregion
	}
}
