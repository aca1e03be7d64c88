/*
 * Declares managed views of a second set of COM types, each carrying GUIDs and a TypeIdentifier
 * scope distinct from those in Interop.MXDokFK. IBtDatabase opens and reports on a database and
 * sets how errors are handled. IPDokument, IPTransakcja and IPZapis each read and write fields
 * through a Value indexer keyed by a VARIANT and have an Insert call returning an int.
 * IPDokument's Open and this namespace's IRozrachunki.Open each take a BtDatabase. IPZapis reaches
 * a PTransakcja through its Transakcja property, and IPDokument exposes a Grupa. Every call is
 * forwarded to the COM object by the runtime, so member order and DispIds must match the server.
 */
#pragma warning disable 1591

namespace MXDokFKForte
{
    /// <summary>
    /// The GUID differs from every interface in Interop.MXDokFK, so this interface is never
    /// equivalent to any of them.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3F707900-4714-4733-97EE-9E1B591F6DE0")]
    [System.Runtime.InteropServices.TypeIdentifier()]
    public interface IBtDatabase
    {
        
        /// <summary>
        /// Three BSTR strings are passed in. The password has a default, so callers may pass only
        /// path and user.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Open([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPath, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword = "");
        
        /// <summary>
        /// The result is a raw int from the COM object, not converted to bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        int IsOpen();
        
        /// <summary>
        /// The ErrorModeType value crosses the boundary as its integer, 0 to 3.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        ErrorModeType ErrorMode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }

    /// <summary>
    /// Only these numbers reach COM, so member names can change without affecting the server, but
    /// the values cannot.
    /// </summary>
    [System.Runtime.InteropServices.Guid("3F709100-4714-4733-97EE-9E1B591F6DE0")]
    [System.Runtime.InteropServices.TypeIdentifier("3f707000-4714-4733-97ee-9e1b591f6de0", "MXDokFKForte.ErrorModeType")]
    public enum ErrorModeType
    {
        
        useParentSettings = 0,
        
        showErrorrsMode = 1,
        
        silentMode = 2,
        
        noRaiseError = 3,
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3F707858-4714-4733-97EE-9E1B591F6DE0")]
    [System.Runtime.InteropServices.TypeIdentifier()]
    public interface IItgInfo
    {
        /// <summary>
        /// This is a read-only BSTR property indexed by an int and exposed under the name Version.
        /// nIndex defaults to -1 when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Version")]
        [System.Runtime.InteropServices.DispId(3)]
        string this[[System.Runtime.InteropServices.In()] int nIndex = -1]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// C# allows a single indexer per type, so the second indexed property, Description, is
        /// declared as its accessor method. SpecialName and the get_ prefix mark it as a property
        /// getter, and callers invoke it as get_Description(n).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.SpecialName()]
        string get_Description([System.Runtime.InteropServices.In()] int nIndex = -1);
    }

    /// <summary>
    /// Fields are read and written through Value. Open takes a selection string and a BtDatabase,
    /// and Insert and Open hand back the COM object's int result unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3F707847-4714-4733-97EE-9E1B591F6DE0")]
    [System.Runtime.InteropServices.TypeIdentifier()]
    public interface IPDokument
    {

        /// <summary>
        /// Both the key and the assigned value are marshaled as VARIANTs, so any value that
        /// converts to a VARIANT can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Value")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        int Insert();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        int Open([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Sel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] BtDatabase Firma);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        void Clear();

        /// <summary>
        /// This is a read-only property returning the Grupa object as a COM interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        Grupa Grupa
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// DispIds are per interface, so Insert here is 1 while IPDokument uses 10 and IPZapis uses 8.
    /// Each must match its own interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3F707840-4714-4733-97EE-9E1B591F6DE0")]
    [System.Runtime.InteropServices.TypeIdentifier()]
    public interface IPTransakcja
    {
        [System.Runtime.CompilerServices.IndexerName("Value")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        int Insert();
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3F707843-4714-4733-97EE-9E1B591F6DE0")]
    [System.Runtime.InteropServices.TypeIdentifier()]
    public interface IPZapis
    {

        [System.Runtime.CompilerServices.IndexerName("Value")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// This read-only property gives the PTransakcja object as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        PTransakcja Transakcja
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        int Insert();

        /// <summary>
        /// Here the account is a single BSTR string, unlike SetKonto in Interop.MXDokFK, which
        /// takes six ints.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        string Konto
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// This shares a name with Interop.MXDokFK.IRozrachunki but has a different GUID and namespace,
    /// so the two are not interchangeable. The DispIds both declare (0, 2, 15, 19, 28, 29) match.
    /// This one adds ValidateParams and lacks Type, StanType, Waluta, SetKonto and OrderBy.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3F707856-4714-4733-97EE-9E1B591F6DE0")]
    [System.Runtime.InteropServices.TypeIdentifier()]
    public interface IRozrachunki
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Open([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] BtDatabase pBtDatabase);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        void ClearParams();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        void Load();
        
        /// <summary>
        /// The int is returned as given by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        int ValidateParams();
        
        /// <summary>
        /// The explicit I2 marshaling is the same as the default for short.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(28)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I2)]
        short MoveFirst();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I2)]
        short MoveNext();
        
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
    /// The numbers repeat those of Interop.MXDokFK.RozrachunkiType, but the different
    /// TypeIdentifier scope makes them separate types. Converting between them needs a cast through
    /// the int value; for example, ROZ_WSZYSTKO goes to 3 and back.
    /// </summary>
    [System.Runtime.InteropServices.Guid("3F709011-4714-4733-97EE-9E1B591F6DE0")]
    [System.Runtime.InteropServices.TypeIdentifier("3f707000-4714-4733-97ee-9e1b591f6de0", "MXDokFKForte.RozrachunkiType")]
    public enum RozrachunkiType
    {
        
        ROZ_NALEZ = 0,
        
        ROZ_ZOBOW = 1,
        
        ROZ_WSZYSTKO = 3,
    }

    /// <summary>
    /// Values run 0 to 5 without gaps and match Interop.MXDokFK.RozrachunkiStan number for number.
    /// </summary>
    [System.Runtime.InteropServices.Guid("3F709012-4714-4733-97EE-9E1B591F6DE0")]
    [System.Runtime.InteropServices.TypeIdentifier("3f707000-4714-4733-97ee-9e1b591f6de0", "MXDokFKForte.RozrachunkiStan")]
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
