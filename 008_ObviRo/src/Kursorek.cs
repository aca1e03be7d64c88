/*
 * Switches the Cursor property of a late-bound object between the WinForms wait cursor and the
 * arrow, ignoring any failure.
 */
using System.Windows.Forms;

namespace ObviRo
{
    public class Kursorek
    {
        public enum E_Kursorki
        {
            IDC_ARROW = 32512,
            IDC_WAIT = 32514,
            IDC_IBEAM = 32513,
            IDC_CROSS = 32515,
            IDC_UPARROW = 32516,
            IDC_SIZE = 32640,
            IDC_ICON = 32641,
            IDC_SIZENWSE = 32642,
            IDC_SIZENESW = 32643,
            IDC_SIZEWE = 32644,
            IDC_SIZENS = 32645,
            IDC_SIZEALL = 32646,
            IDC_NO = 32648,
            IDC_APPSTARTING = 32650
        }

        public Kursorek(E_Kursorki e, object frm)
        {
        }

        /// <summary>
        /// Because frm is dynamic, Cursor is bound at run time, so an object without a settable
        /// Cursor property throws a binder exception, which the empty catch discards.
        /// </summary>
        public void UstawKursor(E_Kursorki e, dynamic frm)
        {
            try
            {
                frm.Cursor = Cursors.WaitCursor;
            }
            catch
            {
            }
        }
        public void ZerujKursor(dynamic frm)
        {
            try
            {
                frm.Cursor = Cursors.Arrow;
            }
            catch
            {
            }
        }
        public void TEST()
        {

        }
    }
}
