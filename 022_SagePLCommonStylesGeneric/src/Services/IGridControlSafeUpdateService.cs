using System.Windows;

namespace Sage.PL.Common.Styles.Generic.Services
{
    /// <summary>
    /// Provides a safe operation when applying grid filters
    /// </summary>
    public interface IGridControlSafeUpdateService
    {
        /// <summary>
        /// Disables automatic update of grid control and its data source
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// Enables automatic update of grid control and its data source when operation is finished
        /// </summary>
        void EndUpdate();
    }
}
