using System;
using System.Linq;
using System.Runtime.InteropServices;

// see http://en.wikipedia.org/wiki/BMP_file_format for a very accurate description of the BMP file format.
// This code only deals with uncompressed grayscale or RGB images.

namespace PelviZa
{
    public class BITMAP
    {
        // some handy named colors. 
        public const Byte WHITE = 255;
        public const Byte BLACK = 0;
        
        // Rows of pixel bytes (scan lines) are stored as 4 byte multiples.
        private const Int32 BMP_FILE_HDR_SIZE = 14;
        private const Int16 PIXEL_BYTE_ROW_MULTIPLE = 4; 

        #region Property Variables
        private Boolean _isLoaded = false;
        private Int16 _fileType;
        private Int32 _fileSize;
        private Int32 _reserved;
        private Int32 _bitmapOffset;
        private Int32 _bmpHeaderSize;
        private Int32 _width;
        private Int32 _height;
        private Int16 _planes;
        private Int16 _bitsPerPixel;
        private Int32 _compression;
        private Int32 _sizeImage;
        private Int32 _xPelsPerMeter;
        private Int32 _yPelsPerMeter;
        private Int32 _clrUsed;
        private Int32 _clrUsedImportant;
        private Int32[] _palette;
        private Byte[] _headerExtra;
        private Byte[,] _pixels;
        #endregion

        #region Properties 
        /// <summary>
        /// IsLoaded - has anything been loaded?
        /// </summary>
        public Boolean IsLoaded { get { return _isLoaded; } }
        
        /// <summary>
        /// FileType on wiki  as bfType, h2: offset = 0, "2B" 2 bytes. "BM" (0x4d42)
        /// "BM" = (0x4d42)
        /// </summary>
        public Int16 FileType { get { return this._fileType; } }

        /// <summary>
        /// FileType on wiki  as bfSize, h4: offset = 2, "42"
        /// </summary>
        public Int32 FileSize { get { return this._fileSize; } }

        /// <summary>
        /// Reserved on wiki  as bfReserved, h4: offset = 6, "0"
        /// </summary>
        public Int32 Reserved { get { return this._reserved; } }
        
        /// <summary>
        /// BitmapOffset on wiki  as bfOffBytes, h4: offset = 0xA, "7A"
        /// Beginning of pixel data!
        /// </summary>
        public Int32 BitmapOffset { get { return this._bitmapOffset; } }

        /// <summary>
        /// BmpHeaderSize on wiki  as h4: offset = 0xE, "28"
        /// </summary>
        public Int32 BmpHeaderSize { get { return this._bmpHeaderSize; } }

        /// <summary>
        /// Width on wiki  as biWidth, h4: offset = 0x12, "64"
        /// </summary>
        public Int32 Width { get { return this._width; } }
        
        /// <summary>
        /// Height on wiki  as biHeight, h4: offset = 0x16, "64"
        /// </summary>
        public Int32 Height { get { return this._height; } }

        /// <summary>
        /// Planes on wiki  as biPlanes, h2: offset = 0x1A, "1"
        /// </summary>
        public Int16 Planes { get { return this._planes; } }

        /// <summary>
        /// BitsPerPixel on wiki  as biBitCount, h2: offset = 0x1C, "20"
        /// </summary>
        public Int16 BitsPerPixel { get { return this._bitsPerPixel; } }

        /// <summary>
        /// Compression on wiki  as biCompression, h4: offset = 0x1E, "0"
        /// </summary>
        public Int32 Compression { get { return this._compression; } }

        /// <summary>
        /// SizeImage on wiki  as biSizeImage, h4: offset = 0x22, "8000" SizeofBitmap
        // the bytes of bitmap image. 
        // Uncompression bitmaps will leave this value as 0
        /// </summary>
        public Int32 SizeImage { get { return this._sizeImage; } }

        /// <summary>
        /// XPelsPerMeter on wiki  as biXPelsPerMeter, h4: offset = 0x26, "B12"
        /// </summary>
        public Int32 XPelsPerMeter { get { return this._xPelsPerMeter; } }

        /// <summary>
        /// YPelsPerMeter on wiki  as biYPelsPerMeter, h4: offset = 0x2A, "B12"
        /// </summary>
        public Int32 YPelsPerMeter { get { return this._yPelsPerMeter; } }

        /// <summary>
        /// ClrUsed on wiki  as biClrUsed, h4: offset = 0x2E, "0"
        /// </summary>
        public Int32 ClrUsed { get { return this._clrUsed; } }

