/*
 * Reads and writes the default accounting accounts of one fiscal year. They are kept in a
 * single-row table whose name begins with the year number, inside the company database that
 * getConexionEmpresa resolves. Find maps the first row into a cueconta through
 * getCuecontaFromDataRow. Update writes all fifteen columns from a cueconta, one parameter each,
 * built by crearParametrosCueconta. Neither method creates the table or its row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.CuentasContablesDao
{
    /// <summary>
    /// Cuentas contables por defecto de un ejercicio (tabla [ejercicio]cueconta de la empresa, de una sola fila).
    /// </summary>
    public class ConfigCuentasContablesDaoSqlServer
    {
        private List<Parametro> crearParametrosCueconta(cueconta cueconta)
        {
            List<Parametro> parametros = new List<Parametro>();
            // Null properties are passed as DBNull.Value, so the column is set to SQL NULL.
            parametros.Add(new Parametro(DbType.String, "irpf", (object)cueconta.irpf ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "iva", (object)cueconta.iva ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "provsupl", (object)cueconta.provsupl ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "derechos", (object)cueconta.derechos ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "contprsu", (object)cueconta.contprsu ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "contvar1", (object)cueconta.contvar1 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "contvar2", (object)cueconta.contvar2 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "contfact", (object)cueconta.contfact ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "Articulos", (object)cueconta.Articulos ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "Impagados", (object)cueconta.Impagados ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "frgasto", (object)cueconta.frgasto ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "frarticulo", (object)cueconta.frarticulo ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "friva", (object)cueconta.friva ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "frproveedor", (object)cueconta.frproveedor ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "frpago", (object)cueconta.frpago ?? DBNull.Value));
            return parametros;
        }

        private cueconta getCuecontaFromDataRow(DataRow fila)
        {
            cueconta cueconta = new cueconta();
            // Every column is read through getNullableString, the reading side of the DBNull
            // mapping used when writing.
            cueconta.irpf = FactoriaConexionSqlServer.getNullableString(fila["irpf"]);
            cueconta.iva = FactoriaConexionSqlServer.getNullableString(fila["iva"]);
            cueconta.provsupl = FactoriaConexionSqlServer.getNullableString(fila["provsupl"]);
            cueconta.derechos = FactoriaConexionSqlServer.getNullableString(fila["derechos"]);
            cueconta.contprsu = FactoriaConexionSqlServer.getNullableString(fila["contprsu"]);
            cueconta.contvar1 = FactoriaConexionSqlServer.getNullableString(fila["contvar1"]);
            cueconta.contvar2 = FactoriaConexionSqlServer.getNullableString(fila["contvar2"]);
            cueconta.contfact = FactoriaConexionSqlServer.getNullableString(fila["contfact"]);
            cueconta.Articulos = FactoriaConexionSqlServer.getNullableString(fila["Articulos"]);
            cueconta.Impagados = FactoriaConexionSqlServer.getNullableString(fila["Impagados"]);
            cueconta.frgasto = FactoriaConexionSqlServer.getNullableString(fila["frgasto"]);
            cueconta.frarticulo = FactoriaConexionSqlServer.getNullableString(fila["frarticulo"]);
            cueconta.friva = FactoriaConexionSqlServer.getNullableString(fila["friva"]);
            cueconta.frproveedor = FactoriaConexionSqlServer.getNullableString(fila["frproveedor"]);
            cueconta.frpago = FactoriaConexionSqlServer.getNullableString(fila["frpago"]);
            return cueconta;
        }

        /// <summary>
        /// La configuración de cuentas del ejercicio, o null si la tabla no tiene ninguna fila.
        /// </summary>
        public cueconta Find(string instancia, int numEmpresa, int ejercicio)
        {
            // The table name is built from ejercicio, an int, so ejercicio 5 reads [5cueconta].
            // Only the first row is used.
            string sql = string.Format("SELECT * FROM [{0}cueconta]", ejercicio);
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
            if (tabla.Rows.Count > 0)
                return getCuecontaFromDataRow(tabla.Rows[0]);
            return null;
        }

        public void Update(string instancia, int numEmpresa, int ejercicio, cueconta configuracion)
        {
            // The UPDATE has no WHERE clause, so it writes every row of the year's table, which
            // holds one. On an empty table nothing is written and no error is raised here.
            string sql = string.Format("UPDATE [{0}cueconta] SET irpf = @irpf, iva = @iva, provsupl = @provsupl, derechos = @derechos, contprsu = @contprsu, contvar1 = @contvar1, contvar2 = @contvar2, contfact = @contfact, Articulos = @Articulos, Impagados = @Impagados, frgasto = @frgasto, frarticulo = @frarticulo, friva = @friva, frproveedor = @frproveedor, frpago = @frpago", ejercicio);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosCueconta(configuracion));
        }
    }
}
