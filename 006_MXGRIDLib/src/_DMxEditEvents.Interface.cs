/*
 * Outgoing dispatch interface the edit control calls to raise its events; each DispId identifies
 * one event, and a sink implementing this interface receives the calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [TypeLibType((short)4096)]
    [Guid("FC743C3C-A526-484B-857A-1113B757B67D")]
    [InterfaceType((short)2)]
    [ComImport]
    public interface _DMxEditEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DropDown();

        /// <summary>
        /// Value and cancel are ref, so a sink's assignments return to the control.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DropItemSel(short Index, [MarshalAs(UnmanagedType.BStr)] ref string Value, ref bool cancel);
    }
}
