namespace VelriTro {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Wrapper Class for VelriTro ISDMObj4
    ///</summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("93135A90-2813-4B8C-B161-E75ED6355824")]
    [ComImport()]
    public interface ISDMObj4 {
        
        /// <summary>
        ///Wrapper for ISDMObj4.Cmd1 (DispID = 1)
        ///</summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Cmd1([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
        
        /// <summary>
        ///Wrapper for ISDMObj4.Cmd2 (DispID = 2)
        ///</summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Cmd2([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
        
        /// <summary>
        ///Wrapper for ISDMObj4.Cmd3 (DispID = 3)
        ///</summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Cmd3([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
        
        /// <summary>
        ///Wrapper for ISDMObj4.Cmd4 (DispID = 4)
        ///</summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Cmd4([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
        
        /// <summary>
        ///Wrapper for ISDMObj4.Cmd5 (DispID = 5)
        ///</summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Cmd5([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
        
        /// <summary>
        ///Wrapper for ISDMObj4.Cmd6 (DispID = 6)
        ///</summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Cmd6([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
    }
    
    
    /// <summary>
    ///Wrapper Class for VelriTro SDMObj2
    ///</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("VelriTro._ISDMObj2Events\0\0")]
    [Guid("24A30EC9-CDD8-4550-8C9C-2FCB713EC398")]
    [ComImport()]
    public class SDMObj2Class : ISDMObj2, SDMObj2, _ISDMObj2Events_Event {
        
        /// <summary>
        ///Wrapper for SDMObj2.Cmd1 (DispID = 1)
        ///</summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Cmd1([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
        
        /// <summary>
        ///Wrapper for SDMObj2.Cmd2 (DispID = 2)
        ///</summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Cmd2([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
        
        /// <summary>
        ///Wrapper for SDMObj2.Cmd3 (DispID = 3)
        ///</summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Cmd3([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
        
        /// <summary>
        ///Wrapper for SDMObj2.Cmd4 (DispID = 4)
        ///</summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Cmd4([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
        
        /// <summary>
        ///Wrapper for SDMObj2.Cmd5 (DispID = 5)
        ///</summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Cmd5([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
        
        /// <summary>
        ///Wrapper for SDMObj2.Cmd6 (DispID = 6)
        ///</summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Cmd6([MarshalAs(UnmanagedType.Struct)] [In()] object Index, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par1, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par2, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par3, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par4, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par5, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par6, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par7, [Optional()] [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object Par8);
    }
}
