/*
 * Implements the two events of _DAcadColorEvents_Event explicitly, so they are reachable only
 * through that interface, and forwards each add and remove to add_ and remove_ methods of this
 * same class. On finalization, it holds a lock on the instance while it unadvises the cookie of
 * every sink helper in the list and releases the connection point.
 */
namespace AutoCADColor
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class _DAcadColorEvents_EventProvider
	{
		event _DAcadColorEvents_OnSelChangeEventHandler _DAcadColorEvents_Event.OnSelChange
		{
			add { add_OnSelChange(value); }
			remove { remove_OnSelChange(value); }
		}

		event _DAcadColorEvents_OtherSelectedEventHandler _DAcadColorEvents_Event.OtherSelected
		{
			add { add_OtherSelected(value); }
			remove { remove_OtherSelected(value); }
		}

		/// Unadvises every sink still in the list and releases the connection point.
		~_DAcadColorEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			// Any exception is caught and dropped, because an exception escaping a finalizer would
			// end the process, and the finally block still releases the lock.
			try
			{
				if (m_ConnectionPoint != null)
				{
					Int32 nHelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < nHelperCount; i++)
					{
						_DAcadColorEvents_SinkHelper oSink = 
							(_DAcadColorEvents_SinkHelper) m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}
}
