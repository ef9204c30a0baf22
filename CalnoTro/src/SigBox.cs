/*
 * Places a signature capture window on a pad's LCD and can draw an "X____" signing line into the
 * pad's background memory. ShowXLine points the LCD and signature windows at the box and turns on
 * ink capture. If the X-line is enabled, it also sets the font, builds the background line once,
 * and redraws that area transparently. ResetAfterDisconnect clears the cached state so the next
 * ShowXLine rebuilds the line.
 */
using System.Drawing;

namespace CalnoTro
{
    public class SigBox
    {
        private readonly AxSigPlusEx _axSigPlusEx;
        private Rectangle _box;
        private readonly bool _xLineEnabled;
        private Rectangle _xLineBoundingRect;
        private readonly short _fontHeight;
        private int _xLineLeftIndent;
        private bool _xLineBackgroundLoaded;

        public SigBox(AxSigPlusEx axSigPlusEx, bool i_XLineEnabled, short i_FontHeight)
        {
            _axSigPlusEx = axSigPlusEx;
            _xLineEnabled = i_XLineEnabled;
            _fontHeight = i_FontHeight;
        }

        public AxSigPlusEx AxSigPlusEx => _axSigPlusEx;

        public short Top
        {
            get => (short)_box.Top;
            set => _box.Y = value;
        }

        public short Left
        {
            get => (short)_box.Left;
            set => _box.X = value;
        }

        public short Width
        {
            get => (short)_box.Width;
            set => _box.Width = value;
        }

        public short Height
        {
            get => (short)_box.Height;
            set => _box.Height = value;
        }

        public Rectangle Box => _box;

        /// <summary>
        /// Set Top, Left, Width and Height before calling, since every window and the X-line
        /// position come from _box.
        /// </summary>
        public void ShowXLine()
        {
            AxSigPlusEx.LCDSetWindow(_box);
            AxSigPlusEx.SetSigWindow(Coord.Lcd, _box);
            AxSigPlusEx.LcdCaptureMode = LcdCaptureMode.Ink;
            if (!_xLineEnabled)
                return;
            AxSigPlusEx.LCDSetFont(_fontHeight, 0, 0, 0, 0, 0, "Arial");
            LoadBackgroundImageCache();
            AxSigPlusEx.LCDRefresh(WriteMode.Transparent, _xLineBoundingRect);
        }

        /// <summary>
        /// Does its work only once per connection, so later calls reuse the line already in
        /// background memory.
        /// </summary>
        internal void LoadBackgroundImageCache()
        {
            if (!_xLineBackgroundLoaded)
            {
                _xLineLeftIndent = _fontHeight / 2;
                _xLineBoundingRect.X = (short)(Left + _xLineLeftIndent);
                int xWidth = AxSigPlusEx.TextWidthOnLCD("X");
                int underscoreWidth = AxSigPlusEx.TextWidthOnLCD("_");
                _xLineBoundingRect.Width = (short)(Width - _xLineLeftIndent - xWidth);
                // The underscore count fills the width left after the indent and the X, for
                // example Width 300, indent 10, X width 12 and underscore width 8 give 278 / 8 =
                // 34 underscores.
                string xLineText = "X" + new string('_', (short)(_xLineBoundingRect.Width / underscoreWidth));
                // Measures the finished text again so the refresh rectangle matches what is
                // actually drawn.
                _xLineBoundingRect.Width = AxSigPlusEx.TextWidthOnLCD(xLineText);
                _xLineBoundingRect.Height = AxSigPlusEx.TextHeightOnLCD(xLineText);
                // Puts the line's baseline near 80% of the box height, for example Top 0, Height
                // 100, text height 20 gives Y = 80 - 17 = 63.
                _xLineBoundingRect.Y = (short)(Top + Height * 8L / 10L - _xLineBoundingRect.Height * 85L / 100L);
                AxSigPlusEx.LCDWriteFile(MemDest.Background, WriteMode.Clear, _xLineBoundingRect, ImageFileFormatEnum.Bmp, "");
                AxSigPlusEx.LCDWriteString(MemDest.Background, WriteMode.Transparent, _xLineBoundingRect, xLineText);
                _xLineBackgroundLoaded = true;
            }
        }

        /// <summary>
        /// Call after the pad reconnects so the next ShowXLine writes the background line again.
        /// </summary>
        public void ResetAfterDisconnect() => _xLineBackgroundLoaded = false;
    }
}
