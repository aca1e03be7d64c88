namespace VelriTro
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interfaces: each names its default interface (same IID) and, where the coclass
    /// raises events, the _Event interface.
    /// </summary>
    [ComImport, Guid("54611AAD-B41B-4235-8125-C2D16132AB7F"), CoClass(typeof(SDMObj2Class))]
    public interface SDMObj2 : ISDMObj2, _ISDMObj2Events_Event
    {
    }

    [ComImport, Guid("7488C3B8-B873-4745-9ABA-5BE9D8783C9F"), CoClass(typeof(SDMObj3Class))]
    public interface SDMObj3 : ISDMObj3
    {
    }

    [ComImport, Guid("93135A90-2813-4B8C-B161-E75ED6355824"), CoClass(typeof(SDMObj4Class))]
    public interface SDMObj4 : ISDMObj4, _ISDMObj4Events_Event
    {
    }

    /// <summary>
    /// Source interfaces; the IIDs are the ones the event providers look up in Init.
    /// </summary>
    [ComImport, Guid("81A5B418-14ED-4676-A053-0FB8A5F195D1"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISDMObj2Events
    {
        [DispId(1)]
        void OnCommand([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Index, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par6);
    }

    [ComImport, Guid("B1EE6C18-C8E3-491D-831F-D26E64D6D3F0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISDMObj4Events
    {
        [DispId(1)]
        void OnCommand([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Index, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Par6);
    }

    /// <summary>
    /// Event interfaces. They stay without members: the providers expose add_OnCommand and
    /// remove_OnCommand as plain methods, which C# cannot use to implement an interface event.
    /// </summary>
    [ComEventInterface(typeof(_ISDMObj2Events), typeof(_ISDMObj2Events_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISDMObj2Events_Event
    {
    }

    [ComEventInterface(typeof(_ISDMObj4Events), typeof(_ISDMObj4Events_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISDMObj4Events_Event
    {
    }

    [ComVisible(false)]
    public delegate void _ISDMObj2Events_OnCommandEventHandler(ref object Index, ref object Par1, ref object Par2, ref object Par3, ref object Par4, ref object Par5, ref object Par6);

    [ComVisible(false)]
    public delegate void _ISDMObj4Events_OnCommandEventHandler(ref object Index, ref object Par1, ref object Par2, ref object Par3, ref object Par4, ref object Par5, ref object Par6);
}
