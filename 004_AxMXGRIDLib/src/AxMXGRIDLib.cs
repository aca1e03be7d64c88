/*
 * Windows Forms hosts for three ActiveX controls from MXGRIDLib: a grid, a calendar and an edit
 * box, each reached through a COM event interface. Every COM event call arrives at a multicaster
 * object, which packs the arguments into a small event object and passes it to its owner's Raise
 * method. That method runs the subscribed .NET handlers synchronously. The multicaster then copies
 * any by-ref fields back to the COM parameters, so handlers can answer the control. The AxHost
 * subclasses keep the control's interface in a field set by AttachInterfaces. Their properties
 * throw InvalidActiveXStateException while that field is null.
 */
namespace AxMXGRIDLib
{
	using System;
	using System.Runtime.InteropServices;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	
	/// <summary>
	/// After handlers return, OnValidateRow copies cancel back to its ref parameter, so setting it
	/// true here is what the control receives.
	/// </summary>
	public class _DMXGridEvents_OnValidateRowEvent
	{
    
		public MXGRIDLib.Row row;
    
		public bool cancel;
    
		public _DMXGridEvents_OnValidateRowEvent(MXGRIDLib.Row row, bool cancel)
		{
			this.row = row;
			this.cancel = cancel;
		}
	}
  
	/// <summary>
	/// Only cancel goes back to the control; replacing value in a handler is not returned by
	/// OnValidateCell.
	/// </summary>
	public class _DMXGridEvents_OnValidateCellEvent
	{
    
		public object value;
    
		public bool cancel;
    
		public _DMXGridEvents_OnValidateCellEvent(object value, bool cancel)
		{
			this.value = value;
			this.cancel = cancel;
		}
	}
  
	/// <summary>
	/// Positions use an int row and a short column. Only cancel is read back, so changing newRow or
	/// newCol has no effect on the control.
	/// </summary>
	public class _DMXGridEvents_OnChangePositionEvent
	{
    
		public int orgRow;
    
		public short orgCol;
    
		public int newRow;
    
		public short newCol;
    
		public bool cancel;
    
		public _DMXGridEvents_OnChangePositionEvent(int orgRow, short orgCol, int newRow, short newCol, bool cancel)
		{
			this.orgRow = orgRow;
			this.orgCol = orgCol;
			this.newRow = newRow;
			this.newCol = newCol;
			this.cancel = cancel;
		}
	}
  
	/// <summary>
	/// One-way: OnDropDown reads nothing back from this object.
	/// </summary>
	public class _DMXGridEvents_OnDropDownEvent
	{
    
		public short xPos;
    
		public short yPos;
    
		public short fieldType;
    
		public _DMXGridEvents_OnDropDownEvent(short xPos, short yPos, short fieldType)
		{
			this.xPos = xPos;
			this.yPos = yPos;
			this.fieldType = fieldType;
		}
	}
  
	/// <summary>
	/// One-way row and column of the double-click; nothing is returned.
	/// </summary>
	public class _DMXGridEvents_OnDblClickEvent
	{
    
		public int row;
    
		public short col;
    
		public _DMXGridEvents_OnDblClickEvent(int row, short col)
		{
			this.row = row;
			this.col = col;
		}
	}
  
	/// <summary>
	/// One-way row and column of the click; nothing is returned.
	/// </summary>
	public class _DMXGridEvents_OnMouseClickEvent
	{
    
		public int row;
    
		public short col;
    
		public _DMXGridEvents_OnMouseClickEvent(int row, short col)
		{
			this.row = row;
			this.col = col;
		}
	}
  
	/// <summary>
	/// Both input and output: OnTryToEdit writes locked back to its ref parameter after the
	/// handlers run.
	/// </summary>
	public class _DMXGridEvents_OnTryToEditEvent
	{
    
		public bool locked;
    
		public _DMXGridEvents_OnTryToEditEvent(bool locked)
		{
			this.locked = locked;
		}
	}
  
	/// <summary>
	/// One-way; the expanded state is reported only.
	/// </summary>
	public class _DMXGridEvents_OnExpandEvent
	{
    
		public bool expanded;
    
		public _DMXGridEvents_OnExpandEvent(bool expanded)
		{
			this.expanded = expanded;
		}
	}
  
	/// <summary>
	/// One-way; changing zoom in a handler is not returned.
	/// </summary>
	public class _DMXGridEvents_OnZoomEvent
	{
    
