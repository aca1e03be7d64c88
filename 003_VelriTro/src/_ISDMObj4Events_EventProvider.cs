/*
 * Bridges a COM object's OnCommand event, from its second event interface, to managed delegates
 * through the object's connection point. The first add finds the connection point, each add
 * advises a fresh sink and remembers its cookie, and each remove unadvises the first sink holding
 * an equal delegate. Removing the last sink, calling Dispose, or finalization releases the
 * connection point and clears the list, after which an add starts over; all of this runs under a
 * lock on this instance.
 */
using System;
using System.Collections;

using System.Runtime.InteropServices;

namespace VelriTro
{
	internal sealed partial class _ISDMObj4Events_EventProvider : _ISDMObj4Events_Event, IDisposable{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
			// The byte array builds the identifier of the event interface looked up on the
			// container.
			Guid g = new Guid(new byte[]{0x18,0x6c,0xee,0xb1,0xe3,0xc8,0x1d,0x49,
							   0x83,0x1f,0xd2,0x6e,0x64,0xd6,0xd3,0xf0});
			m_ConnectionPointContainer.FindConnectionPoint(ref g,out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_OnCommand(_ISDMObj4Events_OnCommandEventHandler handler)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)Init();
				_ISDMObj4Events_SinkHelper helper = new _ISDMObj4Events_SinkHelper();
				int cookie = 0;
				// The sink is added to the list only after Advise succeeds, so the list and the
				// advised cookies stay matched.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnCommandDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_OnCommand(_ISDMObj4Events_OnCommandEventHandler handler)
		{
			lock (this)
			{
				if(m_aEventSinkHelpers == null)return;
				int count = m_aEventSinkHelpers.Count;
				for(int index = 0; index< count; index++)
				{
					_ISDMObj4Events_SinkHelper helper = (_ISDMObj4Events_SinkHelper)(m_aEventSinkHelpers[index]);
					// Delegate equality compares target and method, and the loop stops at the
					// first match, so duplicate subscriptions are removed one per call.
					if(helper.m_OnCommandDelegate != null && helper.m_OnCommandDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// Uses the count taken before RemoveAt: with three sinks, removes leave
						// the connection point open until the third, whose count is 1.
						if(count <= 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}//if 
				}//for index
			}// lock	
		}

		public _ISDMObj4Events_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		~_ISDMObj4Events_EventProvider()
		{
			// Exceptions are swallowed because one thrown from a finalizer would terminate the
			// process.
			try { ReleaseSinks(); } catch (Exception) { }
		}

		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point.
		/// </summary>
		private void ReleaseSinks()
		{
			lock (this)
			{
				if(m_ConnectionPoint == null)return;
				foreach(_ISDMObj4Events_SinkHelper helper in m_aEventSinkHelpers)
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}

	}
}//namespace VelriTro
