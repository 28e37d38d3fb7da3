/*
 * Reads and writes the clivencimientos rows of a company database, together with the rows tied to
 * them: insured-party links, bank links and attachments (cliVenAdj), plus the vencimientos and
 * vencimientosdetalles tables. Most methods take instancia and numEmpresa, resolve a connection
 * string through ObtenerConfiguracion on each call, build SQL text with named Parametro values,
 * and pass both to FactoriaConexionSqlServer to run. Entities go out through the crearParametros*
 * builders and come back through the *DataRow mappers, so the column names in those pairs and in
 * the SQL strings must stay in step. Inserts return the new identity through an output parameter
 * that SCOPE_IDENTITY() fills in the same batch. The class keeps no per-instance state, so its
 * methods can be called in any order.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Instrumentation;
using System.Text.RegularExpressions;
using Modelo.Utilidades;
using Modelo.Servicios.ServicioPropiedadesAdjun;
using Modelo.Logs;
using Modelo.DAOs.AdjuntosClientesDao;

namespace Modelo.DAOs.VencimientosDao
{
    /// <summary>
    /// The only member shared between calls is the static regex. Instances are interchangeable, and
    /// the target database is chosen on every call from the instancia and numEmpresa arguments.
    /// </summary>
    public class VencimientosDaoSqlServer
    {
        /// <summary>
        /// Accepts a column reference that starts with a letter or underscore, followed by letters,
        /// digits, underscores, dots or square brackets. For example, "estado" and "dbo.[estado]"
        /// match. "[estado]" (leading bracket), "fecha vencimiento" (space) and any text holding
        /// quotes, semicolons, operators or parentheses do not. Only names that pass this pattern
        /// are joined into the WHERE clauses built below.
        /// </summary>
        private static readonly Regex patronCampo = new Regex(@"^[A-Za-z_][A-Za-z0-9_\.\[\]]*$");

        /// <summary>
        /// Comprueba que el nombre de campo es un identificador válido antes de usarlo en la consulta
        /// </summary>
        private static string validarCampo(string campo)
        {
            // A null name, or one that fails the pattern, throws ArgumentException before any SQL
            // is built, so a bad column name shows up in the caller as an argument error and not
            // as a database error. The pattern needs at least one character, so an empty name is
            // rejected as well.
            if (campo == null || !patronCampo.IsMatch(campo))
                throw new ArgumentException("Campo no válido: " + campo);
            // The name is returned unchanged so that the call can sit inline in the string
            // concatenation that builds each query.
            return campo;
        }

        /// <summary>
        /// Crea una lista de parámetros con la vencimiento dada
        /// </summary>
        /// <param name="vencimiento"></param>
        /// <returns></returns>
        public List<Parametro> crearParametrosVencimiento(clivencimientos vencimiento)
        {
            // Builds one Parametro per column of clivencimientos, 101 in all. The names carry no
            // "@" and must equal the placeholders used in crearVencimiento and
            // actualizarVencimiento. A placeholder without a matching entry here makes the
            // statement fail when it runs.
            List<Parametro> parametros = new List<Parametro>();

            // id must stay the first entry. crearVencimiento removes index 0 so that @id is left
            // free for its output parameter. If another parameter were moved to the front, that
            // column's value would be dropped instead, and the batch would receive two parameters
            // named id.
            parametros.Add(new Parametro(DbType.Int32, "id", vencimiento.id));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", vencimiento.icodcli));
            // The DbType chosen for each value must fit the getter that CliVencimientoDeDataRow
            // uses for the same column. Here that is DateTime, read back through
            // getNullableDateTime.
            parametros.Add(new Parametro(DbType.DateTime, "fechavencimiento", vencimiento.fechavencimiento));
            parametros.Add(new Parametro(DbType.String, "tipo", vencimiento.tipo));
            parametros.Add(new Parametro(DbType.String, "grupo", vencimiento.grupo));
            parametros.Add(new Parametro(DbType.String, "descripcion", vencimiento.descripcion));
            // realizado is sent as Int16 and read back with getNullableShort. Change this DbType
            // and that getter together if the column type changes.
            parametros.Add(new Parametro(DbType.Int16, "realizado", vencimiento.realizado));
            parametros.Add(new Parametro(DbType.DateTime, "fechacontrato", vencimiento.fechacontrato));
            // importe, impuesto and prima are sent as Double and read with getNullableDouble.
            // consorcio, a few lines below, is the only Decimal and is read with
            // getNullableDecimal.
            parametros.Add(new Parametro(DbType.Double, "importe", vencimiento.importe));
            parametros.Add(new Parametro(DbType.Double, "impuesto", vencimiento.impuesto));
            parametros.Add(new Parametro(DbType.String, "estado", vencimiento.estado));
            parametros.Add(new Parametro(DbType.DateTime, "fechacontacto", vencimiento.fechacontacto));
            parametros.Add(new Parametro(DbType.Double, "prima", vencimiento.prima));
            parametros.Add(new Parametro(DbType.Decimal, "consorcio", vencimiento.consorcio));
            parametros.Add(new Parametro(DbType.String, "company", vencimiento.company));
            parametros.Add(new Parametro(DbType.String, "agente", vencimiento.agente));
            parametros.Add(new Parametro(DbType.String, "formapago", vencimiento.formapago));
            parametros.Add(new Parametro(DbType.String, "duracion", vencimiento.duracion));
            parametros.Add(new Parametro(DbType.String, "notas", vencimiento.notas));
            parametros.Add(new Parametro(DbType.String, "campo1", vencimiento.campo1));
            parametros.Add(new Parametro(DbType.String, "campo2", vencimiento.campo2));
            parametros.Add(new Parametro(DbType.String, "campo3", vencimiento.campo3));
            parametros.Add(new Parametro(DbType.String, "campo4", vencimiento.campo4));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha1", vencimiento.campofecha1));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha2", vencimiento.campofecha2));
            parametros.Add(new Parametro(DbType.String, "poliza", vencimiento.poliza));
            // codsubusu is the value that obtenerVencimientosCliente joins against
            // subusu.icodsubusu to fetch the nombre column.
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", vencimiento.codsubusu));
            parametros.Add(new Parametro(DbType.String, "numpoliza", vencimiento.numpoliza));
            parametros.Add(new Parametro(DbType.String, "tipopoliza", vencimiento.tipopoliza));
            parametros.Add(new Parametro(DbType.String, "situacionpoliza", vencimiento.situacionpoliza));
            parametros.Add(new Parametro(DbType.DateTime, "fechaefecto", vencimiento.fechaefecto));
            parametros.Add(new Parametro(DbType.DateTime, "fechaanulacion", vencimiento.fechaanulacion));
            parametros.Add(new Parametro(DbType.String, "motivoanulacion", vencimiento.motivoanulacion));
            parametros.Add(new Parametro(DbType.String, "numanulacion", vencimiento.numanulacion));
            parametros.Add(new Parametro(DbType.String, "asegurado", vencimiento.asegurado));
            parametros.Add(new Parametro(DbType.String, "tomador", vencimiento.tomador));
            parametros.Add(new Parametro(DbType.String, "niftomador", vencimiento.niftomador));
            parametros.Add(new Parametro(DbType.String, "propietario", vencimiento.propietario));
            parametros.Add(new Parametro(DbType.String, "conductor", vencimiento.conductor));
            parametros.Add(new Parametro(DbType.String, "sdireccion", vencimiento.sdireccion));
            parametros.Add(new Parametro(DbType.Int32, "idramopredef", vencimiento.idramopredef));

            // Thirty campoNinf columns follow, then thirty campoNgar columns. Both blocks are
            // listed by hand in the same 1-to-30 order in the INSERT, the UPDATE, the four full
            // SELECT strings and the row mapper. Adding a column to either block means editing all
            // of those places.
            parametros.Add(new Parametro(DbType.String, "campo1inf", vencimiento.campo1inf));
            parametros.Add(new Parametro(DbType.String, "campo2inf", vencimiento.campo2inf));
            parametros.Add(new Parametro(DbType.String, "campo3inf", vencimiento.campo3inf));
            parametros.Add(new Parametro(DbType.String, "campo4inf", vencimiento.campo4inf));
            parametros.Add(new Parametro(DbType.String, "campo5inf", vencimiento.campo5inf));
            parametros.Add(new Parametro(DbType.String, "campo6inf", vencimiento.campo6inf));
            parametros.Add(new Parametro(DbType.String, "campo7inf", vencimiento.campo7inf));
            parametros.Add(new Parametro(DbType.String, "campo8inf", vencimiento.campo8inf));
            parametros.Add(new Parametro(DbType.String, "campo9inf", vencimiento.campo9inf));
            parametros.Add(new Parametro(DbType.String, "campo10inf", vencimiento.campo10inf));
            parametros.Add(new Parametro(DbType.String, "campo11inf", vencimiento.campo11inf));
            parametros.Add(new Parametro(DbType.String, "campo12inf", vencimiento.campo12inf));
            parametros.Add(new Parametro(DbType.String, "campo13inf", vencimiento.campo13inf));
            parametros.Add(new Parametro(DbType.String, "campo14inf", vencimiento.campo14inf));
            parametros.Add(new Parametro(DbType.String, "campo15inf", vencimiento.campo15inf));
            parametros.Add(new Parametro(DbType.String, "campo16inf", vencimiento.campo16inf));
            parametros.Add(new Parametro(DbType.String, "campo17inf", vencimiento.campo17inf));
            parametros.Add(new Parametro(DbType.String, "campo18inf", vencimiento.campo18inf));
            parametros.Add(new Parametro(DbType.String, "campo19inf", vencimiento.campo19inf));
            parametros.Add(new Parametro(DbType.String, "campo20inf", vencimiento.campo20inf));
            parametros.Add(new Parametro(DbType.String, "campo21inf", vencimiento.campo21inf));
            parametros.Add(new Parametro(DbType.String, "campo22inf", vencimiento.campo22inf));
            parametros.Add(new Parametro(DbType.String, "campo23inf", vencimiento.campo23inf));
            parametros.Add(new Parametro(DbType.String, "campo24inf", vencimiento.campo24inf));
            parametros.Add(new Parametro(DbType.String, "campo25inf", vencimiento.campo25inf));
            parametros.Add(new Parametro(DbType.String, "campo26inf", vencimiento.campo26inf));
            parametros.Add(new Parametro(DbType.String, "campo27inf", vencimiento.campo27inf));
            parametros.Add(new Parametro(DbType.String, "campo28inf", vencimiento.campo28inf));
            parametros.Add(new Parametro(DbType.String, "campo29inf", vencimiento.campo29inf));
            parametros.Add(new Parametro(DbType.String, "campo30inf", vencimiento.campo30inf));

            // The gar block mirrors the inf block entry for entry. A name that appears here but
            // not in the mapper is only noticed when a row is read or written.
            parametros.Add(new Parametro(DbType.String, "campo1gar", vencimiento.campo1gar));
            parametros.Add(new Parametro(DbType.String, "campo2gar", vencimiento.campo2gar));
            parametros.Add(new Parametro(DbType.String, "campo3gar", vencimiento.campo3gar));
            parametros.Add(new Parametro(DbType.String, "campo4gar", vencimiento.campo4gar));
            parametros.Add(new Parametro(DbType.String, "campo5gar", vencimiento.campo5gar));
            parametros.Add(new Parametro(DbType.String, "campo6gar", vencimiento.campo6gar));
            parametros.Add(new Parametro(DbType.String, "campo7gar", vencimiento.campo7gar));
            parametros.Add(new Parametro(DbType.String, "campo8gar", vencimiento.campo8gar));
            parametros.Add(new Parametro(DbType.String, "campo9gar", vencimiento.campo9gar));
            parametros.Add(new Parametro(DbType.String, "campo10gar", vencimiento.campo10gar));
            parametros.Add(new Parametro(DbType.String, "campo11gar", vencimiento.campo11gar));
            parametros.Add(new Parametro(DbType.String, "campo12gar", vencimiento.campo12gar));
            parametros.Add(new Parametro(DbType.String, "campo13gar", vencimiento.campo13gar));
            parametros.Add(new Parametro(DbType.String, "campo14gar", vencimiento.campo14gar));
            parametros.Add(new Parametro(DbType.String, "campo15gar", vencimiento.campo15gar));
            parametros.Add(new Parametro(DbType.String, "campo16gar", vencimiento.campo16gar));
            parametros.Add(new Parametro(DbType.String, "campo17gar", vencimiento.campo17gar));
            parametros.Add(new Parametro(DbType.String, "campo18gar", vencimiento.campo18gar));
            parametros.Add(new Parametro(DbType.String, "campo19gar", vencimiento.campo19gar));
            parametros.Add(new Parametro(DbType.String, "campo20gar", vencimiento.campo20gar));
            parametros.Add(new Parametro(DbType.String, "campo21gar", vencimiento.campo21gar));
            parametros.Add(new Parametro(DbType.String, "campo22gar", vencimiento.campo22gar));
            parametros.Add(new Parametro(DbType.String, "campo23gar", vencimiento.campo23gar));
            parametros.Add(new Parametro(DbType.String, "campo24gar", vencimiento.campo24gar));
            parametros.Add(new Parametro(DbType.String, "campo25gar", vencimiento.campo25gar));
            parametros.Add(new Parametro(DbType.String, "campo26gar", vencimiento.campo26gar));
            parametros.Add(new Parametro(DbType.String, "campo27gar", vencimiento.campo27gar));
            parametros.Add(new Parametro(DbType.String, "campo28gar", vencimiento.campo28gar));
            parametros.Add(new Parametro(DbType.String, "campo29gar", vencimiento.campo29gar));
            parametros.Add(new Parametro(DbType.String, "campo30gar", vencimiento.campo30gar));

            // A new list is built on every call, so crearVencimiento can remove entries from its
            // copy without affecting any other caller.
            return parametros;
        }

        /// <summary>
        /// Devuelve la clivencimientos formado a partir de un data row
        /// </summary>
        public clivencimientos CliVencimientoDeDataRow(DataRow fila)
        {
            // Maps one row onto a new clivencimientos. Every column named below must exist in the
            // row's table, or the DataRow indexer throws. The four full SELECTs in this class and
            // the SELECT * queries supply them. Rows from obtenerVencimientosCliente lack
            // idramopredef and the inf/gar columns, so they cannot be passed here.
            clivencimientos vencimiento = new clivencimientos();
            // id is read with Convert.ToInt32, so it is treated as required: a NULL id throws
            // instead of becoming null.
            vencimiento.id = Convert.ToInt32(fila["id"]);
            // icodcli, codsubusu and idramopredef go through getNullableInt, so unlike id they
            // accept NULL in the database.
            vencimiento.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            vencimiento.fechavencimiento = FactoriaConexionSqlServer.getNullableDateTime(fila["fechavencimiento"]);
            // The first text columns (tipo to campo4, and poliza) use ToString(). A database NULL
            // arrives as DBNull, and DBNull.ToString() gives an empty string, so these properties
            // never come back null. From numpoliza onward, text goes through getNullableString
            // instead, so the two groups need not agree on how a missing value looks.
            vencimiento.tipo = fila["tipo"].ToString();
            vencimiento.grupo = fila["grupo"].ToString();
            vencimiento.descripcion = fila["descripcion"].ToString();
            vencimiento.realizado = FactoriaConexionSqlServer.getNullableShort(fila["realizado"]);
            vencimiento.fechacontrato = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacontrato"]);
            vencimiento.importe = FactoriaConexionSqlServer.getNullableDouble(fila["importe"]);
            vencimiento.impuesto = FactoriaConexionSqlServer.getNullableDouble(fila["impuesto"]);
            vencimiento.estado = fila["estado"].ToString();
            vencimiento.fechacontacto = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacontacto"]);
            vencimiento.prima = FactoriaConexionSqlServer.getNullableDouble(fila["prima"]);
            // consorcio is the only column read as decimal, matching the DbType.Decimal used for
            // it in crearParametrosVencimiento.
            vencimiento.consorcio = FactoriaConexionSqlServer.getNullableDecimal(fila["consorcio"]);
            vencimiento.company = fila["company"].ToString();
            vencimiento.agente = fila["agente"].ToString();
            vencimiento.formapago = fila["formapago"].ToString();
            vencimiento.duracion = fila["duracion"].ToString();
            vencimiento.notas = fila["notas"].ToString();
            vencimiento.campo1 = fila["campo1"].ToString();
            vencimiento.campo2 = fila["campo2"].ToString();
            vencimiento.campo3 = fila["campo3"].ToString();
            vencimiento.campo4 = fila["campo4"].ToString();
            vencimiento.campofecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha1"]);
            vencimiento.campofecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha2"]);
            vencimiento.poliza = fila["poliza"].ToString();
            vencimiento.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            vencimiento.numpoliza = FactoriaConexionSqlServer.getNullableString(fila["numpoliza"]);
            vencimiento.tipopoliza = FactoriaConexionSqlServer.getNullableString(fila["tipopoliza"]);
            vencimiento.situacionpoliza = FactoriaConexionSqlServer.getNullableString(fila["situacionpoliza"]);
            vencimiento.fechaefecto = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaefecto"]);
            vencimiento.fechaanulacion = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaanulacion"]);
            vencimiento.motivoanulacion = FactoriaConexionSqlServer.getNullableString(fila["motivoanulacion"]);
            vencimiento.numanulacion = FactoriaConexionSqlServer.getNullableString(fila["numanulacion"]);
            vencimiento.asegurado = FactoriaConexionSqlServer.getNullableString(fila["asegurado"]);
            vencimiento.tomador = FactoriaConexionSqlServer.getNullableString(fila["tomador"]);
            vencimiento.niftomador = FactoriaConexionSqlServer.getNullableString(fila["niftomador"]);
            vencimiento.propietario = FactoriaConexionSqlServer.getNullableString(fila["propietario"]);
            vencimiento.conductor = FactoriaConexionSqlServer.getNullableString(fila["conductor"]);
            vencimiento.sdireccion = FactoriaConexionSqlServer.getNullableString(fila["sdireccion"]);
            vencimiento.idramopredef = FactoriaConexionSqlServer.getNullableInt(fila["idramopredef"]);

            // All inf and gar columns are read through getNullableString, in the same 1-to-30
            // order as the parameter builder, so the two methods can be compared line by line when
            // a column is added.
            vencimiento.campo1inf = FactoriaConexionSqlServer.getNullableString(fila["campo1inf"]);
            vencimiento.campo2inf = FactoriaConexionSqlServer.getNullableString(fila["campo2inf"]);
            vencimiento.campo3inf = FactoriaConexionSqlServer.getNullableString(fila["campo3inf"]);
            vencimiento.campo4inf = FactoriaConexionSqlServer.getNullableString(fila["campo4inf"]);
            vencimiento.campo5inf = FactoriaConexionSqlServer.getNullableString(fila["campo5inf"]);
            vencimiento.campo6inf = FactoriaConexionSqlServer.getNullableString(fila["campo6inf"]);
            vencimiento.campo7inf = FactoriaConexionSqlServer.getNullableString(fila["campo7inf"]);
            vencimiento.campo8inf = FactoriaConexionSqlServer.getNullableString(fila["campo8inf"]);
            vencimiento.campo9inf = FactoriaConexionSqlServer.getNullableString(fila["campo9inf"]);
            vencimiento.campo10inf = FactoriaConexionSqlServer.getNullableString(fila["campo10inf"]);

            vencimiento.campo11inf = FactoriaConexionSqlServer.getNullableString(fila["campo11inf"]);
            vencimiento.campo12inf = FactoriaConexionSqlServer.getNullableString(fila["campo12inf"]);
            vencimiento.campo13inf = FactoriaConexionSqlServer.getNullableString(fila["campo13inf"]);
            vencimiento.campo14inf = FactoriaConexionSqlServer.getNullableString(fila["campo14inf"]);
            vencimiento.campo15inf = FactoriaConexionSqlServer.getNullableString(fila["campo15inf"]);
            vencimiento.campo16inf = FactoriaConexionSqlServer.getNullableString(fila["campo16inf"]);
            vencimiento.campo17inf = FactoriaConexionSqlServer.getNullableString(fila["campo17inf"]);
            vencimiento.campo18inf = FactoriaConexionSqlServer.getNullableString(fila["campo18inf"]);
            vencimiento.campo19inf = FactoriaConexionSqlServer.getNullableString(fila["campo19inf"]);
            vencimiento.campo20inf = FactoriaConexionSqlServer.getNullableString(fila["campo20inf"]);

            vencimiento.campo21inf = FactoriaConexionSqlServer.getNullableString(fila["campo21inf"]);
            vencimiento.campo22inf = FactoriaConexionSqlServer.getNullableString(fila["campo22inf"]);
            vencimiento.campo23inf = FactoriaConexionSqlServer.getNullableString(fila["campo23inf"]);
            vencimiento.campo24inf = FactoriaConexionSqlServer.getNullableString(fila["campo24inf"]);
            vencimiento.campo25inf = FactoriaConexionSqlServer.getNullableString(fila["campo25inf"]);
            vencimiento.campo26inf = FactoriaConexionSqlServer.getNullableString(fila["campo26inf"]);
            vencimiento.campo27inf = FactoriaConexionSqlServer.getNullableString(fila["campo27inf"]);
            vencimiento.campo28inf = FactoriaConexionSqlServer.getNullableString(fila["campo28inf"]);
            vencimiento.campo29inf = FactoriaConexionSqlServer.getNullableString(fila["campo29inf"]);
            vencimiento.campo30inf = FactoriaConexionSqlServer.getNullableString(fila["campo30inf"]);

            vencimiento.campo1gar = FactoriaConexionSqlServer.getNullableString(fila["campo1gar"]);
            vencimiento.campo2gar = FactoriaConexionSqlServer.getNullableString(fila["campo2gar"]);
            vencimiento.campo3gar = FactoriaConexionSqlServer.getNullableString(fila["campo3gar"]);
            vencimiento.campo4gar = FactoriaConexionSqlServer.getNullableString(fila["campo4gar"]);
            vencimiento.campo5gar = FactoriaConexionSqlServer.getNullableString(fila["campo5gar"]);
            vencimiento.campo6gar = FactoriaConexionSqlServer.getNullableString(fila["campo6gar"]);
            vencimiento.campo7gar = FactoriaConexionSqlServer.getNullableString(fila["campo7gar"]);
            vencimiento.campo8gar = FactoriaConexionSqlServer.getNullableString(fila["campo8gar"]);
            vencimiento.campo9gar = FactoriaConexionSqlServer.getNullableString(fila["campo9gar"]);
            vencimiento.campo10gar = FactoriaConexionSqlServer.getNullableString(fila["campo10gar"]);

            vencimiento.campo11gar = FactoriaConexionSqlServer.getNullableString(fila["campo11gar"]);
            vencimiento.campo12gar = FactoriaConexionSqlServer.getNullableString(fila["campo12gar"]);
            vencimiento.campo13gar = FactoriaConexionSqlServer.getNullableString(fila["campo13gar"]);
            vencimiento.campo14gar = FactoriaConexionSqlServer.getNullableString(fila["campo14gar"]);
            vencimiento.campo15gar = FactoriaConexionSqlServer.getNullableString(fila["campo15gar"]);
            vencimiento.campo16gar = FactoriaConexionSqlServer.getNullableString(fila["campo16gar"]);
            vencimiento.campo17gar = FactoriaConexionSqlServer.getNullableString(fila["campo17gar"]);
            vencimiento.campo18gar = FactoriaConexionSqlServer.getNullableString(fila["campo18gar"]);
            vencimiento.campo19gar = FactoriaConexionSqlServer.getNullableString(fila["campo19gar"]);
            vencimiento.campo20gar = FactoriaConexionSqlServer.getNullableString(fila["campo20gar"]);

            vencimiento.campo21gar = FactoriaConexionSqlServer.getNullableString(fila["campo21gar"]);
            vencimiento.campo22gar = FactoriaConexionSqlServer.getNullableString(fila["campo22gar"]);
            vencimiento.campo23gar = FactoriaConexionSqlServer.getNullableString(fila["campo23gar"]);
            vencimiento.campo24gar = FactoriaConexionSqlServer.getNullableString(fila["campo24gar"]);
            vencimiento.campo25gar = FactoriaConexionSqlServer.getNullableString(fila["campo25gar"]);
            vencimiento.campo26gar = FactoriaConexionSqlServer.getNullableString(fila["campo26gar"]);
            vencimiento.campo27gar = FactoriaConexionSqlServer.getNullableString(fila["campo27gar"]);
            vencimiento.campo28gar = FactoriaConexionSqlServer.getNullableString(fila["campo28gar"]);
            vencimiento.campo29gar = FactoriaConexionSqlServer.getNullableString(fila["campo29gar"]);
            vencimiento.campo30gar = FactoriaConexionSqlServer.getNullableString(fila["campo30gar"]);
            // No validation is applied: each property simply reflects what its column held.
            return vencimiento;
        }

        /// <summary>
        /// Crea una lista de parámetros con la vencimiento dada
        /// </summary>
        /// <param name="banco"></param>
        /// <returns></returns>
        public List<Parametro> crearParametrosVencimientoBanco(clivencimientosbancos banco)
        {
            // Works like crearParametrosVencimiento: id must be first, because
            // crearVencimientoBanco removes index 0.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", banco.id));
            // The parameter is named id_clivencimiento while its value comes from the
            // id_clivencimentiento property. The SQL placeholders refer to the parameter name, not
            // the property.
            parametros.Add(new Parametro(DbType.Int32, "id_clivencimiento", banco.id_clivencimentiento));
            // icodcli_clibancos and linea_clibancos together point at one clibancos row, the same
            // pair that the join in obtenerVencimientosBanco uses.
            parametros.Add(new Parametro(DbType.Int32, "icodcli_clibancos", banco.icodcli_clibancos));
            parametros.Add(new Parametro(DbType.Int32, "linea_clibancos", banco.linea_clibancos));

            return parametros;
        }

        //Create vencimiento
        public int crearVencimiento(string instancia, int numEmpresa, clivencimientos vencimiento)
        {
            // Inserts every column except id, which the table assigns. SET @id = SCOPE_IDENTITY()
            // runs in the same batch, so it yields the identity created by this INSERT and not one
            // produced by a trigger or another session. The column list and the VALUES list are
            // matched by position and must stay aligned; codsubusu sits between duracion and notas
            // in both. The parameter list is bound by name, so its different order does no harm.
            string sql = "INSERT INTO clivencimientos (icodcli, fechavencimiento, tipo, grupo, descripcion, realizado, " +
                "fechacontrato, importe, impuesto, estado, fechacontacto, prima, consorcio, company, agente, formapago, " +
                "duracion, codsubusu, notas, campo1, campo2, campo3, campo4, campofecha1, campofecha2," +
                "poliza, numpoliza, tipopoliza, situacionpoliza, fechaefecto, fechaanulacion, motivoanulacion, numanulacion, asegurado, tomador, niftomador, " +
                "propietario, conductor, sdireccion, idramopredef, campo1inf, campo2inf, campo3inf, campo4inf, campo5inf, campo6inf, campo7inf, campo8inf, campo9inf," +
                "campo10inf, campo11inf, campo12inf, campo13inf, campo14inf, campo15inf, campo16inf, campo17inf, campo18inf, campo19inf, campo20inf, campo21inf, campo22inf, campo23inf, campo24inf, campo25inf, campo26inf, campo27inf, campo28inf, campo29inf, campo30inf," +
                "campo1gar, campo2gar, campo3gar, campo4gar, campo5gar, campo6gar, campo7gar, campo8gar, campo9gar, campo10gar, campo11gar, campo12gar, campo13gar, campo14gar, campo15gar, campo16gar, campo17gar, campo18gar, campo19gar, campo20gar, campo21gar, campo22gar, campo23gar, campo24gar, campo25gar, campo26gar, campo27gar, campo28gar, campo29gar, campo30gar" +
                ") " +
                "VALUES (@icodcli, @fechavencimiento, @tipo, @grupo, @descripcion, @realizado, @fechacontrato, " +
                "@importe, @impuesto, @estado, @fechacontacto, @prima, @consorcio, @company, " +
                "@agente, @formapago, @duracion, @codsubusu, @notas, @campo1, @campo2, @campo3, @campo4, @campofecha1, @campofecha2," +
                "@poliza, @numpoliza, @tipopoliza, @situacionpoliza, @fechaefecto, @fechaanulacion, @motivoanulacion, @numanulacion, @asegurado, @tomador, @niftomador," +
                "@propietario, @conductor, @sdireccion, @idramopredef, @campo1inf, @campo2inf, @campo3inf, @campo4inf, @campo5inf, @campo6inf, @campo7inf, @campo8inf, @campo9inf," +
                "@campo10inf, @campo11inf, @campo12inf, @campo13inf, @campo14inf, @campo15inf, @campo16inf, @campo17inf, @campo18inf, @campo19inf, @campo20inf,@campo21inf, @campo22inf, @campo23inf, @campo24inf, @campo25inf, @campo26inf, @campo27inf, @campo28inf, @campo29inf, @campo30inf," +
                "@campo1gar, @campo2gar, @campo3gar, @campo4gar, @campo5gar, @campo6gar, @campo7gar, @campo8gar, @campo9gar, @campo10gar, @campo11gar, @campo12gar, @campo13gar, @campo14gar, @campo15gar, @campo16gar, @campo17gar, @campo18gar, @campo19gar, @campo20gar, @campo21gar, @campo22gar, @campo23gar, @campo24gar, @campo25gar, @campo26gar, @campo27gar, @campo28gar, @campo29gar, @campo30gar ) " +
                "SET @id = SCOPE_IDENTITY()";

            // Reuses the full builder, which returns all 101 values including id.
            List<Parametro> parametros = crearParametrosVencimiento(vencimiento);
            // Removes the id entry at index 0, leaving 100 input values. @id then refers only to
            // the output parameter below, so no input shares its name.
            parametros.RemoveAt(0); // Sin id
            // A raw SqlParameter is used here instead of Parametro because it has to be marked as
            // Output. It is passed as a separate argument alongside the input list.
            SqlParameter resultado = new SqlParameter();
            resultado.DbType = DbType.Int32;
            resultado.ParameterName = "@id";
            // Value starts at 0. After execution it holds the id that the batch assigned.
            resultado.Value = 0;
            resultado.Direction = ParameterDirection.Output;
            // The connection string is resolved from instancia and numEmpresa for this call only,
            // so passing a different pair writes the row into that other company's database.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, resultado);

            // Returns the new id. The passed entity's id is left as it was, so callers that keep
            // using the object must copy this number into it; crearClivenadj, by contrast, writes
            // the id back itself.
            return Convert.ToInt32(resultado.Value);
        }

        //Read vencimiento
        public clivencimientos buscarVencimiento(string instancia, int numEmpresa, int id, bool throwIfNotExists = true)
        {
            // Selects exactly the columns that CliVencimientoDeDataRow reads, filtered by id.
            string sql = "SELECT id, icodcli, fechavencimiento, tipo, grupo, descripcion, realizado, " +
                "fechacontrato, importe, impuesto, estado, fechacontacto, prima, consorcio, company, agente, " +
                "formapago, duracion, notas, campo1, campo2, campo3, campo4, campofecha1, campofecha2,poliza, " +
                "codsubusu, numpoliza, tipopoliza, situacionpoliza, fechaefecto, fechaanulacion, motivoanulacion, numanulacion, asegurado, tomador, niftomador, propietario, conductor, sdireccion," +
                "idramopredef, campo1inf, campo2inf, campo3inf, campo4inf, campo5inf, campo6inf, campo7inf, campo8inf, campo9inf, campo10inf, campo11inf, campo12inf, campo13inf, campo14inf, campo15inf, campo16inf, campo17inf, campo18inf, campo19inf, campo20inf, campo21inf, campo22inf, campo23inf, campo24inf, campo25inf, campo26inf, campo27inf, campo28inf, campo29inf, campo30inf," +
                "campo1gar, campo2gar, campo3gar, campo4gar, campo5gar, campo6gar, campo7gar, campo8gar, campo9gar, campo10gar, campo11gar, campo12gar, campo13gar, campo14gar, campo15gar, campo16gar, campo17gar, campo18gar, campo19gar, campo20gar, campo21gar, campo22gar, campo23gar, campo24gar, campo25gar, campo26gar, campo27gar, campo28gar, campo29gar, campo30gar FROM clivencimientos WHERE id = @id ";
            // Only the id is bound. The company is chosen by the connection, not by any condition
            // in the SQL.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Only the first row found is mapped.
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                clivencimientos vencimiento = CliVencimientoDeDataRow(fila);
                return vencimiento;
            }
            else
            {
                // With throwIfNotExists true (the default), a missing id raises
                // InstanceNotFoundException with a message such as "42 clivencimientos" for id 42.
                // Passing false turns the same case into a null return, which callers must then
                // check.
                if (throwIfNotExists) throw new InstanceNotFoundException(id + " clivencimientos");
                else return null;
            }
        }

        // Buscar vencimiento por campo
        public DataTable buscarVencimientoPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor)
        {
            // Uses the same column list as buscarVencimiento, so each returned row can be passed
            // to CliVencimientoDeDataRow. The column name is inlined after validarCampo, while the
            // value is sent as @valor_busqueda. For example, campo "estado" with DbType.String
            // gives WHERE estado = @valor_busqueda.
            string sql = "SELECT id, icodcli, fechavencimiento, tipo, grupo, descripcion, realizado, " +
                "fechacontrato, importe, impuesto, estado, fechacontacto, prima, consorcio, company, agente, " +
                "formapago, duracion, notas, campo1, campo2, campo3, campo4, campofecha1, campofecha2,poliza, " +
                "codsubusu, numpoliza, tipopoliza, situacionpoliza, fechaefecto, fechaanulacion, motivoanulacion, numanulacion, asegurado, tomador, niftomador, propietario, conductor, sdireccion," +
                "idramopredef, campo1inf, campo2inf, campo3inf, campo4inf, campo5inf, campo6inf, campo7inf, campo8inf, campo9inf, campo10inf, campo11inf, campo12inf, campo13inf, campo14inf, campo15inf, campo16inf, campo17inf, campo18inf, campo19inf, campo20inf, campo21inf, campo22inf, campo23inf, campo24inf, campo25inf, campo26inf, campo27inf, campo28inf, campo29inf, campo30inf," +
                "campo1gar, campo2gar, campo3gar, campo4gar, campo5gar, campo6gar, campo7gar, campo8gar, campo9gar, campo10gar, campo11gar, campo12gar, campo13gar, campo14gar, campo15gar, campo16gar, campo17gar, campo18gar, campo19gar, campo20gar, campo21gar, campo22gar, campo23gar, campo24gar, campo25gar, campo26gar, campo27gar, campo28gar, campo29gar, campo30gar FROM clivencimientos WHERE " + validarCampo(campo) + " = @valor_busqueda ";
            List<Parametro> parametros = new List<Parametro>();
            // The caller picks the DbType, and it should fit the column being compared, for
            // example DbType.Int32 for icodcli or DbType.DateTime for fechavencimiento.
            parametros.Add(new Parametro(tipo, "valor_busqueda", valor));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Returns the raw table, which may hold zero rows. Unlike buscarVencimiento, finding
            // no match raises no exception.
            return dt;
        }

        //Buscar CliVencimientoPorCampoNulo
        public DataTable buscarVencimientoPorCampoNulo(string instancia, int numEmpresa, DbType tipo, string campo)
        {
            // Uses the same column list. An IS NULL test needs no value, so no parameter list is
            // sent and only the validated column name shapes the query. For example, campo
            // "fechaanulacion" returns the rows whose fechaanulacion is NULL.
            string sql = "SELECT id, icodcli, fechavencimiento, tipo, grupo, descripcion, realizado, " +
                "fechacontrato, importe, impuesto, estado, fechacontacto, prima, consorcio, company, agente, " +
                "formapago, duracion, notas, campo1, campo2, campo3, campo4, campofecha1, campofecha2,poliza, " +
                "codsubusu, numpoliza, tipopoliza, situacionpoliza, fechaefecto, fechaanulacion, motivoanulacion, numanulacion, asegurado, tomador, niftomador, propietario, conductor, sdireccion," +
                "idramopredef, campo1inf, campo2inf, campo3inf, campo4inf, campo5inf, campo6inf, campo7inf, campo8inf, campo9inf, campo10inf, campo11inf, campo12inf, campo13inf, campo14inf, campo15inf, campo16inf, campo17inf, campo18inf, campo19inf, campo20inf, campo21inf, campo22inf, campo23inf, campo24inf, campo25inf, campo26inf, campo27inf, campo28inf, campo29inf, campo30inf," +
                "campo1gar, campo2gar, campo3gar, campo4gar, campo5gar, campo6gar, campo7gar, campo8gar, campo9gar, campo10gar, campo11gar, campo12gar, campo13gar, campo14gar, campo15gar, campo16gar, campo17gar, campo18gar, campo19gar, campo20gar, campo21gar, campo22gar, campo23gar, campo24gar, campo25gar, campo26gar, campo27gar, campo28gar, campo29gar, campo30gar FROM clivencimientos WHERE " + validarCampo(campo) + " is null";

            // This is the overload of ejecutarConsultaLectura that takes no parameter list, since
            // the statement has no placeholders.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

            return dt;
        }

        // Buscar vencimiento por campo con trim
        public DataTable buscarVencimientoPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor, bool trim)
        {
            // With trim true, the server trims the parameter with LTRIM(RTRIM(...)) before
            // comparing it; the column is compared as stored. For example, a valor of "  P-100  "
            // is compared as "P-100". The column list is the same as in the other searches, so the
            // rows still fit CliVencimientoDeDataRow.
            if (trim)
            {
                string sql = "SELECT id, icodcli, fechavencimiento, tipo, grupo, descripcion, realizado, " +
                "fechacontrato, importe, impuesto, estado, fechacontacto, prima, consorcio, company, agente, " +
                "formapago, duracion, notas, campo1, campo2, campo3, campo4, campofecha1, campofecha2,poliza, " +
                "codsubusu, numpoliza, tipopoliza, situacionpoliza, fechaefecto, fechaanulacion, motivoanulacion, numanulacion, asegurado, tomador, niftomador, propietario, conductor, sdireccion," +
                "idramopredef, campo1inf, campo2inf, campo3inf, campo4inf, campo5inf, campo6inf, campo7inf, campo8inf, campo9inf, campo10inf, campo11inf, campo12inf, campo13inf, campo14inf, campo15inf, campo16inf, campo17inf, campo18inf, campo19inf, campo20inf, campo21inf, campo22inf, campo23inf, campo24inf, campo25inf, campo26inf, campo27inf, campo28inf, campo29inf, campo30inf," +
                "campo1gar, campo2gar, campo3gar, campo4gar, campo5gar, campo6gar, campo7gar, campo8gar, campo9gar, campo10gar, campo11gar, campo12gar, campo13gar, campo14gar, campo15gar, campo16gar, campo17gar, campo18gar, campo19gar, campo20gar, campo21gar, campo22gar, campo23gar, campo24gar, campo25gar, campo26gar, campo27gar, campo28gar, campo29gar, campo30gar FROM clivencimientos WHERE " + validarCampo(campo) + " = LTRIM(RTRIM( @valor_busqueda ))";

                List<Parametro> parametros = new List<Parametro>();
                // The value is still sent as a parameter; only the trimming happens inside the SQL
                // text.
                parametros.Add(new Parametro(tipo, "valor_busqueda", valor));

                DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

                return dt;
            }
            else
            {
                // With trim false, the call goes to the five-argument overload, which compares for
                // plain equality.
                return buscarVencimientoPorCampo(instancia, numEmpresa, tipo, campo, valor);
            }
        }

        //Remove vencimiento
        public void eliminarVencimiento(string instancia, int numEmpresa, int id)
        {
            // One parameter list serves all three deletes, because each statement uses only @id.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            // procedemos a eliminar los posibles asegurados del vencimiento
            string sql = "DELETE FROM CliVencimientosAsegurados WHERE id_clivencimiento = @id";
            // Link rows in CliVencimientosAsegurados and then CliVencimientosBancos that point at
            // this id are removed before the parent row. This leaves no link referring to a
            // deleted vencimiento, and a constraint on id_clivencimiento, if one exists, does not
            // block the final delete. The counts from these two deletes are not examined, since a
            // vencimiento with no links is a normal case.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // eliminamos los bancos de este vencimiento
            sql = "DELETE FROM CliVencimientosBancos WHERE id_clivencimiento = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);



            // DELETE without FROM is valid T-SQL and removes the row with this id.
            sql = "DELETE clivencimientos WHERE id = @id";
            
            // Each statement is a separate ejecutarConsultaEscritura call. Only the row count of
            // this last one decides whether InstanceNotFoundException is thrown, and that check
            // runs after the two link deletes have already been executed.
            int nRegistros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // A count below 1 means no clivencimientos row has this id. The message follows the
            // same "id clivencimientos" form as buscarVencimiento.
            if (nRegistros < 1) throw new InstanceNotFoundException(id + " clivencimientos");
        }

        // Actualizar vencimiento
        public void actualizarVencimiento(string instancia, int numEmpresa, clivencimientos vencimiento)
        {
            // Overwrites every column except id with the entity's values. The entity should
            // therefore be fully loaded, for example from buscarVencimiento: any property left
            // unset is written over the stored value. id appears only in the WHERE clause.
            string sql = "UPDATE clivencimientos " +
                "SET icodcli = @icodcli, fechavencimiento = @fechavencimiento, tipo = @tipo, grupo = @grupo, " +
                "descripcion = @descripcion, realizado = @realizado, fechacontrato = @fechacontrato, importe = @importe, " +
                "impuesto = @impuesto, estado = @estado, fechacontacto = @fechacontacto, prima = @prima, " +
                "consorcio = @consorcio, company = @company, agente = @agente, formapago = @formapago, " +
                "duracion = @duracion, notas = @notas, campo1 = @campo1, campo2 = @campo2, campo3 = @campo3, " +
                "campo4 = @campo4, campofecha1 = @campofecha1, campofecha2 = @campofecha2, poliza = @poliza, " +
                "codsubusu = @codsubusu, numpoliza = @numpoliza, tipopoliza = @tipopoliza, situacionpoliza = @situacionpoliza," +
                "fechaefecto = @fechaefecto, fechaanulacion = @fechaanulacion, motivoanulacion = @motivoanulacion, numanulacion = @numanulacion, asegurado = @asegurado," +
                "tomador = @tomador, niftomador = @niftomador, propietario = @propietario, conductor = @conductor, sdireccion = @sdireccion, idramopredef = @idramopredef," +
                "campo1inf = @campo1inf, campo2inf = @campo2inf, campo3inf = @campo3inf, campo4inf = @campo4inf, campo5inf = @campo5inf, campo6inf = @campo6inf, campo7inf = @campo7inf, campo8inf = @campo8inf, campo9inf = @campo9inf, " +
                "campo10inf = @campo10inf, campo11inf = @campo11inf, campo12inf = @campo12inf, campo13inf = @campo13inf, campo14inf = @campo14inf, campo15inf = @campo15inf, campo16inf = @campo16inf, campo17inf = @campo17inf, campo18inf = @campo18inf, campo19inf = @campo19inf, campo20inf = @campo20inf, campo21inf = @campo21inf, campo22inf = @campo22inf, campo23inf = @campo23inf, campo24inf = @campo24inf, campo25inf = @campo25inf, campo26inf = @campo26inf, campo27inf = @campo27inf, campo28inf = @campo28inf, campo29inf = @campo29inf, campo30inf = @campo30inf," +
                "campo1gar = @campo1gar, campo2gar = @campo2gar, campo3gar = @campo3gar, campo4gar = @campo4gar, campo5gar = @campo5gar, campo6gar = @campo6gar, campo7gar = @campo7gar, campo8gar = @campo8gar, campo9gar = @campo9gar," +
                "campo10gar = @campo10gar, campo11gar = @campo11gar, campo12gar = @campo12gar, campo13gar = @campo13gar, campo14gar = @campo14gar, campo15gar = @campo15gar, campo16gar = @campo16gar, campo17gar = @campo17gar, campo18gar = @campo18gar, campo19gar = @campo19gar, campo20gar = @campo20gar, campo21gar = @campo21gar, campo22gar = @campo22gar, campo23gar = @campo23gar, campo24gar = @campo24gar, campo25gar = @campo25gar, campo26gar = @campo26gar, campo27gar = @campo27gar, campo28gar = @campo28gar, campo29gar = @campo29gar, campo30gar = @campo30gar " +
                "WHERE id = @id";
            // Unlike crearVencimiento, this keeps id in the list, because @id is the WHERE key
            // here.
            List<Parametro> parametros = crearParametrosVencimiento(vencimiento);

            int nRegistros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // Zero updated rows means the id does not exist. That case becomes
            // InstanceNotFoundException, as in eliminarVencimiento.
            if (nRegistros < 1) throw new InstanceNotFoundException(vencimiento.id + " clivencimientos");
        }

        /// <summary>
        /// Traspasar un vencimiento a OTRO CLIENTE
        /// </summary>
        /// <param name="vencimiento"></param>
        public void TraspasarVencimiento(string instancia, int numEmpresa, clivencimientos vencimiento, int nuevoCliente)
        {
            // A null vencimiento is ignored without error, so the caller gets no sign that nothing
            // was moved.
            if (vencimiento == null)
                return;

            //Obtenemos el id del vencimiento
            int id = vencimiento.id;
            // The new client code is written into the caller's own object before the save. After a
            // failed save, the object already carries nuevoCliente even though the stored row may
            // still hold the old icodcli.
            vencimiento.icodcli = nuevoCliente;

            // The update goes through
            // Modelo.Factorias.Servicios.ServicioClientes.actualizarVencimiento, not through
            // actualizarVencimiento on this instance. It writes every column from the entity, not
            // only icodcli.
            try
            {
                //Actualizamos los datos del valor
                Modelo.Factorias.Servicios.ServicioClientes.actualizarVencimiento(instancia, numEmpresa, vencimiento);
            }
            catch (Exception e)
            {
                // Any failure is logged at ERROR level with its message and stack trace, then
                // replaced by a plain Exception with fixed text. The original exception is not
                // attached as the inner exception, so callers see only the fixed message and the
                // log keeps the detail.
                LogManager.RecordMessage("Error al traspasar un vencimiento: " + e.Message + " Trace: " + e.StackTrace, LogManager.MessageType.ERROR);
                throw new Exception("Error al traspasar un vencimiento");
            }
        }

        /// <summary>
        /// Obtener los vencimientos de un cliente (icodcli)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public DataTable obtenerVencimientosCliente(string instancia, int numEmpresa, int icodcli)
        {
            // Lists one client's vencimientos ordered by fechavencimiento. subusu is LEFT JOINed
            // on codsubusu = icodsubusu, so rows without a matching subusu still appear, with
            // nombre NULL. adjuntos is 1 when at least one cliVenAdj row has idcliven equal to the
            // vencimiento's id and 0 otherwise; three attachments, for example, still give 1. The
            // column set leaves out idramopredef and the inf/gar fields.
            string sql = "SELECT id, icodcli, fechavencimiento, tipo, grupo, descripcion, realizado, fechacontrato, importe, " +
                "impuesto, estado, fechacontacto, prima, consorcio, company, agente, formapago, duracion, notas, " +
                "campo1, campo2, campo3, campo4, campofecha1, campofecha2, poliza, codsubusu, numpoliza, tipopoliza, " +
                "situacionpoliza, fechaefecto, fechaanulacion, motivoanulacion, numanulacion, asegurado, tomador, niftomador, propietario, conductor, sdireccion, subusu.nombre, " +
                "CASE WHEN (select COUNT(*) from cliVenAdj where idcliven = clivencimientos.id) > 0 THEN 1 ELSE 0 END as adjuntos " +
                "FROM clivencimientos LEFT JOIN subusu ON clivencimientos.codsubusu = subusu.icodsubusu " +
                "WHERE icodcli=@icodcli " +
                "ORDER BY fechavencimiento";
            List<Parametro> parametros = new List<Parametro>();
            // The client code is bound as Int32 and matched against icodcli in the WHERE clause.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Obtener los asegurados de un vencimiento en concreto
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="id_clivencimiento"></param>
        /// <returns></returns>
        public DataTable obtenerAseguradosVencimiento(string instancia, int numEmpresa, int id_clivencimiento)
        {
            // Returns only Asegurados columns, reached through the link table. The LEFT JOIN
            // starts from the link side, so a link whose id_asegurado has no Asegurados row still
            // produces a result row, with every column NULL.
            string sql = "SELECT a.* FROM CliVencimientosAsegurados cVA LEFT JOIN Asegurados a on a.id = cVA.id_asegurado WHERE id_clivencimiento = @idVen";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idVen", id_clivencimiento));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }


        /// <summary>
        /// Comprobamos que el vencimiento NO ES ya un asegurado (para evitar asegurados duplicados)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idVen"></param>
        /// <param name="idAsegurado"></param>
        /// <returns></returns>
        public int buscarAseguradosVencimiento(string instancia, int numEmpresa, int idVen, int idAsegurado)
        {
            // Counts links for the exact pair (idAsegurado, idVen): 0 means the asegurado is not
            // yet linked to that vencimiento. anhadirAseguradosVencimiento inserts without
            // looking, so this call is where duplicates are caught.
            string sql = " SELECT count(*) " +
                             "   FROM [CliVencimientosAsegurados] " +
                             "  WHERE id_asegurado = @idAsegurado " +
                             "    AND id_clivencimiento = @idVen ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idVen", idVen));
            parametros.Add(new Parametro(DbType.Int32, "idAsegurado", idAsegurado));

            // SQL Server returns COUNT(*) as int, and the (int) cast unboxes it. A return value of
            // any other boxed type would make the cast throw.
            return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// añadimos un asegurado a un vencimiento
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idVen"></param>
        /// <param name="idAsegurado"></param>
        public void anhadirAseguradosVencimiento(string instancia, int numEmpresa, int idVen, int idAsegurado)
        {
            // Adds one link row. The pair is not checked here, so calling this twice for the same
            // pair inserts two rows unless the table itself forbids it. Call
            // buscarAseguradosVencimiento first when duplicates matter.
            string sql = "INSERT INTO CliVencimientosAsegurados (id_clivencimiento, id_asegurado) VALUES (@idVen, @idAsegurado) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idVen", idVen));
            parametros.Add(new Parametro(DbType.Int32, "idAsegurado", idAsegurado));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// eliminamos un asegurado de un vencimiento
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idVen"></param>
        /// <param name="idAsegurado"></param>
        public void eliminarAseguradosVencimiento(string instancia, int numEmpresa, int idVen, int idAsegurado)
        {

            // Removes the link for this pair only; the Asegurados row itself is left untouched. No
            // error is raised when no link matches.
            string sql = " DELETE [CliVencimientosAsegurados] " +
                       "  WHERE id_asegurado = @idAsegurado " +
                       "    AND id_clivencimiento = @idVen";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idVen", idVen));
            parametros.Add(new Parametro(DbType.Int32, "idAsegurado", idAsegurado));

            int res = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

        }

        /// <summary>
        /// Obtener los vencimientos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="indice"></param>
        /// <returns></returns>
        public DataTable obtenerVencimientos(string instancia, int numEmpresa, int indice)
        {
            // Reads the vencimientos table (not clivencimientos) for one indice, ordered by id,
            // returning only id, indice, grupo and idramopredef.
            string sql = "select id, indice, grupo, idramopredef from vencimientos " +
                "WHERE indice = @indice order by id";
            List<Parametro> parametros = new List<Parametro>();
            // indice is bound as Int32. An indice with no rows yields an empty result, not an
            // error.
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));

            List<string> campos = new List<string>();
            campos.Add("codigo");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, campos);
        }

        /// <summary>
        /// Obtener los vencimientos detalles filtrados por el id de vencimiento
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="codvencimiento"></param>
        /// <returns></returns>
        public DataTable obtenerVencimientosDetalles(string instancia, int numEmpresa, int codvencimiento)
        {
            // Returns the vencimientosdetalles rows whose codvencimiento equals the given id of a
            // vencimientos row.
            string sql = "SELECT id, codvencimiento, descripcion FROM vencimientosdetalles " +
                "WHERE codvencimiento=@codvencimiento";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codvencimiento", codvencimiento));

            List<string> campos = new List<string>();
            campos.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, campos);
        }

        /// <summary>
        /// Obtenes la tabla de vencimientos detalles de un grupo concreto
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="grupo"></param>
        /// <returns></returns>
        public DataTable obtenerVencimientosDetalles(string instancia, int numEmpresa, String grupo)
        {
            // Although the query uses LEFT JOIN, the WHERE test on v.grupo drops every detail row
            // that has no matching vencimientos row, because its v.grupo is NULL; the result
            // behaves like an inner join. A null grupo never satisfies =, so it returns no rows.
            // When several vencimientos rows share the grupo, the details of all of them are
            // returned.
            string sql = "select vd.id, vd.descripcion from vencimientosdetalles vd " +
                "left join vencimientos v on vd.codvencimiento=v.id " +
                "where v.grupo=@grupo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "grupo", grupo));

            List<string> campos = new List<string>();
            campos.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, campos);
        }

        public DataTable obtenerCliVencimientos(string instancia, int numEmpresa)
        {
            // Unfiltered: every row and column of clivencimientos, so the cost grows with the
            // whole table. Because of SELECT *, the rows fit CliVencimientoDeDataRow as long as
            // the table holds the columns that mapper reads.
            string sql = "SELECT * FROM clivencimientos";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// Obtener las pestañas de vencimientos dentro del la seccion de vencimientos
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public DataTable obtenerPestañasVencimientos(string instancia)
        {
            // Reads from the common database chosen by instancia alone, not from a company
            // database, so it takes no numEmpresa. The LIKE pattern has no % or _, so it matches
            // the literal text vencimientos. Results come as (identidad, valor) pairs in ascending
            // identidad order.
            String sqlcomun_l7 = "SELECT identidad,valor FROM configuracion WHERE seccion LIKE 'vencimientos' ORDER BY identidad ASC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlcomun_l7);
        }


        // Create vencimiento banco
        public int crearVencimientoBanco(string instancia, int numEmpresa, clivencimientosbancos banco)
        {
            // Uses the same identity pattern as crearVencimiento: after inserting the link row,
            // the batch sets @id from SCOPE_IDENTITY().
            string sql = "INSERT INTO CliVencimientosBancos (id_clivencimiento, icodcli_clibancos, linea_clibancos) " +
                "VALUES (@id_clivencimiento, @icodcli_clibancos, @linea_clibancos) " +
                "SET @id = SCOPE_IDENTITY() ";
            List<Parametro> parametros = crearParametrosVencimientoBanco(banco);
            // Index 0 is the id entry from crearParametrosVencimientoBanco. Removing it leaves the
            // three link values and frees the name @id for the output parameter.
            parametros.RemoveAt(0); // Sin id 
            SqlParameter resultado = new SqlParameter();
            resultado.DbType = DbType.Int32;
            resultado.ParameterName = "@id";
            resultado.Value = 0;
            resultado.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, resultado);

            // As with crearVencimiento, the new id is returned but not written back into banco.
            return Convert.ToInt32(resultado.Value);
        }

        // Remove vencimiento banco
        public void borrarVencimientoBanco(string instancia, int numEmpresa, clivencimientosbancos banco)
        {
            // Deletes by the three link values, not by id, so it removes every link row with that
            // combination whatever its id. banco.id is still in the parameter list, but the
            // statement does not refer to it.
            string sql = "DELETE FROM CliVencimientosBancos " +
                "WHERE id_clivencimiento = @id_clivencimiento AND icodcli_clibancos = @icodcli_clibancos " +
                "AND linea_clibancos = @linea_clibancos ";
            List<Parametro> parametros = crearParametrosVencimientoBanco(banco);

            // The affected-row count is not examined, so a combination that was never linked is
            // accepted without error.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        // Read banco
        public DataTable obtenerVencimientosBanco(string instancia, int numEmpresa, int id_clivencimiento, int id_icodcli)
        {
            // Joins clibancos to the link table on client code and line number. It returns the
            // bank details of each line linked to this vencimiento, restricted to the client
            // id_icodcli. A link whose icodcli_clibancos differs from id_icodcli is filtered out
            // by the WHERE clause.
            string sql = "SELECT clibancos.banco, clibancos.icodcli," +
                "clibancos.linea,clibancos.CuentaBanco,clibancos.BicSwift, clibancos.IBAN," +
                "clibancos.principal, clibancos.telefono1, CliVencimientosBancos.id_clivencimiento " +
                "FROM clibancos JOIN CliVencimientosBancos " +
                "ON CliVencimientosBancos.icodcli_clibancos = clibancos.icodcli " +
                "AND CliVencimientosBancos.linea_clibancos = clibancos.linea " +
                "WHERE clibancos.icodcli = @id_icodcli AND CliVencimientosBancos.id_clivencimiento = @id_clivencimiento";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id_clivencimiento", id_clivencimiento));
            parametros.Add(new Parametro(DbType.Int32, "id_icodcli", id_icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        // Read banco
        public clivencimientosbancos buscarVencimientosBanco(string instancia, int numEmpresa, int id_clivencimiento, int id_icodcli, int linea)
        {
            // Uses the same join as obtenerVencimientosBanco, narrowed to a single
            // linea_clibancos.
            string sql = "SELECT clibancos.banco, clibancos.icodcli," +
                "clibancos.linea,clibancos.CuentaBanco,clibancos.BicSwift, clibancos.IBAN," +
                "clibancos.principal, clibancos.telefono1, CliVencimientosBancos.id_clivencimiento " +
                "FROM clibancos JOIN CliVencimientosBancos " +
                "ON CliVencimientosBancos.icodcli_clibancos = clibancos.icodcli " +
                "AND CliVencimientosBancos.linea_clibancos = clibancos.linea " +
                "WHERE clibancos.icodcli = @id_icodcli AND CliVencimientosBancos.id_clivencimiento = @id_clivencimiento " +
                "AND CliVencimientosBancos.linea_clibancos = @linea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id_clivencimiento", id_clivencimiento));
            parametros.Add(new Parametro(DbType.Int32, "id_icodcli", id_icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // The object is created before the check but returned only when a row exists.
            // Otherwise the method returns null, which callers must handle.
            clivencimientosbancos cvenbancos = new clivencimientosbancos();
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // Only the three link fields are copied. id keeps its default, and the bank
                // details the query selects (banco, IBAN and the rest) are not carried into the
                // entity.
                cvenbancos.icodcli_clibancos = Convert.ToInt32(row["icodcli"]);
                cvenbancos.id_clivencimentiento = Convert.ToInt32(row["id_clivencimiento"]);
                // row["linea"] is clibancos.linea, which equals linea_clibancos through the join
                // condition. In the same way, row["icodcli"] equals icodcli_clibancos.
                cvenbancos.linea_clibancos = Convert.ToInt32(row["linea"]);
                return cvenbancos;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Crea una lista de parámetros con la cliVenAdj dada
        /// </summary>
        /// <param name="cliVenAdj"></param>
        /// <returns></returns>
        private List<Parametro> crearParametrosClivenadj(cliVenAdj cliVenAdj)
        {
            // id comes first here too, but crearClivenadj passes the whole list including id. Its
            // output parameter is named @idRetorno, so there is no name clash and nothing needs
            // removing, unlike crearVencimiento.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", cliVenAdj.id));
            parametros.Add(new Parametro(DbType.Int32, "idcliven", cliVenAdj.idcliven));
            parametros.Add(new Parametro(DbType.String, "adjunto", cliVenAdj.adjunto));
            parametros.Add(new Parametro(DbType.String, "descripcion", cliVenAdj.descripcion));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", cliVenAdj.fecha));
            parametros.Add(new Parametro(DbType.DateTime, "fechaftp", cliVenAdj.fechaftp));
            parametros.Add(new Parametro(DbType.Int16, "subidoftp", cliVenAdj.subidoftp));
            parametros.Add(new Parametro(DbType.String, "ubicacion", cliVenAdj.ubicacion));
            parametros.Add(new Parametro(DbType.String, "fase", cliVenAdj.fase));
            parametros.Add(new Parametro(DbType.String, "tipodocumento", cliVenAdj.tipodocumento));
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", cliVenAdj.idcarpeta));
            return parametros;
        }

        // Create Clivenadj
        public int crearClivenadj(string instancia, int numEmpresa, cliVenAdj cliVenAdj)
        {
            // The \r\n and \t pieces only lay out the SQL text; SQL Server treats them as
            // whitespace. Naming the output @idRetorno keeps it apart from the @id input that
            // crearParametrosClivenadj always includes.
            string sql = " INSERT INTO [cliVenAdj] " +
                         "            ( " +
                         "               idcliven,\r\n" +
                         "               adjunto,\r\n" +
                         "               descripcion,\r\n" +
                         "               fecha,\r\n" +
                         "               fechaftp,\r\n" +
                         "               subidoftp,\r\n" +
                         "               ubicacion,\r\n" +
                         "               fase,\r\n" +
                         "               tipodocumento, \r\n\t" +
                         "   idcarpeta\r\n" +
                         "            ) " +
                         " VALUES " +
                         "            ( " +
                         "               @idcliven,\r\n" +
                         "               @adjunto,\r\n" +
                         "               @descripcion,\r\n" +
                         "               @fecha,\r\n" +
                         "               @fechaftp,\r\n" +
                         "               @subidoftp,\r\n" +
                         "               @ubicacion,\r\n" +
                         "               @fase,\r\n" +
                         "               @tipodocumento,\r\n" +
                         "   @idcarpeta\r\n" +
                         "            )" +
                         " SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter resultado = new SqlParameter();
            resultado.DbType = DbType.Int32;
            resultado.ParameterName = "@idRetorno";
            resultado.Value = 0;
            resultado.Direction = ParameterDirection.Output;
            // The parameter list is built inline from the entity, so the values sent are those
            // held at the moment of the call.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClivenadj(cliVenAdj), resultado);

            // Unlike crearVencimiento, the new id is written back into the caller's entity before
            // it is returned, so the same object can then be passed straight to
            // actualizarClivenadj.
            cliVenAdj.id = Convert.ToInt32(resultado.Value);

            return cliVenAdj.id;
        }

        // Update Clivenadj
        public void actualizarClivenadj(string instancia, int numEmpresa, cliVenAdj cliVenAdj)
        {
            // Rewrites all ten data columns from the entity for the row with its id. No exception
            // is raised when the id matches no row, unlike actualizarVencimiento.
            string sql = " UPDATE [cliVenAdj] SET " +
                         "      idcliven = @idcliven,\r\n" +
                         "      adjunto = @adjunto,\r\n" +
                         "      descripcion = @descripcion,\r\n" +
                         "      fecha = @fecha,\r\n" +
                         "      fechaftp = @fechaftp,\r\n" +
                         "      subidoftp = @subidoftp,\r\n" +
                         "      ubicacion = @ubicacion,\r\n" +
                         "      fase = @fase,\r\n" +
                         "      tipodocumento = @tipodocumento,\r\n" +
                         "      idcarpeta = @idcarpeta" +
                         " WHERE \r\n" +
                         "      id = @id ";
            int filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClivenadj(cliVenAdj));
        }

        // Remove Clivenadj
        public void eliminarClivenadj(string instancia, int numEmpresa, int id)
        {
            // Deletes one attachment row by id. A missing id is not reported.
            string sql = " DELETE [cliVenAdj] " +
                         " WHERE \r\n" +
                         "      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Obtener cliVenAdj a partir de un data row
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        private cliVenAdj getClivenadjFromDataRow(DataRow fila)
        {
            // Expects the columns returned by SELECT * FROM cliVenAdj. id and fecha are read as
            // required, because Convert.ToInt32 and Convert.ToDateTime throw on DBNull; every
            // other column goes through a nullable getter.
            cliVenAdj clivenadj = new cliVenAdj();
            clivenadj.id = Convert.ToInt32(fila["id"]);
            clivenadj.idcliven = FactoriaConexionSqlServer.getNullableInt(fila["idcliven"]);
            clivenadj.adjunto = FactoriaConexionSqlServer.getNullableString(fila["adjunto"]);
            clivenadj.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            clivenadj.fecha = Convert.ToDateTime(fila["fecha"]);
            clivenadj.fechaftp = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaftp"]);
            clivenadj.subidoftp = FactoriaConexionSqlServer.getNullableShort(fila["subidoftp"]);
            clivenadj.ubicacion = FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
            clivenadj.fase = FactoriaConexionSqlServer.getNullableString(fila["fase"]);
            clivenadj.tipodocumento = FactoriaConexionSqlServer.getNullableString(fila["tipodocumento"]);
            clivenadj.idcarpeta = FactoriaConexionSqlServer.getNullableInt(fila["idcarpeta"]);
            return clivenadj;
        }

        //Read cliVenAdj
        public cliVenAdj buscarClivenadj(string instancia, int numEmpresa, int id)
        {
            // SELECT * gives the mapper whatever columns the table has; it needs the eleven it
            // names. A missing id returns null instead of throwing, unlike buscarVencimiento's
            // default.
            string sql = " SELECT * " +
                         "   FROM [cliVenAdj] " +
                        "  WHERE \r\n" +
                        "      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];

                return getClivenadjFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds its SQL with AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos instead of a literal
        /// string. It asks only for AdjuntosVencimientos, with filtrarPorVencimiento set, and
        /// renames the three clivto_ fields to fecha, Linea2 and nombre.
        /// </summary>
        public DataTable obtenerAdjuntosVencimiento(string instancia, int numEmpresa, int id_vencimiento, bool tienePropAdj = false, bool estandarizarCampos = false)
        {
            string sql = string.Empty;

            FiltrosConsultaAdjuntos filtros = new FiltrosConsultaAdjuntos() { filtrarPorVencimiento = true };

            AliasCamposConsultaAdjuntos aliasCampos =
                new AliasCamposConsultaAdjuntos()
                {
                    clivto_fechadcto = "fecha",
                    clivto_idadjunto = "Linea2",
                    clivto_nombrecarta = "nombre"
                };

            sql = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(
                                                                        new List<IncluyeAdjuntosEnConsulta>() { IncluyeAdjuntosEnConsulta.AdjuntosVencimientos }, filtros,
                                                                        false, estandarizarCampos, null, false, false, aliasCampos);

            // When tienePropAdj is true, the generated query is passed through
            // propiedadesAdjun.SQLBuildPropAdj. That call is given "fecha", the same name assigned
            // to clivto_fechadcto above, so renaming that alias means changing this argument too.
            // estandarizarCampos is passed to both builders so they agree on naming.
            if (tienePropAdj)
                sql = propiedadesAdjun.SQLBuildPropAdj(sql, estandarizarCampos, "fecha", "idAdjun", "propiedadesAdjun", true, "@icodcli");

            List<Parametro> parametros = new List<Parametro>();
            // id_vencimiento is the only value bound for the generated query.
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id_vencimiento", id_vencimiento));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        #region Métodos para vencimiento

        /// <summary>
        /// Crea una lista de parámetros con la vencimientos dada
        /// </summary>
        /// <param name="vencimientos"></param>
        /// <returns></returns>
        private List<Parametro> crearParametrosVencimientos(vencimientos vencimientos)
        {
            // Builds four values with id first. crearVencimientos keeps the id entry, because its
            // output parameter is named @idRetorno.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", vencimientos.id));
            parametros.Add(new Parametro(DbType.Int32, "indice", vencimientos.indice));
            parametros.Add(new Parametro(DbType.String, "grupo", vencimientos.grupo));
            parametros.Add(new Parametro(DbType.Int32, "idramopredef", vencimientos.idramopredef));
            return parametros;
        }

        // Create Vencimientos
        public int crearVencimientos(string instancia, int numEmpresa, vencimientos vencimientos)
        {
            // Inserts one vencimientos row and returns the identity through @idRetorno. The passed
            // object is not updated with it.
            string sql = " INSERT INTO [vencimientos] " +
                         "            ( " +
                         "               indice,\r\n" +
                         "               grupo,\r\n" +
                         "               idramopredef\r\n" +
                         "            ) " +
                         " VALUES " +
                         "            ( " +
                         "               @indice,\r\n" +
                         "               @grupo,\r\n" +
                         "               @idramopredef\r\n" +
                         "            )" +
                         " SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter resultado = new SqlParameter();
            resultado.DbType = DbType.Int32;
            resultado.ParameterName = "@idRetorno";
            resultado.Value = 0;
            resultado.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosVencimientos(vencimientos), resultado);

            return Convert.ToInt32(resultado.Value);
        }

        // Update Vencimientos
        public void actualizarVencimientos(string instancia, int numEmpresa, vencimientos vencimientos)
        {
            // Rewrites indice, grupo and idramopredef for the row with this id. No exception is
            // raised when the id does not exist.
            string sql = " UPDATE [vencimientos] SET " +
                         "      indice = @indice,\r\n" +
                         "      grupo = @grupo,\r\n" +
                         "      idramopredef = @idramopredef" +
                         " WHERE \r\n" +
                         "      id = @id ";
            int filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosVencimientos(vencimientos));
        }

        // Remove Vencimientos
        public void eliminarVencimientos(string instancia, int numEmpresa, int id)
        {
            // Deletes only the vencimientos row. Rows in vencimientosdetalles are removed one at a
            // time with eliminarVencimientosdetalles.
            string sql = " DELETE [vencimientos] " +
                         " WHERE \r\n" +
                         "      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Obtener vencimientos a partir de un data row
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        private vencimientos getVencimientosFromDataRow(DataRow fila)
        {
            // id and indice are required, since Convert.ToInt32 throws on DBNull. grupo and
            // idramopredef go through nullable getters.
            vencimientos vencimientos = new vencimientos();
            vencimientos.id = Convert.ToInt32(fila["id"]);
            vencimientos.indice = Convert.ToInt32(fila["indice"]);
            vencimientos.grupo = FactoriaConexionSqlServer.getNullableString(fila["grupo"]);
            vencimientos.idramopredef = FactoriaConexionSqlServer.getNullableInt(fila["idramopredef"]);
            return vencimientos;
        }

        //Read Vencimientos
        public vencimientos buscarVencimientos(string instancia, int numEmpresa, int id)
        {
            // Returns null when no row has this id, like buscarClivenadj and unlike
            // buscarVencimiento's default.
            string sql = " SELECT * " +
                         "   FROM [vencimientos] " +
                        "  WHERE \r\n" +
                        "      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];

                return getVencimientosFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Métodos para vencimientosdetalles

        /// <summary>
        /// Crea una lista de parámetros con la vencimientosdetalles dada
        /// </summary>
        /// <param name="vencimientosdetalles"></param>
        /// <returns></returns>
        private List<Parametro> crearParametrosVencimientosdetalles(vencimientosdetalles vencimientosdetalles)
        {
            // Builds three values with id first. crearVencimientosdetalles keeps the id entry,
            // because its output parameter is @idRetorno.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", vencimientosdetalles.id));
            parametros.Add(new Parametro(DbType.Int32, "codvencimiento", vencimientosdetalles.codvencimiento));
            parametros.Add(new Parametro(DbType.String, "descripcion", vencimientosdetalles.descripcion));
            return parametros;
        }

        // Create Vencimientosdetalles
        public int crearVencimientosdetalles(string instancia, int numEmpresa, vencimientosdetalles vencimientosdetalles)
        {
            // Uses the same identity pattern as crearVencimientos. codvencimiento ties the new
            // detail to a vencimientos row, matching what obtenerVencimientosDetalles filters on.
            string sql = " INSERT INTO [vencimientosdetalles] " +
                         "            ( " +
                         "               codvencimiento,\r\n" +
                         "               descripcion\r\n" +
                         "            ) " +
                         " VALUES " +
                         "            ( " +
                         "               @codvencimiento,\r\n" +
                         "               @descripcion\r\n" +
                         "            )" +
                         " SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter resultado = new SqlParameter();
            resultado.DbType = DbType.Int32;
            resultado.ParameterName = "@idRetorno";
            resultado.Value = 0;
            resultado.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosVencimientosdetalles(vencimientosdetalles), resultado);

            return Convert.ToInt32(resultado.Value);
        }

        // Update Vencimientosdetalles
        public void actualizarVencimientosdetalles(string instancia, int numEmpresa, vencimientosdetalles vencimientosdetalles)
        {
            // Rewrites codvencimiento and descripcion for the row with this id. No exception is
            // raised when the id does not exist.
            string sql = " UPDATE [vencimientosdetalles] SET " +
                         "      codvencimiento = @codvencimiento,\r\n" +
                         "      descripcion = @descripcion" +
                         " WHERE \r\n" +
                         "      id = @id ";
            int filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosVencimientosdetalles(vencimientosdetalles));
        }

        // Remove Vencimientosdetalles
        public void eliminarVencimientosdetalles(string instancia, int numEmpresa, int id)
        {
            // Deletes one detail row by id. A missing id is not reported.
            string sql = " DELETE [vencimientosdetalles] " +
                         " WHERE \r\n" +
                         "      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int filasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Obtener vencimientosdetalles a partir de un data row
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        private vencimientosdetalles getVencimientosdetallesFromDataRow(DataRow fila)
        {
            // id is required through Convert.ToInt32. codvencimiento and descripcion go through
            // nullable getters.
            vencimientosdetalles vencimientosdetalles = new vencimientosdetalles();
            vencimientosdetalles.id = Convert.ToInt32(fila["id"]);
            vencimientosdetalles.codvencimiento = FactoriaConexionSqlServer.getNullableInt(fila["codvencimiento"]);
            vencimientosdetalles.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            return vencimientosdetalles;
        }

        //Read Vencimientosdetalles
        public vencimientosdetalles buscarVencimientosdetalles(string instancia, int numEmpresa, int id)
        {
            // Returns null when no row has this id.
            string sql = " SELECT * " +
                         "   FROM [vencimientosdetalles] " +
                        "  WHERE \r\n" +
                        "      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];

                return getVencimientosdetallesFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }

        #endregion


        /// <summary>
        /// Returns the contents of a file tied to the instance, read through
        /// Parametr.obtenerContenidoFichero. No database is involved, so no numEmpresa is needed.
        /// </summary>
        public List<string> obtenerListaFormaPago(String instancia)
        {
            return Parametr.obtenerContenidoFichero(instancia, "DBCboFormaPago_Vencimientos.dat");
        }

        /// <summary>
        /// Works like obtenerListaFormaPago, reading a different file.
        /// </summary>
        public List<string> obtenerListaCampo2(String instancia)
        {
            return Parametr.obtenerContenidoFichero(instancia, "DBcboCampo2_Vencimientos.dat");
        }

        /// <summary>
        /// Works like obtenerListaFormaPago, reading a different file.
        /// </summary>
        public List<string> obtenerListaCampo4(String instancia)
        {
            return Parametr.obtenerContenidoFichero(instancia, "DBcboCampo4_Vencimientos.dat");
        }

        /// <summary>
        /// With a null filtro, every row is returned and parametros stays null. Otherwise the WHERE
        /// text and its parameters both come from the same SqlFilter, so the placeholders in
        /// CreateWhere must match the names in CreateParams. string.Format with no placeholders
        /// returns the text unchanged.
        /// </summary>
        internal DataTable obtenerCliVencimientosFiltro(string instancia, int numEmpresa, SqlFilter filtro)
        {
            string sql = string.Format("SELECT * FROM clivencimientos");

            List<Parametro> parametros = null;
            if (filtro != null)
            {
                sql += string.Format(" WHERE {0}", filtro.CreateWhere());
                // ToList copies whatever CreateParams yields into the List<Parametro> that
                // ejecutarConsultaLectura takes.
                parametros = filtro.CreateParams().ToList();
            }

            List<string> campos = new List<string>();
            campos.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, campos);
        }
    }
}
