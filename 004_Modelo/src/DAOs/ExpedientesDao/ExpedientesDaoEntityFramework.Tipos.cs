/*
 * Maintains the catalogue tables behind expedientes in a company database: expediente types
 * (tipoexp), matter types (tipoasun), procedures (procedi) and payment modes per type
 * (expmodalidadescobro). It also keeps the group names for tipoasun and procedi in the shared
 * combovalores table. Every operation gets its connection from ObtenerConfiguracion, using
 * instancia and numEmpresa, or instancia alone for group names, and runs parameterised SQL through
 * FactoriaConexionSqlServer. New rows get codigo as MAX plus one and orden as the next free
 * position, so each create reads the table before it writes. The three column constants and
 * crearParametrosTipoexp describe one column set and must change together;
 * parsearFilaTipoExpediente is their reading side.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;

namespace Modelo.DAOs.ExpedientesDao
{
    public partial class ExpedientesDaoEntityFramework
    {
        /// <summary>
        /// Column list for the INSERT into tipoexp. codigo and orden are left out because
        /// crearTipoexp puts them in front of this list itself. Each name needs a matching
        /// placeholder at the same position in VALORES_TIPOEXP.
        /// </summary>
        private const string CAMPOS_TIPOEXP = 
            "areaprofesional, bexportarxml, bvernigexp, bverprocedimiento, bverrefcliente, bverrefpropia, bvertipoasunto, clave, " +
            "codigobonificacion, contador, contenidos, descripcionexp, etipanelcampotipo1, etipanelcampotipo2, etipanelcampotipo3, etipanelcampotipo4, " +
            "etipanelcampotipo5, etipanelcampotipo6, etipanelcampotipo7, etipanelfechatipo1, etipanelfechatipo2, etipanelfechatipo3, grupo, horasformacion, " +
            "horaspresencial, horaspromocion, horastotal, itipoasun, itipoprocedi, modalidad, nivel, objetivos, " +
            "observaciones, promocion, tbexpedien, tbprevexpedien, tipo, tipoaccion, tipoexp, url, " +
            "usuario ";
        private const string VALORES_TIPOEXP = 
            "@areaprofesional, @bexportarxml, @bvernigexp, @bverprocedimiento, @bverrefcliente, @bverrefpropia, @bvertipoasunto, @clave, " +
            "@codigobonificacion, @contador, @contenidos, @descripcionexp, @etipanelcampotipo1, @etipanelcampotipo2, @etipanelcampotipo3, @etipanelcampotipo4, " +
            "@etipanelcampotipo5, @etipanelcampotipo6, @etipanelcampotipo7, @etipanelfechatipo1, @etipanelfechatipo2, @etipanelfechatipo3, @grupo, @horasformacion, " +
            "@horaspresencial, @horaspromocion, @horastotal, @itipoasun, @itipoprocedi, @modalidad, @nivel, @objetivos, " +
            "@observaciones, @promocion, @tbexpedien, @tbprevexpedien, @tipo, @tipoaccion, @tipoexp, @url, " +
            "@usuario ";
        /// <summary>
        /// SET clause for actualizarTipoexp over the same columns. codigo appears only in the WHERE
        /// and orden is not set here, so a type's position changes only through
        /// actualizarTipoExpediente.
        /// </summary>
        private const string ACTUALIZAR_TIPOEXP = 
            "areaprofesional = @areaprofesional, bexportarxml = @bexportarxml, bvernigexp = @bvernigexp, bverprocedimiento = @bverprocedimiento, bverrefcliente = @bverrefcliente, " +
            "bverrefpropia = @bverrefpropia, bvertipoasunto = @bvertipoasunto, clave = @clave, codigobonificacion = @codigobonificacion, contador = @contador, " +
            "contenidos = @contenidos, descripcionexp = @descripcionexp, etipanelcampotipo1 = @etipanelcampotipo1, etipanelcampotipo2 = @etipanelcampotipo2, etipanelcampotipo3 = @etipanelcampotipo3, " +
            "etipanelcampotipo4 = @etipanelcampotipo4, etipanelcampotipo5 = @etipanelcampotipo5, etipanelcampotipo6 = @etipanelcampotipo6, etipanelcampotipo7 = @etipanelcampotipo7, etipanelfechatipo1 = @etipanelfechatipo1, " +
            "etipanelfechatipo2 = @etipanelfechatipo2, etipanelfechatipo3 = @etipanelfechatipo3, grupo = @grupo, horasformacion = @horasformacion, horaspresencial = @horaspresencial, " +
            "horaspromocion = @horaspromocion, horastotal = @horastotal, itipoasun = @itipoasun, itipoprocedi = @itipoprocedi, modalidad = @modalidad, " +
            "nivel = @nivel, objetivos = @objetivos, observaciones = @observaciones, promocion = @promocion, tbexpedien = @tbexpedien, " +
            "tbprevexpedien = @tbprevexpedien, tipo = @tipo, tipoaccion = @tipoaccion, tipoexp = @tipoexp, url = @url, " +
            "usuario = @usuario ";

        /// <summary>
        /// Makes one parameter per column named in the three constants, plus codigo. The same list
        /// serves both the INSERT values and the UPDATE, where codigo binds the WHERE.
        /// </summary>
        private List<Parametro> crearParametrosTipoexp(tipoexp tipoexp)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "areaprofesional", tipoexp.areaprofesional));
            // bexportarxml and promocion go out as Int16, the same width parsearFilaTipoExpediente
            // reads them back with through getNullableShort. The bver flags are Int32.
            parametros.Add(new Parametro(DbType.Int16, "bexportarxml", tipoexp.bexportarxml));
            parametros.Add(new Parametro(DbType.Int32, "bvernigexp", tipoexp.bvernigexp));
            parametros.Add(new Parametro(DbType.Int32, "bverprocedimiento", tipoexp.bverprocedimiento));
            parametros.Add(new Parametro(DbType.Int32, "bverrefcliente", tipoexp.bverrefcliente));
            parametros.Add(new Parametro(DbType.Int32, "bverrefpropia", tipoexp.bverrefpropia));
            parametros.Add(new Parametro(DbType.Int32, "bvertipoasunto", tipoexp.bvertipoasunto));
            parametros.Add(new Parametro(DbType.String, "clave", tipoexp.clave));
            // codigo is not in CAMPOS_TIPOEXP. It supplies @codigo both to the INSERT and to the
            // WHERE of actualizarTipoexp.
            parametros.Add(new Parametro(DbType.Int32, "codigo", tipoexp.codigo));
            parametros.Add(new Parametro(DbType.String, "codigobonificacion", tipoexp.codigobonificacion));
            parametros.Add(new Parametro(DbType.Int32, "contador", tipoexp.contador));
            parametros.Add(new Parametro(DbType.String, "contenidos", tipoexp.contenidos));
            parametros.Add(new Parametro(DbType.String, "descripcionexp", tipoexp.descripcionexp));
            parametros.Add(new Parametro(DbType.String, "etipanelcampotipo1", tipoexp.etipanelcampotipo1));
            parametros.Add(new Parametro(DbType.String, "etipanelcampotipo2", tipoexp.etipanelcampotipo2));
            parametros.Add(new Parametro(DbType.String, "etipanelcampotipo3", tipoexp.etipanelcampotipo3));
            parametros.Add(new Parametro(DbType.String, "etipanelcampotipo4", tipoexp.etipanelcampotipo4));
            parametros.Add(new Parametro(DbType.String, "etipanelcampotipo5", tipoexp.etipanelcampotipo5));
            parametros.Add(new Parametro(DbType.String, "etipanelcampotipo6", tipoexp.etipanelcampotipo6));
            parametros.Add(new Parametro(DbType.String, "etipanelcampotipo7", tipoexp.etipanelcampotipo7));
            parametros.Add(new Parametro(DbType.String, "etipanelfechatipo1", tipoexp.etipanelfechatipo1));
            parametros.Add(new Parametro(DbType.String, "etipanelfechatipo2", tipoexp.etipanelfechatipo2));
            parametros.Add(new Parametro(DbType.String, "etipanelfechatipo3", tipoexp.etipanelfechatipo3));
            parametros.Add(new Parametro(DbType.String, "grupo", tipoexp.grupo));
            parametros.Add(new Parametro(DbType.Int32, "horasformacion", tipoexp.horasformacion));
            parametros.Add(new Parametro(DbType.Int32, "horaspresencial", tipoexp.horaspresencial));
            parametros.Add(new Parametro(DbType.Int32, "horaspromocion", tipoexp.horaspromocion));
            parametros.Add(new Parametro(DbType.Int32, "horastotal", tipoexp.horastotal));
            parametros.Add(new Parametro(DbType.Int32, "itipoasun", tipoexp.itipoasun));
            parametros.Add(new Parametro(DbType.Int32, "itipoprocedi", tipoexp.itipoprocedi));
            parametros.Add(new Parametro(DbType.String, "modalidad", tipoexp.modalidad));
            parametros.Add(new Parametro(DbType.String, "nivel", tipoexp.nivel));
            parametros.Add(new Parametro(DbType.String, "objetivos", tipoexp.objetivos));
            parametros.Add(new Parametro(DbType.String, "observaciones", tipoexp.observaciones));
            parametros.Add(new Parametro(DbType.Int16, "promocion", tipoexp.promocion));
            parametros.Add(new Parametro(DbType.String, "tbexpedien", tipoexp.tbexpedien));
            parametros.Add(new Parametro(DbType.String, "tbprevexpedien", tipoexp.tbprevexpedien));
            parametros.Add(new Parametro(DbType.String, "tipo", tipoexp.tipo));
            parametros.Add(new Parametro(DbType.String, "tipoaccion", tipoexp.tipoaccion));
            // The column is named tipoexp but the entity property is tipoexp1.
            // parsearFilaTipoExpediente maps it back the same way.
            parametros.Add(new Parametro(DbType.String, "tipoexp", tipoexp.tipoexp1));
            parametros.Add(new Parametro(DbType.String, "url", tipoexp.url));
            parametros.Add(new Parametro(DbType.String, "usuario", tipoexp.usuario));

            return parametros;
        }

        /// <summary>
        /// Builds a tipoexp from a row of any SELECT on tipoexp. Only codigo is required; every
        /// other field is copied only when its column exists, so a narrow SELECT leaves the missing
        /// properties at their defaults instead of throwing.
        /// </summary>
        public tipoexp parsearFilaTipoExpediente(DataRow fila)
        {
            tipoexp tipoexp = new tipoexp();
            // The DataRow indexer throws for a missing column and Convert.ToInt32 fails on DBNull,
            // so a row without a usable codigo cannot be parsed.
            tipoexp.codigo = Convert.ToInt32(fila["codigo"]);
            if (fila.Table.Columns.Contains("areaprofesional")) tipoexp.areaprofesional = FactoriaConexionSqlServer.getNullableString(fila["areaprofesional"]);
            if (fila.Table.Columns.Contains("bexportarxml")) tipoexp.bexportarxml = FactoriaConexionSqlServer.getNullableShort(fila["bexportarxml"]);
            // The bver flags, horaspromocion and horastotal turn NULL into 0, so a NULL bvernigexp
            // reads back as 0. contador, horasformacion, horaspresencial, itipoasun and
            // itipoprocedi keep null.
            if (fila.Table.Columns.Contains("bvernigexp")) tipoexp.bvernigexp = FactoriaConexionSqlServer.getNullableInt(fila["bvernigexp"]) ?? 0;
            if (fila.Table.Columns.Contains("bverprocedimiento")) tipoexp.bverprocedimiento = FactoriaConexionSqlServer.getNullableInt(fila["bverprocedimiento"]) ?? 0;
            if (fila.Table.Columns.Contains("bverrefcliente")) tipoexp.bverrefcliente = FactoriaConexionSqlServer.getNullableInt(fila["bverrefcliente"]) ?? 0;
            if (fila.Table.Columns.Contains("bverrefpropia")) tipoexp.bverrefpropia = FactoriaConexionSqlServer.getNullableInt(fila["bverrefpropia"]) ?? 0;
            if (fila.Table.Columns.Contains("bvertipoasunto")) tipoexp.bvertipoasunto = FactoriaConexionSqlServer.getNullableInt(fila["bvertipoasunto"]) ?? 0;
            if (fila.Table.Columns.Contains("clave")) tipoexp.clave = FactoriaConexionSqlServer.getNullableString(fila["clave"]);
            if (fila.Table.Columns.Contains("codigobonificacion")) tipoexp.codigobonificacion = FactoriaConexionSqlServer.getNullableString(fila["codigobonificacion"]);
            if (fila.Table.Columns.Contains("contador")) tipoexp.contador = FactoriaConexionSqlServer.getNullableInt(fila["contador"]);
            if (fila.Table.Columns.Contains("contenidos")) tipoexp.contenidos = FactoriaConexionSqlServer.getNullableString(fila["contenidos"]);
            if (fila.Table.Columns.Contains("descripcionexp")) tipoexp.descripcionexp = FactoriaConexionSqlServer.getNullableString(fila["descripcionexp"]);
            if (fila.Table.Columns.Contains("etipanelcampotipo1")) tipoexp.etipanelcampotipo1 = FactoriaConexionSqlServer.getNullableString(fila["etipanelcampotipo1"]);
            if (fila.Table.Columns.Contains("etipanelcampotipo2")) tipoexp.etipanelcampotipo2 = FactoriaConexionSqlServer.getNullableString(fila["etipanelcampotipo2"]);
            if (fila.Table.Columns.Contains("etipanelcampotipo3")) tipoexp.etipanelcampotipo3 = FactoriaConexionSqlServer.getNullableString(fila["etipanelcampotipo3"]);
            if (fila.Table.Columns.Contains("etipanelcampotipo4")) tipoexp.etipanelcampotipo4 = FactoriaConexionSqlServer.getNullableString(fila["etipanelcampotipo4"]);
            if (fila.Table.Columns.Contains("etipanelcampotipo5")) tipoexp.etipanelcampotipo5 = FactoriaConexionSqlServer.getNullableString(fila["etipanelcampotipo5"]);
            if (fila.Table.Columns.Contains("etipanelcampotipo6")) tipoexp.etipanelcampotipo6 = FactoriaConexionSqlServer.getNullableString(fila["etipanelcampotipo6"]);
            if (fila.Table.Columns.Contains("etipanelcampotipo7")) tipoexp.etipanelcampotipo7 = FactoriaConexionSqlServer.getNullableString(fila["etipanelcampotipo7"]);
            if (fila.Table.Columns.Contains("etipanelfechatipo1")) tipoexp.etipanelfechatipo1 = FactoriaConexionSqlServer.getNullableString(fila["etipanelfechatipo1"]);
            if (fila.Table.Columns.Contains("etipanelfechatipo2")) tipoexp.etipanelfechatipo2 = FactoriaConexionSqlServer.getNullableString(fila["etipanelfechatipo2"]);
            if (fila.Table.Columns.Contains("etipanelfechatipo3")) tipoexp.etipanelfechatipo3 = FactoriaConexionSqlServer.getNullableString(fila["etipanelfechatipo3"]);
            if (fila.Table.Columns.Contains("grupo")) tipoexp.grupo = FactoriaConexionSqlServer.getNullableString(fila["grupo"]);
            if (fila.Table.Columns.Contains("horasformacion")) tipoexp.horasformacion = FactoriaConexionSqlServer.getNullableInt(fila["horasformacion"]);
            if (fila.Table.Columns.Contains("horaspresencial")) tipoexp.horaspresencial = FactoriaConexionSqlServer.getNullableInt(fila["horaspresencial"]);
            if (fila.Table.Columns.Contains("horaspromocion")) tipoexp.horaspromocion = FactoriaConexionSqlServer.getNullableInt(fila["horaspromocion"]) ?? 0;
            if (fila.Table.Columns.Contains("horastotal")) tipoexp.horastotal = FactoriaConexionSqlServer.getNullableInt(fila["horastotal"]) ?? 0;
            if (fila.Table.Columns.Contains("itipoasun")) tipoexp.itipoasun = FactoriaConexionSqlServer.getNullableInt(fila["itipoasun"]);
            if (fila.Table.Columns.Contains("itipoprocedi")) tipoexp.itipoprocedi = FactoriaConexionSqlServer.getNullableInt(fila["itipoprocedi"]);
            if (fila.Table.Columns.Contains("modalidad")) tipoexp.modalidad = FactoriaConexionSqlServer.getNullableString(fila["modalidad"]);
            if (fila.Table.Columns.Contains("nivel")) tipoexp.nivel = FactoriaConexionSqlServer.getNullableString(fila["nivel"]);
            if (fila.Table.Columns.Contains("objetivos")) tipoexp.objetivos = FactoriaConexionSqlServer.getNullableString(fila["objetivos"]);
            if (fila.Table.Columns.Contains("observaciones")) tipoexp.observaciones = FactoriaConexionSqlServer.getNullableString(fila["observaciones"]);
            if (fila.Table.Columns.Contains("promocion")) tipoexp.promocion = FactoriaConexionSqlServer.getNullableShort(fila["promocion"]);
            if (fila.Table.Columns.Contains("tbexpedien")) tipoexp.tbexpedien = FactoriaConexionSqlServer.getNullableString(fila["tbexpedien"]);
            if (fila.Table.Columns.Contains("tbprevexpedien")) tipoexp.tbprevexpedien = FactoriaConexionSqlServer.getNullableString(fila["tbprevexpedien"]);
            if (fila.Table.Columns.Contains("tipo")) tipoexp.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            if (fila.Table.Columns.Contains("tipoaccion")) tipoexp.tipoaccion = FactoriaConexionSqlServer.getNullableString(fila["tipoaccion"]);
            // The column tipoexp feeds the property tipoexp1, matching how crearParametrosTipoexp
            // binds it.
            if (fila.Table.Columns.Contains("tipoexp")) tipoexp.tipoexp1 = FactoriaConexionSqlServer.getNullableString(fila["tipoexp"]);
            if (fila.Table.Columns.Contains("url")) tipoexp.url = FactoriaConexionSqlServer.getNullableString(fila["url"]);
            if (fila.Table.Columns.Contains("usuario")) tipoexp.usuario = FactoriaConexionSqlServer.getNullableString(fila["usuario"]);

            // The per-type visibility of the Otros Datos fields, which that tab reads by name.
            foreach (var propiedad in typeof(tipoexp).GetProperties().Where(p => p.Name.StartsWith("bverotrosdatos") && fila.Table.Columns.Contains(p.Name)))
                propiedad.SetValue(tipoexp, FactoriaConexionSqlServer.getNullableShort(fila[propiedad.Name]));
            return tipoexp;
        }

        /// <summary>
        /// Inserts a tipoexp and returns its codigo, which is also written back into the entity the
        /// caller passed.
        /// </summary>
        public int crearTipoexp(string instancia, int numEmpresa, tipoexp tipoexp)
        {
            string sql;

            // A codigo below 1, such as the default 0 of a new entity, asks for a generated code.
            // A positive codigo is inserted exactly as given.
            if (tipoexp.codigo < 1)
            {
                sql = "SELECT MAX(codigo) as 'maxcodigo' FROM tipoexp ";
                DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

                // MAX is NULL on an empty table, which gives code 1. Example: with existing codes
                // 1, 2 and 5, MAX is 5 and the new type gets 6.
                tipoexp.codigo = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;
            }

            sql = " INSERT INTO [tipoexp] (codigo, orden, " + CAMPOS_TIPOEXP + ") VALUES (@codigo, @orden, " + VALORES_TIPOEXP + ") ";
            List<Parametro> parametros = crearParametrosTipoexp(tipoexp);
            // orden is one more than the highest orden in the table, so the new type sorts last in
            // obtenerTiposExpediente.
            parametros.Add(new Parametro(DbType.Int32, "orden", obtenerSiguienteOrdenTipoExpediente(instancia, numEmpresa)));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return tipoexp.codigo;
        }

        /// <summary>
        /// Overwrites every column in ACTUALIZAR_TIPOEXP from the entity, on the row whose codigo
        /// matches. orden and codigo stay as they were.
        /// </summary>
        public void actualizarTipoexp(string instancia, int numEmpresa, tipoexp tipoexp)
        {
            string sql = " UPDATE [tipoexp] SET " + ACTUALIZAR_TIPOEXP + " WHERE codigo = @codigo ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTipoexp(tipoexp));
        }

        /// <summary>
        /// Narrower update that sets orden along with tipoexp, contador, tbexpedien and
        /// descripcionexp. It is the path in this class through which a type's position in the list
        /// changes.
        /// </summary>
        public void actualizarTipoExpediente(string instancia, int numEmpresa, int codigo, int orden, string tipoexp, int contador, string tbexpedien, string descripcionexp)
        {
            string sql = " UPDATE [tipoexp] SET orden = @orden, tipoexp = @tipoexp, contador = @contador, tbexpedien = @tbexpedien, descripcionexp = @descripcionexp WHERE codigo = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));
            parametros.Add(new Parametro(DbType.String, "tipoexp", tipoexp));
            parametros.Add(new Parametro(DbType.Int32, "contador", contador));
            parametros.Add(new Parametro(DbType.String, "tbexpedien", tbexpedien));
            parametros.Add(new Parametro(DbType.String, "descripcionexp", descripcionexp));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// There is no WHERE clause, so the same tbexpedien value is written to every row of
        /// tipoexp in that company.
        /// </summary>
        public void actualizarPestañasTipoexp(string instancia, int numEmpresa, string pestanas)
        {
            string sql = " UPDATE [tipoexp] SET tbexpedien = @tbexpedien ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tbexpedien", pestanas));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Deletes by codigo without checking anything. TipoExpAsignadoaExpediente is the method
        /// that tests whether an expedien row still refers to the type through itipoexp.
        /// </summary>
        public void eliminarTipoExpediente(string instancia, int numEmpresa, int codigo)
        {
            string sql = " DELETE [tipoexp] WHERE codigo = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Counts expedien rows whose itipoexp equals codigo and passes that COUNT query to
        /// existeEnTabla.
        /// </summary>
        public bool TipoExpAsignadoaExpediente(string instancia, int numEmpresa, int codigo)
        {
            string sql = " SELECT COUNT(*) FROM [expedien] WHERE itipoexp = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            return existeEnTabla(instancia, numEmpresa, sql, parametros);
        }

        /// <summary>
        /// Returns null when no row has that codigo. Otherwise the first row goes through
        /// parsearFilaTipoExpediente.
        /// </summary>
        public tipoexp obtenerTipoExpediente(string instancia, int numEmpresa, int icodexp)
        {
            DataTable dt = obtenerTipoExpedienteDataTable(instancia, numEmpresa, icodexp);

            return dt.Rows.Count > 0 ? parsearFilaTipoExpediente(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Returns the raw SELECT * result for callers that need the DataTable itself;
        /// obtenerTipoExpediente is built on it.
        /// </summary>
        public DataTable obtenerTipoExpedienteDataTable(string instancia, int numEmpresa, int icodexp)
        {
            string sql = " SELECT * FROM [tipoexp] WHERE codigo = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", icodexp));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// With pestañaDinamica set, only types whose pestanadinamica column is 1 are returned.
        /// Ties in orden are broken by codigo, so the order is always the same.
        /// </summary>
        public DataTable obtenerTiposExpediente(string instancia, int numEmpresa, bool pestañaDinamica)
        {
            string sql = " SELECT * FROM [tipoexp] " + (pestañaDinamica ? " WHERE pestanadinamica = 1 " : "") + " ORDER BY orden, codigo ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, new List<string>() { "codigo" });
        }

        /// <summary>
        /// Finds a type by its tipoexp text. -1 comes back whenever the query yields no integer,
        /// for example when no type has that name.
        /// </summary>
        public int obtenerCodigoTipoExp(string instancia, int numEmpresa, string tipoexp)
        {
            string sql = " SELECT codigo FROM [tipoexp] WHERE tipoexp = @tipoexp ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tipoexp", tipoexp));

            return FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) ?? -1;
        }

        /// <summary>
        /// Shared by tipoexp, tipoasun and procedi; returns one more than the highest orden,
        /// optionally only within group indice. Example: orden values 1, 3 and 7 in group 2 give 8;
        /// an empty table or group has MAX NULL and gives 1.
        /// </summary>
        private int obtenerSiguienteOrden(string instancia, int numEmpresa, string tabla, int? indice)
        {
            // The table name is written into the SQL text because it cannot be a parameter. The
            // indice filter is added only when indice has a value; without it the maximum covers
            // the whole table.
            string sql = string.Format(" SELECT MAX(orden) FROM [{0}] ", tabla) + (indice.HasValue ? " WHERE indice = @indice " : "");
            List<Parametro> parametros = new List<Parametro>();
            // The indice parameter is added even when it is null. In that case the SQL has no
            // @indice placeholder to bind.
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));

            return (FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) ?? 0) + 1;
        }

        /// <summary>
        /// tipoexp has no grouping, so its next orden is always taken over the whole table.
        /// </summary>
        public int obtenerSiguienteOrdenTipoExpediente(string instancia, int numEmpresa)
        {
            return obtenerSiguienteOrden(instancia, numEmpresa, "tipoexp", null);
        }

        public int obtenerSiguienteOrdenTipoAsunto(string instancia, int numEmpresa, int? indice)
        {
            return obtenerSiguienteOrden(instancia, numEmpresa, "tipoasun", indice);
        }

        /// <summary>
        /// Moves a row of tipoasun or procedi (keyed by campoClave) into group indice, last in order.
        /// </summary>
        private void asignarGrupo(string instancia, int numEmpresa, string tabla, string campoClave, int codigo, int indice)
        {
            // The new orden is worked out from the rows already in group indice before the UPDATE
            // runs. If the row is already in that group, its own orden counts too. Example: if
            // group 3 holds orden up to 4, the row gets indice 3 and orden 5.
            string sql = string.Format(" UPDATE [{0}] SET indice = @indice, orden = @orden WHERE {1} = @codigo ", tabla, campoClave);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            parametros.Add(new Parametro(DbType.Int32, "orden", obtenerSiguienteOrden(instancia, numEmpresa, tabla, indice)));
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void asignarGrupoTipoAsunto(string instancia, int numEmpresa, int codigo, int indice)
        {
            asignarGrupo(instancia, numEmpresa, "tipoasun", "codigo", codigo, indice);
        }

        /// <summary>
        /// procedi is keyed by codproce rather than codigo, which is why asignarGrupo takes the key
        /// column name as an argument.
        /// </summary>
        public void asignarGrupoTipoProcedimiento(string instancia, int numEmpresa, int codproce, int indice)
        {
            asignarGrupo(instancia, numEmpresa, "procedi", "codproce", codproce, indice);
        }

        public int obtenerSiguienteOrdenTipoProcedimiento(string instancia, int numEmpresa, int? indice)
        {
            return obtenerSiguienteOrden(instancia, numEmpresa, "procedi", indice);
        }

        /// <summary>
        /// Reads only codigo and tipoasunto; orden and indice are not copied. The indexer throws if
        /// either of those two columns is missing from the row.
        /// </summary>
        public tipoasun getTipoAsunFromDataRow(DataRow fila)
        {
            tipoasun tipoasun = new tipoasun();
            tipoasun.codigo = FactoriaConexionSqlServer.getNullableInt(fila["codigo"]);
            tipoasun.tipoasunto = FactoriaConexionSqlServer.getNullableString(fila["tipoasunto"]);

            return tipoasun;
        }

        /// <summary>
        /// The procedi counterpart, loading only codproce and procedimiento.
        /// </summary>
        public procedi getTipoProcedimientoFromDataRow(DataRow fila)
        {
            procedi procedi = new procedi();
            procedi.codproce = FactoriaConexionSqlServer.getNullableInt(fila["codproce"]);
            procedi.procedimiento = FactoriaConexionSqlServer.getNullableString(fila["procedimiento"]);

            return procedi;
        }

        /// <summary>
        /// Unlike crearTipoexp, any codigo already on the entity is replaced. It is always
        /// MAX(codigo)+1, or 1 on an empty table, and is written into tipoasunto before the insert.
        /// </summary>
        public int crearTipoAsunto(string instancia, int numEmpresa, tipoasun tipoasunto)
        {
            string sql = "SELECT MAX(codigo) as 'maxcodigo' FROM tipoasun ";
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
            tipoasunto.codigo = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;

            // indice is not set, so the new row starts outside any group, and its orden is counted
            // over the whole table. obtenerTiposAsuntoDeGrupo with incluirNulos returns such rows
            // together with a group's own rows.
            sql = " INSERT INTO [tipoasun] (codigo, tipoasunto, orden) VALUES (@codigo, @tipoasunto, @orden) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", tipoasunto.codigo));
            parametros.Add(new Parametro(DbType.String, "tipoasunto", tipoasunto.tipoasunto));
            parametros.Add(new Parametro(DbType.Int32, "orden", obtenerSiguienteOrdenTipoAsunto(instancia, numEmpresa, null)));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // codigo was assigned just above, so Value always holds the new code here.
            return tipoasunto.codigo.Value;
        }

        /// <summary>
        /// orden is stored exactly as given and no other row is renumbered. Two types can therefore
        /// share an orden, and they then sort by codigo.
        /// </summary>
        public void actualizarTipoAsunto(string instancia, int numEmpresa, int codigo, int orden, string tipoasunto)
        {
            string sql = " UPDATE [tipoasun] SET orden = @orden, tipoasunto = @tipoasunto WHERE codigo = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));
            parametros.Add(new Parametro(DbType.String, "tipoasunto", tipoasunto));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Deletes by codigo without consulting tipoAsuntoAsignadoExpediente; that check is a
        /// separate call.
        /// </summary>
        public void eliminarTipoAsunto(string instancia, int numEmpresa, int codigo)
        {
            string sql = " DELETE [tipoasun] WHERE codigo = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Counts expedien rows that point at this type through itipoasunto.
        /// </summary>
        public bool tipoAsuntoAsignadoExpediente(string instancia, int numEmpresa, int codigo)
        {
            string sql = " SELECT COUNT(*) FROM [expedien] WHERE itipoasunto = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            return existeEnTabla(instancia, numEmpresa, sql, parametros);
        }

        /// <summary>
        /// Returns null when no row matches. Otherwise only codigo and tipoasunto are loaded into
        /// the result.
        /// </summary>
        public tipoasun obtenerTipoAsunto(string instancia, int numEmpresa, int icodasun)
        {
            string sql = " SELECT * FROM [tipoasun] WHERE codigo = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", icodasun));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return dt.Rows.Count > 0 ? getTipoAsunFromDataRow(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Returns every matter type whatever its group, in orden and then codigo order.
        /// </summary>
        public DataTable obtenerTiposAsunto(string instancia, int numEmpresa)
        {
            string sql = " SELECT * FROM [tipoasun] ORDER BY orden, codigo ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, new List<string>() { "codigo" });
        }

        /// <summary>
        /// With incluirNulos, rows with no group are returned too, such as those just made by
        /// crearTipoAsunto. Both kinds are mixed in a single orden, codigo sort.
        /// </summary>
        public DataTable obtenerTiposAsuntoDeGrupo(string instancia, int numEmpresa, int indice, bool incluirNulos)
        {
            string sql = " SELECT * FROM [tipoasun] WHERE indice = @indice " + (incluirNulos ? " OR indice IS NULL " : "") + " ORDER BY orden, codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, new List<string>() { "codigo" });
        }

        /// <summary>
        /// Numbers procedures the same way as crearTipoAsunto, on codproce: always MAX(codproce)+1,
        /// written back into the entity, with orden next over the whole table and no indice.
        /// </summary>
        public int crearTipoProcedimiento(string instancia, int numEmpresa, procedi procedimiento)
        {
            string sql = "SELECT MAX(codproce) as 'maxcodigo' FROM procedi ";
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
            procedimiento.codproce = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;

            sql = " INSERT INTO [procedi] (codproce, procedimiento, orden) VALUES (@codproce, @procedimiento, @orden) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codproce", procedimiento.codproce));
            parametros.Add(new Parametro(DbType.String, "procedimiento", procedimiento.procedimiento));
            parametros.Add(new Parametro(DbType.Int32, "orden", obtenerSiguienteOrdenTipoProcedimiento(instancia, numEmpresa, null)));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return procedimiento.codproce.Value;
        }

        /// <summary>
        /// Changes only the procedimiento text. orden and indice stay as they were; grouping is
        /// changed through asignarGrupoTipoProcedimiento.
        /// </summary>
        public void actualizarTipoProcedimiento(string instancia, int numEmpresa, procedi procedi)
        {
            string sql = " UPDATE [procedi] SET procedimiento = @procedimiento WHERE codproce = @codproce ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codproce", procedi.codproce));
            parametros.Add(new Parametro(DbType.String, "procedimiento", procedi.procedimiento));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Deletes by codproce without consulting tipoProcAsignadoExpediente.
        /// </summary>
        public void eliminarTipoProcedimiento(string instancia, int numEmpresa, int codproce)
        {
            string sql = " DELETE [procedi] WHERE codproce = @codproce ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codproce", codproce));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Here the expedien column is codproce, the same name as the key of procedi.
        /// </summary>
        public bool tipoProcAsignadoExpediente(string instancia, int numEmpresa, int codigo)
        {
            string sql = " SELECT COUNT(*) FROM [expedien] WHERE codproce = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            return existeEnTabla(instancia, numEmpresa, sql, parametros);
        }

        public procedi obtenerTipoProcedimiento(string instancia, int numEmpresa, int icodproce)
        {
            string sql = " SELECT * FROM [procedi] WHERE codproce = @codproce ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codproce", icodproce));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return dt.Rows.Count > 0 ? getTipoProcedimientoFromDataRow(dt.Rows[0]) : null;
        }

        public DataTable obtenerTiposProcedimiento(string instancia, int numEmpresa)
        {
            string sql = " SELECT * FROM [procedi] ORDER BY orden, codproce ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, new List<string>() { "codproce" });
        }

        /// <summary>
        /// procedi counterpart of obtenerTiposAsuntoDeGrupo, sorted by orden and then codproce.
        /// </summary>
        public DataTable obtenerTiposProcedimientoDeGrupo(string instancia, int numEmpresa, int indice, bool incluirNulos)
        {
            string sql = " SELECT * FROM [procedi] WHERE indice = @indice " + (incluirNulos ? " OR indice IS NULL " : "") + " ORDER BY orden, codproce ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, new List<string>() { "codproce" });
        }
            #region grupos

        /// <summary>
        /// Group names are stored in combovalores on the common connection of the instancia, not in
        /// a company database, so every company of that instancia shares them. Rows are selected by
        /// their tabla and campo pair, and sorting by id fixes each group's position.
        /// </summary>
        private DataTable obtenerTablaGrupos(string instancia, string tabla, string campo)
        {
            string sql = " SELECT id, valor FROM combovalores WHERE tabla = @tabla AND campo = @campo ORDER BY id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        private List<string> obtenerGrupos(string instancia, string tabla, string campo)
        {
            // Concatenating with "" turns a DBNull valor into an empty string instead of failing.
            // Each name's list index matches the row index cambiarGrupo uses.
            return obtenerTablaGrupos(instancia, tabla, campo).Rows.Cast<DataRow>().Select(fila => fila["valor"] + "").ToList();
        }

        /// <summary>
        /// Adds the name as a new combovalores row and returns true when at least one row was
        /// written. Names are not checked for duplicates.
        /// </summary>
        private bool añadirGrupo(string instancia, string tabla, string campo, string nombre)
        {
            string sql = " INSERT INTO combovalores (tabla, campo, valor) VALUES (@tabla, @campo, @valor) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            parametros.Add(new Parametro(DbType.String, "valor", nombre));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros) > 0;
        }

        /// <summary>
        /// linea is a position in the id-ordered list from obtenerTablaGrupos, not an id. Example:
        /// with ids 4, 9 and 12, linea 1 picks id 9, while linea 3 or -1 returns false without
        /// touching the database.
        /// </summary>
        private bool cambiarGrupo(string instancia, string tabla, string campo, int linea, string nombre, bool eliminar)
        {
            DataTable dt = obtenerTablaGrupos(instancia, tabla, campo);
            if (linea < 0 || linea >= dt.Rows.Count)
                return false;

            string sql = eliminar ? " DELETE combovalores WHERE id = @id " : " UPDATE combovalores SET valor = @valor WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", dt.Rows[linea]["id"]));
            // valor is sent for both statements; the DELETE simply has no @valor placeholder to
            // bind.
            parametros.Add(new Parametro(DbType.String, "valor", nombre));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros) > 0;
        }

        /// <summary>
        /// The tabla and campo pair, here procedi and tabProcedi, is what keeps this group list
        /// apart from the tipoasun one in combovalores.
        /// </summary>
        public List<string> obtenerGruposTipoProcedi(string instancia)
        {
            return obtenerGrupos(instancia, "procedi", "tabProcedi");
        }

        public bool AñadirGrupoTipoProcedi(string instancia, string nombre)
        {
            return añadirGrupo(instancia, "procedi", "tabProcedi", nombre);
        }

        public bool EliminarGrupoTipoProcedi(string instancia, int linea)
        {
            // The name is null because deleting ignores it; the group is chosen by its position
            // linea.
            return cambiarGrupo(instancia, "procedi", "tabProcedi", linea, null, true);
        }

        public bool ModificarGrupoTipoProcedi(string instancia, int linea, string nombre)
        {
            return cambiarGrupo(instancia, "procedi", "tabProcedi", linea, nombre, false);
        }

        public List<string> obtenerGruposTipoAsunto(string instancia)
        {
            return obtenerGrupos(instancia, "tipoasun", "tabAsunto");
        }

        public bool AñadirGrupoTipoAsunto(string instancia, string nombre)
        {
            return añadirGrupo(instancia, "tipoasun", "tabAsunto", nombre);
        }

        public bool EliminarGrupoTipoAsunto(string instancia, int linea)
        {
            return cambiarGrupo(instancia, "tipoasun", "tabAsunto", linea, null, true);
        }

        public bool ModificarGrupoTipoAsunto(string instancia, int linea, string nombre)
        {
            return cambiarGrupo(instancia, "tipoasun", "tabAsunto", linea, nombre, false);
        }

        #endregion
            /// <summary>
            /// Returns the payment modes set up for one tipoexp, sorted by id.
            /// </summary>
            public DataTable ObtenerModalidadesCobroExpedientePredef(string instancia, int numEmpresa, int codigoTipoExp)
        {
            string sql = " SELECT * FROM [expmodalidadescobro] WHERE itipoexp = @itipoexp ORDER BY id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "itipoexp", codigoTipoExp));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void EliminarExpmodalidadescobro(string instancia, int numEmpresa, int id)
        {
            string sql = " DELETE [expmodalidadescobro] WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
            public void CrearExpmodalidadescobro(string instancia, int numEmpresa, expModalidadesCobro expModalidadesCobro)
        {
            List<Parametro> parametros = GenericEntityHelper.CrearParametros(expModalidadesCobro).Where(p => p.nombre != "id").ToList();
            string sql = string.Format(" INSERT INTO [expmodalidadescobro] ({0}) VALUES ({1}) ", string.Join(", ", parametros.Select(p => p.nombre)), string.Join(", ", parametros.Select(p => "@" + p.nombre)));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void ActualizarExpmodalidadescobro(string instancia, int numEmpresa, expModalidadesCobro expModalidadesCobro)
        {
            List<Parametro> parametros = GenericEntityHelper.CrearParametros(expModalidadesCobro);
            string sql = string.Format(" UPDATE [expmodalidadescobro] SET {0} WHERE id = @id ", string.Join(", ", parametros.Where(p => p.nombre != "id").Select(p => p.nombre + " = @" + p.nombre)));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns null when no row has that id. Otherwise GenericEntityHelper.FromDataRow maps the
        /// row into an expModalidadesCobro.
        /// </summary>
        public expModalidadesCobro BuscarExpmodalidadescobro(string instancia, int numEmpresa, int id)
        {
            string sql = " SELECT * FROM [expmodalidadescobro] WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return dt.Rows.Count > 0 ? GenericEntityHelper.FromDataRow<expModalidadesCobro>(dt.Rows[0]) : null;
        }
    }
}
