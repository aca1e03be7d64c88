/*
 * Adds Dispatcher overloads that take a plain Action and cast it to Delegate, so a lambda can be
 * passed straight to the dispatcher's Delegate-based BeginInvoke and Invoke.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "<Pending>")]
	public static class DispatcherExtensions
	{
		public static DispatcherOperation BeginInvoke(this Dispatcher dispatcher, Action action)
		{
			return dispatcher.BeginInvoke((Delegate)action);
		}

		public static DispatcherOperation BeginInvoke(this Dispatcher dispatcher, Action action, DispatcherPriority priority)
		{
			return dispatcher.BeginInvoke((Delegate)action, priority);
		}

		public static object Invoke(this Dispatcher dispatcher, Action action)
		{
			// Invoke blocks until the action has run on the dispatcher thread, and for an Action
			// it returns null.
			return dispatcher.Invoke((Delegate)action);
		}

		public static object Invoke(this Dispatcher dispatcher, Action action, DispatcherPriority priority)
		{
			return dispatcher.Invoke((Delegate)action, priority);
		}
	}
}
