/*
 * Reads, inserts, updates and deletes document rows of a case file's history (table expedcto) in a
 * per-company SQL Server database, where a document is keyed either by its identity idAdjun or by
 * case number, year, action date and line, document date and document line. Each method gets its
 * connection from the instance name and company number and runs parameterized SQL through
 * FactoriaConexionSqlServer. Create and Update both call calcularLinea, so a new or re-dated
 * document gets the next free document line for its date. The two listing methods assemble their
 * SQL from the shared attachments query builder, add optional property and client-access joins,
 * and always close with the same ORDER BY helper.
 */
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioPropiedadesAdjun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Management.Instrumentation;

namespace Modelo.DAOs.DocumentosHistorialExpedientesDao
{
    public class DocumentosHistorialExpedientesDaoEntityFramework 
    {
        private int calcularLinea(string instancia, int numEmpresa, expedcto expedcto)
        {
            string consultaSQL = "SELECT MAX(lineadcto) as 'maxcodigo' FROM expedcto WHERE inumexp = @inumexp AND iyear = @iyear AND fechaactuacion = @fechaactuacion AND linea = @linea AND fechadcto = @fechadcto";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", expedcto.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", expedcto.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaactuacion", expedcto.fechaactuacion));
            parametros.Add(new Parametro(DbType.Int32, "linea", expedcto.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fechadcto", expedcto.fechadcto));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
            // Only the DBNull case needs a check, because an aggregate with no GROUP BY always
            // returns exactly one row.
            return resultado.Rows[0]["maxcodigo"] is System.DBNull ? 0 : (int)resultado.Rows[0]["maxcodigo"] + 1;
        }            

        public int Create(string instancia, int numEmpresa, expedcto expedcto)
        {
            // The line must be assigned before crearParametros runs further down, so the INSERT
            // stores the freshly computed line and not whatever the caller left in lineadcto.
            expedcto.lineadcto = calcularLinea(instancia, numEmpresa, expedcto);


            //Creariamos el comando SQL como una cadena. Esta cadena es nuestro comando SQL a ejecutar.
            const string consultaSQL = " INSERT INTO [expedcto]  (" +
                            "      inumexp," +
                            "      iyear," +
                            "      fechaactuacion," +
                            "      linea," +
                            "      fechadcto," +
                            "      lineadcto," +
                            "      titulo," +
                            "      nombrecarta," +
                            "      fechaFTP," +
                            "      subidoFTP," +
                            "      enviar," +
                            "      enviado," +
                            "      fase," +
                            "      tipodocumento," +
                            "      campo1," +
                            "      campo2," +
                            "      campo3," +
                            "      campo4," +
                            "      titulo2," +
                            "      titulo3," +
                            "      titulo4," +
                            "      clasificacion," +
                            "      idcarpeta"+
                            "  )" +
                        "  VALUES" +
                        "  (" +
                            "      @inumexp," +
                            "      @iyear," +
                            "      @fechaactuacion," +
                            "      @linea," +
                            "      @fechadcto," +
                            "      @lineadcto," +
                            "      @titulo," +
                            "      @nombrecarta," +
                            "      @fechaFTP," +
                            "      @subidoFTP," +
                            "      @enviar," +
                            "      @enviado," +
                            "      @fase," +
                            "      @tipodocumento," +
                            "      @campo1," +
                            "      @campo2," +
                            "      @campo3," +
                            "      @campo4," +
                            "      @titulo2," +
                            "      @titulo3," +
                            "      @titulo4," +
                            "      @clasificacion," +
                            "      @idcarpeta" +
                        "  )" +
                        "  SET @idRetorno = SCOPE_IDENTITY()";
            // The output parameter is passed separately from the Parametro list. Its Value is read
            // only after ejecutarConsultaEscritura returns, once the command has filled it in.
            SqlParameter retorno = new SqlParameter();
            retorno.DbType = DbType.Int32;
            retorno.ParameterName = "@idRetorno";
            retorno.Value = 0;
            retorno.Direction = ParameterDirection.Output;

            // crearParametros must supply every @name referenced in the INSERT above, including
            // the lineadcto just assigned.
            List<Parametro> parametros = expedcto.crearParametros();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros, retorno);
            // The generated id is written back onto the caller's object as well as returned, so
            // the same instance can later be used for Update, which filters on idAdjun.
            expedcto.idAdjun = Convert.ToInt32(retorno.Value);
            return expedcto.idAdjun;
        }

        /// <summary>
        /// Deletes a single document by its identity.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int idadjun)
        {
            //Creariamos el comando SQL como una cadena. Esta cadena es nuestro comando SQL a ejecutar.
            const string consultaSQL = "DELETE expedcto WHERE idadjun = @idadjun";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idadjun", idadjun));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
            // A delete that touches no rows is reported as an exception rather than silently
            // ignored, so callers can tell a missing id from a success.
            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(idadjun.ToString() + " expedcto");
        }

        /// <summary>
        /// Deletes a document by its full composite key, which is the same six columns
        /// calcularLinea and Find use. Here lineaActuacion is bound to the linea column.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int inumexp, int iyear, int lineaActuacion, DateTime fechaActuacion, DateTime fechaDcto, int lineadcto)
        {

            //Creariamos el comando SQL como una cadena. Esta cadena es nuestro comando SQL a ejecutar.
            const string consultaSQL = "DELETE expedcto WHERE inumexp = @inumexp AND iyear = @iyear AND fechaactuacion = @fechaactuacion AND linea = @linea AND fechadcto = @fechadcto AND lineadcto = @lineadcto ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaactuacion", fechaActuacion));
            parametros.Add(new Parametro(DbType.Int32, "linea", lineaActuacion));
            parametros.Add(new Parametro(DbType.DateTime, "fechadcto", fechaDcto));
            parametros.Add(new Parametro(DbType.Int32, "lineadcto", lineadcto));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
            // The exception message lists the case number, both dates and the document line, so
            // the failing key can be identified from the message alone.
            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(inumexp.ToString() + " " +  fechaActuacion.ToShortDateString() + " " + fechaDcto.ToShortDateString() + " " + lineadcto.ToString() + " expedcto");
        }

