/*
 * Holds one BienesCargas record, keyed by id and tied to a parent through idBien, and converts it
 * in both directions. GetFromDataRow builds an instance from a DataRow, and
 * CrearParametrosBienescargas turns an instance into a list of Parametro objects. Both methods use
 * the same thirteen name strings for columns and parameters, so renaming a column means editing
 * both methods together. id, idBien and tipoCarga are read with System.Convert. Every other column
 * goes through a FactoriaConexionSqlServer helper that matches the property's type.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class BienesCargas
    {
        public int id { get; set; }
        public int idBien { get; set; }
        public string tipoCarga { get; set; }
        public string acreedor { get; set; }
        /// <summary>
        /// A null importe is a different state from 0, and it stays null through both conversions.
        /// </summary>
        public Decimal? importe { get; set; }
        public string descripcion { get; set; }
        public string letra { get; set; }
        public DateTime? fecha { get; set; }
        public string nombreJuzgado { get; set; }
        public string autos { get; set; }
        /// <summary>
        /// Three states are possible: true, false, or unset (null).
        /// </summary>
        public bool? cancelada { get; set; }
        public DateTime? fechaCancelada { get; set; }
        public string motivos { get; set; }

        /// <summary>
        /// Looks up every column by name, so a row that lacks any of the thirteen columns makes the
        /// DataRow indexer throw. If id or idBien holds DBNull, Convert.ToInt32 throws
        /// InvalidCastException. Convert.ToString turns a DBNull tipoCarga into an empty string
        /// instead of null.
        /// </summary>
        public static Entidades.BienesCargas GetFromDataRow(DataRow fila)
        {
            return new Modelo.Entidades.BienesCargas()
            {
                id = System.Convert.ToInt32(fila["id"]),
                idBien = System.Convert.ToInt32(fila["idBien"]),
                tipoCarga = System.Convert.ToString(fila["tipoCarga"]),
                acreedor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["acreedor"]),
                importe = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["importe"]),
                descripcion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["descripcion"]),
                letra = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["letra"]),
                fecha = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]),
                nombreJuzgado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["nombreJuzgado"]),
                autos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["autos"]),
                cancelada = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableBool(fila["cancelada"]),
                fechaCancelada = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaCancelada"]),
                motivos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["motivos"])
            };
        }
        /// <summary>
        /// Builds one Parametro for each property, in declaration order. Each one gets the DbType,
        /// the same name that GetFromDataRow reads, and the current value. Boxing an unset Nullable
        /// produces a null reference, so empty importe, fecha, cancelada or fechaCancelada values
        /// are passed as null objects. A new list is created on every call.
        /// </summary>
        public System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> CrearParametrosBienescargas()
        {
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> l = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();

            // id is always included, and on an instance that was never loaded it is still the int
            // default of 0.
            Modelo.DAOs.Factorias.Parametro p1 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "id", this.id);
            l.Add(p1);

            Modelo.DAOs.Factorias.Parametro p2 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "idBien", this.idBien);
            l.Add(p2);

            Modelo.DAOs.Factorias.Parametro p3 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "tipoCarga", this.tipoCarga);
            l.Add(p3);

            Modelo.DAOs.Factorias.Parametro p4 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "acreedor", this.acreedor);
            l.Add(p4);

            Modelo.DAOs.Factorias.Parametro p5 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Decimal, "importe", this.importe);
            l.Add(p5);

            Modelo.DAOs.Factorias.Parametro p6 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "descripcion", this.descripcion);
            l.Add(p6);
            
            Modelo.DAOs.Factorias.Parametro p7 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "letra", this.letra);
            l.Add(p7);

            Modelo.DAOs.Factorias.Parametro p8 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.DateTime, "fecha", this.fecha);
            l.Add(p8);

            Modelo.DAOs.Factorias.Parametro p9 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "nombreJuzgado", this.nombreJuzgado);
            l.Add(p9);

            Modelo.DAOs.Factorias.Parametro p10 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "autos", this.autos);
            l.Add(p10);

            Modelo.DAOs.Factorias.Parametro p11 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Boolean, "cancelada", this.cancelada);
            l.Add(p11);

            Modelo.DAOs.Factorias.Parametro p12 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.DateTime, "fechaCancelada", this.fechaCancelada);
            l.Add(p12);

            Modelo.DAOs.Factorias.Parametro p13 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "motivos", this.motivos);
            l.Add(p13);
            
            return l;
        }
    }
}
