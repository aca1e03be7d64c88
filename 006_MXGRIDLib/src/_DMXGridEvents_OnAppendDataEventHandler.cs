/*
 * Append-data handler signature, receiving the AppendMode the event was raised with.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnAppendDataEventHandler(AppendMode Mode);
}
