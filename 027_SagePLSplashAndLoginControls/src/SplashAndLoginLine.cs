namespace Sage.PL.SplashAndLogin.Controls
{
    /// <summary>
    /// Undefined comes first, so it is the default when no resource is found.
    /// </summary>
    public enum SplashAndLoginLine
    {
        /// <summary>There is not block of Splash and Login screen definied on the way how to draw them.</summary>
        Undefined,

        /// <summary>Symfonia 2.0</summary>
        Symfonia20,

        SymfoniaErp,

        Acc,

        Ehm,

        OnePayroll,

        Sage50c // Kadri, Mzdy
    }
}
