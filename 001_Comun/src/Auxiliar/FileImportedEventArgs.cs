/*
 * Carries one imported file's details to event handlers: source and destination paths, target
 * folder, title, date, optional content bytes, a no-copy flag and optional version data.
 */
using System;

namespace Comun.Auxiliar
{
    public class FileImportedEventArgs : EventArgs
    {
        public string fileName { get; set; }
        public string OriginalPath { get; set; }
        public string DestinationPath { get; set; }
        public int? idcarpeta { get; set; }
        public string titulo { get; set; }
        public DateTime? fechaDocumento { get; set; }

        public byte[] contenido { get; set; }

        public bool NoCopiarFichero { get; set; }
        public short? Version { get; set; } = null;
        public Guid? GuidVersion { get; set; } = null;
    }
}
