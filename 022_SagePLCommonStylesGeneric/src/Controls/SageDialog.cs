using System.Windows;

namespace Sage.PL.Common.Styles.Generic.Controls
{
    /// <summary>
    /// Window that DialogProvider shows a view in; DialogBehavior sets it up.
    /// </summary>
    public class SageDialog : Window
    {
    }
}
