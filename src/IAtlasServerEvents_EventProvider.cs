/*
 * Bridges a COM connection point to .NET events: each ServerEvent or TextMessage handler gets its
 * own IAtlasServerEvents_SinkHelper, advised on the server's IConnectionPoint, with the returned
 * cookie kept for unadvising. The constructor only casts the source object; the connection point
 * is found lazily on the first add, and released once the last sink is removed. One lock on the
 * instance serializes every add and remove.
 */
namespace AtlasServerLib
{
	using System;
	using System.Reflection;

	internal sealed partial class IAtlasServerEvents_EventProvider : IAtlasServerEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and never cleared, so Init can run again after a full
		/// release.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Array to manage delegates and cookies.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers = null;

		/// <summary>
        /// Connection point for an event.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

     
        #region helper functions

        /// <summary>
        /// Initializes the connection to the server object.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPLocal = null;
            // Identifies the source interface whose connection point is looked up.
            Guid myGuid = typeof(IAtlasServerEvents).GUID;
            // Looks up the point for the IAtlasServerEvents identifier; if the server does not
            // support it the call throws, both fields stay null, and the next add tries again.
            m_ConnectionPointContainer.FindConnectionPoint(ref myGuid, out pCPLocal);
            m_ConnectionPoint = pCPLocal;
            // A fresh list is created whenever the connection point had to be found again.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        #endregion


        #region IAtlasServerEvents_Event Members

        public void add_ServerEvent(IAtlasServerEvents_ServerEventEventHandler eventDelegate)
        {
            lock (this)
            {
                // Lazy lookup: nothing is connected until a first handler is added.
                if (m_ConnectionPoint == null) Init();

                int cookie = 0;
                // One sink per delegate, so adding two handlers makes two Advise calls and yields
                // two cookies.
                IAtlasServerEvents_SinkHelper eventSink = new IAtlasServerEvents_SinkHelper();
				// The sink is advised before its delegate is assigned; a callback in that gap
				// finds the delegate null and is ignored by the sink.
				m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_ServerEventDelegate = eventDelegate;
                // The list keeps the sink and its cookie for the matching remove.
                m_aEventSinkHelpers.Add(eventSink);
            }
        }

        public void remove_ServerEvent(IAtlasServerEvents_ServerEventEventHandler eventDelegate)
        {
            lock (this)
            {
                // With no handlers added, or all of them removed, the list is null and removing
                // does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    // count is read before removal, but the loop breaks right after RemoveAt, so
                    // the stale count is never used to index.
                    for (int index = 0; index < count; index++)
                    {
                        IAtlasServerEvents_SinkHelper eventSink = (IAtlasServerEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Sinks holding a TextMessage handler have a null ServerEvent delegate and
                        // are skipped, which keeps both kinds apart in one list.
                        if (eventSink.m_ServerEventDelegate != null)
                        {
							// Delegate Equals compares target and method, so a handler added twice
							// is removed one sink per call, first match first.
							if (eventSink.m_ServerEventDelegate.Equals(eventDelegate))
								{
                                m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                                // count == 1 means this was the only sink of either kind; with one
                                // ServerEvent and one TextMessage handler, count is 2 and the
                                // connection point stays.
                                if (count == 1)
                                {
                                    // Nulling both fields after the release makes the next add run
                                    // Init again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as add_ServerEvent, but the delegate goes into m_TextMessageDelegate; both
        /// kinds share one list and one connection point.
        /// </summary>
        public void add_TextMessage(IAtlasServerEvents_TextMessageEventHandler eventDelegate)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                int cookie = 0;
                IAtlasServerEvents_SinkHelper eventSink = new IAtlasServerEvents_SinkHelper();
				m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_TextMessageDelegate = eventDelegate;
                m_aEventSinkHelpers.Add(eventSink);
            }
        }

        /// <summary>
        /// Mirrors remove_ServerEvent, matching on m_TextMessageDelegate instead.
        /// </summary>
        public void remove_TextMessage(IAtlasServerEvents_TextMessageEventHandler eventDelegate)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IAtlasServerEvents_SinkHelper eventSink = (IAtlasServerEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (eventSink.m_TextMessageDelegate != null)
                        {
							if (eventSink.m_TextMessageDelegate.Equals(eventDelegate))
								{
                                m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                                if (count == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion

   		public IAtlasServerEvents_EventProvider(object objInObj)
		{
			// The cast queries the object for IConnectionPointContainer and throws
			// InvalidCastException if the object does not support it.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) objInObj;
		}

		public void Dispose()
		{
			// Runs the Finalize method found by reflection on the runtime type now, then
			// suppresses the collector's later finalizer call so that cleanup does not run twice.
			this.GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

	}
}
