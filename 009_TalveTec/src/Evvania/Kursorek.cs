using System;
using System.Runtime.InteropServices;

namespace Evvania
{
    public class Kursorek
    {
        int currenthcurs = 0;
        int tempcurs = 0;
        int newhcurs = 0;

        [DllImport("user32", EntryPoint="LoadCursor")]
        static extern int LoadCursor(int zeroValue, int cursorID);
        
        [DllImport("user32", EntryPoint="CopyIcon")]
        //zastosowanie pod kursor jest podobne, jak pod ikonę.
        static extern int CopyIcon(int hIcon);

        [DllImport ("user32", EntryPoint = "SetSystemCursor")]
        static extern int SetSystemCursor(int ICursor, int ITyp);

        [DllImport ("user32", EntryPoint = "DestroyCursor")]
        static extern int DestroyCursor(int hCursor);


        public Kursorek()
        {
        }
        ~Kursorek()
        {
            // Restores only if ZerujKursor has not done it already.
            if (tempcurs > 0) SetSystemCursor(tempcurs, (int)E_Kursorki.IDC_ARROW);

            DestroyCursor(newhcurs);
        }

        public Kursorek(Kursorek.E_Kursorki Kr)
        {

            currenthcurs = LoadCursor(0, (int)E_Kursorki.IDC_ARROW);//dzielimy się na współużytkowany kursor na czas operacji

            if (tempcurs == 0)//na wszelki wypadek zostawiamy sobie dawny kursor, aby odwrócić zmiany po destrukcji obiektu 
                tempcurs = CopyIcon(currenthcurs);

            // Copy, because SetSystemCursor takes over the handle it is given, and the handle from
            // LoadCursor is shared by the system.
            newhcurs = CopyIcon(LoadCursor(0, (int)Kr));

            SetSystemCursor(newhcurs, (int)E_Kursorki.IDC_ARROW);
        }

        public void UstawKursor(Kursorek.E_Kursorki Kr)
        {

            // Read before SetSystemCursor below, since afterwards IDC_ARROW loads the replacement.
            currenthcurs = LoadCursor(0, (int)E_Kursorki.IDC_ARROW);//dzielimy się na współużytkowany kursor na czas operacji

            // Only the first call saves the arrow; a later call would copy the already replaced
            // pointer and lose the original.
            if (tempcurs == 0)//na wszelki wypadek zostawiamy sobie dawny kursor, aby odwrócić zmiany po destrukcji obiektu 
                tempcurs = CopyIcon(currenthcurs);

            newhcurs = CopyIcon(LoadCursor(0, (int)Kr));

            SetSystemCursor(newhcurs, (int)E_Kursorki.IDC_ARROW);  
        }

        public void ZerujKursor()
        {
            SetSystemCursor(tempcurs, (int)E_Kursorki.IDC_ARROW);
            // Zero keeps the finalizer from restoring again and lets the next UstawKursor save a
            // fresh original.
            tempcurs = 0;
        }

        /// <summary>
        /// Standard user32 cursor IDs; IDC_ARROW is also the slot being replaced.
        /// </summary>
        public enum E_Kursorki : int
        {
            // Standard Cursor IDs

            IDC_ARROW = 32512,        // Normal select
            IDC_WAIT = 32514,        // Busy
            IDC_IBEAM = 32513,        // Text I-beam

            IDC_CROSS = 32515,        // Cross-hair
            IDC_UPARROW = 32516,        // Alternate (up) arrow

            // sizing arrows
            IDC_SIZE = 32640,       // Obsolete for Win32: Use IDC_SIZEALL
            IDC_ICON = 32641,       // Obsolete for Win32: Use IDC_ARROW
            IDC_SIZENWSE = 32642,       // 2-pointed arrow NW-SE
            IDC_SIZENESW = 32643,       // 2-pointed arrow NE-SW
            IDC_SIZEWE = 32644,       // 2-pointed arrow W-E
            IDC_SIZENS = 32645,       // 2-pointed arrow N-S
            IDC_SIZEALL = 32646,       // 4-pointed arrow in all directions

            IDC_NO = 32648,       // circle with diagonal bar
            IDC_APPSTARTING = 32650,        // Arrow and Background Task (Win95/NT4/W98)
        }
    }
}
