using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	/// <summary>
	/// Tracks which host shell owns the single WPF Application in this process. At most one of
	/// WinForms and Mfc is true at a time, and every change to that state happens under _lock.
	/// </summary>
	public static class WpfInterop
	{
		/// <summary>
		/// Source for logging
		/// </summary>
		private static TraceSource TraceSource = new TraceSource("Sage.PL.Common.Styles.Generic.Commons.WpfInterop");

		/// <summary>
		/// Object that controls private members (WinForms and Mfc) changes concurently
		/// </summary>
		private static object _lock = new object();

		/// <summary>
		/// Class provides access to API
		/// </summary>
		private static class Native
		{
			[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
			public static extern IntPtr GetModuleHandle(string lpModuleName);

			[DllImport("kernel32.dll")]
			public static extern IntPtr FindResource(IntPtr hModule, Int32 lpName, string lpType);

			[DllImport("kernel32.dll", SetLastError = true)]
			public static extern Int32 SizeofResource(IntPtr hModule, IntPtr hResInfo);

			[DllImport("kernel32.dll", SetLastError = true)]
			public static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo);

			[DllImport("kernel32.dll")]
			public static extern IntPtr LockResource(IntPtr hResData);
		}

		/// <summary>
		/// WinForms main form handle to call from WPF code.
		/// </summary>
		public static IntPtr WinFormsMainFormHandle { get; private set; }

		/// <summary>
		/// Object that handle MFC main form executes in WPF code.
		/// </summary>
		public static IntPtr MfcMainForm { get; private set; }

		/// <summary>
		/// True if WpfInteropWinForm interop is running.
		/// </summary>
		public static bool WinForms { get; private set; }

		/// <summary>
		/// True if Wpf Mfc interop is running.
		/// </summary>
		public static bool Mfc { get; private set; }

		/// <summary>
		/// Checks if it is possible to start WPF interop.
		/// </summary>
		/// <returns>True if none interop is running</returns>
		public static bool CanStart()
		{
			// This check is not taken under _lock, so the answer can be stale by the time a Start
			// method runs. The Start methods repeat the checks inside the lock.
			return WinForms == false &&
					Mfc == false &&
					 Application.Current == null;
		}

		/// <summary>
		/// Starts WpfInteropWinForm interop.
		/// </summary>
		public static void StartWinFormsInterop()
		{
			StartWinFormsInterop("pack://application:,,,/All.xaml");
		}

		/// <summary>
		/// Starts Wpf WinForms interop.
		/// </summary>
		/// <param name="resourceUri">Uri for resource with merged dictionaries</param>
		public static void StartWinFormsInterop(string resourceUri)
		{
			// Checks and flag assignment share one lock, so two threads cannot both pass the
			// checks and create two Application objects.
			lock (_lock)
			{
				if (WinForms)
					throw new Exception("WinForms already initialized.");

				if (Mfc)
					throw new Exception("Mfc already initialized.");

				// Unlike the Mfc path, an Application that already exists is an error here. The
				// WinForms path always creates its own Application.
				if (Application.Current != null)
					throw new Exception("Application already created.");

				TraceSource.TraceInformation("Starting Wpf WinForms Interop");

				// The flag is set before the Application is built. If construction or resource
				// loading throws, the flag stays true and later starts are refused.
				WinForms = true;

				var app = new Application();
				// OnExplicitShutdown keeps WPF alive when its last window closes. The host shell
				// decides when WPF ends, through StopWinFormsInterop.
				Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;

				var dict = new ResourceDictionary()
				{
					Source = new Uri(resourceUri)
				};
				// The merged dictionary must be in place before the theme is applied, so that the
				// theme can resolve its resources.
				Application.Current.Resources.MergedDictionaries.Add(dict);
				Common.Styles.Generic.Behaviors.Styles.SetApplicationSageTheme();

				TraceSource.TraceInformation("Started Wpf WinForms Interop");
			}
		}

		/// <summary>
		/// Starts Wpf Mfc interop.
		/// </summary>
		/// <param name="resourceId"></param>
		public static void StartMfcInterop(Int32 resourceId)
		{
			// Monitor locks are re-entrant, so the nested StartMfcInterop call below can take
			// _lock again on the same thread.
			lock (_lock)
			{
				// Reads a resource of custom type "XAML" from the module that started the process,
				// which is the null module handle. Its bytes are decoded as UTF-8 and parsed as a
				// ResourceDictionary.
				IntPtr rc = Native.FindResource(Native.GetModuleHandle(null), resourceId, "XAML");
				Int32 size = Native.SizeofResource(Native.GetModuleHandle(null), rc);
				IntPtr ptr = Native.LockResource(Native.LoadResource(Native.GetModuleHandle(null), rc));
				byte[] buffer = new byte[size];
				Marshal.Copy(ptr, buffer, 0, size);
				string xaml = Encoding.UTF8.GetString(buffer);

				// The cast throws InvalidCastException if the resource's root element is not a
				// ResourceDictionary.
				ResourceDictionary dict = (ResourceDictionary)XamlReader.Load(new MemoryStream(Encoding.UTF8.GetBytes(xaml)));
				StartMfcInterop(dict);
			}
		}

		/// <summary>
		/// Starts Wpf Mfc interop.
		/// </summary>
		/// <param name="allResourceDictionary"></param>
		public static void StartMfcInterop(ResourceDictionary allResourceDictionary)
		{
			lock (_lock)
			{
				if (Mfc)
					throw new Exception("Mfc already initialized.");

				if (WinForms)
					throw new Exception("WinForms already initialized.");

				// An Application that already exists is only logged, and is reused below. Its
				// ShutdownMode is then overwritten and its resources extended.
				if (Application.Current != null)
					TraceSource.TraceInformation("Application already created.");

				TraceSource.TraceInformation("Starting Wpf Mfc Interop");
				Mfc = true;

				if (Application.Current == null)
					new Application();

				// The shutdown mode is forced even on a reused Application, so WPF stays alive
				// until StopMfcInterop runs.
				Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
				Application.Current.Resources.MergedDictionaries.Add(allResourceDictionary);
				Common.Styles.Generic.Behaviors.Styles.SetApplicationSageTheme();

				TraceSource.TraceInformation("Started Mfc WinForms Interop");
			}
		}

		/// <summary>
		/// Registers WinForms mainForm.
		/// </summary>
		/// <param name="mainFormHandle">MainForm handle</param>
		public static void RegisterWinFormsMainForm(IntPtr mainFormHandle)
		{
			lock (_lock)
			{
				if (WinForms == false)
					throw new Exception("WinForms not initialized.");

				// IntPtr.Zero is the "not registered" sentinel for this property, so it cannot be
				// accepted as a handle.
				if (mainFormHandle == IntPtr.Zero)
					throw new ArgumentException("mainFormHandle not set");

				// The handle can be registered only once per interop session. Stopping the interop
				// resets it to zero.
				if (WinFormsMainFormHandle != IntPtr.Zero)
					throw new Exception("WinFormsMainForm already set.");

				WinFormsMainFormHandle = mainFormHandle;

				TraceSource.TraceInformation("Registered WinForms MainForm");
			}
		}

		/// <summary>
		/// Registers MFC mainForm.
		/// </summary>
		/// <param name="mainFormHandle">MainForm handle</param>
		public static void RegisterMfcMainForm(IntPtr mainFormHandle)
		{
			lock (_lock)
			{
				if (Mfc == false)
					throw new Exception("Mfc not initialized.");

				if (mainFormHandle == IntPtr.Zero)
					throw new ArgumentException("mainFormHandle is null");

				if (MfcMainForm != IntPtr.Zero)
					throw new Exception("MfcMainForm already set.");

				MfcMainForm = mainFormHandle;

				TraceSource.TraceInformation("Registered Mfc MainForm");
			}
		}

		/// <summary>
		/// Stops WpfInteropWinForm interop.
		/// </summary>
		public static void StopWinFormsInterop()
		{
			lock (_lock)
			{
				if (WinForms == false)
					throw new Exception("WinForms not initialized.");

				if (Application.Current == null)
					throw new Exception("Application already shutdown.");

				TraceSource.TraceInformation("Stopping Wpf WinForms Interop");

				// Application.Shutdown is asynchronous, so Application.Current may remain set for
				// a while after this returns. Because of that, CanStart can still report false
				// right after a stop.
				Application.Current.Shutdown();

				WinForms = false;
				WinFormsMainFormHandle = IntPtr.Zero;

				TraceSource.TraceInformation("Stopped Wpf WinForms Interop");
			}
		}

		/// <summary>
		/// Stops WpfInteropMFC interop.
		/// </summary>
		public static void StopMfcInterop()
		{
			lock (_lock)
			{
				if (Mfc == false)
					throw new Exception("Mfc not initialized.");

				if (Application.Current == null)
					throw new Exception("Application already shutdown.");

				TraceSource.TraceInformation("Stopping Wpf WinForms Interop");

				Application.Current.Shutdown();

				MfcMainForm = IntPtr.Zero;
				Mfc = false;

				TraceSource.TraceInformation("Stopped Wpf WinForms Interop");
			}
		}

		/// <summary>
		/// Workaround for loading ResourceDictionary without app.Current.Resources.MergedDictionaries.Add (application must be exists to added to it).
		/// </summary>
		/// <param name="uri">An instance of System.Uri, representing a uniform resource identifier (URI).</param>
		/// <param name="uriKind">A member of the UriKind enumeration that indicates whether uri is a relative URI or an absolute URI.</param>
		/// <returns></returns>
		public static ResourceDictionary GetResourceDictionary(string uri, UriKind uriKind)
		{
			// workaround for not loading GenericCommons Base behaviours dictionary when Commons.Dat designer tries to create Commons.View instance.
			// without this workaround you will get an exception: DXBindingBehaviors is null
			if (!UriParser.IsKnownScheme("pack"))
			{
				var b = new FrameworkElement();
			}

			return new ResourceDictionary() { Source = new Uri(uri, uriKind) };
		}
	}
}
