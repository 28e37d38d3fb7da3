/*
 * Maps the tipoficherocli table to and from the tipoficherocli entity; each row holds display
 * flags keyed by icod and looked up by tipobd. Three string constants spell out the columns
 * written by INSERT and UPDATE, and crearParametrosTipoficherocli supplies a parameter for every
 * name they use, plus icod. These lists must stay in step: a @name in the SQL with no parameter
 * makes the statement fail, and a column and value out of position write the wrong value. Reading
 * goes the other way: obtenerTipoficherocli fetches a row by tipobd and tipoficherocliFromDataRow
 * copies whichever columns it finds into a new entity. crearTipoficherocli computes the next icod
 * itself before inserting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ClientesDao
{
    public partial class ClientesDaoEntityFramework
    {
        private const string CAMPOS_TIPOFICHEROCLI = 
            "bcalcularedadmescli, bfechaaltacli, bnumcli, busucli, bverestadocli, bverfechabajacli, " +
            "bvernacionalidadcli, bvernatjuridicacli, bvernatjuridicaotros, bvernomcomercialcli, bverotrosdatoscampo1, bverotrosdatoscampo10, " +
            "bverotrosdatoscampo11, bverotrosdatoscampo12, bverotrosdatoscampo13, bverotrosdatoscampo14, bverotrosdatoscampo15, bverotrosdatoscampo16, " +
            "bverotrosdatoscampo17, bverotrosdatoscampo18, bverotrosdatoscampo19, bverotrosdatoscampo2, bverotrosdatoscampo20, bverotrosdatoscampo21, " +
            "bverotrosdatoscampo22, bverotrosdatoscampo23, bverotrosdatoscampo24, bverotrosdatoscampo3, bverotrosdatoscampo4, bverotrosdatoscampo5, " +
            "bverotrosdatoscampo6, bverotrosdatoscampo7, bverotrosdatoscampo8, bverotrosdatoscampo9, bverotrosdatoscampofecha1, bverotrosdatoscampofecha2, " +
            "bverotrosdatoscampofecha3, bverotrosdatoscampofecha4, bverotrosdatoscampofecha5, bverotrosdatoscampofecha6, bverotrosdatoscampofecha7, bverotrosdatoscampofecha8, " +
            "bverotrosdatoscargo, bverotrosdatosdepartamento, bverotrosdatosedad, bverotrosdatosempresa, bverotrosdatosfechanacimiento, bverotrosdatosfechapermiso, " +
            "bverotrosdatosnie, bverotrosdatosnumempleados, bverotrosdatosorigen, bverotrosdatospasaporte, bverotrosdatosperso74, bverotrosdatosperso75, " +
            "bverotrosdatosperso76, bverotrosdatosperso77, bverotrosdatosperso78, bverotrosdatosperso79, bverotrosdatospersofecha2, bverotrosdatospersofecha3, bverotrosdatospersofecha4, " +
            "bverotrosdatospersofecha5, bverotrosdatospersofecha6, bverotrosdatospersofecha7, bverotrosdatospersofecha8, bverotrosdatospersofecha9, bverotrosdatossector, " +
            "bverotrosdatostarjetaresidencia, bverotrosdatoszona, bVerPaisCliente, bvertipoficherocli, tipobd, tipofichero, " +
            "verfichaampliada, verotrosdatos2cli, verotrosdatos3cli ";
        private const string VALORES_TIPOFICHEROCLI = 
            "@bcalcularedadmescli, @bfechaaltacli, @bnumcli, @busucli, @bverestadocli, @bverfechabajacli, " +
            "@bvernacionalidadcli, @bvernatjuridicacli, @bvernatjuridicaotros, @bvernomcomercialcli, @bverotrosdatoscampo1, @bverotrosdatoscampo10, " +
            "@bverotrosdatoscampo11, @bverotrosdatoscampo12, @bverotrosdatoscampo13, @bverotrosdatoscampo14, @bverotrosdatoscampo15, @bverotrosdatoscampo16, " +
            "@bverotrosdatoscampo17, @bverotrosdatoscampo18, @bverotrosdatoscampo19, @bverotrosdatoscampo2, @bverotrosdatoscampo20, @bverotrosdatoscampo21, " +
            "@bverotrosdatoscampo22, @bverotrosdatoscampo23, @bverotrosdatoscampo24, @bverotrosdatoscampo3, @bverotrosdatoscampo4, @bverotrosdatoscampo5, " +
            "@bverotrosdatoscampo6, @bverotrosdatoscampo7, @bverotrosdatoscampo8, @bverotrosdatoscampo9, @bverotrosdatoscampofecha1, @bverotrosdatoscampofecha2, " +
            "@bverotrosdatoscampofecha3, @bverotrosdatoscampofecha4, @bverotrosdatoscampofecha5, @bverotrosdatoscampofecha6, @bverotrosdatoscampofecha7, @bverotrosdatoscampofecha8, " +
            "@bverotrosdatoscargo, @bverotrosdatosdepartamento, @bverotrosdatosedad, @bverotrosdatosempresa, @bverotrosdatosfechanacimiento, @bverotrosdatosfechapermiso, " +
            "@bverotrosdatosnie, @bverotrosdatosnumempleados, @bverotrosdatosorigen, @bverotrosdatospasaporte, @bverotrosdatosperso74, @bverotrosdatosperso75, " +
            "@bverotrosdatosperso76, @bverotrosdatosperso77, @bverotrosdatosperso78, @bverotrosdatosperso79, @bverotrosdatospersofecha2, @bverotrosdatospersofecha3, @bverotrosdatospersofecha4, " +
            "@bverotrosdatospersofecha5, @bverotrosdatospersofecha6, @bverotrosdatospersofecha7, @bverotrosdatospersofecha8, @bverotrosdatospersofecha9, @bverotrosdatossector, " +
            "@bverotrosdatostarjetaresidencia, @bverotrosdatoszona, @bVerPaisCliente, @bvertipoficherocli, @tipobd, @tipofichero, " +
            "@verfichaampliada, @verotrosdatos2cli, @verotrosdatos3cli ";
        /// <summary>
        /// SET clause for actualizarTipoficherocli. Each column is paired with its parameter by
        /// name, so order does not matter here. icod is left out and appears only in the WHERE
        /// clause. Every listed column is overwritten from the entity, so callers must pass a fully
        /// loaded entity, not one holding only the changed fields.
        /// </summary>
        private const string ACTUALIZAR_TIPOFICHEROCLI = 
            "bcalcularedadmescli = @bcalcularedadmescli, bfechaaltacli = @bfechaaltacli, bnumcli = @bnumcli, busucli = @busucli, " +
            "bverestadocli = @bverestadocli, bverfechabajacli = @bverfechabajacli, bvernacionalidadcli = @bvernacionalidadcli, bvernatjuridicacli = @bvernatjuridicacli, " +
            "bvernatjuridicaotros = @bvernatjuridicaotros, bvernomcomercialcli = @bvernomcomercialcli, bverotrosdatoscampo1 = @bverotrosdatoscampo1, bverotrosdatoscampo10 = @bverotrosdatoscampo10, " +
            "bverotrosdatoscampo11 = @bverotrosdatoscampo11, bverotrosdatoscampo12 = @bverotrosdatoscampo12, bverotrosdatoscampo13 = @bverotrosdatoscampo13, bverotrosdatoscampo14 = @bverotrosdatoscampo14, " +
            "bverotrosdatoscampo15 = @bverotrosdatoscampo15, bverotrosdatoscampo16 = @bverotrosdatoscampo16, bverotrosdatoscampo17 = @bverotrosdatoscampo17, bverotrosdatoscampo18 = @bverotrosdatoscampo18, " +
            "bverotrosdatoscampo19 = @bverotrosdatoscampo19, bverotrosdatoscampo2 = @bverotrosdatoscampo2, bverotrosdatoscampo20 = @bverotrosdatoscampo20, bverotrosdatoscampo21 = @bverotrosdatoscampo21, " +
            "bverotrosdatoscampo22 = @bverotrosdatoscampo22, bverotrosdatoscampo23 = @bverotrosdatoscampo23, bverotrosdatoscampo24 = @bverotrosdatoscampo24, bverotrosdatoscampo3 = @bverotrosdatoscampo3, " +
            "bverotrosdatoscampo4 = @bverotrosdatoscampo4, bverotrosdatoscampo5 = @bverotrosdatoscampo5, bverotrosdatoscampo6 = @bverotrosdatoscampo6, bverotrosdatoscampo7 = @bverotrosdatoscampo7, " +
            "bverotrosdatoscampo8 = @bverotrosdatoscampo8, bverotrosdatoscampo9 = @bverotrosdatoscampo9, bverotrosdatoscampofecha1 = @bverotrosdatoscampofecha1, bverotrosdatoscampofecha2 = @bverotrosdatoscampofecha2, " +
            "bverotrosdatoscampofecha3 = @bverotrosdatoscampofecha3, bverotrosdatoscampofecha4 = @bverotrosdatoscampofecha4, bverotrosdatoscampofecha5 = @bverotrosdatoscampofecha5, bverotrosdatoscampofecha6 = @bverotrosdatoscampofecha6, " +
            "bverotrosdatoscampofecha7 = @bverotrosdatoscampofecha7, bverotrosdatoscampofecha8 = @bverotrosdatoscampofecha8, bverotrosdatoscargo = @bverotrosdatoscargo, bverotrosdatosdepartamento = @bverotrosdatosdepartamento, " +
            "bverotrosdatosedad = @bverotrosdatosedad, bverotrosdatosempresa = @bverotrosdatosempresa, bverotrosdatosfechanacimiento = @bverotrosdatosfechanacimiento, bverotrosdatosfechapermiso = @bverotrosdatosfechapermiso, " +
            "bverotrosdatosnie = @bverotrosdatosnie, bverotrosdatosnumempleados = @bverotrosdatosnumempleados, bverotrosdatosorigen = @bverotrosdatosorigen, bverotrosdatospasaporte = @bverotrosdatospasaporte, " +
            "bverotrosdatosperso74 = @bverotrosdatosperso74, bverotrosdatosperso75 = @bverotrosdatosperso75, bverotrosdatosperso76 = @bverotrosdatosperso76, bverotrosdatosperso77 = @bverotrosdatosperso77, " +
            "bverotrosdatosperso78 = @bverotrosdatosperso78, bverotrosdatosperso79 = @bverotrosdatosperso79, bverotrosdatospersofecha2 = @bverotrosdatospersofecha2, bverotrosdatospersofecha3 = @bverotrosdatospersofecha3, bverotrosdatospersofecha4 = @bverotrosdatospersofecha4, " +
            "bverotrosdatospersofecha5 = @bverotrosdatospersofecha5, bverotrosdatospersofecha6 = @bverotrosdatospersofecha6, bverotrosdatospersofecha7 = @bverotrosdatospersofecha7, bverotrosdatospersofecha8 = @bverotrosdatospersofecha8, " +
            "bverotrosdatospersofecha9 = @bverotrosdatospersofecha9, bverotrosdatossector = @bverotrosdatossector, bverotrosdatostarjetaresidencia = @bverotrosdatostarjetaresidencia, bverotrosdatoszona = @bverotrosdatoszona, " +
            "bVerPaisCliente = @bVerPaisCliente, bvertipoficherocli = @bvertipoficherocli, tipobd = @tipobd, tipofichero = @tipofichero, " +
            "verfichaampliada = @verfichaampliada, verotrosdatos2cli = @verotrosdatos2cli, verotrosdatos3cli = @verotrosdatos3cli ";

        /// <summary>
        /// Builds the single parameter set used by both INSERT and UPDATE: icod first, then one
        /// entry per name in the constants. Most flags are bound as Int16, bVerPaisCliente as
        /// Boolean, tipobd and the three verfichaampliada/verotrosdatos values as Int32, and
        /// tipofichero as String. A new field needs both its name and a DbType that fits its
        /// column.
        /// </summary>
        private List<Parametro> crearParametrosTipoficherocli(tipoficherocli tipoficherocli)
        {
            List<Parametro> parametros = new List<Parametro>();
            // icod is the key: the INSERT stores the value crearTipoficherocli has just computed,
            // and the UPDATE uses it only in its WHERE clause.
            parametros.Add(new Parametro(DbType.Int32, "icod", tipoficherocli.icod));
            parametros.Add(new Parametro(DbType.Int16, "bcalcularedadmescli", tipoficherocli.bcalcularedadmescli));
            parametros.Add(new Parametro(DbType.Int16, "bfechaaltacli", tipoficherocli.bfechaaltacli));
            parametros.Add(new Parametro(DbType.Int16, "bnumcli", tipoficherocli.bnumcli));
            parametros.Add(new Parametro(DbType.Int16, "busucli", tipoficherocli.busucli));
            parametros.Add(new Parametro(DbType.Int16, "bverestadocli", tipoficherocli.bverestadocli));
            parametros.Add(new Parametro(DbType.Int16, "bverfechabajacli", tipoficherocli.bverfechabajacli));
            parametros.Add(new Parametro(DbType.Int16, "bvernacionalidadcli", tipoficherocli.bvernacionalidadcli));
            parametros.Add(new Parametro(DbType.Int16, "bvernatjuridicacli", tipoficherocli.bvernatjuridicacli));
            parametros.Add(new Parametro(DbType.Int16, "bvernatjuridicaotros", tipoficherocli.bvernatjuridicaotros));
            parametros.Add(new Parametro(DbType.Int16, "bvernomcomercialcli", tipoficherocli.bvernomcomercialcli));
            // Parameters are matched to @names by name, so their order in this list does not need
            // to follow the constants.
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo1", tipoficherocli.bverotrosdatoscampo1));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo10", tipoficherocli.bverotrosdatoscampo10));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo11", tipoficherocli.bverotrosdatoscampo11));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo12", tipoficherocli.bverotrosdatoscampo12));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo13", tipoficherocli.bverotrosdatoscampo13));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo14", tipoficherocli.bverotrosdatoscampo14));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo15", tipoficherocli.bverotrosdatoscampo15));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo16", tipoficherocli.bverotrosdatoscampo16));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo17", tipoficherocli.bverotrosdatoscampo17));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo18", tipoficherocli.bverotrosdatoscampo18));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo19", tipoficherocli.bverotrosdatoscampo19));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo2", tipoficherocli.bverotrosdatoscampo2));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo20", tipoficherocli.bverotrosdatoscampo20));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo21", tipoficherocli.bverotrosdatoscampo21));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo22", tipoficherocli.bverotrosdatoscampo22));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo23", tipoficherocli.bverotrosdatoscampo23));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo24", tipoficherocli.bverotrosdatoscampo24));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo3", tipoficherocli.bverotrosdatoscampo3));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo4", tipoficherocli.bverotrosdatoscampo4));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo5", tipoficherocli.bverotrosdatoscampo5));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo6", tipoficherocli.bverotrosdatoscampo6));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo7", tipoficherocli.bverotrosdatoscampo7));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo8", tipoficherocli.bverotrosdatoscampo8));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampo9", tipoficherocli.bverotrosdatoscampo9));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampofecha1", tipoficherocli.bverotrosdatoscampofecha1));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampofecha2", tipoficherocli.bverotrosdatoscampofecha2));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampofecha3", tipoficherocli.bverotrosdatoscampofecha3));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampofecha4", tipoficherocli.bverotrosdatoscampofecha4));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampofecha5", tipoficherocli.bverotrosdatoscampofecha5));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampofecha6", tipoficherocli.bverotrosdatoscampofecha6));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampofecha7", tipoficherocli.bverotrosdatoscampofecha7));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscampofecha8", tipoficherocli.bverotrosdatoscampofecha8));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoscargo", tipoficherocli.bverotrosdatoscargo));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosdepartamento", tipoficherocli.bverotrosdatosdepartamento));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosedad", tipoficherocli.bverotrosdatosedad));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosempresa", tipoficherocli.bverotrosdatosempresa));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosfechanacimiento", tipoficherocli.bverotrosdatosfechanacimiento));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosfechapermiso", tipoficherocli.bverotrosdatosfechapermiso));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosnie", tipoficherocli.bverotrosdatosnie));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosnumempleados", tipoficherocli.bverotrosdatosnumempleados));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosorigen", tipoficherocli.bverotrosdatosorigen));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatospasaporte", tipoficherocli.bverotrosdatospasaporte));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosperso74", tipoficherocli.bverotrosdatosperso74));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosperso75", tipoficherocli.bverotrosdatosperso75));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosperso76", tipoficherocli.bverotrosdatosperso76));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosperso77", tipoficherocli.bverotrosdatosperso77));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosperso78", tipoficherocli.bverotrosdatosperso78));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatosperso79", tipoficherocli.bverotrosdatosperso79));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatospersofecha2", tipoficherocli.bverotrosdatospersofecha2));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatospersofecha3", tipoficherocli.bverotrosdatospersofecha3));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatospersofecha4", tipoficherocli.bverotrosdatospersofecha4));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatospersofecha5", tipoficherocli.bverotrosdatospersofecha5));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatospersofecha6", tipoficherocli.bverotrosdatospersofecha6));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatospersofecha7", tipoficherocli.bverotrosdatospersofecha7));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatospersofecha8", tipoficherocli.bverotrosdatospersofecha8));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatospersofecha9", tipoficherocli.bverotrosdatospersofecha9));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatossector", tipoficherocli.bverotrosdatossector));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatostarjetaresidencia", tipoficherocli.bverotrosdatostarjetaresidencia));
            parametros.Add(new Parametro(DbType.Int16, "bverotrosdatoszona", tipoficherocli.bverotrosdatoszona));
            // The only flag bound as Boolean rather than Int16; tipoficherocliFromDataRow reads it
            // back through getNullableBool.
            parametros.Add(new Parametro(DbType.Boolean, "bVerPaisCliente", tipoficherocli.bVerPaisCliente));
            parametros.Add(new Parametro(DbType.Int16, "bvertipoficherocli", tipoficherocli.bvertipoficherocli));
            // tipobd is the lookup value used by obtenerTipoficherocli and the sort key of
            // FindTipoFicheroCli. It is separate from the icod key.
            parametros.Add(new Parametro(DbType.Int32, "tipobd", tipoficherocli.tipobd));
            parametros.Add(new Parametro(DbType.String, "tipofichero", tipoficherocli.tipofichero));
            // These three Int32 values are read back with getNullableInt and a 0 fallback, unlike
            // the nullable Int16 flags.
            parametros.Add(new Parametro(DbType.Int32, "verfichaampliada", tipoficherocli.verfichaampliada));
            parametros.Add(new Parametro(DbType.Int32, "verotrosdatos2cli", tipoficherocli.verotrosdatos2cli));
            parametros.Add(new Parametro(DbType.Int32, "verotrosdatos3cli", tipoficherocli.verotrosdatos3cli));

            return parametros;
        }

        /// <summary>
        /// Static, so any DataRow can be converted without a DAO instance. Every column except icod
        /// is guarded by Columns.Contains, so a row from a query that selected fewer columns still
        /// converts. Properties whose columns are missing keep whatever a new tipoficherocli
        /// instance starts with.
        /// </summary>
        public static tipoficherocli tipoficherocliFromDataRow(DataRow fila)
        {
            tipoficherocli tipoficherocli = new tipoficherocli();
            // icod is read without a guard and converted with Convert.ToInt32. The row must
            // therefore contain icod: a missing column throws from the DataRow indexer, and a
            // DBNull value throws in the conversion.
            tipoficherocli.icod = Convert.ToInt32(fila["icod"]);
            // The Int16-style flags are assigned straight from getNullableShort with no fallback.
            // The bool and int columns further down substitute false or 0 through ??.
            if (fila.Table.Columns.Contains("bcalcularedadmescli")) tipoficherocli.bcalcularedadmescli = FactoriaConexionSqlServer.getNullableShort(fila["bcalcularedadmescli"]);
            if (fila.Table.Columns.Contains("bfechaaltacli")) tipoficherocli.bfechaaltacli = FactoriaConexionSqlServer.getNullableShort(fila["bfechaaltacli"]);
            if (fila.Table.Columns.Contains("bnumcli")) tipoficherocli.bnumcli = FactoriaConexionSqlServer.getNullableShort(fila["bnumcli"]);
            if (fila.Table.Columns.Contains("busucli")) tipoficherocli.busucli = FactoriaConexionSqlServer.getNullableShort(fila["busucli"]);
            if (fila.Table.Columns.Contains("bverestadocli")) tipoficherocli.bverestadocli = FactoriaConexionSqlServer.getNullableShort(fila["bverestadocli"]);
            // These two columns are read when present but appear in none of the write lists.
            // Changes to them on the entity are not stored by crearTipoficherocli or
            // actualizarTipoficherocli.
            if (fila.Table.Columns.Contains("bvercontactocli")) tipoficherocli.bvercontactocli = FactoriaConexionSqlServer.getNullableShort(fila["bvercontactocli"]);
            if (fila.Table.Columns.Contains("bvercontactootros")) tipoficherocli.bvercontactootros = FactoriaConexionSqlServer.getNullableShort(fila["bvercontactootros"]);
            if (fila.Table.Columns.Contains("bverfechabajacli")) tipoficherocli.bverfechabajacli = FactoriaConexionSqlServer.getNullableShort(fila["bverfechabajacli"]);
            if (fila.Table.Columns.Contains("bvernacionalidadcli")) tipoficherocli.bvernacionalidadcli = FactoriaConexionSqlServer.getNullableShort(fila["bvernacionalidadcli"]);
            if (fila.Table.Columns.Contains("bvernatjuridicacli")) tipoficherocli.bvernatjuridicacli = FactoriaConexionSqlServer.getNullableShort(fila["bvernatjuridicacli"]);
            if (fila.Table.Columns.Contains("bvernatjuridicaotros")) tipoficherocli.bvernatjuridicaotros = FactoriaConexionSqlServer.getNullableShort(fila["bvernatjuridicaotros"]);
            if (fila.Table.Columns.Contains("bvernomcomercialcli")) tipoficherocli.bvernomcomercialcli = FactoriaConexionSqlServer.getNullableShort(fila["bvernomcomercialcli"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo1")) tipoficherocli.bverotrosdatoscampo1 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo1"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo10")) tipoficherocli.bverotrosdatoscampo10 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo10"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo11")) tipoficherocli.bverotrosdatoscampo11 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo11"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo12")) tipoficherocli.bverotrosdatoscampo12 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo12"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo13")) tipoficherocli.bverotrosdatoscampo13 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo13"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo14")) tipoficherocli.bverotrosdatoscampo14 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo14"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo15")) tipoficherocli.bverotrosdatoscampo15 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo15"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo16")) tipoficherocli.bverotrosdatoscampo16 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo16"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo17")) tipoficherocli.bverotrosdatoscampo17 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo17"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo18")) tipoficherocli.bverotrosdatoscampo18 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo18"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo19")) tipoficherocli.bverotrosdatoscampo19 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo19"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo2")) tipoficherocli.bverotrosdatoscampo2 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo2"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo20")) tipoficherocli.bverotrosdatoscampo20 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo20"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo21")) tipoficherocli.bverotrosdatoscampo21 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo21"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo22")) tipoficherocli.bverotrosdatoscampo22 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo22"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo23")) tipoficherocli.bverotrosdatoscampo23 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo23"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo24")) tipoficherocli.bverotrosdatoscampo24 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo24"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo3")) tipoficherocli.bverotrosdatoscampo3 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo3"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo4")) tipoficherocli.bverotrosdatoscampo4 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo4"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo5")) tipoficherocli.bverotrosdatoscampo5 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo5"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo6")) tipoficherocli.bverotrosdatoscampo6 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo6"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo7")) tipoficherocli.bverotrosdatoscampo7 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo7"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo8")) tipoficherocli.bverotrosdatoscampo8 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo8"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampo9")) tipoficherocli.bverotrosdatoscampo9 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampo9"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampofecha1")) tipoficherocli.bverotrosdatoscampofecha1 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampofecha1"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampofecha2")) tipoficherocli.bverotrosdatoscampofecha2 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampofecha2"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampofecha3")) tipoficherocli.bverotrosdatoscampofecha3 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampofecha3"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampofecha4")) tipoficherocli.bverotrosdatoscampofecha4 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampofecha4"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampofecha5")) tipoficherocli.bverotrosdatoscampofecha5 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampofecha5"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampofecha6")) tipoficherocli.bverotrosdatoscampofecha6 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampofecha6"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampofecha7")) tipoficherocli.bverotrosdatoscampofecha7 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampofecha7"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscampofecha8")) tipoficherocli.bverotrosdatoscampofecha8 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscampofecha8"]);
            if (fila.Table.Columns.Contains("bverotrosdatoscargo")) tipoficherocli.bverotrosdatoscargo = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoscargo"]);
            if (fila.Table.Columns.Contains("bverotrosdatosdepartamento")) tipoficherocli.bverotrosdatosdepartamento = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosdepartamento"]);
            if (fila.Table.Columns.Contains("bverotrosdatosedad")) tipoficherocli.bverotrosdatosedad = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosedad"]);
            if (fila.Table.Columns.Contains("bverotrosdatosempresa")) tipoficherocli.bverotrosdatosempresa = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosempresa"]);
            if (fila.Table.Columns.Contains("bverotrosdatosfechanacimiento")) tipoficherocli.bverotrosdatosfechanacimiento = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosfechanacimiento"]);
            if (fila.Table.Columns.Contains("bverotrosdatosfechapermiso")) tipoficherocli.bverotrosdatosfechapermiso = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosfechapermiso"]);
            if (fila.Table.Columns.Contains("bverotrosdatosnie")) tipoficherocli.bverotrosdatosnie = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosnie"]);
            if (fila.Table.Columns.Contains("bverotrosdatosnumempleados")) tipoficherocli.bverotrosdatosnumempleados = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosnumempleados"]);
            if (fila.Table.Columns.Contains("bverotrosdatosorigen")) tipoficherocli.bverotrosdatosorigen = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosorigen"]);
            if (fila.Table.Columns.Contains("bverotrosdatospasaporte")) tipoficherocli.bverotrosdatospasaporte = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatospasaporte"]);
            if (fila.Table.Columns.Contains("bverotrosdatosperso74")) tipoficherocli.bverotrosdatosperso74 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosperso74"]);
            if (fila.Table.Columns.Contains("bverotrosdatosperso75")) tipoficherocli.bverotrosdatosperso75 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosperso75"]);
            if (fila.Table.Columns.Contains("bverotrosdatosperso76")) tipoficherocli.bverotrosdatosperso76 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosperso76"]);
            if (fila.Table.Columns.Contains("bverotrosdatosperso77")) tipoficherocli.bverotrosdatosperso77 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosperso77"]);
            if (fila.Table.Columns.Contains("bverotrosdatosperso78")) tipoficherocli.bverotrosdatosperso78 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosperso78"]);
            if (fila.Table.Columns.Contains("bverotrosdatosperso79")) tipoficherocli.bverotrosdatosperso79 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatosperso79"]);
            if (fila.Table.Columns.Contains("bverotrosdatospersofecha2")) tipoficherocli.bverotrosdatospersofecha2 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatospersofecha2"]);
            if (fila.Table.Columns.Contains("bverotrosdatospersofecha3")) tipoficherocli.bverotrosdatospersofecha3 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatospersofecha3"]);
            if (fila.Table.Columns.Contains("bverotrosdatospersofecha4")) tipoficherocli.bverotrosdatospersofecha4 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatospersofecha4"]);
            if (fila.Table.Columns.Contains("bverotrosdatospersofecha5")) tipoficherocli.bverotrosdatospersofecha5 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatospersofecha5"]);
            if (fila.Table.Columns.Contains("bverotrosdatospersofecha6")) tipoficherocli.bverotrosdatospersofecha6 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatospersofecha6"]);
            if (fila.Table.Columns.Contains("bverotrosdatospersofecha7")) tipoficherocli.bverotrosdatospersofecha7 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatospersofecha7"]);
            if (fila.Table.Columns.Contains("bverotrosdatospersofecha8")) tipoficherocli.bverotrosdatospersofecha8 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatospersofecha8"]);
            if (fila.Table.Columns.Contains("bverotrosdatospersofecha9")) tipoficherocli.bverotrosdatospersofecha9 = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatospersofecha9"]);
            if (fila.Table.Columns.Contains("bverotrosdatossector")) tipoficherocli.bverotrosdatossector = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatossector"]);
            if (fila.Table.Columns.Contains("bverotrosdatostarjetaresidencia")) tipoficherocli.bverotrosdatostarjetaresidencia = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatostarjetaresidencia"]);
            if (fila.Table.Columns.Contains("bverotrosdatoszona")) tipoficherocli.bverotrosdatoszona = FactoriaConexionSqlServer.getNullableShort(fila["bverotrosdatoszona"]);
            // ?? false turns a null result into false, so this method never assigns null to
            // bVerPaisCliente.
            if (fila.Table.Columns.Contains("bVerPaisCliente")) tipoficherocli.bVerPaisCliente = FactoriaConexionSqlServer.getNullableBool(fila["bVerPaisCliente"]) ?? false;
            if (fila.Table.Columns.Contains("bvertipoficherocli")) tipoficherocli.bvertipoficherocli = FactoriaConexionSqlServer.getNullableShort(fila["bvertipoficherocli"]);
            // tipobd and the three later integers fall back to 0 in the same way. tipofichero, a
            // string, keeps whatever getNullableString returns.
            if (fila.Table.Columns.Contains("tipobd")) tipoficherocli.tipobd = FactoriaConexionSqlServer.getNullableInt(fila["tipobd"]) ?? 0;
            if (fila.Table.Columns.Contains("tipofichero")) tipoficherocli.tipofichero = FactoriaConexionSqlServer.getNullableString(fila["tipofichero"]);
            if (fila.Table.Columns.Contains("verfichaampliada")) tipoficherocli.verfichaampliada = FactoriaConexionSqlServer.getNullableInt(fila["verfichaampliada"]) ?? 0;
            if (fila.Table.Columns.Contains("verotrosdatos2cli")) tipoficherocli.verotrosdatos2cli = FactoriaConexionSqlServer.getNullableInt(fila["verotrosdatos2cli"]) ?? 0;
            if (fila.Table.Columns.Contains("verotrosdatos3cli")) tipoficherocli.verotrosdatos3cli = FactoriaConexionSqlServer.getNullableInt(fila["verotrosdatos3cli"]) ?? 0;

            return tipoficherocli;
        }

        public DataTable FindTipoFicheroCli(string instancia, int numEmpresa)
        {
            // Returns every row as a DataTable sorted by tipobd. It takes no parameters, so it
            // calls the overload that accepts only connection and SQL.
            string sql = " SELECT * FROM [tipoficherocli] ORDER BY tipobd ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        public DataRow obtenerTipoficherocli(string instancia, int numEmpresa, int tipobd)
        {
            string sql = " SELECT * FROM [tipoficherocli] WHERE tipobd = @tipobd ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipobd", tipobd));

            // The full row set comes back as a DataTable; only its first row is used below.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Returns null when no row has this tipobd. If several rows share it, only the first
            // one returned is kept, and without an ORDER BY the database decides which that is.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public tipoficherocli FindTipoFicheroCliPorTipobd(string instancia, int numEmpresa, int tipobd)
        {
            // A null row passes straight through as null, so tipoficherocliFromDataRow only ever
            // receives an actual row.
            DataRow fila = obtenerTipoficherocli(instancia, numEmpresa, tipobd);

            return fila != null ? tipoficherocliFromDataRow(fila) : null;
        }

        /// <summary>
        /// Assigns the key in code rather than in the database. It reads the current maximum icod,
        /// adds one and writes the result into the passed entity, overwriting any icod the caller
        /// set. It then inserts the row and returns that value.
        /// </summary>
        public int crearTipoficherocli(string instancia, int numEmpresa, tipoficherocli tipoficherocli)
        {
            // The alias maxcodigo names the single column read back on the next line.
            string sql = "SELECT MAX(icod) as 'maxcodigo' FROM tipoficherocli ";
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
            // MAX over an empty table yields one row holding NULL, which the DBNull check turns
            // into 0, so the first icod becomes 1; with a maximum of 4 the new row gets 5. Numbers
            // below the maximum freed by deletions are not reused. Deleting the highest icod lets
            // the next insert take that number again.
            tipoficherocli.icod = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;

            // icod is prepended by hand because the constants leave it out. The column and value
            // lists are concatenated so that their entries stay in matching positions.
            sql = " INSERT INTO [tipoficherocli] (icod, " + CAMPOS_TIPOFICHEROCLI + ") VALUES (@icod, " + VALORES_TIPOFICHEROCLI + ") ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTipoficherocli(tipoficherocli));

            // Returns the value now also stored in tipoficherocli.icod, so callers can read it
            // from either place.
            return tipoficherocli.icod;
        }

        /// <summary>
        /// Overwrites the row whose icod equals the entity's icod; if no row has that icod, the
        /// UPDATE matches nothing.
        /// </summary>
        public void actualizarTipoficherocli(string instancia, int numEmpresa, tipoficherocli tipoficherocli)
        {
            // Uses the same builder as the insert, so @icod is there for the WHERE clause and
            // every SET entry has its value.
            string sql = " UPDATE [tipoficherocli] SET " + ACTUALIZAR_TIPOFICHEROCLI + " WHERE icod = @icod ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTipoficherocli(tipoficherocli));
        }
    }
}
