/*
 * Holds one colour as four bytes and converts it to and from a packed Int32 or a
 * System.Drawing.Color; the Int32 constructor and AsInt32 use the same byte order, so packing then
 * unpacking gives back the same bytes.
 */
using System;
using System.Drawing;

namespace PelviZa
{
#pragma warning disable CA1815
    public struct RGBQUAD
    {
        public byte Blue;
        public byte Green;
        public byte Red;
        public byte Alpha;
        public RGBQUAD(byte i_Red, byte i_Green, byte i_Blue, byte i_Alpha)
        {
            Red = i_Red;
            Green = i_Green;
            Blue = i_Blue;
            Alpha = i_Alpha;
        }
        /// <summary>
        /// Unpacks from the lowest byte up: 0x80402010 gives Red 0x10, Green 0x20, Blue 0x40, Alpha
        /// 0x80.
        /// </summary>
        public RGBQUAD(Int32 i_ColorInt32)
        {
            Red = (byte)((i_ColorInt32 >> 0) & 0x00ff);
            Green = (byte)((i_ColorInt32 >> 8) & 0x00ff);
            Blue = (byte)((i_ColorInt32 >> 16) & 0x00ff);
            Alpha = (byte)((i_ColorInt32 >> 24) & 0x00ff);
        }
        public RGBQUAD(Color i_Color)
        {
            this.Red = i_Color.R;
            this.Green = i_Color.G;
            this.Blue = i_Color.B;
            this.Alpha = i_Color.A;
        }
        /// <summary>
        /// An Alpha above 127 makes the packed value negative.
        /// </summary>
        public Int32 AsInt32 { get { return Red + (Green << 8) + (Blue << 16) + (Alpha << 24); } }
    }
#pragma warning restore CA1815
}
