/*
 * Wraps the signature-pad ActiveX control so that callers can use enums and Rectangle values
 * instead of raw shorts, and keeps track of whether the pad's LCD is known to be blank. Every
 * refresh, string, bitmap and file write to the foreground, and every pen-down in Ink capture
 * mode, updates the blank flag. LCDRefresh then reads the flag to skip clears that would change
 * nothing. The base-signature overrides forward to the Rectangle overloads, so calls made with raw
 * coordinates keep the flag current as well.
 */
using AxSIGPLUSLib;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using PelviZa;

namespace CalnoTro
{
    public class AxSigPlusEx : AxSigPlus
    {
        /// <summary>
        /// True only after a full-screen Clear refresh; reset by ink in Ink capture mode, by string,
        /// bitmap and file writes to the LCD, and by non-Clear refreshes.
        /// </summary>
        private bool _lcdClear;

        /// <summary>
        /// The handler is attached here, so the blank flag follows pen activity for the whole life
        /// of the control.
        /// </summary>
        public AxSigPlusEx() {
            PenDown += PenDownHandler;
        }

        /// <summary>
        /// Casts between the control's short tablet type and the enum, with no range check in
        /// either direction.
        /// </summary>
        public TabletTypeEnum TabletTypeEnum
        {
            get
            {
                return (TabletTypeEnum)TabletType;
            }
            set
            {
                TabletType = (short)value;
            }
        }

        public bool LcdClear
        {
            get
            {
                return (_lcdClear);
            }
        }

        /// <summary>
        /// A packed size of zero is taken to mean the pad has no display.
        /// </summary>
        public new bool HasLcd
        {
            get
            {
                return (GetLCDSize() != 0);
            }
        }

        /// <summary>
        /// The packed size keeps the width in the low 16 bits and the height in the high 16 bits; a
        /// packed value of 0x00400140 gives a width of 0x140 (320) and a height of 0x40 (64).
        /// </summary>
        public new short LCDXSize
        {
            get
            {
                return (short)(GetLCDSize() & 0xFFFF);
            }
        }

        /// <summary>
        /// Calls GetLCDSize again on every read instead of caching the result.
        /// </summary>
        public new short LCDYSize
        {
            get
            {
                return (short)(GetLCDSize() >> 16);
            }
        }

        /// <summary>
        /// Exposes the control's integer capture mode as the enum; PenDownHandler uses this value.
        /// </summary>
        public new LcdCaptureMode LcdCaptureMode
        {
            get
            {
                return (LcdCaptureMode)LCDCaptureMode;
            }
            set
            {
                LCDCaptureMode = (int)value;
            }
        }

        public new ImageFileFormatEnum ImageFileFormatEnum
        {
            get
            {
                return (ImageFileFormatEnum)ImageFileFormat;
            }
            set
            {
                ImageFileFormat = (short)value;
            }
        }

        /// <summary>
        /// In Ink mode, pen strokes draw ink on the LCD, so the screen can no longer count as
        /// blank. An override that does not call this base method leaves the flag stale.
        /// </summary>
        protected virtual void PenDownHandler(object sender, System.EventArgs events)
        {
            if (LcdCaptureMode == LcdCaptureMode.Ink) {
                _lcdClear = false;
            }
        }

        /// <summary>
        /// The string size uses the same packing as the LCD size, so the height sits in the high 16
        /// bits.
        /// </summary>
        public short TextHeightOnLCD(string text)
        {
            return (short)(GetLCDStringSize(text) >> 16);
        }

        /// <summary>
        /// The cast to short keeps only the low 16 bits, which hold the width.
        /// </summary>
        public short TextWidthOnLCD(string text)
        {
            return (short)(GetLCDStringSize(text));
        }

        /// <summary>
        /// Routes calls made with the base signature through the Rectangle overload, so those
        /// refreshes also update the blank flag.
        /// </summary>
        public override bool LCDRefresh(short writeMode, short xPos, short yPos, short xSize, short ySize)
        {
            Rectangle win = new Rectangle(xPos, yPos, xSize, ySize);
            return LCDRefresh((WriteMode)writeMode, win);
        }

        /// <summary>
        /// Returns true when the clear is skipped, because nothing needed drawing.
        /// </summary>
        public bool LCDRefresh(WriteMode writeMode, Rectangle win)
        {
            bool ok = true;
            Log.Msg(">>LCDRefresh(Mode={0}  Win={1}", writeMode, win);
            // A Clear refresh clears the region; when the whole screen is already known blank it
            // is skipped, so only a redundant full-screen clear is avoided.
            if (writeMode != WriteMode.Clear || !LcdClear) {
                ok = base.LCDRefresh((short)writeMode, (short)win.X, (short)win.Y, (short)win.Width, (short)win.Height);
            }
            else {
                Log.Msg("Skip Refresh Clear (already cleared)");
            }
            // Any non-Clear refresh draws on the screen, so the blank flag is dropped; a Clear
            // over the full LCD area marks it blank, while a partial Clear leaves the flag as it
            // was.
            if (writeMode != WriteMode.Clear)
            {
                _lcdClear = false;
            }
            else if (win.X == 0 && win.Y == 0 && win.Width == LCDXSize && win.Height == LCDYSize)
            {
                _lcdClear = true;
            }
            Log.Msg("  <<LCDRefresh LcdClear={0}", LcdClear);

            return (ok);
        }