        /// <summary>
        /// In this signature lineadcto comes before fechaDcto, the reverse of the Remove overload,
        /// so positional calls must follow the order shown here.
        /// </summary>
        public expedcto Find(string instancia, int numEmpresa, int inumexp, int iyear, int lineaActuacion, DateTime fechaActuacion, int lineadcto, DateTime fechaDcto)
        {
            //Creariamos el comando SQL como una cadena. Esta cadena es nuestro comando SQL a ejecutar.
            string consultaSQL = string.Format("SELECT C.*, {0}\r\n" +
                "\t\t\t\t                FROM expedcto C \r\n" +
                "\t\t\t\t\t\t\t\tleft join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = 3\r\n" +
                "\t\t\t\t                WHERE inumexp = @inumexp AND iyear = @iyear \r\n" +
                "\t\t\t\t                AND fechaactuacion = @fechaactuacion AND linea = @linea \r\n" +
                "\t\t\t\t                AND fechadcto = @fechadcto AND lineadcto = @lineadcto ",
                "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ");

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaactuacion", fechaActuacion));
            parametros.Add(new Parametro(DbType.Int32, "linea", lineaActuacion));
            parametros.Add(new Parametro(DbType.DateTime, "fechadcto", fechaDcto));
            parametros.Add(new Parametro(DbType.Int32, "lineadcto", lineadcto));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
            // Returns null when nothing matches. Only the first row is mapped, so if the join ever
            // produced several property rows, the rest would be dropped.
            if (resultado.Rows.Count == 0)
                return null;
            else
            {
                DataRow fila = resultado.Rows[0];
                expedcto expediente = expedcto.FromDataRow(fila);
                return expediente;
            }
        }

        /// <summary>
        /// Same projection and join as Find, but the lookup is by identity. The result is null when
        /// the id does not exist.
        /// </summary>
        public expedcto buscarPorId(string instancia, int numEmpresa, int idAdjun)
        {
            string consultaSQL = string.Format("SELECT C.* ,{0}\r\n" +
                "\t\t\t\t                FROM expedcto C\r\n" +
                "\t\t\t\t\t\t\t\tleft join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = 3\r\n" +
                "\t\t\t\t                WHERE C.idAdjun = @idAdjun",
                "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ");

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idAdjun", idAdjun));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
            if (resultado.Rows.Count == 0)
                return null;
            else
            {
                DataRow fila = resultado.Rows[0];
                expedcto expediente = expedcto.FromDataRow(fila);
                return expediente;
            }
        }

