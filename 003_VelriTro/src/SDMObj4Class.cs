#pragma warning disable CS1591

namespace VelriTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComSourceInterfaces takes a list of source interface names separated and terminated by null
    /// characters, here holding one name. Together with _ISDMObj4Events_Event in the base list, it
    /// maps managed event add operations onto COM advise calls on the wrapped object.
    /// </summary>
    [ComImport()]
    [Guid("4E72BFE1-F137-4D66-A2D7-34C60A5EDBDF")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("VelriTro._ISDMObj4Events\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class SDMObj4Class : ISDMObj4, SDMObj4, _ISDMObj4Events_Event
    {
        /// <summary>
        /// Cmd1 uses DispId 1. Index goes in by value while Par1 to Par8 travel both ways as
        /// VARIANTs, so one call can hand back several results through its arguments as well as its
        /// return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(1)]
        public virtual extern object Cmd1([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
        
        /// <summary>
        /// Cmd2 uses DispId 2. Any Par argument may be overwritten by the server, so a value passed
        /// in should not be assumed unchanged once the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(2)]
        public virtual extern object Cmd2([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
        
        /// <summary>
        /// Cmd3 uses DispId 3. Optional arguments a C# caller leaves out arrive at the server as
        /// "parameter not found" VARIANTs via Type.Missing, which is distinct from passing null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object Cmd3([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
        
        /// <summary>
        /// Cmd4 uses DispId 4. Because Index is In only, the server cannot return data through it;
        /// only Par1 to Par8 and the return value carry results back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object Cmd4([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
        
        /// <summary>
        /// Cmd5 uses DispId 5. Its result is an object unmarshaled from a VARIANT, so callers must
        /// check or cast its runtime type before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(5)]
        public virtual extern object Cmd5([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
        
        /// <summary>
        /// Cmd6 uses DispId 6. These identifiers must line up with the server's dispatch table,
        /// since late-bound callers select each command by number; events reach handlers separately
        /// through the connection point described above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(6)]
        public virtual extern object Cmd6([In] [MarshalAs(UnmanagedType.Struct)] object Index, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par1, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par2, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par3, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par4, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par5, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par6, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par7, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object Par8);
    }
}
