/*
 * Hosts a COM signature-pad component inside a Windows Forms control so that forms can place it
 * and drive it from C#. AxHost creates the COM object from the class id, AttachInterfaces casts it
 * to the typed ocx interface, and CreateSink connects an event multicaster to the component's
 * event interface through a ConnectionPointCookie, which DetachSink later disconnects. Every
 * property and method checks that ocx is set, throws InvalidActiveXStateException while it is
 * null, and otherwise forwards the call unchanged, so nothing works until the underlying object
 * has been attached. The five events reach subscribers through internal Raise helpers. BackColor
 * and ForeColor are the only members that fall back to the Windows Forms values when ocx is
 * absent.
 */
namespace AxSIGPLUSLib
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    

    /// <summary>
    /// DefaultEvent makes TabletTimerEvent the handler the designer wires on a double-click.
    /// DesignTimeVisible keeps the control available on the design surface. ClsidAttribute tells
    /// AxHost which COM class to create, and that id must match the string passed to the base
    /// constructor further down.
    /// </summary>
    [DefaultEvent("TabletTimerEvent")]
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{69a40da3-4d42-11d0-86b0-0000c025864a}")]
    public class AxSigPlus : AxHost
    {
        /// <summary>
        /// Typed reference to the hosted COM object, assigned only in AttachInterfaces. Every
        /// member of the class reads it, and a null value means the component is not attached, so
        /// each member throws rather than calls through. The (object) cast in the checks compares
        /// the reference itself.
        /// </summary>
        private SIGPLUSLib._DSigPlus ocx;
        /// <summary>
        /// Sink object handed to the connection point. Holding it in a field keeps the managed sink
        /// reachable for as long as this control is alive, whatever references the COM side keeps.
        /// </summary>
        private AxSigPlusEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection produced by advising the sink, kept because DetachSink must disconnect this
        /// same object. It remains null when CreateSink fails.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Pattern shared by every COM property below. The DispId gives the component's dispatch id
        /// for the member. DesignerSerializationVisibility.Hidden stops the Windows Forms designer
        /// from writing the value into generated setup code, so any value must be assigned in code
        /// after the control exists. Being short, this property accepts only -32768 to 32767.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual short ImageFileFormat
        {
            // Each read is a fresh call into the component. Nothing is cached here, so two reads
            // can return different values if the component changes it in between.
            get
            {
                // Throws instead of returning a default because a null ocx leaves no object to
                // ask. The PropertyGet kind records in the exception that a read failed, not a
                // write.
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageFileFormat", AxHost.ActiveXInvokeKind.PropertyGet); }
                // The result is returned exactly as the interface gives it, with no conversion or
                // range check.
                return ocx.ImageFileFormat;
            }
            set
            {
                // Same guard for writes, tagged PropertySet. When ocx is null the value is not
                // kept anywhere and is lost with the exception, so it must be written again once
                // the component is attached.
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageFileFormat", AxHost.ActiveXInvokeKind.PropertySet); }
                // Forwarded without validation. If the COM call reports a failure, it arrives as
                // an exception from this line rather than as a return value.
                ocx.ImageFileFormat = value;
            }
        }

        /// <summary>
        /// A width above 32767 cannot be expressed. For example, 500 passes through unchanged, but
        /// 40000 only compiles with a cast, and an unchecked cast wraps it to -25536 (40000 -
        /// 65536).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual short ImageXSize
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageXSize", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImageXSize;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageXSize", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImageXSize = value;
            }
        }

        /// <summary>
        /// Independent of ImageXSize: neither setter touches the other, so the caller must keep any
        /// aspect ratio by setting both values.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual short ImageYSize
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageYSize", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImageYSize;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageYSize", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImageYSize = value;
            }
        }

        /// <summary>
        /// Separate from DisplayPenWidth further down. Setting one here does not change the other.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual short ImagePenWidth
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImagePenWidth", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImagePenWidth;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImagePenWidth", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImagePenWidth = value;
            }
        }

        /// <summary>
        /// The logical sizes and the start and stop values that follow are separate shorts with no
        /// cross-check in this class. Nothing here prevents, say, a stop value below its start
        /// value, so any rule linking them is left to the component.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual short TabletLogicalXSize
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletLogicalXSize", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletLogicalXSize;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletLogicalXSize", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletLogicalXSize = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual short TabletLogicalYSize
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletLogicalYSize", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletLogicalYSize;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletLogicalYSize", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletLogicalYSize = value;
            }
        }

        /// <summary>
        /// Each axis's start and stop are written in separate calls. Reading them in between
        /// returns whatever the component holds at that moment, which may be a mixed pair.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        public virtual short TabletXStart
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletXStart", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletXStart;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletXStart", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletXStart = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(8)]
        public virtual short TabletYStart
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletYStart", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletYStart;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletYStart", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletYStart = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(9)]
        public virtual short TabletXStop
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletXStop", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletXStop;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletXStop", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletXStop = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10)]
        public virtual short TabletYStop
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletYStop", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletYStop;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletYStop", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletYStop = value;
            }
        }

        /// <summary>
        /// Stored as short like most numeric settings. The number passes through as is, with no
        /// clamping to a range in this class.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(11)]
        public virtual short TabletFilterPoints
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletFilterPoints", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletFilterPoints;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletFilterPoints", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletFilterPoints = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(12)]
        public virtual short TabletTimingAdvance
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletTimingAdvance", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletTimingAdvance;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletTimingAdvance", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletTimingAdvance = value;
            }
        }

        /// <summary>
        /// A short; any meaning or limit of the number is the component's concern, because this
        /// setter only forwards it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(13)]
        public virtual short TabletComPort
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletComPort", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletComPort;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletComPort", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletComPort = value;
            }
        }

        /// <summary>
        /// Distinct from ImagePenWidth above; the two are read and written through different
        /// dispatch ids.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(14)]
        public virtual short DisplayPenWidth
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayPenWidth", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayPenWidth;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayPenWidth", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayPenWidth = value;
            }
        }

        /// <summary>
        /// A bool crosses to the component as the COM boolean type, and interop converts it in both
        /// directions, so callers work only with true and false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(15)]
        public virtual bool TabletLCDMode
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletLCDMode", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletLCDMode;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletLCDMode", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletLCDMode = value;
            }
        }

        /// <summary>
        /// One of the few int properties, so values above 32767 pass without narrowing. For
        /// example, 19200 would also fit a short, but 115200 needs the int.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(16)]
        public virtual int TabletBaudRate
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletBaudRate", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletBaudRate;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletBaudRate", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletBaudRate = value;
            }
        }

        /// <summary>
        /// Short-valued mode setting forwarded unchanged. No enumeration is defined here, so
        /// callers pass the raw number the component expects.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(17)]
        public virtual short SigCompressionMode
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SigCompressionMode", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.SigCompressionMode;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SigCompressionMode", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.SigCompressionMode = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(18)]
        public virtual bool OpaqueMode
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("OpaqueMode", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.OpaqueMode;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("OpaqueMode", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.OpaqueMode = value;
            }
        }

        /// <summary>
        /// Strings cross as COM BSTRs. Null and empty strings go to the component as given, and
        /// whatever the getter returns, null included, reaches the caller unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(19)]
        public virtual string TimeStamp
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TimeStamp", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TimeStamp;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TimeStamp", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TimeStamp = value;
            }
        }

        /// <summary>
        /// Text setting read and written whole in one call. No length or character check happens in
        /// this class.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(20)]
        public virtual string Annotate
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("Annotate", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.Annotate;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("Annotate", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.Annotate = value;
            }
        }

        /// <summary>
        /// This bool and ImageTimeStamp below are separate switches with separate dispatch ids, so
        /// changing one leaves the other as it was.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(21)]
        public virtual bool DisplayTimeStamp
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayTimeStamp", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayTimeStamp;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayTimeStamp", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayTimeStamp = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(22)]
        public virtual bool ImageTimeStamp
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageTimeStamp", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImageTimeStamp;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageTimeStamp", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImageTimeStamp = value;
            }
        }

        /// <summary>
        /// Same arrangement as the time-stamp switches: DisplayAnnotate and ImageAnnotate are
        /// independent flags.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(23)]
        public virtual bool DisplayAnnotate
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayAnnotate", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayAnnotate;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayAnnotate", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayAnnotate = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(24)]
        public virtual bool ImageAnnotate
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageAnnotate", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImageAnnotate;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageAnnotate", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImageAnnotate = value;
            }
        }

        /// <summary>
        /// A bool forwarded like the others. Its effect, if any, shows up in later calls such as
        /// the export or image methods, not in this setter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(25)]
        public virtual bool SaveSigInfo
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SaveSigInfo", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.SaveSigInfo;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SaveSigInfo", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.SaveSigInfo = value;
            }
        }

        /// <summary>
        /// Short-valued mode. As with every writable property here, setting it raises no event from
        /// this class.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(26)]
        public virtual short DisplayMode
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayMode", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayMode;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayMode", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayMode = value;
            }
        }

        /// <summary>
        /// Numeric mode forwarded without checking. Combining it with the encryption methods
        /// further down is up to the caller and the component.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(27)]
        public virtual short EncryptionMode
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("EncryptionMode", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.EncryptionMode;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("EncryptionMode", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.EncryptionMode = value;
            }
        }

        /// <summary>
        /// Both readable and writable. The getter asks the component each time, so it reflects
        /// changes made there as well as values written here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(28)]
        public virtual short TabletState
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletState", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletState;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletState", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletState = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(29)]
        public virtual short TabletRotation
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletRotation", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletRotation;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletRotation", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletRotation = value;
            }
        }

        /// <summary>
        /// The justify and zoom values are each a separate short. Nothing here computes one from
        /// another.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(30)]
        public virtual short JustifyX
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("JustifyX", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.JustifyX;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("JustifyX", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.JustifyX = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(31)]
        public virtual short JustifyY
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("JustifyY", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.JustifyY;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("JustifyY", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.JustifyY = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(32)]
        public virtual short JustifyMode
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("JustifyMode", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.JustifyMode;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("JustifyMode", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.JustifyMode = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(33)]
        public virtual short ZoomX
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ZoomX", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ZoomX;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ZoomX", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ZoomX = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(34)]
        public virtual short ZoomY
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ZoomY", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ZoomY;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ZoomY", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ZoomY = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(35)]
        public virtual short ZoomPower
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ZoomPower", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ZoomPower;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ZoomPower", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ZoomPower = value;
            }
        }

        /// <summary>
        /// Mode setting forwarded as a short, like TabletState and DisplayMode. Several of these
        /// can be changed in any order, because this class does not order them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(36)]
        public virtual short TabletMode
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletMode", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletMode;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletMode", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletMode = value;
            }
        }

        /// <summary>
        /// The position properties are int while the matching size properties are short, so a
        /// position can exceed 32767 but a size cannot.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(37)]
        public virtual int DisplayTimeStampPosX
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayTimeStampPosX", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayTimeStampPosX;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayTimeStampPosX", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayTimeStampPosX = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(38)]
        public virtual int DisplayTimeStampPosY
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayTimeStampPosY", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayTimeStampPosY;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayTimeStampPosY", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayTimeStampPosY = value;
            }
        }

        /// <summary>
        /// Short size value. Compare SetDisplayTimeStampData further down, which takes x, y and
        /// size all as shorts in one call.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(39)]
        public virtual short DisplayTimeStampSize
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayTimeStampSize", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayTimeStampSize;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayTimeStampSize", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayTimeStampSize = value;
            }
        }

        /// <summary>
        /// Image time-stamp position, int like its display counterpart. Each coordinate is set by
        /// its own call.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(40)]
        public virtual int ImageTimeStampPosX
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageTimeStampPosX", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImageTimeStampPosX;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageTimeStampPosX", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImageTimeStampPosX = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(41)]
        public virtual int ImageTimeStampPosY
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageTimeStampPosY", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImageTimeStampPosY;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageTimeStampPosY", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImageTimeStampPosY = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(42)]
        public virtual short ImageTimeStampSize
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageTimeStampSize", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImageTimeStampSize;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageTimeStampSize", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImageTimeStampSize = value;
            }
        }

        /// <summary>
        /// Annotation position, int. Positions and sizes here are separate properties with no
        /// combined setter at the property level.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(43)]
        public virtual int DisplayAnnotatePosX
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayAnnotatePosX", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayAnnotatePosX;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayAnnotatePosX", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayAnnotatePosX = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(44)]
        public virtual int DisplayAnnotatePosY
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayAnnotatePosY", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayAnnotatePosY;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayAnnotatePosY", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayAnnotatePosY = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(45)]
        public virtual short DisplayAnnotateSize
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayAnnotateSize", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayAnnotateSize;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayAnnotateSize", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayAnnotateSize = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(46)]
        public virtual int ImageAnnotatePosX
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageAnnotatePosX", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImageAnnotatePosX;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageAnnotatePosX", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImageAnnotatePosX = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(47)]
        public virtual int ImageAnnotatePosY
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageAnnotatePosY", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImageAnnotatePosY;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageAnnotatePosY", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImageAnnotatePosY = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(48)]
        public virtual short ImageAnnotateSize
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageAnnotateSize", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.ImageAnnotateSize;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImageAnnotateSize", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.ImageAnnotateSize = value;
            }
        }

        /// <summary>
        /// The whole value moves in one string, unlike GetSigData and SetSigData further down,
        /// which pass a string by reference.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(49)]
        public virtual string SigString
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SigString", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.SigString;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SigString", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.SigString = value;
            }
        }

        /// <summary>
        /// Short type code forwarded unchanged. No list of valid codes exists in this class.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(50)]
        public virtual short TabletType
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletType", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletType;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletType", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletType = value;
            }
        }

        /// <summary>
        /// A bool with both get and set forwarded to the component; the getter does not echo the
        /// last value assigned here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(51)]
        public virtual bool TabletComTest
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletComTest", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletComTest;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletComTest", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletComTest = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(52)]
        public virtual bool TabletInvisible
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletInvisible", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletInvisible;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletInvisible", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletInvisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(53)]
        public virtual bool TabletClippingMode
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletClippingMode", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletClippingMode;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletClippingMode", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletClippingMode = value;
            }
        }

        /// <summary>
        /// Display switches like this one are independent bools, and none of them triggers a
        /// repaint from this class.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(54)]
        public virtual bool DisplayWindowRes
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayWindowRes", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayWindowRes;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayWindowRes", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayWindowRes = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(55)]
        public virtual bool DisplayRotate
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayRotate", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayRotate;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayRotate", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayRotate = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(56)]
        public virtual bool DisplayRotateSave
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayRotateSave", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.DisplayRotateSave;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisplayRotateSave", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.DisplayRotateSave = value;
            }
        }

        /// <summary>
        /// Key material as a string, passed through unchanged in both directions. This class
        /// neither stores nor hides it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(57)]
        public virtual string KeyString
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("KeyString", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.KeyString;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("KeyString", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.KeyString = value;
            }
        }

        /// <summary>
        /// String property forwarded like KeyString. The AutoKey methods further down are a
        /// separate path with their own calls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(58)]
        public virtual string AutoKeyData
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("AutoKeyData", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.AutoKeyData;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("AutoKeyData", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.AutoKeyData = value;
            }
        }

        /// <summary>
        /// A bool forwarded to the component. Any effect on string results from other members
        /// belongs to the component.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(59)]
        public virtual bool AsciiDataMode
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("AsciiDataMode", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.AsciiDataMode;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("AsciiDataMode", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.AsciiDataMode = value;
            }
        }

        /// <summary>
        /// An int, not a short, so the full 32-bit range can be passed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(60)]
        public virtual int LCDCaptureMode
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDCaptureMode", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.LCDCaptureMode;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDCaptureMode", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.LCDCaptureMode = value;
            }
        }

        /// <summary>
        /// Int-valued setting forwarded unchanged; no unit conversion is applied here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(61)]
        public virtual int TabletResolution
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletResolution", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletResolution;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletResolution", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletResolution = value;
            }
        }

        /// <summary>
        /// Text and file-name variants come as separate properties. Setting one does not clear the
        /// other in this class.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(62)]
        public virtual string TabletText
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletText", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletText;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletText", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletText = value;
            }
        }

        /// <summary>
        /// A file path passed as a string. Nothing here checks that the file exists or expands a
        /// relative path.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(63)]
        public virtual string TabletTextFile
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletTextFile", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletTextFile;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletTextFile", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletTextFile = value;
            }
        }

        /// <summary>
        /// String graphic data forwarded whole. TabletGraphicFile below is the separate path-based
        /// property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(64)]
        public virtual string TabletGraphic
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletGraphic", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletGraphic;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletGraphic", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletGraphic = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(65)]
        public virtual string TabletGraphicFile
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletGraphicFile", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletGraphicFile;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletGraphicFile", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletGraphicFile = value;
            }
        }

        /// <summary>
        /// An int, so interval-like values above 32767 fit. This class itself starts no timer and
        /// raises TabletTimerEvent only when RaiseOnTabletTimerEvent is called.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(66)]
        public virtual int TabletTimer
        {
            get
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletTimer", AxHost.ActiveXInvokeKind.PropertyGet); }
                return ocx.TabletTimer;
            }
            set
            {
                if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletTimer", AxHost.ActiveXInvokeKind.PropertySet); }
                ocx.TabletTimer = value;
            }
        }

        /// <summary>
        /// Unlike the COM properties above, BackColor and ForeColor override Control members, are
        /// browsable in the property grid and never throw. They keep the Windows Forms value in
        /// base and mirror it to the component. ComAliasName records that the COM side holds the
        /// color as an unsigned 32-bit OLE color.
        /// </summary>
        [Browsable(true)]
        [DispId(-501)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public override Color BackColor
        {
            get
            {
                // Reads the component's color only when ocx exists and AxHost reports PropsValid.
                // Otherwise, for example before the object is created, the last value stored in
                // base is returned.
                if ((object)(ocx) != null && PropsValid())
                    return GetColorFromOleColor(ocx.BackColor);
                else
                    return base.BackColor;
            }
            set
            {
                // Stored in base first so the value survives while ocx is null and is what the
                // getter's fallback returns.
                base.BackColor = value;
                if ((object)(ocx) != null)
                {
                    // Converted to an OLE color before crossing. For example, Color.Red becomes
                    // 255, because OLE colors keep red in the low byte.
                    ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }

        [DispId(-513)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [ComAliasName("System.UInt32")]
        public override Color ForeColor
        {
            get
            {
                // Same fallback rule as BackColor: the component's value is used only when it can
                // be read, and the base value is used otherwise.
                if ((object)(ocx) != null && PropsValid())
                    return GetColorFromOleColor(ocx.ForeColor);
                else
                    return base.ForeColor;
            }
            set
            {
                // Kept in base even when forwarding is impossible, so a color set before
                // attachment is not lost from the Windows Forms side.
                base.ForeColor = value;
                if ((object)(ocx) != null)
                {
                    // Forwarded in OLE form. The getter converts back with GetColorFromOleColor,
                    // which closes the round trip.
                    ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }

        // Event declarations

        /// <summary>
        /// Event used in tablet timer.
        /// </summary>
        public event EventHandler TabletTimerEvent;

        /// <summary>
        /// Event used for tablet pen down.
        /// </summary>
        public event EventHandler PenDown;

        /// <summary>
        /// Event used for tablet pen up.
        /// </summary>
        public event EventHandler PenUp;

        /// <summary>
        /// Event for mouse click on ctrl.
        /// </summary>
        public event EventHandler Clicked;

        /// <summary>
        /// Event for pen point.
        /// </summary>
        public event EventHandler PenPoint;

        /// <summary>
        /// Hands the class id to AxHost as a string, and AxHost later creates the COM object from
        /// it. The same id appears in ClsidAttribute above, and the two must agree.
        /// </summary>
        public AxSigPlus()
            : base("69a40da3-4d42-11d0-86b0-0000c025864a")
        {
            // Registers AboutBox as the handler AxHost uses for its about action. AboutBox throws
            // while ocx is null, so the action only works after the component is attached.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Methods below follow the property pattern with MethodInvoke as the exception kind: a
        /// guard on ocx, then one forwarded call whose result, if any, is returned unchanged. Each
        /// is virtual, so a subclass can override it to log or adjust arguments before they reach
        /// the component.
        /// </summary>
        public virtual void SetLCDType(short newValue)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetLCDType", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetLCDType(newValue);
        }

        /// <summary>
        /// Takes an int, so delays beyond 32767 of whatever unit the component uses can be passed.
        /// </summary>
        public virtual void SetSpecialCloseDelay(int newValue)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetSpecialCloseDelay", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetSpecialCloseDelay(newValue);
        }

        /// <summary>
        /// Reached directly or through the delegate registered in the constructor. Either way it
        /// throws while ocx is null.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.AboutBox();
        }

        /// <summary>
        /// The bool is the component's own result. This class does not turn false into an
        /// exception, so callers must check it.
        /// </summary>
        public virtual bool LCDSetWindow(short xPos, short yPos, short xSize, short ySize)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDSetWindow", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LCDSetWindow(xPos, yPos, xSize, ySize);
        }

        /// <summary>
        /// fileName goes to the component unchanged. Nothing here checks that the file exists, and
        /// a false return is the only failure signal besides an exception.
        /// </summary>
        public virtual bool LCDWriteFile(short dest, short mode, short xPos, short yPos, short xSize, short ySize, short format, string fileName)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDWriteFile", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LCDWriteFile(dest, mode, xPos, yPos, xSize, ySize, format, fileName);
        }

        /// <summary>
        /// hexString is forwarded as is, with no check of its characters or length in this class.
        /// </summary>
        public virtual bool LCDWriteString(short dest, short mode, short xPos, short yPos, short xSize, short ySize, short format, string hexString)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDWriteString", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LCDWriteString(dest, mode, xPos, yPos, xSize, ySize, format, hexString);
        }

        /// <summary>
        /// The bitmap handle travels as a 32-bit int, so an IntPtr must be narrowed first, for
        /// example with ToInt32, which throws OverflowException when the value does not fit.
        /// Nothing in this class releases the handle afterwards.
        /// </summary>
        public virtual bool LCDWriteBitmap(short dest, short mode, short xPos, short yPos, short xSize, short ySize, int bitmapHandle)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDWriteBitmap", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LCDWriteBitmap(dest, mode, xPos, yPos, xSize, ySize, bitmapHandle);
        }

        /// <summary>
        /// Same coordinate parameters as the write calls, all short, and the same bool result to
        /// check.
        /// </summary>
        public virtual bool LCDRefresh(short mode, short xPos, short yPos, short xSize, short ySize)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDRefresh", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LCDRefresh(mode, xPos, yPos, xSize, ySize);
        }

        /// <summary>
        /// No hot-spot state is kept in this class. Adding, querying and clearing all go straight
        /// to the component.
        /// </summary>
        public virtual void KeyPadAddHotSpot(short keyCode, short coordToUse, short xPos, short yPos, short xSize, short ySize)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("KeyPadAddHotSpot", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.KeyPadAddHotSpot(keyCode, coordToUse, xPos, yPos, xSize, ySize);
        }

        /// <summary>
        /// Returns a short from the component for the given key code. Its meaning is defined there,
        /// not here.
        /// </summary>
        public virtual short KeyPadQueryHotSpot(short keyCode)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("KeyPadQueryHotSpot", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.KeyPadQueryHotSpot(keyCode);
        }

        public virtual void KeyPadClearHotSpotList()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("KeyPadClearHotSpotList", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.KeyPadClearHotSpotList();
        }

        /// <summary>
        /// The flag is a short rather than a bool, like several enable-style parameters in this
        /// class, so pass the number the component expects.
        /// </summary>
        public virtual void ClearSigWindow(short inside)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ClearSigWindow", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.ClearSigWindow(inside);
        }

        /// <summary>
        /// Four ints forwarded in one call, so the values always arrive together rather than one at
        /// a time.
        /// </summary>
        public virtual void SetGreyScaleParams(int velocity0, int velocityRange, int greyOffset, int greyGain)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetGreyScaleParams", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetGreyScaleParams(velocity0, velocityRange, greyOffset, greyGain);
        }

        /// <summary>
        /// height, width and weight are int while italic, underline and pitchAndFamily are short.
        /// All seven go over in a single call, which SigSetFont further down repeats with the same
        /// signature.
        /// </summary>
        public virtual void LCDSetFont(int height, int width, int weight, short italic, short underline, short pitchAndFamily, string faceName)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDSetFont", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.LCDSetFont(height, width, weight, italic, underline, pitchAndFamily, faceName);
        }

        /// <summary>
        /// Returns the component's success flag for loading the named image. fitToWindow is a
        /// short, not a bool.
        /// </summary>
        public virtual bool SetBackground(string imageFileName, short fitToWindow)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetBackground", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.SetBackground(imageFileName, fitToWindow);
        }

        /// <summary>
        /// The mask is forwarded unchanged. The Raise helpers at the end of the class do not
        /// consult it, so any filtering of events happens in the component.
        /// </summary>
        public virtual void SetEventEnableMask(short eventMask)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetEventEnableMask", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetEventEnableMask(eventMask);
        }

        /// <summary>
        /// Takes no index, unlike GetTabletSerialNumber further down, which selects a tablet by an
        /// int index.
        /// </summary>
        public virtual int TabletSerialNumber()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletSerialNumber", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.TabletSerialNumber();
        }

        public virtual int TabletModelNumber()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletModelNumber", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.TabletModelNumber();
        }

        /// <summary>
        /// Three doubles forwarded together. No clamping happens here.
        /// </summary>
        public virtual void SetDynamicPressure(double factor, double finalFactor, double offset)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetDynamicPressure", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetDynamicPressure(factor, finalFactor, offset);
        }

        /// <summary>
        /// Pressure-map count and entries are set through separate calls. This class keeps no copy
        /// of the map, so entries cannot be read back through it.
        /// </summary>
        public virtual void SetPressureMapPoints(short mapPoints)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetPressureMapPoints", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetPressureMapPoints(mapPoints);
        }

        /// <summary>
        /// Both index and value are short. Nothing here checks index against the count passed to
        /// SetPressureMapPoints.
        /// </summary>
        public virtual void SetPressureMap(short index, short value)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetPressureMap", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetPressureMap(index, value);
        }

        /// <summary>
        /// A plain forward with no arguments. Calling it repeatedly is not guarded against in this
        /// class.
        /// </summary>
        public virtual void InitSigPlus()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("InitSigPlus", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.InitSigPlus();
        }

        /// <summary>
        /// Short-valued switch passed through unchanged.
        /// </summary>
        public virtual void DisableMessageBoxes(short state)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisableMessageBoxes", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.DisableMessageBoxes(state);
        }

        /// <summary>
        /// Returns the mask as a short, the same type SetEventEnableMask takes, so a value can be
        /// saved and restored later.
        /// </summary>
        public virtual short GetEventEnableMask()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetEventEnableMask", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetEventEnableMask();
        }

        /// <summary>
        /// The buffer calls keep no state in this class. Any required order between write, size,
        /// byte reads and close is enforced by the component, if at all.
        /// </summary>
        public virtual void BitMapBufferWrite()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("BitMapBufferWrite", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.BitMapBufferWrite();
        }

        /// <summary>
        /// The size comes back as an int, so it can exceed 32767 and should index with an int loop
        /// variable.
        /// </summary>
        public virtual int BitMapBufferSize()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("BitMapBufferSize", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.BitMapBufferSize();
        }

        /// <summary>
        /// The index is an int but the result is a short, so storing results in a byte array needs
        /// an explicit cast for each value.
        /// </summary>
        public virtual short BitMapBufferByte(int byteIndex)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("BitMapBufferByte", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.BitMapBufferByte(byteIndex);
        }

        /// <summary>
        /// Forwarded like the other buffer calls; nothing here frees or resets local state.
        /// </summary>
        public virtual void BitMapBufferClose()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("BitMapBufferClose", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.BitMapBufferClose();
        }

        /// <summary>
        /// An int result, forwarded without interpretation.
        /// </summary>
        public virtual int GetLCDSize()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetLCDSize", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetLCDSize();
        }

        /// <summary>
        /// str is passed whole and the int result returned unchanged. A null string crosses as a
        /// null BSTR.
        /// </summary>
        public virtual int GetLCDStringSize(string str)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetLCDStringSize", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetLCDStringSize(str);
        }

        /// <summary>
        /// Returns the component's string as given, possibly null.
        /// </summary>
        public virtual string GetSigPlusVersionString()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetSigPlusVersionString", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetSigPlusVersionString();
        }

        /// <summary>
        /// The address string is forwarded without parsing or validation.
        /// </summary>
        public virtual void SetIPAddress(string iPAddress)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetIPAddress", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetIPAddress(iPAddress);
        }

        /// <summary>
        /// The call is synchronous: this class adds no timeout of its own, so the calling thread,
        /// usually the UI thread, waits until the component returns. timeOut is forwarded as an
        /// int.
        /// </summary>
        public virtual string LCDSendCmdString(string cmdString, short returnCount, int timeOut)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDSendCmdString", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LCDSendCmdString(cmdString, returnCount, timeOut);
        }

        /// <summary>
        /// Returns an int counter read from the component at the moment of the call.
        /// </summary>
        public virtual int GetBadPointCounter()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetBadPointCounter", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetBadPointCounter();
        }

        /// <summary>
        /// Same seven-parameter layout as LCDSetFont, but a separate dispatch member, so setting
        /// one font does not set the other.
        /// </summary>
        public virtual void SigSetFont(int height, int width, int weight, short italic, short underline, short pitchAndFamily, string faceName)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SigSetFont", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SigSetFont(height, width, weight, italic, underline, pitchAndFamily, faceName);
        }

        /// <summary>
        /// The message string is passed through as is.
        /// </summary>
        public virtual void SigMessage(string message)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SigMessage", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SigMessage(message);
        }

        /// <summary>
        /// Like LCDWriteBitmap, the handle is a 32-bit int, and ownership stays with the caller,
        /// since nothing here releases it.
        /// </summary>
        public virtual void SetBackgroundHandle(int backgroundHandle, short fitToWindow)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetBackgroundHandle", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetBackgroundHandle(backgroundHandle, fitToWindow);
        }

        /// <summary>
        /// Returns an int, wider than the short returned for X and Y further down. Both indices are
        /// short.
        /// </summary>
        public virtual int GetPointTValue(short strokeIdx, short pointIdx)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetPointTValue", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetPointTValue(strokeIdx, pointIdx);
        }

        /// <summary>
        /// Returns a plain object, because the COM result is untyped here. Check its runtime type
        /// before casting.
        /// </summary>
        public virtual object GetBitmapBufferBytes()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetBitmapBufferBytes", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetBitmapBufferBytes();
        }

        /// <summary>
        /// enable is a short and the two size parameters are int, forwarded together in one call.
        /// </summary>
        public virtual void SetAntiAliasParameters(short enable, int lineScale, int spotSize)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetAntiAliasParameters", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetAntiAliasParameters(enable, lineScale, spotSize);
        }

        /// <summary>
        /// A short switch rather than a bool.
        /// </summary>
        public virtual void SetEnableColor(short enable)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetEnableColor", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetEnableColor(enable);
        }

        /// <summary>
        /// The bool comes straight from the component at call time. Nothing here caches the
        /// connection state.
        /// </summary>
        public virtual bool TabletConnectQuery()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TabletConnectQuery", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.TabletConnectQuery();
        }

        /// <summary>
        /// The Tiff calls are three separate forwards. The class does not check that start comes
        /// before add or write.
        /// </summary>
        public virtual void LCDTiffStart(short size)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDTiffStart", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.LCDTiffStart(size);
        }

        /// <summary>
        /// Each call passes a single short, so large data needs one call per value, each crossing
        /// COM.
        /// </summary>
        public virtual void LCDTiffAdd(short data)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDTiffAdd", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.LCDTiffAdd(data);
        }

        /// <summary>
        /// Returns the component's success flag. Check for false, because no exception is raised
        /// for it here.
        /// </summary>
        public virtual bool LCDTiffWrite(short dest, short mode, short xPos, short yPos, short xSize, short ySize)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDTiffWrite", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LCDTiffWrite(dest, mode, xPos, yPos, xSize, ySize);
        }

        /// <summary>
        /// A short used as a switch for the keypad behaviour.
        /// </summary>
        public virtual void KeyPadEnableTapOnly(short enable)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("KeyPadEnableTapOnly", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.KeyPadEnableTapOnly(enable);
        }

        /// <summary>
        /// An int result like GetPointTValue, indexed by short stroke and point numbers.
        /// </summary>
        public virtual int GetPointPValue(short strokeIdx, short pointIdx)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetPointPValue", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetPointPValue(strokeIdx, pointIdx);
        }

        /// <summary>
        /// A setter and getter pair stands in for a property. GetSavePressureData asks the
        /// component each time rather than echoing the value passed here.
        /// </summary>
        public virtual void SetSavePressureData(bool newValue)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetSavePressureData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetSavePressureData(newValue);
        }

        public virtual bool GetSavePressureData()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetSavePressureData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetSavePressureData();
        }

        /// <summary>
        /// Same pair arrangement as the pressure-data pair, with a bool in both directions.
        /// </summary>
        public virtual void SetSaveTimeData(bool newValue)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetSaveTimeData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetSaveTimeData(newValue);
        }

        public virtual bool GetSaveTimeData()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetSaveTimeData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetSaveTimeData();
        }

        /// <summary>
        /// Short resolution value forwarded. GetImageScreenResolution reads it back from the
        /// component.
        /// </summary>
        public virtual void SetImageScreenResolution(short newValue)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetImageScreenResolution", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetImageScreenResolution(newValue);
        }

        public virtual short GetImageScreenResolution()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetImageScreenResolution", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetImageScreenResolution();
        }

        /// <summary>
        /// Like LCDSendCmdString, it blocks the caller until the component returns. cmdCount and
        /// returnCount are shorts and timeOut is an int.
        /// </summary>
        public virtual string LCDSendCommandData(string cmdData, short cmdCount, short returnCount, int timeOut)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDSendCommandData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LCDSendCommandData(cmdData, cmdCount, returnCount, timeOut);
        }

        /// <summary>
        /// Three shorts sent together. SetLCDCompressionParameters below takes a fourth mode value
        /// and is a separate call.
        /// </summary>
        public virtual void SetLCDCompression(short lCDCompEnable, short lCDCompFast, short lCDCompSlow)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetLCDCompression", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetLCDCompression(lCDCompEnable, lCDCompFast, lCDCompSlow);
        }

        /// <summary>
        /// Pixel depth as a short, with no check against supported values here.
        /// </summary>
        public virtual void SetLCDPixelDepth(short newPixelDepth)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetLCDPixelDepth", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetLCDPixelDepth(newPixelDepth);
        }

        /// <summary>
        /// Logging switch and path are separate calls, so the caller decides the order in which
        /// they are applied.
        /// </summary>
        public virtual void SetLogEnable(bool logEnable)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetLogEnable", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetLogEnable(logEnable);
        }

        /// <summary>
        /// The path is forwarded unchanged. Nothing here creates folders or checks permissions.
        /// </summary>
        public virtual void SetLogFilePath(string logFilePath)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetLogFilePath", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetLogFilePath(logFilePath);
        }

        /// <summary>
        /// Temporary path forwarded as a string, unchecked.
        /// </summary>
        public virtual void SetWMFTempPath(string newPath)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetWMFTempPath", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetWMFTempPath(newPath);
        }

        /// <summary>
        /// Ini path forwarded as a string. No file access happens in this class.
        /// </summary>
        public virtual void SetLocalIniFilePath(string newPath)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetLocalIniFilePath", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetLocalIniFilePath(newPath);
        }

        /// <summary>
        /// Capture is switched on and off by two parameterless calls. This class tracks no capture
        /// state of its own.
        /// </summary>
        public virtual void EnableTabletCapture()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("EnableTabletCapture", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.EnableTabletCapture();
        }

        public virtual void DisableTabletCapture()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("DisableTabletCapture", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.DisableTabletCapture();
        }

        /// <summary>
        /// Four shorts in one call, independent of the three-value SetLCDCompression above.
        /// </summary>
        public virtual void SetLCDCompressionParameters(short lCDCompMode, short lCDZCompMode, short lCDCompFast, short lCDCompSlow)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetLCDCompressionParameters", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetLCDCompressionParameters(lCDCompMode, lCDZCompMode, lCDCompFast, lCDCompSlow);
        }

        /// <summary>
        /// The image calls are separate forwards. Create, write and send order is not enforced
        /// here.
        /// </summary>
        public virtual void LCDCreateImage()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDCreateImage", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.LCDCreateImage();
        }

        /// <summary>
        /// Positions are int here, unlike the short coordinates of the LCD write calls.
        /// </summary>
        public virtual void LCDWriteStringToImage(int xPos, int yPos, string str)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDWriteStringToImage", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.LCDWriteStringToImage(xPos, yPos, str);
        }

        /// <summary>
        /// The bool result reports the component's outcome of the send.
        /// </summary>
        public virtual bool LCDSendImage(short dest, short mode)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDSendImage", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LCDSendImage(dest, mode);
        }

        /// <summary>
        /// Returns a bool rather than throwing for a rejected path. GetTabletPortPath reads the
        /// current path back.
        /// </summary>
        public virtual bool SetTabletPortPath(string newPortPath)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetTabletPortPath", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.SetTabletPortPath(newPortPath);
        }

        /// <summary>
        /// Returns a short from the component. Unlike most setters, it has a result to inspect.
        /// </summary>
        public virtual short SetAntiAliasEnable(short enable)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetAntiAliasEnable", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.SetAntiAliasEnable(enable);
        }

        /// <summary>
        /// A plain short-in, short-out forward.
        /// </summary>
        public virtual short TestFunction(short param)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("TestFunction", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.TestFunction(param);
        }

        /// <summary>
        /// A bool switch forwarded unchanged.
        /// </summary>
        public virtual void SetMultiUsbEnable(bool enable)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetMultiUsbEnable", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetMultiUsbEnable(enable);
        }

        /// <summary>
        /// The retry count, transfer size and delay are three independent calls. Size and count are
        /// short, and the delay is an int.
        /// </summary>
        public virtual void SetLCDRetryCount(short retryCount)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetLCDRetryCount", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetLCDRetryCount(retryCount);
        }

        public virtual void SetLCDTransferSize(short transferSize)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetLCDTransferSize", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetLCDTransferSize(transferSize);
        }

        public virtual void SetLCDTransferDelay(int transferDelay)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetLCDTransferDelay", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetLCDTransferDelay(transferDelay);
        }

        /// <summary>
        /// An int count, read live from the component.
        /// </summary>
        public virtual int GetNumberOfHotSpotPoints()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetNumberOfHotSpotPoints", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetNumberOfHotSpotPoints();
        }

        /// <summary>
        /// Returns the component's string, possibly null.
        /// </summary>
        public virtual string GetTabletPortPath()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetTabletPortPath", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetTabletPortPath();
        }

        /// <summary>
        /// Same parameters and handle rules as LCDWriteBitmap, forwarded to a different dispatch
        /// member.
        /// </summary>
        public virtual bool LCDWriteWindowedBitmap(short dest, short mode, short xPos, short yPos, short xSize, short ySize, int bitmapHandle)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDWriteWindowedBitmap", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LCDWriteWindowedBitmap(dest, mode, xPos, yPos, xSize, ySize, bitmapHandle);
        }

        /// <summary>
        /// Takes an int, while GetSerialNumberToUse returns a uint. Values from 0 to int.MaxValue
        /// fit both types, so convert to a common type before comparing.
        /// </summary>
        public virtual void SetSerialNumberToUse(int newValue)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetSerialNumberToUse", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetSerialNumberToUse(newValue);
        }

        /// <summary>
        /// The unsigned result cannot be negative, so a negative int passed to the setter cannot
        /// come back as the same number.
        /// </summary>
        public virtual uint GetSerialNumberToUse()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetSerialNumberToUse", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetSerialNumberToUse();
        }

        /// <summary>
        /// An int count from the component. The indexed getters below take an int index, and this
        /// class does not check it against the count.
        /// </summary>
        public virtual int GetNumberOfAttachedTablets()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetNumberOfAttachedTablets", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetNumberOfAttachedTablets();
        }

        /// <summary>
        /// Indexed variant of TabletSerialNumber. The index goes to the component unchecked.
        /// </summary>
        public virtual int GetTabletSerialNumber(int tabletIndex)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetTabletSerialNumber", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetTabletSerialNumber(tabletIndex);
        }

        public virtual int GetTabletModelNumber(int tabletIndex)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetTabletModelNumber", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetTabletModelNumber(tabletIndex);
        }

        /// <summary>
        /// The port number is an int, so values above 32767 fit.
        /// </summary>
        public virtual void SetSigSocketPort(int portNumber)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetSigSocketPort", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetSigSocketPort(portNumber);
        }

        /// <summary>
        /// Both parameters are short. LCDStopVideo takes none.
        /// </summary>
        public virtual void LCDPlayVideo(short videoNumber, short replayMode)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDPlayVideo", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.LCDPlayVideo(videoNumber, replayMode);
        }

        public virtual void LCDStopVideo()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDStopVideo", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.LCDStopVideo();
        }

        /// <summary>
        /// A bool switch forwarded unchanged.
        /// </summary>
        public virtual void SetTranslateBitmapEnable(bool enable)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetTranslateBitmapEnable", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetTranslateBitmapEnable(enable);
        }

        /// <summary>
        /// Returns the component's bool result. No exception is raised here when it is false.
        /// </summary>
        public virtual bool EnableTabletEncryption()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("EnableTabletEncryption", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.EnableTabletEncryption();
        }

        /// <summary>
        /// Two bools sent together in one call.
        /// </summary>
        public virtual void SetTabletEncryptionModes(bool hostMode, bool tabletMode)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetTabletEncryptionModes", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetTabletEncryptionModes(hostMode, tabletMode);
        }

        /// <summary>
        /// A bool switch forwarded unchanged.
        /// </summary>
        public virtual void SetUseSHA2Hash(bool newValue)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetUseSHA2Hash", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetUseSHA2Hash(newValue);
        }

        /// <summary>
        /// A parameterless forward. This class holds no signature data of its own to clear.
        /// </summary>
        public virtual void ClearTablet()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ClearTablet", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.ClearTablet();
        }

        /// <summary>
        /// Returns the component's success flag. Export and import both take just a file name and
        /// do no path checks here.
        /// </summary>
        public virtual bool ExportSigFile(string fileName)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ExportSigFile", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.ExportSigFile(fileName);
        }

        public virtual bool ImportSigFile(string fileName)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("ImportSigFile", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.ImportSigFile(fileName);
        }

        /// <summary>
        /// Returns a short count, narrower than the int returned by GetOposTotalPoints.
        /// </summary>
        public virtual short NumberOfTabletPoints()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("NumberOfTabletPoints", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.NumberOfTabletPoints();
        }

        /// <summary>
        /// The bool result is the only failure signal besides an exception. The file name is not
        /// checked here.
        /// </summary>
        public virtual bool WriteImageFile(string fileName)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("WriteImageFile", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.WriteImageFile(fileName);
        }

        /// <summary>
        /// Counts and indices for strokes and points are all short, so an int loop variable needs a
        /// cast on every call.
        /// </summary>
        public virtual short GetNumberOfStrokes()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetNumberOfStrokes", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetNumberOfStrokes();
        }

        public virtual short GetNumPointsForStroke(short strokeNumber)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetNumPointsForStroke", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetNumPointsForStroke(strokeNumber);
        }

        /// <summary>
        /// Stroke and point highlighting are separate calls, each taking a short number.
        /// </summary>
        public virtual void HighlightStroke(short strokeNumber)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("HighlightStroke", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.HighlightStroke(strokeNumber);
        }

        public virtual void HighlightPoint(short pointNumber)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("HighlightPoint", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.HighlightPoint(pointNumber);
        }

        /// <summary>
        /// Takes x, y and size as shorts in one call, whereas the DisplayTimeStampPosX and PosY
        /// properties are int.
        /// </summary>
        public virtual void SetDisplayTimeStampData(short x, short y, short size)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetDisplayTimeStampData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetDisplayTimeStampData(x, y, size);
        }

        public virtual void SetImageTimeStampData(short x, short y, short size)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetImageTimeStampData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetImageTimeStampData(x, y, size);
        }

        /// <summary>
        /// Same three-short layout as the time-stamp data setters.
        /// </summary>
        public virtual void SetDisplayAnnotateData(short x, short y, short size)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetDisplayAnnotateData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetDisplayAnnotateData(x, y, size);
        }

        public virtual void SetImageAnnotateData(short x, short y, short size)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetImageAnnotateData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetImageAnnotateData(x, y, size);
        }

        /// <summary>
        /// A parameterless forward. The time-stamp text it may produce is read through the
        /// TimeStamp property.
        /// </summary>
        public virtual void AutoTimeStamp()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("AutoTimeStamp", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.AutoTimeStamp();
        }

        /// <summary>
        /// One short per call, so a run of data needs one COM round trip per value.
        /// </summary>
        public virtual void AddSerialByte(short serialByte)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("AddSerialByte", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.AddSerialByte(serialByte);
        }

        /// <summary>
        /// X and Y come back as short, while T and P come back as int. Both indices are short.
        /// </summary>
        public virtual short GetPointXValue(short strokeIdx, short pointIdx)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetPointXValue", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetPointXValue(strokeIdx, pointIdx);
        }

        public virtual short GetPointYValue(short strokeIdx, short pointIdx)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetPointYValue", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetPointYValue(strokeIdx, pointIdx);
        }

        /// <summary>
        /// keyData is passed by reference, so the component may replace the caller's string.
        /// Re-read the variable after the call.
        /// </summary>
        public virtual void SetKey(ref string keyData)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetKey", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetKey(ref keyData);
        }

        /// <summary>
        /// The result comes back through the reference, not a return value. Pass a variable, since
        /// the component writes into it.
        /// </summary>
        public virtual void GetKey(ref string keyData)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetKey", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.GetKey(ref keyData);
        }

        /// <summary>
        /// The AutoKey calls are three separate forwards. This class keeps no state between them.
        /// </summary>
        public virtual void AutoKeyStart()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("AutoKeyStart", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.AutoKeyStart();
        }

        /// <summary>
        /// buffer is by reference, so the caller's string may be changed on return.
        /// </summary>
        public virtual void AutoKeyAddData(ref string buffer)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("AutoKeyAddData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.AutoKeyAddData(ref buffer);
        }

        public virtual void AutoKeyFinish()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("AutoKeyFinish", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.AutoKeyFinish();
        }

        /// <summary>
        /// The int and ASCII receipt getters are separate calls, and nothing here links their
        /// results.
        /// </summary>
        public virtual int GetKeyReceipt()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetKeyReceipt", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetKeyReceipt();
        }

        public virtual string GetKeyReceiptAscii()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetKeyReceiptAscii", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetKeyReceiptAscii();
        }

        public virtual int GetSigReceipt()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetSigReceipt", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetSigReceipt();
        }

        public virtual string GetSigReceiptAscii()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetSigReceiptAscii", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetSigReceiptAscii();
        }

        /// <summary>
        /// A short index selects the field, and the string result is returned as given.
        /// </summary>
        public virtual string GetTrackGemField(short index)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetTrackGemField", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetTrackGemField(index);
        }

        /// <summary>
        /// Returns the component's success flag. fileName and index are forwarded unchecked.
        /// </summary>
        public virtual bool LoadTrackGemSig(string fileName, short index)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LoadTrackGemSig", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.LoadTrackGemSig(fileName, index);
        }

        /// <summary>
        /// An int total from the component, read at call time.
        /// </summary>
        public virtual int GetOposTotalPoints()
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetOposTotalPoints", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetOposTotalPoints();
        }

        /// <summary>
        /// Returns an int and also writes the string through the reference, so the caller gets two
        /// outputs from one call.
        /// </summary>
        public virtual int GetOposPointArray(ref string pointArray)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetOposPointArray", AxHost.ActiveXInvokeKind.MethodInvoke); }
            return ocx.GetOposPointArray(ref pointArray);
        }

        /// <summary>
        /// sigData is by reference: the component fills the caller's variable, so pass a variable
        /// rather than relying on a return value.
        /// </summary>
        public virtual void GetSigData(ref string sigData)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("GetSigData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.GetSigData(ref sigData);
        }

        /// <summary>
        /// By reference as well, so the component may replace the caller's string even though this
        /// call sends data.
        /// </summary>
        public virtual void SetSigData(ref string sigData)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetSigData", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetSigData(ref sigData);
        }

        /// <summary>
        /// Seven shorts in one call, so the mapping values arrive together.
        /// </summary>
        public virtual void LCDSetTabletMap(short lCDType, short lCDXSize, short lCDYSize, short lCDXStart, short lCDYStart, short lCDXStop, short lCDYStop)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("LCDSetTabletMap", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.LCDSetTabletMap(lCDType, lCDXSize, lCDYSize, lCDXStart, lCDYStart, lCDXStop, lCDYStop);
        }

        /// <summary>
        /// coords is forwarded with the four window values in one call. Nothing here checks that
        /// the sizes are positive.
        /// </summary>
        public virtual void SetSigWindow(short coords, short xPos, short yPos, short xSize, short ySize)
        {
            if ((object)(ocx) == null) { throw new AxHost.InvalidActiveXStateException("SetSigWindow", AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetSigWindow(coords, xPos, yPos, xSize, ySize);
        }

        /// <summary>
        /// Connects the component's events to managed code: the multicaster is built around this
        /// control and registered as the listener for the _DSigPlusEvents interface on ocx.
        /// </summary>
        protected override void CreateSink()
        {
            // Create the event multicaster using the helper class AxSigPlusEventMulticaster and then
            // create our ConnectionPointCookie
            try
            {
                // Created before the cookie because the connection needs an existing sink object.
                // It is given this control, the class that owns the internal Raise helpers.
                eventMulticaster = new AxSigPlusEventMulticaster(this);
                // Advises the sink on ocx for the given event interface type. If ocx is null or
                // the connection cannot be made, the exception is caught below, cookie stays null
                // and no event ever fires, without any error reaching the caller.
                cookie = new ConnectionPointCookie(this.ocx, eventMulticaster, typeof(SIGPLUSLib._DSigPlusEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Undoes CreateSink by disconnecting the saved cookie, so the component stops calling into
        /// the sink.
        /// </summary>
        protected override void DetachSink()
        {
            // This will automatically detach the multicaster.
            try
            {
                // A missing cookie or a failing disconnect ends in the catch, so teardown
                // continues either way.
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Keeps a typed interface to the COM object. CreateSink reads ocx, so events are connected
        /// only when this has already succeeded.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // Acquire the interface pointer and assign it to an interface type specific to this ActiveX control 
            try
            {
                // GetOcx returns a plain object, and this cast is what makes ocx non-null. If it
                // throws, the catch discards the error and ocx stays null, so every member later
                // throws InvalidActiveXStateException instead of failing here.
                ocx = (SIGPLUSLib._DSigPlus) this.GetOcx();
            }
            catch (Exception)
            {
            }

        }

        // Helper methods for raising typed events
        internal void RaiseOnTabletTimerEvent(object sender, EventArgs e)
        {
            // Calls every TabletTimerEvent subscriber with the sender and arguments exactly as
            // passed in, and does nothing when there are none. Being internal, it can be called
            // from within this assembly but not by code that only consumes the control.
            if (TabletTimerEvent != null) TabletTimerEvent(sender, e);
        }

        internal void RaiseOnPenDown(object sender, EventArgs e)
        {
            // Same pattern for PenDown. Handlers run synchronously on the calling thread, so a
            // slow handler delays the caller's return.
            if (PenDown != null) PenDown(sender, e);
        }

        internal void RaiseOnPenUp(object sender, EventArgs e)
        {
            // Raises PenUp. An exception thrown by a handler propagates to whoever called this
            // helper, and later handlers in the invocation list are skipped.
            if (PenUp != null) PenUp(sender, e);
        }

        internal void RaiseOnClicked(object sender, EventArgs e)
        {
            // Raises Clicked, which is separate from the Click event inherited from Control.
            // Handlers attached to Click are not called from here.
            if (Clicked != null) Clicked(sender, e);
        }

        internal void RaiseOnPenPoint(object sender, EventArgs e)
        {
            // PenPoint is declared with EventHandler, so handlers receive e typed as EventArgs.
            // When coordinates are needed, they come from the control's point and stroke methods.
            if (PenPoint != null) PenPoint(sender, e);
        }


    }
}