        /// <summary>
        /// Rewrites the editable columns of the row whose idAdjun matches documento.idAdjun. Key
        /// columns are changed only through the date-move branch below. The number of affected rows
        /// is not checked, so updating a missing id ends without any error.
        /// </summary>
        public void Update(string instancia, int numEmpresa, expedcto documento, DateTime? nuevaFecha)
        {

            //Creariamos el comando SQL como una cadena. Esta cadena es nuestro comando SQL a ejecutar.
            string consultaSQL = " UPDATE [expedcto] SET" +
                "      titulo = @titulo," +
                "      fechaFTP = @fechaFTP," +
                "      subidoFTP = @subidoFTP," +
                "      enviar = @enviar," +
                "      enviado = @enviado," +
                "      fase = @fase," +
                "      tipodocumento = @tipodocumento," +
                "      campo1 = @campo1," +
                "      campo2 = @campo2," +
                "      campo3 = @campo3," +
                "      campo4 = @campo4," +
                "      titulo2 = @titulo2," +
                "      titulo3 = @titulo3," +
                "      titulo4 = @titulo4," +
                "      clasificacion = @clasificacion," +
                "      idcarpeta = @idcarpeta " ;
            
            // An empty or null nombrecarta leaves the stored file name untouched instead of
            // blanking it.
            if(!string.IsNullOrEmpty(documento.nombrecarta))
                consultaSQL += ", nombrecarta = @nombrecarta " ;

            // A document moves to another date only when a new date is given and it differs from
            // the current one. Passing null or the same date keeps both fechadcto and lineadcto as
            // they are.
            if (nuevaFecha != null && nuevaFecha.Value != documento.fechadcto)
            {
                consultaSQL += ", fechadcto = @fechadcto, lineadcto = @lineadcto " ;
                documento.fechadcto = nuevaFecha.Value;
                documento.lineadcto = calcularLinea(instancia, numEmpresa, documento);
            }

            consultaSQL += " WHERE idAdjun = @idAdjun ";

            // crearParametros is called only now, after the object has been mutated, so the moved
            // date and recomputed line go into the bound values. Parameters for columns not
            // present in the final SQL are simply unused by the statement.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, documento.crearParametros());
        }

        /// <summary>
        /// Maps a row from a differently shaped result, where the document line comes as Linea2,
        /// the date as fecha and the letter name as nombre, into a partial expedcto. Fields not
        /// read here keep their defaults.
        /// </summary>
        public expedcto parsearDocumentoHistorialExpediente(DataRow fila)
        {
            // A null row fails with InstanceNotFoundException, the same exception the deletes use
            // for missing rows.
            if(fila == null)
                throw new InstanceNotFoundException("Fila vacia");

            expedcto retorno = new expedcto();
            retorno.fechaactuacion = Convert.ToDateTime(fila["fechaactuacion"]);
            retorno.linea = Convert.ToInt32(fila["linea"]);
            retorno.lineadcto = Convert.ToInt32(fila["Linea2"]);
            retorno.fechadcto = Convert.ToDateTime(fila["fecha"]);
            retorno.inumexp = Convert.ToInt32(fila["inumexp"]);
            retorno.iyear = Convert.ToInt32(fila["iyear"]);
            // fechaFTP and enviar go through the nullable helpers because these columns may hold
            // NULL, while the key columns are converted directly and would throw on NULL.
            retorno.fechaFTP = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaFTP"]);
            retorno.enviar = FactoriaConexionSqlServer.getNullableShort(fila["enviar"]);
            // string.Concat on a single object yields an empty string for null, and DBNull also
            // renders as empty, so a NULL name or title becomes "" instead of failing.
            retorno.nombrecarta = string.Concat(fila["nombre"]);
            retorno.titulo = string.Concat(fila["titulo"]);

            return retorno;
        }

