/*
 * Lets code on any thread use a SigCaptureForm by routing each property read or write, method call
 * and event subscription through Control.Invoke on the form. Invoke runs the delegate
 * synchronously on the thread that owns the form's handle and blocks the caller until it finishes.
 * It rethrows any exception raised there and returns the result as object, which each member casts
 * back. The form's handle must exist for these calls to work. Apart from the constructor, only the
 * AxSigPlusEx and SigPlus2 accessors skip Invoke and hand out stored wrapper objects.
 */
using System;
using System.Windows.Forms;
using PelviZa;

namespace CalnoTro
{
	/// <summary>
	/// Holds no state of its own beyond the form and the wrappers, so every property value lives on
	/// the form and is read fresh on each access.
	/// </summary>
	internal class SigCaptureFormWrapper
	{
		/// <summary>
		/// Members use it only inside Invoke delegates, but the Invoke call itself runs on the
		/// caller's thread, which Control allows.
		/// </summary>
		private readonly SigCaptureForm _sigCaptureForm;
        /// <summary>
        /// Built once in the constructor around the control passed in; AxSigPlusEx returns it as
        /// is, without going through the form's thread.
        /// </summary>
        private readonly AxSigPlusExWrapper _axSigPlusExWrapper;
        private readonly AxSigPlusExWrapper _sigPlus2Wrapper;

		/// <summary>
		/// Both accessors pass the caller's handler as Invoke's argument, which binds to the
		/// lambda's eventHandler parameter, so the += or -= runs on the form's thread.
		/// </summary>
		public event EventHandler AcceptClicked
		{
			add => _sigCaptureForm.Invoke((EventHandlerDelegate)(eventHandler => _sigCaptureForm.AcceptClicked += eventHandler), value);
			remove => _sigCaptureForm.Invoke((EventHandlerDelegate)(eventHandler => _sigCaptureForm.AcceptClicked -= eventHandler), value);
		}

		public event EventHandler ClearClicked
		{
			add => _sigCaptureForm.Invoke((EventHandlerDelegate)(eventHandler => _sigCaptureForm.ClearClicked += eventHandler), value);
			remove => _sigCaptureForm.Invoke((EventHandlerDelegate)(eventHandler => _sigCaptureForm.ClearClicked -= eventHandler), value);
		}

		public event EventHandler NextClicked
		{
			add => _sigCaptureForm.Invoke((EventHandlerDelegate)(eventHandler => _sigCaptureForm.NextClicked += eventHandler), value);
			remove => _sigCaptureForm.Invoke((EventHandlerDelegate)(eventHandler => _sigCaptureForm.NextClicked -= eventHandler), value);
		}

		public event EventHandler PreviousClicked
		{
			add => _sigCaptureForm.Invoke((EventHandlerDelegate)(eventHandler => _sigCaptureForm.PreviousClicked += eventHandler), value);
			remove => _sigCaptureForm.Invoke((EventHandlerDelegate)(eventHandler => _sigCaptureForm.PreviousClicked -= eventHandler), value);
		}

		/// <summary>
		/// Only stores the form and wraps the control; nothing is marshaled here, so the form's
		/// handle need not exist yet.
		/// </summary>
		public SigCaptureFormWrapper(SigCaptureForm sigCaptureForm, AxSigPlusEx axSigPlusEx)
		{
		    _sigCaptureForm = sigCaptureForm;
		    _axSigPlusExWrapper = new AxSigPlusExWrapper(axSigPlusEx);
		}

