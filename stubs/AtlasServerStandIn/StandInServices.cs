// Stand-in for the native server's security, mobile identity, lists, component factory and thread
// snapshots. The phone-model authorization is a licence check: the stand-in authorizes nothing.
namespace AtlasServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using AtlasServerLib;

    internal sealed class StandInSecurity : AtlasSecurity
    {
        /// <summary>No model is authorized, so every entry is zero.</summary>
        public void AuthorizedModels(byte[] modelArray) => Array.Clear(modelArray, 0, modelArray.Length);
    }

    /// <summary>
    /// Mobile identities of the attached phones. The pointer fields of a MobileId stay zero: no
    /// native tables stand behind the stand-in.
    /// </summary>
    internal sealed class StandInMobileIdent : StandInComponent, AtlasMobileIdent
    {
        /// <summary>The stand-in's own flash programs.</summary>
        static readonly string[] flashPrograms = { "boot loader", "modem image", "application image" };

        internal StandInMobileIdent(StandInServer server) : base(server, 0) { }

        internal override enComponentCat Category => enComponentCat.accNone;

        static MobileId Of(StandInServer.AttachedPhone phone, uint nID) =>
            new MobileId { nID = nID, Name = phone.Esn.ToString("X8"), msmType = (uint)phone.Model };

        public void GetDeviceMobileId(uint extMobileId, uint Esn, uint copyFlags, out MobileId pID)
        {
            lock (Server.Gate)
                pID = Of(Server.Attached.Values.FirstOrDefault(p => p.Esn == Esn)
                    ?? throw new ArgumentException("No attached phone has this ESN.", nameof(Esn)), extMobileId);
        }

        /// <summary>Copies up to nEntries MobileIds from iStart in the list of attached phones; each nID is its position.</summary>
        public void CoBulkStructCopy(uint iStart, uint nEntries, MobileId[] pIDs, out uint pnFetched, uint copyFlags)
        {
            lock (Server.Gate)
            {
                List<StandInServer.AttachedPhone> phones = Server.Attached.Values.ToList();
                pnFetched = iStart < phones.Count ? Math.Min(nEntries, (uint)phones.Count - iStart) : 0u;
                for (uint i = 0; i < pnFetched; i++) pIDs[i] = Of(phones[(int)(iStart + i)], iStart + i);
            }
        }

        /// <summary>text points at nEntries BSTR pointers, which the caller frees.</summary>
        public void GetFlashPrgDescList(out StringVector pList)
        {
            IntPtr text = Marshal.AllocCoTaskMem(IntPtr.Size * flashPrograms.Length);
            for (int i = 0; i < flashPrograms.Length; i++)
                Marshal.WriteIntPtr(text, i * IntPtr.Size, Marshal.StringToBSTR(flashPrograms[i]));
            pList = new StringVector { nEntries = (uint)flashPrograms.Length, text = text };
        }

        public void GetFlashPrgName(uint fpEnum, out string pFpName)
        {
            if (fpEnum >= flashPrograms.Length) throw new ArgumentException("No flash program has this number.", nameof(fpEnum));
            pFpName = flashPrograms[fpEnum];
        }
    }

    /// <summary>The server's clients, in the order they registered.</summary>
    internal sealed class StandInClientList : AtlasServerListClients
    {
        readonly StandInServer server;

        internal StandInClientList(StandInServer server)
        {
            this.server = server;
        }

        public short GetListIdFromIndex(short Index) => server.ClientIdAt(Index);
    }

    /// <summary>
    /// The server's keys or script objects, of which the stand-in holds none. Each list is an object
    /// of its own, since Mono keeps one wrapper per object.
    /// </summary>
    internal sealed class StandInEmptyList : AtlasServerListKeys, AtlasServerListScriptObjects
    {
        public short GetListIdFromIndex(short Index) => throw new ArgumentException("The list is empty.", nameof(Index));
    }

    /// <summary>The component factory, over the server's list of active objects.</summary>
    internal sealed class StandInFactory : AtlasServerFactory
    {
        readonly StandInServer server;

        internal StandInFactory(StandInServer server)
        {
            this.server = server;
        }

        public IAtlasComponent CreateComponent(string ClassName, short PortId, out short pObjectId) =>
            server.ComponentCreate(ClassName, PortId, out pObjectId);

        public IAtlasComponent GetComponent(short ObjectId) => server.Resources.GetComponent(ObjectId);

        public void RemoveComponent(short ObjectId) => server.ComponentRemove(ObjectId);
    }

    /// <summary>The names of threads, in the order they were added.</summary>
    internal sealed class StandInSnapshot : ThreadTraceSnapshot
    {
        readonly List<string> names = new List<string>();

        public string get_ThreadName(int i)
        {
            lock (names)
            {
                if (i < 0 || i >= names.Count) throw new ArgumentException("No thread is stored at this position.", nameof(i));
                return names[i];
            }
        }

        public void AddThread(int ThreadId, string ThreadName)
        {
            lock (names) names.Add(ThreadName);
        }
    }
}
