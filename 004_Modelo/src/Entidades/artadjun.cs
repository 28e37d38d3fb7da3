/*
 * Describes an attachment entry and builds it from a DataRow through FromDataRow. The static
 * method first lets the inherited FillEntityWithDataRow fill the base properties, then sets id,
 * linea, fecha, descripcion and imagen itself.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Data;

namespace Modelo.Entidades
{
    /// <summary>
    /// Representa un archivo adjunto.
    /// </summary>
    public class artadjun : propiedadesAdjun
    {
        public int id { get; set; }

        public DateTime fecha { get; set; }

        public int linea { get; set; }

        public string imagen { get; set; }

        public string descripcion { get; set; }

        public DateTime? fechaFTP { get; set; }

        public short subidoFTP { get; set; }

        public string ubicacion { get; set; }

        public bool principal { get; set; }

        public string titulo2 { get; set; }

        public string titulo3 { get; set; }

        public string titulo4 { get; set; }

        /// <summary>
        /// Convierte el <see cref="DataRow"/> proporcionado a una instancia del objeto <see cref="artadjun"/>.
        /// </summary>
        /// <param name="fila"><see cref="DataRow"/> a convertir.</param>
        public static artadjun FromDataRow(DataRow fila)
        {
            artadjun artadjun = new artadjun();

            // This runs first, so the five assignments below win over any same members it may set.
            FillEntityWithDataRow(artadjun, fila);

            // Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so id, linea and fecha must
            // be present, while descripcion and imagen go through getNullableString.
            artadjun.id         = Convert.ToInt32(fila["id"]);
            artadjun.linea      = Convert.ToInt32(fila["linea"]);
            artadjun.fecha      = Convert.ToDateTime(fila["fecha"]);
            artadjun.descripcion= FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            artadjun.imagen     = FactoriaConexionSqlServer.getNullableString(fila["imagen"]);

            return artadjun;
        }
    }
}
