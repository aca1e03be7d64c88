using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Sets WinForms cursors on any object with a settable Cursor property.
    /// </summary>
    public class Kursorek2
    {
        public enum E_Kursorki
        {
            IDC_ARROW = 32512,                  //standard arrow
            IDC_WAIT = 32514,                   //hourglass
            IDC_IBEAM = 32513,                  //vertical I beam
            IDC_CROSS = 32515,                  //crosshair
            IDC_UPARROW = 32516,                //up arrow
            IDC_SIZE = 32640,                   //obsolete for Windows v.4
            IDC_ICON = 32641,                   //obsolete for Windows v.4 - nowe wersje windows
            IDC_SIZENWSE = 32642,               //double-pointed arrow pointing northwest and southeast
            IDC_SIZENESW = 32643,	         //double-pointed arrow pointing northeast and southwest
            IDC_SIZEWE = 32644,		       //double-pointed arrow pointing west and east
            IDC_SIZENS = 32645,              //double-pointed arrow pointing north and south
            IDC_SIZEALL = 32646,             //four-pointed arrow pointing north, south, east, and west
            IDC_NO = 32648,			      //slashed circle
            IDC_APPSTARTING = 32650,	         //standard arrow and hourglass
        }

        public Kursorek2(E_Kursorki e, object frm)
        {
        }

        /// <summary>
        /// Sets the wait cursor whatever E_Kursorki value is passed.
        /// </summary>
        public void UstawKursor(E_Kursorki e, object frm)
        {
            // A null frm, or one without Cursor, makes the dynamic call throw. The empty catch
            // turns the call into a no-op.
            try
            {
                ((dynamic)frm).Cursor = Cursors.WaitCursor;
            }
            catch
            { };
        }

        public void ZerujKursor(object frm)
        {
            try
            {
                ((dynamic)frm).Cursor = Cursors.Arrow;
            }
            catch
            { };
        }

        public void TEST()
        {
        }
    }
}
