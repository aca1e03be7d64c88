/*
 * Declares a COM interface that the runtime binds to an existing COM object by this GUID, so
 * managed code can call six dispatch members on it without a managed implementation. Every member
 * has the same shape: an Index value goes in, eight optional ref parameters can carry data in and
 * out as VARIANTs, and a VARIANT comes back. The interface holds no state of its own, and any
 * meaning of Index or needed call order comes from the COM object behind it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VelriTro
{
	/// <summary>
	/// ComImport with this Guid means a cast of a COM wrapper to ISDMObj asks the object for the
	/// interface with this identifier, and the cast throws InvalidCastException if the object does
	/// not support it.
	/// </summary>
	[ComImport]
	[Guid("E5E7DC67-CCA8-49B5-A8E3-8E814F0D0AE6")]
	[TypeLibType( 4160 )]
	public interface ISDMObj
	{
		/// <summary>
		/// InternalCall marks that there is no managed body, so the call goes to the COM object,
		/// and DispId 1 is the identifier used when the member is invoked late-bound. MarshalAs
		/// Struct sends each object as a VARIANT, and In plus Out on the ref parameters lets the
		/// callee overwrite Par1 to Par8 so the caller reads results back from them.
		/// </summary>
		[DispId( 1 )]
		[MethodImpl( MethodImplOptions.InternalCall )]
		[return: MarshalAs( UnmanagedType.Struct)]
		object Cmd1([In, MarshalAs( UnmanagedType.Struct)] object Index, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par1, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par2, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par3, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par4, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par5, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par6, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par7, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par8);

		/// <summary>
		/// Declaration order sets the slot each member occupies when the object is called through
		/// this interface, so Cmd1 to Cmd6 must not be reordered or have members inserted between
		/// them.
		/// </summary>
		[DispId( 2 )]
		[MethodImpl( MethodImplOptions.InternalCall )]
		[return: MarshalAs( UnmanagedType.Struct)]
		object Cmd2([In, MarshalAs( UnmanagedType.Struct)] object Index, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par1, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par2, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par3, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par4, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par5, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par6, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par7, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par8);

		/// <summary>
		/// Same marshalling as Cmd1 under dispatch identifier 3; the nine arguments map to COM
		/// positions in the order written.
		/// </summary>
		[DispId( 3 )]
		[MethodImpl( MethodImplOptions.InternalCall )]
		[return: MarshalAs( UnmanagedType.Struct)]
		object Cmd3([In, MarshalAs( UnmanagedType.Struct)] object Index, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par1, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par2, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par3, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par4, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par5, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par6, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par7, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par8);

		/// <summary>
		/// Dispatch identifier 4, with the same signature and in-out parameter rules as the members
		/// above.
		/// </summary>
		[DispId( 4 )]
		[MethodImpl( MethodImplOptions.InternalCall )]
		[return: MarshalAs( UnmanagedType.Struct)]
		object Cmd4([In, MarshalAs( UnmanagedType.Struct)] object Index, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par1, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par2, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par3, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par4, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par5, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par6, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par7, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par8);

		/// <summary>
		/// Dispatch identifier 5, again taking Index by value and Par1 to Par8 by reference.
		/// </summary>
		[DispId( 5 )]
		[MethodImpl( MethodImplOptions.InternalCall )]
		[return: MarshalAs( UnmanagedType.Struct)]
		object Cmd5([In, MarshalAs( UnmanagedType.Struct)] object Index, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par1, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par2, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par3, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par4, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par5, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par6, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par7, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par8);

		/// <summary>
		/// Last member, dispatch identifier 6, with the same signature as the others.
		/// </summary>
		[DispId( 6 )]
		[MethodImpl( MethodImplOptions.InternalCall )]
		[return: MarshalAs( UnmanagedType.Struct)]
		object Cmd6([In, MarshalAs( UnmanagedType.Struct)] object Index, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par1, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par2, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par3, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par4, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par5, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par6, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par7, [Out, Optional, In, MarshalAs( UnmanagedType.Struct)] ref object Par8);
	}
}//namespace VelriTro
