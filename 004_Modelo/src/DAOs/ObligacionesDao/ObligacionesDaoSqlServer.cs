/*
 * Stores and reads obligation records in SQL Server. There are catalogue obligations (obligaciones
 * headers with dated lines in obligacionesdetalles), per-client copies of them (clientesoblig
 * headers with lines in clientesobligdetalles), and files attached to client lines
 * (cliobligdetailadj, joined to PropiedadesAdjun). Most methods resolve a connection string from
 * the instancia and numEmpresa pair, then pass SQL text and a Parametro list to a
 * FactoriaConexionSqlServer read or write call. Client obligations are copied from the catalogue
 * by crearObligacionesCliente, or cloned into another year by repetirObligacionesCliente and
 * repetirObligacionesDataTable. Keys generated by one insert feed the next insert inside the same
 * method; nothing is kept between calls.
 */
using DevExpress.Utils;
using Modelo.Configuracion;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios;
using ServicioPropiedadesAdjun = Modelo.Servicios.ServicioPropiedadesAdjun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Management.Instrumentation;

namespace Modelo.DAOs.ObligacionesDao {

    /// <summary>
    /// Has no fields, so every call depends only on its arguments and the database contents.
    /// </summary>
    public class ObligacionesDaoSqlServer {

        #region Obligaciones de clientes
        /// <summary>
        /// Builds the full parameter set for one clientesobligdetalles row, shared by
        /// crearObligacionCliente and actualizarObligacionCliente. Each name must match an @
        /// placeholder in those statements. The "codcli" entry feeds the icodcli column, and "id"
        /// is the key the UPDATE filters on. Nullable entity values are passed through as they are.
        /// </summary>
        public List<Parametro> crearParametrosObligacionCliente(clientesobligdetalles oblig) {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", oblig.id));
            parametros.Add(new Parametro(DbType.Int32, "codcli", oblig.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "codobligacion", oblig.codobligacion));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", oblig.fecha));
            parametros.Add(new Parametro(DbType.String, "obligacion", oblig.obligacion));
            parametros.Add(new Parametro(DbType.Boolean, "realizada", oblig.realizada));
            parametros.Add(new Parametro(DbType.DateTime, "fecharealizada", oblig.fecharealizada));
            parametros.Add(new Parametro(DbType.String, "tipo", oblig.tipo));
            parametros.Add(new Parametro(DbType.String, "presentado", oblig.presentado));
            parametros.Add(new Parametro(DbType.String, "pago", oblig.pago));
            parametros.Add(new Parametro(DbType.String, "modelo", oblig.modelo));
            parametros.Add(new Parametro(DbType.String, "dni", oblig.dni));
            parametros.Add(new Parametro(DbType.DateTime, "fechafinal", oblig.fechafinal));
            parametros.Add(new Parametro(DbType.String, "codigo", oblig.codigo));
            parametros.Add(new Parametro(DbType.Decimal, "resultado", oblig.resultado));
            parametros.Add(new Parametro(DbType.DateTime, "fecharecepcion", oblig.fecharecepcion));
            parametros.Add(new Parametro(DbType.DateTime, "fechapreparacion", oblig.fechapreparacion));
            parametros.Add(new Parametro(DbType.DateTime, "fechaautorizacion", oblig.fechaautorizacion));
            parametros.Add(new Parametro(DbType.DateTime, "fechagestion", oblig.fechagestion));
            parametros.Add(new Parametro(DbType.String, "campo1", oblig.campo1));
            parametros.Add(new Parametro(DbType.String, "campo2", oblig.campo2));
            parametros.Add(new Parametro(DbType.String, "campo3", oblig.campo3));
            parametros.Add(new Parametro(DbType.String, "campo4", oblig.campo4));
            parametros.Add(new Parametro(DbType.String, "campo5", oblig.campo5));
            parametros.Add(new Parametro(DbType.String, "campo6", oblig.campo6));
            // cobrada travels as a 16-bit integer, unlike realizada, which is sent as a boolean.
            parametros.Add(new Parametro(DbType.Int16, "cobrada", oblig.cobrada));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", oblig.codsubusu));
            parametros.Add(new Parametro(DbType.String, "ModOblig", oblig.ModOblig));
            parametros.Add(new Parametro(DbType.String, "notas", oblig.notas));
            parametros.Add(new Parametro(DbType.String, "etapa", oblig.etapa));
            return parametros;
        }

        /// <summary>
        /// DEVUELVE EL ID AUTOINCREMENTADO DEL CLIENTESOBLIGDETALLES INSERTADO POR SCRIPT
        /// </summary>
        /// <param name="oblig"></param>
        /// <returns></returns>

        public int crearObligacionCliente(string instancia, int numEmpresa, clientesobligdetalles oblig) {
            // The INSERT and the SET run as one batch, so SCOPE_IDENTITY() returns the identity
            // generated by this insert in this scope rather than one generated by a trigger or
            // another session.
            string consulta = "INSERT INTO clientesobligdetalles(" + 
                "icodcli, codobligacion, fecha, obligacion, realizada, fecharealizada, tipo, presentado, pago, modelo, dni, fechafinal, codigo, resultado, fecharecepcion, fechapreparacion, fechaautorizacion, campo1, campo2, campo3, campo4, campo5, campo6, cobrada, codsubusu, ModOblig, notas, fechagestion) " +
                "VALUES (@codcli, @codobligacion, @fecha, @obligacion, @realizada, @fecharealizada, @tipo, @presentado, @pago, @modelo, @dni, @fechafinal, @codigo, @resultado, @fecharecepcion, @fechapreparacion, @fechaautorizacion, @campo1, @campo2, @campo3, @campo4, @campo5, @campo6, @cobrada, @codsubusu, @ModOblig, @notas, @fechagestion) " +
                "SET @idRetorno = SCOPE_IDENTITY()";
            // Output parameter that receives the new identity. It is passed separately from the
            // Parametro list because it needs ParameterDirection.Output.
            SqlParameter parametroRetorno = new SqlParameter();
            parametroRetorno.DbType = DbType.Int32;
            parametroRetorno.ParameterName = "@idRetorno";
            parametroRetorno.Value = 0;
            parametroRetorno.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosObligacionCliente(oblig), parametroRetorno);
            // The output value is only filled once the write call has executed the batch, so it is
            // read afterwards.
            return Convert.ToInt32(parametroRetorno.Value);
        }

