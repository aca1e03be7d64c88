/*
 * Shorthand TraceSource methods that each write one event at a fixed severity: critical, error,
 * warning or verbose. TraceException reuses TraceError to log an exception's full text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "<Pending>")]
	public static class TraceSourceExtensions
	{
		public static void TraceCritical(this TraceSource ts, string message, params object[] args)
		{
			// Every helper here passes event id 0. The message is treated as a format string, so
			// literal braces in it must be doubled.
			ts.TraceEvent(TraceEventType.Critical, 0, message, args);
		}

		public static void TraceError(this TraceSource ts, string message, params object[] args)
		{
			ts.TraceEvent(TraceEventType.Error, 0, message, args);
		}

		public static void TraceException(this TraceSource ts, Exception ex)
		{
			// The exception text is passed as a format argument, so braces inside it are not
			// parsed as format items.
			TraceError(ts, "{0}", ex.ToString());
		}

		public static void TraceWarning(this TraceSource ts, string message, params object[] args)
		{
			ts.TraceEvent(TraceEventType.Warning, 0, message, args);
		}

		public static void TraceVerbose(this TraceSource ts, string message, params object[] args)
		{
			ts.TraceEvent(TraceEventType.Verbose, 0, message, args);
		}
	}
}