		public short zoom;
    
		public _DMXGridEvents_OnZoomEvent(short zoom)
		{
			this.zoom = zoom;
		}
	}
  
	/// <summary>
	/// OnSort copies both ascending and cancel back, so a handler can reverse the direction or stop
	/// the sort; column is input only.
	/// </summary>
	public class _DMXGridEvents_OnSortEvent
	{
    
		public short column;
    
		public bool ascending;
    
		public bool cancel;
    
		public _DMXGridEvents_OnSortEvent(short column, bool ascending, bool cancel)
		{
			this.column = column;
			this.ascending = ascending;
			this.cancel = cancel;
		}
	}
  
	/// <summary>
	/// OnKeyPress copies keyAscii back, so a handler can replace the key value the control sees.
	/// </summary>
	public class _DMXGridEvents_KeyPressEvent
	{
    
		public short keyAscii;
    
		public _DMXGridEvents_KeyPressEvent(short keyAscii)
		{
			this.keyAscii = keyAscii;
		}
	}
  
	/// <summary>
	/// Only keyCode is copied back; shift is input only because the COM method takes it by value.
	/// </summary>
	public class _DMXGridEvents_KeyDownEvent
	{
    
		public short keyCode;
    
		public short shift;
    
		public _DMXGridEvents_KeyDownEvent(short keyCode, short shift)
		{
			this.keyCode = keyCode;
			this.shift = shift;
		}
	}
  
	public class _DMXGridEvents_TagChangedEvent
	{
    
		public int row;
    
		public _DMXGridEvents_TagChangedEvent(int row)
		{
			this.row = row;
		}
	}
  
	/// <summary>
	/// One-way; the mode is reported only.
	/// </summary>
	public class _DMXGridEvents_OnAppendDataEvent
	{
    
		public MXGRIDLib.AppendMode mode;
    
		public _DMXGridEvents_OnAppendDataEvent(MXGRIDLib.AppendMode mode)
		{
			this.mode = mode;
		}
	}
  
	/// <summary>
	/// The four parameters are opaque objects whose meaning depends on eventType. Only param3 and
	/// param4 are written back; param1 and param2 are input only.
	/// </summary>
	public class _DMXGridEvents_OnEventEvent
	{
    
		public MXGRIDLib.EventType eventType;
    
		public object param1;
    
		public object param2;
    
		public object param3;
    
		public object param4;
    
		public _DMXGridEvents_OnEventEvent(MXGRIDLib.EventType eventType, object param1, object param2, object param3, object param4)
		{
			this.eventType = eventType;
			this.param1 = param1;
			this.param2 = param2;
			this.param3 = param3;
			this.param4 = param4;
		}
	}

