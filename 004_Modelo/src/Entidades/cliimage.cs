/*
 * Links an attached image to a client by extending the IAdjuntoActuacion base with icodcli,
 * principal and idsegodont. crearParametros adds them after the base parameters, and FromDataRow
 * reads them back after FillEntityWithDataRow has filled the shared columns.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    // Clase que contiene las imagenes asociadas a un cliente
    public class cliimage : IAdjuntoActuacion
    {
        public int icodcli { get; set; }
        public short? principal { get; set; }
        public int? idsegodont { get; set; }

        public override List<Parametro> crearParametros()
        {
            List<Parametro> parametros = base.crearParametros();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // A null principal is sent as 0, so this parameter never carries NULL. idsegodont, by
            // contrast, is passed through as a nullable value.
            parametros.Add(new Parametro(DbType.Int16, "principal", principal.HasValue ? principal.Value : 0));
            parametros.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));
            return parametros;
        }

        public static cliimage FromDataRow(DataRow fila)
        {
            cliimage imagen = new cliimage();
            FillEntityWithDataRow(imagen, fila);
            // icodcli is required: Convert.ToInt32 throws if the column holds DBNull, while
            // principal and idsegodont go through the nullable helpers below.
            imagen.icodcli = Convert.ToInt32(fila["icodcli"]);
            imagen.principal = FactoriaConexionSqlServer.getNullableShort(fila["principal"]);
            imagen.idsegodont = FactoriaConexionSqlServer.getNullableInt(fila["idsegodont"]);
            return imagen;
        }
    }
}
