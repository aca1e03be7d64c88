/*
 * Declares a COM interface that lets managed code run six commands on an unmanaged object. Each
 * command takes a VARIANT index and up to eight in/out VARIANT parameters, and returns a VARIANT.
 * Casting a runtime-callable wrapper to this type makes the runtime query the object for the GUID
 * below. Each call then goes through the interface's vtable slot or, when late-bound, through its
 * dispatch ID. No state is kept on the managed side, so any required order of calls is set by the
 * COM object itself.
 */
namespace VelriTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the interface ID passed to QueryInterface, so it must match the unmanaged
    /// definition exactly. The type-library flags 0x1040 combine FDual and FDispatchable, so the
    /// interface can be called both through its vtable and through IDispatch.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("7488C3B8-B873-4745-9ABA-5BE9D8783C9F")]
    public interface ISDMObj3
    {
        /// <summary>
        /// Vtable slots follow declaration order, so moving, adding or removing a method shifts
        /// every later slot, and calls would reach the wrong native function.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        object Cmd1([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
        /// <summary>
        /// UnmanagedType.Struct on an object parameter or return marshals it as a VARIANT, so Index
        /// may be any boxed value a VARIANT can hold, such as an int or a string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        object Cmd2([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
        /// <summary>
        /// The Par arguments are ref, so the COM side can write results back into them; after the
        /// call each caller variable holds whatever VARIANT value the object left there.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        object Cmd3([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
        /// <summary>
        /// Because they are marked Optional, C# callers may leave out trailing Par arguments. The
        /// compiler then passes Type.Missing, which reaches the object as a missing-parameter
        /// VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        object Cmd4([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
        /// <summary>
        /// The DispId values 1 through 6 must stay unique and match the object's dispatch IDs,
        /// since late-bound callers such as dynamic invocation find methods by these numbers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        object Cmd5([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        object Cmd6([In, MarshalAs(UnmanagedType.Struct)] object Index, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par1, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par2, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par3, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par4, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par5, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par6, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par7, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Par8);
    }
}
