using System;
using System.IO;

namespace Comun.Firma_Electronica
{
    /// <summary> Documento que se va a firmar, con la actuación a la que pertenece </summary>
    public class DocumentoFirma
    {
        public int idAdjunto { get; set; }
        public string ruta { get; set; }
        public DateTime dfechaact { get; set; }
        public int linea { get; set; }
        public string origen { get; set; }
        public bool firmado { get; set; }

        public string NombreFichero => Path.GetFileName(ruta ?? string.Empty);
    }
}