        /// <summary>
        /// ClrUsedImportant on wiki  as biClrImportant, h4: offset = 0x32, "0"
        /// </summary>
        public Int32 ClrUsedImportant { get { return this._clrUsedImportant; } }

        /// <summary>
        /// Long name GetStoredWidth
        /// Some bitmaps rows must be 4 byte multiples. in such cases this property works around that.
        /// </summary>
        public Int32 BytesPerRow { get { return this.StoredWidth(this.Width, this.BytesPerPixel); } }

        /// <summary>
        /// Palette - colors used to flesh out the color image, stored as packed RGBQUAD values.
        /// </summary>
        public Int32 Palette(Int32 i_Index) { return this._palette[i_Index]; }
        #endregion

        #region Pixel & Methods

        /// <summary>
        /// provides the value of the pixel,
        /// single byte if single byte grayscale.
        /// 4 little endian bytes if rgb, as an integer.
        /// </summary>
        public Int32 Pixel(Int32 i_XPos, Int32 i_YPos)
        {
            if (BytesPerPixel == 1)
                return _pixels[i_YPos, i_XPos];
            else if (BytesPerPixel == 4)
                return _pixels[i_YPos, i_XPos * BytesPerPixel + 0] +
                    (_pixels[i_YPos, i_XPos * BytesPerPixel + 1] << 8) +
                    (_pixels[i_YPos, i_XPos * BytesPerPixel + 2] << 16) +
                    (_pixels[i_YPos, i_XPos * BytesPerPixel + 3] << 24);
            throw new NotImplementedException();
        }

        /// <summary>
        /// Provides what we consider to be the brightness of a pixel, not just as grayscale, but for RGB as well.
        /// </summary>
        public Byte BrightnessAtPixel(Int32 i_YPos, Int32 i_XPos)
        {
            Int32 Sum;
            if (this.BitsPerPixel == 32)
            {
                Sum = _pixels[i_YPos, i_XPos * BytesPerPixel + 0];
                Sum += _pixels[i_YPos, i_XPos * BytesPerPixel + 1];
                Sum += _pixels[i_YPos, i_XPos * BytesPerPixel + 2];

            }
            else if (this.BitsPerPixel == 8)
            {
                Byte Pixel = _pixels[i_YPos, i_XPos];
                var Quad = new RGBQUAD(_palette[Pixel]);
                Sum = Quad.Red;
                Sum += Quad.Green;
                Sum += Quad.Blue;
            }
            else Sum = 0;
            return Convert.ToByte(Sum / 3);
        }


        public void SetPixel(Int32 i_XPos, Int32 i_YPos, uint i_Pixel)
        {
            if (BytesPerPixel == 1)
            {
                _pixels[i_YPos, i_XPos * BytesPerPixel] = (byte)i_Pixel;
                return;
            }
            else if (BytesPerPixel == 4)
            {
                _pixels[i_YPos, i_XPos * BytesPerPixel + 0] = (byte)i_Pixel;
                _pixels[i_YPos, i_XPos * BytesPerPixel + 1] = (byte)(i_Pixel >> 8);
                _pixels[i_YPos, i_XPos * BytesPerPixel + 2] = (byte)(i_Pixel >> 16);
                _pixels[i_YPos, i_XPos * BytesPerPixel + 3] = (byte)(i_Pixel >> 24);
                return;
            }
            throw new NotImplementedException();
        }
        #endregion 

        /// <summary>
        /// Useful. Bits per pixel tells us whether we are using RGB or grayscale,
        /// In images using color pallettes, this value will be several bits, but less than 8. 
        /// In such cases, the value is represented as if it were 8. 
        /// </summary>
        public Int16 BytesPerPixel { get { return Convert.ToInt16(Util.MakeMultipleOf(this.BitsPerPixel, 8) >> 3); } }


        /// <summary>
        /// The columns in an image are all stored with row lengths a multiple of 4.
        /// This function will take a row and provide a new width.
        /// </summary>
        /// <param name="i_Width"></param>
        /// <param name="i_BytesPerPixel"></param>
        /// <returns></returns>
        public Int32 StoredWidth(Int32 i_Width, Int16 i_BytesPerPixel)
        {
            return Util.MakeMultipleOf(i_Width * i_BytesPerPixel, PIXEL_BYTE_ROW_MULTIPLE) ;
        }

