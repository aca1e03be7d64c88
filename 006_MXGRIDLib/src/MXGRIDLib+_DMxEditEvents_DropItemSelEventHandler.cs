/*
 * Delegate with the same signature as DropItemSel in _DMxEditEvents; the ref Value and cancel
 * carry the handler's changes back.
 */
using System;
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMxEditEvents_DropItemSelEventHandler(short Index, [MarshalAs(UnmanagedType.BStr)] ref string Value, ref bool cancel);
}
