/*
 * Holds one client obligation record and builds it from a System.Data.DataRow through the static
 * FromDataRow factory. Columns that must have a value are read with direct casts or Convert calls,
 * which throw when the cell holds DBNull. Optional columns go through the
 * FactoriaConexionSqlServer nullable helpers. The etapa value has a private setter, so outside
 * code can only get it by loading a row through the factory.
 */
using Modelo.Configuracion;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Interfaces;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios;
using System;
using System.Data;
using System.Data.Common;

namespace Modelo.Entidades
{
    public class clientesobligdetalles
    {
        public enum _Fields { id }

        public int id { get; set; }
        public int icodcli { get; set; }
        public int codobligacion { get; set; }
        public DateTime fecha { get; set; }
        public String obligacion { get; set; }
        public bool realizada { get; set; }
        public DateTime? fecharealizada { get; set; }
        public String tipo { get; set; }
        public String presentado { get; set; }
        public String pago { get; set; }
        public String modelo { get; set; }
        public String dni { get; set; }
        public DateTime? fechafinal { get; set; }
        public String codigo { get; set; }
        public double? resultado { get; set; }
        public DateTime? fecharecepcion { get; set; }
        public DateTime? fechapreparacion { get; set; }
        public DateTime? fechaautorizacion { get; set; }
        public DateTime? fechagestion { get; set; }
        public String campo1 { get; set; }
        public String campo2 { get; set; }
        public short? cobrada { get; set; }
        public int? codsubusu { get; set; }
        public String campo3 { get; set; }
        public String campo4 { get; set; }
        public String campo5 { get; set; }
        public String campo6 { get; set; }
        public string notas { get; set; }
        public String ModOblig { get; set; }
        public String etapa { get; private set; }

        /// <summary>
        /// Every column named below must exist in the row's table, or the DataRow indexer throws
        /// ArgumentException. FromDataRow never reads codobligacion or fechafinal, so they keep
        /// their defaults of 0 and null.
        /// </summary>
        public static clientesobligdetalles FromDataRow(System.Data.DataRow row)
        {

            clientesobligdetalles p = new clientesobligdetalles();
            // This is an unboxing cast, so the cell must hold a boxed int exactly. A DBNull or a
            // long value throws InvalidCastException.
            p.id = (int)row["id"];
            p.fecha = Convert.ToDateTime(row["fecha"]);
            // DBNull.ToString() returns an empty string. A null text column read this way
            // therefore becomes "" rather than null.
            p.modelo = row["modelo"].ToString();
            p.obligacion = row["obligacion"].ToString();
            p.dni = row["dni"].ToString();
            p.ModOblig = row["ModOblig"].ToString();
            p.fecharecepcion = FactoriaConexionSqlServer.getNullableDateTime(row["fecharecepcion"]);
            p.fechapreparacion = FactoriaConexionSqlServer.getNullableDateTime(row["fechapreparacion"]);
            p.presentado = row["presentado"].ToString();
            p.pago = row["pago"].ToString();
            p.fecharealizada = FactoriaConexionSqlServer.getNullableDateTime(row["fecharealizada"]);
            p.fechaautorizacion = FactoriaConexionSqlServer.getNullableDateTime(row["fechaautorizacion"]);


            p.fechagestion = FactoriaConexionSqlServer.getNullableDateTime(row["fechagestion"]);


            p.codigo = row["codigo"].ToString();
            p.tipo = row["tipo"].ToString();
            p.campo1 = FactoriaConexionSqlServer.getNullableString(row["campo1"]);
            p.campo2 = FactoriaConexionSqlServer.getNullableString(row["campo2"]);
            // Convert.ToBoolean accepts a bool, a number or the text "True"/"False". A number
            // gives true when it is nonzero, so 1 becomes true and 0 becomes false. A DBNull cell
            // throws.
            p.realizada = Convert.ToBoolean(row["realizada"]);

            p.cobrada = FactoriaConexionSqlServer.getNullableShort(row["cobrada"]);
            p.resultado = FactoriaConexionSqlServer.getNullableDouble(row["resultado"]);
            p.campo3 = FactoriaConexionSqlServer.getNullableString(row["campo3"]);
            p.campo4 = FactoriaConexionSqlServer.getNullableString(row["campo4"]);
            p.campo5 = FactoriaConexionSqlServer.getNullableString(row["campo5"]);
            p.campo6 = FactoriaConexionSqlServer.getNullableString(row["campo6"]);
            p.codsubusu = FactoriaConexionSqlServer.getNullableInt(row["codsubusu"]);
            // This is the same exact-int unboxing as id, so a null or non-int icodcli fails the
            // whole load.
            p.icodcli = (int)row["icodcli"];
            p.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            p.etapa = FactoriaConexionSqlServer.getNullableString(row["etapa"]);
            return p;
        }
    }
}
