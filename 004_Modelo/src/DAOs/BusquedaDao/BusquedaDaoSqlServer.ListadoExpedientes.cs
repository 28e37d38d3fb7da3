/*
 * Searches expedientes for one company connection by building a parameterised SQL Server query
 * from the options set in an expbusc object and returning the matching rows as a DataTable. The
 * WHERE clause starts from a work-centre filter and then grows one condition per active option.
 * Each condition adds a same-named entry to listaParametros, so every placeholder in the text has
 * a matching value. Most conditions are joined with an inline WHERE/AND test, and the campo fields
 * go through the class's CreaCondicion. The clause is then placed between a fixed SELECT DISTINCT
 * with left joins and an ORDER BY, and run on the company's connection.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Modelo.DAOs.BusquedaDao
{
    public partial class BusquedaDaoSqlServer
    {
        #region Public Methods

        /// <summary>
        /// Obtiene expedientes en base a distintos parámetros.
        /// </summary>
        /// <param name="instancia">Instancia de la conexión.</param>
        /// <param name="numEmpresa">Código de la empresa de la conexión.</param>
        /// <param name="param">Parámetros de búsqueda.</param>
        /// <param name="filtroCentros">Parámetros de búsqueda en base de los centros de trabajo.</param>
        /// <returns>DataTable de expedientes encontrados.</returns>
        public DataTable obtenerExpedientes(string instancia, int numEmpresa, Entidades.expbusc param, List<int> filtroCentros)
        {
            //Variables para guardar la SQL y los parámetros.
            List<Parametro> listaParametros = new List<Parametro>();
            // The clause starts empty, and each later condition checks whether it is still empty
            // to choose between WHERE and AND. Whatever the centre filter appends therefore
            // decides whether the first search option opens the clause or extends it.
            string strQueryWhere = "";

            //Añadimos script de filtro de centros
            strQueryWhere += Modelo.Factorias.FactoriaDAOs.CentrosDao.getWhereCentros("WHERE", "expedien.idcentros", filtroCentros);

            //Evaluamos los parámetros.
            if (param.chkUsuario == true)
            {
                // With no centre filter and only this option active, the clause becomes " WHERE
                // expedien.codsubusu = @codsubusu ". If any text came before it, the condition is
                // joined with AND instead. The leading and trailing spaces keep tokens apart when
                // fragments are concatenated.
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.codsubusu = @codsubusu ";
                // The codsubusu parameter takes its value from param.icodcli, converted to Int32.
                listaParametros.Add(new Parametro(DbType.Int32, "codsubusu", Convert.ToInt32(param.icodcli)));
            }

            // Both bounds are inclusive. With numeroDesde 10 and numeroHasta 20, expedientes 10
            // through 20 match. If desde is greater than hasta, no row matches.
            if (param.chknumero == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.inumexp>=@txtNumeroDesde AND expedien.inumexp<=@txtNumeroHasta ";
                listaParametros.Add(new Parametro(DbType.Int32, "txtNumeroDesde", Convert.ToInt32(param.numeroDesde)));
                listaParametros.Add(new Parametro(DbType.Int32, "txtNumeroHasta", Convert.ToInt32(param.numeroHasta)));
            }

            // The alta range filter is applied only when both dates are set. With just one of
            // them, there is no alta filter at all, not an open-ended range.
            if (param.fechaAltaDesde != null && param.fechaAltaHasta != null)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                // The bounds are compared as full DateTime values. If the hasta value is at
                // midnight, rows registered later that same day fall outside the range.
                strQueryWhere += " expedien.dfechaalta>=@dfechaaltadesde AND expedien.dfechaalta<=@dfechaaltahasta ";
                listaParametros.Add(new Parametro(DbType.DateTime, "dfechaaltadesde", param.fechaAltaDesde));
                listaParametros.Add(new Parametro(DbType.DateTime, "dfechaaltahasta", param.fechaAltaHasta));
            }

            // The estado must not be the empty string. A null estado still passes this test and
            // yields the pattern "%%", which matches every non-null estado.
            if (param.chkestado == true && param.estado != "")
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.estado like  @sEstado ";
                // The value is wrapped for a contains match, so "abierto" becomes "%abierto%". Any
                // % or _ typed by the user also acts as a LIKE wildcard.
                listaParametros.Add(new Parametro(DbType.String, "sEstado", "%" + param.estado + "%"));
            }

            // As with the alta range, both cierre dates are needed. Expedientes with a null
            // dfechacierre never satisfy this comparison.
            if (param.fechaCierreDesde != null && param.fechaCierreHasta != null)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.dfechacierre>=@dfechacierredesde AND expedien.dfechacierre<=@dfechacierrehasta ";
                listaParametros.Add(new Parametro(DbType.DateTime, "dfechacierredesde", param.fechaCierreDesde));
                listaParametros.Add(new Parametro(DbType.DateTime, "dfechacierrehasta", param.fechaCierreHasta));
            }

            // The client link lives in exclipro. An expediente is identified by number and year
            // together, so the subquery also ties iyear to the outer row's year.
            if (param.chkCliente == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " (expedien.inumexp  in (select inumexp from exclipro where icodcli = @codcliente and iyear = expedien.iyear)) ";
                listaParametros.Add(new Parametro(DbType.Int32, "codcliente", param.cliente));
            }

            // This option matches icodpro in expropro against idAbogadoPropio, again scoped to the
            // same year as the outer expediente.
            if (param.chkAbogadoPropio == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " (expedien.inumexp  in (select inumexp from expropro where icodpro = @codabogadopropio and iyear = expedien.iyear)) ";
                listaParametros.Add(new Parametro(DbType.Int32, "codabogadopropio", param.idAbogadoPropio));
            }

            // This option matches icodabo in exabopro against idProcuradorPropio, restricted to
            // the outer expediente's year.
            if (param.chkProcuradorPropio == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " (expedien.inumexp  in (select inumexp from exabopro where icodabo = @codprocuradorpropio and iyear = expedien.iyear)) ";
                listaParametros.Add(new Parametro(DbType.Int32, "codprocuradorpropio", param.idProcuradorPropio));
            }

            // Opposing parties come from exclicon, keyed by icodclicon and year.
            if (param.chkContrario == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " (expedien.inumexp  in (select inumexp from exclicon where icodclicon = @codcontrario and iyear = expedien.iyear)) ";
                listaParametros.Add(new Parametro(DbType.Int32, "codcontrario", param.idContrario));
            }

            // In expjuzga the expediente number column is numexp rather than inumexp. An
            // expediente linked to several courts matches if any of those links has this codJuzga.
            if (param.chkJuzgado == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " (expedien.inumexp  in (select numexp from expjuzga where codJuzga = @codjuzga and iyear = expedien.iyear)) ";
                listaParametros.Add(new Parametro(DbType.Int32, "codjuzga", param.codJuzga));
            }

            // The NIG is matched as a substring with the same wildcard wrapping as estado. A null
            // txtNIG passes the empty-string check and produces "%%".
            if (param.chkNIG == true && param.txtNIG != "")
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.NIG like  @NIG ";
                listaParametros.Add(new Parametro(DbType.String, "NIG", "%" + param.txtNIG + "%"));
            }

            // Autos text is searched in expjuzga.numasunto, not in expedien. An expediente matches
            // if any of its court rows for the same year contains the text.
            if (param.chkAutos == true && param.txtAutos != "")
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " (expedien.inumexp  in (select expjuzga.numexp from expjuzga where expjuzga.numasunto like @autos and iyear = expedien.iyear)) ";
                listaParametros.Add(new Parametro(DbType.String, "autos", "%" + param.txtAutos + "%"));
            }

            // Tipo de asunto and tipo de procedimiento are exact integer equality on expedien
            // columns, with no subquery.
            if (param.chkTipoAsunto == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.itipoasunto =  @itipoasunto ";
                listaParametros.Add(new Parametro(DbType.Int32, "itipoasunto", param.tipoAsunto));
            }

            if (param.chkTipoProcedimiento == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.codproce =  @codproce ";
                listaParametros.Add(new Parametro(DbType.Int32, "codproce", param.tipoProcedimiento));
            }

            // Tercero uses the same exclipro table as the client option, with its own parameter
            // name. If both options are active, the expediente must be linked to both codes.
            if (param.chkTercero == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " (expedien.inumexp  in (select inumexp from exclipro where icodcli = @codTercero and iyear = expedien.iyear)) ";
                listaParametros.Add(new Parametro(DbType.Int32, "codTercero", param.idTercero));
            }

            // Tipo de expediente is an exact match on itipoexp.
            if (param.chkTipoExpediente == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.itipoexp =  @itipoexp ";
                listaParametros.Add(new Parametro(DbType.Int32, "itipoexp", param.tipoExpediente));
            }

            // The descripción text becomes a contains match on expedien.descripcion, with % added
            // on both sides.
            if (param.chkDescripcionExpediente == true && param.txtDescripcionExpediente != "")
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.descripcion like  @descripcion ";
                listaParametros.Add(new Parametro(DbType.String, "descripcion", "%" + param.txtDescripcionExpediente + "%"));
            }

            // Potential client and colaborador are direct equality tests on codclipoten and
            // codcolab.
            if (param.chkClientesPotenciales == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.codclipoten =  @codclipoten ";
                listaParametros.Add(new Parametro(DbType.Int32, "codclipoten", param.clientesPotenciales));
            }

            if (param.chkColaboradores == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " expedien.codcolab =  @codcolab ";
                listaParametros.Add(new Parametro(DbType.Int32, "codcolab", param.colaboradores));
            }

            // The EXISTS subquery matches when any row in expsubusu for this expediente's number
            // and year carries the given worker code. It does not compare against the single
            // codsubusu stored on expedien.
            if (param.chkTrabajador == true)
            {
                if (strQueryWhere != "") strQueryWhere += " AND "; else strQueryWhere += " WHERE ";
                strQueryWhere += " (EXISTS (SELECT expsubusu.icodsubusu FROM expsubusu WHERE expedien.inumexp=expsubusu.inumexp AND expedien.iyear=expsubusu.iyear AND expsubusu.icodsubusu = @idcodsubusuTrabajador)) ";
                listaParametros.Add(new Parametro(DbType.Int32, "idcodsubusuTrabajador", Convert.ToInt32(param.idcodsubusuTrabajador)));
            }

            if (!string.IsNullOrEmpty(param.Campo21))
            {
                // From here on, the joining step is delegated to CreaCondicion. It receives the
                // current clause and the new condition, and its return value replaces
                // strQueryWhere. These text fields apply only when non-null and non-empty, and
                // they use exact equality rather than LIKE.
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo21 = @campo21");
                listaParametros.Add(new Parametro(DbType.String, "campo21", param.Campo21));
            }

            if (!string.IsNullOrEmpty(param.Campo22))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo22 = @campo22");
                listaParametros.Add(new Parametro(DbType.String, "campo22", param.Campo22));
            }

            if (!string.IsNullOrEmpty(param.Campo23))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo23 = @campo23");
                listaParametros.Add(new Parametro(DbType.String, "campo23", param.Campo23));
            }

            if (!string.IsNullOrEmpty(param.Campo24))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo24 = @campo24");
                listaParametros.Add(new Parametro(DbType.String, "campo24", param.Campo24));
            }

            if (!string.IsNullOrEmpty(param.Campo25))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo25 = @campo25");
                listaParametros.Add(new Parametro(DbType.String, "campo25", param.Campo25));
            }

            if (!string.IsNullOrEmpty(param.Campo26))
            {
                // Same pattern for campo26. The missing space before = does not change how SQL
                // Server parses the condition.
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo26= @campo26");
                listaParametros.Add(new Parametro(DbType.String, "campo26", param.Campo26));
            }

            if (!string.IsNullOrEmpty(param.Campo27))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo27 = @campo27");
                listaParametros.Add(new Parametro(DbType.String, "campo27", param.Campo27));
            }

            if (!string.IsNullOrEmpty(param.Campo28))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo28 = @campo28");
                listaParametros.Add(new Parametro(DbType.String, "campo28", param.Campo28));
            }

            if (!string.IsNullOrEmpty(param.Campo29))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo29 = @campo29");
                listaParametros.Add(new Parametro(DbType.String, "campo29", param.Campo29));
            }

            // Campos 30 to 34 follow the same exact-match rule. A value with trailing text or
            // different content will not match.
            if (!string.IsNullOrEmpty(param.Campo30))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo30 = @campo30");
                listaParametros.Add(new Parametro(DbType.String, "campo30", param.Campo30));
            }

            if (!string.IsNullOrEmpty(param.Campo31))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo31 = @campo31");
                listaParametros.Add(new Parametro(DbType.String, "campo31", param.Campo31));
            }

            if (!string.IsNullOrEmpty(param.Campo32))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo32 = @campo32");
                listaParametros.Add(new Parametro(DbType.String, "campo32", param.Campo32));
            }

            if (!string.IsNullOrEmpty(param.Campo33))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo33 = @campo33");
                listaParametros.Add(new Parametro(DbType.String, "campo33", param.Campo33));
            }

            if (!string.IsNullOrEmpty(param.Campo34))
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campo34 = @campo34");
                listaParametros.Add(new Parametro(DbType.String, "campo34", param.Campo34));
            }

            // The campofecha fields are active whenever they are non-null. Each compares for exact
            // DateTime equality, so stored times must match the parameter to the second or finer.
            if (param.Campofecha13 != null)
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campofecha13 = @campofecha13");
                listaParametros.Add(new Parametro(DbType.DateTime, "campofecha13", param.Campofecha13));
            }

            if (param.Campofecha14 != null)
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campofecha14 = @campofecha14");
                listaParametros.Add(new Parametro(DbType.DateTime, "campofecha14", param.Campofecha14));
            }

            if (param.Campofecha15 != null)
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campofecha15 = @campofecha15");
                listaParametros.Add(new Parametro(DbType.DateTime, "campofecha15", param.Campofecha15));
            }

            if (param.Campofecha16 != null)
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campofecha16 = @campofecha16");
                listaParametros.Add(new Parametro(DbType.DateTime, "campofecha16", param.Campofecha16));
            }

            if (param.Campofecha17 != null)
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campofecha17 = @campofecha17");
                listaParametros.Add(new Parametro(DbType.DateTime, "campofecha17", param.Campofecha17));
            }
            // Same equality filter for campofecha18.
            if (param.Campofecha18 != null)
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campofecha18 = @campofecha18");
                listaParametros.Add(new Parametro(DbType.DateTime, "campofecha18", param.Campofecha18));
            }
            // Campofecha19 is the last condition. After it, the clause is complete and the
            // parameter list holds one entry per placeholder.
            if (param.Campofecha19 != null)
            {
                strQueryWhere = CreaCondicion(strQueryWhere, "expedien.campofecha19 = @campofecha19");
                listaParametros.Add(new Parametro(DbType.DateTime, "campofecha19", param.Campofecha19));
            }

            // Left joins keep expedientes with no matching lookup row and return null for those
            // name columns. Clientes is joined three times, for client, potential client and third
            // party. Procurad, abogados and subusu are each joined twice under separate aliases.
            // SegExp1 is matched on number, year, ultActuFechaAct and ultActuLinea to find the
            // last actuación, and Subusu2 then supplies the name of the user who made it. DISTINCT
            // collapses repeated rows if a join yields more than one match. The WHERE text is
            // inserted before the ORDER BY, so results come sorted by inumexp.
            string strQuery = @"SELECT DISTINCT expedien.inumexp, expedien.iyear, expedien.expediente, expedien.estado, expedien.snumasunto, expedien.descripcion, expedien.srefabogado, expedien.dfechaalta, expedien.dfechacierre, expedien.srefcliente, expedien.refhisto, expedien.ultactu, expedien.ultActuFechaAct, expedien.sdirArq, expedien.spobArq, expedien.fencargoArq, expedien.fvisadoArq, expedien.flicenciaArq, expedien.costefinArq, expedien.finicioObraArq, expedien.ffinObraArq, expedien.fcierreobraArq, expedien.srefprocurador, expedien.faseproc, expedien.ftotaleuro, tipoexp.tipoexp as stipoexpediente, procedi.procedimiento as stipoprocedimiento, cliecont.snombreclicon as scontrario, Cli1.snombrecli as scliente, Cli2.snombrecli as sclientepotencial, Cli3.snombrecli as stercero, Subusu1.nombre as susuario, tipoasun.tipoasunto, juzgado.juzgado, Procurad1.snombrepro as procuradorpropio, Procurad2.snombrepro as procuradorcontrario, Abogados1.snombreabo as abogadopropio, Abogados2.snombreabo as abogadocontrario, Subusu2.nombre as ultactuusuario, Colaborador.snombrecol as colaborador FROM expedien left join tipoexp on expedien.itipoexp=tipoexp.codigo left join procedi on expedien.codproce=procedi.codproce left join cliecont on expedien.codcontrario=cliecont.icodclicon left join clientes Cli1 on expedien.codcliente=Cli1.icodcli left join clientes Cli2 on expedien.codclipoten=Cli2.icodcli left join clientes Cli3 on expedien.codcliotro=Cli3.icodcli left join subusu Subusu1 on expedien.codsubusu=Subusu1.icodsubusu left join tipoasun on expedien.itipoasunto=tipoasun.codigo left join juzgado on expedien.codjuzga=juzgado.codjuzga left join procurad Procurad1 on expedien.codabopro = Procurad1.icodpro left join procurad Procurad2 on expedien.codprocon = Procurad2.icodpro left join abogados Abogados1 on expedien.codpropro = Abogados1.icodabo left join abogados Abogados2 on expedien.codabocon = Abogados2.icodabo left join segexp SegExp1 on (expedien.inumexp = SegExp1.inumexp AND expedien.iyear = SegExp1.iyear AND expedien.ultActuFechaAct = SegExp1.dfechaact AND expedien.ultActuLinea = SegExp1.linea) left join subusu Subusu2 on SegExp1.subusu = Subusu2.icodsubusu left join colabora Colaborador on expedien.codcolab = Colaborador.codcolab " + strQueryWhere + " order by expedien.inumexp ";

            // The connection for the given instancia and numEmpresa is resolved through
            // Configuracion. The query text and collected parameters are then passed to the read
            // helper, with null as the final argument. The DataTable it returns is handed straight
            // back to the caller.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strQuery, listaParametros, null);

        }

        #endregion Public Methods
    }
}
