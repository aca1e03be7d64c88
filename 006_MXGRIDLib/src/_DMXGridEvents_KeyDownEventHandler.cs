/*
 * Key-down handler signature; KeyCode is ref, so a handler can replace it.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
}
