/*
 * Declares a COM dispatch event interface whose five members, each identified by its DispId, carry
 * pen and tablet notifications, along with parameterless delegate types matching each event for
 * .NET handlers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SIGPLUSLib
{
    /// <summary>
    /// Calls arrive through IDispatch, so the DispId values, not member order, bind each method to
    /// its COM event.
    /// </summary>
    [ComImport]
    [Guid("69A40DA2-4D42-11D0-86B0-0000C025864A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType((short)4096)]
    public interface _DSigPlusEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        void TabletTimerEvent();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        void PenDown();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        void PenUp();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        void Clicked();

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        void PenPoint();
    }

    /// <summary>
    /// Each delegate takes no arguments, like its event method, so handlers get no pen data from
    /// the event itself.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSigPlusEvents_ClickedEventHandler();

    [ComVisible(false)]
    public delegate void _DSigPlusEvents_PenDownEventHandler();

    [ComVisible(false)]
    public delegate void _DSigPlusEvents_PenPointEventHandler();

    [ComVisible(false)]
    public delegate void _DSigPlusEvents_PenUpEventHandler();

    [ComVisible(false)]
    public delegate void _DSigPlusEvents_TabletTimerEventEventHandler();
}
