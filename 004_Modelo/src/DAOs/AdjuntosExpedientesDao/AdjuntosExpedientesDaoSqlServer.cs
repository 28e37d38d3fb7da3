/*
 * Reads and writes the attachments of an expediente kept in the Expadjun table, and the file and
 * folder links kept in expprallink; for reading it also covers the history and client link tables.
 * Every method gets a per-company connection from instancia and numEmpresa and runs SQL with named
 * parameters through FactoriaConexionSqlServer, and the class keeps no state between calls. New
 * Expadjun rows and links are numbered per expediente, year and date by taking the current maximum
 * line plus one. Create and UpdateAdjunto share that rule through calcularLinea and the column
 * mapping in crearParametros. Listings join PropiedadesAdjun on an origin id plus a table number,
 * and the largest listing is assembled by the client attachments DAO's query builder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios;
using ServicioPropiedadesAdjun = Modelo.Servicios.ServicioPropiedadesAdjun;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.Factorias;

namespace Modelo.DAOs.AdjuntosExpedientesDao
{
    public class AdjuntosExpedientesDaoSqlServer
    {
        private int calcularLinea(string instancia, int numEmpresa, Expadjun documento)
        {
            // MAX over no matching rows still returns one row holding NULL, so Rows[0] below
            // always exists and DBNull marks the first line of a date.
            string sSQL = "SELECT MAX(Linea) as 'maxcodigo' FROM Expadjun " + "WHERE INumExp = @INumExp AND IYear = @IYear AND Fecha = @Fecha ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "INumExp", documento.INumExp));
            parametros.Add(new Parametro(DbType.Int32, "IYear", documento.IYear));
            // The date is compared exactly, time part included, so values on the same day with
            // different times are numbered separately.
            parametros.Add(new Parametro(DbType.DateTime, "Fecha", documento.fecha));

            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            // The cast to int requires the aggregate to come back as Int32; only the DBNull case
            // is mapped to 0.
            return (tablaResultados.Rows[0]["maxcodigo"] is DBNull) ? 0 : ((int)tablaResultados.Rows[0]["maxcodigo"]) + 1;
        }
        /// <summary>
        /// Maps every Expadjun column written by Create and UpdateAdjunto to a named parameter. The
        /// names must match the @ placeholders in both statements, and UpdateAdjunto adds
        /// lineaOriginal and fechaOriginal on top. Nullable members such as idprevcobro or
        /// idcarpeta are passed as they are. Because Linea is read here, callers build this list
        /// only after the line number has been assigned.
        /// </summary>
        private List<Parametro> crearParametros(Expadjun adjunto)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "INumExp", adjunto.INumExp));
            parametros.Add(new Parametro(DbType.Int32, "IYear", adjunto.IYear));
            parametros.Add(new Parametro(DbType.DateTime, "Fecha", adjunto.Fecha));
            parametros.Add(new Parametro(DbType.Int32, "Linea", adjunto.Linea));
            parametros.Add(new Parametro(DbType.String, "Imagen", adjunto.Imagen));
            parametros.Add(new Parametro(DbType.String, "Descripcion", adjunto.Descripcion));
            parametros.Add(new Parametro(DbType.DateTime, "fechaFTP", adjunto.fechaFTP));
            // subidoFTP is sent as a 16-bit integer while subidocli and revisado are sent as
            // booleans; the database types are fixed here, not inferred from the values.
            parametros.Add(new Parametro(DbType.Int16, "subidoFTP", adjunto.subidoFTP));
            parametros.Add(new Parametro(DbType.String, "ubicacion", adjunto.ubicacion));
            parametros.Add(new Parametro(DbType.Int32, "origen", adjunto.origen));
            parametros.Add(new Parametro(DbType.String, "titulo2", adjunto.titulo2));
            parametros.Add(new Parametro(DbType.String, "titulo3", adjunto.titulo3));
            parametros.Add(new Parametro(DbType.String, "titulo4", adjunto.titulo4));
            parametros.Add(new Parametro(DbType.Int32, "lineaorigen", adjunto.lineaorigen));
            parametros.Add(new Parametro(DbType.DateTime, "fechaorigen", adjunto.fechaorigen));
            parametros.Add(new Parametro(DbType.Int32, "yearfactor", adjunto.yearfactor));
            parametros.Add(new Parametro(DbType.Int32, "numfacturaor", adjunto.numfacturaor));
            parametros.Add(new Parametro(DbType.Int32, "codsubusuor", adjunto.codsubusuor));
            parametros.Add(new Parametro(DbType.String, "serieor", adjunto.serieor));
            parametros.Add(new Parametro(DbType.String, "fase", adjunto.fase));
            parametros.Add(new Parametro(DbType.String, "tipodocumento", adjunto.tipodocumento));
            parametros.Add(new Parametro(DbType.Boolean, "subidocli", adjunto.subidocli));
            parametros.Add(new Parametro(DbType.Boolean, "revisado", adjunto.revisado));
            parametros.Add(new Parametro(DbType.String, "campo1", adjunto.campo1));
            parametros.Add(new Parametro(DbType.String, "campo2", adjunto.campo2));
            parametros.Add(new Parametro(DbType.String, "campo3", adjunto.campo3));
            parametros.Add(new Parametro(DbType.String, "campo4", adjunto.campo4));
            parametros.Add(new Parametro(DbType.Int32, "clasificacion", adjunto.clasificacion));
            parametros.Add(new Parametro(DbType.Int32, "idfaseseg", adjunto.idfaseseg));
            parametros.Add(new Parametro(DbType.Int32, "idprevcobro", adjunto.idprevcobro));
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", adjunto.idcarpeta));
            return parametros;
        }

        public int Create(string instancia, int numEmpresa, Expadjun adjunto)
        {
            // Runs before crearParametros is called in the write below, because the parameter list
            // captures Linea when it is built.
            adjunto.Linea = calcularLinea(instancia, numEmpresa, adjunto);

            // The column list and the VALUES list hold the same thirty-one entries in the same
            // order. Adding a column means adding it to both lists and to crearParametros. idAdjun
            // is left out because its value comes back through SCOPE_IDENTITY().
            string sSQL = "INSERT INTO [Expadjun]" +
           "           ([INumExp]" +
           "           ,[IYear]" +
           "           ,[Fecha]" +
           "           ,[Linea]" +
           "           ,[Imagen]" +
           "           ,[Descripcion]" +
           "           ,[fechaFTP]" +
           "           ,[subidoFTP]" +
           "           ,[ubicacion]" +
           "           ,[origen]" +
           "           ,[titulo2]" +
           "           ,[titulo3]" +
           "           ,[titulo4]" +
           "           ,[lineaorigen]" +
           "           ,[fechaorigen]" +
           "           ,[yearfactor]" +
           "           ,[numfacturaor]" +
           "           ,[codsubusuor]" +
           "           ,[serieor]" +
           "           ,[fase]" +
           "           ,[tipodocumento]" +
           "           ,[subidocli]" +
           "           ,[revisado]" +
           "           ,[campo1]" +
           "           ,[campo2]" +
           "           ,[campo3]" +
           "           ,[campo4]" +
           "           ,[clasificacion]" +
           "           ,[idfaseseg]" +
           "           ,[idprevcobro]" +
           "           ,[idcarpeta])" +
           "     VALUES" +
           "           (@INumExp" +
           "           ,@IYear" +
           "           ,@Fecha" +
           "           ,@Linea" +
           "           ,@Imagen" +
           "           ,@Descripcion" +
           "           ,@fechaFTP" +
           "           ,@subidoFTP" +
           "           ,@ubicacion" +
           "           ,@origen" +
           "           ,@titulo2" +
           "           ,@titulo3" +
           "           ,@titulo4" +
           "           ,@lineaorigen" +
           "           ,@fechaorigen" +
           "           ,@yearfactor" +
           "           ,@numfacturaor" +
           "           ,@codsubusuor" +
           "           ,@serieor" +
           "           ,@fase" +
           "           ,@tipodocumento" +
           "           ,@subidocli" +
           "           ,@revisado" +
           "           ,@campo1" +
           "           ,@campo2" +
           "           ,@campo3" +
           "           ,@campo4" +
           "           ,@clasificacion" +
           "           ,@idfaseseg" +
           "           ,@idprevcobro" +
           "           ,@idcarpeta) " +
           "SET @idRetorno = SCOPE_IDENTITY() ";
            // Declared as an output parameter so the SET at the end of the batch can hand the new
            // identity back; 0 is just its starting value.
            SqlParameter retorno = new SqlParameter();
            retorno.DbType = DbType.Int32;
            retorno.ParameterName = "@idRetorno";
            retorno.Value = 0;
            retorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, crearParametros(adjunto), retorno); ;
            // The output value is read after the write returns and converted from object; the same
            // conversion is repeated for the return value.
            adjunto.idAdjun = Convert.ToInt32(retorno.Value);
            return Convert.ToInt32(retorno.Value);
        }

        /// <summary>
        /// Deletes the Expadjun row identified by the four-part key: expediente, year, date and
        /// line. The date must match the stored value exactly, time included, and nothing here
        /// checks how many rows were removed.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int inumexp, int ano, int linea, DateTime fecha)
        {
            string sSQL = "DELETE Expadjun WHERE INumExp = @inumexp AND IYear = @iyear AND Linea = @linea AND Fecha = @fecha";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", ano));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
        }

        /// <summary>
        /// Loads one attachment by its four-part key together with its PropiedadesAdjun row, if
        /// any, and returns null when no Expadjun row matches. The join also filters on
        /// idTablaOrigen, because PropiedadesAdjun holds properties for several origin tables and
        /// an idAdjun value alone could match a row that belongs to another table.
        /// </summary>
        public Expadjun Find(string instancia, int numEmpresa, int inumexp, int ano, int linea, DateTime fecha)
        {

            // COALESCE turns a missing properties row into false for seleccionado and publicarweb,
            // so FromDataRow sees a bit there, while the other property columns stay NULL.
            // P.idadjun is renamed idPropAdjun so it does not clash with the idAdjun column
            // brought in by C.*.
            string sentenciaPropiedadesAdj = "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ";
            // Expadjun.idTabla is written into the SQL text by string.Format rather than sent as a
            // parameter; the key values travel as parameters.
            string sSQL = string.Format(@"SELECT C.*, {0}
								FROM [Expadjun] C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {1}
								WHERE INumExp = @inumexp AND IYear = @iyear AND Linea = @linea AND Fecha = @fecha", sentenciaPropiedadesAdj, Expadjun.idTabla);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", ano));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            if (tablaResultados.Rows.Count > 0)
            {
                DataRow fila = tablaResultados.Rows[0];
                // Only the first row is mapped; any further rows returned by the join are ignored.
                Expadjun adjunto = Expadjun.FromDataRow(fila);
                return adjunto;
            }
            else return null;

        }

        /// <summary>
        /// Runs the same query as the key-based Find, but selects on the identity column idAdjun;
        /// it returns null when that id does not exist.
        /// </summary>
        public Expadjun Find(string instancia, int numEmpresa, int idAdjun)
        {

            string sentenciaPropiedadesAdj = "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ";
            string sSQL = string.Format(@"SELECT C.*, {0}
								FROM [Expadjun] C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {1}
								WHERE C.idAdjun = @idAdjun", sentenciaPropiedadesAdj, Expadjun.idTabla);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idAdjun", idAdjun));
            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            if (tablaResultados.Rows.Count > 0)
            {
                DataRow fila = tablaResultados.Rows[0];
                Expadjun adjunto = Expadjun.FromDataRow(fila);
                return adjunto;
            }
            else return null;
        }

        /// <summary>
        /// Rewrites only the Imagen column of the row with the given four-part key; the line number
        /// and every other column stay unchanged. Nothing here checks whether a row matched.
        /// </summary>
        public void actualizarAdjuntosExpedientes(string instancia, int numEmpresa, int inumexp, int ano, int linea, DateTime fecha, string imagen)
        {
            string sSQL = "UPDATE Expadjun SET Imagen = @imagen WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea AND fecha = @fecha";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", ano));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.String, "imagen", imagen));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            return;
        }

        /// <summary>
        /// Tells whether any Expadjun row was created from the given origin entry, identified by
        /// origen, expediente, year and the origin date and line stored in fechaorigen and
        /// lineaorigen. It counts rows rather than loading them. obtenerAdjuntosPrevias and
        /// eliminarAdjuntosPrevias use the same filter.
        /// </summary>
        public bool tieneAdjuntosPrevias(string instancia, int numEmpresa, int origen, int inumexp, int iyear, int linea, DateTime fecha)
        {
            // COUNT(*) without GROUP BY always returns exactly one row, so the single-value read
            // never comes back empty.
            string sSQL = @"SELECT count(*)
								FROM expadjun 
								where origen = @origen and inumexp = @inumexp and iyear= @iyear  and fechaorigen = @fecha and lineaorigen=@linea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // fecha.Date drops the time, so only rows whose fechaorigen is stored at midnight
            // match. For example, 2 pm on a given day is sent as 00:00 of that day.
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha.Date));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            // COUNT(*) yields an int in SQL Server, which is why the direct cast to int matches
            // the boxed value.
            int result = (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);

            if (result > 0) return true;
            else return false;
        }

        /// <summary>
        /// Moves one row of the table named by tipo into folder idcarpeta; tipo is used directly as
        /// the table name. The switch picks the key column: the seven listed table names are keyed
        /// by idadjun, and any other value, null included, is keyed by id. A null idcarpeta is
        /// passed as a null parameter value.
        /// </summary>
        public void actualizarCarpetaAdjuntos(string instancia, int numEmpresa, int idajun, string tipo, int? idcarpeta)
        {
            string adicion = "";
            switch (tipo)
            {
                case "cliimage":
                case "cliadjun":
                case "expimage":
                case "clidcto":
                case "expadjun":
                case "expedcto":
                case "podeadj":
                    adicion = " where idadjun = ";
                    break;
                default:
                    adicion = " where id = ";
                    break;
            }
            // Both branches end with this placeholder, giving for example " where idadjun =
            // @idajun" for expadjun.
            adicion += "@idajun";
            // tipo goes inside square brackets with any ] doubled, which is how SQL Server escapes
            // a closing bracket inside a bracketed name, so the whole value reads as one table
            // name. A null tipo becomes an empty name.
            string sSQL = "UPDATE [" + (tipo ?? string.Empty).Replace("]", "]]") + "] SET idcarpeta = @idcarpeta " + adicion;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", idcarpeta));
            parametros.Add(new Parametro(DbType.Int32, "idajun", idajun));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            return;
        }

        /// <summary>
        /// Writes the editable fields of documento back to its existing Expadjun row. When
        /// nuevaFecha is given and differs from documento.fecha, it also moves the row to that date
        /// with a freshly computed line. The row is found by the key it had on entry. documento is
        /// changed in place, so after a move the caller's object carries the new fecha and Linea.
        /// </summary>
        public void UpdateAdjunto(string instancia, int numEmpresa, Expadjun documento, DateTime? nuevaFecha = null)
        {

            // By default only these descriptive and folder columns are set; origin, FTP and
            // billing columns written at creation are left alone, although crearParametros still
            // supplies their values.
            string sSQL = "UPDATE Expadjun SET Descripcion = @Descripcion," +
                "\r\n                                tipodocumento = @tipodocumento, fase = @fase, campo1 = @campo1, campo2 = @campo2, " +
                "\r\n                                campo3 = @campo3, campo4 = @campo4, clasificacion = @clasificacion," +
                "\r\n                                titulo2 = @titulo2, titulo3 = @titulo3, titulo4 = @titulo4, idfaseseg = @idfaseseg, idcarpeta = @idcarpeta ";

            // Imagen is overwritten only when a non-empty name is supplied, so a null or empty
            // Imagen keeps the stored file name.
            if (!string.IsNullOrEmpty(documento.Imagen)) sSQL += ",Imagen = @Imagen ";

            // The original line and date are captured before the move below changes documento;
            // they feed @lineaOriginal and @fechaOriginal in the WHERE clause.
            int linea = documento.Linea;
            DateTime fecha = documento.fecha;
            //El campo "fecha" no forma parte de la clave primaria, y es el único factor que hay
            //que modificar, no la clase, por lo tanto la clase y el registro difieren con respecto a su fecha y línea,
            //hay que forzar a encontrar la línea con respecto a la fecha en el registro para poder realizar una "Búsqueda" correcta,
            //y poder realizar la sentencia "UPDATE", primero calculamos la línea CON RESPECTO A LA NUEVA FECHA.

            if (nuevaFecha.HasValue && nuevaFecha.Value != documento.fecha)
            {
                // The SET clause receives the new date and line, while the WHERE added later still
                // uses the captured originals.
                sSQL += ", fecha = @fecha, linea = @linea ";
                documento.fecha = nuevaFecha.Value;
                documento.Linea = calcularLinea(instancia, numEmpresa, documento);
            }

            // Matching on the original line and date finds the row as it was before the move;
            // using the new values here would look for a key that does not exist yet.
            sSQL += "WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @lineaOriginal AND fecha = @fechaOriginal";

            // When idprevcobro has a value, the row must also carry that same value to be updated;
            // otherwise no row changes.
            if (documento.idprevcobro.HasValue) sSQL += " AND idprevcobro = @idprevcobro";

            // The list is built after the move, so @fecha and @linea reflect the new values; the
            // two extra parameters carry the originals.
            List<Parametro> parametros = crearParametros(documento);
            parametros.Add(new Parametro(DbType.Int32, "lineaOriginal", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fechaOriginal", fecha));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            return;
        }


        /// <summary>
        /// Returns one table of every attachment-like item of an expediente from the sources listed
        /// in incluye. It is built by the client attachments DAO's query builder and then wrapped
        /// with properties and ordering that depend on tienePropAdj. In client access mode, rows
        /// are limited to those published or created by that client. operador decides whether rows
        /// with origen 6 are hidden.
        /// </summary>
        public DataTable obtenerAdjuntosExpedientes(string instancia, int numEmpresa, int codExpediente, int ano, bool docsmn, int? idfaseseg, bool tienePropAdj, string tablaRelExpCli = null, int? icodcli = null, bool modoAccesoCliente = false, Operador operador = null)
        {
            string selGroupAdj = string.Empty;
            string orderby2 = string.Empty;
            string sSQL = string.Empty;

            // These eight sources are always included; docsmn adds DocsMN as a ninth.
            List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> incluye = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>()
            {
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosExpedientes,
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.HistorialExpedienteAdjuntos,
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.HistorialExpedienteDocumentos,
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosExpedientesFacturas,
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosExpedientesProformas,
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosExpedientesCuentas,
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosExpedientesCobros,
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosPrevias
            };

            if (docsmn) incluye.Add(ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.DocsMN);

            // With no operador, or one whose VerDocumentosFactura is true, no extra filter is
            // added. Otherwise the fragment excludes rows whose origen is 6, and COALESCE makes a
            // NULL origen count as 0 so those rows stay. The {0} is left unformatted here, and the
            // fragment is handed to the builder as is.
            string origenMasterDocumental = (operador?.VerDocumentosFactura ?? true) ? "" : " AND COALESCE({0}.origen, 0) <> 6 ";

            // filtroTablaRelExpCli is set only when both a table name and a client code are given.
            // filtrarPorFase is set only for a positive idfaseseg, so 0 or null means no phase
            // filter. The same origin fragment goes to both the client and the expediente
            // attachment filters.
            var filtros = new FiltrosConsultaAdjuntos
            {
                filtrarPorActuacion = false,
                filtroTablaRelExpCli = (!string.IsNullOrEmpty(tablaRelExpCli) && icodcli.HasValue) ? tablaRelExpCli : null,
                filtrarPorFase = (idfaseseg.HasValue) && (idfaseseg > 0),
                filtroAdjuntosClientes = origenMasterDocumental,
                filtroAdjuntosExp = origenMasterDocumental,
                filtroUsuariosHistoOpe = FactoriaDAOs.OperadorDAO.FiltroComaUsuariosHistorial(instancia, numEmpresa, operador)
            };

            sSQL = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(incluye, filtros, false, true, null, false, false, null);
            sSQL = AdjuntosClientesDao.AdjuntosClientesDaoSqlServer.ConNombreReal(sSQL);
            // When properties are wanted, SQLBuildPropAdj wraps the query and the result is
            // ordered newest first by fechaHora, then by idTablaOrigen, linea and lineadcto, all
            // descending. Otherwise only the properties select is added, and the order comes from
            // getOrderByFechaLinea on fechadcto, linea and lineadcto.
            if (tienePropAdj)
            {
                sSQL = Entidades.propiedadesAdjun.SQLBuildPropAdj(sSQL, true, "fechadcto", "idAdjunto", "propiedadesAdjun", true, "@icodcli");
                orderby2 = " ORDER BY fechaHora DESC, idTablaOrigen DESC, linea Desc, lineadcto DESC ";
            }
            else
            {
                sSQL = Entidades.propiedadesAdjun.SQLBuildPropAdjSelect(sSQL, null, null);
                orderby2 = DocumentosHistorialClientesDaoEntityFramework.getOrderByFechaLinea(true, "fechadcto", "linea", "lineadcto");
            }

            // Client access applies only when an icodcli is given. A row passes when its
            // properties have publicarweb = 1 or a creadoporicodcli equal to the client. ISNULL
            // maps a missing creator to -1, so rows without a creator pass only through
            // publicarweb, unless icodcli itself is -1.
            if (modoAccesoCliente && icodcli.HasValue)
            {
                // With tienePropAdj the wrapped query already exposes propiedadesAdjun, so a WHERE
                // is appended. Without it the properties table is joined in here, and the INNER
                // JOIN drops attachments that have no properties row at all.
                if (tienePropAdj) sSQL += " WHERE propiedadesAdjun.publicarweb = 1 OR ISNULL(propiedadesAdjun.creadoporicodcli, -1) = @icodcli ";
                else sSQL += " INNER JOIN propiedadesAdjun ON adjuntos.idAdjunto = propiedadesAdjun.idAdjunOrigen and adjuntos.idTabla = propiedadesAdjun.idTablaOrigen AND (propiedadesAdjun.publicarweb = 1 OR ISNULL(propiedadesAdjun.creadoporicodcli, -1) = @icodcli)";
            }

            // The ordering is appended last, after any client filter, so ORDER BY ends the
            // statement.
            sSQL += orderby2;

            // The label strings are sent as parameters rather than written into the SQL. idfaseseg
            // is added even when null, and icodcli is added only when it has a value.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", ano));
            parametros.Add(new Parametro(DbType.Int32, "idfaseseg", idfaseseg));
            parametros.Add(new Parametro(DbType.String, "nomCue", "Adjunto Cuentas"));
            parametros.Add(new Parametro(DbType.String, "nomPrev", "Adjunto Previas"));
            parametros.Add(new Parametro(DbType.String, "nomPrev1", "Adjunto Previas1"));
            parametros.Add(new Parametro(DbType.String, "nomPrev2", "Adjunto Previas2"));
            parametros.Add(new Parametro(DbType.String, "nomPrev3", "Adjunto Previas3"));
            parametros.Add(new Parametro(DbType.String, "nomFactura", "Adjunto Factura"));
            parametros.Add(new Parametro(DbType.String, "nomProforma", "Adjunto Proforma"));
            if (icodcli.HasValue) parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli.Value));

            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            return tablaResultados;
        }

        /// <summary>
        /// Lists the attachments of one phase (idFase) of an expediente from just two sources: the
        /// expediente's own attachments and the phase history attachments. Unlike
        /// obtenerAdjuntosExpedientes, it always filters by phase and skips ConNombreReal.
        /// </summary>
        public DataTable ObtenerAdjuntosFase(string instancia, int numEmpresa, int inumexp, int iyear, int idFase, bool tienePropAdj = false)
        {
            string selGroupAdj = string.Empty;
            string orderby2 = string.Empty;
            string sSQL = string.Empty;

            var incluye = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>
            {
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosExpedientes,
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.HistorialFaseExpedienteAdjuntos
            };
            // Only the phase filter is set; every other filter field keeps its default.
            var filtros = new FiltrosConsultaAdjuntos { filtrarPorFase = true };
            sSQL = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(incluye, filtros, false, true, null, false, false, null);

            if (tienePropAdj)
            {
                // Uses the same properties wrapping and newest-first order as
                // obtenerAdjuntosExpedientes. Without properties no ORDER BY is appended, so row
                // order is whatever the database returns.
                sSQL = propiedadesAdjun.SQLBuildPropAdj(sSQL, true, "fechadcto", "idAdjunto", "propiedadesAdjun", true, "@icodcli");
                orderby2 = " ORDER BY fechaHora DESC, idTablaOrigen DESC, linea Desc, lineadcto DESC ";
            }

            sSQL += orderby2;

            // Uses the same fixed labels as obtenerAdjuntosExpedientes, and idFase binds to
            // @idfaseseg.
            List<Parametro> parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "inumexp", inumexp),
                new Parametro(DbType.Int32, "iyear", iyear),
                new Parametro(DbType.Int32, "idfaseseg", idFase),
                new Parametro(DbType.String, "nomCue", "Adjunto Cuentas"),
                new Parametro(DbType.String, "nomPrev", "Adjunto Previas"),
                new Parametro(DbType.String, "nomPrev1", "Adjunto Previas1"),
                new Parametro(DbType.String, "nomPrev2", "Adjunto Previas2"),
                new Parametro(DbType.String, "nomPrev3", "Adjunto Previas3"),
                new Parametro(DbType.String, "nomFactura", "Adjunto Factura"),
                new Parametro(DbType.String, "nomProforma", "Adjunto Proforma")
            };

            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            return tablaResultados;
        }

        /// <summary>
        /// Returns a compact list of an expediente's files from three tables in one UNION ALL:
        /// Expadjun rows tagged idOrigen '1', expimage rows tagged '2' and expedcto rows tagged
        /// '3'. Line numbers come back under Linea2 and file names under nombre. Each branch
        /// left-joins PropiedadesAdjun with its own table's idTabla to get tipoRuta, and the whole
        /// set is ordered by fecha, newest first.
        /// </summary>
        public DataTable obtenerAdjuntosExpedientesMovil(string instancia, int numEmpresa, int codExpediente, int ano)
        {
            // The three branches must keep the same column count and order, because UNION ALL
            // matches columns by position. expedcto supplies fechadcto, lineadcto and nombrecarta
            // under the shared names fecha, Linea2 and nombre.
            string sSQL = "(select E.fecha, E.linea as Linea2, idOrigen = '1', E.descripcion as titulo, E.imagen as nombre, 'Adjunto' as origen, E.idcarpeta, P.tipoRuta " +
                          string.Format(@"from expadjun E
					left join PropiedadesAdjun P on P.idadjunOrigen = E.idAdjun and P.idTablaOrigen = {0}
					where E.inumexp=@inumexp and E.iyear=@iyear) ", Entidades.Expadjun.idTabla) +
                             "union all (select e.fecha as fecha, e.linea as Linea2, idOrigen = '2', e.descripcion as titulo, e.imagen as nombre," +
                             "'Adj. Historial' as origen, e.idcarpeta, P.tipoRuta " +
        string.Format(@"from expimage e left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and s.dfechaact=e.dfechaactuacion and s.linea=e.lineaactu 
					left join PropiedadesAdjun P on P.idadjunOrigen = E.idAdjun and P.idTablaOrigen = {0}
                   where e.inumexp=@inumexp and e.iyear=@iyear) ", Entidades.Expimage.idTabla) +
                                "union all (select e.fechadcto as fecha, e.lineadcto as Linea2, idOrigen = '3', e.titulo, e.nombrecarta as nombre, 'Doc. Historial' as origen, e.idcarpeta, P.tipoRuta " +
        string.Format(@"from expedcto e left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and  s.dfechaact=e.fechaactuacion and s.linea=e.linea 
					left join PropiedadesAdjun P on P.idadjunOrigen = E.idAdjun and P.idTablaOrigen = {0}
                   where e.inumexp=@inumexp and e.iyear=@iyear)", Entidades.Expedcto.idTabla) +
                                "order by fecha desc";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", ano));
            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);

            return tablaResultados;
        }

        /// <summary>
        /// Inserts an expprallink row with the next lineaLink for the same expediente, year and
        /// fechaLink: 0 when none exists yet, otherwise the highest plus one (a maximum of 4 gives
        /// 5). The computed line goes only into the insert and is not stored in explink, unlike in
        /// crearExpprallink.
        /// </summary>
        public void crearLink(string instancia, int numEmpresa, expprallink explink)
        {
            // MAX without GROUP BY returns one row, NULL when nothing matches.
            string sSQL = "SELECT MAX(lineaLink) FROM expprallink WHERE inumexp=@inumexp AND iyear=@iyear AND fechaLink=@fechaLink";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", explink.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", explink.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", explink.fechaLink));
            object lineaLinkObj = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);

            int lineaLink;
            // A result without a value, as MAX gives over no rows, starts the numbering at 0.
            int? nullableInt = FactoriaConexionSqlServer.getNullableInt(lineaLinkObj);
            if (!nullableInt.HasValue)
            {
                lineaLink = 0;
            }
            else
            {
                lineaLink = (int)nullableInt + 1;
            }


            // beslinkcarpeta and sincronizar are sent as 16-bit integers, and the parameter names
            // match the placeholders one to one.
            sSQL = "INSERT INTO expprallink(inumexp, iyear, fechaLink, lineaLink, nombreLink, titulo, fase, tipodocumento,idpadre,nombrecarpetafic,beslinkcarpeta,sincronizar,idraizpadre)" +
                "VALUES(@inumexp, @iyear, @fechaLink, @lineaLink, @nombreLink, @titulo, @fase, @tipodocumento,@idpadre,@nombrecarpetafic,@beslinkcarpeta,@sincronizar,@idraizpadre)";
            parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", explink.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", explink.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", explink.fechaLink));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", lineaLink));
            parametros.Add(new Parametro(DbType.String, "nombreLink", explink.nombreLink));
            parametros.Add(new Parametro(DbType.String, "titulo", explink.titulo));
            parametros.Add(new Parametro(DbType.String, "fase", explink.fase));
            parametros.Add(new Parametro(DbType.String, "tipodocumento", explink.tipodocumento));
            parametros.Add(new Parametro(DbType.Int32, "idpadre", explink.idPadre));
            parametros.Add(new Parametro(DbType.String, "nombrecarpetafic", explink.nombreCarpetaFic));
            parametros.Add(new Parametro(DbType.Int16, "beslinkcarpeta", explink.beslinkcarpeta));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", explink.sincronizar));
            parametros.Add(new Parametro(DbType.Int32, "idraizpadre", explink.idraizpadre));
            int ejecucion = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);


        }

        /// <summary>
        /// Deletes one expprallink row by expediente, year, fechaLink and lineaLink. It throws
        /// InstanceNotFoundException, with the expediente and year in the message, when no row was
        /// removed, so callers learn that the link was missing.
        /// </summary>
        public void borrarLink(string instancia, int numEmpresa, int inumexp, int ano, int linea, DateTime fecha)
        {
            string sSQL = "DELETE expprallink WHERE inumexp = @inumexp AND iyear = @iyear AND fechaLink = @fechaLink AND lineaLink = @lineaLink";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", ano));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", fecha));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", linea));
            int eliminados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            // The check relies only on the row count returned by the write helper.
            if (eliminados == 0) throw new System.Management.Instrumentation.InstanceNotFoundException($"{inumexp.ToString()} {ano.ToString()} explink");
        }

        public void actualizarLink(string instancia, int numEmpresa, expprallink explink)
        {
            string sSQL = "UPDATE expprallink SET nombreLink = @nombreLink , titulo = @tituloLink, sincronizar=@sincronizar WHERE inumexp = @inumexp AND iyear = @iyear AND fechaLink = @fechaLink AND lineaLink = @lineaLink  ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", explink.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", explink.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", explink.fechaLink));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", explink.lineaLink));
            parametros.Add(new Parametro(DbType.String, "nombreLink", explink.nombreLink));
            parametros.Add(new Parametro(DbType.String, "tituloLink", explink.titulo));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", explink.sincronizar));
            int ejecucion = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            return;
        }

        public DataTable obtenerLinksExpedientes(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // UNION rather than UNION ALL, so identical rows from the two branches are merged. The
            // 1900 value is a string literal, and SQL Server gives the union column the datetime
            // type of the history branch.
            string sSQL = "select l.inumexp,l.iyear, '01/01/1900' as fechaactuacion, cast(0 as integer) as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link' as origen,cast(null as varchar) as sactuacion,tipodocumento,l.fase ,(case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else 'Link Web' end) as tipoLink, l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre,l.idPadre from exppralLink L where l.inumexp=@inumexp and l.iyear=@iyear " +
                          "union " +
                          "select l.inumexp,l.iyear, l.dfechaactuacion as fechaactuacion, l.lineaactuacion as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link del Historial' as origen,s.sactuacion,tipodocumento,l.fase ,(case l.beslinkcarpeta when 1 then 'Link carpeta' when 0 then 'Link archivo' else 'Link web' end) as tipoLink, l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre,l.idPadre from expLink L left join segexp s on l.inumexp=s.inumexp and l.iyear=s.iyear and s.dfechaact=l.dfechaactuacion and s.linea=l.lineaactuacion where l.inumexp=@inumexp and l.iyear=@iyear ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            // These are the column names passed to the read helper with the query: the link key
            // plus the actuación date and line.
            List<string> campos = new List<string>();
            campos.Add("inumexp");
            campos.Add("iyear");
            campos.Add("fechalink");
            campos.Add("linealink");
            campos.Add("fechaactuacion");
            campos.Add("linea");

            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros, campos);

            return tablaResultados;
        }

        /// <summary>
        /// Reads one direct link from exppralLink by its four-part key and returns an empty table
        /// when nothing matches; history links in expLink are not searched.
        /// </summary>
        public DataTable obtenerLinkExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechalink, int linealink)
        {
            string sSQL = "select inumexp, iyear,fechalink, linealink, titulo, nombrelink, tipodocumento,fase from exppralLink  where inumexp=@inumexp and iyear=@iyear and fechalink=@fechalink and linealink=@linealink ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechalink", fechalink));
            parametros.Add(new Parametro(DbType.Int32, "linealink", linealink));

            List<string> campos = new List<string>();
            campos.Add("inumexp");
            campos.Add("iyear");
            campos.Add("fechalink");
            campos.Add("linealink");

            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros, campos);

            return tablaResultados;
        }

        /// <summary>
        /// Returns an expediente's links shaped like attachment rows, using the column names of the
        /// attachment listings (fechadcto, lineadcto, nombrecarta, tabla 'adjuntos', idAdjunto,
        /// idTabla). Columns links lack become cast NULLs, and idcarpeta is NULL with nombreCarpeta
        /// 'Sin Archivar'. Direct links use Expprallink.idTabla and history links that value plus
        /// one. Each branch joins propiedadesAdjun on its own value, so idAdjunto and idTabla
        /// together identify the source table.
        /// </summary>
        public DataTable obtenerLinksExpedientesComoAdjuntos(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // fechaHora falls back to fechaLink when no properties row exists, so ordering on
            // fechaHora always has a value. Both branches list the same columns in the same order,
            // which UNION requires.
            string sSQL = "select l.inumexp,l.iyear, '01/01/1900' as fechaactuacion, cast(0 as integer) as linea, " + "\r\n\t\t\tl.fechalink as fechadcto, l.linealink as lineadcto, l.titulo as titulo, l.nombrelink as nombrecarta, cast(null as datetime) as fechaftp, " + "\r\n\t\t\t'Link' as origen,cast(null as varchar) as sactuacion, cast(null as varchar) as usuact," + "\r\n\t\t\tcast(null as varchar) as titulo2, cast(null as varchar) as titulo3," + "\r\n\t\t\tcast(null as varchar) as titulo4, cast(null as varchar) as ubicacion," + "\r\n\t\t\tl.fase, tipodocumento, cast(null as varchar) as campo1," + "\r\n\t\t\tcast(null as varchar) as campo2, cast(null as varchar) as campo3, cast(null as varchar) as campo4," + "\r\n\t\t\t'adjuntos' as tabla, cast(null as varchar) as faseseg," +
                                          "\r\n\t\t\tL.id as idAdjunto, cast(" + Expprallink.idTabla + " as smallint) as idTabla," + "\r\n\t\t\tisnull(propiedadesAdjun.fechaHora, l.fechaLink) as fechaHora," + "\r\n\t\t\tpropiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado," + "\r\n\t\t\tpropiedadesAdjun.color,propiedadesAdjun.enlace, cast(null as integer) as idcarpeta, 'Sin Archivar' as nombreCarpeta\r\n\t\t\tfrom exppralLink L " +
                                          "\r\n\t\t\tLEFT JOIN propiedadesAdjun ON L.id = propiedadesAdjun.idAdjunOrigen AND " + Expprallink.idTabla + " = propiedadesAdjun.idTablaOrigen" + "\r\n\t\t\twhere l.inumexp=@inumexp and l.iyear=@iyear " + "\r\n\t\t\tunion " + "\r\n\t\t\tselect l.inumexp,l.iyear, l.dfechaactuacion as fechaactuacion, " + "\r\n\t\t\tl.lineaactuacion as linea, l.fechalink as fechadcto, " + "\r\n\t\t\tl.linealink as lineadcto, l.titulo as titulo, l.nombrelink as nombrecarta, cast(null as datetime) as fechaftp," + "\r\n\t\t\t'Link Historial' as origen, s.sactuacion, subusu.nombre as usuact,"
                                          + "\r\n\t\t\tcast(null as varchar) as titulo2, cast(null as varchar) as titulo3," + "\r\n\t\t\tcast(null as varchar) as titulo4, cast(null as varchar) as ubicacion," + "\r\n\t\t\tl.fase, tipodocumento, cast(null as varchar) as campo1," + "\r\n\t\t\tcast(null as varchar) as campo2, cast(null as varchar) as campo3, cast(null as varchar) as campo4," +
                                          "\r\n\t\t\t'adjuntos' as tabla, cast(null as varchar) as faseseg," + "\r\n\t\t\tL.id as idAdjunto, cast(" + (short)(Expprallink.idTabla + 1) + " as smallint) as idTabla,"
                                          + "\r\n\t\t\tisnull(propiedadesAdjun.fechaHora, l.fechaLink) as fechaHora," + "\r\n\t\t\tpropiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado," + "\r\n\t\t\tpropiedadesAdjun.color,propiedadesAdjun.enlace, cast(null as integer) as idcarpeta, 'Sin Archivar' as nombreCarpeta\r\n\t\t\tfrom expLink L " +
                                          "\r\n\t\t\tLEFT JOIN segexp s on l.inumexp=s.inumexp and l.iyear=s.iyear and s.dfechaact=l.dfechaactuacion and s.linea=l.lineaactuacion " + "\r\n\t\t\tLEFT JOIN subusu ON subusu.icodsubusu = s.subusu" +
                                          "\r\n\t\t\tLEFT JOIN propiedadesAdjun ON L.id = propiedadesAdjun.idAdjunOrigen AND " + (short)(Expprallink.idTabla + 1) + " = propiedadesAdjun.idTablaOrigen" + "\r\n\t\t\twhere l.inumexp=@inumexp and l.iyear=@iyear ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);

            return tablaResultados;
        }

        /// <summary>
        /// Gives the same attachment shape for a client's links, keyed by icodcli: clipralLink rows
        /// use tablaCliLink.idTabla and cliLink history rows that value plus one. It also adds
        /// creadoporcodsubusu and creadoporicodcli as NULL in both branches. segexp is joined by
        /// icodcli and the actuación date and line rather than by expediente.
        /// </summary>
        public DataTable obtenerLinksClientesComoAdjuntos(string instancia, int numEmpresa, int icodcli)
        {
            // UNION removes duplicate rows, and both branches must keep this column order for it
            // to line up.
            string sSQL = "select l.icodcli, '01/01/1900' as fechaactuacion, cast(0 as integer) as linea, " + "\r\n\t\t\tl.fechalink as fechadcto, l.linealink as lineadcto, l.titulo as titulo, l.nombrelink as nombrecarta, cast(null as datetime) as fechaftp, " + "\r\n\t\t\t'Link' as origen,cast(null as varchar) as sactuacion, cast(null as varchar) as usuact," + "\r\n\t\t\tcast(null as varchar) as titulo2, cast(null as varchar) as titulo3," + "\r\n\t\t\tcast(null as varchar) as titulo4, cast(null as varchar) as ubicacion," + "\r\n\t\t\tl.fase, tipodocumento, cast(null as varchar) as campo1," + "\r\n\t\t\tcast(null as varchar) as campo2, cast(null as varchar) as campo3, cast(null as varchar) as campo4," +
                                          "\r\n\t\t\t'adjuntos' as tabla, cast(null as varchar) as faseseg," + "\r\n\t\t\tL.id as idAdjunto, cast(" + tablaCliLink.idTabla + " as smallint) as idTabla," + "\r\n\t\t\tisnull(propiedadesAdjun.fechaHora, l.fechaLink) as fechaHora," + "\r\n\t\t\tpropiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado," + "\r\n\t\t\tpropiedadesAdjun.color,propiedadesAdjun.enlace, cast(null as integer) as idcarpeta, 'Sin Archivar' as nombreCarpeta\r\n" +
                                          "\t\t\t,null creadoporcodsubusu, null creadoporicodcli\r\n\t\t\tfrom clipralLink L " +
                                          "\r\n\t\t\tLEFT JOIN propiedadesAdjun" + "\r\n            ON L.id = propiedadesAdjun.idAdjunOrigen AND " + tablaCliLink.idTabla + " = propiedadesAdjun.idTablaOrigen\t\t\t" + "\r\n\t\t\t" + "\r\n\t\t\twhere l.icodcli=@icodcli" + "\r\n\t\t\tunion " + "\r\n\t\t\tselect l.icodcli, l.dfechaactuacion as fechaactuacion, " + "\r\n\t\t\tl.lineaactuacion as linea, l.fechalink as fechadcto, "
                                          + "\r\n\t\t\tl.linealink as lineadcto, l.titulo as titulo, l.nombrelink as nombrecarta, cast(null as datetime) as fechaftp," + "\r\n\t\t\t'Link Historial' as origen,s.sactuacion, subusu.nombre as usuact, " + "\r\n\t\t\tcast(null as varchar) as titulo2, cast(null as varchar) as titulo3," + "\r\n\t\t\tcast(null as varchar) as titulo4, cast(null as varchar) as ubicacion," + "\r\n\t\t\tl.fase, tipodocumento, cast(null as varchar) as campo1," + "\r\n\t\t\tcast(null as varchar) as campo2, cast(null as varchar) as campo3, cast(null as varchar) as campo4," +
                                          "\r\n\t\t\t'adjuntos' as tabla, cast(null as varchar) as faseseg," + "\r\n\t\t\tL.id as idAdjunto, cast(" + (short)(tablaCliLink.idTabla + 1) + " as smallint) as idTabla," + "\r\n\t\t\tisnull(propiedadesAdjun.fechaHora, l.fechaLink) as fechaHora," + "\r\n\t\t\tpropiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado," + "\r\n\t\t\tpropiedadesAdjun.color, propiedadesAdjun.enlace, cast(null as integer) as idcarpeta, 'Sin Archivar' as nombreCarpeta\r\n\t\t\t,null creadoporcodsubusu, null creadoporicodcli\r\n\t\t\tfrom cliLink L " +
                                          "\r\n\t\t\tLEFT JOIN segexp s on l.icodcli=s.icodcli and s.dfechaact=l.dfechaactuacion and s.linea=l.lineaactuacion" + "\r\n\t\t\tLEFT JOIN subusu ON subusu.icodsubusu = s.subusu " +
                                          "\r\n\t\t\tLEFT JOIN propiedadesAdjun ON L.id = propiedadesAdjun.idAdjunOrigen AND " + (short)(tablaCliLink.idTabla + 1) + " = propiedadesAdjun.idTablaOrigen" + "\r\n\t\t\twhere l.icodcli=@icodcli ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);

            return tablaResultados;
        }
        /// <summary>
        /// Combines an expediente's own attachments (expadjun), history attachments (expimage) and
        /// history documents (expedcto) into one table ordered by fechadcto, newest first. Each
        /// branch left-joins PropiedadesAdjun with its own idTabla to get tipoRuta, and the history
        /// branches join segexp to get sactuacion. The inner join to expedien keeps only rows whose
        /// expediente exists. The leading descripcion column comes from expedien, because inside T
        /// each branch renames its own description to titulo.
        /// </summary>
        public DataTable obtenerAdjuntosExpedientesAndHistorial(string instancia, int numEmpresa, int codExpediente, int ano)
        {
            string sSQL = string.Format(@"select descripcion, T.* from (
                               (select E.inumexp,E.iyear,CAST('1900-01-01 00:00:00.000' AS datetime) as fechaactuacion, cast(0 as integer) as linea, E.fecha as fechadcto, E.linea as lineadcto, 
                               E.descripcion as titulo, E.imagen as nombrecarta,E.fechaftp,E.subidoftp,'Adjunto' as origen, cast(null as varchar) as sactuacion, E.titulo2, E.titulo3, E.titulo4, E.ubicacion,
                               E.fase, E.tipodocumento, E.campo1, E.campo2, E.campo3, E.campo4, 'expadjun' as tabla, E.clasificacion, P.tipoRuta
                               from expadjun E
								left join PropiedadesAdjun P on P.idadjunOrigen = E.idAdjun and P.idTablaOrigen = {0}
                               where inumexp=@inumexp and iyear=@iyear) 

                               union all 

                               (select e.inumexp, e.iyear, e.dfechaactuacion as fechaactuacion, e.lineaactu as linea, e.fecha as fechadcto, e.linea as lineadcto,  
                               e.descripcion as titulo, e.imagen as nombrecarta,e.fechaftp,e.subidoftp,'Adjunto del Historial' as origen,s.sactuacion, e.titulo2, 
                               titulo3, titulo4,  ubicacion,
                               e.fase, e.tipodocumento, e.campo1, e.campo2, e.campo3, e.campo4, 'expimage' as tabla, e.clasificacion, P.tipoRuta
                               from expimage e 
								left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and s.dfechaact=e.dfechaactuacion and s.linea=e.lineaactu 
								left join PropiedadesAdjun P on P.idadjunOrigen = e.idAdjun and P.idTablaOrigen = {1}
                               where e.inumexp=@inumexp and e.iyear=@iyear) 

                               union all

                               (select e.inumexp, e.iyear, e.fechaactuacion, e.linea, e.fechadcto, e.lineadcto, 
                               e.titulo, e.nombrecarta, e.fechaftp, e.subidoftp, 'Documento del Historial' as origen, s.sactuacion, e.titulo2, e.titulo3, e.titulo4, cast(null as varchar) as ubicacion,
                               e.fase, e.tipodocumento, e.campo1, e.campo2, e.campo3, e.campo4, 'expedcto' as tabla, e.clasificacion, P.tipoRuta
                               from expedcto e 
                               left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and  s.dfechaact=e.fechaactuacion and s.linea=e.linea 
								left join PropiedadesAdjun P on P.idadjunOrigen = e.idAdjun and P.idTablaOrigen = {2}
                               where e.inumexp=@inumexp and e.iyear=@iyear) ) T
                               
                               inner join expedien on T.inumexp = expedien.inumexp and T.iyear = expedien.iyear 
                                
                               order by fechadcto desc", Entidades.Expadjun.idTabla, Entidades.Expimage.idTabla, Entidades.Expedcto.idTabla);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", ano));

            // These are the column names handed to the read helper; origen is among them, and it
            // tells the three branches apart.
            List<string> campos = new List<string>();
            campos.Add("inumexp");
            campos.Add("fechadcto");
            campos.Add("lineadcto");
            campos.Add("fechaactuacion");
            campos.Add("linea");
            campos.Add("iyear");
            campos.Add("origen");

            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros, campos);

            return tablaResultados;
        }

        /// <summary>
        /// Lists the attachments that came from one origin entry. As in the count and the delete,
        /// only the date part of fecha is compared.
        /// </summary>
        public DataTable obtenerAdjuntosPrevias(string instancia, int numEmpresa, int codigo, int iyear, int origen, DateTime fecha, int linea)
        {
            // C.imagen is returned a second time as nombre, next to the full C.* columns.
            string sSQL = string.Format(@"SELECT C.*, C.imagen as nombre, P.tipoRuta
								FROM expadjun C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {0}
								where origen = @origen and inumexp = @codigo and iyear = @iyear and fechaorigen = @fecha and lineaorigen = @linea ", Entidades.Expadjun.idTabla);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            // The same date-only rule as tieneAdjuntosPrevias; the expediente number arrives as
            // codigo and binds to @codigo.
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha.Date));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            return tablaResultados;
        }

        /// <summary>
        /// Deletes every Expadjun row created from the given origin entry, using the filter of
        /// tieneAdjuntosPrevias and obtenerAdjuntosPrevias with the date part only. Several rows
        /// may go at once, and the statement names no table other than expadjun.
        /// </summary>
        public void eliminarAdjuntosPrevias(string instancia, int numEmpresa, int codigo, int iyear, int origen, DateTime fecha, int linea)
        {
            string sSQL = "DELETE expadjun where inumexp = @codigo and iyear = @iyear  and fechaorigen = @fecha and lineaorigen = @linea and origen = @origen";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha.Date));
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
        }


        /// <summary>
        /// Builds the parameter list shared by crearExpprallink and actualizarExpprallink, so the
        /// names must match the placeholders in both statements. lineaLink is read from the entity,
        /// which is why crearExpprallink assigns it before calling this.
        /// </summary>
        private List<Parametro> crearParametrosExpprallink(Entidades.expprallink expprallink)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", expprallink.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", expprallink.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", expprallink.fechaLink));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", expprallink.lineaLink));
            parametros.Add(new Parametro(DbType.String, "nombreLink", expprallink.nombreLink));
            parametros.Add(new Parametro(DbType.String, "titulo", expprallink.titulo));
            parametros.Add(new Parametro(DbType.String, "fase", expprallink.fase));
            parametros.Add(new Parametro(DbType.String, "tipodocumento", expprallink.tipodocumento));
            parametros.Add(new Parametro(DbType.Int32, "idPadre", expprallink.idPadre));
            parametros.Add(new Parametro(DbType.Int32, "id", expprallink.id));
            parametros.Add(new Parametro(DbType.String, "nombreCarpetaFic", expprallink.nombreCarpetaFic));
            parametros.Add(new Parametro(DbType.Int16, "beslinkcarpeta", expprallink.beslinkcarpeta));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", expprallink.sincronizar));
            parametros.Add(new Parametro(DbType.Int32, "idraizpadre", expprallink.idraizpadre));
            return parametros;
        }

        /// <summary>
        /// Inserts a link with the same next-line rule as crearLink: 0 on a new date, otherwise the
        /// maximum plus one. Unlike crearLink, it writes the computed lineaLink back into
        /// expprallink, so afterwards the caller holds the key of the new row.
        /// </summary>
        public void crearExpprallink(string instancia, int numEmpresa, Entidades.expprallink expprallink)
        {
            string sSQL = "SELECT MAX(lineaLink) FROM expprallink WHERE inumexp=@inumexp AND iyear=@iyear AND fechaLink=@fechaLink";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", expprallink.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", expprallink.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", expprallink.fechaLink));

            object lineaLinkObj = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            int lineaLink;
            int? nullableInt = FactoriaConexionSqlServer.getNullableInt(lineaLinkObj);
            if (!nullableInt.HasValue)
            {
                lineaLink = 0;
            }
            else
            {
                lineaLink = (int)nullableInt + 1;
            }

            // This assignment has to come before the parameter list is built below, because that
            // list copies lineaLink.
            expprallink.lineaLink = lineaLink;
            sSQL = " INSERT INTO [expprallink]" +
                   "  (" +
                   "      inumexp," +
                   "      iyear," +
                   "      fechaLink," +
                   "      lineaLink," +
                   "      nombreLink," +
                   "      titulo," +
                   "      fase," +
                   "      tipodocumento," +
                   "      idPadre," +
                   "      nombreCarpetaFic," +
                   "      beslinkcarpeta," +
                   "      sincronizar," +
                   "      idraizpadre" +
                   "  )" +
                   "  VALUES" +
                   "  (" +
                   "      @inumexp," +
                   "      @iyear," +
                   "      @fechaLink," +
                   "      @lineaLink," +
                   "      @nombreLink," +
                   "      @titulo," +
                   "      @fase," +
                   "      @tipodocumento," +
                   "      @idPadre," +
                   "      @nombreCarpetaFic," +
                   "      @beslinkcarpeta," +
                   "      @sincronizar," +
                   "      @idraizpadre" +
                   "  ) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, crearParametrosExpprallink(expprallink));

            return;
        }

        /// <summary>
        /// Rewrites every non-key column of the link found by inumexp, iyear, fechaLink and
        /// lineaLink; the key columns appear only in the WHERE, so they are never changed here.
        /// </summary>
        public void actualizarExpprallink(string instancia, int numEmpresa, Entidades.expprallink expprallink)
        {

            string sSQL = " UPDATE [expprallink] SET" +
                   "      nombreLink = @nombreLink," +
                   "      titulo = @titulo," +
                   "      fase = @fase," +
                   "      tipodocumento = @tipodocumento," +
                   "      idPadre = @idPadre," +
                   "      nombreCarpetaFic = @nombreCarpetaFic," +
                   "      beslinkcarpeta = @beslinkcarpeta," +
                   "      sincronizar = @sincronizar," +
                   "      idraizpadre = @idraizpadre" +
                   "  WHERE" +
                   "      inumexp = @inumexp AND " +
                   "      iyear = @iyear AND " +
                   "      fechaLink = @fechaLink AND " +
                   "      lineaLink = @lineaLink ";

            int ejecucion = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, crearParametrosExpprallink(expprallink));
        }

        /// <summary>
        /// Deletes a link by its four-part key. Unlike borrarLink, it does not check the affected
        /// count, so a missing link raises nothing here.
        /// </summary>
        public void eliminarExpprallink(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaLink, int lineaLink)
        {
            string sSQL = " DELETE [expprallink] " +
                  "  WHERE" +
                  "      inumexp = @inumexp AND " +
                  "      iyear = @iyear AND " +
                  "      fechaLink = @fechaLink AND " +
                  "      lineaLink = @lineaLink ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", fechaLink));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", lineaLink));

            int ejecucion = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
        }

        /// <summary>
        /// Turns a SELECT * row of expprallink into the entity. The key columns and id are read
        /// with Convert and must be non-NULL, because Convert.ToInt32 and Convert.ToDateTime throw
        /// on DBNull. The remaining columns go through the nullable helpers.
        /// </summary>
        private Entidades.expprallink getExpprallinkFromDataRow(DataRow fila)
        {
            Entidades.expprallink link = new Entidades.expprallink();

            link.inumexp = Convert.ToInt32(fila["inumexp"]);
            link.iyear = Convert.ToInt32(fila["iyear"]);
            link.fechaLink = Convert.ToDateTime(fila["fechaLink"]);
            link.lineaLink = Convert.ToInt32(fila["lineaLink"]);
            link.nombreLink = FactoriaConexionSqlServer.getNullableString(fila["nombreLink"]);
            link.titulo = FactoriaConexionSqlServer.getNullableString(fila["titulo"]);
            link.fase = FactoriaConexionSqlServer.getNullableString(fila["fase"]);
            link.tipodocumento = FactoriaConexionSqlServer.getNullableString(fila["tipodocumento"]);
            link.idPadre = FactoriaConexionSqlServer.getNullableInt(fila["idPadre"]);
            link.id = Convert.ToInt32(fila["id"]);
            link.nombreCarpetaFic = FactoriaConexionSqlServer.getNullableString(fila["nombreCarpetaFic"]);
            // beslinkcarpeta and sincronizar are read as nullable shorts, matching the Int16 type
            // used when they are written.
            link.beslinkcarpeta = FactoriaConexionSqlServer.getNullableShort(fila["beslinkcarpeta"]);
            link.sincronizar = FactoriaConexionSqlServer.getNullableShort(fila["sincronizar"]);
            link.idraizpadre = FactoriaConexionSqlServer.getNullableInt(fila["idraizpadre"]);

            return link;
        }

        /// <summary>
        /// Loads one link by its four-part key as an entity, or returns null when none matches; if
        /// several rows come back, the first one is used.
        /// </summary>
        public Entidades.expprallink buscarExpprallink(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaLink, int lineaLink)
        {

            string sSQL = " SELECT * FROM [expprallink] " +
                   "  WHERE" +
                   "      inumexp = @inumexp AND" +
                   "      iyear = @iyear AND" +
                   "      fechaLink = @fechaLink AND" +
                   "      lineaLink = @lineaLink ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", fechaLink));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", lineaLink));

            DataTable tablaResultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSQL, parametros);
            if (tablaResultados.Rows.Count > 0)
            {
                DataRow fila = tablaResultados.Rows[0];
                return getExpprallinkFromDataRow(fila);
            }
            else return null;

        }
    }
}
