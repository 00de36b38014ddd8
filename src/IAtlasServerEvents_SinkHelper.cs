namespace AtlasServerLib
{
	using System;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Event sink that forwards IAtlasServerEvents callbacks to the registered delegates.
    /// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[TypeLibType( TypeLibTypeFlags.FHidden )]
	public sealed class IAtlasServerEvents_SinkHelper : IAtlasServerEvents
	{
		/// <summary>
		/// Delegate invoked on the ServerEvent callback.
		/// </summary>
		public IAtlasServerEvents_ServerEventEventHandler m_ServerEventDelegate;
		/// <summary>
		/// Delegate invoked on the TextMessage callback; a sink only ever has one of the two
		/// delegates set, so the other stays null.
		/// </summary>
		public IAtlasServerEvents_TextMessageEventHandler m_TextMessageDelegate;
		/// <summary>
		/// Cookie of the advised event connection.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal IAtlasServerEvents_SinkHelper()
		{
			// Zero marks a sink that has not yet been advised; the provider overwrites it with the
			// cookie returned by Advise.
			this.m_dwCookie = 0;
			m_ServerEventDelegate = null;
			m_TextMessageDelegate = null;
		}

        /// <summary>
        /// Server Event Callback.
        /// </summary>
        public void ServerEvent(enServerEvent eventType, short data1, short data2)
        {
            // A sink advised only for text messages still receives ServerEvent calls from the
            // connection point, so a null delegate must be ignored here.
            if (m_ServerEventDelegate != null)
            {
                m_ServerEventDelegate(eventType, data1, data2);
                return;
            }
        }

        /// <summary>
        /// Text Message Callback.
        /// </summary>
        public void TextMessage(System.String message)
        {
            // Likewise, a sink registered only for server events ignores text messages.
            if (m_TextMessageDelegate != null)
            {
                m_TextMessageDelegate(message);
                return;
            }
        }

	}
}
