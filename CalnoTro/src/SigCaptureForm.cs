/*
 * Hosts a signature pad in a Windows form: one AxSigPlusEx control captures pen input, and a
 * hidden second one renders images on request. Pen-down and pen-up events from the pad drive a
 * timer that pushes new points to PadDevice. On pen-up, any LCD button the pen hit is routed to
 * the same handlers as the on-form buttons. An annotation is word-wrapped into LCD lines and split
 * into pages when it doesn't fit beside the signature box; signing is disabled on text pages.
 * SetButtonStates recomputes button visibility after actions, and the window's position and size
 * persist in the registry.
 */
using Epic.ESignature.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using PelviZa;
using Microsoft.VisualBasic;

namespace CalnoTro
{
    using Log = PelviZa.Log;

    /// <summary>
    /// The owner passes in a PadDevice and a Fingerprint, and hears back through PadDevice calls
    /// and the four Clicked events. It collects the result with GetImage and GetSigData.
    /// </summary>
    internal class SigCaptureForm : Form
    {
        /// <summary>
        /// Wrapped annotation text, one entry per LCD line, filled by SplitTextIntoLinesOnLcd.
        /// AnnotationLineCount is kept equal to its count.
        /// </summary>
        private readonly List<string> _annotationLines = new List<string>();
        /// <summary>
        /// Runs only while the pen is down: OnPenDown enables it and OnPenUp disables it, so new
        /// points wait at most one interval before being sent.
        /// </summary>
        private readonly Timer _newSigDataTimer = new Timer();
        public readonly PadDevice PadDevice;
        public readonly Fingerprint Fingerprint;
        private string _titleText;
        /// <summary>
        /// Lower bounds, in pixels, that OnResize forces on the form, and the smallest point size
        /// ScaleFontSize returns.
        /// </summary>
        private const short MIN_WIN_HEIGHT = 250;
        private const short MIN_WIN_WIDTH = 300;
        private const short MIN_WIN_FONT = 5;
        public const Int32 MF_BYPOSITION = 0x400;
        public const Int32 MF_REMOVE = 0x1000;
        /// <summary>
        /// Win32 values passed to SetWindowPos by SetTopmost.
        /// </summary>
        public const int HWND_TOPMOST = -1;
        public const int HWND_NOTOPMOST = -2;
        public const int SWP_NOSIZE = 0x1;
        public const int SWP_NOMOVE = 0x2;
        public const int SWP_NOACTIVATE = 0x10;
        public const int SWP_SHOWWINDOW = 0x0040;
        /// <summary>
        /// The Top the window had before SetOffScreen moved it away. It is meaningful only while
        /// _isOffScreen is true, and it is used instead of Top when saving geometry or centering
        /// the fingerprint window.
        /// </summary>
        private int _savedTop;
        private bool _isOffScreen;
        /// <summary>
        /// Set at the end of OnLoad. Until then, OnResize, OnMove and OnFormClosing don't write
        /// geometry to the registry, so size changes during construction can't overwrite the saved
        /// values.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Load-time bounds captured by SaveOrigCtrlsLocation. ResizeControls always scales from
        /// these rather than from current sizes, so rounding doesn't accumulate over repeated
        /// resizes.
        /// </summary>
        private CtrlSizes[] OrigCtrlSizesList;
        /// <summary>
        /// Snapshot of one control's load-time bounds and, for buttons, its font size (0 for other
        /// controls).
        /// </summary>
        private struct CtrlSizes
        {
            public Control Control;
            public String Name;
            public int Left;
            public int Top;
            public int Width;
            public int Height;
            public float FontSize;
            /// <summary>
            /// Read from the live control on each access, so it gives the runtime type name, such
            /// as Button or PictureBox.
            /// </summary>
            public string TName => Control.GetType().Name;
        }
        /// <summary>
        /// Form size at load. Both stay zero until SaveOrigCtrlsLocation runs, and OnResize checks
        /// for that before scaling.
        /// </summary>
        private float _origHeight;
        private float _origWidth;
        /// <summary>
        /// Ratios of the current form size to the original, set by ResizeControls and reused by
        /// ScaleFontSize for button fonts.
        /// </summary>
        private double _heightScale;
        private double _widthScale;
        public Timer CheckConnectTimer { get; private set; } = new Timer();
        internal bool HideFormOnStartup { get; set; } = true;
        private int _annotationFontHeight;
        internal int AnnotationFontHeight
        {
            get { return _annotationFontHeight; }
            set { _annotationFontHeight = value; }
        }
        /// <summary>
        /// Pad-screen counterparts of the form buttons. The constructor creates each one disabled
        /// when its option is off or the pad has no LCD; InitLcdButtonDims gives them their
        /// positions.
        /// </summary>
        private LcdButton _previousLcdButton;
        private LcdButton _nextLcdButton;
        private LcdButton _clearLcdButton;
        private LcdButton _acceptLcdButton;
        private LcdButton _leftArrowLcdButton;
        private LcdButton _rightArrowLcdButton;
        private LcdButton _fingerprintLcdButton;
        /// <summary>
        /// Signature area on the LCD. Its Box also seeds the two annotation text rectangles below.
        /// </summary>
        private readonly SigBox _sigBox;
        /// <summary>
        /// Text areas for annotations. The multi-page one starts at the LCD's left edge; the
        /// single-page one matches the signature box. Both stay empty rectangles until
        /// InitLcdButtonDims runs.
        /// </summary>
        private Rectangle _multiPageTextBox = new Rectangle();
        private Rectangle _singlePageTextBox = new Rectangle();

        /// <summary>
        /// Hotspot ids passed to LcdButton.Init, one for each LCD button.
        /// </summary>
        internal enum HotSpotId
        {
            Clear = 0,
            Accept = 1,
            LeftArrow = 2,
            RightArrow = 3,
            Next = 4,
            Previous = 5,
            Fingerprint = 6
        }

        /// <summary>
        /// Bit flags that let LcdButtonShow and LcdButtonHide act on several LCD buttons in one
        /// call; for example, Clear | Accept is 0x03.
        /// </summary>
        [Flags]
        internal enum ButtonSet
        {
            None = 0,
            Clear = 0x01,
            Accept = 0x02,
            LeftArrow = 0x04,
            RightArrow = 0x08,
            Previous = 0x10,
            Next = 0x20,
            Fingerprint = 0x40
        }

        /// <summary>
        /// The owner can set this, but SetButtonStates and FingerprintClear overwrite it with their
        /// own rules.
        /// </summary>
        internal bool FingerprintButtonEnable
        {
            get { return _fingerprintFormButton.Enabled; }
            set { _fingerprintFormButton.Enabled = value; }
        }

        /// <summary>
        /// The pad reports a packed LCD size of zero when it has no screen.
        /// </summary>
        internal bool HasLcd
        {
            get { return AxSigPlusEx.GetLCDSize() != 0; }
        }

        public short LcdXSize
        {
            // GetLCDSize packs the width into the low 16 bits and the height into the high 16
            // bits. For a packed value of 0x00400140, the width is 0x140 = 320 and the height is
            // 0x40 = 64.
            get { return (short)(AxSigPlusEx.GetLCDSize() & 0xFFFF); }
        }

        public short LcdYSize
        {
            get { return (short)(AxSigPlusEx.GetLCDSize() >> 16); }
        }

        public bool PenIsDown
        {
            get { return Globals.PenIsDown; }
        }

        /// <summary>
        /// Hidden second control. GetImage loads a copy of the signature into it for rendering, so
        /// the capture control's own image settings stay untouched.
        /// </summary>
        public AxSigPlusEx SigPlus2
        {
            get { return _zoomSigPlus2; }
        }

