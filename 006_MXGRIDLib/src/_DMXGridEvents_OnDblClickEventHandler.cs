/*
 * Double-click handler signature reporting a row and a 16-bit column.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnDblClickEventHandler(int Row, short Col);
}
