/*
 * Represents an attachment row tied to another entity by entidad and tipoEntidad. It builds itself
 * from a DataRow after letting IAdjunto fill the shared part first. Its document directory is the
 * same for every instance.
 */
using System;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades.Adjuntos
{
    public class AdjuntosGeneral : IAdjunto
    {
        /// <summary>
        /// tipoEntidad is stored as a plain int, so compare it with
        /// (int)TipoEntidad.ActuacionesPredefinidas, which is 0.
        /// </summary>
        public enum TipoEntidad
        {
            ActuacionesPredefinidas = 0
        }

        public int id { get; set; }
        public int entidad { get; set; }
        public int tipoEntidad { get; set; }
        public override DateTime fecha { get; set; }
        public override string ruta { get; set; }
        public override string titulo { get; set; }

        /// <summary>
        /// Always returns AdjuntosActuPredef, whatever value tipoEntidad holds.
        /// </summary>
        public override Configuracion.ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento
        {
            get
            {
                return Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosActuPredef;
            }
        }

        public static AdjuntosGeneral FillEntityWithDataRow(DataRow fila)
        {
            AdjuntosGeneral adjunto = new AdjuntosGeneral();
            // The base fill runs first, so the assignments below overwrite any of these fields it
            // may have set.
            IAdjunto.FillEntityWithDataRow(adjunto, fila);
            // Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so id, entidad, tipoEntidad
            // and fecha must not be NULL, while ruta and titulo may be.
            adjunto.id = Convert.ToInt32(fila["id"]);
            adjunto.entidad = Convert.ToInt32(fila["entidad"]);
            adjunto.tipoEntidad = Convert.ToInt32(fila["tipoEntidad"]);
            adjunto.fecha = Convert.ToDateTime(fila["fecha"]);
            adjunto.ruta = FactoriaConexionSqlServer.getNullableString(fila["ruta"]);
            adjunto.titulo = FactoriaConexionSqlServer.getNullableString(fila["titulo"]);
            return adjunto;
        }
    }
}
