/*
 * Holds one BienesEmbargos record, keyed by id and tied to a parent through idBien, and converts
 * it between a DataRow and a list of Parametro objects. CrearParametrosBienesembargos writes out
 * the eight properties under the same names that GetFromDataRow reads them from, so a column
 * change must be made in both methods. Only id and idBien are required ints. The embargado flag,
 * the four dates and letra can all be left unset.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class BienesEmbargos
    {
        public int id { get; set; }
        public int idBien { get; set; }
        /// <summary>
        /// null means the flag was never set, which is a different state from false.
        /// </summary>
        public bool? embargado { get; set; }
        public DateTime? fecha { get; set; }
        public DateTime? fechaAnotacion { get; set; }
        public DateTime? fechaCaducidad { get; set; }
        public DateTime? fechaPeticion { get; set; }
        public string letra { get; set; }
        
        /// <summary>
        /// The list follows declaration order: id, idBien, embargado, fecha, fechaAnotacion,
        /// fechaCaducidad, fechaPeticion, letra. Unset nullable values are boxed to null
        /// references, and a new list is built on every call.
        /// </summary>
        public System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> CrearParametrosBienesembargos()
        {
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> l = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();

            Modelo.DAOs.Factorias.Parametro p1 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "id", this.id);
            l.Add(p1);

            Modelo.DAOs.Factorias.Parametro p2 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "idBien", this.idBien);
            l.Add(p2);

            Modelo.DAOs.Factorias.Parametro p3 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Boolean, "embargado", this.embargado);
            l.Add(p3);

            Modelo.DAOs.Factorias.Parametro p4 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.DateTime, "fecha", this.fecha);
            l.Add(p4);

            Modelo.DAOs.Factorias.Parametro p5 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.DateTime, "fechaAnotacion", this.fechaAnotacion);
            l.Add(p5);

            Modelo.DAOs.Factorias.Parametro p6 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.DateTime, "fechaCaducidad", this.fechaCaducidad);
            l.Add(p6);
            
            Modelo.DAOs.Factorias.Parametro p7 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.DateTime, "fechaPeticion", this.fechaPeticion);
            l.Add(p7);

            Modelo.DAOs.Factorias.Parametro p8 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "letra", this.letra);
            l.Add(p8);
            
            return l;
        }
        

        /// <summary>
        /// A column missing from the row makes the indexer throw ArgumentException. A DBNull in id
        /// or idBien makes Convert.ToInt32 throw InvalidCastException. The other six columns go
        /// through getNullableBool, getNullableDateTime or getNullableString.
        /// </summary>
        public static Entidades.BienesEmbargos GetFromDataRow(DataRow fila)
        {
            return new Modelo.Entidades.BienesEmbargos()
            {
                id = System.Convert.ToInt32(fila["id"]),
                idBien = System.Convert.ToInt32(fila["idBien"]),
                embargado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableBool(fila["embargado"]),
                fecha = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]),
                fechaAnotacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAnotacion"]),
                fechaCaducidad = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaCaducidad"]),
                fechaPeticion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaPeticion"]),
                letra = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["letra"])
            };
        }
    }
}
