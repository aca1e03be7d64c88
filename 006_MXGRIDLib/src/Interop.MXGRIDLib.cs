#pragma warning disable 1591

namespace MXGRIDLib {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Image indexes, running from -1 upward. Callers have to cast them: ICell.Bitmap is typed int.
    /// The values are not one unbroken run, since 70 has no name and two names share 49. So
    /// Enum.IsDefined(typeof(Bitmap), 70) is false, and a value's name is not unique.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76624FFF")]
    public enum Bitmap {
        
        bmpNone = -1,
        
        bmpDefault = 0,
        
        bmpFolderItem = 1,
        
        bmpFolderClose = 2,
        
        bmpFolderOpen = 3,
        
        bmpFolderNew = 4,
        
        bmpFolderItemNew = 5,
        
        bmpFolderDel = 6,
        
        bmpFace1 = 7,
        
        bmpFace2 = 8,
        
        bmpFaceNew1 = 9,
        
        bmpFaceNew2 = 10,
        
        bmpPage1 = 11,
        
        bmpPage2 = 12,
        
        bmpGlob = 13,
        
        bmpHome = 14,
        
        bmpFlagBlack = 15,
        
        bmpFlagRed = 16,
        
        bmpFlagBlue = 17,
        
        bmpFlagGreen = 18,
        
        bmpCheckGreen = 19,
        
        bmpNoWay = 20,
        
        bmpWarning = 21,
        
        bmpQuestion = 22,
        
        bmpInformation = 23,
        
        bmpExclamation = 24,
        
        bmpCalculator = 25,
        
        bmpCoin = 26,
        
        bmpMoney1 = 27,
        
        bmpMoney2 = 28,
        
        bmpLockOpen = 29,
        
        bmpLockClose = 30,
        
        bmpRecycle = 31,
        
        bmpParalell = 32,
        
        bmpParalellAuto = 33,
        
        bmpAccount = 34,
        
        bmpCalendar = 35,
        
        bmpBookOpen = 36,
        
        bmpBookClose = 37,
        
        bmpBookCheck = 38,
        
        bmpBooks = 39,
        
        bmpComputer = 40,
        
        bmpPrinter = 41,
        
        bmpFloppy = 42,
        
        bmpGraph = 43,
        
        bmpHand = 44,
        
        bmpFind = 45,
        
        bmpFindNew = 46,
        
        bmpFindDel = 47,
        
        bmpEnvelope = 48,
        
        /// <summary>
        /// FHidden only hides this name from type-library browsers; C# code can still use it, and
        /// it equals the next entry. Both are 49, so Enum.ToString on 49 may return either name,
        /// and no logic should depend on that string.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        bmpMatrix = 49,
        
        bmpSymfonia = 49,
        
        bmpPlus = 50,
        
        bmpMinus = 51,
        
        bmpCancel = 52,
        
        bmpSignA = 53,
        
        bmpSignB = 54,
        
        bmpSignC = 55,
        
        bmpSignD = 56,
        
        bmpHand2 = 57,
        
        bmpCoins = 58,
        
        bmpDollar = 59,
        
        bmpExclamation2 = 60,
        
        bmpEvent = 61,
        
        bmpAlarm = 62,
        
        bmpParent = 63,
        
        bmpChild = 64,
        
        bmpBalance = 65,
        
        bmpAddress = 66,
        
        bmpBank = 67,
        
        bmpFlagYellow = 68,
        
        bmpFlagCyan = 69,
        
        /// <summary>
        /// The jump from 69 to 71 leaves 70 unnamed. A cast such as (Bitmap)70 still compiles, but
        /// it prints as the number.
        /// </summary>
        bmpLogo = 71,
        
        bmpFK = 72,
        
        bmpFVat = 73,
        
        bmpFaceLeft = 74,
        
        bmpKey = 75,
        
        bmpKeyboard = 76,
        
        bmpLampRed = 77,
        
        bmplampGreen = 78,
        
        bmplampYellow = 79,
        
        bmpOffice = 80,
        
        bmpMarkA = 81,
        
        bmpMarkB = 82,
        
        bmpMarkC = 83,
        
        bmpMarkD = 84,
        
        bmpMarkE = 85,
        
        bmpMarkF = 86,
        
        bmpMarkG = 87,
        
        bmpMarkH = 88,
        
        bmpMarkI = 89,
        
        bmpMarkJ = 90,
        