        /// <summary>
        /// Methods to transcribe raw data into class variables 
        /// </summary>
        /// <param name="i_ArrayOfBytes"></param>
        public void LoadFromByteArray(Byte[] i_ArrayOfBytes)
        {
            if (i_ArrayOfBytes == null)
                throw new ArgumentNullException(nameof(i_ArrayOfBytes));

            //  BmpHeader fields 
            _fileType = GetInt16(i_ArrayOfBytes, 0);
            _fileSize = GetInt32(i_ArrayOfBytes, 2);
            _reserved = 0;
            _bitmapOffset = GetInt32(i_ArrayOfBytes, 10);
            // DIB HEADER fields
            _bmpHeaderSize = GetInt32(i_ArrayOfBytes, BMP_FILE_HDR_SIZE);
            _width = GetInt32(i_ArrayOfBytes, 18);
            _height = GetInt32(i_ArrayOfBytes, 22);
            _planes = GetInt16(i_ArrayOfBytes, 26);
            _bitsPerPixel = GetInt16(i_ArrayOfBytes, 28);
            _compression = GetInt32(i_ArrayOfBytes, 30);
            _sizeImage = GetInt32(i_ArrayOfBytes, 34);
            _xPelsPerMeter = GetInt32(i_ArrayOfBytes, 38);
            _yPelsPerMeter = GetInt32(i_ArrayOfBytes, 42);
            _clrUsed = GetInt32(i_ArrayOfBytes, 46);
            _clrUsedImportant = GetInt32(i_ArrayOfBytes, 50);
            // a zero colour count with 8 or fewer bits per pixel means the full palette
            if (_clrUsed == 0 && _bitsPerPixel <= 8)
                _clrUsed = 1 << _bitsPerPixel;
            // header fields past the 40 bytes read above, such as colour masks, are kept as they are
            _headerExtra = i_ArrayOfBytes.Skip(54).Take(_bmpHeaderSize - 40).ToArray();

            if (_clrUsed != 0)
            {
                Int64 paletteStart = (Int64)BMP_FILE_HDR_SIZE + _bmpHeaderSize;
                if (_clrUsed < 0 || _bmpHeaderSize < 0 ||
                    paletteStart + (Int64)_clrUsed * sizeof(Int32) > i_ArrayOfBytes.Length)
                    throw new ArgumentException("Bitmap palette does not fit in the data.", nameof(i_ArrayOfBytes));
                _palette = new Int32[_clrUsed];
                Buffer.BlockCopy(i_ArrayOfBytes, (BMP_FILE_HDR_SIZE + _bmpHeaderSize),
                                 _palette, 0, _clrUsed * Marshal.SizeOf(_palette[0]));
            }

            Int64 rowBytes = (Int64)_width * BytesPerPixel;
            if (_width < 0 || _height < 0 || BytesPerPixel < 0 || _bitmapOffset < 0 ||
                rowBytes > Int32.MaxValue - PIXEL_BYTE_ROW_MULTIPLE)
                throw new ArgumentException("Bitmap dimensions are not valid.", nameof(i_ArrayOfBytes));
            rowBytes = (rowBytes + PIXEL_BYTE_ROW_MULTIPLE - 1) / PIXEL_BYTE_ROW_MULTIPLE * PIXEL_BYTE_ROW_MULTIPLE;
            if ((Int64)_bitmapOffset + rowBytes * _height > i_ArrayOfBytes.Length)
                throw new ArgumentException("Bitmap pixel data does not fit in the data.", nameof(i_ArrayOfBytes));

            _pixels = new Byte[Height, BytesPerRow];

            Buffer.BlockCopy(i_ArrayOfBytes, _bitmapOffset, _pixels, 0, BytesPerRow * Height);
            _isLoaded = true;
        }

