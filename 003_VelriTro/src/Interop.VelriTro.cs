/*
 * Declares a second COM interface, ISDMObj2, with the same six-command shape: each command takes a
 * VARIANT index and eight optional in/out VARIANT parameters, and returns a VARIANT. Its GUID
 * differs from ISDMObj3's, so COM treats the two as separate interfaces even though their method
 * lists match. A wrapper cast to one type queries only for that type's ID. As with the other
 * interface, no state lives in managed code, and the runtime forwards each call to the native
 * object.
 */
namespace VelriTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must stay identical to the native IID; if QueryInterface refuses it, the cast to
    /// this type throws InvalidCastException.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("54611AAD-B41B-4235-8125-C2D16132AB7F")]
    public interface ISDMObj2
    {
        /// <summary>
        /// InternalCall means there is no managed body; the runtime supplies the call into COM, so
        /// these members cannot be given code here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        object Cmd1([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
        /// <summary>
        /// Without PreserveSig, a failure HRESULT from any command surfaces as an exception,
        /// typically COMException, rather than as a return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        object Cmd2([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
        /// <summary>
        /// Values in the Par slots are converted to VARIANTs on the way in and back to managed
        /// objects on the way out. If the object changes a slot's type, for example from int to
        /// string, the caller receives the new type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        object Cmd3([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
        /// <summary>
        /// Index is not passed by ref, so any change the object makes to it is not seen by the
        /// caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        object Cmd4([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
        /// <summary>
        /// These dispatch IDs 1 to 6 repeat those of the other interface, which is allowed because
        /// dispatch IDs are scoped to each interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        object Cmd5([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        object Cmd6([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
    }
}
