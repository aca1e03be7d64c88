/*
 * Cell-validation handler receiving the value as a variant, with a ref cancel flag returned to the
 * caller.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnValidateCellEventHandler([In][MarshalAs(UnmanagedType.Struct)] object Value, ref bool cancel);
}
