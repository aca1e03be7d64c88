/*
 * Declares the edit control's COM automation interface for use from managed code. InterfaceType 2
 * makes it dispatch-only, so each call is routed through IDispatch by the DispId on the member,
 * not by declaration order; a member added here must carry the id the control uses. ComImport
 * means no managed body exists and the runtime forwards calls to the underlying COM object. Three
 * methods take item indexes and string values, and the properties expose appearance, content and
 * state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MXGRIDLib;

namespace MXGRIDLib
{
    [TypeLibType((short)4112)]
    [Guid("A8D78A32-6498-4A36-BB81-BB8B4FBED82B")]
    [ComImport]
    [InterfaceType((short)2)]
    public interface _DMxEdit
    {
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        short AddItem([In] short Index, [In][MarshalAs(UnmanagedType.BStr)] string Value);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool RemoveItem([In] short Index);

        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        short ShowCalend([In][MarshalAs(UnmanagedType.BStr)] string Value);

        /// <summary>
        /// Properties the decompiled interface dropped; DispIds and types as AxMxEdit (004) wraps them.
        /// </summary>
        [DispId(-512)]
        stdole.StdFont Font { get; set; }

        /// <summary>
        /// Negative DispIds here and on BackColor, Enabled, Appearance and BorderStyle are the
        /// standard OLE stock-property ids, so they must keep these exact values.
        /// </summary>
        [DispId(-513)]
        uint ForeColor { get; set; }

        [DispId(-501)]
        uint BackColor { get; set; }

        /// <summary>
        /// Colors, including ErrorColor below, travel as raw 32-bit unsigned values rather than
        /// managed color types.
        /// </summary>
        [DispId(1)]
        uint UnderlineColor { get; set; }

        [DispId(2)]
        string EmptyText { get; set; }

        [DispId(3)]
        string ListValues { get; set; }

        [DispId(4)]
        DropMode DropDown { get; set; }

        [DispId(5)]
        FieldType Type { get; set; }

        [DispId(6)]
        bool FocusFrame { get; set; }

        [DispId(7)]
        bool AutoSelect { get; set; }

        [DispId(8)]
        bool Changed { get; set; }

        [DispId(9)]
        short Size { get; set; }

        [DispId(10)]
        string Text { get; set; }

        [DispId(11)]
        uint ErrorColor { get; set; }

        /// <summary>
        /// Bitmap resolves within MXGRIDLib, not System.Drawing, since that namespace is not
        /// imported here.
        /// </summary>
        [DispId(12)]
        Bitmap Bitmap { get; set; }

        [DispId(13)]
        bool locked { get; set; }

        [DispId(14)]
        string Tag { get; set; }

        [DispId(15)]
        string Mask { get; set; }

        /// <summary>
        /// Enabled, Appearance and BorderStyle are 16-bit integers rather than bool or enums, so
        /// callers pass numeric values directly.
        /// </summary>
        [DispId(-514)]
        short Enabled { get; set; }

        [DispId(-520)]
        short Appearance { get; set; }

        [DispId(-504)]
        short BorderStyle { get; set; }
    }
}
