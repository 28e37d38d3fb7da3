/*
 * Row entity whose overrides plug it into the IAdjunto base type. ruta and titulo are aliases for
 * Imagen and descripcion, so writing either name changes the same stored value. Its document
 * directory type is always Adjuntos, and TieneCamposTituloEnBD always answers false. FromDataRow
 * fills an instance from a query row and then passes the row to
 * propiedadesAdjun.FillEntityWithDataRow.
 */
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class podeadj : IAdjunto
    {
        public int inumpoder { get; set; }

        public int linea { get; set; }

        public string Imagen { get; set; }

        public string descripcion { get; set; }

        public string ubicacion { get; set; }

        public DateTime? fechaFtp { get; set; }

        public DateTime? subidoFtp { get; set; }

        public int? idcarpeta { get; set; }

        public override DateTime fecha { get; set; }

        public override string ruta
        {
            get => Imagen;
            set => Imagen = value;
        }

        public override string titulo
        {
            get => descripcion;
            set => descripcion = value;
        }

        public override bool TieneCamposTituloEnBD() => false;

        public override ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento { get => ObtenerConfiguracion.tipoDirectorio.Adjuntos; }

        /// <summary>
        /// inumpoder, fecha, idAdjun and linea go through Convert and throw InvalidCastException on
        /// DBNull. imagen and descripcion go through string.Concat, which turns DBNull into an
        /// empty string rather than null.
        /// </summary>
        public static podeadj FromDataRow(DataRow fila)
        {
            podeadj poder = new podeadj();

            poder.inumpoder = System.Convert.ToInt32(fila["inumpoder"]);
            poder.fecha = System.Convert.ToDateTime(fila["fecha"]);
            poder.idAdjun = System.Convert.ToInt32(fila["idAdjun"]);
            poder.linea = Convert.ToInt32(fila["linea"]);
            poder.Imagen = string.Concat(fila["imagen"]);
            poder.descripcion = string.Concat(fila["descripcion"]);
            poder.ubicacion = FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
            poder.fechaFTP = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaFTP"]);
            poder.subidoFTP = FactoriaConexionSqlServer.getNullableShort(fila["subidoFTP"]);
            poder.idcarpeta = FactoriaConexionSqlServer.getNullableInt(fila["idcarpeta"]);

            // Runs after this type's own columns are read, so any property it writes replaces the
            // value assigned above.
            propiedadesAdjun.FillEntityWithDataRow(poder, fila);

            return poder;
        }
    }
}
