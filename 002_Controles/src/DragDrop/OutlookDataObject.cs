/*
 * Wraps the Windows Forms data object of a drag so that two virtual-file formats come back as
 * usable .NET values: the descriptor format as an array of file names, and the contents format as
 * one MemoryStream per file. Every other format passes straight to the wrapped object. For
 * contents, GetData first reads the descriptor to learn how many files there are, then asks the
 * COM side of the same object for each file by index. LeerMedio turns the storage medium the
 * source hands back (stream, global memory or compound storage) into a rewound MemoryStream, and
 * each medium is released after it is read.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace Controles.DragDrop
{
    /// <summary>
    /// Datos de un arrastre desde Outlook. "FileGroupDescriptorW" se lee como los nombres de los
    /// mensajes y "FileContents" como el contenido de cada uno; el resto de formatos se piden a los
    /// datos originales.
    /// </summary>
    public class OutlookDataObject
    {
        /// <summary>
        /// Tamaño de un FILEDESCRIPTORW; el nombre empieza en el byte 72 y ocupa 260 caracteres.
        /// </summary>
        private const int TAMAÑO_DESCRIPTOR = 592;
        /// <summary>
        /// Byte offset of the name inside one descriptor record, counted from the record start;
        /// record i itself starts at 4 + i * TAMAÑO_DESCRIPTOR because the block opens with a
        /// 4-byte count.
        /// </summary>
        private const int POSICION_NOMBRE = 72;

        /// <summary>
        /// Wrapped drag data; it must also implement the COM IDataObject, because LeerContenidos
        /// casts it to that interface.
        /// </summary>
        private readonly IDataObject datos;

        public OutlookDataObject(IDataObject datos)
        {
            this.datos = datos;
        }

        /// <summary>
        /// Returns string[] for the descriptor format, MemoryStream[] for the contents format and
        /// whatever the wrapped object returns otherwise, so callers must cast according to the
        /// format they asked for.
        /// </summary>
        public object GetData(string formato)
        {
            switch (formato)
            {
                case "FileGroupDescriptorW":
                    return LeerNombres();
                case "FileContents":
                    // The descriptor is read again only to get the file count; index i of the
                    // returned streams matches index i of the names.
                    return LeerContenidos(LeerNombres().Length);
                default:
                    return datos.GetData(formato);
            }
        }

        private string[] LeerNombres()
        {
            // The descriptor arrives as a MemoryStream holding the raw block: a 4-byte count
            // followed by that many fixed-size records.
            MemoryStream stream = (MemoryStream)datos.GetData("FileGroupDescriptorW");
            byte[] bytes = stream.ToArray();
            int cantidad = BitConverter.ToInt32(bytes, 0);
            string[] nombres = new string[cantidad];
            for (int i = 0; i < cantidad; i++)
            {
                // Worked example: for the second file (i = 1) the name starts at byte 4 + 592 + 72
                // = 668.
                int inicio = 4 + i * TAMAÑO_DESCRIPTOR + POSICION_NOMBRE;
                // 520 bytes is the 260-character name field in UTF-16; the text is cut at the
                // first NUL, and kept whole when no NUL appears.
                string nombre = Encoding.Unicode.GetString(bytes, inicio, 520);
                int fin = nombre.IndexOf('\0');
                nombres[i] = fin >= 0 ? nombre.Substring(0, fin) : nombre;
            }
            return nombres;
        }

        private MemoryStream[] LeerContenidos(int cantidad)
        {
            // The COM interface is used here because only a FORMATETC lets the request pick one
            // file by lindex.
            ComTypes.IDataObject comDatos = (ComTypes.IDataObject)datos;
            MemoryStream[] contenidos = new MemoryStream[cantidad];
            for (int i = 0; i < cantidad; i++)
            {
                // lindex selects file i; the tymed mask accepts any of the three media LeerMedio
                // can read, and the source decides which one it returns.
                ComTypes.FORMATETC formato = new ComTypes.FORMATETC
                {
                    cfFormat = (short)DataFormats.GetFormat("FileContents").Id,
                    dwAspect = ComTypes.DVASPECT.DVASPECT_CONTENT,
                    lindex = i,
                    ptd = IntPtr.Zero,
                    tymed = ComTypes.TYMED.TYMED_ISTREAM | ComTypes.TYMED.TYMED_ISTORAGE | ComTypes.TYMED.TYMED_HGLOBAL
                };
                ComTypes.STGMEDIUM medio;
                // A failing result from the source surfaces here as an exception, and the
                // remaining files are then not read.
                comDatos.GetData(ref formato, out medio);
                try
                {
                    contenidos[i] = LeerMedio(medio);
                }
                finally
                {
                    // After GetData the medium belongs to the caller, so it is released for every
                    // file, even when reading it throws.
                    ReleaseStgMedium(ref medio);
                }
            }
            return contenidos;
        }

        /// <summary>
        /// Copies the medium into a new MemoryStream rewound to position 0; any other medium type
        /// yields an empty stream instead of an error.
        /// </summary>
        private static MemoryStream LeerMedio(ComTypes.STGMEDIUM medio)
        {
            MemoryStream resultado = new MemoryStream();
            if (medio.tymed == ComTypes.TYMED.TYMED_ISTREAM)
            {
                ComTypes.IStream stream = (ComTypes.IStream)Marshal.GetObjectForIUnknown(medio.unionmember);
                ComTypes.STATSTG estado;
                // Stat supplies the stream size that sizes the buffer, and the whole stream is
                // then read in a single call from its current position.
                stream.Stat(out estado, 0);
                byte[] buffer = new byte[estado.cbSize];
                stream.Read(buffer, buffer.Length, IntPtr.Zero);
                resultado.Write(buffer, 0, buffer.Length);
            }
            else if (medio.tymed == ComTypes.TYMED.TYMED_HGLOBAL)
            {
                // The copy length is the block size reported by GlobalSize; the block stays locked
                // only while copying and is unlocked in finally even if the copy fails.
                int tamaño = (int)GlobalSize(medio.unionmember);
                IntPtr puntero = GlobalLock(medio.unionmember);
                try
                {
                    byte[] buffer = new byte[tamaño];
                    Marshal.Copy(puntero, buffer, 0, tamaño);
                    resultado.Write(buffer, 0, buffer.Length);
                }
                finally
                {
                    GlobalUnlock(medio.unionmember);
                }
            }
            else if (medio.tymed == ComTypes.TYMED.TYMED_ISTORAGE)
            {
                // El mensaje se copia a un almacenamiento en memoria para leerlo como un fichero
                // .msg completo.
                IStorage origen = (IStorage)Marshal.GetObjectForIUnknown(medio.unionmember);
                // The in-memory byte array is created with delete-on-release, so its global memory
                // is freed when the ILockBytes is released.
                ILockBytes memoria = CreateILockBytesOnHGlobal(IntPtr.Zero, true);
                // An empty compound file is built on that byte array, so copying the source
                // storage into it yields the serialized bytes of the whole storage.
                IStorage copia = StgCreateDocfileOnILockBytes(memoria, 0x00001012, 0);
                origen.CopyTo(0, null, IntPtr.Zero, copia);
                // Flush and Commit run before Stat and ReadAt, so the size and bytes read back
                // include the copied storage.
                memoria.Flush();
                copia.Commit(0);
                ComTypes.STATSTG estado;
                memoria.Stat(out estado, 1);
                byte[] buffer = new byte[estado.cbSize];
                // ReadAt writes into unmanaged memory, so a temporary HGlobal buffer of the same
                // size receives the bytes and is freed in finally after they are copied to the
                // managed array.
                IntPtr puntero = Marshal.AllocHGlobal(buffer.Length);
                try
                {
                    memoria.ReadAt(0, puntero, buffer.Length, IntPtr.Zero);
                    Marshal.Copy(puntero, buffer, 0, buffer.Length);
                }
                finally
                {
                    Marshal.FreeHGlobal(puntero);
                }
                resultado.Write(buffer, 0, buffer.Length);
                // The COM wrappers are released explicitly here; releasing memoria also frees its
                // global memory because of the delete-on-release flag.
                Marshal.ReleaseComObject(copia);
                Marshal.ReleaseComObject(memoria);
                Marshal.ReleaseComObject(origen);
            }
            // Rewound so callers can read the content from the start without seeking.
            resultado.Position = 0;
            return resultado;
        }

        /// <summary>
        /// Managed declaration of the COM storage interface; its methods must stay in vtable order,
        /// because COM calls by slot position rather than by name.
        /// </summary>
        [ComImport, Guid("0000000B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IStorage
        {
            void CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, int grfMode, int reserved1, int reserved2, out ComTypes.IStream ppstm);
            void OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, int grfMode, int reserved2, out ComTypes.IStream ppstm);
            void CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, int grfMode, int reserved1, int reserved2, out IStorage ppstg);
            void OpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgPriority, int grfMode, IntPtr snbExclude, int reserved, out IStorage ppstg);
            void CopyTo(int ciidExclude, [MarshalAs(UnmanagedType.LPArray)] Guid[] rgiidExclude, IntPtr snbExclude, IStorage pstgDest);
            void MoveElementTo([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgDest, [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName, int grfFlags);
            void Commit(int grfCommitFlags);
            void Revert();
            void EnumElements(int reserved1, IntPtr reserved2, int reserved3, out object ppenum);
            void DestroyElement([MarshalAs(UnmanagedType.LPWStr)] string pwcsName);
            void RenameElement([MarshalAs(UnmanagedType.LPWStr)] string pwcsOldName, [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName);
            void SetElementTimes([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, ref ComTypes.FILETIME pctime, ref ComTypes.FILETIME patime, ref ComTypes.FILETIME pmtime);
            void SetClass(ref Guid clsid);
            void SetStateBits(int grfStateBits, int grfMask);
            void Stat(out ComTypes.STATSTG pstatstg, int grfStatFlag);
        }

        /// <summary>
        /// The same rule applies to the lock-bytes interface: only slot order and signatures matter
        /// to COM.
        /// </summary>
        [ComImport, Guid("0000000A-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface ILockBytes
        {
            void ReadAt(long ulOffset, IntPtr pv, int cb, IntPtr pcbRead);
            void WriteAt(long ulOffset, IntPtr pv, int cb, IntPtr pcbWritten);
            void Flush();
            void SetSize(long cb);
            void LockRegion(long libOffset, long cb, int dwLockType);
            void UnlockRegion(long libOffset, long cb, int dwLockType);
            void Stat(out ComTypes.STATSTG pstatstg, int grfStatFlag);
        }

        /// <summary>
        /// PreserveSig = false makes a failing HRESULT throw and turns the trailing out parameter
        /// into the return value.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = false)]
        private static extern ILockBytes CreateILockBytesOnHGlobal(IntPtr hGlobal, bool fDeleteOnRelease);

        [DllImport("ole32.dll", PreserveSig = false)]
        private static extern IStorage StgCreateDocfileOnILockBytes(ILockBytes plkbyt, uint grfMode, uint reserved);

        [DllImport("ole32.dll")]
        private static extern void ReleaseStgMedium(ref ComTypes.STGMEDIUM pmedium);

        /// <summary>
        /// GlobalLock, GlobalUnlock and GlobalSize are used only by LeerMedio to read global-memory
        /// media.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern UIntPtr GlobalSize(IntPtr hMem);
    }
}
