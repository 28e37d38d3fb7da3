/*
 * Links a document record to the inumexp and iyear pair and adds an optional enviado short.
 * crearParametros appends those three after the base parameters, and FromDataRow fills the base
 * columns before reading them.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    /// <summary>
    /// inumexp and iyear are required ints, so FromDataRow throws on a DBNull in either column,
    /// while enviado may be null.
    /// </summary>
    public class expedcto : IDocumentoActuacion
    {
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public short? enviado { get; set; }

        public override List<Parametro> crearParametros()
        {
            List<Parametro> parametros = base.crearParametros();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int16, "enviado", enviado));
            
            return parametros;
        }

        public static expedcto FromDataRow(DataRow fila)
        {
            expedcto refilaexpedcto = new expedcto();
            FillEntityWithDataRow(refilaexpedcto, fila);
            refilaexpedcto.inumexp = Convert.ToInt32(fila["inumexp"]);
            refilaexpedcto.iyear = Convert.ToInt32(fila["iyear"]);
            refilaexpedcto.enviado = FactoriaConexionSqlServer.getNullableShort(fila["enviado"]);
            return refilaexpedcto;
        }
    }
}
