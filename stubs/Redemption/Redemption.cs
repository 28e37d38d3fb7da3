// Stand-in for Redemption's RDO objects (RDOSession, RDOStore, RDOFolder) and RedemptionLoader.
// Redemption reaches the mailboxes of the local Outlook profile through MAPI; neither Outlook nor
// Redemption is installed on this machine, so creating a session fails as it does on any computer
// without them: "Class not registered".
using System.Collections;
using System.Runtime.InteropServices;

namespace Redemption
{
    public interface RDOFolder
    {
        string Name { get; }
        string EntryID { get; }
        RDOFolders Folders { get; }
    }

    public interface RDOFolders : IEnumerable
    {
        int Count { get; }
    }

    public interface RDOStore
    {
        string Name { get; }
        string EntryID { get; }
        RDOFolder IPMRootFolder { get; }
    }

    public interface RDOStores : IEnumerable
    {
        int Count { get; }
    }

    public interface RDOSession
    {
        RDOStores Stores { get; }
        void Logon(object ProfileName, object Password, object ShowDialog, object NewSession, object ParentWindowHandle, object NoMailbox);
        void Logoff();
        RDOFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore, object Flags);
    }

    public static class RedemptionLoader
    {
        public static RDOSession new_RDOSession()
        {
            throw new COMException("Retrieving the COM class factory for component with CLSID {29AB7A12-B531-450E-8F7A-EA94C2F3C05F} failed due to the following error: 80040154 Class not registered (Exception from HRESULT: 0x80040154 (REGDB_E_CLASSNOTREG)).", unchecked((int)0x80040154));
        }
    }
}
