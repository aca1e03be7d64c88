/*
 * Acts as the COM-visible sink for OnCommand: each call from the source is passed with its seven
 * ref arguments to the delegate the provider stored, and is ignored when none is set.
 */
using System;
using System.Runtime.InteropServices;

namespace VelriTro
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ISDMObj4Events_SinkHelper : _ISDMObj4Events
	{
		public void OnCommand(ref object Index,ref object Par1,ref object Par2,ref object Par3,ref object Par4,ref object Par5,ref object Par6){
				if(m_OnCommandDelegate != null)
				{
					m_OnCommandDelegate(ref Index,ref Par1,ref Par2,ref Par3,ref Par4,ref Par5,ref Par6);
					return;
				}
				return;
		}

		public _ISDMObj4Events_OnCommandEventHandler m_OnCommandDelegate = null;

		/// <summary>
		/// Advise cookie the provider passes to Unadvise when detaching this sink.
		/// </summary>
		public int m_dwCookie = 0;

		internal _ISDMObj4Events_SinkHelper()
		{
		}
	};
}//namespace VelriTro
