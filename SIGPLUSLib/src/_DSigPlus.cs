/*
 * Declares the pad control's members as a COM dispatch interface: ComImport with
 * InterfaceIsIDispatch makes every call from managed code go through IDispatch by dispatch id
 * rather than through a vtable. Properties are settings read and written in place; the methods
 * work the LCD screen, key hot spots, captured strokes and points, a bitmap buffer, key and
 * receipt data and device queries. The C# types fix what can cross: most coordinates and sizes are
 * 16-bit short, so nothing beyond 32767 can be passed, and several methods hand data back only
 * through ref string arguments. SigPlusPad implements the interface, and its behaviour is quoted
 * below where it shows how values are used.
 */
using System.Runtime.InteropServices;

namespace SIGPLUSLib
{
    /// <summary>
    /// Dispatch interface of the pad control, the type AxSigPlus holds as ocx and calls every
    /// property and method through. The properties keep the DispIds AxSigPlus gives them;
    /// BackColor and ForeColor cross as unsigned 32-bit OLE colours.
    /// </summary>
    [ComImport]
    [Guid("3C8A6E42-9B0F-4D1E-A7C5-52E4F0B1D967")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType((short)4096)]
    public interface _DSigPlus
    {
        /// <summary>
        /// Short like most settings here, so an enum value must be cast to short before it is
        /// assigned; SigPlusPad keeps what is written and never reads it.
        /// </summary>
        [DispId(1)]
        short ImageFileFormat { get; set; }
        [DispId(2)]
        short ImageXSize { get; set; }
        /// <summary>
        /// SigPlusPad's BitMapBufferWrite sizes its image from ImageXSize and ImageYSize, raising 0
        /// or a negative to 1, and draws strokes with ImagePenWidth, also at least 1.
        /// </summary>
        [DispId(3)]
        short ImageYSize { get; set; }
        [DispId(4)]
        short ImagePenWidth { get; set; }
        /// <summary>
        /// In SigPlusPad the logical size starts at the LCD size and is the divisor of the image
        /// scale: a 320-wide logical tablet drawn into a 640-wide image multiplies every X by 2.
        /// </summary>
        [DispId(5)]
        short TabletLogicalXSize { get; set; }
        [DispId(6)]
        short TabletLogicalYSize { get; set; }
        [DispId(7)]
        short TabletXStart { get; set; }
        [DispId(8)]
        short TabletYStart { get; set; }
        [DispId(9)]
        short TabletXStop { get; set; }
        [DispId(10)]
        short TabletYStop { get; set; }
        [DispId(11)]
        short TabletFilterPoints { get; set; }
        [DispId(12)]
        short TabletTimingAdvance { get; set; }
        /// <summary>
        /// PadDevice's ConnectPad assigns a non-zero alternate port on its wrapper before it opens
        /// the port.
        /// </summary>
        [DispId(13)]
        short TabletComPort { get; set; }
        [DispId(14)]
        short DisplayPenWidth { get; set; }
        [DispId(15)]
        bool TabletLCDMode { get; set; }
        [DispId(16)]
        int TabletBaudRate { get; set; }
        [DispId(17)]
        short SigCompressionMode { get; set; }
        [DispId(18)]
        bool OpaqueMode { get; set; }
        [DispId(19)]
        string TimeStamp { get; set; }
        [DispId(20)]
        string Annotate { get; set; }
        [DispId(21)]
        bool DisplayTimeStamp { get; set; }
        [DispId(22)]
        bool ImageTimeStamp { get; set; }
        [DispId(23)]
        bool DisplayAnnotate { get; set; }
        [DispId(24)]
        bool ImageAnnotate { get; set; }
        [DispId(25)]
        bool SaveSigInfo { get; set; }
        [DispId(26)]
        short DisplayMode { get; set; }
        [DispId(27)]
        short EncryptionMode { get; set; }
        /// <summary>
        /// SigPlusPad opens its port on 1 and closes it on any other value; PadDevice writes 1
        /// before asking TabletConnectQuery and 0 when it disconnects after a successful connect.
        /// </summary>
        [DispId(28)]
        short TabletState { get; set; }
        [DispId(29)]
        short TabletRotation { get; set; }
        [DispId(30)]
        short JustifyX { get; set; }
        [DispId(31)]
        short JustifyY { get; set; }
        /// <summary>
        /// SigPlusPad reads JustifyMode, JustifyX and JustifyY only when drawing the image: mode 5
        /// fits the strokes between margins of JustifyX and JustifyY logical units, scaled to image
        /// pixels, keeping their shape.
        /// </summary>
        [DispId(32)]
        short JustifyMode { get; set; }
        [DispId(33)]
        short ZoomX { get; set; }
        [DispId(34)]
        short ZoomY { get; set; }
        [DispId(35)]
        short ZoomPower { get; set; }
        [DispId(36)]
        short TabletMode { get; set; }
        [DispId(37)]
        int DisplayTimeStampPosX { get; set; }
        [DispId(38)]
        int DisplayTimeStampPosY { get; set; }
        [DispId(39)]
        short DisplayTimeStampSize { get; set; }
        [DispId(40)]
        int ImageTimeStampPosX { get; set; }
        [DispId(41)]
        int ImageTimeStampPosY { get; set; }
        [DispId(42)]
        short ImageTimeStampSize { get; set; }
        [DispId(43)]
        int DisplayAnnotatePosX { get; set; }
        [DispId(44)]
        int DisplayAnnotatePosY { get; set; }
        [DispId(45)]
        short DisplayAnnotateSize { get; set; }
        [DispId(46)]
        int ImageAnnotatePosX { get; set; }
        [DispId(47)]
        int ImageAnnotatePosY { get; set; }
        [DispId(48)]
        short ImageAnnotateSize { get; set; }
        /// <summary>
        /// SigPlusPad's text here is its own stroke list, so a value read from it only goes back
        /// into SigPlusPad.
        /// </summary>
        [DispId(49)]
        string SigString { get; set; }
        /// <summary>
        /// PadDevice assigns the alternate tablet type on its wrapper unless that option is -1.
        /// </summary>
        [DispId(50)]
        short TabletType { get; set; }
        [DispId(51)]
        bool TabletComTest { get; set; }
        [DispId(52)]
        bool TabletInvisible { get; set; }
        [DispId(53)]
        bool TabletClippingMode { get; set; }
        [DispId(54)]
        bool DisplayWindowRes { get; set; }
        [DispId(55)]
        bool DisplayRotate { get; set; }
        [DispId(56)]
        bool DisplayRotateSave { get; set; }
        [DispId(57)]
        string KeyString { get; set; }
        [DispId(58)]
        string AutoKeyData { get; set; }
        [DispId(59)]
        bool AsciiDataMode { get; set; }
        [DispId(60)]
        int LCDCaptureMode { get; set; }
        [DispId(61)]
        int TabletResolution { get; set; }
        [DispId(62)]
        string TabletText { get; set; }
        [DispId(63)]
        string TabletTextFile { get; set; }
        [DispId(64)]
        string TabletGraphic { get; set; }
        [DispId(65)]
        string TabletGraphicFile { get; set; }
        [DispId(66)]
        int TabletTimer { get; set; }
        /// <summary>
        /// -501 and -513 are the standard OLE dispatch ids of the stock BackColor and ForeColor
        /// properties, not ids of this control's own.
        /// </summary>
        [DispId(-501)]
        uint BackColor { get; set; }
        [DispId(-513)]
        uint ForeColor { get; set; }

