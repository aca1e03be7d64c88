/*
 * Key-press handler signature; the ref KeyAscii lets a handler change the key passed back.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_KeyPressEventHandler(ref short KeyAscii);
}
