/*
 * Zoom handler signature carrying one 16-bit Zoom value.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnZoomEventHandler(short Zoom);
}