        /// <summary>
        /// Creates both controls, wires form, pad and LCD-button events, and hands the capture
        /// control back through axSigPlusEx. LCD buttons get their disabled flag here, but their
        /// positions only in InitLcdButtonDims.
        /// </summary>
        public SigCaptureForm(PadDevice padDevice, Fingerprint fingerprint, out AxSigPlusEx axSigPlusEx)
        {
            PadDevice = padDevice;
            Fingerprint = fingerprint;
            // Supplies the saved OcxState for both controls below.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SigCaptureForm));

            InitializeComponent();

            // 
            // _axSigPlusEx
            // 
            _axSigPlusEx.CreateControl();
            _axSigPlusEx.Enabled = true;
            _axSigPlusEx.ImageFileFormatEnum = ImageFileFormatEnum.Bmp;
            _axSigPlusEx.LcdCaptureMode = LcdCaptureMode.Autoerase;
            _axSigPlusEx.Location = new Point(0, 0);
            _axSigPlusEx.Name = "_axSigPlusEx";
            _axSigPlusEx.OcxState = (AxHost.State)resources.GetObject("_axSigPlusEx.OcxState");
            _axSigPlusEx.Size = new Size(549, 210);
            _axSigPlusEx.TabIndex = 10;
            // 
            // _zoomSigPlus2
            // 
            _zoomSigPlus2.CreateControl();
            _zoomSigPlus2.ImageFileFormatEnum = _axSigPlusEx.ImageFileFormatEnum;
            _zoomSigPlus2.LcdCaptureMode = LcdCaptureMode.Autoerase;
            _zoomSigPlus2.Location = new Point(180, 240);
            _zoomSigPlus2.Margin = new Padding(2, 2, 2, 2);
            _zoomSigPlus2.Name = "_zoomSigPlus2";
            _zoomSigPlus2.OcxState = (AxHost.State)resources.GetObject("_zoomSigPlus2.OcxState");
            _zoomSigPlus2.Size = new Size(35, 22);
            _zoomSigPlus2.TabIndex = 12;
            _zoomSigPlus2.TabletTypeEnum = _axSigPlusEx.TabletTypeEnum;
            _zoomSigPlus2.TabStop = false;
            // Kept hidden; it exists only to render images for GetImage.
            _zoomSigPlus2.Visible = false;


            // Signature-line height is 8% of the LCD height, clamped to 12..28 pixels: a 64-pixel
            // LCD gives 5, raised to 12; 240 gives 19; 480 gives 38, cut to 28. LcdYSize queries
            // the control, so this follows CreateControl.
            int height = Math.Min(Math.Max(LcdYSize * 8 / 100, 12), 28);
            _sigBox = new SigBox(AxSigPlusEx, Option.LcdSigLine, (short)height);


            AxSigPlusEx.ImageFileFormatEnum = ImageFileFormatEnum.Bmp;
            AxSigPlusEx.LcdCaptureMode = LcdCaptureMode.Autoerase;

            Activated += OnActivated;
            Load += OnLoad;
            _closeFormButton.Click += OnCloseButtonClick;
            _previousFormButton.Click += OnPreviousButtonClick;
            _acceptFormButton.Click += OnAcceptButtonClick;
            _clearFormButton.Click += OnClearButtonClick;
            _nextFormButton.Click += OnNextButtonClick;
            _fingerprintFormButton.Click += OnFingerprintFormButtonClick;
            // Pen events drive both the sending of signature data and LCD button presses.
            // LcdButton can also raise a simulated pen-up, which takes the same path.
            AxSigPlusEx.PenDown += OnPenDown;
            AxSigPlusEx.PenUp += OnPenUp;
            LcdButton.SimulatePenUpEvent += OnPenUp;

            _zoomSigPlus2.JustifyMode = 5;
            _zoomSigPlus2.ImageFileFormatEnum = ImageFileFormatEnum.Bmp;
            axSigPlusEx = AxSigPlusEx;

            // Each tick calls OnNewSigDataTimerTick, which sends only when the point count has
            // changed.
            _newSigDataTimer.Interval = 333; //1/3 second
            _newSigDataTimer.Tick += OnNewSigDataTimerTick;

            // The connection timer is configured but not started here. Its ticks call
            // ReopenPortIfNeeded unless a check or a connect is already under way.
            CheckConnectTimer.Interval = 5000; //5 seconds
            CheckConnectTimer.Tick += OnCheckConnectTimerTick;

            // A true argument creates the button disabled. Prev/Next, Clear and OK each follow
            // their own option, the arrows depend only on the LCD, and the fingerprint button also
            // needs a connected reader.
            _previousLcdButton = new LcdButton(!Option.LcdPreviousNext || !HasLcd);
            _nextLcdButton = new LcdButton(!Option.LcdPreviousNext || !HasLcd);
            _clearLcdButton = new LcdButton(!Option.LcdClear || !HasLcd);
            _acceptLcdButton = new LcdButton(!Option.LcdOk || !HasLcd);
            _leftArrowLcdButton = new LcdButton(!HasLcd);
            _rightArrowLcdButton = new LcdButton(!HasLcd);
            _fingerprintLcdButton = new LcdButton(!Option.Fingerprint || !HasLcd || !Fingerprint.ReaderIsConnected);
            if (_fingerprintLcdButton.Disabled)
            {
                Log.Msg("Option.Fingerprint={0} HasLcd={1} ReaderIsConnected={2}", Option.Fingerprint, HasLcd, Fingerprint.ReaderIsConnected);
            }
            // Starts enabled only for an active, connected pad. SetButtonStates later recomputes
            // it.
            _fingerprintFormButton.Enabled = PadDevice.Active & (PadDevice.ConnectionState == ConnectionState.Connected);
        }

        /// <summary>
        /// The capture control; the constructor hands this same object back to its caller.
        /// </summary>
        internal AxSigPlusEx AxSigPlusEx
        {
            get { return _axSigPlusEx; }
        }

        private short AnnotationLineCount { get; set; }

        private int AnnotationLineHeight { get; set; }

        /// <summary>
        /// Paging state, set by the Annotation setter. Pages 0 to NumAnnotationPages-1 show text,
        /// and page NumAnnotationPages is the signing page (see OnSigningPage). The LCD arrows
        /// handled in OnPenUp move AnnotationPageNum between them.
        /// </summary>
        private bool MultiPageAnnotation { get; set; }

        private short AnnotationPageNum { get; set; }

        private short AnnotationLinesPerPage { get; set; }

        private short NumAnnotationPages { get; set; }

        /// <summary>
        /// All four are raised with this form as sender, synchronously: before SetButtonStates in
        /// the Accept path and after it in Previous/Next.
        /// </summary>
        public event EventHandler AcceptClicked;

        public event EventHandler ClearClicked;

        public event EventHandler NextClicked;

        public event EventHandler PreviousClicked;

        /// <summary>
        /// Raises NextClicked only when a handler is attached; the Previous and Accept raisers
        /// below follow the same pattern.
        /// </summary>
        protected virtual void OnNextClicked()
        {
            if (NextClicked != null)
            {
                NextClicked(this, EventArgs.Empty);
            }
        }

        protected virtual void OnPreviousClicked()
        {
            if (PreviousClicked != null)
            {
                PreviousClicked(this, EventArgs.Empty);
            }
        }

        protected virtual void OnAcceptClicked()
        {
            if (AcceptClicked != null)
            {
                AcceptClicked(this, EventArgs.Empty);
            }
        }

        internal void OnClearButtonClick(object sender, EventArgs e)
        {
            // With nothing captured, a click does nothing: no events are raised and the pad is not
            // reactivated. A failed or canceled fingerprint capture (sender is the form itself)
            // still takes the whole path, which turns signing back on.
            if (!HasSignatureOrFingerprint && sender != this)
            {
                return;
            }
            // The fingerprint is cleared before the tablet, so the capture control is visible
            // again and HasSignatureOrFingerprint is false by the time SetButtonStates runs at the
            // end.
            FingerprintClear();
            ClearTablet();
            AxSigPlusEx.KeyString = "0000000000000000";
            AxSigPlusEx.EncryptionMode = 0;
            // The pad is reactivated only when it has an LCD and its tablet state is 1, the same
            // condition OnFormClosing tests before touching the pad.
            if (HasLcd && (AxSigPlusEx.TabletState == 1))
            {
                PadDevice.ActivatePad();
            }
            if (ClearClicked != null)
            {
                ClearClicked(this, EventArgs.Empty);
            }
            SetButtonStates();
        }

        /// <summary>
        /// The X button reports a user cancel to PadDevice first, then deactivates the pad.
        /// </summary>
        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            PadDevice.SendUserAction(UserAction.UserCanceled);
            PadDevice.DeactivatePad(true);
        }

        /// <summary>
        /// Makes the capture control visible again in case a fingerprint image was covering it,
        /// recomputes the buttons, then raises PreviousClicked. OnPenUp calls this with null
        /// arguments for the LCD Prev button.
        /// </summary>
        internal void OnPreviousButtonClick(object sender, EventArgs e)
        {
            AxSigPlusEx.Visible = true;
            SetButtonStates();
            OnPreviousClicked();
        }

        internal void OnNextButtonClick(object sender, EventArgs e)
        {
            AxSigPlusEx.Visible = true;
            SetButtonStates();
            OnNextClicked();
        }

        /// <summary>
        /// AcceptClicked is raised first, so the button states are computed from PadDevice after
        /// the handlers have run.
        /// </summary>
        internal void OnAcceptButtonClick(object sender, EventArgs e)
        {
            OnAcceptClicked();
            SetButtonStates();
        }