        bmpMarkK = 91,
        
        bmpMarkL = 92,
        
        bmpMarkM = 93,
        
        bmpMarkN = 94,
        
        bmpPhone = 95,
        
        bmpMobile = 96,
        
        bmpEdit = 97,
        
        bmpFolderItemEdit = 98,
        
        bmpFolderItemDel = 99,
        
        bmpFolderItemView = 100,
        
        bmpMagnifier = 101,
        
        bmpImport = 102,
        
        bmpExport = 103,
        
        bmpDash = 104,
        
        bmpWatch = 105,
        
        bmpClip = 106,
        
        /// <summary>
        /// These three values lie far above the last named image (106). Ints cast into this area,
        /// such as (Bitmap)1005, are legal in C# but have no name of their own.
        /// </summary>
        bmpFirstExt = 1000,
        
        bmpFirstExtFixed = 2000,
        
        bmpFirstExtZoomed = 3000,
    }
    
    
    /// <summary>
    /// Positions for IRow.InsertChildRow. Its parameter is a short, so callers cast;
    /// (short)ChildRowPosition.cpLast passes -1.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625005")]
    public enum ChildRowPosition {
        
        cpFirst = 0,
        
        cpLast = -1,
    }
    
    
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625008")]
    public enum CursorType {
        
        ctNormal = 0,
        
        ctWait = 1,
    }
    
    
    /// <summary>
    /// Unlike most enums here, this one carries no Guid attribute. Its values run 0 to 4 with no
    /// gaps.
    /// </summary>
    public enum DropMode {
        
        dropNone = 0,
        
        dropKeyOnly = 1,
        
        dropOnSel = 2,
        
        dropNormal = 3,
        
        dropAuto = 4,
    }
    
    
    /// <summary>
    /// The low values 0 to 4 are consecutive. emMouse at 256 (bit 8) shares no bit with them, so
    /// OR-ing it with one of them keeps both parts recoverable. For example, emManual | emMouse = 1
    /// | 256 = 257.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625007")]
    public enum EditMode {
        
        emAutomatic = 0,
        
        emManual = 1,
        
        emMouse = 256,
        
        emAlwaysNoSel = 2,
        
        emAlwaysSel = 3,
        
        emAlwaysSelEnd = 4,
    }
    
    
    /// <summary>
    /// There is no entry for 0, so default(EventType) and an uninitialised field hold an unnamed
    /// value. Numbers 6 to 9 are also skipped between evEnterOnLastField and evFieldValueChanged.
    /// </summary>
    public enum EventType {
        
        evRightButtonClick = 1,
        
        evContextMenuItem = 2,
        
        evDropDownItem = 3,
        
        evDropMenuItem = 4,
        
        evEnterOnLastField = 5,
        
        evFieldValueChanged = 10,
        
        evBmpClick = 11,
        
        evEditChanged = 12,
        
        evResizeColumn = 13,
        
        evChangeFocus = 14,
        
        evMouseMove = 15,
        
        evMouseLeave = 16,
        
        evMouseHover = 17,
        
        evWindowScroll = 18,
    }
    
    
    /// <summary>
    /// Command codes are sparse, with gaps such as 3 to 6 and 27 to 28. Code that loops over a
    /// numeric range would hit unnamed values. default(ExCommand) is EC_PRINT, because that entry
    /// is 0.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C7662500B")]
    public enum ExCommand {
        
        EC_PRINT = 0,
        
        EC_PUBLISHER = 1,
        
        EC_DOCNAME = 2,
        
        EC_DEFAULT_FONT = 7,
        
        EC_SAVE_INI = 9,
        
        EC_LOAD_INI = 10,
        
        EC_PRINTSETUP = 13,
        
        EC_CELLTYPE = 14,
        
        EC_CELLSIZE = 15,
        
        EC_FOOT_CELLTYPE = 16,
        
        EC_FOOT_CELLSIZE = 17,
        
        EC_SELECTABLE = 18,
        
        EC_NONSELECTABLE = 19,
        
        EC_GETSELECTABLE = 20,
        
        EC_TREE_BITMAP = 21,
        
        EC_TEMPLATE_TREE_BITMAP = 22,
        
        EC_ENTER_MODE = 23,
        
        EC_SEL_COUNT = 24,
        
        EC_MOVE_COLUMN_MODE = 25,
        
        EC_MOVE_COLUMN = 26,
        