	/// <summary>
	/// ClassInterface None exposes only the implemented COM event interface. Each method builds its
	/// event object, raises it on the parent synchronously, then copies the by-ref fields back
	/// before returning to the control.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxMXGridEventMulticaster : MXGRIDLib._DMXGridEvents
	{
    
		/// <summary>
		/// Owner whose Raise methods run the .NET handlers; the sender passed to handlers is this
		/// owner, not the multicaster.
		/// </summary>
		private AxMXGrid parent;
    
		public AxMXGridEventMulticaster(AxMXGrid parent)
		{
			this.parent = parent;
		}
    
		public virtual void OnValidateRow(MXGRIDLib.Row row, ref bool cancel)
		{
			_DMXGridEvents_OnValidateRowEvent e = new _DMXGridEvents_OnValidateRowEvent(row, cancel);
			parent.RaiseOnOnValidateRow(parent, e);
			// Runs only after every handler has returned, so the last handler to write e.cancel
			// decides what the control receives.
			cancel = e.cancel;
		}
    
		public virtual void OnValidateCell(object value, ref bool cancel)
		{
			_DMXGridEvents_OnValidateCellEvent e = new _DMXGridEvents_OnValidateCellEvent(value, cancel);
			parent.RaiseOnOnValidateCell(parent, e);
			cancel = e.cancel;
		}
    
		public virtual void OnChangePosition(int orgRow, short orgCol, int newRow, short newCol, ref bool cancel)
		{
			_DMXGridEvents_OnChangePositionEvent e = new _DMXGridEvents_OnChangePositionEvent(orgRow, orgCol, newRow, newCol, cancel);
			parent.RaiseOnOnChangePosition(parent, e);
			cancel = e.cancel;
		}
    
		public virtual void OnDropDown(short xPos, short yPos, short fieldType)
		{
			_DMXGridEvents_OnDropDownEvent e = new _DMXGridEvents_OnDropDownEvent(xPos, yPos, fieldType);
			parent.RaiseOnOnDropDown(parent, e);
		}
    
		public virtual void OnDblClick(int row, short col)
		{
			_DMXGridEvents_OnDblClickEvent e = new _DMXGridEvents_OnDblClickEvent(row, col);
			parent.RaiseOnOnDblClick(parent, e);
		}
    
		public virtual void OnMouseClick(int row, short col)
		{
			_DMXGridEvents_OnMouseClickEvent e = new _DMXGridEvents_OnMouseClickEvent(row, col);
			parent.RaiseOnOnMouseClick(parent, e);
		}
    
		public virtual void OnTryToEdit(ref bool locked)
		{
			_DMXGridEvents_OnTryToEditEvent e = new _DMXGridEvents_OnTryToEditEvent(locked);
			parent.RaiseOnOnTryToEdit(parent, e);
			locked = e.locked;
		}
    
		public virtual void OnExpand(bool expanded)
		{
			_DMXGridEvents_OnExpandEvent e = new _DMXGridEvents_OnExpandEvent(expanded);
			parent.RaiseOnOnExpand(parent, e);
		}
    
		public virtual void OnZoom(short zoom)
		{
			_DMXGridEvents_OnZoomEvent e = new _DMXGridEvents_OnZoomEvent(zoom);
			parent.RaiseOnOnZoom(parent, e);
		}
    
		public virtual void OnSort(short column, ref bool ascending, ref bool cancel)
		{
			_DMXGridEvents_OnSortEvent e = new _DMXGridEvents_OnSortEvent(column, ascending, cancel);
			parent.RaiseOnOnSort(parent, e);
			// Both ref values are written back after the handlers, in the same call.
			ascending = e.ascending;
			cancel = e.cancel;
		}
    
		public virtual void KeyPress(ref short keyAscii)
		{
			_DMXGridEvents_KeyPressEvent e = new _DMXGridEvents_KeyPressEvent(keyAscii);
			parent.RaiseOnKeyPressEvent(parent, e);
			keyAscii = e.keyAscii;
		}
    
		public virtual void KeyDown(ref short keyCode, short shift)
		{
			_DMXGridEvents_KeyDownEvent e = new _DMXGridEvents_KeyDownEvent(keyCode, shift);
			parent.RaiseOnKeyDownEvent(parent, e);
			// shift is not copied back since the COM signature passes it by value.
			keyCode = e.keyCode;
		}
    
		public virtual void TagChanged(int row)
		{
			_DMXGridEvents_TagChangedEvent e = new _DMXGridEvents_TagChangedEvent(row);
			parent.RaiseOnTagChanged(parent, e);
		}
    
		public virtual void OnAppendData(MXGRIDLib.AppendMode mode)
		{
			_DMXGridEvents_OnAppendDataEvent e = new _DMXGridEvents_OnAppendDataEvent(mode);
			parent.RaiseOnOnAppendData(parent, e);
		}
    
		public virtual void OnEvent(MXGRIDLib.EventType eventType, object param1, object param2, ref object param3, ref object param4)
		{
			_DMXGridEvents_OnEventEvent e = new _DMXGridEvents_OnEventEvent(eventType, param1, param2, param3, param4);
			parent.RaiseOnOnEvent(parent, e);
			// Only the two ref parameters can carry handler results back; param1 and param2
			// changes are dropped.
			param3 = e.param3;
			param4 = e.param4;
		}
	}

	/// <summary>
	/// ClsidAttribute names the COM class AxHost creates, matching the string passed to the base
	/// constructor. DefaultEvent is the event the designer wires on double-click.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{288ac172-9317-11D4-A1AF-AD7E46BC1A42}"), DesignTimeVisible(true), DefaultEvent("OnSelChanged")]
	public class AxCalendar : System.Windows.Forms.AxHost
	{
    
		/// <summary>
		/// Null until AttachInterfaces succeeds. Members that touch the control check it first.
		/// </summary>
		private MXGRIDLib._DCalendar ocx;
    
		/// <summary>
		/// Kept in a field next to the cookie that connects it.
		/// </summary>
		private AxCalendarEventMulticaster eventMulticaster;
    
