/*
 * Try-to-edit handler whose only parameter, locked, is ref so the handler can set it.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnTryToEditEventHandler(ref bool locked);
}
