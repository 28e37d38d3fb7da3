/*
 * Document row deriving from IAdjunto, which overrides fecha, ruta and titulo and fixes the
 * directory type. crearInstanciaDocumento builds an instance from a DataRow through
 * GenericEntityHelper.
 */
using System;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class docs : IAdjunto
    {
        /// <summary>
        /// All integers except icodcli are non-nullable, so an unset link reads as 0 rather than
        /// null.
        /// </summary>
        public int codsubusu { get; set; }
        public DateTime fechaAlta { get; set; }
        public int? icodcli { get; set; }
        public int id { get; set; }
        public int idsegodont { get; set; }
        public int inumexp { get; set; }
        public int inumfactura { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public string serie { get; set; }
        public string tipoDocumento { get; set; }
        public string tipoEntidad { get; set; }
        public int tipoprof { get; set; }
        public int yearfact { get; set; }
        public override DateTime fecha { get; set; }
        public override string ruta { get; set; }
        public override string titulo { get; set; }

        /// <summary>
        /// Always reports DocumentoMN, whatever the values of the other fields.
        /// </summary>
        public override Configuracion.ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento
        {
            get
            {
                return Configuracion.ObtenerConfiguracion.tipoDirectorio.DocumentoMN;
            }
        }

        public static docs crearInstanciaDocumento(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<docs>(fila);
        }
    }
}
