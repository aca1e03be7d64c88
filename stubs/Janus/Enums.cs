// Stands in for the Janus WinForms controls: the enums, with the values that 009_TalveTec names.
namespace Janus.Windows.GridEX
{
    public enum VisualStyle { Standard, Office2003, Office2007, Office2010, VS2005 }
    public enum InheritableBoolean { Default, True, False }
    public enum TextAlignment { Empty, Near, Center, Far }
    public enum BorderStyle { Default, None, Flat, Sunken, FixedSingle, SunkenLight3D, Etched, FixedDouble, NoBorders, RaisedLight3D }
    public enum GroupRowVisualStyle { Default, UseControlStyle, UseControlStyles, UseRowStyle, Outlook2003, Office2007, Outlook, WhiteGroupRows }
    public enum HideSelection { Highlight, HighlightInactive, WithoutFocus }
    public enum EditMode { EditOff, EditOn, Automatic, Manual, SaveCurrentOnFocusLost, Off, OnUpdateDataControl, InCell, Inline }
    public enum ConditionOperator { Equal, NotEqual, GreaterThan, GreaterThanOrEqualTo, LessThan, LessThanOrEqualTo, Contains, BeginsWith }
    public enum FilterConditionOperator { Equal, Contains, BeginsWith }
    public enum EditType { Default, NoEdit, TextBox, Combo }
    public enum RowType { Record, NewRecord, GroupRow, ColumnSetHeader }
    public enum ButtonAppearance { Default, Regular }
    public enum FilterMode { None, Automatic }
    public enum SelectionMode { SingleSelection, MultipleSelection }
    public enum GridArea { NoWhere, Cell, Row, ColumnHeader }
    public enum TriState { Empty, True, False }
    public enum AggregateFunction { None, Count, Sum, Average, Min, Max }
    public enum ExportMode { AllRows, SelectedRows, CheckedRows }
    public enum GridEXBuiltInText
    {
        FilterRowEqualsText, FilterRowGreaterThanOrEqualText, CalendarNoneButton, CalendarNoneButtonText,
        CalendarTodayButton, CalendarTodayButtonText, ClearValueButton, TodayButton
    }
    public enum CellSelectionMode { EntireRow, CellOnly }
    public enum FilterRowUpdateMode { WhenValueChanges, WhenCellLeaves }
    public enum TabKeyBehavior { ColumnNavigation, ControlNavigation }
    public enum NumericEditMode { Value, Decimal32 }
    public enum NumericEditFormatMask { General, Numeric }
    public enum ColumnType { Text, Image }
    public enum ColumnSetNavigation { Table, ColumnSet }
    public enum ColumnCompareTarget { Value, Text, AllData }
    public enum GroupInterval { Default, ExactValue }
    public enum ScrollBars { None, Horizontal, Vertical, Both, Automatic }
    public enum OfficeColorScheme { Blue, Silver, Black, Custom }
    public enum NewRowPosition { TopRow, BottomRow }
    public enum GridLineStyle { Solid, Dotted }
    public enum FilterRowButtonStyle { None, ConditionOperatorDropDown }
    public enum ColumnAutoSizeMode { Default, AllCells }
    public enum ComboStyle { Combo, DropDownList }
    public enum FitColumnsMode { NoFit, SizingColumns }
}

namespace Janus.Windows.UI
{
    public enum VisualStyle { Standard, Office2003, Office2007, Office2010, OfficeXP, VS2005, Outlook, TwoTone }
    public enum OfficeColorScheme { Blue, Silver, Black, Custom }
}

namespace Janus.Windows.UI.Dock
{
    public enum PanelVisualStyle { Standard, Office2003, Office2007 }
}

namespace Janus.Windows.UI.StatusBar
{
    public enum StatusBarPanelType { Text, ProgressBar, Control }
}

namespace Janus.Windows.EditControls
{
    public enum ComboStyle { Combo, DropDownList }
    public enum ButtonStyle { Default, Button }
}

namespace Janus.Windows.CalendarCombo
{
    public enum VisualStyle { Standard, Office2003, Office2007 }
}
