/*
 * Delegate for the parameterless DropDown event of _DMxEditEvents.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMxEditEvents_DropDownEventHandler();
}
