/*
 * Links one icodcli to another through icodclitercero and has an id of its own; FromDataRow builds
 * one from a row.
 */
using System;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades
{
    public class cliterceros
    {
        public int id { get; set; }

        public int? icodcli { get; set; }

        public int? icodclitercero { get; set; }

        public static cliterceros FromDataRow(DataRow row)
        {
            // Only id uses Convert.ToInt32, which throws on DBNull; both links are read through
            // getNullableInt.
            cliterceros oCliTercero = new cliterceros
            {
                id = Convert.ToInt32(row["id"]),
                icodcli = FactoriaConexionSqlServer.getNullableInt(row["icodcli"]),
                icodclitercero = FactoriaConexionSqlServer.getNullableInt(row["icodclitercero"])
            };

            return oCliTercero;
        }

    }
}
