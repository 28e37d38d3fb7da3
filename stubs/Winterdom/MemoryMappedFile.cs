// Stand-in for Winterdom.IO.FileMap.MemoryMappedFile: a named block of shared memory that another
// process opens by name. Built on System.IO.MemoryMappedFiles; a block that this process creates
// stays open until the process ends, so a reader started later can still find it.
using System;
using System.Collections.Generic;
using System.IO;
using Mmf = System.IO.MemoryMappedFiles;

namespace Winterdom.IO.FileMap
{
    public enum MapProtection
    {
        PageNone = 0,
        PageReadOnly = 2,
        PageReadWrite = 4,
        PageWriteCopy = 8
    }

    [Flags]
    public enum MapAccess
    {
        FileMapCopy = 1,
        FileMapWrite = 2,
        FileMapRead = 4,
        FileMapAllAccess = 0x1f
    }

    public class FileMapIOException : IOException
    {
        public FileMapIOException(string message) : base(message)
        {
        }

        public FileMapIOException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class MemoryMappedFile : IDisposable
    {
        private static readonly List<MemoryMappedFile> creados = new List<MemoryMappedFile>();

        private readonly Mmf.MemoryMappedFile mapa;
        private readonly List<Mmf.MemoryMappedViewAccessor> vistas = new List<Mmf.MemoryMappedViewAccessor>();

        private MemoryMappedFile(Mmf.MemoryMappedFile mapa)
        {
            this.mapa = mapa;
        }

        public static MemoryMappedFile Create(MapProtection protection, long maxSize, string name)
        {
            try
            {
                // Every protection except PageReadOnly opens the block read-write here, so
                // PageWriteCopy gives shared writes instead of the private copy-on-write pages
                // Windows gives for that protection.
                MemoryMappedFile fichero = new MemoryMappedFile(Mmf.MemoryMappedFile.CreateOrOpen(name, maxSize,
                    protection == MapProtection.PageReadOnly ? Mmf.MemoryMappedFileAccess.Read : Mmf.MemoryMappedFileAccess.ReadWrite));
                lock (creados) creados.Add(fichero);
                return fichero;
            }
            catch (Exception ex)
            {
                throw new FileMapIOException("No se pudo crear el fichero de memoria " + name, ex);
            }
        }

        public static MemoryMappedFile Open(MapAccess access, string name)
        {
            try
            {
                // Without the FileMapWrite bit the block opens read-only, so FileMapCopy alone
                // gives no writable copy-on-write access, as it would under Windows.
                return new MemoryMappedFile(Mmf.MemoryMappedFile.OpenExisting(name,
                    (access & MapAccess.FileMapWrite) != 0 ? Mmf.MemoryMappedFileRights.ReadWrite : Mmf.MemoryMappedFileRights.Read));
            }
            catch (Exception ex)
            {
                throw new FileMapIOException("No se pudo abrir el fichero de memoria " + name, ex);
            }
        }

        /// <summary> Dirección de una vista de size bytes desde offset; vale mientras este objeto siga abierto </summary>
        public unsafe IntPtr GetMapViewAddress(MapAccess access, long offset, int size)
        {
            Mmf.MemoryMappedViewAccessor vista = mapa.CreateViewAccessor(offset, size,
                (access & MapAccess.FileMapWrite) != 0 ? Mmf.MemoryMappedFileAccess.ReadWrite : Mmf.MemoryMappedFileAccess.Read);
            vistas.Add(vista);
            byte* puntero = null;
            vista.SafeMemoryMappedViewHandle.AcquirePointer(ref puntero);
            return new IntPtr(puntero + vista.PointerOffset);
        }

        public void Close()
        {
            foreach (Mmf.MemoryMappedViewAccessor vista in vistas)
            {
                vista.SafeMemoryMappedViewHandle.ReleasePointer();
                vista.Dispose();
            }
            vistas.Clear();
            mapa.Dispose();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
