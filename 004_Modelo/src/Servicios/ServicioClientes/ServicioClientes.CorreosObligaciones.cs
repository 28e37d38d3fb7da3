/*
 * Service methods for a client's email addresses (rows in diremailcli), for changing or copying a
 * client to another client type, and for obligations and their detail rows. Most methods hand the
 * work to ClientesDao or ObligacionesDao, log any exception under the given instance, and then
 * either rethrow it unchanged or throw a new Exception with a fixed Spanish message. The email
 * methods keep the client record's own email field in step with the principal address: saving a
 * principal address, or changing which address is principal, writes that address back through
 * buscarCliente and actualizarCliente. A type transfer changes tipobd on the existing record, then
 * moves its relations and may copy its expedientes. A type copy creates a new client instead and
 * clones its email rows and extension data onto it.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using System.Data.OleDb;
using Modelo.Configuracion;
using Modelo.Logs;
using System;
using System.Linq;

namespace Modelo.Servicios.ServicioClientes
{
    public partial class ServicioClientes
    {
        /// <summary>
        /// Returns the DAO's matching diremailcli entities. InstanceNotFoundException is logged as
        /// it is, and any other exception is logged with the "Excepción no contemplada" prefix.
        /// Both use a bare throw, so the caller sees the original exception and stack trace.
        /// </summary>
        public List<Entidades.diremailcli> buscarDireccionesCorreo(string instancia, int numEmpresa, string email)
        {
            try
            {
                return ClientesDao.buscarDireccionesCorreo(instancia, numEmpresa, email);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Joins the client's principal emails into one string, each followed by "; ". For example,
        /// principal rows a@x and b@y give "a@x; b@y; ", trailing separator included. Unlike the
        /// other methods here, a failure is only logged through RecordError and does not propagate.
        /// The caller then gets whatever was built so far, possibly the empty string.
        /// </summary>
        public string ObtenerStringDireccionesCorreo(string instancia, int numEmpresa, int icodcli)
        {
            string result = string.Empty;
            try
            {
                DataTable tablaemaiiles = obtenerDireccionesCorreo(instancia, numEmpresa, icodcli);
                // The filter needs a column named principal in the table from
                // obtenerDireccionesCorreo. Rows whose value is not 1 are skipped, and if no row
                // matches, the result stays empty.
                DataRow[] emailsprincipales = tablaemaiiles.Select("principal = 1");
                foreach (DataRow direccionPrincipal in emailsprincipales)
                {
                    // Convert.ToString turns DBNull into an empty string, so a principal row with
                    // no email still adds a bare "; ".
                    result += $"{Convert.ToString(direccionPrincipal["email"])}; ";
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError(string.Format("ObtenerStringDireccionesCorreo: {0}", ex.ToString()));
            }
            return result;
        }
        /// <summary>
        /// Saves one address row. If the row is marked principal, its email is first copied onto
        /// the client record. Afterwards the status update is run across all diremailcli rows that
        /// match this email.
        /// </summary>
        public void actualizarDireccionCorreo(string instancia, int numEmpresa, Entidades.diremailcli DireccionCorreo)
        {
            try
            {
                if (DireccionCorreo.principal == 1)
                {
                    // The client is loaded and saved before the address row itself. An exception
                    // in ClientesDao.actualizarDireccionCorreo therefore leaves the client's email
                    // already changed.
                    Entidades.clientes cliente = buscarCliente(instancia, numEmpresa, DireccionCorreo.icodcli);
                    cliente.email = DireccionCorreo.email;
                    actualizarCliente(instancia, numEmpresa, cliente);
                }

                ClientesDao.actualizarDireccionCorreo(instancia, numEmpresa, DireccionCorreo);
                // Picks the estadoAntiguo argument for the status update. When the new state is
                // ESTADO_BAJA_COMUNICACIONES, an empty string is sent. For any other state,
                // ESTADO_BAJA_COMUNICACIONES itself is sent as estadoAntiguo. How that argument
                // limits the rows that change is decided inside ClientesDao.
                if (DireccionCorreo.estado == Factorias.Servicios.ServicioDiremail.ESTADO_BAJA_COMUNICACIONES)
                {
                    actualizarEstadoDireccionCorreo(instancia, numEmpresa, DireccionCorreo.email, DireccionCorreo.estado, string.Empty);
                }
                else
                {
                    actualizarEstadoDireccionCorreo(instancia, numEmpresa, DireccionCorreo.email, DireccionCorreo.estado, Factorias.Servicios.ServicioDiremail.ESTADO_BAJA_COMUNICACIONES);
                }
            }
            catch (InstanceNotFoundException ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Actualiza el estado de las direcciones de e-mail dónde email coincida con la expresión dada.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="email"></param>
        /// <param name="estado"></param>
        /// <param name="estadoAntiguo"></param>
        public void actualizarEstadoDireccionCorreo(string instancia, int numEmpresa, string email, string estado, string estadoAntiguo = "")
        {
            try
            {
                // The table is named here as the bracketed literal "[diremailcli]". The DAO works
                // on whatever table this argument names, and numEmpresa is passed through
                // unchanged even though the XML comment leaves it out.
                ClientesDao.actualizarEstadoDireccionCorreo(instancia, numEmpresa, "[diremailcli]", email, estado, estadoAntiguo);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Returns the raw DataTable of every address row for one client.
        /// ObtenerStringDireccionesCorreo reads its principal and email columns, and
        /// copiarCliTipoAaTipoB reads its linea column.
        /// </summary>
        public DataTable obtenerDireccionesCorreo(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return ClientesDao.obtenerDireccionesCorreo(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Devuelve las direcciones de correo asociadas a un array de clientes.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="codclis">Códigos de clientes para los que se quiere saber todas las direcciones de e-mail asociadas por fila en diremailcli.</param>
        /// <returns></returns>
        public Dictionary<int, List<string>> obtenerDireccionesCorreo(string instancia, int numEmpresa, List<int> codclis)
        {
            try
            {
                // Groups the flat rows by client code. Each list keeps the row order returned by
                // the DAO, and duplicate emails are kept. For example, rows (5,a), (7,b), (5,c)
                // give {5:[a,c], 7:[b]}. A requested code with no rows is absent from the
                // dictionary rather than mapped to an empty list.
                Dictionary<int, List<string>> direcciones = new Dictionary<int, List<string>>();
                DataTable tabla = ClientesDao.obtenerDireccionesCorreo(instancia, numEmpresa, codclis);
                foreach (DataRow fila in tabla.Rows)
                {
                    // Convert.ToInt32 on a DBNull icodcli throws InvalidCastException. The catch
                    // below logs it and rethrows it.
                    int cod = Convert.ToInt32(fila["icodcli"]);
                    // DataRow.ToString on a DBNull email yields "", so a missing email shows up as
                    // an empty string in the list.
                    string dir = fila["email"].ToString();
                    if (direcciones.ContainsKey(cod))
                        direcciones[cod].Add(dir);
                    else
                        direcciones.Add(cod, new List<string>() { dir });
                }
                return direcciones;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// The row order of this table matters: cambiarEstadoPrincipalCorreo copies the first row's
        /// email onto the client.
        /// </summary>
        public DataTable obtenerDireccionesCorreoPrincipales(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return ClientesDao.obtenerDireccionesCorreoPrincipales(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


        /// <summary>
        /// Retorna los e-mails principales asociados a icodcli en diremailcli,
        /// o el e-mail del cliente si no hay ninguno
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public List<string> obtenerListaDireccionesCorreoPrincipales(string instancia, int numEmpresa, int icodcli)
        {
            // Passing -1 as maxDirecciones means no limit on the number of addresses returned.
            return obtenerListaDireccionesCorreoPrincipales(instancia, numEmpresa, icodcli, -1);
        }

        /// <summary>
        /// Collects the trimmed, non-empty principal emails, stopping once maxDirecciones have been
        /// gathered. It falls back to the client's own email only when nothing was collected. For
        /// example, with maxDirecciones 2 and rows " a ", "", "b", "c": "a" is added, "" is
        /// skipped, and "b" is added. The count then reaches 2, so [a, b] is returned without
        /// looking at "c".
        /// </summary>
        public List<string> obtenerListaDireccionesCorreoPrincipales(string instancia, int numEmpresa, int icodcli, int maxDirecciones)
        {
            try
            {
                List<string> listadirecciones = new List<string>();
                var direccioncorreo = obtenerDireccionesCorreoPrincipales(instancia, numEmpresa, icodcli);
                // The list is still empty here, so continuar starts true for -1 or any positive
                // limit. With 0, or with a negative limit other than -1, it starts false. The
                // method then adds nothing, returns at the first non-empty email, and skips the
                // fallback, so the list is always empty.
                bool continuar = maxDirecciones == -1 || listadirecciones.Count < maxDirecciones;

                if (direccioncorreo.Rows.Count > 0)
                {
                    foreach (DataRow item in direccioncorreo.Rows)
                    {
                        // The value is read through FactoriaConexionSqlServer.getNullableString
                        // and then trimmed both for the emptiness test and for storage.
                        // Whitespace-only emails therefore count as empty.
                        string dirmail = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(item["email"]);
                        if (!string.IsNullOrEmpty(dirmail.Trim()))
                        {
                            if (continuar)
                            {
                                listadirecciones.Add(dirmail.Trim());
                                continuar = (maxDirecciones == -1 || listadirecciones.Count < maxDirecciones);
                            }
                            // Returns as soon as the limit is reached, so the remaining rows are
                            // never examined.
                            if (!continuar)
                                return listadirecciones;
                        }
                    }
                }
                // The non-short-circuit & evaluates both operands, which gives the same result as
                // &&. The client's own email is used only when no principal address qualified and
                // the limit still allows one entry.
                if (listadirecciones.Count == 0 & continuar)
                {
                    Entidades.clientes cliente = buscarCliente(instancia, numEmpresa, icodcli);
                    // The client's email is added only when it is non-empty after trimming.
                    // Otherwise the list returned is empty.
                    if (cliente != null && !string.IsNullOrEmpty(cliente.email.Trim()))
                        listadirecciones.Add(cliente.email.Trim());
                }

                return listadirecciones;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


        /// <summary>
        /// Marks one address line as principal and discards the principal table that
        /// cambiarEstadoPrincipalCorreo returns.
        /// </summary>
        public void hacerDireccionCorreoPrincipal(string instancia, int numEmpresa, int icodcli, int linea)
        {
            cambiarEstadoPrincipalCorreo(instancia, numEmpresa, icodcli, linea, true);
        }

        /// <summary>
        /// Sets or clears the principal flag on one line, then re-reads the client's principal
        /// addresses. If any remain, the first row's address is loaded, and its email is written to
        /// the client when it differs. The method returns that principal table, or null when no
        /// principal address remains. In the null case the client's email is left as it was.
        /// </summary>
        public DataTable cambiarEstadoPrincipalCorreo(string instancia, int numEmpresa, int icodcli, int linea, bool principal)
        {
            try
            {
                // The client is loaded before the change so that its stored email can be compared
                // with the principal email afterwards.
                Entidades.clientes cliente = buscarCliente(instancia, numEmpresa, icodcli);

                if (principal)
                    ClientesDao.hacerDireccionCorreoPrincipal(instancia, numEmpresa, icodcli, linea);
                else
                    ClientesDao.eliminarDireccionCorreoPrincipal(instancia, numEmpresa, icodcli, linea);

                var direccionCliente = ClientesDao.obtenerDireccionesCorreoPrincipales(instancia, numEmpresa, icodcli);
                if (direccionCliente.Rows.Count > 0)
                {
                    int icodclitemp, lineatemp;
                    // Only the first row returned by the DAO decides which email is copied to the
                    // client.
                    DataRow fila = direccionCliente.Rows[0];

                    // Both icodcli and linea must parse as integers. A DBNull gives "" through
                    // ?.ToString() and fails the parse. In that case the client is not touched,
                    // but the table is still returned.
                    if (int.TryParse(fila["icodcli"]?.ToString(), out icodclitemp) && int.TryParse(fila["linea"]?.ToString(), out lineatemp))
                    {
                        Entidades.diremailcli direccionMasReciente = buscarDireccionCorreo(instancia, numEmpresa, icodclitemp, lineatemp);
                        if (direccionMasReciente != null)
                        {
                            // Saving only on a difference avoids an actualizarCliente call when
                            // the client already holds this email.
                            if (direccionMasReciente.email != cliente.email)
                            {
                                cliente.email = direccionMasReciente.email;
                                actualizarCliente(instancia, numEmpresa, cliente);
                            }
                        }
                    }
                    return direccionCliente;
                }

                // Callers receive null rather than an empty table when no principal address is
                // left.
                return null;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Elimina la última dirección de correo electrónico introducida para un cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="icodcli"></param>
        public void EliminarUltimoCorreoCaptado(string instancia, int numEmpresa, int icodcli)
        {
            // En el caso que no sea CRM no se debe eliminar el registro de diremailcli
            if (!Configuracion.ObtenerConfiguracion.WelleToCRM)
                return;
            // Returns immediately, before touching the database, when WelleToCRM is off. There is
            // no try/catch here, so DAO exceptions reach the caller unlogged. A null row means
            // there is no address to remove.
            DataRow datosultimaaltaemail = ClientesDao.ObtenerUltimaDireccionCorreo(instancia, numEmpresa, icodcli);
            if (datosultimaaltaemail == null)
                return;
            // The tipobd text is parsed into the enum, and Enum.TryParse accepts either a member
            // name or a numeric string. The parsed value is used only in the log line.
            string tipobdCli = datosultimaaltaemail["tipobd"]?.ToString();
            tipoCliente tipoCliente = tipoCliente.Cliente;

            string estadoCli = datosultimaaltaemail["estadoCli"]?.ToString();
            Enum.TryParse(tipobdCli, out tipoCliente);
            int linea = -1;
            // The row is logged and deleted only when its linea parses as an integer. Otherwise
            // nothing happens.
            if (int.TryParse(datosultimaaltaemail["linea"]?.ToString(), out linea))
            {
                // The log line holds seven fields in order: "dd/MM HH:mm" time, client code, line,
                // email, type, name and modification date. The type shows the state in parentheses
                // when one is present, for example "Cliente" or "Cliente (B)". A null fechamodif
                // gives an empty final field because Field<DateTime?> maps DBNull to null.
                string mensaje = " {0}; {1}; {2}; {3}; {4}; {5}; {6};";
                mensaje = string.Format(mensaje, new string[]
                {
                    System.DateTime.Now.ToString("dd/MM HH:mm"),
                    icodcli.ToString(),
                    linea.ToString(),
                    datosultimaaltaemail["email"]?.ToString(),
                    string.Concat(tipoCliente, string.IsNullOrEmpty(estadoCli) ? string.Empty : $" ({estadoCli})" ),
                    datosultimaaltaemail["snombrecli"]?.ToString(),
                    datosultimaaltaemail.Field<DateTime?>("fechamodif")?.ToShortDateString() ?? "",
                });

                // The log entry is written before the delete, so it is recorded even if
                // borrarDireccionCorreo then throws.
                Logs.LogManager.RecordMessage(mensaje, Logs.LogManager.MessageType.CRM_DELETE_DIREMAILCLI);
                ClientesDao.borrarDireccionCorreo(instancia, numEmpresa, icodcli, linea);
            }
        }

        /// <summary>
        /// Cambia la relaciones entre el tipo de Cliente A a un nuevo tipo de Cliente B. 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcliOrigen"></param>
        /// <param name="tipoOrigen"></param>
        /// <param name="nuevoTipo"></param>
        private void MoverRelacionesTipoAaAtipoB(string instancia, int numEmpresa, int icodcliOrigen, tipoCliente tipoOrigen, tipoCliente nuevoTipo)
        {
            var datostraspasorelaciones = RelacionesAMover.FirstOrDefault(x => x.Item1 == tipoOrigen && (x.Item2 == nuevoTipo || x.Item2 == tipoCliente.Todos));
            if (datostraspasorelaciones == null)
                return;
            tipoCliente[] clientesAReasginar = datostraspasorelaciones.Item3;
            if (tipoOrigen != tipoCliente.Trabajador)
            {
                if (clientesAReasginar.Contains(tipoCliente.Todos))
                {
                    var lstTiposDisp = Enum.GetValues(typeof(tipoCliente));
                    clientesAReasginar = lstTiposDisp.Cast<tipoCliente>().Where(x => x != tipoCliente.Todos).ToArray();
                }
            }

            // Traspaso de relaciones
            List<Tuple<ServicioClientes.tipoCliente, int, int, int>> relaciones = new List<Tuple<tipoCliente, int, int, int>>();
            // All relations are collected before any is added or removed. This way each
            // obtenerClientesRelacionadosPorTipo query sees the relations as they stood before the
            // move.
            foreach (tipoCliente tipoClienteAReasginar in clientesAReasginar)
            {
                DataTable relacionesEncontradas = obtenerClientesRelacionadosPorTipo(instancia, numEmpresa, icodcliOrigen, tipoOrigen, tipoClienteAReasginar);
                if (relacionesEncontradas == null || relacionesEncontradas.Rows.Count == 0)
                {
                    continue;
                }
                foreach (DataRow fila in relacionesEncontradas.Rows)
                {
                    // The linea and id columns are optional in the result tables. When a column is
                    // absent, -1 is stored, and that value goes on to
                    // eliminarRelacionClientePorTipo.
                    int linea = relacionesEncontradas.Columns.Contains("linea") ? fila.Field<int>("linea") : -1;
                    int id = relacionesEncontradas.Columns.Contains("id") ? fila.Field<int>("id") : -1;
                    int icodcliEnRelacion = fila.Field<int>("icodcli");
                    relaciones.Add(new Tuple<ServicioClientes.tipoCliente, int, int, int>(tipoClienteAReasginar, linea, id, icodcliEnRelacion));
                }
            }
            foreach (var datosRelaciones in relaciones)
            {
                ServicioClientes.tipoCliente tipoClienteAReasginar = datosRelaciones.Item1;
                int linea = datosRelaciones.Item2;
                int id = datosRelaciones.Item3;
                int icodcliEnRelacion = datosRelaciones.Item4;
                if (tipoClienteAReasginar == tipoCliente.Todos)
                    añadirClientesRelacionadosPorTipo(instancia, numEmpresa, icodcliOrigen, nuevoTipo, icodcliEnRelacion, obtenerTipoCliente(instancia, numEmpresa, icodcliEnRelacion));
                else
                    añadirClientesRelacionadosPorTipo(instancia, numEmpresa, icodcliOrigen, nuevoTipo, icodcliEnRelacion, tipoClienteAReasginar);
                // The new relation under nuevoTipo is added before the old one under tipoOrigen is
                // removed. The linea and id collected above identify the row to remove.
                eliminarRelacionClientePorTipo(instancia, numEmpresa, icodcliOrigen, tipoOrigen, icodcliEnRelacion, tipoClienteAReasginar, linea, id);
            }
        }

        /// <summary>
        /// Confirma si el cliente tiene expedientes relacionados
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public bool TieneExpedientesRelacionados(string instancia, int numEmpresa, int icodcli, tipoCliente tipocliente)
        {
            // Passes straight to the DAO, with no logging or exception handling.
            return ClientesDao.TieneExpedientesRelacionados(instancia, numEmpresa, icodcli, tipocliente);
        }

        /// <summary>
        /// Indica si deberán copiarse los expedientes.
        /// </summary>
        /// <param name="tipoclienteorigen"></param>
        /// <param name="tipoclientedestino"></param>
        /// <returns></returns>
        public bool TraspasarExpedientesRelacionados( tipoCliente tipoclienteorigen, tipoCliente tipoclientedestino)
        {
            // Returns true only for Potencial to Alumno. This is narrower than
            // CopiarExpedientesRelacionados, which also copies when the target is Paciente.
            return (tipoclienteorigen == tipoCliente.Potencial && tipoclientedestino == tipoCliente.Alumno);
        }

        /// <summary>
        /// traspasa el cliente a otro tipo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="cliente"></param>
        /// <param name="ejercicio"></param>
        /// <param name="nuevoTipo"></param>
        public void traspasarCliTipoAaTipoB(string instancia, int numEmpresa, Modelo.Entidades.clientes cliente, int ejercicio, tipoCliente nuevoTipo)
        {
            // Changes the client's type on the same record: the same icodcli, with a new tipobd
            // and usually a new code. Nothing happens when the client already has the target type.
            // The company configuration read here decides the code format and whether the number
            // is kept.
            Entidades.config configEmpresa = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
            tipoCliente tipoCliente = obtenerTipoCliente(cliente);
            if (tipoCliente == nuevoTipo)
                return;
            int tipoClienteAntiguo = cliente.tipobd;
            int nuevoTipoInt = (int)nuevoTipo;
            // The flag is true only when the target is Cliente, the old tipobd equals 2, and
            // bmantenernumtraspaso is set. In that case the code and number are left unchanged and
            // the counter is not advanced.
            bool eliminarNumCliEnTraspasoPotencialAlumno = nuevoTipoInt == (int)tipoCliente.Cliente && tipoClienteAntiguo == 2
                && configEmpresa.bmantenernumtraspaso; // true: en este traspaso no se debe cambiar el numero segun config.
            // tipobd is changed in memory before the code is calculated. The local tipoCliente
            // still holds the previous type for the later steps.
            cliente.tipobd = (int)nuevoTipo;
            if (!eliminarNumCliEnTraspasoPotencialAlumno)
            {
                // A new code is taken from calcularMaxCodigo for the target type. With clie_subcli
                // "1", a Cliente target and bvercamponumerico off, a maxInt of 125 becomes
                // "125/0". In every other case it becomes "125". numero is also set to 125 only
                // when bvercamponumerico is on.
                int maxInt = calcularMaxCodigo(instancia, configEmpresa, numEmpresa, nuevoTipo);
                if (Modelo.Configuracion.EtiquetasIni.clie_subcli == "1" && nuevoTipo == tipoCliente.Cliente && !configEmpresa.bvercamponumerico)
                    cliente.codigo = $"{maxInt}/0";
                else
                    cliente.codigo = $"{maxInt}";
                if (configEmpresa.bvercamponumerico)
                    cliente.numero = maxInt;
            }
            // asignarDatosNuevoCliente runs before actualizarCliente, so whatever it sets on the
            // entity is saved in the same update.
            asignarDatosNuevoCliente(instancia, numEmpresa, cliente, ejercicio);
            actualizarCliente(instancia, numEmpresa, cliente);
            // si eliminarNumCli es true: no se debe cambiar el numero segun config.
            if (!eliminarNumCliEnTraspasoPotencialAlumno)
            {
                // The counter is advanced only after the client has been saved, and only when a
                // new number was actually taken.
                actualizarContadorCliente(instancia, configEmpresa, numEmpresa, cliente);
            }
            // The previous type, not the new tipobd, is passed as the origin, so relations are
            // looked up under the type the client had.
            MoverRelacionesTipoAaAtipoB(instancia, numEmpresa, cliente.icodcli, tipoCliente, nuevoTipo);

            // The same icodcli is passed as both origin and destination, because the record was
            // changed in place rather than copied.
            CopiarExpedientesRelacionados(instancia, numEmpresa, cliente.icodcli, cliente.icodcli, tipoCliente, nuevoTipo);
            
            // si el cliente era de tipo Cliente con subclientes y sin "ver campo numérico", se eliminan sus subclientes
            if (Modelo.Configuracion.EtiquetasIni.clie_subcli == "1" && tipoCliente == tipoCliente.Cliente && !configEmpresa.bvercamponumerico)
                eliminarSubClientes(instancia, numEmpresa, cliente.icodcli);
        }

        
        /// <summary>
        /// Copia los expedientes del cliente de origen al nuevo cliente cuando se pasa de Potencial a Alumno o Paciente.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcliOrigen"></param>
        /// <param name="icodcliNuevo"></param>
        /// <param name="tipoOrigen"></param>
        /// <param name="nuevoTipo"></param>
        private void CopiarExpedientesRelacionados(string instancia, int numEmpresa, int icodcliOrigen, int icodcliNuevo, tipoCliente tipoOrigen, tipoCliente nuevoTipo)
        {
            // Expedientes are copied only from Potencial to Alumno or Paciente. Every other pair
            // is a no-op.
            if (tipoOrigen == tipoCliente.Potencial
                && (nuevoTipo == tipoCliente.Alumno || nuevoTipo == tipoCliente.Paciente))
            {
                Factorias.FactoriaDAOs.ExpedientesDAO.traspasarExpedientes(instancia, numEmpresa, icodcliOrigen, icodcliNuevo, nuevoTipo);
            }
        }

        /// <summary>
        /// copia un cliente a otro tipo y guarda los cambios en base de datos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="cliente"></param>
        /// <param name="nuevoTipo"></param>
        public int copiarCliTipoAaTipoB(string instancia, int numEmpresa, Modelo.Entidades.clientes cliente, tipoCliente nuevoTipo)
        {
            // The old id and type are captured before cliente is reused as the template for the
            // new record. The address rows are read now, while icodcli still points at the
            // original client.
            int idClienteAntiguo = cliente.icodcli;
            int tipoClienteAntiguo = cliente.tipobd;
            Entidades.config configEmpresa = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
            DataTable direcciones = obtenerDireccionesCorreo(instancia, numEmpresa, cliente.icodcli);

            cliente.tipobd = (int)nuevoTipo;
            cliente.icodcli = -1; // forzar a crear un nuevo cliente

            // The code format rule is the same as in traspasarCliTipoAaTipoB, but here it is
            // applied to the copy.
            int maxInt = calcularMaxCodigo(instancia, configEmpresa, numEmpresa, nuevoTipo);
            if (Modelo.Configuracion.EtiquetasIni.clie_subcli == "1" && nuevoTipo == tipoCliente.Cliente && !configEmpresa.bvercamponumerico)
                cliente.codigo = $"{maxInt}/0";
            else
                cliente.codigo = $"{maxInt}";


            if (configEmpresa.bvercamponumerico)
                cliente.numero = maxInt;
            

            // crearCliente inserts the record and its extension row, and the result is reloaded so
            // that the stored values of the new client can be used.
            int icodcliCreado = crearCliente(instancia, numEmpresa, cliente);
            Entidades.clientes nuevoCliente = buscarCliente(instancia, numEmpresa, icodcliCreado);
            Entidades.diremailcli direccion = new Entidades.diremailcli();
            for (int i = 0; i < direcciones.Rows.Count; i++)
            {
                // The (int) unboxing cast requires linea to hold a boxed int. A DBNull or another
                // numeric type makes it throw, and this method has no catch.
                int linea = (int)direcciones.Rows[i]["linea"];
                // Each address is re-read in full by the old client and line, then repointed to
                // the new client and inserted as a new row. The original rows stay on the old
                // client.
                direccion = buscarDireccionCorreo(instancia, numEmpresa, idClienteAntiguo, linea);
                direccion.icodcli = nuevoCliente.icodcli;
                crearDireccionCorreo(instancia, numEmpresa, direccion);
            }
            // Extension data is copied from the old id to the new one, together with the number
            // the new client was stored with.
            ClientesDao.copiarClientesExt(instancia, numEmpresa, idClienteAntiguo, icodcliCreado, nuevoCliente.numero);

            // The stored old tipobd is cast back to the enum, so the Potencial to Alumno or
            // Paciente rule applies to the type before the copy. The new icodcli is returned, and
            // the original client record stays in the database.
            CopiarExpedientesRelacionados(instancia, numEmpresa, idClienteAntiguo, icodcliCreado, (tipoCliente)tipoClienteAntiguo, nuevoTipo);

            return icodcliCreado;
        }

        /// <summary>
        /// Fills in the payment method, inserts the client, and then creates its extension row from
        /// the same entity, in that order. Any failure is logged and replaced by a new Exception
        /// with a fixed message. The original exception is not attached as the inner exception.
        /// </summary>
        public int crearCliente(string instancia, int numEmpresa, Modelo.Entidades.clientes cliente)
        {
            try
            {
                AsignarFormaCobro(instancia, numEmpresa, cliente);
                int icodcli = ClientesDao.Create(instancia, numEmpresa, cliente);
                ClientesDao.crearClientesext(instancia, numEmpresa, cliente);
                return icodcli;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un cliente");
            }
        }

        /// <summary>
        /// Sets the type and the next code (with the same "/0" rule as above) before inserting. The
        /// counter is advanced only after the insert succeeds.
        /// </summary>
        public int crearCliente(string instancia, int numEmpresa, Modelo.Entidades.clientes cliente, tipoCliente tipo)
        {
            Entidades.config configEmpresa = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
            cliente.tipobd = (int)tipo;
            int maxInt = calcularMaxCodigo(instancia, configEmpresa, numEmpresa, tipo);
            if (Modelo.Configuracion.EtiquetasIni.clie_subcli == "1" && tipo == tipoCliente.Cliente && !configEmpresa.bvercamponumerico)
                cliente.codigo = $"{maxInt}/0";
            else
                cliente.codigo = $"{maxInt}";
            if (configEmpresa.bvercamponumerico)
                cliente.numero = maxInt;

            int icodcli = crearCliente(instancia, numEmpresa, cliente);
            actualizarContadorCliente(instancia, configEmpresa, numEmpresa, cliente);
            return icodcli;
        }


        // obligaciones de cliente

        public int crearObligacionCliente(string instancia, int numEmpresa, Entidades.clientesobligdetalles oblig)
        {
            // Inserts one client obligation detail and returns the integer the DAO gives back.
            // Errors are logged and rethrown unchanged.
            try
            {
                return ObligacionesDao.crearObligacionCliente(instancia, numEmpresa, oblig);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public int crearObligacionesCliente(string instancia, int numEmpresa, int icodcli, int idoblig, List<int> loblig)
        {
            try
            {
                // Passes the client, the obligation id and the list of integers to the DAO in a
                // single call, and returns its integer result.
                return ObligacionesDao.crearObligacionesCliente(instancia, numEmpresa, icodcli, idoblig, loblig);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Borra una obligacion cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        public void borrarObligacionCliente(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Deletes by id. InstanceNotFoundException is logged without the prefix, other
                // exceptions with it, and both are rethrown unchanged.
                ObligacionesDao.borrarObligacionCliente(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// actualiza una obligacion
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="oblig"></param>
        public void actualizarObligacion(string instancia, int numEmpresa, Entidades.clientesobligdetalles oblig)
        {
            try
            {
                // This overload takes a client obligation detail. The other actualizarObligacion,
                // taking obligaciones, updates the obligation itself, so the parameter type
                // selects which DAO method runs.
                ObligacionesDao.actualizarObligacionCliente(instancia, numEmpresa, oblig);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Obtiene una fila con la informacion de todas las obligaciones de un cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public DataTable obtenerObligacionesCliente(string instancia, int numEmpresa, int icodcli)
        {
            return obtenerObligacionesCliente(instancia, numEmpresa, icodcli, false);
        }

        /// <summary>
        /// Obtiene una fila con la informacion de todas las obligaciones de un cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public DataTable obtenerObligacionesCliente(string instancia, int numEmpresa, int icodcli, bool todosLosAnhos)
        {
            try
            {
                return ObligacionesDao.obtenerObligacionesCliente(instancia, numEmpresa, icodcli, todosLosAnhos);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Devuelve una entidad con la obligacion correspondiente
        /// a la id pasada
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Entidades.clientesobligdetalles obtenerObligacionCliente(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Returns the DAO's entity for the id. Any exception is logged and rethrown
                // unchanged.
                return ObligacionesDao.obtenerObligacionCliente(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


        // Obligacion

        public int crearObligacion(string instancia, int numEmpresa, Entidades.obligaciones obligacion)
        {
            try
            {
                // On failure the original exception is logged, and the caller receives only a new
                // Exception with a fixed message.
                return ObligacionesDao.crearObligacion(instancia, numEmpresa, obligacion);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Error al crear una obligación");
            }
        }

        public Entidades.obligaciones buscarObligacion(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                // A missing obligation becomes "Obligación no encontrada" and any other error
                // becomes "Error buscando una obligación". Both are new exceptions, so callers can
                // no longer catch InstanceNotFoundException here.
                return ObligacionesDao.buscarObligacion(instancia, numEmpresa, codigo);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Obligación no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Error buscando una obligación");
            }
        }

        public void borrarObligacion(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                // The obligation is deleted first and its details second, in two separate DAO
                // calls. If the second call fails, the exception is logged and rethrown, and the
                // first delete is not undone by this method.
                ObligacionesDao.borrarObligacion(instancia, numEmpresa, codigo);

                //Borramos tambien los detalles
                ObligacionesDao.borrarTodasObligacionDetalles(instancia, numEmpresa, codigo);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void actualizarObligacion(string instancia, int numEmpresa, Entidades.obligaciones obligacion)
        {
            try
            {
                // Updates the obligation entity itself. As in buscarObligacion, exceptions are
                // replaced by new ones with fixed messages.
                ObligacionesDao.actualizarObligacion(instancia, numEmpresa, obligacion);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Obligación no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Error actualizando una obligación");
            }
        }

        public DataTable obtenerObligaciones(string instancia, int numEmpresa, int indice)
        {
            try
            {
                // The indice argument is passed through to the DAO unchanged.
                return ObligacionesDao.obtenerObligaciones(instancia, numEmpresa, indice);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }



        // Detalle de una obligación

        public int crearObligacionDetalles(string instancia, int numEmpresa, Entidades.obligacionesdetalles obligacion)
        {
            try
            {
                // A failure is logged, and the caller gets a new Exception with a fixed message
                // instead of the original one.
                return ObligacionesDao.crearObligacionDetalles(instancia, numEmpresa, obligacion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Error al crear un detalle de obligación");
            }
        }

        public void actualizarObligacionDetalles(string instancia, int numEmpresa, Entidades.obligacionesdetalles obligacion)
        {
            try
            {
                // A missing detail is reported with the same "Obligación no encontrada" message
                // used for obligations.
                ObligacionesDao.actualizarObligacionDetalles(instancia, numEmpresa, obligacion);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Obligación no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Error actualizando una obligación");
            }
        }

        public void eliminarObligacionDetalles(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Deletes one detail row by id. Exceptions are mapped to new ones with fixed
                // messages.
                ObligacionesDao.eliminarObligacionDetalles(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Obligación no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Error eliminando una obligación");
            }
        }

        public Entidades.obligacionesdetalles buscarObligacionDetalles(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                // Looks up one detail by code. A missing detail and any other error give different
                // fixed messages.
                return ObligacionesDao.buscarObligacionDetalles(instancia, numEmpresa, codigo);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Obligación no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Error buscando una obligación");
            }
        }

        public void eliminarTodasObligacionDetalles(string instancia, int numEmpresa, int codigo)
        {
            try
            {
                // This is the same DAO call that borrarObligacion makes after deleting the
                // obligation, here without deleting the obligation itself.
                ObligacionesDao.borrarTodasObligacionDetalles(instancia, numEmpresa, codigo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new System.Exception("Error eliminando las obligaciones");
            }
        }

        public DataTable obtenerObligacionesDetalles(string instancia, int numEmpresa, int codobligacion)
        {
            try
            {
                // Returns the DAO's table of details for one obligation code. Errors are logged
                // and rethrown unchanged.
                return ObligacionesDao.obtenerObligacionesDetalles(instancia, numEmpresa, codobligacion);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public List<Entidades.clientesobligdetalles> obtenerObligacionesDetallesPorFecha(string instancia, int numEmpresa, DateTime fecha)
        {
            try
            {
                // Returns the client obligation details that the DAO selects for the given date.
                return ObligacionesDao.obtenerObligacionesDetallesPorFecha(instancia, numEmpresa, fecha);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Repite todas las obligaciones de clientes de un identificador.
        /// </summary>
        /// <param name="identificador">Identificador de las obligaciones que se quieren repetir.</param>
        public void repetirObligacionesCliente(string instancia, int numEmpresa, int identificador, DateTime? AnoOrigen = null, DateTime? AnoDestino = null)
        {
            try
            {
                
                // Both optional dates default to null and are passed to the DAO as they are. The
                // DAO decides what a null origin or destination year means.
                ObligacionesDao.repetirObligacionesCliente(instancia, numEmpresa, identificador, AnoOrigen, AnoDestino);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
    }
}
