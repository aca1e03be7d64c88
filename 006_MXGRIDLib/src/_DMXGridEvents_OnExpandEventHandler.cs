/*
 * Expand handler signature passing a single Expanded flag.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnExpandEventHandler(bool Expanded);
}
