using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoTro
{
	public class LcdButton
	{
		/// <summary>
		/// Indexed by hot-spot id. A slot holds a button only while that button is shown, and gaps
		/// stay null.
		/// </summary>
		private static readonly List<LcdButton> s_ButtonsByHotSpotId;

		private static readonly Timer s_penUpTimer;
		public static event System.EventHandler SimulatePenUpEvent;

		private const short BUTTON_LINE_THICKNESS = 2;
		private const short HOT_SPOT_MARGIN = 1;

		private AxSigPlusEx _axSigPlusEx;
		private Rectangle _BoundingBox;
		private string _Text;
		private string _FontName;
		private short _FontHeight;
		private short _HotSpotId;

		private bool _Pressed;
		private bool _LoadedIntoBackground;
		private bool _visible;


		public LcdButton(bool disabled)
		{
			Disabled = disabled;
		}


		static LcdButton()
		{
			s_ButtonsByHotSpotId = new List<LcdButton>();
			s_penUpTimer = new Timer();
			// This needs to be enabled when we are told the Pen Down is occurring. The timer event makes
			// the call that simulates a Pen Up.
			s_penUpTimer.Tick += OnPenUpTimerTick;
			// Half a second after a detected press, a pen-up is simulated if the pen is still
			// down.
			s_penUpTimer.Interval = 500;
		}


		internal bool Disabled { get; private set; }

		public AxSigPlusEx AxSigPlusEx
		{
			get { return _axSigPlusEx; }
		}

		public short Top
		{
			get { return (short)_BoundingBox.Top; }
			set { _BoundingBox.Y = value; }
		}

		public short Left
		{
			get { return (short)_BoundingBox.Left; }
			set { _BoundingBox.X = value; }
		}

		public short Width
		{
			get { return (short)_BoundingBox.Width; }
			set { _BoundingBox.Width = value; }
		}

		public short Height
		{
			get { return (short)_BoundingBox.Height; }
			set { _BoundingBox.Height = value; }
		}

		public int FontHeight
		{
			get { return _FontHeight; }
		}

		public short HotSpotId
		{
			get { return _HotSpotId; }
		}

		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (value != _visible) {
					if (value) {
						Show();
					} else {
						Hide();
					}
					_visible = value;
				}
			}
		}

		public bool Pressed
		{
			get { return _Pressed; }
			set
			{
				// A hidden or disabled button is never reported as pressed and is not redrawn.
				if (!Visible || Disabled) {
					_Pressed = false;
					return;
				}

				if (_Pressed != value) {
					if (value) {
						// by complementing an already complemented portion of the image
						// we draw the image back to the way it originally looks.
						AxSigPlusEx.LCDRefresh(WriteMode.Complement, Rectangle.Inflate(_BoundingBox, 0, -BUTTON_LINE_THICKNESS));
					} else {
						// Write button background (with text) pre-stored
						AxSigPlusEx.LCDRefresh(WriteMode.Opaque, _BoundingBox);
					}
				}
				// Stored even when unchanged, so CheckIfPressed reflects the latest query.
				_Pressed = value;
			}
		}


		public void Init(AxSigPlusEx axSigPlusEx, short i_HotSpotId, short i_Left, short i_Top,
										 string i_Text, short i_FontHeight, string i_FontName)
		{
			// A disabled button keeps no control or bounding box, so every other member must
			// return early for it.
			if (Disabled) {
				return;
			}

			_axSigPlusEx = axSigPlusEx;
			_FontHeight = i_FontHeight;
			_Text = i_Text;
			_HotSpotId = i_HotSpotId;
			_FontName = i_FontName;

			// Grows the list with nulls until the index for this id exists.
			while (i_HotSpotId > s_ButtonsByHotSpotId.Count - 1) {
				s_ButtonsByHotSpotId.Add(null);
			}

			AxSigPlusEx.LCDSetFont(i_FontHeight, 0, 0, 0, 0, 0, _FontName);
			// The box fits the text in the current font plus a one-pixel margin on each side. That
			// font is why LCDSetFont must come first.
			_BoundingBox = new Rectangle(i_Left, i_Top,
				AxSigPlusEx.TextWidthOnLCD(_Text) + 2 * HOT_SPOT_MARGIN,
				AxSigPlusEx.TextHeightOnLCD(_Text) + 2 * HOT_SPOT_MARGIN);

			// Forces the background image to be rebuilt the next time the button is shown.
			ResetAfterDisconnect();
		}


		public void ResetAfterDisconnect()
		{
			ClearedExternally();
			// After a disconnect the pad's background memory no longer holds this button's image.
			_LoadedIntoBackground = false;
		}


		public void ClearedExternally()
		{
			_visible = false;
			_Pressed = false;
		}


		// No events are generated when a button is pressed, instead the calling code
		// (in frmSigTool) polls the buttons. The calling code uses the Pressed property
		// to determine if the button has been pressed since it last checked. So, in a way,
		// buttons don't exactly act like buttons - they act like checkboxes...
		public bool CheckIfPressed()
		{
			if (!Visible || Disabled) {
				Pressed = false;
			} else {
				// A nonzero query result counts as a press, and it starts the pen-up timer.
				Pressed = AxSigPlusEx.KeyPadQueryHotSpot(_HotSpotId) > 0;
				if (Pressed) {
					s_penUpTimer.Enabled = true;
				}
			}
			return Pressed;
		}


		public void LoadBackgroundImageCache()
		{
			if (!_LoadedIntoBackground && !Disabled) {
				// Load the button background image into temp memory
				// Should start as transparent in all cases, except for OK button
				AxSigPlusEx.LCDWriteFile(MemDest.Background, WriteMode.Clear,
											_BoundingBox, ImageFileFormatEnum.Bmp, "");
				// Complementing the inner area and then the whole box leaves only the top and
				// bottom border lines, two pixels thick, inverted.
				AxSigPlusEx.LCDWriteFile(MemDest.Background, WriteMode.Complement,
											Rectangle.Inflate(_BoundingBox, 0, -BUTTON_LINE_THICKNESS),
											ImageFileFormatEnum.Bmp, "");
				AxSigPlusEx.LCDWriteFile(MemDest.Background, WriteMode.Complement,
											_BoundingBox, ImageFileFormatEnum.Bmp, "");
				// Write the button text into background image
				AxSigPlusEx.LCDWriteString(MemDest.Background, WriteMode.Transparent,
											new Rectangle(Left + HOT_SPOT_MARGIN, Top + HOT_SPOT_MARGIN, Width, Height), _Text);
				_LoadedIntoBackground = true;
			}
		}


		public void Show()
		{
			if (Visible || Disabled) {
				return;
			}

			AxSigPlusEx.LCDSetFont(_FontHeight, 0, 0, 0, 0, 0, _FontName);

			// Write button background image cache to the foreground
			// LowerLeft background image will be the unpressed state
			LoadBackgroundImageCache();

			// Registered with the pad before the slot is filled, so the later ReloadAllHotSpots
			// re-adds it.
			AxSigPlusEx.KeyPadAddHotSpot(_HotSpotId, Coord.Lcd, _BoundingBox);
			s_ButtonsByHotSpotId[_HotSpotId] = this;
			AxSigPlusEx.LCDRefresh(WriteMode.Transparent, _BoundingBox);
			_visible = true;
		}


		public void Hide()
		{
			if (Disabled) {
				return;
			}

			if (Visible) {
				// Write transparency to the display
				AxSigPlusEx.LCDRefresh(WriteMode.Clear, _BoundingBox);
			}

			// remove this button from the collection...
			s_ButtonsByHotSpotId[_HotSpotId] = null;
			// ...and reload all remaining hot spots
			ReloadAllHotSpots();
			_visible = false;
		}


		private void ReloadAllHotSpots()
		{
			// Clear all existing hot spots
			AxSigPlusEx.KeyPadClearHotSpotList();

			// Re-add only visible buttons to the hot spot list
			for (short I = 0; I <= s_ButtonsByHotSpotId.Count - 1; I++) {
				LcdButton button = s_ButtonsByHotSpotId[I];
				if (button != null) {
					button.AxSigPlusEx.KeyPadAddHotSpot(button.HotSpotId, Coord.Lcd, button._BoundingBox);
				}
			}
		}


		public static void ClearAllHotSpots()
		{
			// clear all LCD buttons from the collection
			for (short I = 0; I < s_ButtonsByHotSpotId.Count; I++) {
				// Only the collection is emptied. The pad's hot-spot list and each button's
				// Visible flag are left unchanged.
				s_ButtonsByHotSpotId[I] = null;
			}
		}

		private static void OnPenUpTimerTick(object sender, System.EventArgs eventArgs)
		{
			s_penUpTimer.Enabled = false;
			if (Globals.PenIsDown) {
				SimulatePenUpEvent?.Invoke(null, System.EventArgs.Empty);
			}
		}
	}
}
