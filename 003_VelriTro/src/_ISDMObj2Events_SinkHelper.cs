/*
 * Receives OnCommand calls from the COM event source and forwards all seven ref arguments to the
 * one delegate the provider assigned, so changes the handler makes reach the source.
 */
using System;
using System.Runtime.InteropServices;

namespace VelriTro
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ISDMObj2Events_SinkHelper : _ISDMObj2Events
	{
		public void OnCommand(ref object Index,ref object Par1,ref object Par2,ref object Par3,ref object Par4,ref object Par5,ref object Par6){
				if(m_OnCommandDelegate != null)
				{
					m_OnCommandDelegate(ref Index,ref Par1,ref Par2,ref Par3,ref Par4,ref Par5,ref Par6);
					return;
				}
				return;
		}

		public _ISDMObj2Events_OnCommandEventHandler m_OnCommandDelegate = null;

		/// <summary>
		/// Cookie returned by Advise, kept so the provider can Unadvise this sink.
		/// </summary>
		public int m_dwCookie = 0;

		internal _ISDMObj2Events_SinkHelper()
		{
		}
	};
}//namespace VelriTro