        /// <summary>
        /// With HideCapWin set, every activation shows the form and moves it off screen.
        /// SetOffScreen returns at once if the form is already off screen.
        /// </summary>
        private void OnActivated(object sender, EventArgs eventArgs)
        {
            if (Option.HideCapWin)
            {
                Show();
                SetOffScreen();
            }
            _fingerprintFormButton.Visible = Fingerprint.ReaderIsConnected;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            Double sigCapWinTop = 0;
            Double sigCapWinLeft = 0;
            Double sigCapWinWidth = 0;
            Double sigCapWinHeight = 0;
            Double screenWidth = Screen.PrimaryScreen.Bounds.Width;
            Double screenHeight = Screen.PrimaryScreen.Bounds.Height;

            Log.Msg(">OnLoad");
            // This must run while the controls still have their designer bounds. Applying the
            // saved size below triggers OnResize, which scales from these recorded values.
            SaveOrigCtrlsLocation();
            Globals.PenIsDown = false;

            // _titleText is null at this point, so it adds nothing. The title becomes the existing
            // Text plus this assembly's version and the control's version string, and the full
            // result is kept in _titleText.
            _titleText = " V" + Assembly.GetExecutingAssembly().GetName().Version + _titleText + " SigPlus V";
            _titleText += AxSigPlusEx.GetSigPlusVersionString();
            Text = Text + _titleText;
            _titleText = Text; //capture title
            Log.Msg(">OnLoad {0}", _titleText);
            RegistryVars.RegKey = PadDevice.PropRegKeyCurrentUser;
            sigCapWinTop = RegistryVars.UpdateRegistryDouble("CapWinTop", sigCapWinTop);
            sigCapWinLeft = RegistryVars.UpdateRegistryDouble("CapWinLeft", sigCapWinLeft);
            sigCapWinWidth = RegistryVars.UpdateRegistryDouble("CapWinWidth", sigCapWinWidth);
            sigCapWinHeight = RegistryVars.UpdateRegistryDouble("CapWinHeight", sigCapWinHeight);

            // A zero in any of the four stored values centers the form on the primary screen at
            // its designer size.
            if (sigCapWinTop == 0 || sigCapWinLeft == 0 || sigCapWinWidth == 0 || sigCapWinHeight == 0)
            {
                Top = (short)((screenHeight - Height) / 2);
                Left = (short)((screenWidth - Width) / 2);
            }
            else
            {
                //ensure onscreen
                sigCapWinLeft = Math.Max(0, Math.Min(sigCapWinLeft, screenWidth - sigCapWinWidth));
                // The same clamp as for Left, applied to Top: on a 1080-high screen, Top 900 with
                // Height 400 gives min(900, 680) = 680, then max(0, 680) = 680.
                sigCapWinTop = Math.Max(0, Math.Min(sigCapWinTop, screenHeight - sigCapWinHeight));
                Left = (short)sigCapWinLeft;
                Top = (short)sigCapWinTop;
                Width = (short)sigCapWinWidth;
                Height = (short)sigCapWinHeight;
            }

            // Writes back the geometry actually applied, so a clamped or centered position
            // replaces the stored one.
            SavePosAndSizeInRegistry();

            _isLoaded = true;
            _isOffScreen = false;
            _savedTop = 0;
            if (Option.HideCapWin)
            {
                Show();
                SetOffScreen();
            }
            AxSigPlusEx.SaveSigInfo = false;
            AxSigPlusEx.DisplayTimeStamp = false;
            AxSigPlusEx.ImageTimeStamp = false;
            Log.Msg("  <OnLoad");
        }

