/*
 * Mouse-click handler signature with the same row and column parameters as the double-click
 * handler.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnMouseClickEventHandler(int Row, short Col);
}
