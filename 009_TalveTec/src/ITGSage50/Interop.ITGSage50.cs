/*
 * Declares COM interop types for an info interface with indexed version and description lookups,
 * an error-mode enum and two Rozrachunki enums. Each type carries a Guid and a TypeIdentifier, so
 * the runtime matches it to the same type in the COM library.
 */
namespace ITGSage50
{
    using System;
    
    
    /// <summary>
    /// Members take values 0 to 3 in declaration order; the TypeIdentifier scope and name bind it
    /// to the library's ErrorModeType.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3F709100-5038-49BA-915F-BBA28FA2D050")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("3f707000-5038-49ba-915f-bba28fa2d050", "ITGSage50.ErrorModeType")]
    public enum ErrorModeType
    {
        
        useParentSettings,
        
        showErrorrsMode,
        
        silentMode,
        
        noRaiseError,
    }
    
    /// <summary>
    /// Implemented by a COM object: members marked InternalCall have no managed body, and calls go
    /// through the runtime's COM interop.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3F707858-5038-49BA-915F-BBA28FA2D050")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface IItgInfo
    {
        
        /// <summary>
        /// Exposed as the indexer named Version at DispId 3; the index defaults to -1, and the BSTR
        /// result arrives as a .NET string.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Version")]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        string this[[System.Runtime.InteropServices.InAttribute()] int nIndex = -1] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// SpecialName keeps the accessor form, so callers invoke get_Description(n) as a method,
        /// at DispId 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Description([System.Runtime.InteropServices.InAttribute()] int nIndex = -1);
    }
    
    [System.Runtime.InteropServices.GuidAttribute("3F709012-5038-49BA-915F-BBA28FA2D050")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("3f707000-5038-49ba-915f-bba28fa2d050", "ITGSage50.RozrachunkiStan")]
    public enum RozrachunkiStan
    {
        
        ROZ_STAN_ALL,
        
        ROZ_STAN_ROZ = 1,
        
        ROZ_STAN_NROZ = 2,
        
        ROZ_STAN_NROZ_TERMIN = 3,
        
        ROZ_STAN_NROZ_PRZETERMIN = 4,
        
        ROZ_STAN_NO_TERMIN = 5,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("3F709011-5038-49BA-915F-BBA28FA2D050")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("3f707000-5038-49ba-915f-bba28fa2d050", "ITGSage50.RozrachunkiType")]
    public enum RozrachunkiType
    {
        
        ROZ_NALEZ,
        
        ROZ_ZOBOW = 1,
        
        /// <summary>
        /// ROZ_NALEZ is 0 and ROZ_ZOBOW is 1, then this member jumps to 3, so a cast value of 2
        /// matches no named member.
        /// </summary>
        ROZ_WSZYSTKO = 3,
    }
}
