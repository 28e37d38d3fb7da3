/*
 * Abstract attachment entity that keeps its path in imagen and its title in descripcion, and
 * always reports the AdjuntosHistorial directory type. crearParametros appends this class's eight
 * columns to the base parameter list for writing. FillEntityWithDataRow reads the base fields from
 * a DataRow and then reads the same columns back.
 */
using System;
using System.Collections.Generic;
using Modelo.Configuracion;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public abstract class IAdjuntoActuacion : IAdjunto
    {
        public string descripcion { get; set; }

        public DateTime dfechaactuacion { get; set; }

        public Nullable<short> enviar { get; set; }

        public string imagen { get; set; }

        public int linea { get; set; }

        public int lineaactu { get; set; }

        public string ubicacion { get; set; }

        public override DateTime fecha { get; set; }

        /// <summary>
        /// The inherited ruta has no storage of its own and reads and writes imagen, so both always
        /// hold one value; titulo does the same with descripcion.
        /// </summary>
        public override string ruta
        {
            get { return imagen; }
            set { this.imagen = value; }
        }

        public override string titulo
        {
            get { return descripcion; }
            set { descripcion = value; }
        }

        public override ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento
        {
            get { return Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial; }
        }

        /// <summary>
        /// Builds on the base list so the base parameters come first, then adds one parameter per
        /// column with a DbType that matches the property's type.
        /// </summary>
        public override List<Parametro> crearParametros()
        {
            List<Parametro> res = base.crearParametros();
            
            res.Add(new Parametro(DbType.String, "descripcion", this.descripcion));
            res.Add(new Parametro(DbType.DateTime, "dfechaactuacion", this.dfechaactuacion));
            res.Add(new Parametro(DbType.Int16, "enviar", this.enviar));
            res.Add(new Parametro(DbType.String, "imagen", this.imagen));
            res.Add(new Parametro(DbType.Int32, "linea", this.linea));
            res.Add(new Parametro(DbType.Int32, "lineaactu", this.lineaactu));
            res.Add(new Parametro(DbType.DateTime, "fecha", this.fecha));
            res.Add(new Parametro(DbType.String, "ubicacion", this.ubicacion));

            return res;
        }

        protected static void FillEntityWithDataRow(IAdjuntoActuacion entidad, DataRow fila)
        {
            IAdjunto.FillEntityWithDataRow(entidad, fila);

            entidad.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            // dfechaactuacion, linea, lineaactu and fecha are converted with no null handling, so
            // those columns must hold values; descripcion, enviar and imagen go through the
            // nullable helpers instead.
            entidad.dfechaactuacion = Convert.ToDateTime(fila["dfechaactuacion"]);
            entidad.enviar = FactoriaConexionSqlServer.getNullableShort(fila["enviar"]);
            entidad.imagen = FactoriaConexionSqlServer.getNullableString(fila["imagen"]);
            entidad.linea = Convert.ToInt32(fila["linea"]);
            entidad.lineaactu = Convert.ToInt32(fila["lineaactu"]);
            entidad.fecha = Convert.ToDateTime(fila["fecha"]);
            // Appending "" turns a DBNull into an empty string before Trim, so ubicacion is never
            // null after filling; " A1 " becomes "A1".
            entidad.ubicacion = (fila["ubicacion"] + "").Trim();
        }
    }
}
