/*
 * Declares managed bindings for a COM grid control library. The library has creatable classes for
 * the grid, its rows, its template and an edit field, plus dispatch-only interfaces, event
 * delegates and enums. The extern members have no managed body: the runtime forwards each call to
 * the wrapped COM object. On the way, strings marshal as BSTR, object arguments and results as
 * VARIANT, and returned objects as interface pointers. Control runs from MXGridClass down: Rows
 * and InsertRow hand back Row objects, Row.Cell reaches cells, and Template() reaches the
 * Template. Events run the other way through dispatch interfaces such as _DMXGridEvents, whose ref
 * parameters carry a handler's answer back to the control.
 */
namespace MXGRIDLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport means instances wrap a COM object, and creating one with new asks COM for the
    /// class registered under the Guid below. TypeLibType 34 is FCanCreate (2) plus FControl (32):
    /// the grid is creatable and is a control. Every member below must keep the DispId of the
    /// matching _DMXGrid member.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(34)))]
    [System.Runtime.InteropServices.GuidAttribute("E52F2F66-7EA7-11D4-A1AF-A70C76625940")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("MXGRIDLib._DMXGridEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Reflection.DefaultMemberAttribute("_Value")]
    public class MXGridClass : _DMXGrid, MXGrid, _DMXGridEvents_Event {
        
        /// <summary>
        /// Row indices are int here, while column indices elsewhere in this grid are short. The
        /// returned Row arrives as an interface pointer wrapped for managed use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Row Rows(int Index);
        
        /// <summary>
        /// Accept is passed straight to the control. The bool result is the control's reply, so
        /// test it rather than assume the cell edit ended.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool EndEditCell(bool Accept);
        
        /// <summary>
        /// This is the row-level counterpart of EndEditCell, with the same Accept argument and bool
        /// reply, at DispId 23.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool EndEditRow(bool Accept);
        
        /// <summary>
        /// Columns takes a short, so a column index must lie in -32768..32767; a larger value does
        /// not compile without an explicit cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Column Columns(short Index);
        
        /// <summary>
        /// The returned object is the one TemplateClass implements. Pass it a TemplateType through
        /// Set to change the grid's look.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Template Template();
        
        /// <summary>
        /// InsertRow takes an int index, the same width Rows uses, and returns the new row as a Row
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Row InsertRow(int Index);
        
        /// <summary>
        /// Only a bool comes back, so a caller learns whether the row went but gets no reference to
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteRow(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRowChanged();
        
        /// <summary>
        /// Here both the parent row and the position are int. Row.InsertChildRow, the per-row form,
        /// takes its position as a short.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Row InsertChildRow(int ParentRow, int Position);
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Focus();
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Footer Footer();
        
        /// <summary>
        /// fileName marshals as a BSTR. The bool result is the only report of success the signature
        /// offers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool WriteFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// ReadFile mirrors WriteFile: same BSTR argument, same bool result, at the next DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool ReadFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// Value marshals as a VARIANT, so any boxed value can be searched for; for example, an int
        /// 42 travels as a VT_I4 VARIANT. The int result has the same width as the indices Rows
        /// accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FindRow([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, FindMode Mode, short Column);
        
        /// <summary>
        /// Column is a short, as in Columns. Mode takes SortMode, where 0 is smToggle, so
        /// default(SortMode) requests toggling rather than a fixed direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Sort(short Column, SortMode Mode);
        
        /// <summary>
        /// This is a general command entry point. Both parameters and the result are VARIANTs, and
        /// a null argument marshals as an empty VARIANT, so unused parameters can be passed as
        /// null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object Execute(ExCommand Command, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Param1, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Param2);
        
        /// <summary>
        /// ShowRows takes FindRow's three arguments plus SkipRows and also returns an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ShowRows([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, FindMode Mode, short Column, int SkipRows);
        
        /// <summary>
        /// DispId -552 is the standard OLE DISPID_ABOUTBOX, which containers use to show the
        /// control's about dialog.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
    }
    
    /// <summary>
    /// TypeLibType 2 is FCanCreate alone, without the FControl flag the grid carries. No
    /// ComSourceInterfaces is given, so a RowClass raises no events of its own.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("D02ACD35-7E4C-11D4-A5A6-00105A003AEE")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RowClass : IRow, Row {
        
        /// <summary>
        /// Column is a short here too, so cell and column indices share the -32768..32767 range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cell Cell(short Column);
        
        /// <summary>
        /// The row's index comes back as an int, the same width that Rows, InsertRow and DeleteRow
        /// accept.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Index();
        
        /// <summary>
        /// Position is a short here, though the grid-level InsertChildRow takes an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Row InsertChildRow(short Position);
        
        /// <summary>
        /// Tip marshals as a BSTR, and nothing is returned to confirm the tip was set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetToolTip([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Tip);
        
        /// <summary>
        /// The parent comes back as a Row interface, the same type InsertChildRow returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Row GetParent();
        
        /// <summary>
        /// Font is a short number, the same type TemplateClass.SetFont takes as its Index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFont(short Font);
        
        /// <summary>
        /// SpecialName, with a DispId shared with set_Field, makes this pair the getter and setter
        /// of one property indexed by a string Name. C# cannot declare such a property, so callers
        /// invoke the two methods directly. The value comes back as a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object get_Field([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// Dispatch tells this call apart from get_Field by the put versus get flag on the same
        /// DispId 18. p1 is the new value, sent as a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Field([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object p1);
        
        [DispId(1)]
        public virtual extern short Height { get; set; }
        
        [DispId(2)]
        public virtual extern bool locked { get; set; }
        
        /// <summary>
        /// The color is an unsigned 32-bit value, so a negative SysColor member needs an unchecked
        /// cast before it can be assigned here.
        /// </summary>
        [DispId(3)]
        public virtual extern uint BackColor { get; set; }
        
        /// <summary>
        /// No MarshalAs is given, so the object marshals by the COM default for object, which is a
        /// VARIANT.
        /// </summary>
        [DispId(4)]
        public virtual extern object UserData { get; set; }
        
        /// <summary>
        /// A newly collapsed or expanded row reads back as 0 or 1. A row with reNone, -1, is in
        /// neither state.
        /// </summary>
        [DispId(5)]
        public virtual extern RowExpanded Expanded { get; set; }
        
        [DispId(6)]
        public virtual extern bool Tagged { get; set; }
        
        /// <summary>
        /// Indent has only a getter, so this class offers no way to change a row's indent.
        /// </summary>
        [DispId(7)]
        public virtual extern short Indent { get; }
    }
    
    /// <summary>
    /// TypeLibType 2 is FCanCreate. Like RowClass, this class declares no event source.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("8FD490C3-81C5-11D4-A552-005004F2ADDC")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TemplateClass : ITemplate, Template {
        
        /// <summary>
        /// tplMatrix and the member after it both equal 0, so passing either one sends the same
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Set(TemplateType Type);
        
        /// <summary>
        /// Index, Size and Attribute are all shorts. Face marshals as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFont(short Index, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Face, short Size, short Attribute);
    }
    
    /// <summary>
    /// TypeLibType 34 is again FCanCreate plus FControl. The single event source is _DMxEditEvents,
    /// ended by the double null.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(34)))]
    [System.Runtime.InteropServices.GuidAttribute("C6448510-9E64-4A4C-902A-FA0B51082973")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("MXGRIDLib._DMxEditEvents\0\0")]
    public class MxEditClass : _DMxEdit, MxEdit, _DMxEditEvents_Event {
        
        /// <summary>
        /// Index and the result are both shorts, so list positions stay within the short range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short AddItem(short Index, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        
        /// <summary>
        /// The bool result is the only sign of whether the item was removed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveItem(short Index);
        
        /// <summary>
        /// The value goes in as text (a BSTR) rather than as a date, and a short comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short ShowCalend([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        
        /// <summary>
        /// DispId -512 is the standard OLE DISPID_FONT, and the value is exchanged as an
        /// stdole.StdFont object.
        /// </summary>
        [DispId(-512)]
        public virtual extern stdole.StdFont Font { get; set; }
        
        /// <summary>
        /// DispId -513 is the standard DISPID_FORECOLOR. Like the other colors in this file, it is
        /// a uint.
        /// </summary>
        [DispId(-513)]
        public virtual extern uint ForeColor { get; set; }
        
        /// <summary>
        /// DispId -501 is the standard DISPID_BACKCOLOR.
        /// </summary>
        [DispId(-501)]
        public virtual extern uint BackColor { get; set; }
        
        [DispId(1)]
        public virtual extern uint UnderlineColor { get; set; }
        
        [DispId(2)]
        public virtual extern string EmptyText { get; set; }
        
        /// <summary>
        /// All list values travel together as one string, not as a collection.
        /// </summary>
        [DispId(3)]
        public virtual extern string ListValues { get; set; }
        
        [DispId(4)]
        public virtual extern DropMode DropDown { get; set; }
        
        [DispId(5)]
        public virtual extern FieldType Type { get; set; }
        
        [DispId(6)]
        public virtual extern bool FocusFrame { get; set; }
        
        [DispId(7)]
        public virtual extern bool AutoSelect { get; set; }
        
        /// <summary>
        /// Changed has a setter as well as a getter, so callers can clear or raise the flag
        /// themselves.
        /// </summary>
        [DispId(8)]
        public virtual extern bool Changed { get; set; }
        
        [DispId(9)]
        public virtual extern short Size { get; set; }
        
        [DispId(10)]
        public virtual extern string Text { get; set; }
        
        [DispId(11)]
        public virtual extern uint ErrorColor { get; set; }
        
        [DispId(12)]
        public virtual extern Bitmap Bitmap { get; set; }
        
        [DispId(13)]
        public virtual extern bool locked { get; set; }
        
        [DispId(14)]
        public virtual extern string Tag { get; set; }
        
        [DispId(15)]
        public virtual extern string Mask { get; set; }
        
        /// <summary>
        /// DispId -514 is the standard DISPID_ENABLED. It is typed short here, not bool, so callers
        /// pass a number.
        /// </summary>
        [DispId(-514)]
        public virtual extern short Enabled { get; set; }
        
        /// <summary>
        /// DispId -520 is the standard DISPID_APPEARANCE.
        /// </summary>
        [DispId(-520)]
        public virtual extern short Appearance { get; set; }
        
        /// <summary>
        /// DispId -504 is the standard DISPID_BORDERSTYLE.
        /// </summary>
        [DispId(-504)]
        public virtual extern short BorderStyle { get; set; }
    }
    
    /// <summary>
    /// InterfaceType 2 is InterfaceIsIDispatch, so calls go through IDispatch::Invoke by DispId and
    /// the order of members does not matter. TypeLibType 4096 is FDispatchable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("2D777EB7-990A-11D4-A5B4-00105A003AEE")]
    public interface _DEditEvents {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDropDown();
    }
    
    /// <summary>
    /// The signature matches _DEditEvents.OnDropDown exactly. ComVisible(false) keeps the delegate
    /// out of COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DEditEvents_OnDropDownEventHandler();
    
    /// <summary>
    /// TypeLibType 4112 is FDispatchable (4096) plus FHidden (16), so type-library browsers hide
    /// this interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("288AC170-9317-11D4-A1AF-AD7E46BC1A42")]
    public interface _DCalendar {
        
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
        
        /// <summary>
        /// A DateTime marshals as an OLE Automation DATE. Values outside the range DATE can hold
        /// cannot be converted.
        /// </summary>
        [DispId(1)]
        System.DateTime Value { get; set; }
    }
    
    /// <summary>
    /// This is a dispatch-only event interface. Its two methods are matched by DispId 1 and 2.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("288AC171-9317-11D4-A1AF-AD7E46BC1A42")]
    public interface _DCalendarEvents {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSelChanged();
        
        /// <summary>
        /// Accept is passed by value, so unlike the grid's cancel flags a handler cannot send an
        /// answer back through it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSelEnd(bool Accept);
    }
    
    /// <summary>
    /// Matches OnSelChanged, which has no parameters.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DCalendarEvents_OnSelChangedEventHandler();
    
    /// <summary>
    /// Matches OnSelEnd, including its by-value Accept.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DCalendarEvents_OnSelEndEventHandler(bool Accept);
    
    /// <summary>
    /// This dispatch interface lists the same members with the same DispIds as MXGridClass. Keep
    /// the two identical, because dispatch finds each member by number, not by name.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("E52F2F64-7EA7-11D4-A1AF-A70C76625940")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("_Value")]
    public interface _DMXGrid {
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Row Rows(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool EndEditCell(bool Accept);
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool EndEditRow(bool Accept);
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Column Columns(short Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Template Template();
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Row InsertRow(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DeleteRow(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRowChanged();
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Row InsertChildRow(int ParentRow, int Position);
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Focus();
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Footer Footer();
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool WriteFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ReadFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FindRow([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, FindMode Mode, short Column);
        
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Sort(short Column, SortMode Mode);
        
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Execute(ExCommand Command, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Param1, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Param2);
        
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ShowRows([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, FindMode Mode, short Column, int SkipRows);
        
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
    }
    
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("E52F2F65-7EA7-11D4-A1AF-A70C76625940")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _DMXGridEvents {
        
        /// <summary>
        /// cancel is passed by reference, so a value the handler assigns travels back to the
        /// control when the handler returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnValidateRow([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Row Row, ref bool cancel);
        
        /// <summary>
        /// The proposed value arrives as a VARIANT. Only cancel is by reference, so the value
        /// itself cannot be changed from here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnValidateCell([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, ref bool cancel);
        
        /// <summary>
        /// Rows are int and columns are short, the same widths used by Rows and Columns. Only
        /// cancel can be written back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnChangePosition(int orgRow, short orgCol, int newRow, short newCol, ref bool cancel);
        
        /// <summary>
        /// The parameter named FieldType is a plain short here, not the FieldType enum that
        /// MxEditClass.Type uses.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDropDown(short xPos, short yPos, short FieldType);
        
        /// <summary>
        /// Row and Col arrive as int and short. Both are by value, so nothing is returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDblClick(int Row, short Col);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnMouseClick(int Row, short Col);
        
        /// <summary>
        /// locked is by reference, so the handler's assignment is what the control gets back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnTryToEdit(ref bool locked);
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnExpand(bool Expanded);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnZoom(short Zoom);
        
        /// <summary>
        /// Both Ascending and cancel are by reference, so a handler can change the direction or
        /// cancel the sort.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSort(short Column, ref bool Ascending, ref bool cancel);
        
        /// <summary>
        /// DispId -603 is the standard DISPID_KEYPRESS. KeyAscii is by reference, so a handler can
        /// replace the key code before the control uses it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-603)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyPress(ref short KeyAscii);
        
        /// <summary>
        /// DispId -602 is the standard DISPID_KEYDOWN. KeyCode can be written back, while Shift
        /// arrives by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-602)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyDown(ref short KeyCode, short Shift);
        
        /// <summary>
        /// The affected row arrives as an int index, the same width as elsewhere.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TagChanged(int Row);
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnAppendData(AppendMode Mode);
        
        /// <summary>
        /// Param1 and Param2 are by-value VARIANTs. Only Param3 and Param4 are by reference, so
        /// they are the only way a handler can return data for an event.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnEvent(EventType EventType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Param1, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Param2, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Param3, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Param4);
    }
    
    /// <summary>
    /// Several names share a value, so Enum.ToString on 0 or 1 may return either name. Compare
    /// values, not their names.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625006")]
    public enum RowExpanded {
        reNone = -1,
        reCollapsed = 0,
        reExpanded = 1,
        
        /// <summary>
        /// Names used by 009's frm_PlanKont for the same two states.
        /// </summary>
        rowCollapsed = 0,
        rowExpanded = 1,
    }
    
    /// <summary>
    /// tplWindows is -1. Two members equal 0, so code reading a TemplateType cannot tell them
    /// apart.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625002")]
    public enum TemplateType {
        tplWindows = -1,
        /// <summary>
        /// TypeLibVar 64 is TypeLibVarFlags.FHidden, which hides tplMatrix in type-library
        /// browsers. Its value stays 0, the same as the next member.
        /// </summary>
        [TypeLibVar((short)(64))]
        tplMatrix = 0,
        tplSymfonia = 0,
        tplExcel = 1,
        tpl3D = 2,
    }
    
    /// <summary>
    /// ttNone is 0, so an uninitialised TreeType field reads as ttNone.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625004")]
    public enum TreeType {
        ttNone = 0,
        ttDotted = 1,
        ttNoLines = 2,
        ttSolidLines = 3,
    }
    
    /// <summary>
    /// Each value is 0x80000000 with a system color index in the low bits, the OLE_COLOR convention
    /// for system colors. For example, scWINDOW = -2147483643 = 0x80000005, index 5. Assigning one
    /// to a uint color property takes an unchecked cast: (uint)SysColor.scWINDOW gives 0x80000005.
    /// </summary>
    public enum SysColor {
        /// <summary>
        /// This is int.MinValue, which is 0x80000000, so it carries index 0. Each later member is
        /// one higher.
        /// </summary>
        scSCROLLBAR = -2147483648,
        scBACKGROUND = -2147483647,
        scACTIVECAPTION = -2147483646,
        scINACTIVECAPTION = -2147483645,
        scMENU = -2147483644,
        scWINDOW = -2147483643,
        scWINDOWFRAME = -2147483642,
        scMENUTEXT = -2147483641,
        scWINDOWTEXT = -2147483640,
        scCAPTIONTEXT = -2147483639,
        scACTIVEBORDER = -2147483638,
        scINACTIVEBORDER = -2147483637,
        scAPPWORKSPACE = -2147483636,
        scHIGHLIGHT = -2147483635,
        scHIGHLIGHTTEXT = -2147483634,
        scBTNFACE = -2147483633,
        scBTNSHADOW = -2147483632,
        scGRAYTEXT = -2147483631,
        scBTNTEXT = -2147483630,
        scINACTIVECAPTIONTEXT = -2147483629,
        /// <summary>
        /// -2147483628 is 0x80000014, index 20, the highest index in this enum.
        /// </summary>
        scBTNHIGHLIGHT = -2147483628,
    }
    
    /// <summary>
    /// smToggle is 0, so default(SortMode) toggles. Ascending is 1 and descending is -1, so the
    /// sign gives the direction.
    /// </summary>
    [Guid("E52F2F78-7EA7-11D4-A1AF-A70C7662500A")]
    public enum SortMode {
        smAscending = 1,
        smToggle = 0,
        smDescending = -1,
    }
}
