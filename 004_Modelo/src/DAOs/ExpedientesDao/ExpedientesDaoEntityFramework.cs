/*
 * Reads and writes expediente records in the expedien table of a per-company SQL Server database,
 * and checks a few related tables. Every public method gets its connection from
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa). It then runs SQL text with named
 * parameters through FactoriaConexionSqlServer, which either fills a DataTable, returns a single
 * value or returns an affected-row count. A record is identified by the composite key inumexp plus
 * iyear, and crearParametrosClave builds that key for most lookups. Full-record writes use the
 * column constants and crearParametrosExpedien, while reads map rows back through
 * getExpedienFromDataRow, so these pieces must all name the same columns. The remaining methods
 * answer yes/no questions by counting rows, or read and write single columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ExpedientesDao
{
    public partial class ExpedientesDaoEntityFramework
    {
        /// <summary>
        /// Column list for the INSERT in Create. It is matched by position with VALORES_EXPEDIEN,
        /// so a column added, removed or moved here must change at the same place there, and must
        /// also get a parameter in crearParametrosExpedien and a mapping in getExpedienFromDataRow.
        /// It includes the key columns inumexp and iyear, so an insert always writes whatever key
        /// is on the entity when Create runs.
        /// </summary>
        private const string CAMPOS_EXPEDIEN = 
            "areaprofesional, bexportarxml, bindeterminada, campofechatipo1, campofechatipo2, campotipo1, campotipo2, clave, " +
            "codabocon, codabopro, codalumno, codcliente, codcliotro, codclipoten, codclitrabajador, codcompania, " +
            "codcontacto, codcontrario, codfinancieras, codigobonificacion, codjuzga, codmascota, codmutua, codpaciente, " +
            "codproce, codprocon, codpropro, codproveedor, codsubusu, codterceraedad, codvoluntario, contenidos, " +
            "costas, costasReconocidas, ctabancocaja, ctacobroexp, ctaimpagado, ctairpf, ctaiva, ctaprovgast, " +
            "ctaventas, descripcion, dfechaalta, estado, expediente, faseproc, fcuantia, fcuantiaReconocidas, " +
            "grupo, horasformacion, horaspresencial, horaspromocion, horastotal, inivelprivacidad, intereses, interesesReconocidos, " +
            "interesprev2, inumexp, irpf, itipoasunto, itipoexp, iva, iyear, modalidad, " +
            "NIG, nivel, notas, notas2, notas3, notas4, notas5, notas6, " +
            "objetivos, observaciones, ocupacion, promocion, snumasunto, srefabogado, srefcliente, srefprocurador, " +
            "tipo, tipoaccion, totcapitalprev2, TotEntPrevias, TotEntPrevias1, TotEntPrevias2, TotEntPrevias3, totentradasrecobros, " +
            "totpagosprev2, totprevias, totprevias1, totprevias2, totprevias3, totrecobros, totsalidasrecobros, TotSalPrevias, " +
            "TotSalPrevias1, TotSalPrevias2, TotSalPrevias3, ultactu, ultActuFechaAct, ultActuLinea, url, usuario ";
        /// <summary>
        /// Placeholders for Create's VALUES clause. The nth placeholder fills the nth column of
        /// CAMPOS_EXPEDIEN, and each name must equal a parameter name built in
        /// crearParametrosExpedien, or the insert has no value to bind.
        /// </summary>
        private const string VALORES_EXPEDIEN = 
            "@areaprofesional, @bexportarxml, @bindeterminada, @campofechatipo1, @campofechatipo2, @campotipo1, @campotipo2, @clave, " +
            "@codabocon, @codabopro, @codalumno, @codcliente, @codcliotro, @codclipoten, @codclitrabajador, @codcompania, " +
            "@codcontacto, @codcontrario, @codfinancieras, @codigobonificacion, @codjuzga, @codmascota, @codmutua, @codpaciente, " +
            "@codproce, @codprocon, @codpropro, @codproveedor, @codsubusu, @codterceraedad, @codvoluntario, @contenidos, " +
            "@costas, @costasReconocidas, @ctabancocaja, @ctacobroexp, @ctaimpagado, @ctairpf, @ctaiva, @ctaprovgast, " +
            "@ctaventas, @descripcion, @dfechaalta, @estado, @expediente, @faseproc, @fcuantia, @fcuantiaReconocidas, " +
            "@grupo, @horasformacion, @horaspresencial, @horaspromocion, @horastotal, @inivelprivacidad, @intereses, @interesesReconocidos, " +
            "@interesprev2, @inumexp, @irpf, @itipoasunto, @itipoexp, @iva, @iyear, @modalidad, " +
            "@NIG, @nivel, @notas, @notas2, @notas3, @notas4, @notas5, @notas6, " +
            "@objetivos, @observaciones, @ocupacion, @promocion, @snumasunto, @srefabogado, @srefcliente, @srefprocurador, " +
            "@tipo, @tipoaccion, @totcapitalprev2, @TotEntPrevias, @TotEntPrevias1, @TotEntPrevias2, @TotEntPrevias3, @totentradasrecobros, " +
            "@totpagosprev2, @totprevias, @totprevias1, @totprevias2, @totprevias3, @totrecobros, @totsalidasrecobros, @TotSalPrevias, " +
            "@TotSalPrevias1, @TotSalPrevias2, @TotSalPrevias3, @ultactu, @ultActuFechaAct, @ultActuLinea, @url, @usuario ";
        /// <summary>
        /// SET list for Update. It covers the same columns as CAMPOS_EXPEDIEN except inumexp and
        /// iyear, which are left out because Update uses them in its WHERE clause. As a result, the
        /// key of an existing record is never changed through Update.
        /// </summary>
        private const string ACTUALIZAR_EXPEDIEN = 
            "areaprofesional = @areaprofesional, bexportarxml = @bexportarxml, bindeterminada = @bindeterminada, campofechatipo1 = @campofechatipo1, campofechatipo2 = @campofechatipo2, " +
            "campotipo1 = @campotipo1, campotipo2 = @campotipo2, clave = @clave, codabocon = @codabocon, codabopro = @codabopro, " +
            "codalumno = @codalumno, codcliente = @codcliente, codcliotro = @codcliotro, codclipoten = @codclipoten, codclitrabajador = @codclitrabajador, " +
            "codcompania = @codcompania, codcontacto = @codcontacto, codcontrario = @codcontrario, codfinancieras = @codfinancieras, codigobonificacion = @codigobonificacion, " +
            "codjuzga = @codjuzga, codmascota = @codmascota, codmutua = @codmutua, codpaciente = @codpaciente, codproce = @codproce, " +
            "codprocon = @codprocon, codpropro = @codpropro, codproveedor = @codproveedor, codsubusu = @codsubusu, codterceraedad = @codterceraedad, " +
            "codvoluntario = @codvoluntario, contenidos = @contenidos, costas = @costas, costasReconocidas = @costasReconocidas, ctabancocaja = @ctabancocaja, " +
            "ctacobroexp = @ctacobroexp, ctaimpagado = @ctaimpagado, ctairpf = @ctairpf, ctaiva = @ctaiva, ctaprovgast = @ctaprovgast, " +
            "ctaventas = @ctaventas, descripcion = @descripcion, dfechaalta = @dfechaalta, estado = @estado, expediente = @expediente, " +
            "faseproc = @faseproc, fcuantia = @fcuantia, fcuantiaReconocidas = @fcuantiaReconocidas, grupo = @grupo, horasformacion = @horasformacion, " +
            "horaspresencial = @horaspresencial, horaspromocion = @horaspromocion, horastotal = @horastotal, inivelprivacidad = @inivelprivacidad, intereses = @intereses, " +
            "interesesReconocidos = @interesesReconocidos, interesprev2 = @interesprev2, irpf = @irpf, itipoasunto = @itipoasunto, itipoexp = @itipoexp, " +
            "iva = @iva, modalidad = @modalidad, NIG = @NIG, nivel = @nivel, notas = @notas, " +
            "notas2 = @notas2, notas3 = @notas3, notas4 = @notas4, notas5 = @notas5, notas6 = @notas6, " +
            "objetivos = @objetivos, observaciones = @observaciones, ocupacion = @ocupacion, promocion = @promocion, snumasunto = @snumasunto, " +
            "srefabogado = @srefabogado, srefcliente = @srefcliente, srefprocurador = @srefprocurador, tipo = @tipo, tipoaccion = @tipoaccion, " +
            "totcapitalprev2 = @totcapitalprev2, TotEntPrevias = @TotEntPrevias, TotEntPrevias1 = @TotEntPrevias1, TotEntPrevias2 = @TotEntPrevias2, TotEntPrevias3 = @TotEntPrevias3, " +
            "totentradasrecobros = @totentradasrecobros, totpagosprev2 = @totpagosprev2, totprevias = @totprevias, totprevias1 = @totprevias1, totprevias2 = @totprevias2, " +
            "totprevias3 = @totprevias3, totrecobros = @totrecobros, totsalidasrecobros = @totsalidasrecobros, TotSalPrevias = @TotSalPrevias, TotSalPrevias1 = @TotSalPrevias1, " +
            "TotSalPrevias2 = @TotSalPrevias2, TotSalPrevias3 = @TotSalPrevias3, ultactu = @ultactu, ultActuFechaAct = @ultActuFechaAct, ultActuLinea = @ultActuLinea, " +
            "url = @url, usuario = @usuario ";

        private List<Parametro> crearParametrosExpedien(expedien expediente)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "areaprofesional", expediente.areaprofesional));
            parametros.Add(new Parametro(DbType.Int16, "bexportarxml", expediente.bexportarxml));
            parametros.Add(new Parametro(DbType.Int16, "bindeterminada", expediente.bindeterminada));
            parametros.Add(new Parametro(DbType.DateTime, "campofechatipo1", expediente.campofechatipo1));
            parametros.Add(new Parametro(DbType.DateTime, "campofechatipo2", expediente.campofechatipo2));
            parametros.Add(new Parametro(DbType.String, "campotipo1", expediente.campotipo1));
            parametros.Add(new Parametro(DbType.String, "campotipo2", expediente.campotipo2));
            parametros.Add(new Parametro(DbType.String, "clave", expediente.clave));
            parametros.Add(new Parametro(DbType.Int32, "codabocon", expediente.codabocon));
            parametros.Add(new Parametro(DbType.Int32, "codabopro", expediente.codabopro));
            parametros.Add(new Parametro(DbType.Int32, "codalumno", expediente.codalumno));
            parametros.Add(new Parametro(DbType.Int32, "codcliente", expediente.codcliente));
            parametros.Add(new Parametro(DbType.Int32, "codcliotro", expediente.codcliotro));
            parametros.Add(new Parametro(DbType.Int32, "codclipoten", expediente.codclipoten));
            parametros.Add(new Parametro(DbType.Int32, "codclitrabajador", expediente.codclitrabajador));
            parametros.Add(new Parametro(DbType.Int32, "codcompania", expediente.codcompania));
            parametros.Add(new Parametro(DbType.Int32, "codcontacto", expediente.codcontacto));
            parametros.Add(new Parametro(DbType.Int32, "codcontrario", expediente.codcontrario));
            parametros.Add(new Parametro(DbType.Int32, "codfinancieras", expediente.codfinancieras));
            parametros.Add(new Parametro(DbType.String, "codigobonificacion", expediente.codigobonificacion));
            parametros.Add(new Parametro(DbType.Int32, "codjuzga", expediente.codjuzga));
            parametros.Add(new Parametro(DbType.Int32, "codmascota", expediente.codmascota));
            parametros.Add(new Parametro(DbType.Int32, "codmutua", expediente.codmutua));
            parametros.Add(new Parametro(DbType.Int32, "codpaciente", expediente.codpaciente));
            parametros.Add(new Parametro(DbType.Int32, "codproce", expediente.codproce));
            parametros.Add(new Parametro(DbType.Int32, "codprocon", expediente.codprocon));
            parametros.Add(new Parametro(DbType.Int32, "codpropro", expediente.codpropro));
            parametros.Add(new Parametro(DbType.Int32, "codproveedor", expediente.codproveedor));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", expediente.codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "codterceraedad", expediente.codterceraedad));
            parametros.Add(new Parametro(DbType.Int32, "codvoluntario", expediente.codvoluntario));
            parametros.Add(new Parametro(DbType.String, "contenidos", expediente.contenidos));
            parametros.Add(new Parametro(DbType.Decimal, "costas", expediente.costas));
            parametros.Add(new Parametro(DbType.Decimal, "costasReconocidas", expediente.costasReconocidas));
            parametros.Add(new Parametro(DbType.String, "ctabancocaja", expediente.ctabancocaja));
            parametros.Add(new Parametro(DbType.String, "ctacobroexp", expediente.ctacobroexp));
            parametros.Add(new Parametro(DbType.String, "ctaimpagado", expediente.ctaimpagado));
            parametros.Add(new Parametro(DbType.String, "ctairpf", expediente.ctairpf));
            parametros.Add(new Parametro(DbType.String, "ctaiva", expediente.ctaiva));
            parametros.Add(new Parametro(DbType.String, "ctaprovgast", expediente.ctaprovgast));
            parametros.Add(new Parametro(DbType.String, "ctaventas", expediente.ctaventas));
            parametros.Add(new Parametro(DbType.String, "descripcion", expediente.descripcion));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaalta", expediente.dfechaalta));
            parametros.Add(new Parametro(DbType.String, "estado", expediente.estado));
            parametros.Add(new Parametro(DbType.Int32, "expediente", expediente.expediente));
            parametros.Add(new Parametro(DbType.String, "faseproc", expediente.faseproc));
            parametros.Add(new Parametro(DbType.Decimal, "fcuantia", expediente.fcuantia));
            parametros.Add(new Parametro(DbType.Decimal, "fcuantiaReconocidas", expediente.fcuantiaReconocidas));
            parametros.Add(new Parametro(DbType.String, "grupo", expediente.grupo));
            parametros.Add(new Parametro(DbType.Int32, "horasformacion", expediente.horasformacion));
            parametros.Add(new Parametro(DbType.Int32, "horaspresencial", expediente.horaspresencial));
            parametros.Add(new Parametro(DbType.Int32, "horaspromocion", expediente.horaspromocion));
            parametros.Add(new Parametro(DbType.Int32, "horastotal", expediente.horastotal));
            parametros.Add(new Parametro(DbType.Int32, "inivelprivacidad", expediente.inivelprivacidad));
            parametros.Add(new Parametro(DbType.Decimal, "intereses", expediente.intereses));
            parametros.Add(new Parametro(DbType.Decimal, "interesesReconocidos", expediente.interesesReconocidos));
            parametros.Add(new Parametro(DbType.Int32, "interesprev2", expediente.interesprev2));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", expediente.inumexp));
            parametros.Add(new Parametro(DbType.Decimal, "irpf", expediente.irpf));
            parametros.Add(new Parametro(DbType.Int32, "itipoasunto", expediente.itipoasunto));
            parametros.Add(new Parametro(DbType.Int32, "itipoexp", expediente.itipoexp));
            parametros.Add(new Parametro(DbType.Decimal, "iva", expediente.iva));
            parametros.Add(new Parametro(DbType.Int32, "iyear", expediente.iyear));
            parametros.Add(new Parametro(DbType.String, "modalidad", expediente.modalidad));
            parametros.Add(new Parametro(DbType.String, "NIG", expediente.NIG));
            parametros.Add(new Parametro(DbType.String, "nivel", expediente.nivel));
            parametros.Add(new Parametro(DbType.String, "notas", expediente.notas));
            parametros.Add(new Parametro(DbType.String, "notas2", expediente.notas2));
            parametros.Add(new Parametro(DbType.String, "notas3", expediente.notas3));
            parametros.Add(new Parametro(DbType.String, "notas4", expediente.notas4));
            parametros.Add(new Parametro(DbType.String, "notas5", expediente.notas5));
            parametros.Add(new Parametro(DbType.String, "notas6", expediente.notas6));
            parametros.Add(new Parametro(DbType.String, "objetivos", expediente.objetivos));
            parametros.Add(new Parametro(DbType.String, "observaciones", expediente.observaciones));
            parametros.Add(new Parametro(DbType.String, "ocupacion", expediente.ocupacion));
            parametros.Add(new Parametro(DbType.Int16, "promocion", expediente.promocion));
            parametros.Add(new Parametro(DbType.String, "snumasunto", expediente.snumasunto));
            parametros.Add(new Parametro(DbType.String, "srefabogado", expediente.srefabogado));
            parametros.Add(new Parametro(DbType.String, "srefcliente", expediente.srefcliente));
            parametros.Add(new Parametro(DbType.String, "srefprocurador", expediente.srefprocurador));
            parametros.Add(new Parametro(DbType.String, "tipo", expediente.tipo));
            parametros.Add(new Parametro(DbType.String, "tipoaccion", expediente.tipoaccion));
            parametros.Add(new Parametro(DbType.Decimal, "totcapitalprev2", expediente.totcapitalprev2));
            parametros.Add(new Parametro(DbType.Decimal, "TotEntPrevias", expediente.TotEntPrevias));
            parametros.Add(new Parametro(DbType.Decimal, "TotEntPrevias1", expediente.TotEntPrevias1));
            parametros.Add(new Parametro(DbType.Decimal, "TotEntPrevias2", expediente.TotEntPrevias2));
            parametros.Add(new Parametro(DbType.Decimal, "TotEntPrevias3", expediente.TotEntPrevias3));
            parametros.Add(new Parametro(DbType.Decimal, "totentradasrecobros", expediente.totentradasrecobros));
            parametros.Add(new Parametro(DbType.Decimal, "totpagosprev2", expediente.totpagosprev2));
            parametros.Add(new Parametro(DbType.Decimal, "totprevias", expediente.totprevias));
            parametros.Add(new Parametro(DbType.Decimal, "totprevias1", expediente.totprevias1));
            parametros.Add(new Parametro(DbType.Decimal, "totprevias2", expediente.totprevias2));
            parametros.Add(new Parametro(DbType.Decimal, "totprevias3", expediente.totprevias3));
            parametros.Add(new Parametro(DbType.Decimal, "totrecobros", expediente.totrecobros));
            parametros.Add(new Parametro(DbType.Decimal, "totsalidasrecobros", expediente.totsalidasrecobros));
            parametros.Add(new Parametro(DbType.Decimal, "TotSalPrevias", expediente.TotSalPrevias));
            parametros.Add(new Parametro(DbType.Decimal, "TotSalPrevias1", expediente.TotSalPrevias1));
            parametros.Add(new Parametro(DbType.Decimal, "TotSalPrevias2", expediente.TotSalPrevias2));
            parametros.Add(new Parametro(DbType.Decimal, "TotSalPrevias3", expediente.TotSalPrevias3));
            parametros.Add(new Parametro(DbType.String, "ultactu", expediente.ultactu));
            parametros.Add(new Parametro(DbType.DateTime, "ultActuFechaAct", expediente.ultActuFechaAct));
            parametros.Add(new Parametro(DbType.Int32, "ultActuLinea", expediente.ultActuLinea));
            parametros.Add(new Parametro(DbType.String, "url", expediente.url));
            parametros.Add(new Parametro(DbType.String, "usuario", expediente.usuario));

            return parametros;
        }

        /// <summary>
        /// Maps one DataTable row onto a new expedien. Only inumexp and iyear are read without a
        /// check, using Convert.ToInt32, so every query whose rows come here must select both
        /// columns and neither may be NULL. Every other column is copied only when the row's table
        /// contains it. That lets the same method serve SELECT * results and narrower column lists.
        /// A column that is absent leaves its property at the value a new expedien has.
        /// </summary>
        private expedien getExpedienFromDataRow(DataRow fila)
        {
            expedien expediente = new expedien();
            expediente.inumexp = Convert.ToInt32(fila["inumexp"]);
            expediente.iyear = Convert.ToInt32(fila["iyear"]);
            // The alum* counters are read when present but are not in CAMPOS_EXPEDIEN, so Create
            // and Update never write them. Here a NULL becomes 0 through ??, as it does for
            // codsubusu, horaspromocion and horastotal further down. The other numeric columns
            // keep NULL.
            if (fila.Table.Columns.Contains("alumBajaCurso")) expediente.alumBajaCurso = FactoriaConexionSqlServer.getNullableInt(fila["alumBajaCurso"]) ?? 0;
            if (fila.Table.Columns.Contains("alumInteresadosCurso")) expediente.alumInteresadosCurso = FactoriaConexionSqlServer.getNullableInt(fila["alumInteresadosCurso"]) ?? 0;
            if (fila.Table.Columns.Contains("alumPdtCambioCurso")) expediente.alumPdtCambioCurso = FactoriaConexionSqlServer.getNullableInt(fila["alumPdtCambioCurso"]) ?? 0;
            if (fila.Table.Columns.Contains("alumReservadosCurso")) expediente.alumReservadosCurso = FactoriaConexionSqlServer.getNullableInt(fila["alumReservadosCurso"]) ?? 0;
            if (fila.Table.Columns.Contains("areaprofesional")) expediente.areaprofesional = FactoriaConexionSqlServer.getNullableString(fila["areaprofesional"]);
            if (fila.Table.Columns.Contains("bexportarxml")) expediente.bexportarxml = FactoriaConexionSqlServer.getNullableShort(fila["bexportarxml"]);
            if (fila.Table.Columns.Contains("bindeterminada")) expediente.bindeterminada = FactoriaConexionSqlServer.getNullableShort(fila["bindeterminada"]);
            if (fila.Table.Columns.Contains("campofechatipo1")) expediente.campofechatipo1 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofechatipo1"]);
            if (fila.Table.Columns.Contains("campofechatipo2")) expediente.campofechatipo2 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofechatipo2"]);
            if (fila.Table.Columns.Contains("campotipo1")) expediente.campotipo1 = FactoriaConexionSqlServer.getNullableString(fila["campotipo1"]);
            if (fila.Table.Columns.Contains("campotipo2")) expediente.campotipo2 = FactoriaConexionSqlServer.getNullableString(fila["campotipo2"]);
            if (fila.Table.Columns.Contains("clave")) expediente.clave = FactoriaConexionSqlServer.getNullableString(fila["clave"]);
            if (fila.Table.Columns.Contains("codabocon")) expediente.codabocon = FactoriaConexionSqlServer.getNullableInt(fila["codabocon"]);
            if (fila.Table.Columns.Contains("codabopro")) expediente.codabopro = FactoriaConexionSqlServer.getNullableInt(fila["codabopro"]);
            if (fila.Table.Columns.Contains("codalumno")) expediente.codalumno = FactoriaConexionSqlServer.getNullableInt(fila["codalumno"]);
            if (fila.Table.Columns.Contains("codcliente")) expediente.codcliente = FactoriaConexionSqlServer.getNullableInt(fila["codcliente"]);
            if (fila.Table.Columns.Contains("codcliotro")) expediente.codcliotro = FactoriaConexionSqlServer.getNullableInt(fila["codcliotro"]);
            if (fila.Table.Columns.Contains("codclipoten")) expediente.codclipoten = FactoriaConexionSqlServer.getNullableInt(fila["codclipoten"]);
            if (fila.Table.Columns.Contains("codclitrabajador")) expediente.codclitrabajador = FactoriaConexionSqlServer.getNullableInt(fila["codclitrabajador"]);
            if (fila.Table.Columns.Contains("codcompania")) expediente.codcompania = FactoriaConexionSqlServer.getNullableInt(fila["codcompania"]);
            if (fila.Table.Columns.Contains("codcontacto")) expediente.codcontacto = FactoriaConexionSqlServer.getNullableInt(fila["codcontacto"]);
            if (fila.Table.Columns.Contains("codcontrario")) expediente.codcontrario = FactoriaConexionSqlServer.getNullableInt(fila["codcontrario"]);
            if (fila.Table.Columns.Contains("codfinancieras")) expediente.codfinancieras = FactoriaConexionSqlServer.getNullableInt(fila["codfinancieras"]);
            if (fila.Table.Columns.Contains("codigobonificacion")) expediente.codigobonificacion = FactoriaConexionSqlServer.getNullableString(fila["codigobonificacion"]);
            if (fila.Table.Columns.Contains("codjuzga")) expediente.codjuzga = FactoriaConexionSqlServer.getNullableInt(fila["codjuzga"]);
            if (fila.Table.Columns.Contains("codmascota")) expediente.codmascota = FactoriaConexionSqlServer.getNullableInt(fila["codmascota"]);
            if (fila.Table.Columns.Contains("codmutua")) expediente.codmutua = FactoriaConexionSqlServer.getNullableInt(fila["codmutua"]);
            if (fila.Table.Columns.Contains("codpaciente")) expediente.codpaciente = FactoriaConexionSqlServer.getNullableInt(fila["codpaciente"]);
            if (fila.Table.Columns.Contains("codproce")) expediente.codproce = FactoriaConexionSqlServer.getNullableInt(fila["codproce"]);
            if (fila.Table.Columns.Contains("codprocon")) expediente.codprocon = FactoriaConexionSqlServer.getNullableInt(fila["codprocon"]);
            if (fila.Table.Columns.Contains("codpropro")) expediente.codpropro = FactoriaConexionSqlServer.getNullableInt(fila["codpropro"]);
            if (fila.Table.Columns.Contains("codproveedor")) expediente.codproveedor = FactoriaConexionSqlServer.getNullableInt(fila["codproveedor"]);
            // Unlike the other cod* columns, a NULL codsubusu is stored on the entity as 0.
            if (fila.Table.Columns.Contains("codsubusu")) expediente.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]) ?? 0;
            if (fila.Table.Columns.Contains("codterceraedad")) expediente.codterceraedad = FactoriaConexionSqlServer.getNullableInt(fila["codterceraedad"]);
            if (fila.Table.Columns.Contains("codvoluntario")) expediente.codvoluntario = FactoriaConexionSqlServer.getNullableInt(fila["codvoluntario"]);
            if (fila.Table.Columns.Contains("contenidos")) expediente.contenidos = FactoriaConexionSqlServer.getNullableString(fila["contenidos"]);
            if (fila.Table.Columns.Contains("costas")) expediente.costas = FactoriaConexionSqlServer.getNullableDecimal(fila["costas"]);
            if (fila.Table.Columns.Contains("costasReconocidas")) expediente.costasReconocidas = FactoriaConexionSqlServer.getNullableDecimal(fila["costasReconocidas"]);
            if (fila.Table.Columns.Contains("ctabancocaja")) expediente.ctabancocaja = FactoriaConexionSqlServer.getNullableString(fila["ctabancocaja"]);
            if (fila.Table.Columns.Contains("ctacobroexp")) expediente.ctacobroexp = FactoriaConexionSqlServer.getNullableString(fila["ctacobroexp"]);
            if (fila.Table.Columns.Contains("ctaimpagado")) expediente.ctaimpagado = FactoriaConexionSqlServer.getNullableString(fila["ctaimpagado"]);
            if (fila.Table.Columns.Contains("ctairpf")) expediente.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
            if (fila.Table.Columns.Contains("ctaiva")) expediente.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            if (fila.Table.Columns.Contains("ctaprovgast")) expediente.ctaprovgast = FactoriaConexionSqlServer.getNullableString(fila["ctaprovgast"]);
            if (fila.Table.Columns.Contains("ctaventas")) expediente.ctaventas = FactoriaConexionSqlServer.getNullableString(fila["ctaventas"]);
            if (fila.Table.Columns.Contains("descripcion")) expediente.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            if (fila.Table.Columns.Contains("dfechaalta")) expediente.dfechaalta = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaalta"]);
            if (fila.Table.Columns.Contains("estado")) expediente.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);
            if (fila.Table.Columns.Contains("expediente")) expediente.expediente = FactoriaConexionSqlServer.getNullableInt(fila["expediente"]);
            if (fila.Table.Columns.Contains("faseproc")) expediente.faseproc = FactoriaConexionSqlServer.getNullableString(fila["faseproc"]);
            if (fila.Table.Columns.Contains("fcuantia")) expediente.fcuantia = FactoriaConexionSqlServer.getNullableDecimal(fila["fcuantia"]);
            if (fila.Table.Columns.Contains("fcuantiaReconocidas")) expediente.fcuantiaReconocidas = FactoriaConexionSqlServer.getNullableDecimal(fila["fcuantiaReconocidas"]);
            if (fila.Table.Columns.Contains("grupo")) expediente.grupo = FactoriaConexionSqlServer.getNullableString(fila["grupo"]);
            if (fila.Table.Columns.Contains("horasformacion")) expediente.horasformacion = FactoriaConexionSqlServer.getNullableInt(fila["horasformacion"]);
            if (fila.Table.Columns.Contains("horaspresencial")) expediente.horaspresencial = FactoriaConexionSqlServer.getNullableInt(fila["horaspresencial"]);
            // A NULL horaspromocion or horastotal becomes 0, whereas horasformacion and
            // horaspresencial just above keep NULL.
            if (fila.Table.Columns.Contains("horaspromocion")) expediente.horaspromocion = FactoriaConexionSqlServer.getNullableInt(fila["horaspromocion"]) ?? 0;
            if (fila.Table.Columns.Contains("horastotal")) expediente.horastotal = FactoriaConexionSqlServer.getNullableInt(fila["horastotal"]) ?? 0;
            if (fila.Table.Columns.Contains("inivelprivacidad")) expediente.inivelprivacidad = FactoriaConexionSqlServer.getNullableInt(fila["inivelprivacidad"]);
            if (fila.Table.Columns.Contains("intereses")) expediente.intereses = FactoriaConexionSqlServer.getNullableDecimal(fila["intereses"]);
            if (fila.Table.Columns.Contains("interesesReconocidos")) expediente.interesesReconocidos = FactoriaConexionSqlServer.getNullableDecimal(fila["interesesReconocidos"]);
            if (fila.Table.Columns.Contains("interesprev2")) expediente.interesprev2 = FactoriaConexionSqlServer.getNullableInt(fila["interesprev2"]);
            if (fila.Table.Columns.Contains("irpf")) expediente.irpf = FactoriaConexionSqlServer.getNullableDecimal(fila["irpf"]);
            if (fila.Table.Columns.Contains("itipoasunto")) expediente.itipoasunto = FactoriaConexionSqlServer.getNullableInt(fila["itipoasunto"]);
            if (fila.Table.Columns.Contains("itipoexp")) expediente.itipoexp = FactoriaConexionSqlServer.getNullableInt(fila["itipoexp"]);
            if (fila.Table.Columns.Contains("iva")) expediente.iva = FactoriaConexionSqlServer.getNullableDecimal(fila["iva"]);
            if (fila.Table.Columns.Contains("modalidad")) expediente.modalidad = FactoriaConexionSqlServer.getNullableString(fila["modalidad"]);
            if (fila.Table.Columns.Contains("NIG")) expediente.NIG = FactoriaConexionSqlServer.getNullableString(fila["NIG"]);
            if (fila.Table.Columns.Contains("nivel")) expediente.nivel = FactoriaConexionSqlServer.getNullableString(fila["nivel"]);
            if (fila.Table.Columns.Contains("notas")) expediente.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            if (fila.Table.Columns.Contains("notas2")) expediente.notas2 = FactoriaConexionSqlServer.getNullableString(fila["notas2"]);
            if (fila.Table.Columns.Contains("notas3")) expediente.notas3 = FactoriaConexionSqlServer.getNullableString(fila["notas3"]);
            if (fila.Table.Columns.Contains("notas4")) expediente.notas4 = FactoriaConexionSqlServer.getNullableString(fila["notas4"]);
            if (fila.Table.Columns.Contains("notas5")) expediente.notas5 = FactoriaConexionSqlServer.getNullableString(fila["notas5"]);
            if (fila.Table.Columns.Contains("notas6")) expediente.notas6 = FactoriaConexionSqlServer.getNullableString(fila["notas6"]);
            if (fila.Table.Columns.Contains("objetivos")) expediente.objetivos = FactoriaConexionSqlServer.getNullableString(fila["objetivos"]);
            if (fila.Table.Columns.Contains("observaciones")) expediente.observaciones = FactoriaConexionSqlServer.getNullableString(fila["observaciones"]);
            if (fila.Table.Columns.Contains("ocupacion")) expediente.ocupacion = FactoriaConexionSqlServer.getNullableString(fila["ocupacion"]);
            if (fila.Table.Columns.Contains("promocion")) expediente.promocion = FactoriaConexionSqlServer.getNullableShort(fila["promocion"]);
            if (fila.Table.Columns.Contains("snumasunto")) expediente.snumasunto = FactoriaConexionSqlServer.getNullableString(fila["snumasunto"]);
            if (fila.Table.Columns.Contains("srefabogado")) expediente.srefabogado = FactoriaConexionSqlServer.getNullableString(fila["srefabogado"]);
            if (fila.Table.Columns.Contains("srefcliente")) expediente.srefcliente = FactoriaConexionSqlServer.getNullableString(fila["srefcliente"]);
            if (fila.Table.Columns.Contains("srefprocurador")) expediente.srefprocurador = FactoriaConexionSqlServer.getNullableString(fila["srefprocurador"]);
            if (fila.Table.Columns.Contains("tipo")) expediente.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            if (fila.Table.Columns.Contains("tipoaccion")) expediente.tipoaccion = FactoriaConexionSqlServer.getNullableString(fila["tipoaccion"]);
            if (fila.Table.Columns.Contains("totcapitalprev2")) expediente.totcapitalprev2 = FactoriaConexionSqlServer.getNullableDecimal(fila["totcapitalprev2"]);
            if (fila.Table.Columns.Contains("TotEntPrevias")) expediente.TotEntPrevias = FactoriaConexionSqlServer.getNullableDecimal(fila["TotEntPrevias"]);
            if (fila.Table.Columns.Contains("TotEntPrevias1")) expediente.TotEntPrevias1 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotEntPrevias1"]);
            if (fila.Table.Columns.Contains("TotEntPrevias2")) expediente.TotEntPrevias2 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotEntPrevias2"]);
            if (fila.Table.Columns.Contains("TotEntPrevias3")) expediente.TotEntPrevias3 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotEntPrevias3"]);
            if (fila.Table.Columns.Contains("totentradasrecobros")) expediente.totentradasrecobros = FactoriaConexionSqlServer.getNullableDecimal(fila["totentradasrecobros"]);
            if (fila.Table.Columns.Contains("totpagosprev2")) expediente.totpagosprev2 = FactoriaConexionSqlServer.getNullableDecimal(fila["totpagosprev2"]);
            if (fila.Table.Columns.Contains("totprevias")) expediente.totprevias = FactoriaConexionSqlServer.getNullableDecimal(fila["totprevias"]);
            if (fila.Table.Columns.Contains("totprevias1")) expediente.totprevias1 = FactoriaConexionSqlServer.getNullableDecimal(fila["totprevias1"]);
            if (fila.Table.Columns.Contains("totprevias2")) expediente.totprevias2 = FactoriaConexionSqlServer.getNullableDecimal(fila["totprevias2"]);
            if (fila.Table.Columns.Contains("totprevias3")) expediente.totprevias3 = FactoriaConexionSqlServer.getNullableDecimal(fila["totprevias3"]);
            if (fila.Table.Columns.Contains("totrecobros")) expediente.totrecobros = FactoriaConexionSqlServer.getNullableDecimal(fila["totrecobros"]);
            if (fila.Table.Columns.Contains("totsalidasrecobros")) expediente.totsalidasrecobros = FactoriaConexionSqlServer.getNullableDecimal(fila["totsalidasrecobros"]);
            if (fila.Table.Columns.Contains("TotSalPrevias")) expediente.TotSalPrevias = FactoriaConexionSqlServer.getNullableDecimal(fila["TotSalPrevias"]);
            if (fila.Table.Columns.Contains("TotSalPrevias1")) expediente.TotSalPrevias1 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotSalPrevias1"]);
            if (fila.Table.Columns.Contains("TotSalPrevias2")) expediente.TotSalPrevias2 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotSalPrevias2"]);
            if (fila.Table.Columns.Contains("TotSalPrevias3")) expediente.TotSalPrevias3 = FactoriaConexionSqlServer.getNullableDecimal(fila["TotSalPrevias3"]);
            if (fila.Table.Columns.Contains("ultactu")) expediente.ultactu = FactoriaConexionSqlServer.getNullableString(fila["ultactu"]);
            if (fila.Table.Columns.Contains("ultActuFechaAct")) expediente.ultActuFechaAct = FactoriaConexionSqlServer.getNullableDateTime(fila["ultActuFechaAct"]);
            if (fila.Table.Columns.Contains("ultActuLinea")) expediente.ultActuLinea = FactoriaConexionSqlServer.getNullableInt(fila["ultActuLinea"]);
            if (fila.Table.Columns.Contains("url")) expediente.url = FactoriaConexionSqlServer.getNullableString(fila["url"]);
            if (fila.Table.Columns.Contains("usuario")) expediente.usuario = FactoriaConexionSqlServer.getNullableString(fila["usuario"]);

            return expediente;
        }

        /// <summary>
        /// Column list for the full form of obtenerListaExpedientes. It depends on the aliases e,
        /// C, T and TP declared in FROM_LISTA_EXPEDIENTES. The joined values come back as
        /// snombrecli, sTipoAsunto and sTipoExp, none of which getExpedienFromDataRow copies.
        /// </summary>
        private const string CAMPOS_LISTA_EXPEDIENTES = "e.inumexp, e.iyear, e.expediente, e.descripcion, e.estado, e.dfechaalta, e.itipoasunto, e.itipoexp, e.codproce, " +
            "e.fcuantia, e.snumasunto, e.srefabogado, e.srefcliente, e.codcliente, e.codsubusu, C.snombrecli, T.tipoasunto as sTipoAsunto, TP.tipoexp as sTipoExp ";

        /// <summary>
        /// Reduced list used when cargaLigeraExp is true. It keeps the key, number, description,
        /// state and client, and still includes C.snombrecli, so it relies on the same clientes
        /// join as the full list.
        /// </summary>
        private const string CAMPOS_LISTA_EXPEDIENTES_LIGERA = "e.inumexp, e.iyear, e.expediente, e.descripcion, e.estado, e.codcliente, C.snombrecli ";

        /// <summary>
        /// All three joins are LEFT joins, so an expediente with no matching client or type is
        /// still listed, with NULL in snombrecli, sTipoAsunto or sTipoExp. The text stops after the
        /// joins, and the caller's filtro is appended directly to it.
        /// </summary>
        private const string FROM_LISTA_EXPEDIENTES = " from expedien e left join clientes C on e.codcliente = C.icodcli " +
            " left join tipoasun T on e.itipoasunto = T.codigo left join tipoexp TP on e.itipoexp = TP.codigo ";

        private List<Parametro> crearParametrosClave(int inumexp, int iyear)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            return parametros;
        }

        /// <summary>
        /// Loads one expediente by its key through FindDataTable. With the default throwIfNotExists
        /// = true, a missing row raises InstanceNotFoundException there. With false, an empty table
        /// comes back and this method returns null. If more than one row matched, only the first is
        /// mapped.
        /// </summary>
        public expedien Find(string instancia, int numEmpresa, int inumexp, int iyear, bool throwIfNotExists = true, bool discardChanges = false)
        {
            DataTable dt = FindDataTable(instancia, numEmpresa, inumexp, iyear, throwIfNotExists);

            if (dt.Rows.Count > 0)
                return getExpedienFromDataRow(dt.Rows[0]);

            return null;
        }

        /// <summary>
        /// Runs SELECT * for the key, so the resulting table has every column and
        /// getExpedienFromDataRow can fill every property it maps. When nothing matches and
        /// throwIfNotExists is true, the exception message is the number, the year and the word
        /// expedien, separated by spaces. When throwIfNotExists is false, the empty table is
        /// returned to the caller.
        /// </summary>
        public DataTable FindDataTable(string instancia, int numEmpresa, int inumexp, int iyear, bool throwIfNotExists)
        {
            string sql = " SELECT * FROM [expedien] WHERE inumexp = @inumexp AND iyear = @iyear ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));

            if (dt.Rows.Count == 0 && throwIfNotExists)
                throw new InstanceNotFoundException(inumexp.ToString() + " " + iyear.ToString() + " expedien");

            return dt;
        }

        /// <summary>
        /// Inserts a full record and returns its inumexp. When the entity's inumexp is below 1, the
        /// method computes the next number within the entity's year and writes it back onto the
        /// entity before the insert, so the caller's object carries the new key afterwards. A
        /// positive inumexp is inserted exactly as given.
        /// </summary>
        public int Create(string instancia, int numEmpresa, expedien expediente)
        {
            string sql;

            if (expediente.inumexp < 1)
            {
                // MAX without GROUP BY always returns exactly one row, which is why Rows[0] is
                // read below without a row-count check.
                sql = "SELECT MAX(inumexp) as 'maxcodigo' FROM expedien WHERE iyear = @iyear ";
                List<Parametro> parametrosClave = new List<Parametro>();
                parametrosClave.Add(new Parametro(DbType.Int32, "iyear", expediente.iyear));
                DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosClave);

                // Next number is the year's highest plus one: if the highest inumexp for that
                // iyear is 41, the new record gets 42. A year with no rows makes MAX return NULL,
                // which arrives as DBNull, is treated as 0 and gives 1.
                expediente.inumexp = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;
            }

            sql = " INSERT INTO [expedien] (" + CAMPOS_EXPEDIEN + ") VALUES (" + VALORES_EXPEDIEN + ") ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosExpedien(expediente));

            return expediente.inumexp;
        }

        /// <summary>
        /// Overwrites every column in ACTUALIZAR_EXPEDIEN with the entity's values, NULLs included,
        /// on the row that matches the entity's key. An entity built from a narrow column list
        /// carries default values in the properties that were not read, and those defaults are
        /// written as well. A zero affected-row count is reported as InstanceNotFoundException.
        /// </summary>
        public void Update(string instancia, int numEmpresa, expedien expediente)
        {
            string sql = " UPDATE [expedien] SET " + ACTUALIZAR_EXPEDIEN +
                " WHERE inumexp = @inumexp AND iyear = @iyear ";

            int iCount = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosExpedien(expediente));

            if (iCount == 0)
                throw new InstanceNotFoundException(expediente.inumexp.ToString() + " " + expediente.iyear.ToString() + " expedien");
        }

        /// <summary>
        /// Deletes one expediente by key and raises InstanceNotFoundException when no row was
        /// deleted. Related rows are not checked here; comprobarSiSePuedeBorrar is the separate
        /// test for cuenexpe and prevcobros rows.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = " DELETE [expedien] WHERE inumexp = @inumexp AND iyear = @iyear ";

            int iCount = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));

            if (iCount == 0)
                throw new InstanceNotFoundException(inumexp.ToString() + " " + iyear.ToString() + " expedien");
        }

        /// <summary>
        /// Checks whether a given visible number (the expediente column, not the key inumexp)
        /// already exists within a year. When tipoExp has a value, the clause on itipoexp is
        /// appended and the check is limited to that type. Otherwise a match of any type counts.
        /// Returns true for any count above zero.
        /// </summary>
        public bool ExisteExpediente(string instancia, int numEmpresa, int expediente, int iyear, int? tipoExp)
        {
            string sql = " SELECT COUNT(*) FROM [expedien] WHERE expediente = @expediente AND iyear = @iyear " +
                (tipoExp.HasValue ? " AND itipoexp = @itipoexp " : "");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "expediente", expediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "itipoexp", tipoExp));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        /// <summary>
        /// Returns the next expediente number rather than the current maximum: the highest
        /// expediente plus one. Only the WHERE on itipoexp can narrow it, and year plays no part.
        /// For example, a highest value of 17 gives 18. When no row matches, the NULL from MAX
        /// becomes 0 and the result is 1.
        /// </summary>
        public int obtenerNumeroMaximoExpediente(string instancia, int numEmpresa, int? itipoexp)
        {
            string sql = " SELECT MAX(expediente) FROM [expedien] " + (itipoexp.HasValue ? " WHERE itipoexp = @itipoexp " : "");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "itipoexp", itipoexp));

            int? maximo = FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));

            return (maximo ?? 0) + 1;
        }

        /// <summary>
        /// Sets the contador column of the tipoexp row whose codigo equals itipoexp. The
        /// affected-row count is not examined, so an unknown code changes nothing and raises
        /// nothing.
        /// </summary>
        public void actualizarContadorTipoExpediente(string instancia, int numEmpresa, int itipoexp, int contador)
        {
            string sql = " UPDATE [tipoexp] SET contador = @contador WHERE codigo = @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "contador", contador));
            parametros.Add(new Parametro(DbType.Int32, "codigo", itipoexp));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        private void guardarConfigContador(string instancia, int numEmpresa, string nombre, int valor)
        {
            string sql = " UPDATE configcontadores SET valor = @valor WHERE nombre = @nombre ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.Int32, "valor", valor));

            if (FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros) == 0)
            {
                sql = " INSERT INTO configcontadores (nombre, valor) VALUES (@nombre, @valor) ";
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            }
        }

        /// <summary>
        /// Stores an expediente key as two separate counters, inumexpLOPD and iyearLOPD. Each is
        /// written through its own update-or-insert.
        /// </summary>
        public void GuardarContadorExpLOPD(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            guardarConfigContador(instancia, numEmpresa, "inumexpLOPD", inumexp);
            guardarConfigContador(instancia, numEmpresa, "iyearLOPD", iyear);
        }

        /// <summary>
        /// Returns true when at least one expediente has exactly this estado value, counted across
        /// all years and types.
        /// </summary>
        public bool EstadoEnUso(string instancia, int numEmpresa, string estado)
        {
            string sql = " SELECT COUNT(*) FROM [expedien] WHERE estado = @estado ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "estado", estado));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        /// <summary>
        /// Marks one collaborator as principal for an expediente in expcolab, where the expediente
        /// number column is called numexp. The method first clears principal on every row of that
        /// expediente, then sets it on the row with the given codcolab. Reversing the order would
        /// clear the flag that had just been set. Returns true only when that row exists. If it
        /// does not, the expediente is left with no principal at all.
        /// </summary>
        public bool AsignarColaboradorPrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int icod)
        {
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "codcolab", icod));

            string sql = " UPDATE [expcolab] SET principal = 0 WHERE numexp = @inumexp AND iyear = @iyear ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            sql = " UPDATE [expcolab] SET principal = 1 WHERE numexp = @inumexp AND iyear = @iyear AND codcolab = @codcolab ";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros) > 0;
        }

        /// <summary>
        /// Returns the values of the named columns for one expediente, in the order given in
        /// campos; for example, { "itipoexp" } yields a one-element array. Returns null when no row
        /// matches. A NULL column arrives as DBNull.Value in its slot, which is why callers test
        /// for DBNull. The names are joined into the SQL text exactly as passed.
        /// </summary>
        public object[] obtenerExpedienteCampos(string instancia, int numEmpresa, int inumexp, int iyear, string[] campos)
        {
            string sql = " SELECT " + string.Join(", ", campos) + " FROM [expedien] WHERE inumexp = @inumexp AND iyear = @iyear ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));

            // Only the first row's ItemArray is returned, because the key selects a single
            // expediente.
            return dt.Rows.Count > 0 ? dt.Rows[0].ItemArray : null;
        }

        /// <summary>
        /// Returns the named columns for all expedientes, or only for those matching where when it
        /// is non-empty. The caller supplies the condition text without the WHERE keyword, which is
        /// added here. This call to ejecutarConsultaLectura passes no parameter list.
        /// </summary>
        public DataTable obtenerExpedientesCampos(string instancia, int numEmpresa, string[] campos, string where)
        {
            string sql = " SELECT " + string.Join(", ", campos) + " FROM [expedien] " + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where);

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        public void actualizarExpedienteCampo(string instancia, int numEmpresa, int inumexp, int iyear, string nomCampo, object valor)
        {
            string sql = string.Format(" UPDATE [expedien] SET {0} = @valor WHERE inumexp = @inumexp AND iyear = @iyear ", nomCampo);
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro("valor", valor));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns true only when the row exists, visibleweb is not NULL, and its value converts to
        /// 1. A value of 0, a NULL value and a missing expediente all give false.
        /// </summary>
        public bool visibleWeb(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            object[] valores = obtenerExpedienteCampos(instancia, numEmpresa, inumexp, iyear, new[] { "visibleweb" });

            return valores != null && !(valores[0] is DBNull) && Convert.ToInt32(valores[0]) == 1;
        }

        /// <summary>
        /// Reads inivelprivacidad as short?, returning null both when the expediente does not exist
        /// and when the column is NULL. On the write side, crearParametrosExpedien sends this
        /// column as Int32.
        /// </summary>
        public short? obtenerNivelPrivacidad(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            object[] valores = obtenerExpedienteCampos(instancia, numEmpresa, inumexp, iyear, new[] { "inivelprivacidad" });

            return valores != null ? FactoriaConexionSqlServer.getNullableShort(valores[0]) : null;
        }

        /// <summary>
        /// The parameter order here is year first, then number, unlike the other methods in this
        /// class; the values are passed to obtenerExpedienteCampos in number-then-year order.
        /// Returns 0 both for a missing expediente and for a NULL itipoexp, so callers cannot tell
        /// those two cases apart.
        /// </summary>
        public int obtenerIdTipoExpedeinte(string instancia, int numEmpresa, int iyear, int inumexp)
        {
            object[] valores = obtenerExpedienteCampos(instancia, numEmpresa, inumexp, iyear, new[] { "itipoexp" });

            return valores != null ? (FactoriaConexionSqlServer.getNullableInt(valores[0]) ?? 0) : 0;
        }

        /// <summary>
        /// Finds the expediente whose idCourse equals the argument, mapping only the first row if
        /// several match and returning null when none do. idCourse is not among the mapped or
        /// written columns; it is set only through actualizarIdCourse.
        /// </summary>
        public expedien buscarExpedientePorIdCourse(string instancia, int numEmpresa, int idCourse)
        {
            string sql = " SELECT * FROM [expedien] WHERE idCourse = @idCourse ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCourse", idCourse));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return dt.Rows.Count > 0 ? getExpedienFromDataRow(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Writes idCourse through the generic single-column update, so the same rule applies: a
        /// missing key is not reported.
        /// </summary>
        public void actualizarIdCourse(string instancia, int numEmpresa, int inumexp, int iyear, int idCourse)
        {
            actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "idCourse", idCourse);
        }

        /// <summary>
        /// Runs a query that returns one count and reports whether that count is above zero. Every
        /// caller passes either SELECT COUNT(*) or a sum of counts.
        /// </summary>
        private bool existeEnTabla(string instancia, int numEmpresa, string sql, List<Parametro> parametros)
        {
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        /// <summary>
        /// Returns true when no rows in cuenexpe or prevcobros reference the expediente. The two
        /// counts are added in a single statement, so for example 0 + 2 = 2 gives false. Documents
        /// (expedcto) and actuaciones (segexp) are not counted here; contieneDocumentos and
        /// contieneActuaciones check them separately.
        /// </summary>
        public bool comprobarSiSePuedeBorrar(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = " SELECT (SELECT COUNT(*) FROM [cuenexpe] WHERE inumexp = @inumexp AND iyear = @iyear) + " +
                " (SELECT COUNT(*) FROM [prevcobros] WHERE inumexp = @inumexp AND iyear = @iyear) ";

            return !existeEnTabla(instancia, numEmpresa, sql, crearParametrosClave(inumexp, iyear));
        }

        /// <summary>
        /// Returns true when expedcto has at least one row for this key.
        /// </summary>
        public bool contieneDocumentos(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = " SELECT COUNT(*) FROM [expedcto] WHERE inumexp = @inumexp AND iyear = @iyear ";

            return existeEnTabla(instancia, numEmpresa, sql, crearParametrosClave(inumexp, iyear));
        }

        /// <summary>
        /// Returns true when segexp has at least one row for this key.
        /// </summary>
        public bool contieneActuaciones(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = " SELECT COUNT(*) FROM [segexp] WHERE inumexp = @inumexp AND iyear = @iyear ";

            return existeEnTabla(instancia, numEmpresa, sql, crearParametrosClave(inumexp, iyear));
        }

        /// <summary>
        /// Shared check for link tables: counts rows of tabla where campoExp equals the number,
        /// iyear equals the year, and campoCodigo equals codigo. The table and column names are
        /// formatted into the SQL and only the values are parameters. campoExp is passed in because
        /// the number column's name differs between tables (expcolab uses numexp), while the year
        /// column is always iyear.
        /// </summary>
        private bool contieneRelacion(string instancia, int numEmpresa, string tabla, string campoExp, string campoCodigo, int inumexp, int iyear, int codigo)
        {
            string sql = string.Format(" SELECT COUNT(*) FROM [{0}] WHERE {1} = @inumexp AND iyear = @iyear AND {2} = @codigo ", tabla, campoExp, campoCodigo);
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            return existeEnTabla(instancia, numEmpresa, sql, parametros);
        }

        public bool contieneAbogadoPropio(string instancia, int numEmpresa, int inumexp, int iyear, int icodabogado)
        {
            // Link table expropro, where the linked code column is icodpro.
            return contieneRelacion(instancia, numEmpresa, "expropro", "inumexp", "icodpro", inumexp, iyear, icodabogado);
        }

        public bool contieneAbogadoContrario(string instancia, int numEmpresa, int inumexp, int iyear, int icodabogado)
        {
            // Link table exabocon, where the linked code column is icodabo.
            return contieneRelacion(instancia, numEmpresa, "exabocon", "inumexp", "icodabo", inumexp, iyear, icodabogado);
        }

        public bool contieneProcuradorPropio(string instancia, int numEmpresa, int inumexp, int iyear, int icodprocurador)
        {
            // Link table exabopro, where the linked code column is icodabo.
            return contieneRelacion(instancia, numEmpresa, "exabopro", "inumexp", "icodabo", inumexp, iyear, icodprocurador);
        }

        /// <summary>
        /// Checks exprocon for the procurador code. When idExpJuzga has a value, the check is also
        /// limited to that court link. Without it, a match under any court link counts.
        /// </summary>
        public bool contieneProcuradorContrario(string instancia, int numEmpresa, int inumexp, int iyear, int icodprocurador, int? idExpJuzga)
        {
            string sql = " SELECT COUNT(*) FROM [exprocon] WHERE inumexp = @inumexp AND iyear = @iyear AND icodpro = @icodpro " +
                (idExpJuzga.HasValue ? " AND idExpJuzga = @idExpJuzga " : "");
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodprocurador));
            parametros.Add(new Parametro(DbType.Int32, "idExpJuzga", idExpJuzga));

            return existeEnTabla(instancia, numEmpresa, sql, parametros);
        }

        public bool contieneContrario(string instancia, int numEmpresa, int inumexp, int iyear, int icodcontrario)
        {
            // Link table exclicon, where the linked code column is icodclicon.
            return contieneRelacion(instancia, numEmpresa, "exclicon", "inumexp", "icodclicon", inumexp, iyear, icodcontrario);
        }

        public bool contieneColaborador(string instancia, int numEmpresa, int inumexp, int iyear, int icodcolaborador)
        {
            // Link table expcolab, whose number column is numexp rather than inumexp.
            return contieneRelacion(instancia, numEmpresa, "expcolab", "numexp", "codcolab", inumexp, iyear, icodcolaborador);
        }

        public bool contieneOrganismo(string instancia, int numEmpresa, int inumexp, int iyear, int icodorganismo)
        {
            // Link table exporganismos, where the linked code column is codorganismo.
            return contieneRelacion(instancia, numEmpresa, "exporganismos", "inumexp", "codorganismo", inumexp, iyear, icodorganismo);
        }

        public bool contienePerito(string instancia, int numEmpresa, int inumexp, int iyear, int codper)
        {
            // Link table expperitos, where the linked code column is codper.
            return contieneRelacion(instancia, numEmpresa, "expperitos", "inumexp", "codper", inumexp, iyear, codper);
        }

        /// <summary>
        /// Shorthand for the full overload. It uses no extra columns, no extra filter and DISTINCT,
        /// and passes cargaLigeraExp through to choose the column list.
        /// </summary>
        public DataTable obtenerListaExpedientes(string instancia, int numEmpresa, string filtro, List<Parametro> parametros, bool cargaLigeraExp)
        {
            return obtenerListaExpedientes(instancia, numEmpresa, filtro, parametros, "", null, true, cargaLigeraExp);
        }

        public DataTable obtenerListaExpedientes(string instancia, int numEmpresa, string filtro, List<Parametro> parametros, string camposAdicionales = "", string filtroAdicional = null, bool distinct = true, bool cargaLigeraExp = false)
        {
            string sql = "select " + (distinct ? "distinct " : "") +
                (cargaLigeraExp ? CAMPOS_LISTA_EXPEDIENTES_LIGERA : CAMPOS_LISTA_EXPEDIENTES) +
                (string.IsNullOrEmpty(camposAdicionales) ? "" : ", " + camposAdicionales) +
                FROM_LISTA_EXPEDIENTES + filtro +
                (string.IsNullOrEmpty(filtroAdicional) ? "" : " and " + filtroAdicional) +
                " order by e.iyear desc, e.inumexp desc";

            // The list { "inumexp", "iyear" } is passed to ejecutarConsultaLectura only when the
            // query is DISTINCT and has no extra columns; in every other case null is passed.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros,
                distinct && string.IsNullOrEmpty(camposAdicionales) ? new List<string>() { "inumexp", "iyear" } : null);
        }

    }
}
