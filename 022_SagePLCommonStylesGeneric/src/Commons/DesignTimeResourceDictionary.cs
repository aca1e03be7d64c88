using System;
using System.Windows;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	/// <summary>
	/// Extended version for loading resouce in design time (resource wouldn't loaded for main app.xaml in design time and main data access point was missing).
	/// Note: works properly because cannot set in xaml: Source IS NOT A DependencyProperty.
	/// </summary>
	public class DesignTimeResourceDictionary : ResourceDictionary
	{
		/// <summary>
		/// Holds the URI given in XAML. It is forwarded to the real Source only at design time, so
		/// at runtime the dictionary stays empty.
		/// </summary>
		private Uri designTimeSource;
		public Uri DesignTimeSource
		{
			get { return designTimeSource; }
			set
			{
				designTimeSource = value;
				if (DesignTimeHelpers.IsInDesignMode)
				{
					base.Source = designTimeSource;
				}
			}
		}

		/// <summary>
		/// Hides the base Source so that XAML cannot set it by mistake. Any use of Source throws.
		/// </summary>
		new public Uri Source
		{
			get
			{
				throw new Exception("Use DesignTimeSource instead Source");
			}
			set
			{
				throw new Exception("Use DesignTimeSource instead Source");
			}
		}
	}
}