        /// <summary>
        /// Converts the Rectangle to the short left, top, width and height that the control
        /// expects.
        /// </summary>
        public void KeyPadAddHotSpot(short hotSpotId, Coord coord, Rectangle box)
        {
            KeyPadAddHotSpot(hotSpotId, (short)coord, (short)box.Left, (short)box.Top, (short)box.Width, (short)box.Height);
        }

        /// <summary>
        /// Values outside the short range wrap when cast.
        /// </summary>
        public bool LCDSetWindow(Rectangle box)
        {
            return (base.LCDSetWindow((short)box.Left, (short)box.Top, (short)box.Width, (short)box.Height));
        }

        public bool LCDSetWindow(int left, int top, int width, int height)
        {
            return (base.LCDSetWindow((short)left, (short)top, (short)width, (short)height));
        }

        public void SetSigWindow(Coord coord, Rectangle box)
        {
            SetSigWindow((short)coord, (short)box.Left, (short)box.Top, (short)box.Width, (short)box.Height);
        }

        public void SetSigWindow(Coord coord, int left, int top, int width, int height)
        {
            SetSigWindow((short)coord, (short)left, (short)top, (short)width, (short)height);
        }

        /// <summary>
        /// Only Foreground writes reset the blank flag; writes to any other memory destination
        /// leave it as it was.
        /// </summary>
        public bool LCDWriteBitmap(MemDest memDest, WriteMode writeMode, Rectangle win, Bitmap bitmap)
        {
            // GetHbitmap creates a new GDI bitmap, which has to be released with DeleteObject.
            IntPtr hBitmap = bitmap.GetHbitmap();
            bool ok = LCDWriteBitmap((short)memDest, (short)writeMode,
                        (short)win.X, (short)win.Y, (short)win.Width, (short)win.Height, hBitmap.ToInt32());
            // The handle stays the caller's, so it is deleted once the control has drawn it.
            DeleteObject(hBitmap);
            if (memDest == MemDest.Foreground)
            {
                _lcdClear = false;
            }
            return (ok);
        }

        /// <summary>
        /// Releases the GDI handle that GetHbitmap created in LCDWriteBitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Reads the image from disk using the given format; like the other writes, a Foreground
        /// write resets the blank flag.
        /// </summary>
        public bool LCDWriteFile(MemDest memDest, WriteMode writeMode, Rectangle win, ImageFileFormatEnum format, string filePath)
        {
            bool ok = LCDWriteFile((short)memDest, (short)writeMode,
                         (short)win.X, (short)win.Y, (short)win.Width, (short)win.Height, (short)format, filePath);
            if (memDest == MemDest.Foreground)
            {
                _lcdClear = false;
            }
            return (ok);
        }

        /// <summary>
        /// The unused argument is dropped, and the overload below always passes 0 in its place.
        /// </summary>
        public override bool LCDWriteString(short memDest, short writeMode, short xPos, short yPos,
                                       short xSize, short ySize, short unused, string text)
        {
            Rectangle win = new Rectangle(xPos, yPos, xSize, ySize);
            return LCDWriteString((MemDest)memDest, (WriteMode)writeMode, win, text);
        }

        public bool LCDWriteString(MemDest memDest, WriteMode writeMode, Rectangle win, string text)
        {
            Log.Msg(">>LCDWriteString(Dest={0} Mode={1} Win={2} Text='{3}'", memDest, writeMode, win, text);
            bool ok = base.LCDWriteString((short)memDest, (short)writeMode, (short)win.X, (short)win.Y,
                                     (short)win.Width, (short)win.Height, 0, text);
            if (memDest == MemDest.Foreground)
            {
                _lcdClear = false;
            }
            Log.Msg("  <<LCDWriteString LcdClear={0}", LcdClear);
            return (ok);
        }

        /// <summary>
        /// Maps each image format to a file extension, so that saved files get a matching suffix.
        /// </summary>
        public static string ImageFileFormatExt(ImageFileFormatEnum fileFormat)
        {
            switch (fileFormat) {
            case ImageFileFormatEnum.Bmp:
            case ImageFileFormatEnum.UBmp:
            case ImageFileFormatEnum.MBmp:
                return (".bmp");
            case ImageFileFormatEnum.Jpg:
            case ImageFileFormatEnum.Jpg20:
                return (".jpg");
            case ImageFileFormatEnum.Tif:
            case ImageFileFormatEnum.UTif:
                return (".tif");
            case ImageFileFormatEnum.Wmf:
                return (".wmf");
            case ImageFileFormatEnum.Emf:
                return (".emf");
            case ImageFileFormatEnum.Tif1:
            case ImageFileFormatEnum.TifInv1:
            case ImageFileFormatEnum.Tif4:
                return (".tif");
            // Any format not listed above gets the generic extension.
            default:
                return (".img");
           }

        }
    }
}
