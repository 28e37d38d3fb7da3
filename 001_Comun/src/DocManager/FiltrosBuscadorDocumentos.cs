/*
 * Holds search filter settings for documents: database filters, document filters and a body-search
 * flag.
 */
using System.Collections.Generic;

namespace Comun.DocManager
{
    public class FiltrosBuscadorDocumentos
    {
        public List<string> FiltrosBd { get; set; }
        public bool FiltrarCuerpoDocumento { get; set; }
        public List<string> FiltrosDocumentos { get; set; }

        public FiltrosBuscadorDocumentos() { }
    }
}