        //OPERACIÓN MANUAL

        public int crearObligacionesCliente(string instancia, int numEmpresa, int icodcli, int idoblig, List<int> loblig) {
            //Primero obtenemos los datos necesarios de obligaciones
            string consulta = "SELECT descripcion,modelo,codsubusu FROM obligaciones WHERE codigo=@codigo";
            // Step one reads the catalogue header's description, model and user. A codigo that
            // matches nothing leaves the table empty, and Rows[0] below then throws
            // IndexOutOfRangeException before anything is written.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", idoblig));
            List<string> identificadores = new List<string> { "codigo" };
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, identificadores);
            string descripcion = tabla.Rows[0]["descripcion"].ToString();
            string modelo = tabla.Rows[0]["modelo"].ToString();
            // A catalogue obligation with no user (NULL codsubusu) counts as user 0.
            int codsubusu = tabla.Rows[0].Field<int?>("codsubusu") ?? 0;

            //Después comprobamos el dni y el codsubusu de cliente
            consulta = "SELECT snifcli, codsubusu FROM clientes WHERE icodcli=@icodcli";
            parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            identificadores = new List<string> { "icodcli" };
            tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, identificadores);
            // The client's NIF is copied as text onto the header and onto every generated line as
            // dni.
            string dni = tabla.Rows[0]["snifcli"].ToString();
            // The client's user is kept nullable because it is the fallback for both the header
            // and each line.
            int? codsubususcliente = tabla.Rows[0].Field<int?>("codsubusu");
            // The catalogue user wins unless it is 0, and then the client's user is used. For
            // example, catalogue 0 and client 7 give 7. Catalogue 3 and client 7 give 3. Catalogue
            // 0 and a NULL client user give 0.
            int codigoUsuario = codsubusu == 0 ? codsubususcliente ?? 0 : codsubusu;


            //Insertamos en clientesoblig
            consulta = "INSERT INTO clientesoblig(icodcli,descripcion,tipo,historico,modelo,codsubusu,dni) " +
                " VALUES (@icodcli,@descripcion,@tipo,@historico,@modelo,@codsubusu,@dni) " +
                "SET @codigo = SCOPE_IDENTITY()";
            // The new client header is marked "Específica" with historico 0 and takes the
            // catalogue's description and model.
            parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));
            parametros.Add(new Parametro(DbType.String, "tipo", "Específica"));
            parametros.Add(new Parametro(DbType.Int32, "historico", 0));
            parametros.Add(new Parametro(DbType.String, "modelo", modelo));
            parametros.Add(new Parametro(DbType.String, "dni", dni));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codigoUsuario));
            // Receives the identity of the clientesoblig row inserted by the same batch.
            SqlParameter varnum = new SqlParameter();
            varnum.DbType = DbType.Int32;
            varnum.ParameterName = "@codigo";
            varnum.Value = 0;
            varnum.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, varnum);
            // This new header code becomes codobligacion on every line inserted below and is also
            // the method's return value.
            int codoblig = Convert.ToInt32(varnum.Value);

            //Y ahora un insert para cada línea de obligacionesdetalles que tenga el codobligacion requerido

            consulta = "SELECT id,fecha,obligacion,codsubusu,yearsig FROM obligacionesdetalles WHERE codobligacion=@codobligacion";
            // All catalogue lines of the header are read once, and the loop then picks from this
            // in-memory table instead of querying per id.
            parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codobligacion", idoblig));
            identificadores = new List<string> { "id" };
            tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, identificadores);

            // loblig chooses which catalogue lines to copy. An id with no matching line is skipped
            // without error. An id listed twice is inserted twice.
            foreach (int id in loblig) {
                // DataTable.Select takes a filter expression. The int id is concatenated, so the
                // text is always a plain number comparison.
                DataRow[] filas = tabla.Select("id=" + id);
                if (filas.Length != 0) {
                    string obligacion = filas[0]["obligacion"].ToString();
                    // yearsig flags a deadline that falls in the following year; it is read as a
                    // nullable short.
                    short? yearsig = filas[0].Field<short?>("yearsig");

                    // The catalogue stores fecha as day/month text, and the year is appended here.
                    // A yearsig of 1 adds the next calendar year; 0, any other value or NULL adds
                    // the current one. For example, text "dd/MM" becomes "dd/MM/N", or "dd/MM/N+1"
                    // when yearsig is 1, where N is the current year.
                    string textfecha = filas[0]["fecha"].ToString() + "/" + (yearsig.GetValueOrDefault() == 1 && yearsig != null ? DateTime.Now.Year + 1 : DateTime.Now.Year);
                    // The Spanish culture reads the string day-first, which matches how the
                    // day/month text is built.
                    IFormatProvider formato = new CultureInfo("es-Es", true);
                    // Throws FormatException if the built text is not a real date in that year,
                    // such as a 29 February line in a non-leap year.
                    DateTime fecha = DateTime.Parse(textfecha, formato);

                    // Each line's user falls back to the client's user, not to the header's chosen
                    // user. For example, a line with NULL or 0 and a client with 7 gives 7.
                    int codigoUsuarioFila = filas[0].Field<int?>("codsubusu") ?? 0;
                    int codigoUsuarioFilaFinal = codigoUsuarioFila == 0 ? codsubususcliente ?? 0 : codigoUsuarioFila;


                    // Only these columns are set, so the new line starts open and every other
                    // column takes the table default.
                    consulta = "INSERT INTO clientesobligdetalles(icodcli, codobligacion, fecha, obligacion, realizada, tipo, modelo, codsubusu,dni, modOblig) " +
                        " VALUES (@icodcli, @codobligacion, @fecha, @obligacion, @realizada, @tipo, @modelo, @codsubusu,@dni, @modOblig)";
                    parametros = new List<Parametro>();
                    parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
                    parametros.Add(new Parametro(DbType.Int32, "codobligacion", codoblig));
                    parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
                    parametros.Add(new Parametro(DbType.String, "obligacion", obligacion));
                    parametros.Add(new Parametro(DbType.Int32, "realizada", 0));
                    // Lines are typed "General" while their header is "Específica". The modelo
                    // column gets the catalogue description and modOblig gets the catalogue model,
                    // which is the pair obtenerObligacionesCliente later reads back.
                    parametros.Add(new Parametro(DbType.String, "tipo", "General"));
                    parametros.Add(new Parametro(DbType.String, "modelo", descripcion));
                    parametros.Add(new Parametro(DbType.String, "modOblig", modelo));
                    parametros.Add(new Parametro(DbType.String, "dni", dni));
                    parametros.Add(new Parametro(DbType.Int32, "codsubusu", codigoUsuarioFilaFinal));

                    FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                }
            }

            // The header code is returned even when no line in loblig matched, in which case the
            // header exists without lines.
            return codoblig;
        }


        public void borrarObligacionCliente(string instancia, int numEmpresa, int icodcli) {
            string consulta = "DELETE clientesobligdetalles WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", icodcli));
            int numRegistrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (numRegistrosAfectados == 0)
                throw new InstanceNotFoundException(icodcli.ToString() + " clientesobligdetalles");
        }

        /// <summary>
        /// Overwrites every listed column of the row with that id from the entity, including nulls.
        /// The affected-row count is not checked, so an unknown id changes nothing and raises
        /// nothing.
        /// </summary>
        public void actualizarObligacionCliente(string instancia, int numEmpresa, clientesobligdetalles oblig) {
            string consulta = "UPDATE clientesobligdetalles SET fecha = @fecha, obligacion = @obligacion, realizada = @realizada, fecharealizada = @fecharealizada, " +
                "tipo = @tipo, presentado = @presentado, pago = @pago, modelo = @modelo, dni = @dni, fechafinal = @fechafinal, codigo = @codigo, resultado = @resultado, " +
                "fecharecepcion = @fecharecepcion, fechapreparacion = @fechapreparacion, fechaautorizacion=@fechaautorizacion, campo1 = @campo1, campo2 = @campo2, cobrada = @cobrada, codsubusu = @codsubusu, " +
                "campo3 = @campo3, campo4 = @campo4, campo5 = @campo5, campo6 = @campo6, ModOblig = @ModOblig, notas = @notas, fechagestion = @fechagestion WHERE id = @id";
            int numRegistrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosObligacionCliente(oblig));
        }

        /// <summary>
        /// Reassigns only the user of one clientesobligdetalles line. Other columns are untouched,
        /// and a missing id is ignored.
        /// </summary>
        public void actualizarUsuarioObligacionCliente(string instancia, int numEmpresa, int id, int codsubusu) {
            string consulta = "UPDATE clientesobligdetalles SET codsubusu = @codsubusu WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            int numRegistrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Obtiene una tabla con todas las obligaciones de un cliente en el año actual, que se pasa por parámetro.
        /// </summary>
        public DataTable obtenerObligacionesCliente(string instancia, int numEmpresa, int icodcli) {
            return obtenerObligacionesCliente(instancia, numEmpresa, icodcli, false);
        }
        /// <summary>
        /// Obtiene una tabla con todas las obligaciones activas (por defecto) de un cliente en el año actual, que se pasa por parámetro
        /// y si se indica el campo <paramref name="todosLosAnhos"/> a <c>true</c>, entonces se obtendrán las de todos los años.
        /// </summary>
        public DataTable obtenerObligacionesCliente(string instancia, int numEmpresa, int icodcli, bool todosLosAnhos) {
            // An empty filter means no year restriction. Otherwise the current year's digits are
            // concatenated into the SQL and matched against fecha read as text.
            string filtroAnhoActual = "";
            if (!todosLosAnhos) filtroAnhoActual = "AND fecha LIKE '%" + DateTime.Now.Year + "%' ";
            // Adds derived display columns. iyearObligacion is the year part of fecha.
            // realizadaTexto is 'Cerrada' only when realizada = 1. etapaNombre maps stages 1–4 and
            // turns anything else, NULL included, into 'Doc No Recibida'. The LEFT JOIN keeps
            // lines without a user, with usuario NULL. Rows are sorted by fecha.
            string consulta = "SELECT id, icodcli, codobligacion, fecha, datepart(yyyy,fecha) AS iyearObligacion, obligacion, realizada, " +
                "CASE WHEN realizada = 1 THEN 'Cerrada' ELSE 'Abierta' end as realizadaTexto " +
                    ",fecharealizada, tipo, presentado, pago, modelo, dni, fechafinal, codigo, resultado, fecharecepcion, fechapreparacion, fechaautorizacion," +
                    " campo1, campo2, cobrada, codsubusu, campo3, campo4, campo5, campo6, notas, fechagestion, etapa," +
                    " CASE WHEN etapa = 1 THEN 'Doc Recibida' WHEN etapa = 2 THEN 'Doc Gestionada' WHEN etapa = 3 THEN 'Doc Preparada'" +
                    " WHEN etapa = 4 THEN 'Doc Presentada' ELSE 'Doc No Recibida' end as etapaNombre ," +
                    " S.nombre AS usuario, ModOblig FROM clientesobligdetalles LEFT JOIN subusu S ON icodsubusu = codsubusu WHERE icodcli=@icodcli " + filtroAnhoActual + "ORDER BY fecha";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            List<string> idetificadores = new List<string> { "id" };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, idetificadores);
        }


        //Devuelve un datatable con los datos de las tablas propiedadesAdjun y cliobligdetailadj coincidentes por IdAdjunOrigen
        //Cuando el campo id_cliobligdetail coincida con el valor pasado por parametro
        public DataTable obtenerAdjuntosObligacion(string instancia, int numEmpresa, int id_cliobligdetail, bool tienePropAdj = false, bool estandarizarCampos = false) {
            // Asks the shared attachments DAO for a query over obligation attachments only,
            // filtered by obligation, with the date and letter-name columns aliased as fecha and
            // nombre.
            string consulta;
            List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> incluirTablas = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>() {
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosOblicaciones
            };
            FiltrosConsultaAdjuntos filtros = new FiltrosConsultaAdjuntos {
                filtrarPorObligacion = true
            };
            AliasCamposConsultaAdjuntos aliasCamposObligaciones = new AliasCamposConsultaAdjuntos {
                clioblig_fechadcto = "fecha",
                clioblig_nombrecarta = "nombre"
            };

            consulta = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(incluirTablas, filtros, estandarizarCampos: estandarizarCampos, aliasCampos: aliasCamposObligaciones);
            // When tienePropAdj is set, the query is rewritten to include attachment properties,
            // using the same fecha column and the standardization flag so the columns stay
            // consistent.
            if (tienePropAdj)
                consulta = Entidades.propiedadesAdjun.SQLBuildPropAdj(consulta, estandarizarCampos, "fecha", "idAdjunto", "propiedadesAdjun", true, "@icodcli");
            // The sort column follows the standardization flag: fechadcto when fields are
            // standardized, otherwise the fecha alias set above. Newest comes first.
            consulta += " ORDER BY " + (estandarizarCampos ? "fechadcto" : "fecha") + " DESC";

            List<Parametro> parametros = new List<Parametro>();
            // Only @id_cliobligdetail is bound, so the composed SQL must not depend on other
            // parameter values to return rows.
            parametros.Add(new Parametro(DbType.Int32, "id_cliobligdetail", id_cliobligdetail));
            List<string> identificadores = new List<string> { "id" };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, identificadores);
        }

        /// <summary>
        /// Removes a single attachment row by its own id. The affected count is ignored, and the
        /// shown code touches no PropiedadesAdjun row.
        /// </summary>
        public void borrarAdjuntosObligacion(string instancia, int numEmpresa, int id) {
            string consulta = "DELETE cliobligdetailadj WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Loads one attachment and, if present, its property row.
        /// </summary>
        public cliobligdetailadj buscarAdjuntoObligacion(string instancia, int numEmpresa, int id) {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // The first format argument inserts the property columns. seleccionado and publicarweb
            // are coalesced to false when no property row exists, while publicar2 keeps the raw
            // value and so can be NULL.
            string consulta = String.Format("SELECT A.*, A.id as idAdjun, {0} , P.publicarweb as publicar2 ",
                    "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ") +
                "FROM [cliobligdetailadj] A " +
                String.Format("LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = A.id and P.idTablaOrigen = {0} ", (short)TablaPropiedadesAdjun.ObligacionesClientes) +
                "WHERE id = @id";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // Only the first row is mapped. An empty result raises InstanceNotFoundException
            // rather than returning null.
            if (tabla.Rows.Count > 0)
                return cliobligdetailadj.FromDataRow(tabla.Rows[0]);
            else
                throw new InstanceNotFoundException("Adjunto de obligación no encontrado: " + id);
        }

        public void UpdateAdjunto(string instancia, int numEmpresa, cliobligdetailadj documento) {
            string consulta = "UPDATE cliobligdetailadj SET id_cliobligdetail = @id_cliobligdetail, adjunto = @adjunto, descripcion = @descripcion, fecha = @fecha, fechaftp = @fechaftp, subidoftp = @subidoftp, ubicacion = @ubicacion, fase = @fase, tipodocumento = @tipodocumento, idcarpeta = @idcarpeta WHERE id = @id";
            List<Parametro> parametros = cliobligdetailadj.CrearParametros(documento);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Inserts only the link, file, description and the two dates; the remaining columns take
        /// their defaults. The generated id is written back onto the passed object and also
        /// returned.
        /// </summary>
        public int CreateAdjunto(string instancia, int numEmpresa, cliobligdetailadj cliobligdetailadj) {
            string consulta = "INSERT into cliobligdetailadj (id_cliobligdetail, adjunto, descripcion, fecha, fechaFTP) " +
                "VALUES (@id_cliobligdetail, @adjunto, @descripcion, @fecha, @fechaFTP) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id_cliobligdetail", cliobligdetailadj.id_cliobligdetail));
            parametros.Add(new Parametro(DbType.String, "adjunto", cliobligdetailadj.adjunto));
            parametros.Add(new Parametro(DbType.String, "descripcion", cliobligdetailadj.descripcion));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", cliobligdetailadj.fecha));
            parametros.Add(new Parametro(DbType.DateTime, "fechaFTP", cliobligdetailadj.fechaFTP));
            SqlParameter parametroRetorno = new SqlParameter();
            parametroRetorno.DbType = DbType.Int32;
            parametroRetorno.ParameterName = "@idRetorno";
            parametroRetorno.Value = 0;
            parametroRetorno.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, parametroRetorno);
            cliobligdetailadj.id = Convert.ToInt32(parametroRetorno.Value);
            return cliobligdetailadj.id;
        }

        /// <summary>
        /// Returns the ids of all attachments hanging from one clientesobligdetalles line, whose id
        /// is passed as id.
        /// </summary>
        public DataTable obtenerIdsAdjuntos(string instancia, int numEmpresa, int id) {
            string consulta = "SELECT id FROM cliobligdetailadj WHERE id_cliobligdetail = @id_cliobligdetail ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id_cliobligdetail", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        #endregion

        /// Para el mantenimiento de obligaciones
        public int crearObligacion(string instancia, int numEmpresa, obligaciones obligacion) {

            //Como las obligaciones puedne tener distintos "codigo"
            //tenemos que obtener el siguiente manualmente


            string consulta = "SELECT MAX(codigo) as 'maxcodigo' FROM obligaciones ";
            // The next codigo is MAX + 1 over the whole table. An empty table gives DBNull and so
            // codigo 1, and a max of 41 gives 42.
            List<Parametro> parametros = new List<Parametro>();
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // The (int) cast requires the aggregate to come back as a boxed int, and the result is
            // also written back onto the entity.
            obligacion.codigo = (tabla.Rows[0]["maxcodigo"] is System.DBNull ? 0 : (int)tabla.Rows[0]["maxcodigo"]) + 1;


            consulta = "INSERT into obligaciones (codigo, indice, descripcion, modelo, periodicidad, fecha1obligacion, codsubusu) " +
                "VALUES (@codigo, @indice, @descripcion, @modelo, @periodicidad, @fecha1obligacion, @codsubusu)";
            parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", obligacion.codigo));
            parametros.Add(new Parametro(DbType.Int32, "indice", obligacion.indice));
            parametros.Add(new Parametro(DbType.String, "descripcion", obligacion.descripcion));
            parametros.Add(new Parametro(DbType.String, "modelo", obligacion.modelo));
            parametros.Add(new Parametro(DbType.Int32, "periodicidad", obligacion.periodicidad));
            parametros.Add(new Parametro(DbType.DateTime, "fecha1obligacion", obligacion.fecha1obligacion));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", obligacion.codsubusu));
            int numRegistrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // Returns the code chosen above. The affected-row count is not used.
            return obligacion.codigo;
        }

        /// <summary>
        /// Looks up one catalogue header by codigo and maps it to an obligaciones entity.
        /// </summary>
        public obligaciones buscarObligacion(string instancia, int numEmpresa, int codigo) {

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            string consulta = "select codigo, indice, descripcion, modelo, periodicidad, fecha1obligacion, codsubusu from obligaciones where codigo= @codigo ";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tabla.Rows.Count > 0) {
                //casos especial obligacion
                DataRow fila = tabla.Rows[0];
                obligaciones obligacionEncontrada = new obligaciones();
                // codigo is taken from the argument, which equals the matched row's value.
                obligacionEncontrada.codigo = codigo;
                obligacionEncontrada.indice = FactoriaConexionSqlServer.getNullableInt(fila["indice"]);
                // A NULL descripcion or modelo becomes an empty string, because DBNull.ToString()
                // returns "".
                obligacionEncontrada.descripcion = fila["descripcion"].ToString();
                obligacionEncontrada.modelo = fila["modelo"].ToString();
                // Nullable integer and date columns go through the factory helpers so that NULL is
                // kept as null.
                obligacionEncontrada.periodicidad = FactoriaConexionSqlServer.getNullableInt(fila["periodicidad"]);
                obligacionEncontrada.fecha1obligacion = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha1obligacion"]);
                obligacionEncontrada.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
                return obligacionEncontrada;
            } else
                throw new InstanceNotFoundException("Obligación no encontrada " + codigo);
        }


        /// <summary>
        /// Deletes only the header row. Its obligacionesdetalles lines are removed separately by
        /// borrarTodasObligacionDetalles. Throws if no header has that codigo.
        /// </summary>
        public void borrarObligacion(string instancia, int numEmpresa, int codigo) {
            string consulta = "DELETE obligaciones WHERE codigo = @codigo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            int numRegistrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (numRegistrosAfectados == 0)
                throw new InstanceNotFoundException(codigo.ToString() + " obligaciones");

        }

        /// <summary>
        /// Rewrites every editable column of the header identified by codigo, and throws when no
        /// row matches.
        /// </summary>
        public void actualizarObligacion(string instancia, int numEmpresa, obligaciones obligacion) {
            string consulta = "UPDATE obligaciones SET " +
                "indice = @indice, descripcion = @descripcion, modelo = @modelo, periodicidad = @periodicidad, fecha1obligacion = @fecha1obligacion, codsubusu = @codsubusu " +
                "WHERE codigo = @codigo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", obligacion.codigo));
            parametros.Add(new Parametro(DbType.Int32, "indice", obligacion.indice));
            parametros.Add(new Parametro(DbType.String, "descripcion", obligacion.descripcion));
            parametros.Add(new Parametro(DbType.String, "modelo", obligacion.modelo));
            parametros.Add(new Parametro(DbType.Int32, "periodicidad", obligacion.periodicidad));
            parametros.Add(new Parametro(DbType.DateTime, "fecha1obligacion", obligacion.fecha1obligacion));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", obligacion.codsubusu));


            int numRegistrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (numRegistrosAfectados < 1)
                throw new InstanceNotFoundException(obligacion.codigo + " obligacion");
        }

        #region obligaciones manto

        //DEVUELVE EL ID AUTOINCREMENTADO DE OBLIGACIONGDETALLES
        public int crearObligacionDetalles(string instancia, int numEmpresa, obligacionesdetalles obligacion) {


            //Como las CLAVES PRIMARIAS son compuestas en este caso ("NOTE: Link two IDENTITY!!! columns in table Obligacionesdetalles. In table Obligaciones")

            //obtener el maximo numero de id en la tabla oblogacionesdetalles y sumarle 1
            string consulta = "SELECT MAX(id) as 'maxcodigo' FROM obligacionesdetalles ";
            // The new id is MAX(id) + 1 across all lines of every header, not per codobligacion.
            // An empty table starts at 1.
            List<Parametro> parametros = new List<Parametro>();
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            obligacion.id = (tabla.Rows[0]["maxcodigo"] is System.DBNull ? 0 : (int)tabla.Rows[0]["maxcodigo"]) + 1;

            //ahora insertemos la columna
            consulta = "INSERT into obligacionesdetalles (id, codobligacion, fecha, obligacion, codsubusu, yearsig) " +
                "VALUES (@id, @codobligacion, @fecha, @obligacion, @codsubusu, @yearsig)";
            parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", obligacion.id));
            parametros.Add(new Parametro(DbType.Int32, "codobligacion", obligacion.codobligacion));
            // fecha is sent as text because lines hold a day/month string that
            // crearObligacionesCliente later completes with a year.
            parametros.Add(new Parametro(DbType.String, "fecha", obligacion.fecha));
            parametros.Add(new Parametro(DbType.String, "obligacion", obligacion.obligacion));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", obligacion.codsubusu));
            // yearsig is stored as a 16-bit value, matching the short? read back by the copy
            // routine.
            parametros.Add(new Parametro(DbType.Int16, "yearsig", obligacion.yearsig));
            int numRegistrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return obligacion.id;
        }

        //Recupera los registros de la tabla obligaciones que tengan indice = indice
        public DataTable obtenerObligaciones(string instancia, int numEmpresa, int indice) {
            // Lists catalogue headers with the given indice, ordered by codigo. The LEFT JOIN adds
            // the user's name as usuario, NULL when unassigned.
            string consulta = "select codigo, indice, descripcion, modelo, periodicidad, fecha1obligacion, codsubusu, subusu.nombre as usuario from obligaciones LEFT JOIN subusu ON obligaciones.codsubusu = subusu.icodsubusu WHERE indice = @indice order by codigo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            List<string> identificadores = new List<string> { "codigo" };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, identificadores);
        }

        //Recupera todos los registros de la tabla obligacionesdetalles con codobligacion = codobligacion    
        public DataTable obtenerObligacionesDetalles(string instancia, int numEmpresa, int codobligacion) {
            // Lists all lines of one catalogue header, with the assigned user's name or NULL.
            string consulta = "SELECT id, codobligacion, fecha, obligacion, codsubusu, yearsig, subusu.nombre as usuario FROM obligacionesdetalles LEFT JOIN subusu ON obligacionesdetalles.codsubusu = subusu.icodsubusu WHERE codobligacion=@codobligacion";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codobligacion", codobligacion));
            List<string> identificadores = new List<string> { "id" };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, identificadores);
        }

        //Recupera todos las obligaciones que tienen fecha 
        public List<clientesobligdetalles> obtenerObligacionesDetallesPorFecha(string instancia, int numEmpresa, DateTime? fecha) {
            // Reads catalogue lines rather than client lines, but maps each into a
            // clientesobligdetalles entity.
            string consulta = "SELECT id, codobligacion, fecha, obligacion, codsubusu, yearsig, subusu.nombre as usuario FROM obligacionesdetalles LEFT JOIN subusu ON obligacionesdetalles.codsubusu = subusu.icodsubusu ";
            List<Parametro> parametros = new List<Parametro>();

            // A null date returns every catalogue deadline. Otherwise only rows whose fecha equals
            // the given day and month are returned, since fecha is stored as dd/MM text.
            if (fecha != null) {
                consulta += " WHERE fecha=@fecha";
                // The quoted slash is emitted literally and the invariant culture fixes the
                // digits. For example, day 5 of month 3 becomes "05/03", to match the stored text
                // exactly.
                parametros.Add(new Parametro(DbType.String, "fecha", fecha.Value.ToString("dd'/'MM", CultureInfo.InvariantCulture)));
            }

            List<string> identificadores = new List<string> { "id" };
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, identificadores);
            List<clientesobligdetalles> lisClientesOblig = new List<clientesobligdetalles>();
            // An empty result returns an empty list, never null.
            if (tabla.Rows.Count > 0) {
                foreach (DataRow fila in tabla.Rows) {
                    lisClientesOblig.Add(clientesobligdetalles.FromDataRow(fila));
                }
            }
            return lisClientesOblig;
        }

        /// <summary>
        /// Deletes one catalogue line by id, and throws when nothing was deleted.
        /// </summary>
        public void eliminarObligacionDetalles(string instancia, int numEmpresa, int id) {
            string consulta = "DELETE obligacionesdetalles WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int numRegistrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (numRegistrosAfectados < 1)
                throw new InstanceNotFoundException(id + " obligacionesdetalles");
        }

        /// <summary>
        /// Updates a line's header link, text, date text and yearsig. Its user is left as it was,
        /// and a missing id throws.
        /// </summary>
        public void actualizarObligacionDetalles(string instancia, int numEmpresa, obligacionesdetalles obligacion) {
            string consulta = "UPDATE obligacionesdetalles SET " +
                "codobligacion = @codobligacion, fecha = @fecha, obligacion = @obligacion, yearsig = @yearsig " +
                "WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", obligacion.id));
            parametros.Add(new Parametro(DbType.String, "codobligacion", obligacion.codobligacion));
            parametros.Add(new Parametro(DbType.String, "obligacion", obligacion.obligacion));
            parametros.Add(new Parametro(DbType.String, "fecha", obligacion.fecha));
            parametros.Add(new Parametro(DbType.Int16, "yearsig", obligacion.yearsig));
            int numRegistrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (numRegistrosAfectados < 1)
                throw new InstanceNotFoundException(obligacion.id + " obligacionesdetalles");
        }

        /// <summary>
        /// Despite the parameter name, the value is matched against the line's id, which becomes
        /// the entity's id.
        /// </summary>
        public obligacionesdetalles buscarObligacionDetalles(string instancia, int numEmpresa, int codigo) {

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            string consulta = "select id, codobligacion, fecha, obligacion, codsubusu, yearsig from obligacionesdetalles where id= @codigo ";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tabla.Rows.Count > 0) {
                DataRow fila = tabla.Rows[0];
                obligacionesdetalles obliEncontrada = new obligacionesdetalles();
                obliEncontrada.id = codigo;
                // Convert.ToInt32 is used directly, so this column is expected to be non-null,
                // unlike codsubusu and yearsig.
                obliEncontrada.codobligacion = Convert.ToInt32(fila["codobligacion"]);
                obliEncontrada.fecha = fila["fecha"].ToString();
                obliEncontrada.obligacion = fila["obligacion"].ToString();
                obliEncontrada.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
                obliEncontrada.yearsig = FactoriaConexionSqlServer.getNullableShort(fila["yearsig"]);
                return obliEncontrada;
            } else
                throw new InstanceNotFoundException("Obligación no encontrada " + codigo);
        }

        /// <summary>
        /// Deletes every line of a catalogue header. Having no lines is not an error, because the
        /// count is ignored.
        /// </summary>
        public void borrarTodasObligacionDetalles(string instancia, int numEmpresa, int codigo) {
            string consulta = "DELETE obligacionesdetalles WHERE codobligacion = @codigo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            int numRegistrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }



        #endregion

        //Obtiene la obligación con codigo pasado por parámetro
        public clientesobligdetalles obtenerObligacionCliente(string instancia, int numEmpresa, int id) {

            string consulta = "select id, icodcli, codobligacion, fecha, obligacion, realizada, fecharealizada, tipo, presentado, pago, modelo, modOblig, dni, fechafinal, codigo, resultado, fecharecepcion, fechapreparacion, fechaautorizacion, campo1, campo2, cobrada, codsubusu, campo3, campo4, campo5, campo6, notas, fechagestion, etapa from clientesobligdetalles where id=@id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            List<string> identificadores = new List<string> { "id" };
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, identificadores);
            clientesobligdetalles obligacion = new clientesobligdetalles();
            if (tabla.Rows.Count > 0) {
                // When no row is found, an empty entity is returned instead of an exception, with
                // id and codobligacion set to -1 as the not-found marker callers can test.
                obligacion = clientesobligdetalles.FromDataRow(tabla.Rows[0]);
            } else {
                obligacion.id = -1;
                obligacion.codobligacion = -1;
            }
            return obligacion;
        }

        /// <summary>
        /// Clones a client's lines from one year into another. A null AnoOrigen means the current
        /// year. A null AnoDestino becomes -1, which tells the copy routine to add one year to each
        /// date instead of fixing a target year.
        /// </summary>
        public void repetirObligacionesCliente(string instancia, int numEmpresa, int identificador, DateTime? AnoOrigen, DateTime? AnoDestino) {

            //Si año origen no es especificado, se asumirá el año actual
            if (!AnoOrigen.HasValue) AnoOrigen = DateTime.Today;

            //El código toma los datos con el id y los año pasados por parámetro, y genera entradas en la tabla de
            //clientesoblig con los datos suficientes para generar nuevas obligaciones en clientesobligdetalles

            //En la consulta de abajo se obtienen todas as filas de  clientesobligdetalles que hayan sido creadas en el anhoOrigen y con icodcli igual al pasado por parametro
            string consulta = "SELECT id, icodcli, codobligacion, fecha, obligacion, realizada, fecharealizada, tipo, presentado, pago, modelo," +
                " dni, fechafinal, codigo, resultado, fecharecepcion, fechapreparacion, fechaautorizacion, campo1, campo2, cobrada, codsubusu, modOblig " +
                "FROM clientesobligdetalles WHERE fecha LIKE '%" + AnoOrigen.Value.Year + "%' AND icodcli=@icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", identificador));
            List<string> identificadores = new List<string> { "id" };
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, identificadores);
            // The selected columns include every field repetirObligacionesDataTable reads from
            // each row, so its column set must stay in step with that method.
            repetirObligacionesDataTable(instancia, numEmpresa, tabla, AnoDestino == null ? -1 : AnoDestino.Value.Year);
        }


        /// <summary>
        /// Any table passed in must have codobligacion, icodcli, fecha, obligacion, tipo, modelo,
        /// dni, codsubusu and modOblig columns. For each distinct header code, the original
        /// clientesoblig header is copied under a new identity. Each source row with that code then
        /// becomes an open line under the copy.
        /// </summary>
        public void repetirObligacionesDataTable(string instancia, int numEmpresa, DataTable tabla, int año) {
            //Repite las obligaciones de Clientesobligdetalles contenidas en tabla, creando entradas con clientesoblig para cada registro con
            //códigos obligación distintos, y después creando los datos necesarios en clientesobligdetalles

            string consulta;
            List<Parametro> parametros;

            //Primero obtenemos aquellos con codigo obligación distinto
            //Tendremos que crear una nueva fila en clientesoblig por cada uno de ellos, y la usaremos para crear
            //obligaciones a las que se obtiene en "tabla"
            List<int> listaIDsObligacion = new List<int>();
            // Collects distinct header codes in order of first appearance, so each header is
            // copied once even when many lines share it.
            for (int i = 0; i < tabla.Rows.Count; i++) {
                int codobli = Convert.ToInt32(tabla.Rows[i]["codobligacion"]);
                if (!listaIDsObligacion.Contains(codobli)) listaIDsObligacion.Add(codobli);
            }
            consulta = "";
            parametros = new List<Parametro>();
            foreach (int codigoobligacion in listaIDsObligacion) {
                //COnsulta
                consulta = "SELECT codigo, icodcli, descripcion, tipo, historico, modelo, periodicidad, dni, codsubusu FROM clientesoblig WHERE codigo=@codigo";
                parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "codigo", codigoobligacion));
                // Reads the existing header being cloned. If it no longer exists, Rows[0] throws
                // IndexOutOfRangeException and later headers are not processed.
                DataTable respuesta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

                //Crear entrada en clientesoblig
                consulta = "INSERT INTO clientesoblig(icodcli, descripcion, tipo, historico, modelo, periodicidad, dni, codsubusu) " +
                    " VALUES (@icodcli ,@descripcion, @tipo, @historico, @modelo ,@periodicidad, @dni, @codsubusu) " +
                    "SET @codigo = SCOPE_IDENTITY()";
                parametros = new List<Parametro>();
                // Raw column values, including DBNull, are passed straight into the new header, so
                // the copy mirrors the original field by field.
                parametros.Add(new Parametro(DbType.Int32, "icodcli", respuesta.Rows[0]["icodcli"]));
                parametros.Add(new Parametro(DbType.String, "descripcion", respuesta.Rows[0]["descripcion"]));
                parametros.Add(new Parametro(DbType.String, "tipo", respuesta.Rows[0]["tipo"]));
                parametros.Add(new Parametro(DbType.Int32, "historico", respuesta.Rows[0]["historico"]));
                parametros.Add(new Parametro(DbType.String, "modelo", respuesta.Rows[0]["modelo"]));
                parametros.Add(new Parametro(DbType.Int32, "periodicidad", respuesta.Rows[0]["periodicidad"]));
                parametros.Add(new Parametro(DbType.String, "dni", respuesta.Rows[0]["dni"]));
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", respuesta.Rows[0]["codsubusu"]));
                SqlParameter varnum = new SqlParameter();
                varnum.DbType = DbType.Int32;
                varnum.ParameterName = "@codigo";
                varnum.Value = 0;
                varnum.Direction = ParameterDirection.Output;
                // After this call, varnum holds the new header's identity, which links the lines
                // inserted in the inner loop.
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, varnum);

                //AHORA toca insertar en clientesobligdetalles creando obligaciones para cada fila que tenga el mismo codobligacion que sehaya insertado
                DataRow[] resultados = tabla.Select("codobligacion=" + codigoobligacion);
                foreach (DataRow fila in resultados) {
                    consulta =
                        "INSERT INTO clientesobligdetalles(icodcli, codobligacion, fecha, obligacion, realizada, tipo, modelo, dni, codsubusu, modOblig) " +
                        " VALUES (@icodcli, @codobligacion, @fecha, @obligacion, @realizada, @tipo, @modelo, @dni, @codsubusu, @modOblig)";
                    parametros = new List<Parametro>();
                    parametros.Add(new Parametro(DbType.Int32, "icodcli", Convert.ToInt32(fila["icodcli"].ToString())));
                    parametros.Add(new Parametro(DbType.Int32, "codobligacion", Convert.ToInt32(varnum.Value)));
                    //Que coļoner, como año, el año que se haya pasado por parámetro, sino, el de la fecha original más 1
                    DateTime fechaDestino;
                    // With -1, AddYears(1) shifts each date one year, clamping 29 February to 28
                    // February. Otherwise the month and day are kept in the given year, where new
                    // DateTime throws ArgumentOutOfRangeException for 29 February in a non-leap
                    // year.
                    if (año == -1)
                        fechaDestino = Convert.ToDateTime(fila["fecha"]).AddYears(1);
                    else
                        fechaDestino = new DateTime(año, Convert.ToDateTime(fila["fecha"]).Month, Convert.ToDateTime(fila["fecha"]).Day);
                    parametros.Add(new Parametro(DbType.DateTime, "fecha", fechaDestino));
                    parametros.Add(new Parametro(DbType.String, "obligacion", fila["obligacion"].ToString()));
                    // Copies start open regardless of the source row's state. Completion dates,
                    // results and notes are not carried over.
                    parametros.Add(new Parametro(DbType.Int32, "realizada", 0));
                    parametros.Add(new Parametro(DbType.String, "tipo", fila["tipo"].ToString()));
                    parametros.Add(new Parametro(DbType.String, "modelo", fila["modelo"].ToString()));
                    parametros.Add(new Parametro(DbType.String, "dni", fila["dni"].ToString()));
                    parametros.Add(new Parametro(DbType.Int32, "codsubusu", Convert.ToInt32(fila["codsubusu"].ToString())));
                    parametros.Add(new Parametro(DbType.String, "modOblig", fila["modOblig"].ToString()));
                    FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                }
            } //FIN FOREACH   

        }

        /// <summary>
        /// Devuelve una lista de las pestañas de obligaciones guardadas en la tabla configuracion
        /// </summary>
        /// <returns></returns>
        public DataTable obtenerPestañasObligaciones(string instancia) {
            //Consulta SQL
            string consulta = "SELECT identidad,valor FROM configuracion WHERE seccion LIKE 'obligaciones' ORDER BY identidad ASC";

            //Se actualiza la conexión para que use la comun de FrontOffice según la instancia actual
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
        }


    }
}
