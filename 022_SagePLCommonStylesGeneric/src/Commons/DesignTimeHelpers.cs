using System.ComponentModel;
using System.Windows;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	public static class DesignTimeHelpers
	{
		/// <summary>
		/// True while a XAML designer hosts the code.
		/// </summary>
		public static bool IsInDesignMode
		{
			get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
		}
	}
}
