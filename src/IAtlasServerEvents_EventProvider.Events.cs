namespace AtlasServerLib
{
	internal sealed partial class IAtlasServerEvents_EventProvider
	{
		/// <summary>
		/// C# does not let add_ServerEvent and remove_ServerEvent implement the interface event
		/// themselves, so the event forwards to them.
		/// </summary>
		event IAtlasServerEvents_ServerEventEventHandler IAtlasServerEvents_Event.ServerEvent
		{
			add { add_ServerEvent(value); }
			remove { remove_ServerEvent(value); }
		}

		event IAtlasServerEvents_TextMessageEventHandler IAtlasServerEvents_Event.TextMessage
		{
			add { add_TextMessage(value); }
			remove { remove_TextMessage(value); }
		}

		/// <summary>
		/// Unadvises every sink still listed and releases the connection point, as removing the
		/// last handler does. Dispose invokes this by reflection.
		/// </summary>
		~IAtlasServerEvents_EventProvider()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
				{
					foreach (IAtlasServerEvents_SinkHelper eventSink in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
		}
	}
}