		/// <summary>
		/// Set by CreateSink and used by DetachSink to disconnect the sink from the control's
		/// connection point.
		/// </summary>
		private ConnectionPointCookie cookie;
    
		/// <summary>
		/// Null while there are no subscribers; RaiseOnOnSelChanged checks for that before
		/// invoking.
		/// </summary>
		private System.EventHandler onSelChangedHandler;
    
		private _DCalendarEvents_OnSelEndEventHandler onSelEndHandler;
    
		public AxCalendar() : 
				base("288ac172-9317-11D4-A1AF-AD7E46BC1A42")
		{
			// Registers AboutBox with AxHost so the host's About command shows the control's about
			// box.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}
    
		[DispId(1), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.DateTime Value
		{
			get
			{
				// Thrown when the control has not yet been attached, for example before its handle
				// exists, rather than a NullReferenceException.
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("Value", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Value;
			}
			set
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("Value", ActiveXInvokeKind.PropertySet);
				}
				ocx.Value = value;
			}
		}
    
		public event System.EventHandler OnSelChanged
		{
			// Synchronized locks the instance, so concurrent add and remove calls cannot lose a
			// delegate. Combine with a null field returns value itself.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				onSelChangedHandler = (System.EventHandler)System.Delegate.Combine(onSelChangedHandler, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				onSelChangedHandler = (System.EventHandler)System.Delegate.Remove(onSelChangedHandler, value);
			}
		}
    
		public event _DCalendarEvents_OnSelEndEventHandler OnSelEnd
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				onSelEndHandler = (_DCalendarEvents_OnSelEndEventHandler)System.Delegate.Combine(onSelEndHandler, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				onSelEndHandler = (_DCalendarEvents_OnSelEndEventHandler)System.Delegate.Remove(onSelEndHandler, value);
			}
		}
    