        public Byte[] SaveToByteArray()
        {
            Byte[] ArrayOfBytes = new Byte[_fileSize];
            PutInt16(ArrayOfBytes, 0, _fileType);
            PutInt32(ArrayOfBytes, 2, _fileSize);
            PutInt32(ArrayOfBytes, 6, 0);
            PutInt32(ArrayOfBytes, 10, _bitmapOffset);
            // DIB HEADER fields
            PutInt32(ArrayOfBytes, BMP_FILE_HDR_SIZE, _bmpHeaderSize);
            PutInt32(ArrayOfBytes, 18, _width);
            PutInt32(ArrayOfBytes, 22, _height);
            PutInt16(ArrayOfBytes, 26, _planes);
            PutInt16(ArrayOfBytes, 28, _bitsPerPixel);
            PutInt32(ArrayOfBytes, 30, _compression);
            PutInt32(ArrayOfBytes, 34, _sizeImage);
            PutInt32(ArrayOfBytes, 38, _xPelsPerMeter);
            PutInt32(ArrayOfBytes, 42, _yPelsPerMeter);
            PutInt32(ArrayOfBytes, 46, _clrUsed);
            PutInt32(ArrayOfBytes, 50, _clrUsedImportant);
            Buffer.BlockCopy(_headerExtra, 0, ArrayOfBytes, 54, _headerExtra.Length);
            if (_clrUsed != 0)
            {
                Buffer.BlockCopy( _palette, 0 , ArrayOfBytes,
                                 (BMP_FILE_HDR_SIZE + _bmpHeaderSize),
                                 _clrUsed * Marshal.SizeOf(_palette[0]));
            }
            
            Buffer.BlockCopy(_pixels, 0, ArrayOfBytes, _bitmapOffset, Height * BytesPerRow);
            return ArrayOfBytes;
        }

        public void SaveToFile(String i_Filename)
        {
            System.IO.File.WriteAllBytes(i_Filename, this.SaveToByteArray());
        }
        public void LoadFromFile(String i_Filename)
        {
            Byte[] ArrayOfBytes = System.IO.File.ReadAllBytes(i_Filename);
            LoadFromByteArray(ArrayOfBytes);
        }

        /// <summary>
        /// Given an existing map, add a boarder a few pixels wide around the edge of the image.
        /// this will hopefully keep any reasonable robot from going outside of the bounds of the maze
        /// </summary>