        EC_EXTRENAL_BITMAP = 29,
        
        EC_SET_AUXDATA = 30,
        
        EC_GET_AUXDATA = 31,
        
        EC_CLR_AUXDATA = 32,
        
        EC_MULTISEL = 33,
        
        EC_DROPMENUITEM = 34,
        
        EC_DROPLISTITEM = 35,
        
        EC_DROPLISTSIZE = 36,
        
        /// <summary>
        /// A hidden alias with the same value as the next entry. As with the duplicate image index,
        /// ToString on 38 may yield either spelling.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        EC_SET_TITTLE = 38,
        
        EC_SET_TITLE = 38,
        
        EC_SHOWCALEND = 39,
        
        EC_PDF = 42,
        
        EC_PDF_DISP = 43,
        
        EC_CHANGE_POSITION = 46,
        
        EC_AUTOSIZE_COL = 48,
        
        EC_SHOWCALC = 49,
        
        EC_TREELINE_H = 50,
        
        EC_MAKETREE_COL = 51,
        
        EC_MAKETREE_SEP = 52,
        
        EC_MAKETREE_ID = 53,
        
        EC_DRAWEMPTY = 54,
        
        EC_CLIP_COPY = 60,
        
        EC_TRACK_MOUSE_EVENT = 61,
        
        EC_ROWTOTEXT = 62,
        
        EC_ROWTOTEXT_DISP = 63,
        
        /// <summary>
        /// Commands 009's frm_PlanKont sends, named as in another release of the control. This type
        /// library has no such entries, so they take values it leaves unused: select rows Param1..Param2,
        /// remove all rows, set width Param1 of column Param2 (-1 fits the text), set the tree image
        /// of row Param1 to bitmap Param2.
        /// </summary>
        excmdSelRow = 100,
        
        excmdRemoveAll = 101,
        
        excmdColWidth = 102,
        
        excmdChImage = 103,
    }
    
    
    /// <summary>
    /// The field-type codes are not consecutive. ftDrop at 128 (bit 7) is above every other value,
    /// whose largest is 22. The last three names are aliases: TextPlain equals ftString,
    /// NumericPlain equals ftInt and ChCheckBox equals ftCheck. So a switch cannot list an alias
    /// and its original as separate case labels, because duplicate constants will not compile.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625000")]
    public enum FieldType {
        
        ftString = 0,
        
        ftInt = 1,
        
        ftLong = 16,
        
        ftMoney = 2,
        
        ftDate = 3,
        
        ftCheck = 7,
        
        ftBitmap = 17,
        
        ftMultiLine = 19,
        
        ft3State = 20,
        
        ftPeriod = 22,
        
        ftDrop = 128,
        
        /// <summary>
        /// Names used by 009's frm_PlanKont for plain text, plain number and check-box fields.
        /// </summary>
        TextPlain = 0,
        
        NumericPlain = 1,
        
        ChCheckBox = 7,
    }
    
    
    /// <summary>
    /// The direction values 0 to 2 sit in the low bits, and each option from 1024 to 16384 is a
    /// separate power of two above them. An OR therefore keeps every part readable: fmNext |
    /// fmIgnoreCase = 2 | 8192 = 8194. The enum has no Flags attribute, so ToString on such a mix
    /// prints the number.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625009")]
    public enum FindMode {
        
        fmFirst = 0,
        
        fmPrevious = 1,
        
        fmNext = 2,
        
        fmFindExact = 1024,
        
        fmFindHidden = 2048,
        
        fmFindInside = 4096,
        
        fmIgnoreCase = 8192,
        
        fmSelect = 16384,
    }
    
    
    /// <summary>
    /// Five consecutive header styles from 0, where default(HeaderType) is htNone.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625003")]
    public enum HeaderType {
        
        htNone = 0,
        
        htStandard = 1,
        
        htMarker = 2,
        
        htTag = 3,
        
