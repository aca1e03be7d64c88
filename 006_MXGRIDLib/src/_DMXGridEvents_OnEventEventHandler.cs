/*
 * Generic handler keyed by EventType; Param1 and Param2 are read-only variants, while Param3 and
 * Param4 are ref variants whose new values return to the caller.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnEventEventHandler(EventType EventType, [In][MarshalAs(UnmanagedType.Struct)] object Param1, [In][MarshalAs(UnmanagedType.Struct)] object Param2, [MarshalAs(UnmanagedType.Struct)] [In][Out] ref object Param3, [MarshalAs(UnmanagedType.Struct)] [Out][In] ref object Param4);
}
