/*
 * Connects .NET event handlers to a COM object's color events through a connection point. The
 * constructor casts the given object to a connection point container. The first handler added
 * looks up the connection point and creates the sink list. Each added handler gets its own sink
 * helper, which is advised on the connection point and stored with its cookie and delegate.
 * Removing a handler unadvises the first sink holding an equal delegate, and removing the last
 * sink releases the connection point so the next add looks it up again. Adds and removes lock on
 * the instance.
 */
namespace AutoCADColor
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;

	internal sealed partial class _DAcadColorEvents_EventProvider : _DAcadColorEvents_Event, IDisposable
	{
		//Private/protected/internal members
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per added handler; it is null before the first add and again after
		/// the last removal.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Add methods test this for null to decide whether Init must run first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for the event interface given by the GUID below and starts an
		/// empty sink list; it is called only while m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint pCP = null;
			Guid referenceToIID__DAcadColorEvents = 
				new Guid(new byte[] {146,144,236,144,226,227,208,17,142,27,0,32,175,66,96,120});

			m_ConnectionPointContainer.FindConnectionPoint(
			                    ref referenceToIID__DAcadColorEvents, out pCP);

			m_ConnectionPoint = pCP;

			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_OnSelChange(_DAcadColorEvents_OnSelChangeEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{

				if (m_ConnectionPoint == null) 
				{
					Init();
				}
	
				_DAcadColorEvents_SinkHelper oSink = 
					new _DAcadColorEvents_SinkHelper();
				Int32 nCookie = 0;	
				// Advise registers the sink with the COM source and returns the cookie that
				// Unadvise needs later.
				m_ConnectionPoint.Advise(oSink, out nCookie);
				oSink.m_dwCookie = nCookie;
				oSink.m_OnSelChangeDelegate = handler;
	
				m_aEventSinkHelpers.Add(oSink);
			}
			finally 
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnSelChange(_DAcadColorEvents_OnSelChangeEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null) 
				{			
					Int32 nHelperCount = m_aEventSinkHelpers.Count;
					_DAcadColorEvents_SinkHelper oSink;
					for (int i = 0; i < nHelperCount; i++) 
					{
						oSink = 
							(_DAcadColorEvents_SinkHelper) m_aEventSinkHelpers[i];
						// Only sinks made for OnSelChange carry this delegate, so sinks made for
						// OtherSelected in the same list are skipped.
						if((oSink.m_OnSelChangeDelegate != null)   && 
							   oSink.m_OnSelChangeDelegate.Equals(handler)) 
						{
							m_aEventSinkHelpers.RemoveAt(i);	
							m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
							// nHelperCount was taken before RemoveAt, so 1 means the list is now
							// empty; with two handlers, the first removal keeps the connection
							// point and the second releases it.
							if(nHelperCount == 1) 
							{ 
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Only the first matching sink is removed, so a handler added twice
							// needs two removals.
							break;
						}//if
					}//for
				}// if m_aEventSinkHelpers
			} 
			finally 
			{
				System.Threading.Monitor.Exit(this);
			}
		}


		public void add_OtherSelected(_DAcadColorEvents_OtherSelectedEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{

				if (m_ConnectionPoint == null) 
				{
					Init();
				}
	
				_DAcadColorEvents_SinkHelper oSink = 
					new _DAcadColorEvents_SinkHelper();
				Int32 nCookie = 0;	
				// This registers a separate sink from any OnSelChange sink, and both kinds share
				// one list and connection point.
				m_ConnectionPoint.Advise(oSink, out nCookie);
				oSink.m_dwCookie = nCookie;
				oSink.m_OtherSelectedDelegate = handler;
	
				m_aEventSinkHelpers.Add(oSink);
			}
			finally 
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OtherSelected(_DAcadColorEvents_OtherSelectedEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null) 
				{			
					Int32 nHelperCount = m_aEventSinkHelpers.Count;
					_DAcadColorEvents_SinkHelper oSink;
					for (int i = 0; i < nHelperCount; i++) 
					{
						oSink = 
							(_DAcadColorEvents_SinkHelper) m_aEventSinkHelpers[i];
						if((oSink.m_OtherSelectedDelegate != null)   && 
							   oSink.m_OtherSelectedDelegate.Equals(handler)) 
						{
							m_aEventSinkHelpers.RemoveAt(i);	
							m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
							// Releases the connection point once no sink of either event type
							// remains.
							if(nHelperCount == 1) 
							{ 
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}//if
					}//for
				}// if m_aEventSinkHelpers
			} 
			finally 
			{
				System.Threading.Monitor.Exit(this);
			}
		}


		/// The constructor, which needs to be passed the 
		/// System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
		/// that you wish to advise for events.
		public _DAcadColorEvents_EventProvider(object  o)
		{
			// Init later uses this container; the cast throws if the object does not implement it.
			m_ConnectionPointContainer = (IConnectionPointContainer) o;
		}

		/// Dispose calls Finalize.
		public void Dispose()
		{
			// Looks up the Finalize method declared on object through reflection and invokes it on
			// this instance.
			typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			// Since we did manual cleanup in Finalize, call
			// GC.SuppressFinalize to take this object off the finalization queue
			// and prevent finalization code for this object from executing a second time.
			GC.SuppressFinalize(this);
		}
	}
}
