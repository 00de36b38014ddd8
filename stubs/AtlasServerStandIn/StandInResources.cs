// Stand-in for the native server's resources: lookups over the stand-in's list of active objects,
// and the enumerators that hand them out.
namespace AtlasServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AtlasServerLib;

    internal sealed class StandInResources : AtlasResources, IAtlasResources2
    {
        readonly StandInServer server;

        internal StandInResources(StandInServer server)
        {
            this.server = server;
        }

        IEnumerable<StandInComponent> Of(enComponentCat type) => server.Objects.Values.Where(o => (o.Category & type) != 0);

        T Object<T>(short hd) where T : class
        {
            lock (server.Gate)
                return server.Object(hd) as T ?? throw new ArgumentException("The object is not a " + typeof(T).Name + ".", nameof(hd));
        }

        T OnPort<T>(short PortId) where T : StandInComponent
        {
            lock (server.Gate)
            {
                server.Port(PortId);
                return server.Objects.Values.OfType<T>().FirstOrDefault(o => o.PortId == PortId)
                    ?? throw new ArgumentException("The port has no " + typeof(T).Name + ".", nameof(PortId));
            }
        }

        short Enumerate(IEnumerable<object> items, out StandInEnum e)
        {
            lock (server.Gate)
            {
                e = new StandInEnum(items);
                return (short)e.Count;
            }
        }

        public short GetCategoryCount(enComponentCat Cat)
        {
            lock (server.Gate) return (short)Of(Cat).Count();
        }

        public short GetActivePhoneCount()
        {
            lock (server.Gate) return (short)server.Objects.Values.OfType<StandInPhone>().Count(p => server.Port(p.PortId).Running);
        }

        public short GetPhones(out IEnumAtlasPhones ppPhones)
        {
            short count = Enumerate(Of(enComponentCat.accPhone), out StandInEnum e);
            ppPhones = e;
            return count;
        }

        public short GetPorts(out IEnumAtlasPorts ppPorts)
        {
            short count = Enumerate(Of(enComponentCat.accPort), out StandInEnum e);
            ppPorts = e;
            return count;
        }

        public short GetComponents(enComponentCat type, out IEnumAtlasComponents ppComp)
        {
            short count = Enumerate(Of(type), out StandInEnum e);
            ppComp = e;
            return count;
        }

        public short GetHandles(enComponentCat type, out IEnumAtlasHandles ppHandles)
        {
            short count = Enumerate(Of(type).Select(o => (object)o.ObjectId), out StandInEnum e);
            ppHandles = e;
            return count;
        }

        public IAtlasPhone GetPhone(short hd) => Object<IAtlasPhone>(hd);

        public IAtlasPort GetPort(short hd) => Object<IAtlasPort>(hd);

        public IAtlasComponent GetComponent(short hd) => Object<IAtlasComponent>(hd);

        public IAtlasPortConfig GetIAtlasPortConfig() => server.PortConfig;

        public short GetPhoneHandleByPortId(short PortId) => OnPort<StandInPhone>(PortId).ObjectId;

        public short GetPortHandleByPortId(short PortId) => OnPort<StandInPort>(PortId).ObjectId;

        public short GetPortId(short ObjectId) => Object<StandInComponent>(ObjectId).PortId;

        public Guid GetClassId(short ObjectId) => Object<StandInComponent>(ObjectId).GetType().GUID;

        public string GetClassName(short ObjectId) => Object<StandInComponent>(ObjectId).ClassName;

        public enComponentCat GetCategory(short ObjectId) => Object<StandInComponent>(ObjectId).Category;

        public uint GetEsnByPortId(short PortId) => OnPort<StandInPhone>(PortId).Esn;

        public IAtlasPhone GetPhoneByPortId(short PortId) => OnPort<StandInPhone>(PortId);

        public IAtlasPort GetPortByPortId(short PortId) => OnPort<StandInPort>(PortId);

        public short GetPortIdFromEsn(uint Esn)
        {
            lock (server.Gate)
                return (server.Objects.Values.OfType<StandInPhone>().FirstOrDefault(p => p.Esn == Esn)
                    ?? throw new ArgumentException("No listed phone has this ESN.", nameof(Esn))).PortId;
        }

        public void Remove(short ObjectId, short bCallStop = 0)
        {
            lock (server.Gate) server.Unlist(ObjectId, bCallStop != 0);
        }

        public AtlasMobileIdent GetIAtlasMobileIdent() => server.MobileIdent;
    }

    /// <summary>
    /// Hands out a fixed list one item a call. A clone starts where this one stands and then moves
    /// on its own.
    /// </summary>
    internal sealed class StandInEnum : IEnumAtlasHandles, IEnumAtlasNames, IEnumAtlasPhones, IEnumAtlasPorts, IEnumAtlasComponents
    {
        readonly object[] items;
        int position;

        internal StandInEnum(IEnumerable<object> items)
        {
            this.items = items.ToArray();
        }

        internal int Count => items.Length;

        /// <summary>
        /// Fetches at most one item per call, whatever count asks for, while a COM enumerator's
        /// Next fetches up to count items and reports how many in fetched; a count of zero, or a
        /// list already run out, gives the default item and fetched 0.
        /// </summary>
        void Next<T>(uint count, out T item, out uint fetched)
        {
            item = default(T);
            fetched = 0;
            if (count == 0 || position >= items.Length) return;
            item = (T)items[position++];
            fetched = 1;
        }

        StandInEnum Clone() => new StandInEnum(items) { position = position };

        public void Skip(uint count) => position = (int)Math.Min(items.Length, position + (long)count);

        public void Reset() => position = 0;

        void IEnumAtlasHandles.Next(uint cHandles, out short pHandles, out uint pcFetched) => Next(cHandles, out pHandles, out pcFetched);

        void IEnumAtlasNames.Next(uint cNames, out string pNames, out uint pcFetched) => Next(cNames, out pNames, out pcFetched);

        void IEnumAtlasPhones.Next(uint cPhones, out IAtlasPhone ppPhones, out uint pcFetched) => Next(cPhones, out ppPhones, out pcFetched);

        void IEnumAtlasPorts.Next(uint cPorts, out IAtlasPort ppPorts, out uint pcFetched) => Next(cPorts, out ppPorts, out pcFetched);

        void IEnumAtlasComponents.Next(uint cComponents, out IAtlasComponent ppComponents, out uint pcFetched) => Next(cComponents, out ppComponents, out pcFetched);

        void IEnumAtlasHandles.Clone(out IEnumAtlasHandles ppEnum) => ppEnum = Clone();

        void IEnumAtlasNames.Clone(out IEnumAtlasNames ppEnum) => ppEnum = Clone();

        void IEnumAtlasPhones.Clone(out IEnumAtlasPhones ppEnum) => ppEnum = Clone();

        void IEnumAtlasPorts.Clone(out IEnumAtlasPorts ppEnum) => ppEnum = Clone();

        void IEnumAtlasComponents.Clone(out IEnumAtlasComponents ppEnum) => ppEnum = Clone();
    }
}