		public virtual void AboutBox()
		{
			if ((ocx == null))
			{
				throw new InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.AboutBox();
		}
    
		/// <summary>
		/// AxHost calls this to hook up events. Any failure is swallowed, leaving the control
		/// usable but with no events raised.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxCalendarEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(MXGRIDLib._DCalendarEvents));
			}
			catch (System.Exception)
			{
			}
		}
    
		/// <summary>
		/// Exceptions from Disconnect are swallowed, so teardown continues even if the connection
		/// was never made.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (System.Exception)
			{
			}
		}
    
		/// <summary>
		/// If GetOcx does not return a _DCalendar, ocx stays null and later property or method
		/// calls throw InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = ((MXGRIDLib._DCalendar)(this.GetOcx()));
			}
			catch (System.Exception)
			{
			}
		}
    
		/// <summary>
		/// Invoked from AxCalendarEventMulticaster.OnSelChanged with this control as sender.
		/// </summary>
		internal void RaiseOnOnSelChanged(object sender, System.EventArgs e)
		{
			if ((onSelChangedHandler != null))
			{
				onSelChangedHandler(sender, e);
			}
		}
    
		internal void RaiseOnOnSelEnd(object sender, _DCalendarEvents_OnSelEndEvent e)
		{
			if ((onSelEndHandler != null))
			{
				onSelEndHandler(sender, e);
			}
		}
	}

	/// <summary>
	/// Carries the accept flag reported by the control at the end of a selection.
	/// </summary>
	public class _DCalendarEvents_OnSelEndEvent
	{
    
		public bool accept;
    
		public _DCalendarEvents_OnSelEndEvent(bool accept)
		{
			this.accept = accept;
		}
	}

	/// <summary>
	/// Sink for the calendar's COM events; each call raises the matching .NET event on parent.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxCalendarEventMulticaster : MXGRIDLib._DCalendarEvents
	{
    
		private AxCalendar parent;
    
		public AxCalendarEventMulticaster(AxCalendar parent)
		{
			this.parent = parent;
		}
    
		public virtual void OnSelChanged()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnOnSelChanged(parent, e);
		}
    
		/// <summary>
		/// accept arrives by value, so a handler's change to e.accept is not returned to the
		/// control.
		/// </summary>
		public virtual void OnSelEnd(bool accept)
		{
			_DCalendarEvents_OnSelEndEvent e = new _DCalendarEvents_OnSelEndEvent(accept);
			parent.RaiseOnOnSelEnd(parent, e);
		}
	}

	/// <summary>
	/// Hosts the edit control. Unlike AxCalendar, no about box delegate is registered.
	/// </summary>
	[System.Windows.Forms.AxHost.ClsidAttribute("{2D777EB8-990A-11D4-A5B4-00105A003AEE}"), DesignTimeVisible(true), DefaultEvent("OnDropDown")]
	public class AxEdit : System.Windows.Forms.AxHost
	{
    
		private MXGRIDLib._DEdit ocx;
    
		private AxEditEventMulticaster eventMulticaster;
    
		private ConnectionPointCookie cookie;
    
		private System.EventHandler onDropDownHandler;
    
		public AxEdit() : 
				base("2D777EB8-990A-11D4-A5B4-00105A003AEE")
		{
		}
    
		[DispId(1), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual MXGRIDLib.FieldType Type
		{
			get
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("Type", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Type;
			}
			set
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("Type", ActiveXInvokeKind.PropertySet);
				}
				ocx.Type = value;
			}
		}
    
		/// <summary>
		/// The Ctl prefix keeps this apart from Control.Size; it reads and writes the control's own
		/// Size property.
		/// </summary>
		[DispId(2), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short CtlSize
		{
			get
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("CtlSize", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Size;
			}
			set
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("CtlSize", ActiveXInvokeKind.PropertySet);
				}
				ocx.Size = value;
			}
		}
    
		/// <summary>
		/// DispId -512 is the standard OLE font property. The getter uses the control's font only
		/// when the control is attached and AxHost reports valid properties, otherwise it falls
		/// back to base.Font.
		/// </summary>
		[ComAliasName("stdole.StdFont"), DispId(-512), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		override public Font Font
		{
			get
			{
				if (((ocx != null) 
							&& PropsValid()))
				{
					return GetFontFromIFont(ocx.Font);
				}
				return base.Font;
			}
			set
			{
				// The base value is set first so the font is kept even while ocx is null. It is
				// converted to an IFont only when there is a control to receive it.
				base.Font = value;
				if ((ocx != null))
				{
					ocx.Font = ((stdole.StdFont)(GetIFontFromFont(value)));
				}
			}
		}
    
		/// <summary>
		/// DispId -520 is the standard OLE appearance property, passed through as a short.
		/// </summary>
		[DispId(-520), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short Appearance
		{
			get
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Appearance;
			}
			set
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertySet);
				}
				ocx.Appearance = value;
			}
		}
    
		/// <summary>
		/// DispId -504 is the standard OLE border style property, passed through as a short.
		/// </summary>
		[DispId(-504), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short BorderStyle
		{
			get
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("BorderStyle", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BorderStyle;
			}
			set
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("BorderStyle", ActiveXInvokeKind.PropertySet);
				}
				ocx.BorderStyle = value;
			}
		}
    
		/// <summary>
		/// Named CtlText to avoid hiding Control.Text; maps to the control's Text.
		/// </summary>
		[DispId(3), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string CtlText
		{
			get
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("CtlText", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Text;
			}
			set
			{
				if ((ocx == null))
				{
					throw new InvalidActiveXStateException("CtlText", ActiveXInvokeKind.PropertySet);
				}
				ocx.Text = value;
			}
		}
    
		public event System.EventHandler OnDropDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				onDropDownHandler = (System.EventHandler)System.Delegate.Combine(onDropDownHandler, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				onDropDownHandler = (System.EventHandler)System.Delegate.Remove(onDropDownHandler, value);
			}
		}
    
		/// <summary>
		/// Connects the _DEditEvents sink. Failures are swallowed, so OnDropDown then never fires.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxEditEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(MXGRIDLib._DEditEvents));
			}
			catch (System.Exception)
			{
			}
		}
    
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (System.Exception)
			{
			}
		}
    
		/// <summary>
		/// A failed cast leaves ocx null, making the checked properties throw.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = ((MXGRIDLib._DEdit)(this.GetOcx()));
			}
			catch (System.Exception)
			{
			}
		}
    
		internal void RaiseOnOnDropDown(object sender, System.EventArgs e)
		{
			if ((onDropDownHandler != null))
			{
				onDropDownHandler(sender, e);
			}
		}
	}

	/// <summary>
	/// Sink for the edit control's single event; it forwards with empty EventArgs.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxEditEventMulticaster : MXGRIDLib._DEditEvents
	{
    
		private AxEdit parent;
    
		public AxEditEventMulticaster(AxEdit parent)
		{
			this.parent = parent;
		}
    
		public virtual void OnDropDown()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnOnDropDown(parent, e);
		}
	}
}
