/*
 * Row shape of a cloud company record: contact data, registration state and date, licence type,
 * count and date, an optional client code, a demo flag, and usarUltimaVersion stored as a short.
 */
using System;

namespace Cloud.Entidades
{
    public class empresas
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public string correo { get; set; }
        public string colectivo { get; set; }
        public string ticket { get; set; }
        public string telefono { get; set; }
        public DateTime? fechaRegistro { get; set; }
        public Modelo.Cloud.Empresas.estadoRegistro estado { get; set; }
        public Modelo.Cloud.Empresas.tipoLicencia licencia { get; set; }
        public int numLicencias { get; set; }
        public DateTime? fechaLicencia { get; set; }
        public string referencia { get; set; }
        public int? icodcli { get; set; }
        public bool? demo { get; set; }
        public short usarUltimaVersion { get; set; }
    }
}
