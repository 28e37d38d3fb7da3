/*
 * Extends the IAdjuntoActuacion base with inumexp, iyear, a bool principal and a nullable enviado
 * short. crearParametros pushes them after the base parameters, and FromDataRow reads them back
 * once FillEntityWithDataRow has filled the shared columns.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    // clase que mapea la tabla expimage en la base de datos
    public class expimage : IAdjuntoActuacion
    {
        public short? enviado { get; set; }
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public bool principal { get; set; }

        public override List<Parametro> crearParametros()
        {
            List<Parametro> parametros = base.crearParametros();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int16, "enviado", enviado));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // principal is a non-nullable bool sent as DbType.Boolean, so it always has a value;
            // an unset instance sends false.
            parametros.Add(new Parametro(DbType.Boolean, "principal", principal));
            return parametros;
        }

        public static expimage FromDataRow(DataRow fila)
        {
            expimage imagen = new expimage();
            FillEntityWithDataRow(imagen, fila);
            imagen.inumexp = Convert.ToInt32(fila["inumexp"]);
            imagen.iyear = Convert.ToInt32(fila["iyear"]);
            // Convert.ToBoolean turns 0 into false and any other number into true; a DBNull value
            // throws InvalidCastException, so principal must be present in every row.
            imagen.principal = Convert.ToBoolean(fila["principal"]);
            imagen.enviado = FactoriaConexionSqlServer.getNullableShort(fila["enviado"]);
            return imagen;
        }
    }
}
