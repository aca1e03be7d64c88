#pragma warning disable 1591

namespace Interop.MXDokFK
{
    /// <summary>
    /// ComImport with this GUID binds the interface to an existing COM interface. TypeIdentifier
    /// lets the runtime treat it as equivalent to any declaration with the same GUID. Declaration
    /// order fixes the vtable slot each call uses, so members must not be reordered or inserted
    /// between others.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3F707856-DC7D-4B37-A4C8-7270644020F7")]
    [System.Runtime.InteropServices.TypeIdentifier()]
    public interface IRozrachunki
    {
        
        /// <summary>
        /// InternalCall leaves the member without a body, and the runtime routes the call to the
        /// COM object. The DispId is the number used for late-bound calls, so it must match the
        /// server's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Open([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] BtDatabase pBtDatabase);
        
        /// <summary>
        /// The enum travels as its integer value; for example, ROZ_WSZYSTKO is sent as 3.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        RozrachunkiType Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(9)]
        RozrachunkiStan StanType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Waluta is marshaled as a BSTR both ways, and [In] on the setter marks its value as
        /// passed only into the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        string Waluta
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        void ClearParams();
        
        /// <summary>
        /// The account is passed as six separate ints: synt, then analit1 through analit5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        void SetKonto([System.Runtime.InteropServices.In()] int synt, [System.Runtime.InteropServices.In()] int analit1, [System.Runtime.InteropServices.In()] int analit2, [System.Runtime.InteropServices.In()] int analit3, [System.Runtime.InteropServices.In()] int analit4, [System.Runtime.InteropServices.In()] int analit5);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        void OrderBy([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newlVal);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        void Load();

        
        /// <summary>
        /// The raw 16-bit result from the COM object is returned unchanged, with no conversion to
        /// bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(28)]
        short MoveFirst();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        short MoveNext();
        
        /// <summary>
        /// DispId 0 makes this the default member of the COM object, and IndexerName exposes it as
        /// Value. The index is sent as a VARIANT, and the indexer is read-only.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Value")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
    }
    
    /// <summary>
    /// Only the numbers cross to COM, so they must match the server exactly. 6 and 7 are not
    /// defined. SUB_SLOWNIKELEM_MIN and SUB_SLOWNIKELEM_MAX give the bounds 100 and 999.
    /// </summary>
    [System.Runtime.InteropServices.Guid("3F709010-DC7D-4B37-A4C8-7270644020F7")]
    [System.Runtime.InteropServices.TypeIdentifier("3F707000-DC7D-4B37-A4C8-7270644020F7", "Interop.MXDokFK.SubjectType")]
    public enum SubjectType
    {
        
        SUB_NULL = -1,
        
        SUB_OTHER = 0,
        
        SUB_PRACOWNICY = 1,
        
        SUB_KONTRAHENCI = 2,
        
        SUB_RACHUNKI = 3,
        
        SUB_URZEDY = 4,
        
        SUB_WALUTY = 5,
        
        SUB_KH_JEDNOKROTNI = 8,
        
        SUB_KRAJ = 9,
        
        SUB_SLOWNIK = 99,
        
        SUB_SLOWNIKELEM_MIN = 100,
        
        SUB_SLOWNIKELEM_MAX = 999,
    }

    /// <summary>
    /// There is no member with the value 2, because ROZ_WSZYSTKO is 3. Code mapping these to ints
    /// must not assume consecutive numbers.
    /// </summary>
    [System.Runtime.InteropServices.Guid("3F709011-DC7D-4B37-A4C8-7270644020F7")]
    [System.Runtime.InteropServices.TypeIdentifier("3F707000-DC7D-4B37-A4C8-7270644020F7", "Interop.MXDokFK.RozrachunkiType")]
    public enum RozrachunkiType
    {
        
        ROZ_NALEZ = 0,
        
        ROZ_ZOBOW = 1,
        
        ROZ_WSZYSTKO = 3,
    }

    [System.Runtime.InteropServices.Guid("3F709012-DC7D-4B37-A4C8-7270644020F7")]
    [System.Runtime.InteropServices.TypeIdentifier("3F707000-DC7D-4B37-A4C8-7270644020F7", "Interop.MXDokFK.RozrachunkiStan")]
    public enum RozrachunkiStan
    {
        
        ROZ_STAN_ALL = 0,
        
        ROZ_STAN_ROZ = 1,
        
        ROZ_STAN_NROZ = 2,
        
        ROZ_STAN_NROZ_TERMIN = 3,
        
        ROZ_STAN_NROZ_PRZETERMIN = 4,
        
        ROZ_STAN_NO_TERMIN = 5,
    }

}
#pragma warning restore 1591
