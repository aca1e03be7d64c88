/*
 * Declares a window-message delegate with by-reference message and handled flag, plus combinable
 * power-of-two key modifier flags.
 */
using System.Security.Permissions;
using System.Windows.Forms;

namespace HotKey.Win32
{
    public delegate void MessageEventHandler(object Sender, ref Message msg, ref bool Handled);

    public enum Modifiers
    {
        MOD_ALT = 0x1,
        MOD_CONTROL = 0x2,
        MOD_SHIFT = 0x4,
        MOD_WIN = 0x8
    }

}
