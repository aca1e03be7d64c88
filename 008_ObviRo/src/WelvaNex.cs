/*
 * Static helpers and shared state for the updater: the install and staging folder paths, the
 * update server address read from app settings, a registry lookup, and create, clear and delete
 * steps for files and folders. Before each create or delete, NadajUprawnienia grants the current
 * Windows user full control on the folder and, through inheritance, on its contents. PathOld and
 * PathNew start null and are set by the updater form when it loads, so the path-based steps there
 * run after that.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace ObviRo
{
    public static class WelvaNex
    {
        public static string PathOld;
        public static string PathNew;
        public static string sLog;
        /// <summary>
        /// Read once when the class is first used; it is null if the key is absent. File names are
        /// appended to it directly, so it must end with a slash for the URLs to point inside that
        /// location.
        /// </summary>
        public static string AdresAktualizacji = System.Configuration.ConfigurationManager.AppSettings["AdresAktualizacji"];
        private static DirectoryInfo di;
        private static DirectoryInfo info;

        /// <summary>
        /// Returns the "DataDir" value of the given key under HKLM, or "" when the key is absent. A
        /// missing value makes GetValue return null, so ToString throws and the catch also yields
        /// "".
        /// </summary>
        public static string DajWartoscZrejestru(string s)
        {
            string res = "";
            try
            {

                // Uses the 32-bit registry view, so on 64-bit Windows the lookup is redirected the
                // same way a 32-bit program's would be.
                RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                rk = rk.OpenSubKey(s);

                if (rk != null)
                {
                    res = rk.GetValue("DataDir").ToString();
                    rk.Close();

                }
            }
            catch
            {
                res = "";
            }

            return res;

        }

        /// <summary>
        /// An existing folder is left as is, and its permissions are not changed.
        /// </summary>
        public static void UtworzKatalog(string s)
        {
            if (!Directory.Exists(s))
            {
                Directory.CreateDirectory(s);
                NadajUprawnienia(s);
            }
        }

        /// <summary>
        /// Deletes only the top-level files; subfolders stay. Any error, such as a locked file, is
        /// swallowed and leaves the remaining files in place.
        /// </summary>
        public static void UsunWszystkozKatalogu(string s)
        {
            try
            {
                if (Directory.Exists(s))
                {
                    NadajUprawnienia(s);
                    Array.ForEach(Directory.GetFiles(s), File.Delete);
                }
            }
            catch
            {

            }
        }

        public static void UtworzPlik(string s)
        {
            if (!File.Exists(s))
            {
                NadajUprawnienia(s);
                File.Create(s).Dispose();
            }
        }

        /// <summary>
        /// Errors from the recursive Directory.Delete are not caught here and reach the caller.
        /// </summary>
        public static void UsunKatalog(string s)
        {
            if (Directory.Exists(s))
            {
                NadajUprawnienia(s);
                UsunWszystkozKatalogu(s);
                Directory.Delete(s, true);
            }
        }

        /// <summary>
        /// Builds two allow rules for the current user's SID: one Set on the folder itself without
        /// inheritance, which replaces the user's existing allow entries, and one inherit-only rule
        /// Added so child folders and files get full control. Any failure, including the two
        /// InvalidOperationExceptions, is caught and only clears info, so callers never see a
        /// permission error.
        /// </summary>
        private static void NadajUprawnienia(string path)
        {
            try
            {
                var securityIdentifier = WindowsIdentity.GetCurrent().User;

                var inheritAces =
                    new FileSystemAccessRule(
                        securityIdentifier,
                        FileSystemRights.FullControl,
                        InheritanceFlags.None,
                        PropagationFlags.NoPropagateInherit,
                        AccessControlType.Allow);


                info = new DirectoryInfo(path);
                // Only the access section is read and written back, so owner and audit settings
                // are untouched.
                var dSecurity = info.GetAccessControl(AccessControlSections.Access);

                dSecurity.ModifyAccessRule(AccessControlModification.Set, inheritAces, out var hasModification);

                if (!hasModification)
                    throw new InvalidOperationException($"Failed to give full-control permission to the current user for path {path}");

                var onlyApplyToChildrenAces =
                    new FileSystemAccessRule(
                        securityIdentifier,
                        FileSystemRights.FullControl,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.InheritOnly,
                        AccessControlType.Allow);

                // InheritOnly keeps this rule off the folder itself; it only flows down to folders
                // and files created inside it.
                dSecurity.ModifyAccessRule(AccessControlModification.Add, onlyApplyToChildrenAces, out var hasChildrenModification);

                if (!hasChildrenModification)
                    throw new InvalidOperationException($"Failed to give full-control permission inheritance to the current user for {path}");

                // Nothing is written to disk before this call, so a failure earlier leaves the
                // folder's permissions unchanged.
                info.SetAccessControl(dSecurity);
            }
            catch
            {
                info = null;
            }
        }

    }
}