        /// <summary>
        /// DEVUELVE EL DATATABLE DE LOS DOCUMENTOS DEL HISTORIAL DEL EXPEDIENTE
        /// </summary>
        public DataTable obtenerDocumentosHistorialExpedientes(string instancia, int numEmpresa, int codExpediente, int iyear, DateTime fecha, int linea, bool tienePropAdj = true, bool estandarizarCampos = false, Operador operador = null)
        {
            // Only history documents are requested here, while
            // obtenerDocumentacionHistorialExpediente also includes history attachments.
            List<IncluyeAdjuntosEnConsulta> incluyeAdjunto = new List<IncluyeAdjuntosEnConsulta>() {
                IncluyeAdjuntosEnConsulta.HistorialExpedienteDocumentos
            };

            // Operator-based user filter handed to the shared builder. Its effect on the SQL
            // depends on that builder.
            string filtroUsuariosHistoOpe = FactoriaDAOs.OperadorDAO.FiltroComaUsuariosHistorial(instancia, numEmpresa, operador);

            FiltrosConsultaAdjuntos filtrosConsulta = new FiltrosConsultaAdjuntos() {
                filtroUsuariosHistoOpe = filtroUsuariosHistoOpe
            };

            // The line column of the document source is aliased to "linea". The same alias object
            // is passed later to the ORDER BY helper, so the sort refers to the aliased name.
            AliasCamposConsultaAdjuntos aliasCamposConsulta = new AliasCamposConsultaAdjuntos() {
                expimagedcto_linea = "linea"
            };

            string consultaSql = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(incluyeAdjunto,
                                                                                            filtrosConsulta,
                                                                                            estandarizarCampos: estandarizarCampos,
                                                                                            aliasCampos: aliasCamposConsulta);
            
            // When property data is wanted, the base query is wrapped with a join to the
            // properties table under the alias propiedadesAdjun.
            if (tienePropAdj)
                consultaSql = propiedadesAdjun.SQLBuildPropAdj(consultaSql, estandarizarCampos, "fecha", "idAdjunto", "propiedadesAdjun", true, "@icodcli");
            
            // Appending the ORDER BY last keeps it after any clauses added by the property
            // wrapper.
            consultaSql += DocumentosHistorialClientesDaoEntityFramework.getOrderByFechaLinea(estandarizarCampos, aliasCamposConsulta.expimagedcto_fechadcto, aliasCamposConsulta.expimagedcto_linea, aliasCamposConsulta.expimagedcto_lineadcto);

            // These four names must match the parameter names the shared builder writes for its
            // default settings, since no custom parameter names are passed in this method.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaactuacion", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
            return resultado;
        }

        /// <summary>
        /// Translates the generic key names inumexp and icodcli into the column names a given
        /// case-file relation table uses. For example, ("icodcli", "exabocon") gives "icodabo" and
        /// ("inumexp", "expcolab") gives "numexp". Any other table, including null, keeps the
        /// original name.
        /// </summary>
        private string getNombreClave(string nombreCampoOrigen, string tablaRelacion)
        {
            switch (nombreCampoOrigen)
            {
                case "inumexp":
                    if (tablaRelacion == "expcolab")
                        return "numexp";
                    else
                        return nombreCampoOrigen;
                case "icodcli":
                    switch (tablaRelacion)
                    {
                        case "expcolab":
                            return "codcolab";
                        case "exclicon":
                            return "icodclicon";
                        case "exabopro":
                        case "exabocon":
                            return "icodabo";
                        case "expropro":
                        case "exprocon":
                            return "icodpro";
                        default:
                            return nombreCampoOrigen;
                    }
                default:
                    return nombreCampoOrigen;
            }
        }

