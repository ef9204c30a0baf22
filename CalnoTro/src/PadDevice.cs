/*
 * Runs one signature pad for a host. Connect starts the form thread and blocks until ConnectPad
 * has opened the pad port and either reached Connected, hooking the form's four buttons to user
 * actions, or fallen back to NotConnected and reported a FATAL exception. Activate wipes any
 * leftover capture, loads the field's text and buttons and shows the form; Deactivate stops
 * signing, and Disconnect closes the port, then the form, and waits for the thread to end. Accept,
 * Next and Previous actions carry the current image, sized to the field, and the signature data;
 * other actions carry none.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Epic.ESignature.Interfaces;
using PelviZa;

namespace CalnoTro
{
    /// <summary>
    /// The device class the host loads. Connect starts the capture form on its own STA thread, and
    /// from then on the form is driven only through SigCaptureFormWrapper, so the host may call
    /// from any thread. What the form produces reaches the host through the three events, raised
    /// on the form's thread.
    /// </summary>
    public class PadDevice
    {
        private const string PROP_REG_KEY_CURRENT_USER = "HKEY_CURRENT_USER\\SOFTWARE\\Topaz\\SigToolEHDPad\\Properties";

        private SigCaptureFormWrapper _sigCaptureForm;
        private AxSigPlusExWrapper _axSigPlusEx;
        private Thread _formThread;
        /// <summary>
        /// Written on the form's thread when the form starts closing and read on host threads in
        /// Deactivate and Disconnect, hence volatile.
        /// </summary>
        private volatile bool _formClosing;
        /// <summary>
        /// Gives NextEnabled and PreviousEnabled a field to read before the first Activate.
        /// </summary>
        private SignatureFieldInfo _field = new SignatureFieldInfo(null);

        public event EventHandler<SignatureData> NewSignatureData;

        public event EventHandler<UserActionData> NewUserAction;

        public event EventHandler<DeviceStatus> NewDeviceStatus;

        public virtual bool IsAlternate => false;

        public bool Active { get; private set; }

        public ConnectionState ConnectionState { get; private set; } = ConnectionState.NotConnected;

        public bool NextEnabled => _field.NextEnabled;

        public bool PreviousEnabled => _field.PreviousEnabled;

        /// <summary>
        /// For example "Connected Active" or "NotConnected Inactive"; used in log lines.
        /// </summary>
        public string ConnectStr => ConnectionState + (Active ? " Active" : " Inactive");

        /// <summary>
        /// The alternate pad keeps its window under its own key, as Option keeps its settings
        /// under names ending in 2.
        /// </summary>
        public string PropRegKeyCurrentUser => PROP_REG_KEY_CURRENT_USER + (IsAlternate ? "2" : "");

        public void Connect()
        {
            if (Option.LogEnabled)
            {
                // Logging starts before the form thread exists, so that thread's messages are
                // caught.
                Log.Init(Option.LogFilePath, GetType().Name);
                Log.Enabled = true;
            }
            _formClosing = false;
            using (var connected = new ManualResetEvent(false))
            {
                // A background thread does not keep the process alive if the host exits without
                // Disconnect.
                _formThread = new Thread(() => RunForm(connected)) { IsBackground = true, Name = GetType().Name };
                // The apartment must be chosen before Start, or SetApartmentState throws; the
                // pad's ActiveX control needs STA.
                _formThread.SetApartmentState(ApartmentState.STA);
                _formThread.Start();
                // Returns once ConnectPad has finished, whether the pad was found or not, so
                // ConnectionState is then Connected or NotConnected.
                connected.WaitOne();
            }
        }

        private void RunForm(ManualResetEvent connected)
        {
            var form = new SigCaptureForm(this, new Fingerprint(), out AxSigPlusEx axSigPlusEx);
            // Set before the form's closing disconnects the pad, so that a host answering that
            // NotConnected no longer calls into the closing form.
            form.FormClosing += (sender, e) => _formClosing = true;
            // Ends the message loop that RunForm's Application.Run started, which lets the thread
            // finish and Disconnect's Join return.
            form.FormClosed += (sender, e) => Application.ExitThread();
            if (!form.HideFormOnStartup)
            {
                form.Show();
            }
            // Forces the window handle to be created even when the form stays hidden, binding the
            // form to this thread.
            _ = form.Handle;
            _sigCaptureForm = new SigCaptureFormWrapper(form, axSigPlusEx);
            _axSigPlusEx = _sigCaptureForm.AxSigPlusEx;
            ConnectPad();
            // Released only after ConnectPad, so the host never sees a half-built connection.
            connected.Set();
            // A loop with no main form runs until ExitThread, so closing the form is what ends it.
            Application.Run();
        }

        private void ConnectPad()
        {
            SetConnectionState(ConnectionState.Connecting);
            // -1 for the type and 0 for the port mean the alternate pad keeps the control's own
            // setting.
            if (IsAlternate && Option.TabletType2 != -1)
            {
                _axSigPlusEx.TabletType = Option.TabletType2;
            }
            if (IsAlternate && Option.TabletComPort2 != 0)
            {
                _axSigPlusEx.TabletComPort = Option.TabletComPort2;
            }
            // The port is opened before the query, which asks the opened port whether a pad
            // answers.
            _axSigPlusEx.TabletState = 1;
            if (!_axSigPlusEx.TabletConnectQuery())
            {
                Log.Msg("Calling DisconnectPad from Connect {0}", ConnectStr);
                // The state becomes NotConnected first, so the status that SendException raises
                // next carries NotConnected with the exception.
                DisconnectPad(connectFailed: true);
                SendException(new DeviceException(ExceptionClass.FATAL, "Signature pad not found"));
                return;
            }
            SetConnectionState(ConnectionState.Connected);
            _sigCaptureForm.InitLcdButtonDims();
            _sigCaptureForm.CheckConnectTimer.Enabled = true;
            _sigCaptureForm.AcceptClicked += (sender, e) => SendUserAction(UserAction.Accept);
            _sigCaptureForm.ClearClicked += (sender, e) => SendUserAction(UserAction.ClearAndStayActive);
            _sigCaptureForm.NextClicked += (sender, e) => SendUserAction(UserAction.Next);
            _sigCaptureForm.PreviousClicked += (sender, e) => SendUserAction(UserAction.Previous);
        }

        public void Activate(SignatureFieldInfo field)
        {
            _field = field;
            if (_sigCaptureForm.HasSignatureOrFingerprint)
            {
                _sigCaptureForm.FingerprintClear();
                _sigCaptureForm.ClearTablet();
            }
            // 8 percent of the LCD height, kept between 12 and 28 with integer arithmetic: 240
            // gives 1920/100 = 19, 128 gives 10 and so 12, 480 gives 38 and so 28.
            _sigCaptureForm.AnnotationFontHeight = Math.Min(Math.Max(_sigCaptureForm.LcdYSize * 8 / 100, 12), 28);
            _sigCaptureForm.Annotation = field.DeviceText;
            Active = true;
            ActivatePad();
            _sigCaptureForm.Show();
            if (!Option.HideCapWin)
            {
                _sigCaptureForm.SetOnScreen();
            }
            _sigCaptureForm.BringWindowToTop(Option.TopWin);
            // Activated carries no signature data.
            SendUserAction(UserAction.Activated);
        }

        public void Deactivate()
        {
            // Once the form is closing the pad has been disconnected, so nothing is sent to it.
            if (!_formClosing)
            {
                DeactivatePad(false);
            }
        }

        public void Disconnect()
        {
            // A host calling after the form closed on its own skips straight to Join, because that
            // closing already disconnected the pad.
            if (_formThread?.IsAlive == true && !_formClosing)
            {
                SetConnectionState(ConnectionState.Disconnecting);
                DisconnectPad(connectFailed: false);
                // Closing the form sets _formClosing and then ends the message loop through
                // FormClosed.
                _sigCaptureForm.Close();
            }
            _formThread?.Join();
            _formThread = null;
        }

        public void ActivatePad()
        {
            _sigCaptureForm.ClearLcd();
            _sigCaptureForm.ShowAnnotationPageZero();
            _sigCaptureForm.ShowButtons();
            _sigCaptureForm.SetButtonStates();
        }

        public void DeactivatePad(bool clearSignature)
        {
            Active = false;
            _sigCaptureForm.DisableSigning();
            if (clearSignature)
            {
                _sigCaptureForm.FingerprintClear();
                _sigCaptureForm.ClearTablet();
            }
            _sigCaptureForm.ClearLcd();
            _sigCaptureForm.SetButtonStates();
        }

        public void DisconnectPad(bool connectFailed)
        {
            _sigCaptureForm.DisableCheckConnectTimer();
            if (!connectFailed)
            {
                // The port is closed only after a successful connect; after a failed query
                // TabletState is left as it is.
                _axSigPlusEx.TabletState = 0;
            }
            Active = false;
            SetConnectionState(ConnectionState.NotConnected);
        }

        public void SendSignature() => NewSignatureData?.Invoke(this, CurrentSignatureData());

        public void SendUserAction(UserAction action)
        {
            // For example Accept sends the image and data, while Activated or ClearAndStayActive
            // send null.
            bool withSignature = action == UserAction.Accept || action == UserAction.Next || action == UserAction.Previous;
            NewUserAction?.Invoke(this, new UserActionData(action, withSignature ? CurrentSignatureData() : (SignatureData?)null));
        }

        public void SendException(DeviceException deviceException) =>
            NewDeviceStatus?.Invoke(this, new DeviceStatus(ConnectionState, deviceException));

        /// <summary>
        /// The image is drawn at the active field's Width and Height.
        /// </summary>
        private SignatureData CurrentSignatureData() =>
            new SignatureData(_sigCaptureForm.GetImage(_field.Width, _field.Height), _sigCaptureForm.GetSigData());

        private void SetConnectionState(ConnectionState connectionState)
        {
            // Repeating the current state raises no event.
            if (ConnectionState != connectionState)
            {
                ConnectionState = connectionState;
                NewDeviceStatus?.Invoke(this, new DeviceStatus(connectionState));
            }
        }
    }
}