	    /// <summary>
	    /// Disposes the form on its own thread; every later member of this wrapper calls Invoke on
	    /// that disposed form and so cannot succeed.
	    /// </summary>
	    public void Dispose()
		{
			_sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.Dispose()));
		}

		internal AxSigPlusExWrapper AxSigPlusEx => _axSigPlusExWrapper;

	    /// <summary>
	    /// Returns the form's own Timer instance, fetched on the form's thread; what the caller
	    /// then does with it is not marshaled.
	    /// </summary>
	    public Timer CheckConnectTimer => (Timer)_sigCaptureForm.Invoke((TimerDelegate)(() => _sigCaptureForm.CheckConnectTimer));

	    public bool HideFormOnStartup
		{
			get => (bool)_sigCaptureForm.Invoke((BoolDelegate)(() => _sigCaptureForm.HideFormOnStartup));
			// Invoke's value argument binds to b, so the assignment itself happens on the form's
			// thread.
			set => _sigCaptureForm.Invoke((BoolSetDelegate)(b => _sigCaptureForm.HideFormOnStartup = b), value);
		}

		internal bool FingerprintButtonEnable
		{
			get => (bool)_sigCaptureForm.Invoke((BoolDelegate)(() => _sigCaptureForm.FingerprintButtonEnable));
			set => _sigCaptureForm.Invoke((BoolSetDelegate)(h => _sigCaptureForm.FingerprintButtonEnable = h), value);
		}

		internal bool HasLcd => (bool)_sigCaptureForm.Invoke((BoolDelegate)(() => _sigCaptureForm.HasLcd));

	    public short LcdXSize => (short)_sigCaptureForm.Invoke((Int16Delegate)(() => _sigCaptureForm.LcdXSize));

	    public short LcdYSize => (short)_sigCaptureForm.Invoke((Int16Delegate)(() => _sigCaptureForm.LcdYSize));

	    public bool PenIsDown => (bool)_sigCaptureForm.Invoke((BoolDelegate)(() => _sigCaptureForm.PenIsDown));

	    public AxSigPlusExWrapper SigPlus2 => _sigPlus2Wrapper;

	    /// <summary>
	    /// Fingerprint is dereferenced on the form's thread; if that throws, Invoke rethrows the
	    /// exception to the caller.
	    /// </summary>
	    public bool FingerprintIsLoaded => (bool)_sigCaptureForm.Invoke((BoolDelegate)(() => _sigCaptureForm.Fingerprint.IsLoaded));

	    internal int AnnotationFontHeight
		{
			get => (int)_sigCaptureForm.Invoke((Int32Delegate)(() => _sigCaptureForm.AnnotationFontHeight));
			set => _sigCaptureForm.Invoke((Int32SetDelegate)delegate(int h) { _sigCaptureForm.AnnotationFontHeight = h; }, value);
		}

		public string Annotation
		{
			// Write-only: there is no getter, so callers cannot read the annotation back through
			// this wrapper.
			set => _sigCaptureForm.Invoke((StringSetDelegate)delegate(string annotation) { _sigCaptureForm.Annotation = annotation; }, value);
		}

		// Wrap SigCaptureForm properties and methods, adding proper cross-thread management
		public bool HasSignatureOrFingerprint => (bool)_sigCaptureForm.Invoke((BoolDelegate)(() => _sigCaptureForm.HasSignatureOrFingerprint));

	    public bool OnSigningPage => (bool)_sigCaptureForm.Invoke((BoolDelegate)(() => _sigCaptureForm.OnSigningPage));

	    internal void ClearTablet() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.ClearTablet()));

	    internal void DisableCheckConnectTimer() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.DisableCheckConnectTimer()));

	    /// <summary>
	    /// The two ints go to Invoke in order and bind to xSize and ySize; for example
	    /// GetImage(400, 200) calls the form's GetImage(400, 200) on its thread and casts the
	    /// returned object to string.
	    /// </summary>
	    internal string GetImage(int i_XSize, int i_YSize) => (string)_sigCaptureForm.Invoke((GetImageDelegate)((xSize, ySize) => _sigCaptureForm.GetImage(xSize, ySize)), i_XSize, i_YSize);

	    internal string GetSigData() => (string)_sigCaptureForm.Invoke((StringDelegate)(() => _sigCaptureForm.GetSigData()));

	    internal string GetSigPlusVersionString() => (string)_sigCaptureForm.Invoke((StringDelegate)(() => _sigCaptureForm.GetSigPlusVersionString()));

	    internal void DisableSigning() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.DisableSigning()));

	    public void Hide() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.Hide()));

	    public void Show() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.Show()));

	    public void Close() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm?.Close()));

	    internal void BringWindowToTop(bool always) => _sigCaptureForm.Invoke((BoolSetDelegate)(b => _sigCaptureForm.BringWindowToTop(b)), always);

	    public int LCDSinglePageContentHeight() => (int)_sigCaptureForm.Invoke((Int32Delegate)(() => _sigCaptureForm.LCDSinglePageContentHeight()));

	    public int LCDMultiPageContentHeight() => (int)_sigCaptureForm.Invoke((Int32Delegate)(() => _sigCaptureForm.LCDMultiPageContentHeight()));

	    public void SetTopmost(bool topmost) => _sigCaptureForm.Invoke((BoolSetDelegate)(b => _sigCaptureForm.SetTopmost(b)), topmost);

	    public void ResizeControls(Form frm) => _sigCaptureForm.Invoke((FormSetDelegate)delegate(Form f) { _sigCaptureForm.ResizeControls(f); }, frm);

	    public void SavePosAndSizeInRegistry() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.SavePosAndSizeInRegistry()));

	    /// <summary>
	    /// The double is narrowed to float before marshaling and the float result is unboxed; for
	    /// example 10.5 becomes 10.5f, while a value needing more than float precision loses
	    /// digits.
	    /// </summary>
	    public float ScaleFontSize(double origFontSize) => (float)_sigCaptureForm.Invoke((FloatFloatSetDelegate)(s => _sigCaptureForm.ScaleFontSize(s)), (float)origFontSize);

	    /// <summary>
	    /// The ButtonSet value is passed to Invoke and reaches the form's LcdButtonShow unchanged;
	    /// LcdButtonHide below works the same way.
	    /// </summary>
	    internal void LcdButtonShow(SigCaptureForm.ButtonSet buttonSet) => _sigCaptureForm.Invoke((ButtonSetSetDelegate)(s => _sigCaptureForm.LcdButtonShow(s)), buttonSet);

	    internal void LcdButtonHide(SigCaptureForm.ButtonSet buttonSet) => _sigCaptureForm.Invoke((ButtonSetSetDelegate)(s => _sigCaptureForm.LcdButtonHide(s)), buttonSet);

	    internal void InitLcdButtonDims() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.InitLcdButtonDims()));

	    public void ResetAfterDisconnect() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.ResetAfterDisconnect()));

	    public void ShowButtons() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.ShowButtons()));

	    public void ShowAnnotationPageZero() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.ShowAnnotationPageZero()));

	    public void ShowAnnotation() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.ShowAnnotation()));

	    public void ClearLcd() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.ClearLcd()));

	    public void ClearSigLocal() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.ClearSigLocal()));

	    /// <summary>
	    /// The form's bool result comes back boxed from Invoke and is unboxed here.
	    /// </summary>
	    internal bool ReopenPortIfNeeded() => (bool)_sigCaptureForm.Invoke((BoolDelegate)(() => _sigCaptureForm.ReopenPortIfNeeded()));

	    public void FingerprintClear() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.FingerprintClear()));

	    public void FingerprintDisplay() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.FingerprintDisplay()));

	    internal void SetButtonStates() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.SetButtonStates()));

	    public void ShowLcdXLine() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.ShowLcdXLine()));

	    public void SetOffScreen() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.SetOffScreen()));

	    public void SetOnScreen() => _sigCaptureForm.Invoke((MethodInvoker)(() => _sigCaptureForm.SetOnScreen()));

        // Delegates for accessing the methods/properties on the proper thread
	    private delegate void FormSetDelegate(Form f);

	    /// <summary>
	    /// Invoke accepts a System.Delegate, so each lambda is cast to a named delegate type whose
	    /// parameter list decides how Invoke's extra arguments bind.
	    /// </summary>
	    private delegate void ButtonSetSetDelegate(SigCaptureForm.ButtonSet buttonSet);

	    private delegate Timer TimerDelegate();

	    private delegate string GetImageDelegate(int xSize, int ySize);
    }
}
