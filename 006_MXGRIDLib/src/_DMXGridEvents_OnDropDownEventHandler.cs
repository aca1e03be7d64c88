/*
 * Drop-down handler signature carrying two positions and a field type, all 16-bit.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnDropDownEventHandler(short xPos, short yPos, short FieldType);
}
