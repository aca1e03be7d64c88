/*
 * Hosts a COM edit control inside a Windows Forms AxHost, forwarding properties and methods to its
 * dispatch interface and turning its COM events into .NET events. AxHost creates the control from
 * the CLSID, then AttachInterfaces stores the control's interface in ocx, and CreateSink connects
 * an AxMxEditEventMulticaster as the control's event sink. The control calls DropDown or
 * DropItemSel on the multicaster, which builds event arguments and calls the host's Raise methods,
 * which invoke the public events. For DropItemSel, the value and cancel fields that handlers
 * change are copied back to the control's ref parameters. Most members throw
 * InvalidActiveXStateException while ocx is null, but Font, ForeColor and BackColor fall back to
 * the base Control values.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace AxMXGRIDLib
{
	/// <summary>
	/// ClassInterfaceType.None stops COM from getting a generated class interface, so the control
	/// sees this object only through the _DMxEditEvents interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxMxEditEventMulticaster : MXGRIDLib._DMxEditEvents 
	{
		/// <summary>
		/// Host whose Raise methods receive every forwarded event; it is set once in the
		/// constructor and passed as the sender, so handlers see the AxMxEdit and not this
		/// multicaster.
		/// </summary>
		AxMxEdit parent;

		public AxMxEditEventMulticaster(AxMxEdit parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// The COM event carries no data, so handlers receive a plain EventArgs.
		/// </summary>
		public virtual void DropDown()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnDropDownEvent(parent, e);
		}

		public virtual void DropItemSel(short index, ref string value, ref bool cancel)
		{
			// The arguments are a class, not a struct, so every handler reads and writes the same
			// instance.
			_DMxEditEvents_DropItemSelEvent e = new _DMxEditEvents_DropItemSelEvent(index, value, cancel);
			parent.RaiseOnDropItemSel(parent, e);
			// Writing the fields back after the handlers run is what lets the control see their
			// changes: if a handler sets e.cancel to true, cancel returns true to the control. If
			// nothing is subscribed, the original values go back unchanged.
			value = e.value;
			cancel = e.cancel;
        }
    }

    /// <summary>
    /// Signature for the DropItemSel event; the args object is mutable so handlers can return a
    /// value and a cancel flag.
    /// </summary>
    public delegate void _DMxEditEvents_DropItemSelEventHandler(object sender, _DMxEditEvents_DropItemSelEvent e);
    public delegate void _DCalendarEvents_OnSelEndEventHandler(object sender, _DCalendarEvents_OnSelEndEvent e);
    public delegate void _DMXGridEvents_KeyDownEventHandler(object sender, _DMXGridEvents_KeyDownEvent e);
    public delegate void _DMXGridEvents_KeyPressEventHandler(object sender, _DMXGridEvents_KeyPressEvent e);
    public delegate void _DMXGridEvents_OnAppendDataEventHandler(object sender, _DMXGridEvents_OnAppendDataEvent e);
    public delegate void _DMXGridEvents_OnChangePositionEventHandler(object sender, _DMXGridEvents_OnChangePositionEvent e);
    public delegate void _DMXGridEvents_OnDblClickEventHandler(object sender, _DMXGridEvents_OnDblClickEvent e);
    public delegate void _DMXGridEvents_OnDropDownEventHandler(object sender, _DMXGridEvents_OnDropDownEvent e);
    public delegate void _DMXGridEvents_OnEventEventHandler(object sender, _DMXGridEvents_OnEventEvent e);
    public delegate void _DMXGridEvents_OnExpandEventHandler(object sender, _DMXGridEvents_OnExpandEvent e);
    public delegate void _DMXGridEvents_OnMouseClickEventHandler(object sender, _DMXGridEvents_OnMouseClickEvent e);
    public delegate void _DMXGridEvents_OnSortEventHandler(object sender, _DMXGridEvents_OnSortEvent e);
    public delegate void _DMXGridEvents_OnTryToEditEventHandler(object sender, _DMXGridEvents_OnTryToEditEvent e);
    public delegate void _DMXGridEvents_OnValidateCellEventHandler(object sender, _DMXGridEvents_OnValidateCellEvent e);
    public delegate void _DMXGridEvents_OnValidateRowEventHandler(object sender, _DMXGridEvents_OnValidateRowEvent e);
    public delegate void _DMXGridEvents_OnZoomEventHandler(object sender, _DMXGridEvents_OnZoomEvent e);
    public delegate void _DMXGridEvents_TagChangedEventHandler(object sender, _DMXGridEvents_TagChangedEvent e);

	/// <summary>
	/// The public fields are written by handlers and read back by the multicaster, so they must
	/// stay writable fields.
	/// </summary>
	public class _DMxEditEvents_DropItemSelEvent 
	{
		
		public short		index;
		public string		value;
		public bool			cancel;

		public _DMxEditEvents_DropItemSelEvent(short index, string value, bool cancel)
		{
			this.index = index;
			this.value = value;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// DefaultEvent makes DropDownEvent the event the designer wires by default, and ClsidAttribute
	/// must hold the same CLSID that the constructor passes to AxHost.
	/// </summary>
	[DefaultEvent("DropDownEvent"), AxHost.ClsidAttribute("{c6448510-9e64-4a4c-902a-fa0b51082973}"), DesignTimeVisible(true)]
	public class AxMxEdit : AxHost
	{
		/// <summary>
		/// Null until AttachInterfaces succeeds, and every member below checks it before calling
		/// into the control.
		/// </summary>
		private MXGRIDLib._DMxEdit ocx = null;
        /// <summary>
        /// Held in a field so the sink object stays referenced for as long as the connection is
        /// live.
        /// </summary>
        private AxMxEditEventMulticaster eventMulticaster;
		/// <summary>
		/// Result of connecting the sink; DetachSink needs it to disconnect.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// AxHost takes the CLSID without braces, and it must match the one in the ClsidAttribute
		/// above.
		/// </summary>
		public AxMxEdit() : 
                base("c6448510-9e64-4a4c-902a-fa0b51082973")
		{
        }

        /// <summary>
        /// -512 is the standard OLE dispatch id for the font property.
        /// </summary>
        [Browsable(true), DispId(-512), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("stdole.StdFont")]
        public override System.Drawing.Font Font
        {
            get
            {
                // PropsValid gates the read, so before the control can answer, the getter returns
                // the base Control font instead of failing.
                if (ocx != null && PropsValid())
                    return GetFontFromIFont(ocx.Font);
                else
                    return base.Font;
            }
            set
            {
                // The base value is stored first so that the font is kept even when no control
                // exists yet; only a live control also receives the converted StdFont.
                base.Font = value;
                if (ocx != null)
                    ocx.Font = (stdole.StdFont)(GetIFontFromFont(value));
            }
        }

        /// <summary>
        /// -513 is the standard OLE dispatch id for the foreground colour.
        /// </summary>
        [Browsable(true), DispId(-513), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("System.UInt32")]
        public override System.Drawing.Color ForeColor
        {
            get
            {
                // OLE colours are unsigned 32-bit values, which is what GetColorFromOleColor takes.
                if (ocx != null && PropsValid())
                    return GetColorFromOleColor(ocx.ForeColor);
                else
                    return base.ForeColor;
            }
            set
            {
                // Same pattern as Font: the base value is always kept, and the control is updated
                // only when it exists.
                base.ForeColor = value;
                if (ocx != null)
                    ocx.ForeColor = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// -501 is the standard OLE dispatch id for the background colour.
        /// </summary>
        [Browsable(true), DispId(-501), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("System.UInt32")]
        public override System.Drawing.Color BackColor
        {
            get
            {
                if (ocx != null && PropsValid())
                    return GetColorFromOleColor(ocx.BackColor);
                else
                    return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                if (ocx != null)
                    ocx.BackColor =  GetOleColorFromColor(value);
            }
        }
        

        /// <summary>
        /// Unlike the three colours and the font above, this property has no base fallback and
        /// throws while the control is absent; values are converted between Color and OLE colour in
        /// both directions.
        /// </summary>
        [DispId(1), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color UnderlineColor
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("UnderlineColor", ActiveXInvokeKind.PropertyGet);
                
				return GetColorFromOleColor(ocx.UnderlineColor);
			}
			set
			{
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("UnderlineColor", ActiveXInvokeKind.PropertySet);
                
				ocx.UnderlineColor = GetOleColorFromColor(value);
			}
		}

		[DispId(2), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string EmptyText
		{
			get
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("EmptyText", ActiveXInvokeKind.PropertyGet);
				return ocx.EmptyText;
			}
			set
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("EmptyText", ActiveXInvokeKind.PropertySet);
				ocx.EmptyText = value;
			}
		}

		[DispId(3), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string ListValues
		{
			get
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("ListValues", ActiveXInvokeKind.PropertyGet);
				return ocx.ListValues;
			}
			set
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("ListValues", ActiveXInvokeKind.PropertySet);
				ocx.ListValues = value;
			}
		}

		/// <summary>
		/// The .NET event for the control's drop-down notification is named DropDownEvent because a
		/// member named DropDown already exists as this property.
		/// </summary>
		[DispId(4), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual MXGRIDLib.DropMode DropDown
		{
			get
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("DropDown", ActiveXInvokeKind.PropertyGet);
				return ocx.DropDown;
			}
			set
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("DropDown", ActiveXInvokeKind.PropertySet);
				ocx.DropDown = value;
			}
		}

        /// <summary>
        /// Returns or sets the control's own FieldType enum value unchanged.
        /// </summary>
        [DispId(5), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual MXGRIDLib.FieldType Type
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Type", ActiveXInvokeKind.PropertyGet);
                return ocx.Type;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Type", ActiveXInvokeKind.PropertySet);
                ocx.Type = value;
            }
        }

        [DispId(6), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool FocusFrame
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("FocusFrame", ActiveXInvokeKind.PropertyGet);
                return ocx.FocusFrame;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("FocusFrame", ActiveXInvokeKind.PropertySet);
                ocx.FocusFrame = value;
            }
        }

        [DispId(7), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AutoSelect
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("AutoSelect", ActiveXInvokeKind.PropertyGet);
                return ocx.AutoSelect;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("AutoSelect", ActiveXInvokeKind.PropertySet);
                ocx.AutoSelect = value;
            }
        }

        [DispId(8), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Changed
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Changed", ActiveXInvokeKind.PropertyGet);
                return ocx.Changed;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Changed", ActiveXInvokeKind.PropertySet);
                ocx.Changed = value;
            }
        }
        /// <summary>
        /// The wrapper uses the name CtlSize for ocx.Size because Control already defines Size.
        /// </summary>
        [DispId(9), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Int16 CtlSize
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlSize", ActiveXInvokeKind.PropertyGet);
                return ocx.Size;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlSize", ActiveXInvokeKind.PropertySet);
                ocx.Size = value;
            }
        }
        /// <summary>
        /// It is named CtlText because Control already defines Text, so this reads and writes the
        /// control's own text and not the base property.
        /// </summary>
        [DispId(10), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string CtlText
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlText", ActiveXInvokeKind.PropertyGet);
                return ocx.Text;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlText", ActiveXInvokeKind.PropertySet);
                ocx.Text = value;
            }
        }

        /// <summary>
        /// Converted like UnderlineColor, and it throws while the control is absent.
        /// </summary>
        [DispId(11), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color ErrorColor
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("ErrorColor", ActiveXInvokeKind.PropertyGet);

                return GetColorFromOleColor(ocx.ErrorColor);
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("ErrorColor", ActiveXInvokeKind.PropertySet);

                ocx.ErrorColor = GetOleColorFromColor(value);
            }
        }
        [DispId(12), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual MXGRIDLib.Bitmap Bitmap
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Bitmap", ActiveXInvokeKind.PropertyGet);
                return ocx.Bitmap;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Bitmap", ActiveXInvokeKind.PropertySet);
                ocx.Bitmap = value;
            }
        }
        /// <summary>
        /// The lowercase name matches the control's own member and is forwarded as it stands.
        /// </summary>
        [DispId(13), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool locked
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("locked", ActiveXInvokeKind.PropertyGet);
                return ocx.locked;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("locked", ActiveXInvokeKind.PropertySet);
                ocx.locked = value;
            }
        }
        /// <summary>
        /// It is named CtlTag because Control already defines Tag; this string lives in the COM
        /// control, apart from the base object Tag.
        /// </summary>
        [DispId(14), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string CtlTag
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlTag", ActiveXInvokeKind.PropertyGet);
                return ocx.Tag;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlTag", ActiveXInvokeKind.PropertySet);
                ocx.Tag = value;
            }
        }

        [DispId(15), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Mask
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Mask", ActiveXInvokeKind.PropertyGet);
                return ocx.Mask;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Mask", ActiveXInvokeKind.PropertySet);
                ocx.Mask = value;
            }
        }
        /// <summary>
        /// -514 is the standard OLE dispatch id for Enabled; the control reports it as Int16, which
        /// differs from the bool Control.Enabled, hence the separate name.
        /// </summary>
        [DispId(-514), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Int16 CtlEnabled
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", ActiveXInvokeKind.PropertyGet);
                return ocx.Enabled;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", ActiveXInvokeKind.PropertySet);
                ocx.Enabled = value;
            }
        }
        /// <summary>
        /// -520 is the standard OLE dispatch id for Appearance, and the value passes through as the
        /// control's Int16.
        /// </summary>
        [DispId(-520), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Int16 Appearance
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertyGet);
                return ocx.Appearance;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertySet);
                ocx.Appearance = value;
            }
        }
        /// <summary>
        /// -504 is the standard OLE dispatch id for BorderStyle, and the value passes through as
        /// the control's Int16.
        /// </summary>
        [DispId(-504), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Int16 BorderStyle
        {
            get
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", ActiveXInvokeKind.PropertyGet);
                return ocx.BorderStyle;
            }
            set
            {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", ActiveXInvokeKind.PropertySet);
                ocx.BorderStyle = value;
            }
        }

        /// <summary>
        /// The index and value go to the control unchanged, and its Int16 result is returned as is;
        /// the exception kind is MethodInvoke because this is a method, not a property.
        /// </summary>
        public virtual System.Int16 AddItem(System.Int16 index, string value)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("AddItem", ActiveXInvokeKind.MethodInvoke);
            return ocx.AddItem(index, value);
        }

        /// <summary>
        /// Returns the control's own success flag for removing the item at the given index.
        /// </summary>
        public virtual System.Boolean RemoveItem(System.Int16 index)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("RemoveItem", ActiveXInvokeKind.MethodInvoke);
            return ocx.RemoveItem(index);
        }


        /// <summary>
        /// Passes the string straight to the control and returns its Int16 result.
        /// </summary>
        public virtual System.Int16 ShowCalend(string value)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("ShowCalend", ActiveXInvokeKind.MethodInvoke);
            return ocx.ShowCalend(value);
        }
        
		/// <summary>
		/// AxHost calls this once the control exists. Any exception is swallowed, so if the
		/// connection fails the control still works but no events reach DropDownEvent or
		/// DropItemSel, and cookie stays null.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxMxEditEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(MXGRIDLib._DMxEditEvents));
			}
			catch(Exception ) { }
		}

		/// <summary>
		/// AxHost calls this when the control is torn down. If CreateSink failed and cookie is
		/// null, the resulting exception is caught here as well.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
                cookie.Disconnect();
			}
			catch(Exception ) { }
		}

		/// <summary>
		/// AxHost calls this after creating the control. If the cast fails, ocx stays null, so
		/// later member access throws InvalidActiveXStateException instead of a cast error.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (MXGRIDLib._DMxEdit)this.GetOcx();
			}
			catch (Exception ) { }
		}


        /// <summary>
        /// Raised by the multicaster when the control reports a drop-down, with this control as the
        /// sender.
        /// </summary>
        public event System.EventHandler DropDownEvent;

        /// <summary>
        /// The null check means a notification with no subscribers is simply dropped.
        /// </summary>
        internal void RaiseOnDropDownEvent(object sender, System.EventArgs e)
        {
            if (DropDownEvent != null)
                DropDownEvent(sender, e);
        }
        /// <summary>
        /// Handlers may set e.value and e.cancel, and the multicaster hands both back to the
        /// control.
        /// </summary>
        public event _DMxEditEvents_DropItemSelEventHandler DropItemSel;

        /// <summary>
        /// Every handler gets the same args object, so the last writer wins: if one handler sets
        /// cancel to true and a later one sets it to false, the control receives false.
        /// </summary>
        internal void RaiseOnDropItemSel(object sender, _DMxEditEvents_DropItemSelEvent e)
        {
            if (DropItemSel != null)
                DropItemSel(sender, e);
        }

	}
}
