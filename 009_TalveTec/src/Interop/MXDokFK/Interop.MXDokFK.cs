/*
 * Declares COM interop interfaces for a document library, each tied to its COM type by Guid and
 * TypeIdentifier and called through the runtime rather than managed code. IBtDatabase opens a
 * database by path and user and reports whether it is open. IPDokument.Open takes a selection
 * string and that database object, and Zapis leads from a document to an IPZapis. Transakcja and
 * Rozliczenie lead from there to IPTransakcja and IPRozliczenie. Each level has a Value indexer
 * and an Insert method returning int. The component defines what those int results mean.
 */
namespace Interop.MXDokFK
{
    using System;

    /// <summary>
    /// Member order and values 0 to 3 match ITGSage50.ErrorModeType, but the two are distinct
    /// types, so moving a value between them needs a cast.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3F709100-DC7D-4B37-A4C8-7270644020F7")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("3F707000-DC7D-4B37-A4C8-7270644020F7", "Interop.MXDokFK.ErrorModeType")]
    public enum ErrorModeType
    {

        useParentSettings,

        showErrorrsMode,

        silentMode,

        noRaiseError,
    }

    /// <summary>
    /// Database handle whose members are dispatched by the DispIds shown. The same COM object is
    /// what IPDokument.Open receives as its Firma argument.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3F707900-DC7D-4B37-A4C8-7270644020F7")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface IBtDatabase
    {

        /// <summary>
        /// All three strings are marshalled as BSTRs; the password may be omitted, in which case an
        /// empty string is sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword = "");

        /// <summary>
        /// Reports the open state as an int, not a bool, so callers compare the number themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int IsOpen();

        /// <summary>
        /// Getter returns a COM interface pointer wrapped as FirmaInfo; there is no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        FirmaInfo FirmaInfo
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-write at DispId 7, typed with this namespace's ErrorModeType rather than the
        /// ITGSage50 enum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Interop.MXDokFK.ErrorModeType ErrorMode
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            // The setter's In attribute marshals the value only into the COM object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    /// <summary>
    /// Document object: fields are read and written through Value, records are reached through
    /// Zapis, and Open, GetByNR, Validate, Insert and Clear act on the document as a whole.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3F707847-DC7D-4B37-A4C8-7270644020F7")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface IPDokument
    {

        /// <summary>
        /// DispId 0 makes this the COM default member, named Value. Index is marshalled as a
        /// VARIANT, so a boxed string or number can be passed; the component decides which keys it
        /// accepts.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Value")]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        object this[[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            // Field values come back as VARIANTs converted to object, so callers must cast the
            // result to the expected .NET type.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // The assigned object is marshalled into the COM object as a VARIANT.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Returns the record interface wrapped as PZapis; it is the entry point to the IPZapis
        /// level and to its transactions and settlements.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        PZapis Zapis
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The int result is passed back unchanged from the COM call at DispId 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        int Insert();

        /// <summary>
        /// Sel goes in as a BSTR, and Firma as an interface pointer to a BtDatabase, so a database
        /// object from this library must be supplied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        int Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Sel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] BtDatabase Firma);

        /// <summary>
        /// Validation at DispId 18 returns an int code rather than throwing for a rejected
        /// document.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        int Validate();

        /// <summary>
        /// Returns nothing, so any failure can show only as a COM exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void Clear();

        /// <summary>
        /// Looks a document up by the Skrot string together with an int Numer; the int result comes
        /// from the COM call unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        int GetByNR([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Skrot, [System.Runtime.InteropServices.InAttribute()] int Numer);
    }

    /// <summary>
    /// Settlement level reached from IPZapis.Rozliczenie. It offers only a Value indexer and
    /// Insert.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3F707841-DC7D-4B37-A4C8-7270644020F7")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface IPRozliczenie
    {

        /// <summary>
        /// Same Value default-member pattern as the document: VARIANT index in, VARIANT value in or
        /// out.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Value")]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        object this[[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Insert here is at DispId 1, while the record's Insert is at DispId 8, so each level is
        /// dispatched separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Insert();
    }

    /// <summary>
    /// Transaction level reached from IPZapis.Transakcja, with the same indexer-and-Insert shape as
    /// the settlement interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3F707840-DC7D-4B37-A4C8-7270644020F7")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface IPTransakcja
    {

        /// <summary>
        /// Values go through VARIANT marshalling both ways, so callers must cast what they read
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Value")]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        object this[[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Returns the COM call's int result; its meaning is defined by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Insert();
    }

    /// <summary>
    /// Record level under a document. Besides Value and Insert it exposes its transaction, its
    /// settlement and a Konto string.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3F707843-DC7D-4B37-A4C8-7270644020F7")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface IPZapis
    {

        /// <summary>
        /// Default member at DispId 0, matching the other levels, so field access follows one
        /// pattern throughout.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Value")]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        object this[[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Getter returns the transaction interface wrapped as PTransakcja; it is read-only here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        PTransakcja Transakcja
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Getter returns the settlement interface wrapped as PRozliczenie at DispId 3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        PRozliczenie Rozliczenie
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Insert for the record level at DispId 8; the int result is returned unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int Insert();

        /// <summary>
        /// Read-write string property at DispId 16, marshalled as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string Konto
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter sends the string into the COM object only, as marked by In.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
