namespace MXGRIDLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// One sink per attached handler: the event provider sets just one delegate field, and the
    /// control's calls for the other events return without doing anything. Ref values written by
    /// the handler go back to the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DMXGridEvents_SinkHelper : _DMXGridEvents
    {
        public _DMXGridEvents_OnValidateRowEventHandler m_OnValidateRowDelegate = null;
        public _DMXGridEvents_OnValidateCellEventHandler m_OnValidateCellDelegate = null;
        public _DMXGridEvents_OnChangePositionEventHandler m_OnChangePositionDelegate = null;
        public _DMXGridEvents_OnDropDownEventHandler m_OnDropDownDelegate = null;
        public _DMXGridEvents_OnDblClickEventHandler m_OnDblClickDelegate = null;
        public _DMXGridEvents_OnMouseClickEventHandler m_OnMouseClickDelegate = null;
        public _DMXGridEvents_OnTryToEditEventHandler m_OnTryToEditDelegate = null;
        public _DMXGridEvents_OnExpandEventHandler m_OnExpandDelegate = null;
        public _DMXGridEvents_OnZoomEventHandler m_OnZoomDelegate = null;
        public _DMXGridEvents_OnSortEventHandler m_OnSortDelegate = null;
        public _DMXGridEvents_KeyPressEventHandler m_KeyPressDelegate = null;
        public _DMXGridEvents_KeyDownEventHandler m_KeyDownDelegate = null;
        public _DMXGridEvents_TagChangedEventHandler m_TagChangedDelegate = null;
        public _DMXGridEvents_OnAppendDataEventHandler m_OnAppendDataDelegate = null;
        public _DMXGridEvents_OnEventEventHandler m_OnEventDelegate = null;

        /// <summary>
        /// Cookie from Advise, passed to Unadvise to detach just this sink.
        /// </summary>
        public int m_dwCookie = 0;

        internal _DMXGridEvents_SinkHelper()
        {
        }

        public void OnValidateRow(Row Row, ref bool cancel) { if (m_OnValidateRowDelegate != null) m_OnValidateRowDelegate(Row, ref cancel); }
        public void OnValidateCell(object Value, ref bool cancel) { if (m_OnValidateCellDelegate != null) m_OnValidateCellDelegate(Value, ref cancel); }
        public void OnChangePosition(int orgRow, short orgCol, int newRow, short newCol, ref bool cancel) { if (m_OnChangePositionDelegate != null) m_OnChangePositionDelegate(orgRow, orgCol, newRow, newCol, ref cancel); }
        public void OnDropDown(short xPos, short yPos, short FieldType) { if (m_OnDropDownDelegate != null) m_OnDropDownDelegate(xPos, yPos, FieldType); }
        public void OnDblClick(int Row, short Col) { if (m_OnDblClickDelegate != null) m_OnDblClickDelegate(Row, Col); }
        public void OnMouseClick(int Row, short Col) { if (m_OnMouseClickDelegate != null) m_OnMouseClickDelegate(Row, Col); }
        public void OnTryToEdit(ref bool locked) { if (m_OnTryToEditDelegate != null) m_OnTryToEditDelegate(ref locked); }
        public void OnExpand(bool Expanded) { if (m_OnExpandDelegate != null) m_OnExpandDelegate(Expanded); }
        public void OnZoom(short Zoom) { if (m_OnZoomDelegate != null) m_OnZoomDelegate(Zoom); }
        public void OnSort(short Column, ref bool Ascending, ref bool cancel) { if (m_OnSortDelegate != null) m_OnSortDelegate(Column, ref Ascending, ref cancel); }
        public void KeyPress(ref short KeyAscii) { if (m_KeyPressDelegate != null) m_KeyPressDelegate(ref KeyAscii); }
        public void KeyDown(ref short KeyCode, short Shift) { if (m_KeyDownDelegate != null) m_KeyDownDelegate(ref KeyCode, Shift); }
        public void TagChanged(int Row) { if (m_TagChangedDelegate != null) m_TagChangedDelegate(Row); }
        public void OnAppendData(AppendMode Mode) { if (m_OnAppendDataDelegate != null) m_OnAppendDataDelegate(Mode); }
        public void OnEvent(EventType EventType, object Param1, object Param2, ref object Param3, ref object Param4) { if (m_OnEventDelegate != null) m_OnEventDelegate(EventType, Param1, Param2, ref Param3, ref Param4); }
    }
}
