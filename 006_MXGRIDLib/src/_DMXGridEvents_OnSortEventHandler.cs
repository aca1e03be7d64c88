/*
 * Sort handler receiving a column; Ascending and cancel are ref, so the handler can change both.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnSortEventHandler(short Column, ref bool Ascending, ref bool cancel);
}
