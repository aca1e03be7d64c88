namespace MXGRIDLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Coclass interfaces: each carries the IID of its default interface and, where the coclass
    /// raises events, the _Event interface.
    /// </summary>
    [ComImport(), Guid("E52F2F64-7EA7-11D4-A1AF-A70C76625940"), CoClass(typeof(MXGridClass))]
    public interface MXGrid : _DMXGrid, _DMXGridEvents_Event {
    }
    
    [ComImport(), Guid("D02ACD33-7E4C-11D4-A5A6-00105A003AEE"), CoClass(typeof(RowClass))]
    public interface Row : IRow {
    }
    
    [ComImport(), Guid("61803FE9-82F8-11D4-A5A7-00105A003AEE"), CoClass(typeof(CellClass))]
    public interface Cell : ICell {
    }
    
    [ComImport(), Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625940"), CoClass(typeof(ColumnClass))]
    public interface Column : IColumn {
    }
    
    [ComImport(), Guid("8FD490C1-81C5-11D4-A552-005004F2ADDC"), CoClass(typeof(TemplateClass))]
    public interface Template : ITemplate {
    }
    
    [ComImport(), Guid("7A152D06-9D11-11D4-A1AF-917E2624095D"), CoClass(typeof(FooterClass))]
    public interface Footer : IFooter {
    }
    
    [ComImport(), Guid("A8D78A32-6498-4A36-BB81-BB8B4FBED82B"), CoClass(typeof(MxEditClass))]
    public interface MxEdit : _DMxEdit, _DMxEditEvents_Event {
    }
    
    [ComImport(), Guid("288AC170-9317-11D4-A1AF-AD7E46BC1A42"), CoClass(typeof(CalendarClass))]
    public interface Calendar : _DCalendar, _DCalendarEvents_Event {
    }
    
    /// <summary>
    /// Event interfaces. They stay without members: the grid's event provider exposes add_X and
    /// remove_X as plain methods, which C# cannot use to implement an interface event.
    /// </summary>
    [ComEventInterface(typeof(_DMXGridEvents), typeof(_DMXGridEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DMXGridEvents_Event {
    }
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DMxEditEvents_Event {
    }
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DCalendarEvents_Event {
    }
    
    /// <summary>
    /// Dispatch interface of the edit control that AxEdit (004) wraps; the IID precedes its event
    /// interface's, as for the grid and the calendar. DispIds and types as AxEdit wraps them.
    /// </summary>
    [ComImport(), TypeLibType((short)4112), InterfaceType((short)2), Guid("2D777EB6-990A-11D4-A5B4-00105A003AEE")]
    public interface _DEdit {
        
        [DispId(1)]
        FieldType Type { get; set; }
        
        [DispId(2)]
        short Size { get; set; }
        
        [DispId(3)]
        string Text { get; set; }
        
        [DispId(-512)]
        stdole.StdFont Font { get; set; }
        
        [DispId(-520)]
        short Appearance { get; set; }
        
        [DispId(-504)]
        short BorderStyle { get; set; }
    }
}
