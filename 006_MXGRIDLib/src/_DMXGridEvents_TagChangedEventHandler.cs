/*
 * Tag-changed handler signature that receives a row number.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_TagChangedEventHandler(int Row);
}
