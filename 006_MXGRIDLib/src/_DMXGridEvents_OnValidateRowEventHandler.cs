/*
 * Row-validation handler receiving the Row as a COM interface, with a ref cancel flag.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnValidateRowEventHandler([In][MarshalAs(UnmanagedType.Interface)] Row Row, ref bool cancel);
}
