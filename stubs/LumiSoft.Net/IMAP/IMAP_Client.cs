// Stand-in for LumiSoft.Net.IMAP.Client: the namespace of the IMAP client.
using System;

namespace LumiSoft.Net.IMAP.Client
{
    public class IMAP_Client : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
