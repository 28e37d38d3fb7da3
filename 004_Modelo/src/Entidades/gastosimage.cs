/*
 * Property-only record for an image tied to an fk_id, with fecha, fechaftp, subidoftp, ubicacion
 * and origen fields. The static TipoDirectorio always returns
 * ObtenerConfiguracion.tipoDirectorio.Adjuntos, so the directory kind is fixed for the class
 * rather than set per instance.
 */
using System;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;

namespace Modelo.Entidades
{
    public class gastosimage
    {
        public int id { get; set; }
        public int fk_id { get; set; }
        public DateTime? fecha { get; set; }
        public string imagen { get; set; }
        public string descripcion { get; set; }
        public DateTime? fechaftp { get; set; }
        public short? subidoftp { get; set; }
        public string ubicacion { get; set; }
        public int? origen { get; set; }       

        public static ObtenerConfiguracion.tipoDirectorio TipoDirectorio
        {
            get
            {
                return ObtenerConfiguracion.tipoDirectorio.Adjuntos;
            }

        }
    }
}
