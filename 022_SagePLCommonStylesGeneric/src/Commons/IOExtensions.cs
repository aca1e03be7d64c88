using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	public static class IOExtensions
	{
		/// <summary>
		/// Source for logging
		/// </summary>
		private static TraceSource TraceSource = new TraceSource("Sage.PL.Common.Styles.Generic.Commons.IOExtensions");

		/// <summary>
		/// Checks if file exists, and the user has privileges to perform given operation.
		/// </summary>
		/// <param name="filePath">File to check</param>
		/// <param name="accessRight">Operation to check</param>
		/// <returns>true if file exists and user has privilege</returns>
		public static bool CheckFilePermissions(this string filePath, FileSystemRights accessRight)
		{
			try
			{
				// A null or empty path gives false. Any other failure, such as a missing path or
				// denied ACL read, is logged and also gives false.
				if (string.IsNullOrEmpty(filePath))
					return false;

				// Ref: https://stackoverflow.com/posts/20624199/revisions
				AuthorizationRuleCollection acl = Directory.GetAccessControl(filePath).GetAccessRules(true, true, typeof(SecurityIdentifier));
				WindowsIdentity currentUser = WindowsIdentity.GetCurrent();
				List<FileSystemAccessRule> accessRules = new List<FileSystemAccessRule>();

				foreach (FileSystemAccessRule rule in acl)
				{
					if ((currentUser.User.Value == rule.IdentityReference.ToString()
							|| currentUser.Groups.Contains(rule.IdentityReference)))
					{
						accessRules.Add(rule);
					}
				}

				// Access needs two things. No Deny rule for the user may touch any bit of
				// accessRight. At least one Allow rule must contain all of its bits.
				return accessRules.Where(i => (i.FileSystemRights & accessRight) != 0).All(i => i.AccessControlType != AccessControlType.Deny)
						&& accessRules.Where(i => i.FileSystemRights.HasFlag(accessRight)).Any(i => i.AccessControlType == AccessControlType.Allow);
			}
			catch (Exception e)
			{
				TraceSource.TraceError("CheckFilePermissions exception: {0}", e);
			}

			return false;
		}
	}
}