        /// <summary>
        /// Lists all documentation of one history action: attachments, documents, and optionally
        /// the M-N documents. It can also restrict the rows to a client through a relation table
        /// and, in client-access mode, to items that are published or were created by that client.
        /// </summary>
        public DataTable obtenerDocumentacionHistorialExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea, bool mostrarDocs, bool tienePropAdj, string tablaRelExpCli = null, int? icodcli = null, bool modoAccesoCliente = false, bool estandarizarNombreCampos = false, Operador operador = null)
        {
            List<IncluyeAdjuntosEnConsulta> incluyeAdjunto = new List<IncluyeAdjuntosEnConsulta>() {
                IncluyeAdjuntosEnConsulta.HistorialExpedienteAdjuntos,
                IncluyeAdjuntosEnConsulta.HistorialExpedienteDocumentos
            };

            if (mostrarDocs)
                incluyeAdjunto.Add(IncluyeAdjuntosEnConsulta.DocsMN);

            string filtroUsuariosHistoOpe = FactoriaDAOs.OperadorDAO.FiltroComaUsuariosHistorial(instancia, numEmpresa, operador);

            FiltrosConsultaAdjuntos filtrosConsulta = new FiltrosConsultaAdjuntos()
            {
                filtroUsuariosHistoOpe = filtroUsuariosHistoOpe
            };

            // The action date is bound as @fechaact instead of the builder's default name. The
            // parameter list at the end must use the same name.
            NombreParametrosConsultaAdjuntos nombreParametros = new NombreParametrosConsultaAdjuntos()
            {
                FechaActuacion = "fechaact"
            };

            AliasCamposConsultaAdjuntos aliasCampos = new AliasCamposConsultaAdjuntos();

            string consultaSql = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(incluyeAdjunto,
                                                                                                        filtrosConsulta,
                                                                                                        estandarizarCampos: estandarizarNombreCampos,
                                                                                                        nombreParametros: nombreParametros,
                                                                                                        aliasCampos: aliasCampos);
            if (tienePropAdj)
                consultaSql = propiedadesAdjun.SQLBuildPropAdj(consultaSql, estandarizarNombreCampos, "fecha", "idAdjunto", "propiedadesAdjun", true, "@icodcli");


            #region Añadimos comprobación extra en el acceso a área privada
            // Both names are resolved even when no relation table is given, and in that case they
            // are simply not used.
            string nombreCampoOrigen = getNombreClave("inumexp", tablaRelExpCli);
            string nombreCampoParametro = getNombreClave("icodcli", tablaRelExpCli);
            if (!string.IsNullOrEmpty(tablaRelExpCli) && icodcli != null)
            {
                // The table name is a caller-supplied identifier and cannot be a SQL parameter, so
                // it is bracket-quoted with any "]" doubled. For example, exclicon becomes
                // [exclicon].
                string tablaRelacionSegura = "[" + tablaRelExpCli.Replace("]", "]]") + "]";
                // With exclicon, this yields ec.inumexp = adjuntos.inumexp and ec.icodclicon =
                // @icodcli, so only rows from case files related to that client survive the join.
                consultaSql += string.Format(" INNER JOIN {0} ec ON adjuntos.inumexp = ec.{1} AND adjuntos.iyear = ec.iyear and ec.{2} = @icodcli ", tablaRelacionSegura, nombreCampoOrigen, nombreCampoParametro);
            }
            // The relation join is appended before this block, so it stays ahead of the WHERE that
            // may be added here and the SQL remains in valid clause order.
            if (modoAccesoCliente && icodcli != null)
            {
                //EN EL CASO DE ÁREA PRIVADA, SOLO SE DEVOLVERÁN ADJUNTOS CUYA PROPIEDADES LE ASOCIE AL CLIENTE (CONSULTA) O DOCUMENTOS CUYA PROPIEDAD SEA PUBLICAR WEB
                if (tienePropAdj)
                    consultaSql += " WHERE propiedadesAdjun.publicarweb = 1 OR ISNULL(propiedadesAdjun.creadoporicodcli, -1) = @icodcli ";
                else
                    consultaSql += " INNER JOIN propiedadesAdjun ON adjuntos.idadjunto = propiedadesAdjun.idAdjunOrigen and adjuntos.idtabla = propiedadesAdjun.idTablaOrigen AND (propiedadesAdjun.publicarweb = 1 OR ISNULL(propiedadesAdjun.creadoporicodcli, -1) = @icodcli)";
            }
            #endregion

            // The ORDER BY goes after every join and filter, using the default aliases of
            // aliasCampos.
            consultaSql += DocumentosHistorialClientesDaoEntityFramework.getOrderByFechaLinea(estandarizarNombreCampos, aliasCampos.expimagedcto_fechadcto, aliasCampos.expimagedcto_linea, aliasCampos.expimagedcto_lineadcto);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaact", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            // @icodcli is bound only when icodcli has a value. Both blocks above that reference it
            // also require icodcli to be non-null.
            if (icodcli != null)
            {
                parametros.Add(new Parametro(DbType.Int32, "icodcli", (int)icodcli));
            }
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
            return resultado;
        }

    }
}
