using System.Windows.Forms;
using System;

namespace PelviZa 
{
    /// Some Delegates added to PelviZa to support C# Process by Delegate.   Other delegates which
    /// implemented functions to be called by GUI activities like slider adjust events or button bush events
    /// can be found in the relevant form objects. 

    /// <summary>
    /// Use a delegate to fetch the value of the 
    ///   object
    /// </summary>
    public delegate bool BoolDelegate();
    public delegate void BoolSetDelegate(Boolean b);

    public delegate bool BoolDelegateSetString(string s);

    /// <summary>
    /// Use a delegate to fetch the value of the float
    ///   object
    /// </summary>
    public delegate float FloatDelegate();
    public delegate float FloatFloatSetDelegate(float f);

    public delegate byte ByteDelegate();
    public delegate void ByteSetDelegate(byte b);

    public delegate void EventHandlerDelegate(System.EventHandler eh);

    public delegate Control ControlDelegate();
    public delegate void ControlSetDelegate(Control c);

    public delegate byte[] ByteArrayDelegate();
}