        void SetLCDType(short newValue);
        void SetSpecialCloseDelay(int newValue);
        void AboutBox();
        /// <summary>
        /// LCDSetWindow, LCDWriteFile, LCDWriteString and LCDRefresh report success as bool;
        /// SigPlusPad returns true from these four whatever the arguments, and false from
        /// LCDWriteBitmap.
        /// </summary>
        bool LCDSetWindow(short xPos, short yPos, short xSize, short ySize);
        bool LCDWriteFile(short dest, short mode, short xPos, short yPos, short xSize, short ySize, short format, string fileName);
        bool LCDWriteString(short dest, short mode, short xPos, short yPos, short xSize, short ySize, short format, string hexString);
        bool LCDWriteBitmap(short dest, short mode, short xPos, short yPos, short xSize, short ySize, int bitmapHandle);
        bool LCDRefresh(short mode, short xPos, short yPos, short xSize, short ySize);
        /// <summary>
        /// SigPlusPad keeps one box per key code, so adding the same code again replaces the box;
        /// KeyPadQueryHotSpot then gives 1 only while the last pen-down point lies inside that
        /// key's box, which includes the PenUp handlers, since the touch is dropped only after they
        /// run.
        /// </summary>
        void KeyPadAddHotSpot(short keyCode, short coordToUse, short xPos, short yPos, short xSize, short ySize);
        short KeyPadQueryHotSpot(short keyCode);
        void KeyPadClearHotSpotList();
        void ClearSigWindow(short inside);
        void SetGreyScaleParams(int velocity0, int velocityRange, int greyOffset, int greyGain);
        void LCDSetFont(int height, int width, int weight, short italic, short underline, short pitchAndFamily, string faceName);
        bool SetBackground(string imageFileName, short fitToWindow);
        void SetEventEnableMask(short eventMask);
        int TabletSerialNumber();
        int TabletModelNumber();
        void SetDynamicPressure(double factor, double finalFactor, double offset);
        void SetPressureMapPoints(short mapPoints);
        void SetPressureMap(short index, short value);
        void InitSigPlus();
        void DisableMessageBoxes(short state);
        short GetEventEnableMask();
        /// <summary>
        /// In SigPlusPad, BitMapBufferWrite renders a whole BMP file, GetBitmapBufferBytes hands it
        /// out, and BitMapBufferClose drops it; BitMapBufferSize and BitMapBufferByte answer 0
        /// there.
        /// </summary>
        void BitMapBufferWrite();
        int BitMapBufferSize();
        short BitMapBufferByte(int byteIndex);
        void BitMapBufferClose();
        /// <summary>
        /// An int carrying two numbers: SigPlusPad puts the width in the low 16 bits and the height
        /// in the high 16, so a 320x240 screen gives 15728960, with width = v &amp; 0xFFFF and
        /// height = v &gt;&gt; 16.
        /// </summary>
        int GetLCDSize();
        /// <summary>
        /// SigPlusPad packs the text height in the high 16 bits and the width in the low 16 bits,
        /// and an empty string measures 0 wide.
        /// </summary>
        int GetLCDStringSize(string str);
        string GetSigPlusVersionString();
        void SetIPAddress(string iPAddress);
        string LCDSendCmdString(string cmdString, short returnCount, int timeOut);
        int GetBadPointCounter();
        void SigSetFont(int height, int width, int weight, short italic, short underline, short pitchAndFamily, string faceName);
        void SigMessage(string message);
        void SetBackgroundHandle(int backgroundHandle, short fitToWindow);
        int GetPointTValue(short strokeIdx, short pointIdx);
        /// <summary>
        /// Returns object because the value crosses as a VARIANT; SigPlusPad's is a byte array, or
        /// null before a write and after a close, so callers must cast and check.
        /// </summary>
        object GetBitmapBufferBytes();
        void SetAntiAliasParameters(short enable, int lineScale, int spotSize);
        void SetEnableColor(short enable);
        /// <summary>
        /// In SigPlusPad, true needs the port open with TabletState 1, the pad plugged in, and no
        /// unplug since the port was last opened.
        /// </summary>
        bool TabletConnectQuery();
        void LCDTiffStart(short size);
        void LCDTiffAdd(short data);
        bool LCDTiffWrite(short dest, short mode, short xPos, short yPos, short xSize, short ySize);
        void KeyPadEnableTapOnly(short enable);
        int GetPointPValue(short strokeIdx, short pointIdx);
        void SetSavePressureData(bool newValue);
        bool GetSavePressureData();
        void SetSaveTimeData(bool newValue);
        bool GetSaveTimeData();
        void SetImageScreenResolution(short newValue);
        short GetImageScreenResolution();
        string LCDSendCommandData(string cmdData, short cmdCount, short returnCount, int timeOut);
        void SetLCDCompression(short lCDCompEnable, short lCDCompFast, short lCDCompSlow);
        void SetLCDPixelDepth(short newPixelDepth);
        void SetLogEnable(bool logEnable);
        void SetLogFilePath(string logFilePath);
        void SetWMFTempPath(string newPath);
        void SetLocalIniFilePath(string newPath);
        void EnableTabletCapture();
        void DisableTabletCapture();
        void SetLCDCompressionParameters(short lCDCompMode, short lCDZCompMode, short lCDCompFast, short lCDCompSlow);
        void LCDCreateImage();
        void LCDWriteStringToImage(int xPos, int yPos, string str);
        bool LCDSendImage(short dest, short mode);
        bool SetTabletPortPath(string newPortPath);
        short SetAntiAliasEnable(short enable);
        short TestFunction(short param);
        void SetMultiUsbEnable(bool enable);
        void SetLCDRetryCount(short retryCount);
        void SetLCDTransferSize(short transferSize);
        void SetLCDTransferDelay(int transferDelay);
        int GetNumberOfHotSpotPoints();
        string GetTabletPortPath();
        bool LCDWriteWindowedBitmap(short dest, short mode, short xPos, short yPos, short xSize, short ySize, int bitmapHandle);
        void SetSerialNumberToUse(int newValue);
        /// <summary>
        /// The setter takes int while this getter gives uint, so C# code comparing the two must
        /// convert one side.
        /// </summary>
        uint GetSerialNumberToUse();
        int GetNumberOfAttachedTablets();
        int GetTabletSerialNumber(int tabletIndex);
        int GetTabletModelNumber(int tabletIndex);
        void SetSigSocketPort(int portNumber);
        void LCDPlayVideo(short videoNumber, short replayMode);
        void LCDStopVideo();
        void SetTranslateBitmapEnable(bool enable);
        bool EnableTabletEncryption();
        void SetTabletEncryptionModes(bool hostMode, bool tabletMode);
        void SetUseSHA2Hash(bool newValue);
        void ClearTablet();
        bool ExportSigFile(string fileName);
        bool ImportSigFile(string fileName);
        /// <summary>
        /// A short count: SigPlusPad sums the points of all strokes and casts, so 40000 points
        /// would read as -25536.
        /// </summary>
        short NumberOfTabletPoints();
        bool WriteImageFile(string fileName);
        short GetNumberOfStrokes();
        short GetNumPointsForStroke(short strokeNumber);
        void HighlightStroke(short strokeNumber);
        void HighlightPoint(short pointNumber);
        void SetDisplayTimeStampData(short x, short y, short size);
        void SetImageTimeStampData(short x, short y, short size);
        void SetDisplayAnnotateData(short x, short y, short size);
        void SetImageAnnotateData(short x, short y, short size);
        void AutoTimeStamp();
        void AddSerialByte(short serialByte);
        short GetPointXValue(short strokeIdx, short pointIdx);
        short GetPointYValue(short strokeIdx, short pointIdx);
        /// <summary>
        /// The key and receipt methods take ref string: data goes in and any result comes back in
        /// the same variable, so the argument must be a variable, not a literal.
        /// </summary>
        void SetKey(ref string keyData);
        void GetKey(ref string keyData);
        void AutoKeyStart();
        void AutoKeyAddData(ref string buffer);
        void AutoKeyFinish();
        int GetKeyReceipt();
        string GetKeyReceiptAscii();
        int GetSigReceipt();
        string GetSigReceiptAscii();
        string GetTrackGemField(short index);
        bool LoadTrackGemSig(string fileName, short index);
        int GetOposTotalPoints();
        int GetOposPointArray(ref string pointArray);
        /// <summary>
        /// Returns void, so signature data can come back only through the ref argument; SigPlusPad
        /// leaves it as passed.
        /// </summary>
        void GetSigData(ref string sigData);
        void SetSigData(ref string sigData);
        void LCDSetTabletMap(short lCDType, short lCDXSize, short lCDYSize, short lCDXStart, short lCDYStart, short lCDXStop, short lCDYStop);
        /// <summary>
        /// SigPlusPad ignores coords and keeps a point in a stroke only if it falls inside this
        /// box; its default box runs from 0 up to 32767 on both axes.
        /// </summary>
        void SetSigWindow(short coords, short xPos, short yPos, short xSize, short ySize);
    }
}
