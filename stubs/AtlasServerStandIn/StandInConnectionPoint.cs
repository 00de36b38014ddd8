// Stand-in for the native server's connection point of IAtlasServerEvents. It is a foreign COM
// object, a block whose first word points at a vtable of delegates, so that the event provider
// can release it with Marshal.ReleaseComObject (see ../shared/MONO-COM.md, point 3).
namespace AtlasServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using AtlasServerLib;

    internal sealed class StandInConnectionPoint
    {
        const int S_OK = 0, E_NOINTERFACE = unchecked((int)0x80004002), E_NOTIMPL = unchecked((int)0x80004001);
        internal const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        static readonly Guid IidUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        delegate int QueryInterfaceFn(IntPtr self, ref Guid iid, out IntPtr ppv);
        delegate int RefFn(IntPtr self);
        delegate int GuidFn(IntPtr self, out Guid iid);
        delegate int PointerFn(IntPtr self, out IntPtr ppv);
        delegate int AdviseFn(IntPtr self, IntPtr pUnkSink, out int cookie);
        delegate int UnadviseFn(IntPtr self, int cookie);

        // The vtable and its delegates are shared by every block and live as long as the process,
        // since a wrapper may still call Release through a block after its server is gone.
        static readonly Dictionary<IntPtr, StandInConnectionPoint> blocks = new Dictionary<IntPtr, StandInConnectionPoint>();
        static readonly Delegate[] methods =
        {
            new QueryInterfaceFn(QueryInterface), new RefFn(AddRef), new RefFn(Release),
            new GuidFn(GetConnectionInterface), new PointerFn(GetConnectionPointContainer),
            new AdviseFn(Advise), new UnadviseFn(Unadvise), new PointerFn(EnumConnections),
        };
        static readonly IntPtr vtable = MakeVtable();

        readonly object container;
        readonly IntPtr block;
        IConnectionPoint wrapper;
        readonly Dictionary<int, IAtlasServerEvents> sinks = new Dictionary<int, IAtlasServerEvents>();
        int nextCookie, references;

        internal StandInConnectionPoint(object container)
        {
            this.container = container;
            block = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(block, vtable);
            lock (blocks) blocks.Add(block, this);
        }

        static IntPtr MakeVtable()
        {
            IntPtr table = Marshal.AllocHGlobal(IntPtr.Size * methods.Length);
            for (int i = 0; i < methods.Length; i++)
                Marshal.WriteIntPtr(table, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(methods[i]));
            return table;
        }

        static StandInConnectionPoint Of(IntPtr self)
        {
            lock (blocks) return blocks[self];
        }

        /// <summary>
        /// A wrapper of the block, as the container hands it out. The last one is kept, so that no
        /// finalizer separates it from the block while a provider still holds it.
        /// </summary>
        internal IConnectionPoint Wrapper => wrapper = (IConnectionPoint)Marshal.GetObjectForIUnknown(block);

        /// <summary>The sinks advised at this moment.</summary>
        internal IAtlasServerEvents[] Sinks
        {
            get { lock (sinks) return new List<IAtlasServerEvents>(sinks.Values).ToArray(); }
        }

        static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv)
        {
            ppv = IntPtr.Zero;
            if (iid != IidUnknown && iid != typeof(IConnectionPoint).GUID) return E_NOINTERFACE;
            AddRef(self);
            ppv = self;
            return S_OK;
        }

        static int AddRef(IntPtr self) => System.Threading.Interlocked.Increment(ref Of(self).references);

        static int Release(IntPtr self) => System.Threading.Interlocked.Decrement(ref Of(self).references);

        static int GetConnectionInterface(IntPtr self, out Guid iid)
        {
            iid = typeof(IAtlasServerEvents).GUID;
            return S_OK;
        }

        static int GetConnectionPointContainer(IntPtr self, out IntPtr ppv)
        {
            ppv = Marshal.GetComInterfaceForObject(Of(self).container, typeof(IConnectionPointContainer));
            return S_OK;
        }

        static int Advise(IntPtr self, IntPtr pUnkSink, out int cookie)
        {
            IAtlasServerEvents sink = Marshal.GetObjectForIUnknown(pUnkSink) as IAtlasServerEvents;
            cookie = 0;
            if (sink == null) return E_NOINTERFACE;
            StandInConnectionPoint point = Of(self);
            lock (point.sinks)
            {
                cookie = ++point.nextCookie;
                point.sinks.Add(cookie, sink);
            }
            return S_OK;
        }

        static int Unadvise(IntPtr self, int cookie)
        {
            StandInConnectionPoint point = Of(self);
            lock (point.sinks) return point.sinks.Remove(cookie) ? S_OK : CONNECT_E_NOCONNECTION;
        }

        static int EnumConnections(IntPtr self, out IntPtr ppEnum)
        {
            ppEnum = IntPtr.Zero;
            return E_NOTIMPL;
        }
    }
}
