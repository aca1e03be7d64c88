using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MXGRIDLib;

namespace MXGRIDLib
{
    /// <summary>
    /// Flags 4112 mark this as a hidden dispatch interface, so calls go through IDispatch by
    /// DispId.
    /// </summary>
    [TypeLibType((short)4112)]
    [Guid("A8D78A32-6498-4A36-BB81-BB8B4FBED82B")]
    [ComImport]
    [InterfaceType((short)2)]
    public interface _DMxEdit
    {
        /// <summary>
        /// The DispIds must stay as declared; calls are bound by these numbers, not by method name.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        short AddItem([In] short Index, [In][MarshalAs(UnmanagedType.BStr)] string Value);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool RemoveItem([In] short Index);

        /// <summary>
        /// Value is passed as a BSTR and the short result is returned directly because of
        /// PreserveSig.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        short ShowCalend([In][MarshalAs(UnmanagedType.BStr)] string Value);
    }
}
