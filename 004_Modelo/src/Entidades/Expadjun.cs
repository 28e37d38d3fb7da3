/*
 * Attachment record that derives from IAdjunto. Because its members are overridden and a static
 * helper is called on IAdjunto, IAdjunto is a class despite its name. The overridden fecha, ruta
 * and titulo properties forward to Fecha, Imagen and Descripcion, so generic attachment code and
 * row mapping share one storage. FromDataRow first lets IAdjunto fill its own part from the row.
 * It then reads this type's columns by name, using the factory's nullable getters for optional
 * columns.
 */
using System;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class Expadjun : IAdjunto
    {
        public const short idTabla = 1;

        public int INumExp { get; set; }
        public int IYear { get; set; }
        public DateTime Fecha { get; set; }
        public int Linea { get; set; }
        public string Imagen { get; set; }
        public string Descripcion { get; set; }
        public string ubicacion { get; set; }
        public int? origen { get; set; }
        public int? lineaorigen { get; set; }
        public DateTime? fechaorigen { get; set; }
        public int? yearfactor { get; set; }
        public int? numfacturaor { get; set; }
        public int? codsubusuor { get; set; }
        public string serieor { get; set; }
        public bool subidocli { get; set; }
        public bool? revisado { get; set; }
        public int? idfaseseg { get; set; }
        public int? idprevcobro { get; set; }

        /// <summary>
        /// This forwards to Fecha, so setting fecha or Fecha changes the same value.
        /// </summary>
        public override DateTime fecha
        {
            get
            {
                return Fecha;
            }
            set
            {
                Fecha = value;
            }
        }
        /// <summary>
        /// ruta reads and writes Imagen, so the image column holds the path used by generic
        /// attachment code.
        /// </summary>
        public override string ruta
        {
            get
            {
                return Imagen;
            }
            set
            {
                Imagen = value;
            }
        }
        /// <summary>
        /// titulo reads and writes Descripcion.
        /// </summary>
        public override string titulo
        {
            get
            {
                return Descripcion;
            }
            set
            {
                Descripcion = value;
            }
        }
        /// <summary>
        /// This always reports the Adjuntos directory kind and has no setter.
        /// </summary>
        public override Configuracion.ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento
        {
            get
            {
                return Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos;
            }
        }

        public static Expadjun FromDataRow(DataRow fila)
        {
            Expadjun adjunto = new Expadjun();

            // The base part is filled first, and the assignments below then set this type's
            // columns on the same object.
            IAdjunto.FillEntityWithDataRow(adjunto, fila);

            // These four columns are read with Convert. A DBNull value in any of them throws
            // InvalidCastException, and a missing column throws ArgumentException from the DataRow
            // indexer.
            adjunto.INumExp = Convert.ToInt32(fila["INumExp"]);
            adjunto.IYear = Convert.ToInt32(fila["IYear"]);
            adjunto.Fecha = Convert.ToDateTime(fila["Fecha"]);
            adjunto.Linea = Convert.ToInt32(fila["Linea"]);
            // The remaining columns go through the nullable getters, so a DBNull value leaves the
            // property null instead of throwing.
            adjunto.Imagen = FactoriaConexionSqlServer.getNullableString(fila["Imagen"]);
            adjunto.Descripcion = FactoriaConexionSqlServer.getNullableString(fila["Descripcion"]);
            adjunto.ubicacion = FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
            adjunto.origen = FactoriaConexionSqlServer.getNullableInt(fila["origen"]);
            adjunto.lineaorigen = FactoriaConexionSqlServer.getNullableInt(fila["lineaorigen"]);
            adjunto.fechaorigen = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaorigen"]);
            adjunto.yearfactor = FactoriaConexionSqlServer.getNullableInt(fila["yearfactor"]);
            adjunto.numfacturaor = FactoriaConexionSqlServer.getNullableInt(fila["numfacturaor"]);
            adjunto.codsubusuor = FactoriaConexionSqlServer.getNullableInt(fila["codsubusuor"]);
            adjunto.serieor = FactoriaConexionSqlServer.getNullableString(fila["serieor"]);
            // A null subidocli becomes false, because the property is not nullable.
            adjunto.subidocli = FactoriaConexionSqlServer.getNullableBool(fila["subidocli"]) ?? false;
            adjunto.revisado = FactoriaConexionSqlServer.getNullableBool(fila["revisado"]);
            adjunto.idfaseseg = FactoriaConexionSqlServer.getNullableInt(fila["idfaseseg"]);
            adjunto.idprevcobro = FactoriaConexionSqlServer.getNullableInt(fila["idprevcobro"]);

            return adjunto;
        }
    }
}
