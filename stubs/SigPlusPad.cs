// Stand-in for the signature pad and its ActiveX control (class id 69a40da3-...), which can't be
// had here. The hosting stand-in (AxHost.cs) creates it for AxSigPlus. Settings, read from the
// environment when it is created:
//   SIGPLUS_LCD       the screen as WIDTHxHEIGHT (default 320x240)
//   SIGPLUS_SCRIPT    a pen script, played on the form's thread once the port is first open and
//                     the file is there:
//                     wait MS | down X Y | move X Y | up | tap N | unplug | plug  (# starts a comment)
//   SIGPLUS_UNPLUGGED 1 starts the pad unplugged, so the port never answers; a pad that was
//                     unplugged while open answers again only once its port is reopened
//   SIGPLUS_TRACE     a file that gets a line for each port change, text, refresh, hot spot and
//                     pen event, so that a run can be checked afterwards
// Coordinates are the screen's, and the logical tablet is the screen's size unless it is set.
// Members whose value the pad itself does not use keep what they are given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SIGPLUSLib
{
    [Guid("69a40da3-4d42-11d0-86b0-0000c025864a")]
    public class SigPlusPad : _DSigPlus
    {
        private readonly List<_DSigPlusEvents> _sinks = new List<_DSigPlusEvents>();
        private readonly List<List<Point>> _strokes = new List<List<Point>>();
        private readonly Dictionary<short, Rectangle> _hotSpots = new Dictionary<short, Rectangle>();
        private readonly string _tracePath = Environment.GetEnvironmentVariable("SIGPLUS_TRACE");
        private readonly string _scriptPath = Environment.GetEnvironmentVariable("SIGPLUS_SCRIPT");
        private readonly Size _lcd;
        private bool _open;
        private bool _plugged = Environment.GetEnvironmentVariable("SIGPLUS_UNPLUGGED") != "1";
        private bool _portLost;
        private Rectangle _sigWindow = new Rectangle(0, 0, short.MaxValue, short.MaxValue);
        private List<Point> _stroke;
        private Point? _touch;
        private Font _font = new Font(FontFamily.GenericSansSerif, 12, GraphicsUnit.Pixel);
        private byte[] _bitmapBuffer;
        private string[] _script;
        private int _scriptLine;
        private Timer _player;

        public SigPlusPad()
        {
            string[] lcd = (Environment.GetEnvironmentVariable("SIGPLUS_LCD") ?? "320x240").Split('x');
            _lcd = new Size(int.Parse(lcd[0]), int.Parse(lcd[1]));
            TabletLogicalXSize = (short)_lcd.Width;
            TabletLogicalYSize = (short)_lcd.Height;
        }

        internal void Advise(_DSigPlusEvents sink) => _sinks.Add(sink);

        internal void Unadvise(_DSigPlusEvents sink)
        {
            _sinks.Remove(sink);
            if (_sinks.Count == 0)
            {
                _player?.Dispose();
                _player = null;
            }
        }

        public short TabletLogicalXSize { get; set; }
        public short TabletLogicalYSize { get; set; }

        public short TabletState
        {
            get => (short)(_open ? 1 : 0);
            set
            {
                if (_open != (value == 1))
                {
                    _open = value == 1;
                    _portLost = false;
                    Trace("port {0} type={1} com={2}", _open ? "open" : "close", TabletType, TabletComPort);
                }
                if (_open && _player == null && _script == null && !string.IsNullOrEmpty(_scriptPath))
                {
                    _player = new Timer { Interval = 1 };
                    _player.Tick += PlayScript;
                    _player.Start();
                }
            }
        }

        /// <summary>
        /// An unplugged pad stays lost after it is plugged again, until the port is reopened.
        /// </summary>
        public bool TabletConnectQuery() => _open && _plugged && !_portLost;

        public int GetLCDSize() => _lcd.Width | _lcd.Height << 16;

        public void LCDSetFont(int height, int width, int weight, short italic, short underline, short pitchAndFamily, string faceName)
        {
            // Only the face name and height are used here; width, weight, italic, underline and
            // pitch are ignored, whereas SigPlus builds the LCD font from all of them.
            _font = new Font(faceName, Math.Max(height, 1), GraphicsUnit.Pixel);
        }

        public int GetLCDStringSize(string str)
        {
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                int width = str.Length == 0 ? 0 : (int)Math.Ceiling(graphics.MeasureString(str, _font, PointF.Empty, StringFormat.GenericTypographic).Width);
                return _font.Height << 16 | width;
            }
        }

        public void KeyPadAddHotSpot(short keyCode, short coordToUse, short xPos, short yPos, short xSize, short ySize)
        {
            // coordToUse is ignored here and the box is always in screen coordinates, whereas
            // SigPlus maps the box by it.
            _hotSpots[keyCode] = new Rectangle(xPos, yPos, xSize, ySize);
            Trace("hotspot add {0} {1}", keyCode, Rect(_hotSpots[keyCode]));
        }

        public void KeyPadClearHotSpotList()
        {
            _hotSpots.Clear();
            Trace("hotspot clear");
        }

        public short KeyPadQueryHotSpot(short keyCode) =>
            (short)(_touch.HasValue && _hotSpots.TryGetValue(keyCode, out Rectangle box) && box.Contains(_touch.Value) ? 1 : 0);

        public bool LCDWriteString(short dest, short mode, short xPos, short yPos, short xSize, short ySize, short format, string hexString)
        {
            // Draws nothing and always returns true, only adding a trace line, whereas SigPlus
            // writes the text to the pad's screen.
            Trace("write dest={0} mode={1} {2} text={3}", dest, mode, Rect(xPos, yPos, xSize, ySize), hexString);
            return true;
        }

        public bool LCDWriteFile(short dest, short mode, short xPos, short yPos, short xSize, short ySize, short format, string fileName)
        {
            // The file is never opened, so even a missing file gives true here, whereas SigPlus
            // reads it and shows it on the pad.
            Trace("writefile dest={0} mode={1} {2} file={3}", dest, mode, Rect(xPos, yPos, xSize, ySize), fileName);
            return true;
        }

        public bool LCDRefresh(short mode, short xPos, short yPos, short xSize, short ySize)
        {
            Trace("refresh mode={0} {1}", mode, Rect(xPos, yPos, xSize, ySize));
            return true;
        }

        public bool LCDSetWindow(short xPos, short yPos, short xSize, short ySize)
        {
            Trace("lcdwindow {0}", Rect(xPos, yPos, xSize, ySize));
            return true;
        }

        public void SetSigWindow(short coords, short xPos, short yPos, short xSize, short ySize)
        {
            _sigWindow = new Rectangle(xPos, yPos, xSize, ySize);
            Trace("sigwindow {0}", Rect(_sigWindow));
        }

        public void ClearSigWindow(short inside) => Trace("clearsigwindow {0}", inside);

        public short NumberOfTabletPoints() => (short)_strokes.Sum(stroke => stroke.Count);

        public void ClearTablet()
        {
            _strokes.Clear();
            _stroke = null;
        }

        /// <summary>
        /// The stand-in's own text form: strokes parted by ';', points "x,y" parted by spaces.
        /// </summary>
        public string SigString
        {
            get => string.Join(";", _strokes.Select(stroke => string.Join(" ", stroke.Select(p => p.X + "," + p.Y))));
            set
            {
                ClearTablet();
                foreach (string stroke in (value ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    _strokes.Add(stroke.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(p => p.Split(',')).Select(xy => new Point(int.Parse(xy[0]), int.Parse(xy[1]))).ToList());
                }
            }
        }

        public void BitMapBufferWrite()
        {
            int width = Math.Max((int)ImageXSize, 1), height = Math.Max((int)ImageYSize, 1);
            float scaleX = (float)width / TabletLogicalXSize, scaleY = (float)height / TabletLogicalYSize, offsetX = 0, offsetY = 0;
            List<Point> points = _strokes.SelectMany(stroke => stroke).ToList();
            if (JustifyMode == 5 && points.Count > 0)
            {
                // Fits the strokes into the image inside the margins, keeping their shape.
                float marginX = JustifyX * scaleX, marginY = JustifyY * scaleY;
                int left = points.Min(p => p.X), top = points.Min(p => p.Y);
                int spanX = Math.Max(points.Max(p => p.X) - left, 1), spanY = Math.Max(points.Max(p => p.Y) - top, 1);
                scaleX = scaleY = Math.Min((width - 2 * marginX) / spanX, (height - 2 * marginY) / spanY);
                offsetX = (width - spanX * scaleX) / 2 - left * scaleX;
                offsetY = (height - spanY * scaleY) / 2 - top * scaleY;
            }
            using (var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (var pen = new Pen(Color.Black, Math.Max((int)ImagePenWidth, 1)) { StartCap = LineCap.Round, EndCap = LineCap.Round })
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                foreach (List<Point> stroke in _strokes)
                {
                    PointF[] line = stroke.Select(p => new PointF(p.X * scaleX + offsetX, p.Y * scaleY + offsetY)).ToArray();
                    if (line.Length == 1)
                    {
                        graphics.FillEllipse(Brushes.Black, line[0].X - pen.Width / 2, line[0].Y - pen.Width / 2, pen.Width, pen.Width);
                    }
                    else
                    {
                        graphics.DrawLines(pen, line);
                    }
                }
                bitmap.Save(stream, ImageFormat.Bmp);
                _bitmapBuffer = stream.ToArray();
            }
        }

        public object GetBitmapBufferBytes() => _bitmapBuffer;

        public void BitMapBufferClose() => _bitmapBuffer = null;

        /// <summary>
        /// A fixed string here, not the version of an installed SigPlus library.
        /// </summary>
        public string GetSigPlusVersionString() => "stand-in 1.0";

        private void PlayScript(object sender, EventArgs e)
        {
            _player.Stop();
            if (_script == null && !File.Exists(_scriptPath))
            {
                _player.Interval = 50;
                _player.Start();
                return;
            }
            _script = _script ?? File.ReadAllLines(_scriptPath);
            while (_scriptLine < _script.Length && _player != null)
            {
                string[] words = _script[_scriptLine++].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                if (words[0] == "wait")
                {
                    _player.Interval = Math.Max(int.Parse(words[1]), 1);
                    _player.Start();
                    return;
                }
                Play(words);
            }
        }

        private void Play(string[] words)
        {
            switch (words[0])
            {
            case "down":
            case "move":
                var point = new Point(int.Parse(words[1]), int.Parse(words[2]));
                Pen(words[0] == "down", point);
                break;
            case "up":
                Pen(false, null);
                break;
            case "tap":
                if (_hotSpots.TryGetValue(short.Parse(words[1]), out Rectangle box))
                {
                    Pen(true, new Point(box.X + box.Width / 2, box.Y + box.Height / 2));
                    Pen(false, null);
                }
                else
                {
                    Trace("tap {0}: no hot spot", words[1]);
                }
                break;
            case "unplug":
            case "plug":
                _plugged = words[0] == "plug";
                _portLost |= _open;
                Trace(words[0]);
                break;
            default:
                throw new InvalidDataException("Unknown pen script line: " + string.Join(" ", words));
            }
        }

        /// <summary>
        /// A pen-down starts a stroke and a touch, a point extends them, a null point lifts the pen.
        /// </summary>
        private void Pen(bool down, Point? point)
        {
            if (!TabletConnectQuery())
            {
                return;
            }
            if (down)
            {
                _stroke = null;
                _touch = point;
                Trace("pen down {0} {1}", point.Value.X, point.Value.Y);
            }
            if (point.HasValue && _touch.HasValue && _sigWindow.Contains(point.Value))
            {
                if (_stroke == null)
                {
                    _stroke = new List<Point>();
                    _strokes.Add(_stroke);
                }
                _stroke.Add(point.Value);
            }
            if (down)
            {
                _sinks.ToList().ForEach(sink => sink.PenDown());
            }
            else if (!point.HasValue && _touch.HasValue)
            {
                Trace("pen up");
                _sinks.ToList().ForEach(sink => sink.PenUp());
                _touch = null;
            }
        }

        private static string Rect(int x, int y, int width, int height) => Rect(new Rectangle(x, y, width, height));

        private static string Rect(Rectangle box) => $"rect={box.X},{box.Y},{box.Width},{box.Height}";

        private void Trace(string format, params object[] args)
        {
            if (!string.IsNullOrEmpty(_tracePath))
            {
                File.AppendAllText(_tracePath, string.Format(format, args) + "\n");
            }
        }

        // Members whose value the pad itself does not use.
        public short ImageFileFormat { get; set; }
        public short ImageXSize { get; set; }
        public short ImageYSize { get; set; }
        public short ImagePenWidth { get; set; }
        public short TabletXStart { get; set; }
        public short TabletYStart { get; set; }
        public short TabletXStop { get; set; }
        public short TabletYStop { get; set; }
        public short TabletFilterPoints { get; set; }
        public short TabletTimingAdvance { get; set; }
        public short TabletComPort { get; set; }
        public short DisplayPenWidth { get; set; }
        public bool TabletLCDMode { get; set; }
        public int TabletBaudRate { get; set; }
        public short SigCompressionMode { get; set; }
        public bool OpaqueMode { get; set; }
        public string TimeStamp { get; set; }
        public string Annotate { get; set; }
        public bool DisplayTimeStamp { get; set; }
        public bool ImageTimeStamp { get; set; }
        public bool DisplayAnnotate { get; set; }
        public bool ImageAnnotate { get; set; }
        public bool SaveSigInfo { get; set; }
        public short DisplayMode { get; set; }
        public short EncryptionMode { get; set; }
        public short TabletRotation { get; set; }
        public short JustifyX { get; set; }
        public short JustifyY { get; set; }
        public short JustifyMode { get; set; }
        public short ZoomX { get; set; }
        public short ZoomY { get; set; }
        public short ZoomPower { get; set; }
        public short TabletMode { get; set; }
        public int DisplayTimeStampPosX { get; set; }
        public int DisplayTimeStampPosY { get; set; }
        public short DisplayTimeStampSize { get; set; }
        public int ImageTimeStampPosX { get; set; }
        public int ImageTimeStampPosY { get; set; }
        public short ImageTimeStampSize { get; set; }
        public int DisplayAnnotatePosX { get; set; }
        public int DisplayAnnotatePosY { get; set; }
        public short DisplayAnnotateSize { get; set; }
        public int ImageAnnotatePosX { get; set; }
        public int ImageAnnotatePosY { get; set; }
        public short ImageAnnotateSize { get; set; }
        public short TabletType { get; set; }
        public bool TabletComTest { get; set; }
        public bool TabletInvisible { get; set; }
        public bool TabletClippingMode { get; set; }
        public bool DisplayWindowRes { get; set; }
        public bool DisplayRotate { get; set; }
        public bool DisplayRotateSave { get; set; }
        public string KeyString { get; set; }
        public string AutoKeyData { get; set; }
        public bool AsciiDataMode { get; set; }
        public int LCDCaptureMode { get; set; }
        public int TabletResolution { get; set; }
        public string TabletText { get; set; }
        public string TabletTextFile { get; set; }
        public string TabletGraphic { get; set; }
        public string TabletGraphicFile { get; set; }
        public int TabletTimer { get; set; }
        public uint BackColor { get; set; }
        public uint ForeColor { get; set; }
        public void SetLCDType(short newValue) { }
        public void SetSpecialCloseDelay(int newValue) { }
        /// <summary>
        /// Shows no dialog here, unlike the control's about box.
        /// </summary>
        public void AboutBox() { }
        /// <summary>
        /// Always 0 here, even after BitMapBufferWrite, whereas SigPlus gives the buffer's byte
        /// count; the bytes are reachable here only through GetBitmapBufferBytes.
        /// </summary>
        public int BitMapBufferSize() => default;
        public short BitMapBufferByte(int byteIndex) => default;
        public bool LCDWriteBitmap(short dest, short mode, short xPos, short yPos, short xSize, short ySize, int bitmapHandle) => default;
        public void SetGreyScaleParams(int velocity0, int velocityRange, int greyOffset, int greyGain) { }
        public bool SetBackground(string imageFileName, short fitToWindow) => default;
        public void SetEventEnableMask(short eventMask) { }
        /// <summary>
        /// Both serial and model number are 0 here, not the connected tablet's.
        /// </summary>
        public int TabletSerialNumber() => default;
        public int TabletModelNumber() => default;
        public void SetDynamicPressure(double factor, double finalFactor, double offset) { }
        public void SetPressureMapPoints(short mapPoints) { }
        public void SetPressureMap(short index, short value) { }
        public void InitSigPlus() { }
        public void DisableMessageBoxes(short state) { }
        public short GetEventEnableMask() => default;
        public void SetIPAddress(string iPAddress) { }
        public string LCDSendCmdString(string cmdString, short returnCount, int timeOut) => default;
        public int GetBadPointCounter() => default;
        public void SigSetFont(int height, int width, int weight, short italic, short underline, short pitchAndFamily, string faceName) { }
        public void SigMessage(string message) { }
        public void SetBackgroundHandle(int backgroundHandle, short fitToWindow) { }
        public int GetPointTValue(short strokeIdx, short pointIdx) => default;
        public void SetAntiAliasParameters(short enable, int lineScale, int spotSize) { }
        public void SetEnableColor(short enable) { }
        public void LCDTiffStart(short size) { }
        public void LCDTiffAdd(short data) { }
        public bool LCDTiffWrite(short dest, short mode, short xPos, short yPos, short xSize, short ySize) => default;
        public void KeyPadEnableTapOnly(short enable) { }
        public int GetPointPValue(short strokeIdx, short pointIdx) => default;
        public void SetSavePressureData(bool newValue) { }
        public bool GetSavePressureData() => default;
        public void SetSaveTimeData(bool newValue) { }
        public bool GetSaveTimeData() => default;
        public void SetImageScreenResolution(short newValue) { }
        public short GetImageScreenResolution() => default;
        public string LCDSendCommandData(string cmdData, short cmdCount, short returnCount, int timeOut) => default;
        public void SetLCDCompression(short lCDCompEnable, short lCDCompFast, short lCDCompSlow) { }
        public void SetLCDPixelDepth(short newPixelDepth) { }
        public void SetLogEnable(bool logEnable) { }
        public void SetLogFilePath(string logFilePath) { }
        public void SetWMFTempPath(string newPath) { }
        public void SetLocalIniFilePath(string newPath) { }
        public void EnableTabletCapture() { }
        public void DisableTabletCapture() { }
        public void SetLCDCompressionParameters(short lCDCompMode, short lCDZCompMode, short lCDCompFast, short lCDCompSlow) { }
        public void LCDCreateImage() { }
        public void LCDWriteStringToImage(int xPos, int yPos, string str) { }
        public bool LCDSendImage(short dest, short mode) => default;
        public bool SetTabletPortPath(string newPortPath) => default;
        public short SetAntiAliasEnable(short enable) => default;
        public short TestFunction(short param) => default;
        public void SetMultiUsbEnable(bool enable) { }
        public void SetLCDRetryCount(short retryCount) { }
        public void SetLCDTransferSize(short transferSize) { }
        public void SetLCDTransferDelay(int transferDelay) { }
        public int GetNumberOfHotSpotPoints() => default;
        public string GetTabletPortPath() => default;
        public bool LCDWriteWindowedBitmap(short dest, short mode, short xPos, short yPos, short xSize, short ySize, int bitmapHandle) => default;
        public void SetSerialNumberToUse(int newValue) { }
        public uint GetSerialNumberToUse() => default;
        public int GetNumberOfAttachedTablets() => default;
        public int GetTabletSerialNumber(int tabletIndex) => default;
        public int GetTabletModelNumber(int tabletIndex) => default;
        public void SetSigSocketPort(int portNumber) { }
        public void LCDPlayVideo(short videoNumber, short replayMode) { }
        public void LCDStopVideo() { }
        public void SetTranslateBitmapEnable(bool enable) { }
        public bool EnableTabletEncryption() => default;
        public void SetTabletEncryptionModes(bool hostMode, bool tabletMode) { }
        public void SetUseSHA2Hash(bool newValue) { }
        /// <summary>
        /// Export, import and image-file writing do nothing here and return false, whereas SigPlus
        /// writes or reads the named file.
        /// </summary>
        public bool ExportSigFile(string fileName) => default;
        public bool ImportSigFile(string fileName) => default;
        public bool WriteImageFile(string fileName) => default;
        /// <summary>
        /// Stroke and point counts read 0 here even while strokes are held, whereas SigPlus counts
        /// the captured ink; only NumberOfTabletPoints counts them here.
        /// </summary>
        public short GetNumberOfStrokes() => default;
        public short GetNumPointsForStroke(short strokeNumber) => default;
        public void HighlightStroke(short strokeNumber) { }
        public void HighlightPoint(short pointNumber) { }
        public void SetDisplayTimeStampData(short x, short y, short size) { }
        public void SetImageTimeStampData(short x, short y, short size) { }
        public void SetDisplayAnnotateData(short x, short y, short size) { }
        public void SetImageAnnotateData(short x, short y, short size) { }
        public void AutoTimeStamp() { }
        public void AddSerialByte(short serialByte) { }
        /// <summary>
        /// Point coordinates read 0 here, whereas SigPlus returns the captured point's X and Y.
        /// </summary>
        public short GetPointXValue(short strokeIdx, short pointIdx) => default;
        public short GetPointYValue(short strokeIdx, short pointIdx) => default;
        public void SetKey(ref string keyData) { }
        public void GetKey(ref string keyData) { }
        public void AutoKeyStart() { }
        public void AutoKeyAddData(ref string buffer) { }
        public void AutoKeyFinish() { }
        public int GetKeyReceipt() => default;
        public string GetKeyReceiptAscii() => default;
        public int GetSigReceipt() => default;
        public string GetSigReceiptAscii() => default;
        public string GetTrackGemField(short index) => default;
        public bool LoadTrackGemSig(string fileName, short index) => default;
        public int GetOposTotalPoints() => default;
        public int GetOposPointArray(ref string pointArray) => default;
        public void GetSigData(ref string sigData) { }
        public void SetSigData(ref string sigData) { }
        public void LCDSetTabletMap(short lCDType, short lCDXSize, short lCDYSize, short lCDXStart, short lCDYStart, short lCDXStop, short lCDYStop) { }
    }
}
