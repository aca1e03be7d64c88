/*
 * Lets managed code subscribe delegates to a COM object's OnCommand event by advising one sink
 * object per handler on the object's connection point. The connection point is looked up on the
 * first add, each add stores a new sink with its cookie, and each remove unadvises one matching
 * sink. When the last sink goes, or on Dispose or finalization, the connection point is released
 * and a later add looks it up again; every path locks this instance.
 */
using System;
using System.Collections;

using System.Runtime.InteropServices;

namespace VelriTro
{
	internal sealed partial class _ISDMObj2Events_EventProvider : _ISDMObj2Events_Event, IDisposable{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
			// These bytes form the identifier of the event interface whose connection point is
			// requested.
			Guid g = new Guid(new byte[]{0x18,0xb4,0xa5,0x81,0xed,0x14,0x76,0x46,
							   0xa0,0x53,0x0f,0xb8,0xa5,0xf1,0x95,0xd1});
			m_ConnectionPointContainer.FindConnectionPoint(ref g,out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_OnCommand(_ISDMObj2Events_OnCommandEventHandler handler)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)Init();
				_ISDMObj2Events_SinkHelper helper = new _ISDMObj2Events_SinkHelper();
				int cookie = 0;
				// Advise returns the cookie Unadvise needs later; the helper is only stored after
				// Advise returns, so a throwing Advise leaves the list unchanged.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnCommandDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_OnCommand(_ISDMObj2Events_OnCommandEventHandler handler)
		{
			lock (this)
			{
				if(m_aEventSinkHelpers == null)return;
				int count = m_aEventSinkHelpers.Count;
				for(int index = 0; index< count; index++)
				{
					_ISDMObj2Events_SinkHelper helper = (_ISDMObj2Events_SinkHelper)(m_aEventSinkHelpers[index]);
					// Only the first matching sink is removed, so a handler added twice needs two
					// removes.
					if(helper.m_OnCommandDelegate != null && helper.m_OnCommandDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// count was read before RemoveAt, so 1 means the list is now empty; for
						// example two adds then two removes release the connection point on the
						// second remove.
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

		public _ISDMObj2Events_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		~_ISDMObj2Events_EventProvider()
		{
			// An exception escaping a finalizer would end the process, so any failure here is
			// discarded.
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
				foreach(_ISDMObj2Events_SinkHelper helper in m_aEventSinkHelpers)
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}

	}
}//namespace VelriTro
