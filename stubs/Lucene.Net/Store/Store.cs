// Stand-in for Lucene.Net 3.0.3's Lucene.Net.Store (Directory, FSDirectory): they open Lucene.Net 4.8
// directories.
extern alias L48;
using System;
using System.IO;

namespace Lucene.Net.Store
{
    public abstract class Directory : IDisposable
    {
        internal L48::Lucene.Net.Store.Directory directorio;

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            directorio.Dispose();
        }
    }

    public class FSDirectory : Directory
    {
        private FSDirectory(L48::Lucene.Net.Store.Directory directorio)
        {
            this.directorio = directorio;
        }

        public static FSDirectory Open(string path)
        {
            return new FSDirectory(L48::Lucene.Net.Store.FSDirectory.Open(path));
        }

        public static FSDirectory Open(DirectoryInfo path)
        {
            return new FSDirectory(L48::Lucene.Net.Store.FSDirectory.Open(path));
        }
    }
}
