// Stand-in for LumiSoft.Net.Log: the protocol logger that the clients can be given.
using System;

namespace LumiSoft.Net.Log
{
    public class Logger : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
