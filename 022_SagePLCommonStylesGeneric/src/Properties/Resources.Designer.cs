namespace Sage.PL.Common.Styles.Generic.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strings of Resources.resx, looked up for the current UI culture.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Sage.PL.Common.Styles.Generic.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string DirectoryHasModifyPermissionsAttributeError
        {
            get { return ResourceManager.GetString("DirectoryHasModifyPermissionsAttributeError", Culture); }
        }

        internal static string DirectoryMustBeEmptyAttributeError
        {
            get { return ResourceManager.GetString("DirectoryMustBeEmptyAttributeError", Culture); }
        }

        internal static string DirectoryMustExistsAttributeError
        {
            get { return ResourceManager.GetString("DirectoryMustExistsAttributeError", Culture); }
        }

        internal static string DirectoryPathIsValidAttributeError
        {
            get { return ResourceManager.GetString("DirectoryPathIsValidAttributeError", Culture); }
        }

        internal static string Global_UnhandledException
        {
            get { return ResourceManager.GetString("Global_UnhandledException", Culture); }
        }

        internal static string Wizard_BottomButton_Back
        {
            get { return ResourceManager.GetString("Wizard_BottomButton_Back", Culture); }
        }

        internal static string Wizard_BottomButton_Cancel
        {
            get { return ResourceManager.GetString("Wizard_BottomButton_Cancel", Culture); }
        }

        internal static string Wizard_BottomButton_Next
        {
            get { return ResourceManager.GetString("Wizard_BottomButton_Next", Culture); }
        }

        internal static string Wizard_ConfirmClose
        {
            get { return ResourceManager.GetString("Wizard_ConfirmClose", Culture); }
        }

        internal static string Wizard_ValidationErrors
        {
            get { return ResourceManager.GetString("Wizard_ValidationErrors", Culture); }
        }
    }
}
