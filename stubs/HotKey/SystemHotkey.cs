// Stand-in for HotKey.SystemHotkey, a component of the outside HotKey library that registers a
// system-wide hot key. Global hot keys can't be had here, so this one watches the key presses of
// the program's own windows (an application message filter) and raises Pressed when the chosen
// Shortcut is pressed. Shortcut.None switches it off.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace HotKey
{
    public class SystemHotkey : Component, IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;

        private Shortcut shortcut = Shortcut.None;
        private bool zarejestrowany;

        public SystemHotkey()
        {
        }

        public SystemHotkey(IContainer container) : this()
        {
            container.Add(this);
        }

        public event EventHandler Pressed;

        public Shortcut Shortcut
        {
            get { return shortcut; }
            set
            {
                shortcut = value;
                if (shortcut != Shortcut.None && !zarejestrowany)
                {
                    Application.AddMessageFilter(this);
                    zarejestrowany = true;
                }
                else if (shortcut == Shortcut.None && zarejestrowany)
                {
                    Application.RemoveMessageFilter(this);
                    zarejestrowany = false;
                }
            }
        }

        /// <summary>
        /// A key press whose key and modifiers make up Shortcut raises Pressed and is not passed
        /// on.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (shortcut == Shortcut.None || (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)) return false;
            Keys klawisz = (Keys)(int)m.WParam & Keys.KeyCode;
            if ((Keys)shortcut != (klawisz | Control.ModifierKeys)) return false;
            Pressed?.Invoke(this, EventArgs.Empty);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (zarejestrowany)
            {
                Application.RemoveMessageFilter(this);
                zarejestrowany = false;
            }
            base.Dispose(disposing);
        }
    }
}