        /// <summary>
        /// Runs for every size change, including the ones made here: assigning Height or Width
        /// re-enters this method, and the clamps then leave the size unchanged, which ends the
        /// recursion. Scaling is skipped while minimized or maximized, and until OnLoad has
        /// recorded the original size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                if (_origHeight != 0 && _origWidth != 0)
                {
                    if (Height < MIN_WIN_HEIGHT)
                    {
                        Height = MIN_WIN_HEIGHT;
                    }
                    if (Width < MIN_WIN_WIDTH)
                    {
                        Width = MIN_WIN_WIDTH;
                    }
                    // The screen clamps are checked after the minimums, so on a screen smaller
                    // than 300x250 the form ends up at screen size.
                    if (Width > Screen.PrimaryScreen.Bounds.Width)
                    {
                        Width = Screen.PrimaryScreen.Bounds.Width;
                    }
                    if (Height > Screen.PrimaryScreen.Bounds.Height)
                    {
                        Height = Screen.PrimaryScreen.Bounds.Height;
                    }
                    base.OnResize(e);
                    ResizeControls(this);
                }
            }
            if (_isLoaded)
            {
                SavePosAndSizeInRegistry();
            }
        }

        /// <summary>
        /// Persists the position on every move after load, including the jump made by SetOffScreen.
        /// In that case SavePosAndSizeInRegistry writes _savedTop instead of the off-screen Top.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (_isLoaded)
            {
                SavePosAndSizeInRegistry();
            }
        }

        /// <summary>
        /// Occurs before the form is closed.
        /// </summary>
        /// <param name="e">A <see cref="FormClosingEventArgs"/> that contains the event data.</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (AxSigPlusEx != null)
            {
                // The LCD is blanked only if the pad has a screen, the tablet is on and the pad
                // still answers TabletConnectQuery. Autoerase mode is restored before clearing.
                if (HasLcd && AxSigPlusEx.TabletState == 1)
                {
                    if (AxSigPlusEx.TabletConnectQuery())
                    {
                        AxSigPlusEx.LcdCaptureMode = LcdCaptureMode.Autoerase;
                        ClearLcd();
                    }
                }
            }

            // Only a user close disconnects the pad here; other close reasons skip the disconnect.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                //user clicked X
                Log.Msg("Calling DisconnectPad from OnFormClosing {0}", PadDevice.ConnectStr);
                PadDevice.DisconnectPad(true);
            }
            if (_isLoaded)
            {
                SavePosAndSizeInRegistry();
            }
        }

        private void OnFingerprintFormButtonClick(object sender, EventArgs e)
        {
            // Pen capture on the pad is turned off before the fingerprint capture starts. The
            // capture window is centered over the form's real rectangle, using _savedTop while the
            // form is off screen.
            DisableSigning();
            Activate();
            var formRectangle = new Rectangle(Left, _isOffScreen ? _savedTop : Top, Width, Height);
            Fingerprint.CenterCaptureWindowAt(formRectangle);
            // On success, the image is shown and sent through SendSignature. On failure, this form
            // is passed as sender, so OnClearButtonClick runs its full path.
            if (Fingerprint.Capture())
            {
                FingerprintDisplay();
                SetButtonStates();
                PadDevice.SendSignature();
            }
            else
            {
                OnClearButtonClick(this, EventArgs.Empty);
            }
        }

        protected void OnPenDown(object sender, EventArgs e)
        {
            // Globals.PenIsDown makes pen-down and pen-up alternate: a repeated pen-down only
            // re-applies the event mask. The first pen-down starts the send timer and, in Ink mode
            // (the mode ShowButtons and DisplayTextOnLCD set), lets each LCD button record whether
            // the pen landed on it. OnPenUp acts on those flags.
            if (Globals.PenIsDown)
            {
                //ignore called twice
                Log.Msg("PenDown ignored. Already down");
                AxSigPlusEx.SetEventEnableMask(3);
                return;
            }
            Globals.PenIsDown = true; //ignore second pen down
            Log.Msg(">OnPenDown {0}", PadDevice.ConnectStr);
            _newSigDataTimer.Enabled = true;
            if (AxSigPlusEx.LcdCaptureMode == LcdCaptureMode.Ink)
            {
                // Clear and OK on the LCD register presses only while the matching form button is
                // enabled, which requires something to have been captured.
                if (_clearFormButton.Enabled)
                {
                    _clearLcdButton.CheckIfPressed();
                }
                if (_acceptFormButton.Enabled)
                {
                    _acceptLcdButton.CheckIfPressed();
                }
                _leftArrowLcdButton.CheckIfPressed();
                _rightArrowLcdButton.CheckIfPressed();
                _previousLcdButton.CheckIfPressed();
                _nextLcdButton.CheckIfPressed();
                _fingerprintLcdButton.CheckIfPressed();
            }
            AxSigPlusEx.ClearSigWindow(1);
            Log.Msg("    <OnPenDown LcdClear={0} {1}", AxSigPlusEx.LcdClear, PadDevice.ConnectStr);
        }

        protected void OnPenUp(object sender, EventArgs e)
        {
            // Same guard as in OnPenDown. The final points are sent before any button handling, so
            // data captured since the last tick reaches PadDevice even if a handler then clears
            // the tablet.
            if (!Globals.PenIsDown)
            {
                Log.Msg("PenUp ignored. already up");
                AxSigPlusEx.SetEventEnableMask(3);
                return; //ignore called twice
            }
            Globals.PenIsDown = false;
            // PenIsDown is reset before this check, so a disposed form doesn't leave the flag in
            // Globals stuck at true.
            if (IsDisposed)
            {
                Log.Msg("PenUp ignored.  SigCaptureForm IsDisposed");
                return;
            }
            Log.Msg(">OnPenUp {0}", PadDevice.ConnectStr);
            _newSigDataTimer.Enabled = false; //stop timer
            OnNewSigDataTimerTick(this, null); //send sig data
            // On a multi-page annotation, an LCD Clear resets the signature and fingerprint and
            // redraws buttons and text without raising ClearClicked. Otherwise it takes the form's
            // Clear path with a null sender, so that method's early return applies.
            if (_clearLcdButton.Pressed)
            {
                if (MultiPageAnnotation)
                {
                    ClearSigLocal();
                    FingerprintClear();
                    ShowButtons();
                    ShowAnnotation();
                }
                else
                {
                    OnClearButtonClick(null, null);
                }
                _clearLcdButton.Pressed = false;
            }
            if (_acceptLcdButton.Pressed)
            {
                // Accept from the LCD is acted on only while the pad is still in Ink mode.
                if (AxSigPlusEx.LcdCaptureMode == LcdCaptureMode.Ink)
                {
                    OnAcceptButtonClick(null, null);
                }
                _acceptLcdButton.Pressed = false;
            }
            if (_leftArrowLcdButton.Pressed)
            {
                // Going back from the signing page also discards the ink drawn there; from a text
                // page, only the screen is cleared. Either way the page number drops by one and
                // buttons and text are redrawn. ShowButtons offers each arrow only where the move
                // stays in range.
                if (OnSigningPage)
                {
                    ClearSigLocal();
                }
                else
                {
                    ClearLcd();
                }
                AnnotationPageNum--;
                ShowButtons();
                ShowAnnotation();
                _leftArrowLcdButton.Pressed = false;
            }
            if (_rightArrowLcdButton.Pressed)
            {
                // Moving forward from the last text page lands on the signing page, where
                // ShowAnnotation draws nothing and ShowButtons brings back the signature line.
                ClearLcd();
                AnnotationPageNum++;
                ShowButtons();
                ShowAnnotation();
                _rightArrowLcdButton.Pressed = false;
            }
            if (_previousLcdButton.Pressed)
            {
                OnPreviousButtonClick(null, null);
                _previousLcdButton.Pressed = false;
            }
            if (_nextLcdButton.Pressed)
            {
                OnNextButtonClick(null, null);
                _nextLcdButton.Pressed = false;
            }
            if (_fingerprintLcdButton.Pressed)
            {
                OnFingerprintFormButtonClick(null, null);
                _fingerprintLcdButton.Pressed = false;
            }
            // Checked again because the handlers above run external event handlers before the
            // control is touched.
            if (!IsDisposed)
            {
                if (AxSigPlusEx.TabletState == 1)
                {
                    AxSigPlusEx.ClearSigWindow(1);
                }
            }
            SetButtonStates();
            AxSigPlusEx.SetEventEnableMask(3);
        }

        /// <summary>
        /// Point count at the last send; ClearTablet resets it to 0.
        /// </summary>
        private int LastPointCount { get; set; }

        internal bool HasSignatureOrFingerprint
        {
            // True once a fingerprint is loaded or the tablet holds any point. It drives Clear and
            // Accept enabling and hides the fingerprint buttons.
            get { return Fingerprint.IsLoaded || AxSigPlusEx.NumberOfTabletPoints() > 0; }
        }

        private void OnNewSigDataTimerTick(object sender, EventArgs eventArgs)
        {
            Log.Msg(">OnNewSigDataTimerTick {0} points", LastPointCount);
            // Sends only on a change: with 120 points at the last send and 120 now, nothing
            // happens; at 135, the count is stored and SendSignature runs. OnPenUp also calls this
            // directly after stopping the timer.
            if (LastPointCount != AxSigPlusEx.NumberOfTabletPoints())
            {
                LastPointCount = AxSigPlusEx.NumberOfTabletPoints();
                PadDevice.SendSignature();
                Log.Msg("    OnNewSigDataTimerTick sent sig with {0} points", LastPointCount);
            }
            Log.Msg("    <OnNewSigDataTimerTick {0} points", LastPointCount);
        }

        private void OnCheckConnectTimerTick(object sender, EventArgs eventArgs)
        {
            Log.Msg(">OnCheckConnectTimerTick Connection:{0}", PadDevice.ConnectStr);
            // Ticks are skipped while PadDevice is connecting or the form is disposed.
            // CheckConnectInProgress stops a tick from starting a second check while one is still
            // running.
            if (PadDevice.ConnectionState == ConnectionState.Connecting)
            {
                Log.Msg("    <OnCheckConnectTimerTick Skip OnCheckConnectTimerTick while Connecting");
            }
            else if (IsDisposed)
            {
                Log.Msg("    <OnCheckConnectTimerTick Skip OnCheckConnectTimerTick IsDisposed=true");
            }
            else
            {
                if (!CheckConnectInProgress)
                {
                    CheckConnectInProgress = true;
                    ReopenPortIfNeeded();
                    CheckConnectInProgress = false;
                }
                Log.Msg("    <OnCheckConnectTimerTick Connection:{0}", PadDevice.ConnectStr);
            }
        }

        /// <summary>
        /// Stops the timer and also detaches its handler, so enabling the timer again later does
        /// not resume checks.
        /// </summary>
        internal void DisableCheckConnectTimer()
        {
            Log.Msg(">DisableCheckConnectionTimer Enabled={0} {1}", CheckConnectTimer.Enabled, PadDevice.ConnectStr);
            CheckConnectTimer.Enabled = false;
            CheckConnectTimer.Tick -= OnCheckConnectTimerTick;
            Log.Msg("    <DisableCheckConnectionTimer Enabled={0} {1}", CheckConnectTimer.Enabled, PadDevice.ConnectStr);
        }

        private bool ReopenInProgress { get; set; }

        private bool CheckConnectInProgress { get; set; }

        /// <summary>
        /// Returns whether the pad answers; only the Connected and Connecting states are checked.
        /// If the first query fails, the tablet is toggled off and on. A second failure disconnects
        /// and reports a temporary communications error; a success re-initializes the LCD buttons
        /// and restores the pad's active or inactive state. The control's message boxes are
        /// suppressed throughout.
        /// </summary>
        internal bool ReopenPortIfNeeded()
        {
            Log.Msg(">ReopenPortIfNeeded Connection:{0}", PadDevice.ConnectStr);
            if (PadDevice.ConnectionState != ConnectionState.Connected && PadDevice.ConnectionState != ConnectionState.Connecting)
            {
                Log.Msg("    <ReopenPortIfNeeded==false Not in Connected or Connecting state. {0}", PadDevice.ConnectStr);
                return false;
            }
            // A nested call made while a reopen is in progress only reports the current query
            // result.
            if (ReopenInProgress) //ignore if we get called multiple times for the same error
            {
                var succeeded = AxSigPlusEx.TabletConnectQuery();
                Log.Msg("    <ReopenPortIfNeeded=={0} {1}", succeeded, PadDevice.ConnectStr);
                return succeeded;
            }
            ReopenInProgress = true;
            AxSigPlusEx.DisableMessageBoxes(1);
            if (AxSigPlusEx.TabletConnectQuery())
            {
                Log.Msg("    <ReopenPortIfNeeded==true {0}", PadDevice.ConnectStr);
                ReopenInProgress = false;
                AxSigPlusEx.DisableMessageBoxes(0);
                return true;
            }
            // TabletState is cycled from 0 back to 1 before querying again.
            AxSigPlusEx.TabletState = 0;
            AxSigPlusEx.TabletState = 1;
            if (!AxSigPlusEx.TabletConnectQuery())
            {
                AxSigPlusEx.DisableMessageBoxes(0);
                Log.Msg("Calling DisconnectPad from ReopenPortIfNeeded {0}", PadDevice.ConnectStr);
                PadDevice.DisconnectPad(connectFailed: false);
                PadDevice.SendException(new DeviceException(ExceptionClass.TemporaryCommunicationsError, "Connection to pad lost and unable to reopen"));
                ReopenInProgress = false;
                Log.Msg("    <ReopenPortIfNeeded=false Lost connection to pad and reopen FAILED");
                return false;
            }
            AxSigPlusEx.DisableMessageBoxes(0);
            // LCD button state is reset first, then the layout is recomputed, both before the pad
            // is reactivated.
            ResetAfterDisconnect();
            InitLcdButtonDims();
            if (PadDevice.Active)
            {
                PadDevice.ActivatePad();
                PadDevice.SendUserAction(UserAction.Activated);
            }
            else
            {
                PadDevice.DeactivatePad(false);
            }
            ReopenInProgress = false;
            Log.Msg("    <ReopenPortIfNeeded=true Lost port connection but reopen SUCCEEDED");
            return true;
        }

        public void FingerprintClear()
        {
            // Frees the displayed bitmap, clears the capture in Fingerprint and shows the
            // signature control again. The form button is re-enabled only for an active, connected
            // pad.
            _fingerprintPictureBox.Image?.Dispose();
            _fingerprintPictureBox.Image = null;
            Fingerprint.Clear();
            _fingerprintPictureBox.Visible = false;
            AxSigPlusEx.Visible = true;
            _fingerprintFormButton.Enabled = PadDevice.Active && (PadDevice.ConnectionState == ConnectionState.Connected);
        }

        public void FingerprintDisplay()
        {
            // The picture box owns this bitmap. It is disposed when FingerprintClear sets the
            // image to null.
            var bitmap = new Bitmap(new MemoryStream(Fingerprint.Bmp.SaveToByteArray()));
            _fingerprintPictureBox.Image = bitmap;
            // The signature control and the image share the same space on the form, so one is
            // hidden while the other is shown.
            AxSigPlusEx.Visible = false;
            _fingerprintPictureBox.Visible = true;
        }

        internal string GetSigPlusVersionString()
        {
            return AxSigPlusEx.GetSigPlusVersionString();
        }

        public bool OnSigningPage
        {
            // True for a single-page annotation, or once the page number reaches
            // NumAnnotationPages. With 2 text pages, pages 0 and 1 show text and page 2 is the
            // signing page.
            get { return !MultiPageAnnotation || AnnotationPageNum == NumAnnotationPages; }
        }

        internal void BringWindowToTop(bool always)
        {
            // With always=true the window stays topmost. Otherwise the native BringWindowToTop is
            // called, then topmost is set and cleared, which raises the window above others
            // without keeping it pinned.
            if (always)
            {
                SetTopmost(bTopmost: true);
            }
            else
            {
                BringWindowToTop(Handle);
                SetTopmost(true);
                SetTopmost(false);
            }
        }

        [DllImport("kernel32.dll")]
        private static extern short GetPrivateProfileString(string lpAppName, byte[] lpszReturnBuffer, short nSize, string lpFileName);

        [DllImport("user32", EntryPoint = "SetWindowPos")]
        private static extern void SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int wFlags);

        public int LCDSinglePageContentHeight()
        {
            // Height available to a single-page annotation: half the LCD plus 2 pixels, for
            // example 34 on a 64-pixel LCD. A multi-page annotation may use the full height.
            return LcdYSize / 2 + 2;
        }

        public int LCDMultiPageContentHeight()
        {
            return LcdYSize;
        }

        public void SetTopmost(bool bTopmost)
        {
            // With SWP_NOSIZE | SWP_NOMOVE, SetWindowPos ignores the zero position and size and
            // changes only the Z order.
            if (bTopmost)
            {
                SetWindowPos(Handle, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
            }
            else
            {
                SetWindowPos(Handle, HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
            }
        }

        public void ResizeControls(Form frm)
        {
            // Every recorded control is scaled from its load-time bounds by the form's current
            // size ratio. Adding 0.5 before the truncating cast rounds to the nearest pixel.
            // Buttons also get a scaled font; picture boxes keep their size and only have their
            // center moved.
            _heightScale = frm.Height / _origHeight;
            _widthScale = frm.Width / _origWidth;
            for (short i = 0; i < OrigCtrlSizesList.Length; i++)
            {
                CtrlSizes ctrlSizes = OrigCtrlSizesList[i];
                Control ctrl = ctrlSizes.Control;
                if (ctrlSizes.TName == "Button")
                {
                    ctrl.Font = new Font(ctrl.Font.FontFamily, ScaleFontSize(ctrlSizes.FontSize));
                }
                if (ctrlSizes.TName == "PictureBox")
                {
                    // Example at widthScale 1.5: Left 350 and Width 208 give center 454, and
                    // 454*1.5 + 0.5 - 104 = 577.5, truncated to 577.
                    int centerLeft = ctrlSizes.Left + ctrlSizes.Width / 2;
                    int centerTop = ctrlSizes.Top + ctrlSizes.Height / 2;
                    ctrl.Left = (short)((centerLeft * _widthScale) + 0.5 - ctrlSizes.Width / 2);
                    ctrl.Top = (short)((centerTop * _heightScale) + 0.5 - ctrlSizes.Height / 2);
                }
                else
                {
                    // Example at widthScale 1.5: Left 100 becomes 150.5, truncated to 150; Width
                    // 125 becomes 188.
                    ctrl.Left = (short)((ctrlSizes.Left * _widthScale) + 0.5);
                    ctrl.Width = (short)((ctrlSizes.Width * _widthScale) + 0.5);
                    ctrl.Height = (short)((ctrlSizes.Height * _heightScale) + 0.5);
                    ctrl.Top = (short)((ctrlSizes.Top * _heightScale) + 0.5);
                }

            }
        }

        private void SaveOrigCtrlsLocation()
        {
            // Records load-time bounds of buttons, signature controls and picture boxes. The array
            // is sized to all child controls but filled only for these types, and ResizeControls
            // walks every slot, so every child must be one of them, as all the designer's children
            // are.
            _origHeight = Height;
            _origWidth = Width;
            OrigCtrlSizesList = new CtrlSizes[Controls.Count];

            string name;
            short idx = -1;
            foreach (Control ctrl in Controls)
            {
                name = ctrl.GetType().Name;
                if (name == "Button" || name == "AxSigPlusEx" || name == "PictureBox")
                {
                    idx++;
                    OrigCtrlSizesList[idx].Control = ctrl;
                    OrigCtrlSizesList[idx].Name = ctrl.Name;
                    OrigCtrlSizesList[idx].Left = ctrl.Left;
                    OrigCtrlSizesList[idx].Top = ctrl.Top;
                    OrigCtrlSizesList[idx].Width = ctrl.Width;
                    OrigCtrlSizesList[idx].Height = ctrl.Height;
                    if (name == "Button")
                    {
                        OrigCtrlSizesList[idx].FontSize = ctrl.Font.Size;
                    }
                    else
                    {
                        OrigCtrlSizesList[idx].FontSize = 0;
                    }
                }
            }
        }

        public void SavePosAndSizeInRegistry()
        {
            // Top is always stored as the on-screen value (_savedTop while the form is off
            // screen), so the next OnLoad doesn't restore an off-screen position.
            RegistryVars.RegKey = PadDevice.PropRegKeyCurrentUser;
            RegistryVars.WriteRegistry("CapWinTop", _isOffScreen ? _savedTop : Top);
            RegistryVars.WriteRegistry("CapWinLeft", Left);
            RegistryVars.WriteRegistry("CapWinWidth", Width);
            RegistryVars.WriteRegistry("CapWinHeight", Height);
        }

        public float ScaleFontSize(double origFontSize)
        {
            // Uses the smaller of the two scales so the text fits both ways, with a floor of 5
            // points: 14pt at scales 0.5 and 0.3 gives 4.2, which is raised to 5.
            return (float)Math.Max(Math.Min(_heightScale, _widthScale) * origFontSize, MIN_WIN_FONT);
        }

        public string Annotation
        {
            set
            {
                // The LCD font is set first, so lines are measured in the same font
                // DisplayTextOnLCD writes with. Without an LCD, or with null or empty text, the
                // lines are cleared and MultiPageAnnotation stays false, while NumAnnotationPages
                // and AnnotationPageNum keep their earlier values.
                AxSigPlusEx.LCDSetFont(AnnotationFontHeight, 0, 0, 0, 0, 0, "Arial");
                AnnotationLineHeight = AnnotationFontHeight - 1;

                _annotationLines.Clear();
                AnnotationLineCount = 0;
                MultiPageAnnotation = false;

                if (HasLcd && value != null && value.Length > 0)
                {
                    // Lines are first measured against the single-page box. Only if they don't fit
                    // is the text re-wrapped for the wider multi-page box and split into pages.
                    SplitTextIntoLinesOnLcd(value, _singlePageTextBox.Width); //count lines to see if it will fit on one screen
                    // Example: font height 12 gives line height 11; on a 64-pixel LCD, 34 / 11 =
                    // 3, so up to 3 lines fit on one page.
                    if (AnnotationLineCount <= LCDSinglePageContentHeight() / AnnotationLineHeight)
                    {
                        MultiPageAnnotation = false;
                        NumAnnotationPages = 1;
                    }
                    else
                    {
                        SplitTextIntoLinesOnLcd(value, _multiPageTextBox.Width); //get true line count for multiple pages
                        AnnotationLinesPerPage = (short)(LCDMultiPageContentHeight() / AnnotationLineHeight);
                        MultiPageAnnotation = true;
                        // Example: 7 lines at 5 per page gives (7 + 4) / 5 = 2 pages.
                        NumAnnotationPages = (short)((AnnotationLineCount + (AnnotationLinesPerPage - 1)) / AnnotationLinesPerPage); //round up
                    }
                    // Starts at the first text page. A single-page annotation is its own signing
                    // page, because OnSigningPage ignores the number in that case.
                    AnnotationPageNum = 0;
                }
            }
        }

        internal void LcdButtonShow(ButtonSet buttonSet)
        {
            // Shows each LCD button whose flag is set and leaves the others as they are;
            // LcdButtonHide below mirrors this.
            if ((buttonSet & ButtonSet.Clear) != 0)
            {
                _clearLcdButton.Show();
            }
            if ((buttonSet & ButtonSet.Accept) != 0)
            {
                _acceptLcdButton.Show();
            }
            if ((buttonSet & ButtonSet.LeftArrow) != 0)
            {
                _leftArrowLcdButton.Show();
            }
            if ((buttonSet & ButtonSet.RightArrow) != 0)
            {
                _rightArrowLcdButton.Show();
            }
            if ((buttonSet & ButtonSet.Next) != 0)
            {
                _nextLcdButton.Show();
            }
            if ((buttonSet & ButtonSet.Previous) != 0)
            {
                _previousLcdButton.Show();
            }
            if ((buttonSet & ButtonSet.Fingerprint) != 0)
            {
                _fingerprintLcdButton.Show();
            }
        }

        internal void LcdButtonHide(ButtonSet buttonSet)
        {
            if ((buttonSet & ButtonSet.Clear) != 0)
            {
                _clearLcdButton.Hide();
            }
            if ((buttonSet & ButtonSet.Accept) != 0)
            {
                _acceptLcdButton.Hide();
            }
            if ((buttonSet & ButtonSet.LeftArrow) != 0)
            {
                _leftArrowLcdButton.Hide();
            }
            if ((buttonSet & ButtonSet.RightArrow) != 0)
            {
                _rightArrowLcdButton.Hide();
            }
            if ((buttonSet & ButtonSet.Next) != 0)
            {
                _nextLcdButton.Hide();
            }
            if ((buttonSet & ButtonSet.Previous) != 0)
            {
                _previousLcdButton.Hide();
            }
            if ((buttonSet & ButtonSet.Fingerprint) != 0)
            {
                _fingerprintLcdButton.Hide();
            }
        }

        internal void InitLcdButtonDims()
        {
            // Set all related LCD dimensions. Needed after we reopen port.
            int lcdButtonHeight;
            // Same 8% rule, clamped to 12..28, as the signature-line height in the constructor.
            lcdButtonHeight = LcdYSize * 8 / 100;
            lcdButtonHeight = Math.Min(Math.Max(lcdButtonHeight, 12), 28);

            _leftArrowLcdButton.Init(AxSigPlusEx, (int)HotSpotId.LeftArrow, 0, 0, "<-", (short)lcdButtonHeight, "Courier New");
            _rightArrowLcdButton.Init(AxSigPlusEx, (int)HotSpotId.RightArrow, 0, 0, "->", (short)lcdButtonHeight, "Courier New");
            _fingerprintLcdButton.Init(AxSigPlusEx, (int)HotSpotId.Fingerprint, 0, 0, "Fngrprt", (short)lcdButtonHeight, "Arial");

            // Right-hand button widths are made multiples of 8, and those buttons are placed flush
            // with the LCD's right edge.
            _leftArrowLcdButton.Width = Util.MakeMultipleOf(_leftArrowLcdButton.Width, 8);
            _rightArrowLcdButton.Width = Util.MakeMultipleOf(_rightArrowLcdButton.Width, 8);
            _fingerprintLcdButton.Width = Util.MakeMultipleOf(_fingerprintLcdButton.Width, 8);
            _leftArrowLcdButton.Left = (short)(LcdXSize - _leftArrowLcdButton.Width);
            _rightArrowLcdButton.Left = (short)(LcdXSize - _rightArrowLcdButton.Width);
            _fingerprintLcdButton.Left = (short)(LcdXSize - _fingerprintLcdButton.Width);
            // Tops are placed so each button is centered on a percentage of the LCD height. On a
            // 64-pixel LCD, the right arrow centers at 64*40/100 = 25, Clear at 23 and Prev at 40;
            // Next and the fingerprint button sit on the bottom row.
            _rightArrowLcdButton.Top = (short)(((LcdYSize * 40) / 100) - (_rightArrowLcdButton.Height / 2));
            _fingerprintLcdButton.Top = (short)(LcdYSize - _fingerprintLcdButton.Height - 1);

            _acceptLcdButton.Init(AxSigPlusEx, (int)HotSpotId.Accept, 0, 0, "OK ", (short)lcdButtonHeight, "Arial");
            _clearLcdButton.Init(AxSigPlusEx, (int)HotSpotId.Clear, 0, 0, "Clear", (short)lcdButtonHeight, "Arial");
            _clearLcdButton.Top = (short)(((LcdYSize * 37) / 100) - (_clearLcdButton.Height / 2));
            _previousLcdButton.Init(AxSigPlusEx, (int)HotSpotId.Previous, 0, 0, "Prev", (short)lcdButtonHeight, "Arial");
            _previousLcdButton.Top = (short)(((LcdYSize * 63) / 100) - (_previousLcdButton.Height / 2));
            _nextLcdButton.Init(AxSigPlusEx, (int)HotSpotId.Next, 0, 0, "Next", (short)lcdButtonHeight, "Arial");
            _nextLcdButton.Top = (short)(LcdYSize - _nextLcdButton.Height - 1);

            _sigBox.Left = 0;
            _sigBox.Top = 0;
            _sigBox.Height = LcdYSize;
            _sigBox.Width = LcdXSize;
            // The signature box starts right of the widest left-side button, rounded to a multiple
            // of 8, plus 2 pixels. It ends rtButtonWidth + 2 pixels before the right edge.
            // Example: LcdXSize 320, widest left button 40, rtButtonWidth 56 give Left 42 and
            // Width 320 - 42 - 56 - 2 = 220.
            _sigBox.Left = Math.Max(_sigBox.Left, _clearLcdButton.Width);
            _sigBox.Left = Math.Max(_sigBox.Left, _acceptLcdButton.Width);
            _sigBox.Left = Math.Max(_sigBox.Left, _nextLcdButton.Width);
            _sigBox.Left = Math.Max(_sigBox.Left, _previousLcdButton.Width);
            // The right margin is the larger of the left-arrow and fingerprint button widths.
            short rtButtonWidth = Math.Max(Math.Max(_leftArrowLcdButton.Width, _leftArrowLcdButton.Width), _fingerprintLcdButton.Width);

            _sigBox.Left = (short)(Util.MakeMultipleOf(_sigBox.Left, 8) + 2);
            _sigBox.Width = (short)(LcdXSize - _sigBox.Left - rtButtonWidth - 2);
            //compute text boxes. One with no right button margin for one page mode and
            //another for multi-page mode with right button margin. 
            _singlePageTextBox = _sigBox.Box;
            _multiPageTextBox = _sigBox.Box;
            // With the example above, the multi-page width becomes 220 + 42 = 262, starting at X
            // 0, so it keeps the same right edge.
            _multiPageTextBox.Width += _multiPageTextBox.Left; //extend to end for rt margin
            _multiPageTextBox.X = 0; //Left of LCD


            // Background caches are loaded only after every position and size is final.
            _leftArrowLcdButton.LoadBackgroundImageCache();
            _rightArrowLcdButton.LoadBackgroundImageCache();
            _acceptLcdButton.LoadBackgroundImageCache();
            _clearLcdButton.LoadBackgroundImageCache();
            _previousLcdButton.LoadBackgroundImageCache();
            _nextLcdButton.LoadBackgroundImageCache();
            _fingerprintLcdButton.LoadBackgroundImageCache();
            _sigBox.LoadBackgroundImageCache();

        }

        public void ResetAfterDisconnect()
        {
            // Resets the signature box and each LCD button after the port has been reopened.
            // ReopenPortIfNeeded calls this before InitLcdButtonDims.
            _sigBox.ResetAfterDisconnect();
            _clearLcdButton.ResetAfterDisconnect();
            _acceptLcdButton.ResetAfterDisconnect();
            _leftArrowLcdButton.ResetAfterDisconnect();
            _rightArrowLcdButton.ResetAfterDisconnect();
            _previousLcdButton.ResetAfterDisconnect();
            _nextLcdButton.ResetAfterDisconnect();
            _fingerprintLcdButton.ResetAfterDisconnect();
        }

        private void DisplayTextOnLCD(short startLine, short lineCount)
        {
            // Callers must keep startLine + lineCount within _annotationLines; ShowAnnotation
            // derives both from the page number. Lines go one per row, AnnotationLineHeight pixels
            // apart, starting at Y 0 of the box that matches the paging mode.
            AxSigPlusEx.LcdCaptureMode = LcdCaptureMode.Ink;
            AnnotationLineHeight = AnnotationFontHeight - 1; //just a little bit smaller to allow for descenders 
            AxSigPlusEx.LCDSetFont(AnnotationFontHeight, 0, 0, 0, 0, 0, "Arial");
            Rectangle textBox = MultiPageAnnotation ? _multiPageTextBox : _singlePageTextBox;
            for (short idx = 0; idx < lineCount; idx++)
            {
                textBox.Y = (short)(idx * AnnotationLineHeight);
                AxSigPlusEx.LCDWriteString(MemDest.Foreground, WriteMode.Transparent, textBox, _annotationLines[startLine + idx]);
            }

        }

        private void SplitTextIntoLinesOnLcd(string text, int textBoxPixelWidth)
        {
            /* Break text into lines. Set AnnotationLineCount & AnnotationLines variable */

            string testLine;
            string nextWord;

            // Greedy word wrap measured in LCD pixels. Line endings become \n and tabs become
            // spaces. Words are added while the line fits, and the word that overflows is pushed
            // back onto the text for the next line.
            string txt = text;
            txt = txt.Replace("\n\r", "\n");
            txt = txt.Replace("\r\n", "\n");
            txt = txt.Replace("\r", "\n");
            txt = txt.Replace("\t", " ");

            AnnotationLineCount = 0;
            _annotationLines.Clear();
            while (txt.Length > 0)
            {
                string currentLine = "";
                // Strings.LTrim removes leading spaces only, so a newline at the start is still
                // seen by the inner loop and ends the line.
                txt = Strings.LTrim(txt);
                while (txt.Length > 0)
                {
                    if (txt.Substring(0, 1) == "\n")
                    {
                        txt = txt.Substring(1);
                        break; //new line
                    }
                    nextWord = Globals.GrabNextWord(ref txt);
                    if (currentLine.Length == 0)
                    {
                        testLine = nextWord;
                    }
                    else
                    {
                        testLine = currentLine + " " + nextWord;
                    }
                    // The width test applies only when the line already holds a word. A word wider
                    // than the box is therefore accepted onto an empty line, rather than being
                    // pushed back forever.
                    if (currentLine.Length > 0 && AxSigPlusEx.TextWidthOnLCD(testLine) > textBoxPixelWidth)
                    {
                        txt = nextWord + " " + txt;
                        break;
                    }
                    currentLine = testLine;
                }
                AddAnnotationLine(currentLine);
            }

        }

        private void AddAnnotationLine(string newLine)
        {
            _annotationLines.Add(newLine);
            AnnotationLineCount++;
        }

        public void ShowButtons()
        {
            // Shows the LCD buttons for the current page. On a multi-page text page, signing is
            // also disabled: the first page shows only the right arrow, later text pages both
            // arrows. The signing page and single-page mode show the signature line, and the
            // fingerprint button only while nothing is captured.
            AxSigPlusEx.LcdCaptureMode = LcdCaptureMode.Ink;
            _previousLcdButton.Visible = PadDevice.PreviousEnabled && OnSigningPage;
            _nextLcdButton.Visible = PadDevice.NextEnabled && OnSigningPage;
            if (MultiPageAnnotation)
            {
                if (OnSigningPage)
                {
                    LcdButtonHide(ButtonSet.RightArrow);
                    _leftArrowLcdButton.Show();
                    _sigBox.ShowXLine();
                    _fingerprintLcdButton.Visible = !HasSignatureOrFingerprint;
                    return;
                }
                else
                {
                    if (AnnotationPageNum == 0)
                    {
                        //first page of multi-page
                        LcdButtonHide(ButtonSet.Clear | ButtonSet.Accept | ButtonSet.LeftArrow | ButtonSet.Previous | ButtonSet.Next | ButtonSet.Fingerprint);
                        LcdButtonShow(ButtonSet.RightArrow);
                    }
                    else
                    {
                        //middle page of multi-page
                        if (AnnotationPageNum < NumAnnotationPages)
                        {
                            LcdButtonHide(ButtonSet.Clear | ButtonSet.Accept | ButtonSet.Fingerprint);
                            LcdButtonShow(ButtonSet.LeftArrow | ButtonSet.RightArrow);
                        }
                    }
                }
                DisableSigning(); //no signature allowed during annotation
            }
            else
            {
                LcdButtonHide(ButtonSet.LeftArrow | ButtonSet.RightArrow);
                LcdButtonShow(ButtonSet.Clear | ButtonSet.Accept);
                _fingerprintLcdButton.Visible = !HasSignatureOrFingerprint;
                _sigBox.ShowXLine();
            }
        }

        public void ShowAnnotationPageZero()
        {
            AnnotationPageNum = 0;
            ShowAnnotation();
        }

        public void ShowAnnotation()
        {
            // Draws all lines in single-page mode. In multi-page mode each page draws
            // AnnotationLinesPerPage lines, except the last, which draws the remainder; the
            // signing page draws nothing.
            if (!MultiPageAnnotation)
            {
                DisplayTextOnLCD(0, AnnotationLineCount);
                return;
            }
            short linesOnWhichToDisplay = AnnotationLinesPerPage;
            // Example: 7 lines, 5 per page, and page 1 is the last, so 7 - 1*5 = 2 lines are drawn
            // from index 5.
            if ((AnnotationPageNum + 1) == NumAnnotationPages)
            {
                //last page
                linesOnWhichToDisplay = (short)(AnnotationLineCount - (AnnotationPageNum * AnnotationLinesPerPage));
            }
            if (AnnotationPageNum < NumAnnotationPages)
            {
                DisplayTextOnLCD((short)(AnnotationPageNum * AnnotationLinesPerPage), linesOnWhichToDisplay);
            }
        }

        public void ClearLcd()
        {
            // Erases the whole LCD, tells each button it was erased, and removes the hotspots both
            // in the control and in LcdButton's own list. Without an LCD, nothing is done.
            if (!HasLcd)
            {
                return;
            }
            AxSigPlusEx.LCDRefresh(WriteMode.Clear, new Rectangle(0, 0, LcdXSize, LcdYSize));

            _leftArrowLcdButton.ClearedExternally();
            _rightArrowLcdButton.ClearedExternally();
            _clearLcdButton.ClearedExternally();
            _acceptLcdButton.ClearedExternally();
            _previousLcdButton.ClearedExternally();
            _nextLcdButton.ClearedExternally();
            _fingerprintLcdButton.ClearedExternally();

            AxSigPlusEx.KeyPadClearHotSpotList();
            LcdButton.ClearAllHotSpots();
        }

        internal void ClearTablet()
        {
            // Resetting LastPointCount to 0 makes the next timer tick send as soon as any point
            // exists.
            AxSigPlusEx.ClearTablet();
            LastPointCount = 0;
        }

        public void ClearSigLocal()
        {
            // Clears ink, form and LCD without raising ClearClicked, then sends the now-empty
            // signature to PadDevice. OnPenUp uses this for Clear on a multi-page annotation and
            // for going back from the signing page.
            ClearTablet();
            Refresh();
            AxSigPlusEx.KeyString = "0000000000000000";
            AxSigPlusEx.EncryptionMode = 0;
            if (HasLcd)
            {
                ClearLcd();
            }
            PadDevice.SendSignature();
            AxSigPlusEx.Visible = true;
        }

        internal void DisableSigning()
        {
            //disable LCD and tablet and mark dirty
            Log.Msg(">DisableSigning()");
            // Called by ShowButtons on text pages, and before a fingerprint capture; ShowButtons
            // and OnClearButtonClick's ActivatePad path bring signing back.
            if (HasLcd)
            {
                AxSigPlusEx.LCDSetWindow(0, 0, 1, 1);
            }
            AxSigPlusEx.SetSigWindow(Coord.Lcd, 0, 0, 1, 1);
            Log.Msg("  <DisableSigning()");
        }

        internal string GetImage(int i_ImageXSize, int i_ImageYSize)
        {
            Log.Msg(">GetImage(XSize:{0},YSize{1})", i_ImageXSize, i_ImageYSize);
            string base64Image;
            // Returns a base64 BMP: the fingerprint image when one is loaded, otherwise the
            // signature rendered through SigPlus2. A requested size of 0 selects 1000 wide or 350
            // high. Sizes are cast to short, so they must stay below 32768.
            if (Fingerprint.IsLoaded)
            {
                base64Image = Fingerprint.GetRawSigImage();
                Log.Msg("  <GetImage Fingerprint Len={0}", base64Image.Length);
                return base64Image;
            }
            // An ImageYSize above 3000, or Option.Zoom, selects the justify mode also set in the
            // constructor, with a border of Option.Border percent of the logical size. For
            // example, Border 5 on a logical width of 2000 gives JustifyX 100.
            bool zoomImage = AxSigPlusEx.ImageYSize > 3000; //if > 3000 (3:1) about to retain aspect ratio
            SigPlus2.ClearTablet();
            if (i_ImageXSize != 0)
            {
                SigPlus2.ImageXSize = (short)i_ImageXSize;
            }
            else
            {
                SigPlus2.ImageXSize = 1000;
            }
            if (i_ImageYSize != 0)
            {
                SigPlus2.ImageYSize = (short)i_ImageYSize;
            }
            else
            {
                SigPlus2.ImageYSize = 350; //minimum ratio for sigs with demo points
            }
            SigPlus2.SetAntiAliasParameters(1, 300, 400);
            SigPlus2.ClearTablet();
            SigPlus2.EncryptionMode = 0;
            // SigString is assigned after every other setting copied from the capture control.
            SigPlus2.TabletLogicalXSize = AxSigPlusEx.TabletLogicalXSize;
            SigPlus2.TabletLogicalYSize = AxSigPlusEx.TabletLogicalYSize;
            SigPlus2.SigCompressionMode = AxSigPlusEx.SigCompressionMode;
            SigPlus2.KeyString = AxSigPlusEx.KeyString;
            SigPlus2.ImageTimeStamp = AxSigPlusEx.ImageTimeStamp;
            SigPlus2.TimeStamp = AxSigPlusEx.TimeStamp;
            SigPlus2.EncryptionMode = AxSigPlusEx.EncryptionMode;
            SigPlus2.SigString = AxSigPlusEx.SigString;
            if (zoomImage || Option.Zoom)
            {
                SigPlus2.JustifyMode = 5;
                SigPlus2.JustifyX = (short)(Option.Border * SigPlus2.TabletLogicalXSize / 100);
                SigPlus2.JustifyY = (short)(Option.Border * SigPlus2.TabletLogicalYSize / 100);
            }
            else
            {
                SigPlus2.JustifyMode = 0;
            }
            SigPlus2.ImagePenWidth = Option.PenWidth; //(short)pen width parameter of GetImage
            SigPlus2.ImageFileFormatEnum = ImageFileFormatEnum.Bmp;
            // The bitmap is written to the control's buffer and read as bytes, and the buffer is
            // closed only after the base64 copy exists.
            SigPlus2.BitMapBufferWrite();
            byte[] image = (byte[])SigPlus2.GetBitmapBufferBytes();
            base64Image = Convert.ToBase64String(image);
            SigPlus2.BitMapBufferClose();
            // Afterwards the capture control's key and encryption settings are reset, exactly as
            // GetSigData does.
            AxSigPlusEx.KeyString = "0000000000000000";
            AxSigPlusEx.EncryptionMode = 0;
            Log.Msg("  <GetImage Len={0}", base64Image.Length);
            return base64Image;
        }

        internal string GetSigData()
        {
            Log.Msg(">GetSigData");
            string base64SigString;
            // Returns the fingerprint data when it is loaded, otherwise the capture control's
            // SigString; then the key and encryption settings are reset as in GetImage.
            if (Fingerprint.IsLoaded)
            {
                base64SigString = Fingerprint.GetRawSigData();
                Log.Msg("  <GetSigData Fingerprint Len={0}", base64SigString.Length);
                return base64SigString;
            }

            base64SigString = AxSigPlusEx.SigString;
            AxSigPlusEx.KeyString = "0000000000000000";
            AxSigPlusEx.EncryptionMode = 0;
            Log.Msg("  <GetSigData Len={0}", base64SigString.Length);
            return base64SigString;
        }

        internal void SetButtonStates()
        {
            // connected needs both the Connected state and an active pad. Accept follows
            // Option.Accept: CURRENT shows it on the signing page; ALL shows it only when neither
            // Previous nor Next is enabled, so with Next enabled it stays hidden. Any other value
            // reports an error and leaves the LCD Accept as it was.
            bool connected = (PadDevice.ConnectionState == ConnectionState.Connected) && PadDevice.Active;
            _nextFormButton.Enabled = PadDevice.NextEnabled;
            _previousFormButton.Enabled = PadDevice.PreviousEnabled;
            _nextLcdButton.Visible = _nextFormButton.Enabled && OnSigningPage && PadDevice.Active;
            _previousLcdButton.Visible = _previousFormButton.Enabled && OnSigningPage && PadDevice.Active;
            if (Option.Accept == AcceptEnableLogic.CURRENT)
            {
                _acceptLcdButton.Visible = connected && OnSigningPage;
            }
            else if (Option.Accept == AcceptEnableLogic.ALL) //only enable accept if no prev and no next
            {
                _acceptLcdButton.Visible = !_previousFormButton.Enabled && !_nextFormButton.Enabled & connected;
            }
            else
            {
                PadDevice.SendException(new DeviceException(ExceptionClass.InvalidRequestError, string.Format("Internal error: Invalid Accept option {0}", Option.Accept)));
            }
            // The form's Accept and Clear need their LCD button visible and something captured.
            _acceptFormButton.Enabled = _acceptLcdButton.Visible && HasSignatureOrFingerprint;
            _clearLcdButton.Visible = OnSigningPage & connected;
            _clearFormButton.Enabled = _clearLcdButton.Visible && HasSignatureOrFingerprint;
            // One value goes to both fingerprint buttons: offered only before anything is
            // captured, on the signing page and while connected.
            _fingerprintLcdButton.Visible = _fingerprintFormButton.Enabled = !HasSignatureOrFingerprint && OnSigningPage & connected;
        }

        public void ShowLcdXLine()
        {
            _sigBox.ShowXLine();
        }

        public void SetOffScreen()
        {
            //hide
            if (_isOffScreen)
            {
                return;
            }
            Show(); //make sure visible
            _isOffScreen = true;
            _savedTop = Top;
            Top = Screen.PrimaryScreen.Bounds.Height * 10;
            Refresh();
        }

        public void SetOnScreen()
        {
            //show
            if (_isOffScreen)
            {
                Show();
                Top = _savedTop;
                _isOffScreen = false;
                Refresh();
            }
        }

        [DllImport("user32.dll")]
        private static extern int BringWindowToTop(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("User32.dll")]
        private static extern bool LockSetForegroundWindow(uint uLockCodehWnd);

        [DllImport("Kernel32.dll")]
        private static extern Int32 GetLastError();


        protected override void Dispose(bool disposing)
        {
            // Both timers are stopped and their handlers detached before base disposal, so no tick
            // reaches a disposed form.
            if (disposing)
            {
                _newSigDataTimer.Enabled = false;
                _newSigDataTimer.Tick -= OnNewSigDataTimerTick;
                CheckConnectTimer.Enabled = false;
                CheckConnectTimer.Tick -= OnCheckConnectTimerTick;

                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private Button _closeFormButton;
        private Button _previousFormButton;
        private Button _acceptFormButton;
        private Button _clearFormButton;
        private Button _nextFormButton;
        private Button _fingerprintFormButton;
        /// <summary>
        /// Capture control, exposed through AxSigPlusEx. _zoomSigPlus2 below is the hidden
        /// rendering copy behind SigPlus2.
        /// </summary>
        internal AxSigPlusEx _axSigPlusEx;
        private PictureBox _fingerprintPictureBox;
        internal AxSigPlusEx _zoomSigPlus2;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _closeFormButton = new System.Windows.Forms.Button();
            _previousFormButton = new System.Windows.Forms.Button();
            _acceptFormButton = new System.Windows.Forms.Button();
            _clearFormButton = new System.Windows.Forms.Button();
            _nextFormButton = new System.Windows.Forms.Button();
            _fingerprintFormButton = new System.Windows.Forms.Button();
            _fingerprintPictureBox = new System.Windows.Forms.PictureBox();
            _axSigPlusEx = new CalnoTro.AxSigPlusEx();
            _zoomSigPlus2 = new CalnoTro.AxSigPlusEx();
            ((System.ComponentModel.ISupportInitialize)(_fingerprintPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_axSigPlusEx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_zoomSigPlus2)).BeginInit();
            SuspendLayout();
            // 
            // _closeFormButton
            // 
            _closeFormButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _closeFormButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            _closeFormButton.Location = new System.Drawing.Point(825, 2);
            _closeFormButton.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            _closeFormButton.Name = "_closeFormButton";
            _closeFormButton.Size = new System.Drawing.Size(65, 60);
            _closeFormButton.TabIndex = 9;
            _closeFormButton.Text = "X";
            _closeFormButton.UseVisualStyleBackColor = true;
            // 
            // _previousFormButton
            // 
            _previousFormButton.Enabled = false;
            _previousFormButton.Location = new System.Drawing.Point(33, 462);
            _previousFormButton.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            _previousFormButton.Name = "_previousFormButton";
            _previousFormButton.Size = new System.Drawing.Size(125, 44);
            _previousFormButton.TabIndex = 5;
            _previousFormButton.Text = "Previous";
            _previousFormButton.UseVisualStyleBackColor = true;
            // 
            // _acceptFormButton
            // 
            _acceptFormButton.Enabled = false;
            _acceptFormButton.Location = new System.Drawing.Point(750, 462);
            _acceptFormButton.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            _acceptFormButton.Name = "_acceptFormButton";
            _acceptFormButton.Size = new System.Drawing.Size(125, 44);
            _acceptFormButton.TabIndex = 8;
            _acceptFormButton.Text = "Accept";
            _acceptFormButton.UseVisualStyleBackColor = true;
            // 
            // _clearFormButton
            // 
            _clearFormButton.Enabled = false;
            _clearFormButton.Location = new System.Drawing.Point(615, 462);
            _clearFormButton.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            _clearFormButton.Name = "_clearFormButton";
            _clearFormButton.Size = new System.Drawing.Size(125, 44);
            _clearFormButton.TabIndex = 7;
            _clearFormButton.Text = "Clear";
            _clearFormButton.UseVisualStyleBackColor = true;
            // 
            // _nextFormButton
            // 
            _nextFormButton.Enabled = false;
            _nextFormButton.Location = new System.Drawing.Point(168, 462);
            _nextFormButton.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            _nextFormButton.Name = "_nextFormButton";
            _nextFormButton.Size = new System.Drawing.Size(125, 44);
            _nextFormButton.TabIndex = 6;
            _nextFormButton.Text = "Next";
            _nextFormButton.UseVisualStyleBackColor = true;
            // 
            // _fingerprintFormButton
            // 
            _fingerprintFormButton.Location = new System.Drawing.Point(365, 462);
            _fingerprintFormButton.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            _fingerprintFormButton.Name = "_fingerprintFormButton";
            _fingerprintFormButton.Size = new System.Drawing.Size(180, 44);
            _fingerprintFormButton.TabIndex = 2;
            _fingerprintFormButton.TabStop = false;
            _fingerprintFormButton.Text = "Fingerprint";
            _fingerprintFormButton.UseVisualStyleBackColor = true;
            _fingerprintFormButton.Visible = false;
            // 
            // _fingerprintPictureBox
            // 
            _fingerprintPictureBox.Location = new System.Drawing.Point(350, 85);
            _fingerprintPictureBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            _fingerprintPictureBox.Name = "_fingerprintPictureBox";
            _fingerprintPictureBox.Size = new System.Drawing.Size(208, 240);
            _fingerprintPictureBox.TabIndex = 11;
            _fingerprintPictureBox.TabStop = false;
            _fingerprintPictureBox.Visible = false;
            // 
            // SigCaptureForm
            // 
            AcceptButton = _acceptFormButton;
            AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackColor = System.Drawing.Color.White;
            CancelButton = _closeFormButton;
            ClientSize = new System.Drawing.Size(908, 527);
            ControlBox = false;
            Controls.Add(_fingerprintPictureBox);
            Controls.Add(_fingerprintFormButton);
            Controls.Add(_closeFormButton);
            Controls.Add(_previousFormButton);
            Controls.Add(_acceptFormButton);
            Controls.Add(_clearFormButton);
            Controls.Add(_nextFormButton);
            Controls.Add(_zoomSigPlus2);
            Controls.Add(_axSigPlusEx);
            Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SigCaptureForm";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            Text = "HDTopaz PadDevice";
            ((System.ComponentModel.ISupportInitialize)(_fingerprintPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_axSigPlusEx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_zoomSigPlus2)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