        htA1 = 4,
    }
    
    
    /// <summary>
    /// A dispatch-only interface, so a call goes through IDispatch::Invoke with the DispId shown,
    /// not through a vtable slot. Keeping these DispIds equal to CellClass's keeps the two routes
    /// on the same member.
    /// </summary>
    [ComImport()]
    [Guid("61803FE9-82F8-11D4-A5A7-00105A003AEE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [DefaultMember("_Value")]
    public interface ICell {
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Default();
        
        /// <summary>
        /// Size is a short, so an int argument needs a cast. In an unchecked context, values above
        /// 32767 wrap to negative numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool FieldType(FieldType Type, short Size);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void SetNote([MarshalAs(UnmanagedType.BStr)] string Note);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void SetFont(short Font);
        
        /// <summary>
        /// OLE_COLOR travels as a 32-bit unsigned value. For a plain RGB color its bytes are
        /// 0x00BBGGRR, so pure red is 0x000000FF (255) and pure blue is 0x00FF0000.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetBackColor();
        
        /// <summary>
        /// Takes the same encoding as GetBackColor. For example, ColorTranslator.ToOle(Color.Green)
        /// gives 0x00008000 (32768).
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void SetBackColor([ComAliasName("stdole.OLE_COLOR")] uint nNewValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetTextColor();
        
        /// <summary>
        /// Reads the text color in the same 0x00BBGGRR layout as the background.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void SetTextColor([ComAliasName("stdole.OLE_COLOR")] uint nNewValue);
        
        /// <summary>
        /// Properties the decompiled interface dropped, restored from their callers (009's
        /// frm_PlanKont). The type library is not here, so they take the DispIds below the methods'.
        /// </summary>
        [DispId(1)]
        object Value { get; set; }
        
        [DispId(2)]
        Alignment Alignment { get; set; }
        
        [DispId(3)]
        int Bitmap { get; set; }
        
        [DispId(4)]
        short Cover { get; set; }
    }
    
    
    /// <summary>
    /// A dispatch-only interface for one column. ColumnClass repeats these DispIds, and both must
    /// change together.
    /// </summary>
    [ComImport()]
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625940")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IColumn {
        
        /// <summary>
        /// Size is a short, as in ICell.FieldType; the FieldType aliases pass the same numbers as
        /// their originals.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        bool FieldType(FieldType Type, short Size);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void SetToolTip([MarshalAs(UnmanagedType.BStr)] string Tip);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SetFont(short Font);
        
        /// <summary>
        /// Properties the decompiled interface dropped, restored from their callers (009's
        /// frm_PlanKont). The type library is not here, so they take the DispIds below the methods'.
        /// </summary>
        [DispId(1)]
        short Width { get; set; }
        
        /// <summary>
        /// A COM boolean travels as VARIANT_BOOL (-1 or 0) and arrives here as true or false.
        /// </summary>
        [DispId(2)]
        bool Hidden { get; set; }
    }
    
    
    /// <summary>
    /// A dispatch-only interface for the grid's footer. It exposes its rows only through the Rows
    /// method, not through an enumerable collection.
    /// </summary>
    [ComImport()]
    [Guid("7A152D06-9D11-11D4-A1AF-917E2624095D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IFooter {
        
        /// <summary>
        /// Rows is a method with a short index, not an indexer, so C# code writes footer.Rows(0)
        /// rather than footer.Rows[0].
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Row Rows(short Index);
    }
    
    
    /// <summary>
    /// A dispatch-only interface for one grid row. The methods use DispIds 11 to 18 and the
    /// properties use 1 to 7, so there is no clash between them.
    /// </summary>
    [ComImport()]
    [Guid("D02ACD33-7E4C-11D4-A5A6-00105A003AEE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IRow {
        
        /// <summary>
        /// The column index is a short. An int column number must be cast, and in an unchecked
        /// context values above 32767 wrap.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Cell Cell(short Column);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        int Index();
        
        /// <summary>
        /// Position takes a ChildRowPosition cast to short, for example
        /// (short)ChildRowPosition.cpFirst for 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Row InsertChildRow(short Position);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        void SetToolTip([MarshalAs(UnmanagedType.BStr)] string Tip);
        
        /// <summary>
        /// Returns a row through the same Row interface type, so the call can be repeated to walk
        /// upward.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Row GetParent();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        void SetFont(short Font);
        
        /// <summary>
        /// The getter of a named indexed property. C# cannot declare these, so it appears as a
        /// SpecialName method. Callers write row.get_Field("name"), and the value comes back as a
        /// VARIANT unpacked into object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// The setter of the same indexed property. It shares DispId 18 with get_Field, because
        /// IDispatch tells getting from putting by the invoke kind, not by the id. Value can be any
        /// object that marshals to a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(18)]
        void set_Field([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.Struct)] object p1);
        
        /// <summary>
        /// Properties the decompiled interface dropped, restored from their callers (009's
        /// frm_PlanKont). The type library is not here, so they take the DispIds below the methods'.
        /// </summary>
        [DispId(1)]
        short Height { get; set; }
        
        [DispId(2)]
        bool locked { get; set; }
        
        /// <summary>
        /// Unlike ICell's Get/Set pair, the row color is a property, but it carries the same 32-bit
        /// 0x00BBGGRR value.
        /// </summary>
        [DispId(3)]
        uint BackColor { get; set; }
        
        /// <summary>
        /// Typed object, so whatever is stored crosses COM as a VARIANT and must be cast back when
        /// read.
        /// </summary>
        [DispId(4)]
        object UserData { get; set; }
        
        [DispId(5)]
        RowExpanded Expanded { get; set; }
        
        [DispId(6)]
        bool Tagged { get; set; }
        
        /// <summary>
        /// Declared with a getter only, so assigning it does not compile.
        /// </summary>
        [DispId(7)]
        short Indent { get; }
    }
    
    
    /// <summary>
    /// A dispatch-only interface with DispIds 18 and 19.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("8FD490C1-81C5-11D4-A552-005004F2ADDC")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ITemplate {
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        void Set(TemplateType Type);
        
        /// <summary>
        /// Index, Size and Attribute are all shorts, so int arguments need casts. Face travels as a
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        void SetFont(short Index, [MarshalAs(UnmanagedType.BStr)] string Face, short Size, short Attribute);
    }
    
    
    /// <summary>
    /// The source-interface list is a string of interface names separated by nulls and ended by two
    /// nulls. The FControl flag marks the class as an ActiveX control rather than a plain
    /// automation object.
    /// </summary>
    [Guid("288AC172-9317-11D4-A1AF-AD7E46BC1A42")]
    [ComSourceInterfaces("MXGRIDLib._DCalendarEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComImport()]
    public class CalendarClass : _DCalendar, Calendar, _DCalendarEvents_Event {
        
        /// <summary>
        /// -552 is the standard dispatch id for an ActiveX control's About box, so a host can call
        /// it without knowing the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// The COM DATE value is converted to and from System.DateTime by the interop marshaller
        /// when the property is read or written.
        /// </summary>
        [DispId(1)]
        public virtual extern System.DateTime Value { get; set; }
    }
    
    /// <summary>
    /// A ComImport class, so new CellClass() creates the COM object through the class Guid above,
    /// and each extern member forwards to it. Its DispIds mirror ICell one for one.
    /// </summary>
    [ComImport()]
    [Guid("61803FEB-82F8-11D4-A5A7-00105A003AEE")]
    [DefaultMember("_Value")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CellClass : ICell, Cell {
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Default();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern bool FieldType(FieldType Type, short Size);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetNote([MarshalAs(UnmanagedType.BStr)] string Note);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void SetFont(short Font);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint GetBackColor();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void SetBackColor([ComAliasName("stdole.OLE_COLOR")] uint nNewValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint GetTextColor();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void SetTextColor([ComAliasName("stdole.OLE_COLOR")] uint nNewValue);
        
        [DispId(1)]
        public virtual extern object Value { get; set; }
        
        [DispId(2)]
        public virtual extern Alignment Alignment { get; set; }
        
        [DispId(3)]
        public virtual extern int Bitmap { get; set; }
        
        [DispId(4)]
        public virtual extern short Cover { get; set; }
    }
    
    /// <summary>
    /// Creatable like CellClass. Its members carry the same DispIds as IColumn, 9 to 11 for the
    /// methods and 1 to 2 for the properties.
    /// </summary>
    [Guid("E52F2F7A-7EA7-11D4-A1AF-A70C76625940")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ColumnClass : IColumn, Column {
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool FieldType(FieldType Type, short Size);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void SetToolTip([MarshalAs(UnmanagedType.BStr)] string Tip);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SetFont(short Font);
        
        [DispId(1)]
        public virtual extern short Width { get; set; }
        
        [DispId(2)]
        public virtual extern bool Hidden { get; set; }
    }
    
    /// <summary>
    /// Creatable, with Rows on DispId 2 to match IFooter.
    /// </summary>
    [Guid("7A152D08-9D11-11D4-A1AF-917E2624095D")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class FooterClass : IFooter, Footer {
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Row Rows(short Index);
    }
}
#pragma warning restore 1591
