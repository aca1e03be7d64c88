#pragma warning disable CS1591

namespace VelriTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with extern members means all behaviour lives in the COM server. FCanCreate marks
    /// the class as creatable, and ClassInterfaceType.None stops the runtime from generating its
    /// own class interface, so the methods are reached through ISDMObj3 and SDMObj3.
    /// </summary>
    [ComImport()]
    [Guid("AF220A5D-CA04-4394-9EE0-FF09403B669C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SDMObj3Class : ISDMObj3, SDMObj3
    {
        /// <summary>
        /// Index and every Par value are marshaled as VARIANTs. Par1 lists its attributes in a
        /// different order from the others, but attribute order has no effect on marshaling. A
        /// late-bound IDispatch caller reaches this member through DispId 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(1)]
        public virtual extern object Cmd1([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [In] [MarshalAs(UnmanagedType.Struct)] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
        
        /// <summary>
        /// Cmd2 has the same signature under DispId 2. Because the Par arguments are ref and
        /// In/Out, the server can overwrite any of them, so callers should read them back after the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(2)]
        public virtual extern object Cmd2([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
        
        /// <summary>
        /// Cmd3 uses DispId 3. When a C# caller omits an optional argument, it is passed as
        /// Type.Missing, which is marshaled as a "parameter not found" VARIANT rather than an empty
        /// one. This lets the server tell an omitted argument from a null one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object Cmd3([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
        
        /// <summary>
        /// Cmd4 uses DispId 4. Index is In only, so any change the server makes to it is not copied
        /// back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object Cmd4([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
        
        /// <summary>
        /// Cmd5 uses DispId 5. The return value is an object marshaled from a VARIANT, so its
        /// runtime type depends entirely on what the server stores in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(5)]
        public virtual extern object Cmd5([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
        
        /// <summary>
        /// Cmd6 uses DispId 6. The DispId values 1 to 6 must match the server's dispatch table,
        /// because late-bound callers locate each command by that number rather than by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(6)]
        public virtual extern object Cmd6([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
    }
}
