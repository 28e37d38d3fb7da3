using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.IO.Compression;

namespace Comun.Auxiliar
{
    public static class ZIPHelper
    {
        public static void ComprimirFichero(string origen, string destino)
        {
            ComprimirFicheros(new List<string> { origen }, destino);
        }



        public static void ComprimirFicheros(List<string> Origenes, string destino)
        {
            // 'using' statements gaurantee the stream is closed properly which is a big source
            // of problems otherwise.  Its exception safe as well which is great.
            using (FileStream ostream = File.Create(destino))
            {
                using (ZipOutputStream zipOutputStream = new ZipOutputStream(ostream))
                {
                    foreach (string s in Origenes)
                    {
                        FileInfo origen = new FileInfo(s);
                        // Using GetFileName makes the result compatible with XP
                        // as the resulting path is not absolute.
                        string entryName = Path.GetFileName(s);

                        // Removes the drive designator, which is absolute.
                        entryName = ZipEntry.CleanName(entryName);

                        ZipEntry newEntry = new ZipEntry(entryName);
                        newEntry.DateTime = origen.LastWriteTime;
                        // The size is read before the file is opened, so it reflects the file at
                        // that moment.
                        newEntry.Size = origen.Length;

                        zipOutputStream.PutNextEntry(newEntry);

                        // Zip the file in buffered chunks
                        // the "using" will close the stream even if an exception occurs
                        byte[] buffer = new byte[4096];
                        using (FileStream inStream = File.OpenRead(s))
                        {
                            StreamUtils.Copy(inStream, zipOutputStream, buffer);
                        }
                        zipOutputStream.CloseEntry();
                    }
                }
            }
        }

        public static byte[] Compress(byte[] inputData)
        {
            if (inputData == null)
                throw new ArgumentNullException("inputData must be non-null");

            using (var compressIntoMs = new MemoryStream())
            {
                // Disposing the BufferedStream flushes its 64 KB buffer into the gzip stream
                // before closing it.
                using (var gzs = new BufferedStream(new GZipStream(compressIntoMs,
                 CompressionMode.Compress), BUFFER_SIZE))
                {
                    gzs.Write(inputData, 0, inputData.Length);
                }

                // The array is taken only after the inner using has disposed the gzip stream,
                // which writes the final gzip block and trailer. Reading it inside would give
                // truncated data. ToArray still works on the closed MemoryStream.
                return compressIntoMs.ToArray();
            }
        }

        public static byte[] Decompress(byte[] gzip)
        {
            if (gzip == null)
                throw new ArgumentNullException("inputData must be non-null");

            // Create a GZIP stream with decompression mode.
            using (GZipStream stream = new GZipStream(new MemoryStream(gzip),
                CompressionMode.Decompress))
            {

                byte[] buffer = new byte[BUFFER_SIZE];

                using (MemoryStream memory = new MemoryStream())
                {
                    int count = 0;
                    do
                    {
                        // Read may return fewer bytes than asked. Only zero marks the end of the
                        // data.
                        count = stream.Read(buffer, 0, BUFFER_SIZE);
                        if (count > 0)
                        {
                            memory.Write(buffer, 0, count);
                        }
                    }
                    while (count > 0);
                    return memory.ToArray();
                }
            }
        }
        private static int BUFFER_SIZE = 64 * 1024;
    }
}
