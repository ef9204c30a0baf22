namespace AxSIGPLUSLib
{
    using System;
    using System.Runtime.InteropServices;
    using SIGPLUSLib;

    /// <summary>
    /// Implements the _DSigPlusEvents callback interface, and ClassInterfaceType.None exposes only
    /// that interface to COM. Each callback forwards to the AxSigPlus passed in.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxSigPlusEventMulticaster : _DSigPlusEvents
    {
        /// <summary>
        /// Set once in the constructor and used by every callback, so a null owner would throw on
        /// the first event.
        /// </summary>
        private AxSigPlus parent;

        public AxSigPlusEventMulticaster(AxSigPlus parent)
        {
            this.parent = parent;
        }

        public virtual void TabletTimerEvent()
        {
            EventArgs e = new EventArgs();
            // The owning control is passed as sender, not this object, and the empty EventArgs
            // carries no data.
            this.parent.RaiseOnTabletTimerEvent(this.parent, e);
        }

        public virtual void PenDown()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnPenDown(this.parent, e);
        }

        public virtual void PenUp()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnPenUp(this.parent, e);
        }

        public virtual void Clicked()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnClicked(this.parent, e);
        }

        public virtual void PenPoint()
        {
            EventArgs e = new EventArgs();
            // No point data is passed on here.
            this.parent.RaiseOnPenPoint(this.parent, e);
        }
    }
}
