/*
 * Marshals every property read, property write and method call on one AxSigPlusEx control onto the
 * thread that owns it, by wrapping each in a typed delegate and passing it to the control's
 * Invoke. Invoke runs the delegate synchronously on that thread and returns its result boxed as an
 * object, which each member then casts to its declared type. Arguments travel through Invoke's
 * argument array, so each delegate declared below pairs with one call shape. All instances and the
 * static ImageFileFormatExt share one static control reference set by the constructor, and nothing
 * here enforces an order between calls.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using PelviZa;

namespace CalnoTro
{
	[SuppressMessage("ReSharper", "ArrangeThisQualifier")]
	public class AxSigPlusExWrapper
	{
		/// <summary>
		/// Stores the control in the static field, so constructing a second wrapper redirects every
		/// existing wrapper, and the static ImageFileFormatExt, to the newer control.
		/// </summary>
		public AxSigPlusExWrapper( AxSigPlusEx axSigPlusEx )
		{
			_axSigPlusEx = axSigPlusEx;
		}

		/// <summary>
		/// Static, so a wrapper must be constructed before any member runs, including
		/// ImageFileFormatExt; until then the field is null and the first Invoke dereferences it.
		/// </summary>
		private static AxSigPlusEx _axSigPlusEx;

		// The following delegate and method definitions use methods on axSigPlusEx that can only be run
		// if that object (or one of its ancestors) was created on the same thread that is being used
		// to call them. Thus, wrap all method calls:
		private delegate LcdCaptureMode GetLcdCaptureModeDelegate();
		/// <summary>
		/// Each delegate type below mirrors the parameter list of the call it wraps, because Invoke
		/// unpacks its object array positionally into the delegate's parameters.
		/// </summary>
		private delegate TabletTypeEnum GetTabletTypeDelegate();
		private delegate string ImageFileFormatExtDelegate( ImageFileFormatEnum fileFormat );
		private delegate ImageFileFormatEnum ImageFileFormatGetDelegate();
		private delegate void ImageFileFormatSetDelegate(ImageFileFormatEnum f);
		private delegate void KeyPadHotSpotDelegate( short hotSpotId, Coord coord, Rectangle box );
		private delegate bool LCDRefreshDelegate( short writeMode, short xPos, short yPos, short xSize, short ySize );
		private delegate void LCDSetTabletMapDelegate( short LCDType, short LCDXSize, short LCDYSize, short LCDXStart, short LCDYStart, short LCDXStop, short LCDYStop );
		private delegate bool LCDSetWindowDelegate( int left, int top, int width, int height );
		private delegate bool LCDWriteBitmapSetDelegate( MemDest memDest, WriteMode writeMode, Rectangle winRect, Bitmap bitmap );
		private delegate bool LCDWriteFileSetDelegate( MemDest memDest, WriteMode writeMode, Rectangle winRect, ImageFileFormatEnum format, string filePath );
		private delegate bool LCDWriteStringSetDelegate( MemDest memDest, WriteMode writeMode, Rectangle winRect, string text );
		private delegate AxHost.State OcxStateGetDelegate();
		private delegate void OcxStateSetDelegate(AxHost.State s);
		private delegate void SetLCDCompressionParametersDelegate( short LCDCompressionMode, short LCDZCompressionMode, short LCDFastCompressionFactor, short LCDSlowCompressionFactor );
		private delegate void SetLcdCaptureModeDelegate( LcdCaptureMode m );
		private delegate void SetSigWindowRectSetDelegate(Coord coord, Rectangle winRect);
		private delegate void SetSigWindowSetDelegate( Coord coord, int left, int top, int width, int height );
		private delegate void SetTabletTypeDelegate( TabletTypeEnum t );
		private delegate void SetAntiAliasParametersDelegate( short enable, int lineScale, int spotSize );

		public TabletTypeEnum TabletTypeEnum
		{
			// The getter reads the raw short TabletType on the owning thread and casts it to the
			// enum inside the delegate, while the outer cast only unboxes that enum. The setter
			// narrows the enum back to short. TabletType further down exposes the same control
			// property as a plain short.
			get => (TabletTypeEnum) _axSigPlusEx.Invoke( new GetTabletTypeDelegate( () => (TabletTypeEnum) _axSigPlusEx.TabletType ) );
			set => _axSigPlusEx.Invoke( new SetTabletTypeDelegate( t => _axSigPlusEx.TabletType = (short) t ), value );
		}

		/// <summary>
		/// Invoke blocks until the owning thread has run the delegate, runs it inline when already
		/// on that thread, and rethrows any exception the delegate raised. The control's window
		/// handle must already exist for it to work. Each cast here unboxes, so it must name the
		/// exact type the control returns; unboxing a boxed short as an int, for instance, throws.
		/// </summary>
		public bool LcdClear  => (bool) _axSigPlusEx.Invoke( new BoolDelegate( () => _axSigPlusEx.LcdClear ) );
		public bool HasLcd    => (bool) _axSigPlusEx.Invoke( new BoolDelegate( () => _axSigPlusEx.HasLcd ) );
		public short LCDXSize => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.LCDXSize ) );
		public short LCDYSize => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.LCDYSize ) );

		public LcdCaptureMode LcdCaptureMode
		{
			get => (LcdCaptureMode) _axSigPlusEx.Invoke( new GetLcdCaptureModeDelegate( () => _axSigPlusEx.LcdCaptureMode ) );
			set => _axSigPlusEx.Invoke( new SetLcdCaptureModeDelegate( m => _axSigPlusEx.LcdCaptureMode = m ), value );
		}

		public ImageFileFormatEnum ImageFileFormatEnum
		{
			get => (ImageFileFormatEnum) _axSigPlusEx.Invoke( new ImageFileFormatGetDelegate( () => _axSigPlusEx.ImageFileFormatEnum ) );
			set => _axSigPlusEx.Invoke( new ImageFileFormatSetDelegate( imageFileFormat => _axSigPlusEx.ImageFileFormatEnum = imageFileFormat ), value );
		}

		public AxHost.State OcxState
		{
			get => (AxHost.State) _axSigPlusEx.Invoke( new OcxStateGetDelegate( () => _axSigPlusEx.OcxState ) );
			set => _axSigPlusEx.Invoke( new OcxStateSetDelegate( s => _axSigPlusEx.OcxState = s ), value );
		}

		public string KeyString
		{
			// Setters pass the new value through Invoke's argument array rather than capturing it
			// in the lambda, and ignore Invoke's null result for the void delegate.
			get => (string) _axSigPlusEx.Invoke( new StringDelegate( () => _axSigPlusEx.KeyString ) );
			set => _axSigPlusEx.Invoke( new StringSetDelegate( k => _axSigPlusEx.KeyString = k ), value );
		}

		public string SigString
		{
			get => (string) _axSigPlusEx.Invoke( new StringDelegate( () => _axSigPlusEx.SigString ) );
			set => _axSigPlusEx.Invoke( new StringSetDelegate( s => _axSigPlusEx.SigString = s ), value );
		}

		public short EncryptionMode
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( ()   => _axSigPlusEx.EncryptionMode ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( m => _axSigPlusEx.EncryptionMode = m ), value );
		}

		public short SigCompressionMode
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( ()   => _axSigPlusEx.SigCompressionMode ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( m => _axSigPlusEx.SigCompressionMode = m ), value );
		}

		public short TabletLogicalXSize
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( ()   => _axSigPlusEx.TabletLogicalXSize ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( m => _axSigPlusEx.TabletLogicalXSize = m ), value );
		}

		public short TabletLogicalYSize
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( ()   => _axSigPlusEx.TabletLogicalYSize ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( m => _axSigPlusEx.TabletLogicalYSize = m ), value );
		}

		public short ImageXSize
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( ()   => _axSigPlusEx.ImageXSize ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( m => _axSigPlusEx.ImageXSize = m ), value );
		}

		public short ImageYSize
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( ()   => _axSigPlusEx.ImageYSize ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( m => _axSigPlusEx.ImageYSize = m ), value );
		}

		public short JustifyMode
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.JustifyMode ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( m => _axSigPlusEx.JustifyMode = m ), value );
		}

		public short JustifyX
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.JustifyX ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( i => _axSigPlusEx.JustifyX = i ), value );
		}

		public short JustifyY
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.JustifyY ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( i => _axSigPlusEx.JustifyY = i ), value );
		}

		public short ImagePenWidth
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.ImagePenWidth ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( i => _axSigPlusEx.ImagePenWidth = i ), value );
		}

		public string TimeStamp
		{
			get => (string) _axSigPlusEx.Invoke( new StringDelegate( () => _axSigPlusEx.TimeStamp ) );
			set => _axSigPlusEx.Invoke( new StringSetDelegate( t => _axSigPlusEx.TimeStamp = t ), value );
		}

		public short TabletState
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.TabletState ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( i => _axSigPlusEx.TabletState = i ), value );
		}

		public short TabletComPort
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.TabletComPort ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( i => _axSigPlusEx.TabletComPort = i ), value );
		}

		public bool TabletComTest
		{
			get => (bool) _axSigPlusEx.Invoke( new BoolDelegate( () => _axSigPlusEx.TabletComTest ) );
			set => _axSigPlusEx.Invoke( new BoolSetDelegate( b => _axSigPlusEx.TabletComTest = b ), value );
		}

		public short TabletXStart
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.TabletXStart ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( v => _axSigPlusEx.TabletXStart = v ), value );
		}

		public short TabletYStart
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.TabletYStart ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( v => _axSigPlusEx.TabletYStart = v ), value );
		}

		public short TabletXStop
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.TabletXStop ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( v => _axSigPlusEx.TabletXStop = v ), value );
		}

		public short TabletYStop
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.TabletYStop ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( v => _axSigPlusEx.TabletYStop = v ), value );
		}

		public short TabletFilterPoints
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.TabletFilterPoints ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( v => _axSigPlusEx.TabletFilterPoints = v ), value );
		}

		public short TabletTimingAdvance
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.TabletTimingAdvance ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( v => _axSigPlusEx.TabletTimingAdvance = v ), value );
		}

		/// <summary>
		/// This is the same control property that TabletTypeEnum wraps, but without the enum cast,
		/// so values outside the enum's named members can be read or written here.
		/// </summary>
		public short TabletType
		{
			get => (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.TabletType ) );
			set => _axSigPlusEx.Invoke( new Int16SetDelegate( v => _axSigPlusEx.TabletType = v ), value );
		}

		/// <summary>
		/// The only int-valued property, so it uses the Int32 delegate pair; the boxed result then
		/// unboxes correctly as int.
		/// </summary>
		public int TabletBaudRate
		{
			get => (int) _axSigPlusEx.Invoke( new Int32Delegate( () => _axSigPlusEx.TabletBaudRate ) );
			set => _axSigPlusEx.Invoke( new Int32SetDelegate( v => _axSigPlusEx.TabletBaudRate = v ), value );
		}

		/// <summary>
		/// The flag is a short, not a bool, and is handed unchanged to the control's
		/// DisableMessageBoxes.
		/// </summary>
		public void DisableMessageBoxes( short disable )
		{
			_axSigPlusEx.Invoke( new Int16SetDelegate( v => _axSigPlusEx.DisableMessageBoxes( v ) ), disable );
		}

		public short NumberOfTabletPoints()
		{
			return (short) _axSigPlusEx.Invoke( new Int16Delegate( () => _axSigPlusEx.NumberOfTabletPoints() ) );
		}

		public short TextHeightOnLCD( string text )
		{
			// The text is passed as the Invoke argument, and the control's measurement comes back
			// boxed as a short.
			return (short) _axSigPlusEx.Invoke( new Int16DelegateSetString( t => _axSigPlusEx.TextHeightOnLCD( t ) ), text );
		}

		public short TextWidthOnLCD( string text )
		{
			return (short) _axSigPlusEx.Invoke( new Int16DelegateSetString( t => _axSigPlusEx.TextWidthOnLCD( t ) ), text );
		}

		public bool LCDRefresh( WriteMode writeMode, Rectangle winRect )
		{
			// Narrows each Rectangle edge from int to short before forwarding. In the default
			// unchecked context a width of 40000 wraps to -25536, so only values in -32768..32767
			// arrive intact. For Rectangle(10, 20, 200, 50) the control receives 10, 20, 200, 50.
			return LCDRefresh( (short) writeMode, (short) winRect.Left, (short) winRect.Top, (short) winRect.Width, (short) winRect.Height );
		}

		public bool LCDRefresh( short writeMode, short xPos, short yPos, short xSize, short ySize )
		{
			// All five shorts are boxed into Invoke's argument array and unboxed into the lambda's
			// parameters in the same order.
			return (bool) _axSigPlusEx.Invoke( new LCDRefreshDelegate( (mode, x, y, w, h) => _axSigPlusEx.LCDRefresh( mode, x, y, w, h ) ), writeMode, xPos, yPos, xSize, ySize );
		}

		public void KeyPadAddHotSpot( short hotSpotId, Coord coord, Rectangle box )
		{
			_axSigPlusEx.Invoke( new KeyPadHotSpotDelegate( (id, c, r) => _axSigPlusEx.KeyPadAddHotSpot( id, c, r ) ), hotSpotId, coord, box );
		}

		public bool LCDSetWindow( Rectangle box )
		{
			// Each edge is narrowed to short and then widened back to int for the other overload,
			// so only values in -32768..32767 arrive unchanged; a Left of 70000 becomes 4464.
			return LCDSetWindow( (short) box.Left, (short) box.Top, (short) box.Width, (short) box.Height );
		}

		public bool LCDSetWindow( int left, int top, int width, int height )
		{
			// Width and height are sizes, not right and bottom edges, which matches how the
			// Rectangle overload reads them.
			return (bool) _axSigPlusEx.Invoke( new LCDSetWindowDelegate( (x, y, w, h) =>_axSigPlusEx.LCDSetWindow( x, y, w, h ) ), left, top, width, height );
		}

		public void SetSigWindow(Coord coord, Rectangle box )
		{
			// The Rectangle is passed to the control whole, unlike LCDRefresh and LCDSetWindow,
			// which split it into separate edges first.
			_axSigPlusEx.Invoke( new SetSigWindowRectSetDelegate( (c, r) => _axSigPlusEx.SetSigWindow( c, r ) ), coord, box );
		}

		public void SetSigWindow(Coord coord, int left, int top, int width, int height )
		{
			_axSigPlusEx.Invoke( new SetSigWindowSetDelegate( (c, x, y, w, h) => _axSigPlusEx.SetSigWindow( c, x, y, w, h) ), coord, left, top, width, height);
		}

		public bool LCDWriteBitmap( MemDest memDest, WriteMode writeMode, Rectangle winRect, Bitmap bitmap )
		{
			// The bitmap reference goes to the control through Invoke, and the caller still owns
			// it: nothing here disposes it.
			return (bool) _axSigPlusEx.Invoke( new LCDWriteBitmapSetDelegate( (dest, mode, r, bmp) => _axSigPlusEx.LCDWriteBitmap( dest, mode, r, bmp ) ), memDest, writeMode, winRect, bitmap );
		}

		public bool LCDWriteFile( MemDest memDest, WriteMode writeMode, Rectangle winRect, ImageFileFormatEnum format, string filePath )
		{
			// The format and path reach the control unchanged; nothing here checks that the file
			// exists or that the format matches the path's extension.
			return (bool) _axSigPlusEx.Invoke( new LCDWriteFileSetDelegate( (dest, mode, r, fmt, path) => _axSigPlusEx.LCDWriteFile( dest, mode, r, fmt, path ) ), memDest, writeMode, winRect, format, filePath );
		}

		/// <summary>
		/// The parameter unused is never used. The six shorts are cast directly to the enums and to a
		/// Rectangle, so the caller must pass enum values that are valid for MemDest and WriteMode.
		/// </summary>
		public bool LCDWriteString( short memDest, short writeMode, short xPos, short yPos, short xSize, short ySize, short unused, string text )
		{
			// Rectangle's constructor takes x, y, width and height, so xSize and ySize become the
			// width and height, and the shorts widen to int without loss. For 0, 0, 100, 20 the
			// rectangle covers x 0 to 99 and y 0 to 19.
			Rectangle winRect = new Rectangle( xPos, yPos, xSize, ySize );
			return LCDWriteString( (MemDest) memDest, (WriteMode) writeMode, winRect, text );
		}

		public bool LCDWriteString( MemDest memDest, WriteMode writeMode, Rectangle winRect, string text )
		{
			return (bool) _axSigPlusEx.Invoke( new LCDWriteStringSetDelegate( ( dest, mode, r, t ) => _axSigPlusEx.LCDWriteString( dest, mode, r, t ) ), memDest, writeMode, winRect, text );
		}

		[SuppressMessage( "ReSharper", "AccessToStaticMemberViaDerivedType" )]
		public void ClearTablet()
		{
			// MethodInvoker is the Windows Forms delegate for calls that take no arguments and
			// return nothing; Invoke returns null for it, and that result is dropped.
			_axSigPlusEx.Invoke( new MethodInvoker( () => _axSigPlusEx.ClearTablet() ) );
		}

		public void SetAntiAliasParameters( short enable, int lineScale, int spotSize )
		{
			_axSigPlusEx.Invoke( new SetAntiAliasParametersDelegate( (e, l, s) => _axSigPlusEx.SetAntiAliasParameters( e, l, s ) ), enable, lineScale, spotSize );
		}

		public void BitMapBufferWrite()
		{
			// BitMapBufferWrite, BitMapBufferSize, GetBitmapBufferBytes and BitMapBufferClose are
			// each forwarded on their own. This class keeps no record of whether a buffer is open,
			// so any required sequencing rests with the caller.
			_axSigPlusEx.Invoke( new MethodInvoker( () => _axSigPlusEx.BitMapBufferWrite() ) );
		}

		public int BitMapBufferSize()
		{
			return (int) _axSigPlusEx.Invoke( new Int32Delegate( () => _axSigPlusEx.BitMapBufferSize() ) );
		}

		public void BitMapBufferClose()
		{
			_axSigPlusEx.Invoke( new MethodInvoker( () => _axSigPlusEx.BitMapBufferClose() ) );
		}

		public void Dispose()
		{
			// Disposes the shared control on its own thread. Because every wrapper uses the same
			// static field, every instance then refers to a disposed control. The class declares
			// no IDisposable, so a using block will not call this method.
			_axSigPlusEx.Invoke( new MethodInvoker( () => _axSigPlusEx.Dispose() ) );
		}

		public byte[] GetBitmapBufferBytes()
		{
			// The inner cast turns the control's return value into byte[] on the owning thread,
			// and the outer cast recovers it from Invoke's object result. The array reference is
			// passed straight through, and no copy is made here.
			return (byte[]) _axSigPlusEx.Invoke( new ByteArrayDelegate( () => (byte[]) _axSigPlusEx.GetBitmapBufferBytes() ) );
		}

		[SuppressMessage("ReSharper", "PossibleNullReferenceException")]
		[SuppressMessage("ReSharper", "InvertIf")]
		public static string ImageFileFormatExt( ImageFileFormatEnum fileFormat )
		{
			// Although static, this still needs the stored control instance, because Invoke on it
			// is the route onto the owning thread; the call it makes is the control class's own
			// static ImageFileFormatExt.
			return (string) _axSigPlusEx.Invoke( new ImageFileFormatExtDelegate( f => AxSigPlusEx.ImageFileFormatExt( f ) ), fileFormat );
		}

		public void SetEventEnableMask( short mask )
		{
			// The mask is forwarded unchanged, and the control decides which bits enable which
			// events.
			_axSigPlusEx.Invoke( new Int16SetDelegate( m => _axSigPlusEx.SetEventEnableMask( m ) ), mask );
		}

		public void SetLCDType( short lcdType )
		{
			_axSigPlusEx.Invoke( new Int16SetDelegate( t => _axSigPlusEx.SetLCDType( t ) ), lcdType );
		}

		public void LCDSetTabletMap( short newLCDType, short newLCDXSize, short newLCDYSize, short newLCDXStart, short newLCDYStart, short newLCDXStop, short newLCDYStop )
		{
			// Seven shorts are forwarded positionally, so their order here must match the order of
			// LCDSetTabletMapDelegate's parameters and the control's LCDSetTabletMap.
			_axSigPlusEx.Invoke( new LCDSetTabletMapDelegate( (type, xSize, ySize, xStart, yStart, xStop, yStop) => _axSigPlusEx.LCDSetTabletMap( type, xSize, ySize, xStart, yStart, xStop, yStop ) ), newLCDType, newLCDXSize, newLCDYSize, newLCDXStart, newLCDYStart, newLCDXStop, newLCDYStop );
		}

		public bool TabletConnectQuery()
		{
			// Because Invoke blocks, the caller waits until the owning thread has run the
			// connection query and returned its bool.
			return (bool) _axSigPlusEx.Invoke( new BoolDelegate( () => _axSigPlusEx.TabletConnectQuery() ) );
		}

		public void SetLCDCompressionParameters( short newLCDCompressionMode, short newLCDZCompressionMode, short newLCDFastCompressionFactor, short newLCDSlowCompressionFactor )
		{
			// Like the other wrappers, this lambda only forwards its four arguments in order after
			// Invoke has unboxed them.
			_axSigPlusEx.Invoke( new SetLCDCompressionParametersDelegate( (mode, zMode, fast, slow) =>
				_axSigPlusEx.SetLCDCompressionParameters( mode, zMode, fast, slow ) ),
				newLCDCompressionMode, newLCDZCompressionMode, newLCDFastCompressionFactor, newLCDSlowCompressionFactor );
		}

		public void SetLCDRetryCount( short count )
		{
			// The retry count is handed to the control unchanged; no range is checked here.
			_axSigPlusEx.Invoke( new Int16SetDelegate( v => _axSigPlusEx.SetLCDRetryCount( v ) ), count );
		}
	}
}