        public void AddFrame( Int32 i_Color, Int16 i_HorzFrame, Int16 i_VertFrame = 0) 
        {
            Int32 NewWidth = this.Width + 2 * i_HorzFrame;
            Int32 NewHeight = this.Height + 2 * i_VertFrame;
            Int32 NewRowWidth = StoredWidth(NewWidth, this.BytesPerPixel);
            byte[] NewArrayOfBytes = new Byte[NewRowWidth * NewHeight];

            IntPtr ptrColor;
            GCHandle pinPtrColor = GCHandle.Alloc(i_Color, GCHandleType.Pinned);
            // Get the pinned address
            ptrColor = pinPtrColor.AddrOfPinnedObject();

            for (int iRows = 0; iRows < NewHeight; iRows++)
            {
                for (int jFrame = 0; jFrame < i_HorzFrame; jFrame++)
                {
                    Marshal.Copy(ptrColor, NewArrayOfBytes, 
                                 jFrame * this.BytesPerPixel + (iRows * NewRowWidth),this.BytesPerPixel);
                    Marshal.Copy(ptrColor, NewArrayOfBytes,
                                 (i_HorzFrame + this.Width + jFrame)* this.BytesPerPixel + (iRows * NewRowWidth), this.BytesPerPixel);
                }
            }
           
            for (int jFrame = 0; jFrame < i_VertFrame; jFrame++)
            {
                for (int iRows = i_HorzFrame; iRows < i_HorzFrame+Width; iRows++)
                {
                    Marshal.Copy(ptrColor, NewArrayOfBytes,
                                 iRows * this.BytesPerPixel + (jFrame * NewRowWidth), this.BytesPerPixel);
                    Marshal.Copy(ptrColor, NewArrayOfBytes,
                                 iRows * this.BytesPerPixel + ((i_VertFrame + this.Height + jFrame) * NewRowWidth), this.BytesPerPixel);
                }
            }
            pinPtrColor.Free();
            for (int i = 0; i < this.Height; i++)
            {
                Buffer.BlockCopy(_pixels, i * BytesPerRow, NewArrayOfBytes,
                                i_HorzFrame * this.BytesPerPixel + ((i + i_VertFrame) * NewRowWidth),
                                Width * this.BytesPerPixel);
            }

            _pixels = new Byte[NewHeight, NewRowWidth];
            Buffer.BlockCopy(NewArrayOfBytes, 0, _pixels, 0, NewRowWidth * NewHeight);
            _width = NewWidth;
            _height = NewHeight;
            _bitmapOffset = BMP_FILE_HDR_SIZE + this.BmpHeaderSize + this.ClrUsed * sizeof(Int32);
            _sizeImage = this.BytesPerRow * this.Height; 
            _fileSize = this._bitmapOffset + this.Height * this.BytesPerRow;
        }
        #region Private Methods nd Implementation
        private static Int16 GetInt16(Byte[] i_Bytes, Int32 i_Index)
        { return Convert.ToInt16(i_Bytes[i_Index] | (i_Bytes[i_Index + 1] << 8) ); }
        private static Int32 GetInt32(Byte[] i_Bytes, Int32 i_Index)
        { return i_Bytes[i_Index]
                | (i_Bytes[i_Index + 1] << 8)
                | (i_Bytes[i_Index + 2] << 16)
                | (i_Bytes[i_Index + 3] << 24);  }
        private static void PutInt16(Byte[] i_Bytes, Int32 i_Index, Int16 i_Val)
        { i_Bytes[i_Index] = (Byte)(i_Val);
          i_Bytes[i_Index + 1] = (Byte)(i_Val >> 8); }
        private static void PutInt32(Byte[] i_Bytes, Int32 i_Index, Int32 i_Val ) 
        { i_Bytes[i_Index] = (Byte)(i_Val);
          i_Bytes[i_Index + 1] = (Byte)(i_Val >> 8);
          i_Bytes[i_Index + 2] = (Byte)(i_Val >> 16);
          i_Bytes[i_Index + 3] = (Byte)(i_Val >> 24); }
        public void Clear()
        {
            _isLoaded = false;
            _fileSize = 0; // file size
            _bitsPerPixel =0; // bits per pixel
            _bitmapOffset = 0;
            _bmpHeaderSize = 0;
            _width = 0; // width
            _height = 0; // height
            _planes = 0; // planes
            _compression = 0; // compression
            _sizeImage = 0; // size image for compression
            _xPelsPerMeter = 0;
            _yPelsPerMeter = 0;
            _clrUsed = 0;
            _clrUsedImportant = 0;
           this. _palette = new Int32[0];   // colors used in image with color pallet 
            _pixels = new Byte[0,0]; 
        }
        public void ConvertTo8BitGray()
        {
            if ( BitsPerPixel != 32 || ClrUsed != 0 ) return;
            _clrUsed = 0x100;
            _clrUsedImportant = 0x100;
            _palette = new Int32[_clrUsed ];
            // Let's first create a color palette that creates a grayscale version of the image,
            // this is copied out of documentation, but changed for 8 bit not 4 

            for (int jBanks = 0; jBanks != _palette.Length; jBanks = jBanks + 1)
            {
                 _palette[jBanks] = (new RGBQUAD(Convert.ToByte(jBanks), Convert.ToByte(jBanks), Convert.ToByte(jBanks), 255)).AsInt32;
            }

            Int32 NewRowWidth = this.StoredWidth(Width, 1);
            Byte[,] _newPixels = new Byte[this.Height, NewRowWidth];

            for ( Int32 iRow = 0; iRow < Height; iRow++)
                for ( Int32 jCols= 0; jCols < Width; jCols++ )
                    _newPixels[iRow, jCols] = this.BrightnessAtPixel(iRow, jCols);
            for (Int32 iRow = 0; iRow < Height; iRow++)
                for (Int32 jBlanks = Width; jBlanks < NewRowWidth; jBlanks++)
                    _newPixels[iRow, jBlanks] = 0;

            this._pixels = _newPixels;

            _bitsPerPixel =8;
            this._bitmapOffset = BMP_FILE_HDR_SIZE + BmpHeaderSize + 
                                 this.ClrUsed * Marshal.SizeOf(this._palette[0]);
            _sizeImage = BytesPerRow * Height;
            this._fileSize = this._bitmapOffset + BytesPerRow * Height;
        }

        /// <summary>
        /// provides a histogram of the brightness values in the image,
        /// or null if the pixel format is not supported.
        /// </summary>
        /// <returns></returns>
        public object Histogram()
        {
            if (this.BitsPerPixel != 8 && this.BitsPerPixel != 32) return null;
            Int32[] ArrayOfColors = new Int32[0x100];
            for (int i = 0; i < ArrayOfColors.Length; i++) ArrayOfColors[i] = 0;
            for (Int32 iRow = 0; iRow < this.Height; iRow++)
                for (Int32 jCol = 0; jCol < this.Width; jCol++)
                { var j =  this.BrightnessAtPixel(iRow, jCol); ArrayOfColors[j]++; }

            return ArrayOfColors;
        }

        public BITMAP()
        {
        }

        #endregion Private Methods
    }
}
