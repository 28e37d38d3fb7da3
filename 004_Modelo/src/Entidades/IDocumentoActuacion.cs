/*
 * Represents a document attached to an actuation, extending IAdjunto with the actuation's date and
 * line and the document's own date and line. The inherited fecha and ruta properties are mapped
 * onto fechadcto and nombrecarta, so writing through the base type changes the same stored value.
 * The directory kind is fixed to document history. crearParametros and FillEntityWithDataRow each
 * run the IAdjunto version first and then add or read this class's own columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class IDocumentoActuacion: IAdjunto
    {
        public DateTime fechaactuacion{ get; set; }
        public int linea{ get; set; }
        public DateTime fechadcto{ get; set; }
        public int lineadcto{ get; set; }
        public Int16? enviar { get; set; }
        public string nombrecarta{ get; set; }

        #region properties por herencia.
        /// <summary>
        /// fecha and fechadcto are one value under two names; for example, setting fecha to D makes
        /// fechadcto read D as well.
        /// </summary>
        public override DateTime fecha
        {
            get { return fechadcto; }
            set { this.fechadcto = value; }
        }

        /// <summary>
        /// ruta and nombrecarta share storage in the same way, so code that works with IAdjunto
        /// paths reads and writes the letter name.
        /// </summary>
        public override string ruta
        {
            get { return nombrecarta; }
            set { this.nombrecarta = value; }
        }
        public override string titulo { get; set; }
        /// <summary>
        /// Has no setter, so every instance reports DocumentosHistorial regardless of its data.
        /// </summary>
        public override ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento
        {
            get { return ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial; }
        }
        #endregion

        public override List<Parametro> crearParametros()
        {
            // The base list comes first, and this class's seven parameters are appended after it.
            var parametros = base.crearParametros();
            parametros.Add(new Parametro(DbType.DateTime, "fechaactuacion", fechaactuacion));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "lineadcto", lineadcto));
            parametros.Add(new Parametro(DbType.DateTime, "fechadcto", fechadcto));
            parametros.Add(new Parametro(DbType.Int16, "enviar", enviar));
            parametros.Add(new Parametro(DbType.String, "nombrecarta", nombrecarta));
            parametros.Add(new Parametro(DbType.String, "titulo", titulo));
            return parametros;
        }
        /// <summary>
        /// fechaactuacion, linea, lineadcto and fechadcto use Convert, so a DBNull in any of them
        /// throws. enviar, nombrecarta and titulo go through the nullable helpers.
        /// </summary>
        protected static void FillEntityWithDataRow(IDocumentoActuacion entidad, DataRow fila)
        {
            IAdjunto.FillEntityWithDataRow(entidad, fila);
            entidad.fechaactuacion = Convert.ToDateTime(fila["fechaactuacion"]);
            entidad.linea = Convert.ToInt32(fila["linea"]);
            entidad.lineadcto = Convert.ToInt32(fila["lineadcto"]);
            entidad.fechadcto = Convert.ToDateTime(fila["fechadcto"]);

            entidad.enviar = FactoriaConexionSqlServer.getNullableShort(fila["enviar"]);
            entidad.nombrecarta = FactoriaConexionSqlServer.getNullableString(fila["nombrecarta"]);
            entidad.titulo = FactoriaConexionSqlServer.getNullableString(fila["titulo"]);
        }
    }
}
