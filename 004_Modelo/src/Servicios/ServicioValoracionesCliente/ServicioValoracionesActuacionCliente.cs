/*
 * Reads, writes and looks up customer ratings of client and case-file actuaciones through one SQL
 * Server DAO, and sends the email that asks a customer to rate an actuacion. Each data method
 * passes its arguments straight to the DAO; on failure it logs the exception and throws a new one
 * with a Spanish message. enviarMailValoracionActuacion runs in a fixed order: it checks the
 * actuacion's flag and template, returns the stored mail id if a request was already sent, and
 * syncs the company data to a remote web service once. It then builds the mail from the template,
 * stores it through the mail service, and writes a rating row that points to the new mail id. The
 * class holds no state of its own; each dependency is fetched from the factories when it is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Entidades;
using Modelo.Factorias;
using System.Web;
using Newtonsoft.Json;
using Modelo.Requests;
using System.Threading.Tasks;
using Modelo.Correo;
using static Modelo.Correo.AuxiliarCorreo;
using System.IO;
using Modelo.Configuracion;
using Modelo.Conversores;
using System.Drawing;

namespace Modelo.Servicios.ServicioValoracionesCliente
{
    /// <summary>
    /// Failures reach callers only as a plain Exception with a fixed message, so the inner
    /// exception and its stack are available only in the log written first.
    /// </summary>
    public class ServicioValoracionesActuacionCliente
    {
        /// <summary>
        /// Prefix of the configuration section that holds the company's place id;
        /// sincronizarTablaDirector appends the company number, so company 3 reads section
        /// "ValoraGoogleEmpresa3".
        /// </summary>
        public const string SeccionValGoogle = "ValoraGoogleEmpresa"; 
        #region Uso principal

        /// <summary>
        /// These properties are read from the factory on every access, so each use gets whatever
        /// instance the factory hands out at that moment.
        /// </summary>
        private Servicios.ServicioCorreo.ServicioCorreo _servicioCorreo
        {
            get { return Factorias.Servicios.ServicioCorreo; }
        }

        private Servicios.ServicioClientes.ServicioClientes _servicioClientes
        {
            get { return Factorias.Servicios.ServicioClientes; }
        }

        private Servicios.ServicioExpedientes.ServicioExpedientes _servicioExpedientes
        {
            get { return Factorias.Servicios.ServicioExpedientes; }
        }

        /// <summary>
        /// Each source is already limited to maxRegistros, so the merge can hold up to twice that
        /// many rows before the final cut; with max 10, 10 client rows and 7 file rows give 17
        /// rows, sorted newest first, of which 10 are kept.
        /// </summary>
        public DataTable obtenerValoraciones(string instancia, int numEmpresa, int? maxRegistros = null)
        {
            try
            {
                DataTable resultado = obtenerValoracionesCliente(instancia, numEmpresa, maxRegistros);
                // DataTable.Merge adds the file-side rows to the client-side table, matching
                // columns by name and adding any column the first table lacks.
                resultado.Merge(obtenerValoracionesExpediente(instancia, numEmpresa, maxRegistros));
                // The sort only applies to DefaultView, so the cut below reads the rows from the
                // sorted view to keep the date order.
                resultado.DefaultView.Sort = "fecha DESC";

                // The Rows.Count check is needed because CopyToDataTable throws on an empty
                // sequence. Without a limit the table comes back in merge order, and only its
                // DefaultView is sorted by date.
                if (maxRegistros != null && resultado.Rows.Count > 0)
                    return resultado.DefaultView.ToTable().AsEnumerable().Take(maxRegistros.Value).CopyToDataTable();
                else
                    return resultado;
            }
            catch (Exception exception)
            {
                // The full exception text goes to the log before it is replaced, because the
                // rethrown exception carries only the short message.
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al obtener Valoraciones");
            }
        }

        /// <summary>
        /// Client-side ratings only; maxRegistros is passed to the DAO unchanged, and
        /// obtenerValoraciones relies on that to bound each half.
        /// </summary>
        public DataTable obtenerValoracionesCliente(string instancia, int numEmpresa, int? maxRegistros = null)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.obtenerValoracionesCliente(instancia, numEmpresa, maxRegistros);
            }

            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al obtener ValoracionesCliente");
            }
        }

        /// <summary>
        /// Case-file ratings only; it is the second half that obtenerValoraciones merges into the
        /// client-side table.
        /// </summary>
        public DataTable obtenerValoracionesExpediente(string instancia, int numEmpresa, int? maxRegistros = null)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.obtenerValoracionesExpediente(instancia, numEmpresa, maxRegistros);
            }

            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al obtener ValoracionesExpediente");
            }
        }

        /// <summary>
        /// Returns the DAO's integer unchanged; crearValoracionActuacionClienteCorreoEnviado calls
        /// this to record that a request mail exists for an actuacion.
        /// </summary>
        public int crearValoracionActuacionCliente(string instancia, int numEmpresa, ValoracionActuacionCliente valoracionActuacionCliente)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.crearValoracionActuacionCliente(instancia, numEmpresa, valoracionActuacionCliente);
            }

            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al crear ValoracionActuacionCliente");
            }
        }

        public int actualizarValoracionActuacionCliente(string instancia, int numEmpresa, ValoracionActuacionCliente valoracionActuacionCliente)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.actualizarValoracionActuacionCliente(instancia, numEmpresa, valoracionActuacionCliente);
            }

            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al actualizar ValoracionActuacionCliente");
            }
        }

        /// <summary>
        /// Takes only the rating id and returns the DAO's integer result.
        /// </summary>
        public int marcarEliminadaValoracionActuacionCliente(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.marcarEliminadaValoracionActuacionCliente(instancia, numEmpresa, id);
            }

            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al marcar como eliminada la ValoracionActuacionCliente");
            }
        }

        /// <summary>
        /// Lookup by the rating's own id; the two overloads below look up by actuacion instead.
        /// </summary>
        public ValoracionActuacionCliente buscarValoracionActuacionCliente(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.buscarValoracionActuacionCliente(instancia, numEmpresa, id);
            }

            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al buscar ValoracionActuacionCliente");
            }
        }

        /// <summary>
        /// Lookup by actuacion object; idEmailValoracionEnviado uses this overload to find out
        /// whether a request mail was already recorded.
        /// </summary>
        public ValoracionActuacionCliente buscarValoracionActuacionCliente(string instancia, int numEmpresa, IActuacion actuacion)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.buscarValoracionActuacionCliente(instancia, numEmpresa, actuacion);
            }

            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al buscar ValoracionActuacionCliente");
            }
        }

        /// <summary>
        /// Lookup by actuacion id plus a type code; the type code is needed because a client
        /// actuacion and a file actuacion can share an id.
        /// </summary>
        public ValoracionActuacionCliente buscarValoracionActuacionCliente(string instancia, int numEmpresa, int idActuacion, Int16 tipoActuacion)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.buscarValoracionActuacionCliente(instancia, numEmpresa, idActuacion, tipoActuacion);
            }

            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al buscar ValoracionActuacionCliente");
            }
        }

        /// <summary>
        /// Returns null when the DAO yields no value; the error message names the instancia and
        /// company so the log shows which database failed.
        /// </summary>
        public Nullable<int> obtenerMaximoIdExternoValorado(string instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.obtenerMaximoIdExternoValorado(instancia, numEmpresa);
            }
            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al obtener el el máximo id de valoración externa valorada para la instancia: '" + instancia + "' y la empresa: " + numEmpresa);
            }
        }

        /// <summary>
        /// Returns the same element type that marcarSincronizadas accepts, so a caller can pass
        /// this list straight back to it.
        /// </summary>
        public List<ValoracionActuacionCliente> obtenerValoracionesPendienteSincronizar(string instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.obtenerValoracionesPendienteSincronizar(instancia, numEmpresa);
            }
            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al obtener las valoraciones pendientes de sincronizar para la instancia: '" + instancia + "' y la empresa: " + numEmpresa);
            }
        }

        /// <summary>
        /// Returns the DAO's integer result for the given list.
        /// </summary>
        public int marcarSincronizadas(string instancia, int numEmpresa, List<Entidades.ValoracionActuacionCliente> valoraciones)
        {
            try
            {
                return FactoriaDAOs.ValoracionActuacionClienteDaoSqlserver.marcarSincronizadas(instancia, numEmpresa, valoraciones);
            }
            catch (Exception exception)
            {
                Logs.LogManager.RecordError(exception.ToString());
                throw new Exception("Error al marcar las valoraciones como sincronizadas");
            }
        }

        /// <summary>
        /// Item1 of the result is 0 when no request is wanted, -1 when the request failed (Item2
        /// gives the reason), or otherwise the id of the stored or newly created mail. A non-blank
        /// destinatarios replaces the customer's own addresses.
        /// </summary>
        public async Task<Tuple<int, ErrorMailValoracion>> enviarMailValoracionActuacion(string instancia, int numEmpresa, Operador operador, IActuacion actuacion, string destinatarios = null)
        {
            ErrorMailValoracion error = ErrorMailValoracion.NoError;
            // A null or 0 flag means the actuacion does not ask for a rating, so the method
            // returns 0 with NoError and touches nothing.
            if (actuacion.emailCliRealizarActuacion == null || actuacion.emailCliRealizarActuacion == 0)
            {
                return new Tuple<int, ErrorMailValoracion>(0, error);
            }
            else
            {
                // The template is checked before any lookup or remote call, so a missing template
                // fails fast without syncing the company.
                if (actuacion.emailCliRealizarActuacionPlantillaID == null)
                {
                    error = ErrorMailValoracion.PlantillaCorreoNoEstablecida;
                    return new Tuple<int, ErrorMailValoracion>(-1, error);
                }
                // If a rating row already holds a mail id, that id is returned and no second mail
                // is sent. A row whose mail is null counts as not sent, so the method goes on.
                int? idEmailValoracionYaEnviado = idEmailValoracionEnviado(instancia, numEmpresa, actuacion);
                if (idEmailValoracionYaEnviado != null) 
                    return new Tuple<int, ErrorMailValoracion>(idEmailValoracionYaEnviado.Value, error);
                
                // Company data must reach the remote service before any request mail is built; any
                // sync error stops the send with -1.
                error = sincronizarTablaDirector(instancia, numEmpresa);
                if (error != ErrorMailValoracion.NoError)
                    return new Tuple<int, ErrorMailValoracion>(-1, error);

                mail emailValoracion = crearDatosEmailValoracionActuacion(instancia, numEmpresa, operador, actuacion, out error, destinatarios);
                if (emailValoracion == null)
                    return new Tuple<int, ErrorMailValoracion>(-1, error);

                // The id assigned by crearMensaje is written back onto the mail, so the rating row
                // created next can point to it.
                emailValoracion.id = await _servicioCorreo.crearMensaje(instancia, emailValoracion, null, null);
                // The rating row is written only after the mail id exists; that row is what the
                // check above finds on a repeat call.
                crearValoracionActuacionClienteCorreoEnviado(instancia, numEmpresa, actuacion, emailValoracion.id);
                return new Tuple<int, ErrorMailValoracion>(emailValoracion.id, error);
            }
        }

        /// <summary>
        /// Pushes the company's details to the remote ratings service and sets
        /// sincronizadoValoracionesWeb to 1 on success, so later calls return at once. It returns
        /// an ErrorMailValoracion instead of throwing for the expected failures.
        /// </summary>
        public ErrorMailValoracion sincronizarTablaDirector(string instancia, int numEmpresa)
        {
            director empresa = Factorias.Servicios.ServicioComun.buscarEmpresa(instancia, numEmpresa);
            // Only a stored value of exactly 1 skips the sync; null, 0 or any other value sends
            // the data again on every call.
            if (empresa.sincronizadoValoracionesWeb != null && empresa.sincronizadoValoracionesWeb.GetValueOrDefault() == 1)
                return ErrorMailValoracion.NoError;

            // The installation record must exist and carry a positive icodcli, because that code
            // is sent as clienteMN; 0 or a negative value gives IDClienteMNNoEstablecido.
            OneToOne infoInstalacion = FactoriaDAOs.OneToOneDaoSqlServer.buscarOneToOneInstalacion(instancia);
            if (infoInstalacion == null || infoInstalacion.icodcli <= 0 )
            {
                return ErrorMailValoracion.IDClienteMNNoEstablecido;
            }else
            {
               // For company 3 the entry is read from section "ValoraGoogleEmpresa3", key
               // "N3ValGoogle"; a missing entry sends an empty PlaceIDGoogle.
               string seccionPlaceIdGoogle = SeccionValGoogle + numEmpresa;
               string claveInstalaPlaceIdGoogle = "N" + numEmpresa + "ValGoogle";

               var entrada = Factorias.Servicios.ServicioComun.buscarConfiguracion(instancia, seccionPlaceIdGoogle, claveInstalaPlaceIdGoogle);
               string placeIDGoogle = entrada != null ? Convert.ToString(entrada.valor) : "";

                // These keys form the JSON object sent as datosClienteEmpresa; the receiving
                // service reads them by these exact names.
                Dictionary<string, object> datos = new Dictionary<string, object>();
                datos.Add("clienteMN", infoInstalacion.icodcli);
                datos.Add("empresa", numEmpresa);
                datos.Add("nombre", empresa.snombreprocu);
                datos.Add("direccion", empresa.direccion);
                datos.Add("poblacion", empresa.poblacion);
                datos.Add("provincia", empresa.provincia);
                datos.Add("cp", empresa.codpostal);
                datos.Add("nif", empresa.nif);
                datos.Add("telefono", empresa.telefono);
                datos.Add("fax", empresa.fax);
                datos.Add("email", empresa.email);
                datos.Add("PlaceIDGoogle", placeIDGoogle);
                
                // The flag is "1" only when the config value equals 1; a missing entry makes the
                // null-conditional yield null, which compares unequal, so "0" is sent.
                string enviarConfirmacion = Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "ValoracionEnviarConfirmacion")?.valor == 1 ? "1" : "0";
                // The JSON is URL-encoded so its quotes, braces and ampersands do not break the
                // form-encoded body.
                string datosCliente = HttpUtility.UrlEncode(JsonConvert.SerializeObject(datos));
                // The logo's Base64 is URL-encoded like datosClienteEmpresa, so its '+', '/' and
                // '=' characters survive form decoding.
                string postData = string.Format("clienteMN={0}&empresa={1}&datosClienteEmpresa={2}&logoEmpresa={3}&enviarConfirmacion={4}", infoInstalacion.icodcli, numEmpresa, datosCliente, HttpUtility.UrlEncode(obtenerLogoEmpresa(instancia, numEmpresa)), enviarConfirmacion);

                // The helper builds the full URL of the named web method; only the method name is
                // chosen here.
                string servicio_esync = valoracionActuacionClienteAuxiliar.getRutaCompletaServicioWeb("actualizarDatosClienteMNEmpresa");
                // The body is sent form-encoded with a JSON accept type, and 30000 is passed as
                // the timeout argument.
                string respuestaString = RequestHandler.peticionHTTPPost(servicio_esync, "application/x-www-form-urlencoded", "application/json", postData, 30000);
                // Success means a reply exactly equal to "OK", compared case-sensitively; a
                // JSON-quoted "\"OK\"" or any other body gives ErrorSincronizacionTablaDirector.
                if (respuestaString == "OK") 
                {
                    // The flag is saved on the company record so the next call returns at the
                    // check above without posting again.
                    empresa.sincronizadoValoracionesWeb = 1;
                    Factorias.Servicios.ServicioComun.actualizarEmpresa(instancia, empresa);
                    return ErrorMailValoracion.NoError;
                }
                else
                {
                    return ErrorMailValoracion.ErrorSincronizacionTablaDirector;
                }
            }
        }

        public clientes obtenerClienteValoracionActuacion(string instancia, int numEmpresa, ValoracionActuacionCliente valoracion)
        {
            //El servicio de clientes, en mi humilde opinión, no debería reconocer ninguna clase del módulo de valoraciones
            //Por tanto, pasamos el parámetro de valoracion que constituye un DAO para extraer el resultado esperado
            return Factorias.Servicios.ServicioClientes.buscarClientePorValoracionActuacionCliente(instancia, numEmpresa, valoracion);
        }

        public IActuacion obtenerActuacionValoracionActuacion(string instancia, int numEmpresa, ValoracionActuacionCliente valoracion)
        {
            //El servicio de Historial, en mi humilde opinión, no debería reconocer ninguna clase del módulo de valoraciones
            //Por tanto, pasamos el parámetro de valoracion que constituye un DAO para extraer el resultado esperado
            return Factorias.Servicios.ServicioHistorial.obtenerActuacionClientePorValoracionActuacion(instancia, numEmpresa, valoracion);
        }

        /// <summary>
        /// Records that a request mail with id idEmail was sent for this actuacion; this is the row
        /// idEmailValoracionEnviado later finds.
        /// </summary>
        private void crearValoracionActuacionClienteCorreoEnviado(string instancia, int numEmpresa, IActuacion actuacion, int idEmail)
        {
            ValoracionActuacionCliente valoracion = new ValoracionActuacionCliente();
            valoracion.actuacion = actuacion.id;
            // Uses an is-check, so anything that is not a segcli is stored with the case-file
            // type.
            valoracion.tipoActuacion = (actuacion is segcli)? ValoracionActuacionCliente.TIPO_VALORACION_ACTUACION_CLIENTE : ValoracionActuacionCliente.TIPO_VALORACION_ACTUACION_EXPEDIENTE;
            valoracion.mail = idEmail;

            int result = crearValoracionActuacionCliente(instancia, numEmpresa, valoracion);
        }

        /// <summary>
        /// Devuelve null, si no está enviado
        /// </summary>
        private int? idEmailValoracionEnviado(string instancia, int numEmpresa, IActuacion actuacion)
        {
            // An actuacion with id 0 or below has no saved record to match, so the lookup is
            // skipped and the method returns null.
            ValoracionActuacionCliente valoracionActuacionCliente = actuacion.id > 0 ? buscarValoracionActuacionCliente(instancia, numEmpresa, actuacion) : null;
            return valoracionActuacionCliente?.mail;
        }

        /// <summary>
        /// Returns null with error set on the first failing check. The checks run in this order:
        /// sender, template, recipients, template field data, rating placeholder; then the text is
        /// filled in and the footer is added.
        /// </summary>
        private mail crearDatosEmailValoracionActuacion(string instancia, int numEmpresa, Operador operador, IActuacion actuacion, out ErrorMailValoracion error, string correos = null)
        {
            error = ErrorMailValoracion.NoError;
            mail emailValoracion = new mail();
            emailValoracion.id = -1;

            // The sender is the display name of the operator's first mail account; without one the
            // request fails with RemitenteVacio.
            string remitente = obtenerDireccionFROMActuacionParaValoracion(instancia, operador);
            if (string.IsNullOrEmpty(remitente))
            {
                error = ErrorMailValoracion.RemitenteVacio;
                return null;
            }
            else
            {
                if (actuacion.emailCliRealizarActuacionPlantillaID == null)
                {
                    error = ErrorMailValoracion.PlantillaCorreoNoEstablecida;
                    return null;
                }
                emailValoracion.remitente = remitente;

                List<string> destinatario = obtenerDireccionesTOActuacionParaValoracion(instancia, numEmpresa, actuacion);
                // Only an empty list fails here; obtenerDireccionesTOActuacionParaValoracion
                // returns one for actuacion types it does not handle and for files without a
                // client.
                if (destinatario != null && destinatario.Count == 0)
                {
                    error = ErrorMailValoracion.DestinatarioVacio;
                    return null;
                }
                else
                {
                    // The override list wins when it is not blank; otherwise the customer's
                    // addresses are joined with semicolons, so addresses A and B become "A;B".
                    emailValoracion.destinatario = string.IsNullOrWhiteSpace(correos) ? string.Join(";", destinatario.ToArray()): correos;
                    emailValoracion.fecha = DateTime.Now;
                    // Links the mail to the client or case-file record of the actuacion before the
                    // remaining header fields are set.
                    asociarMailAFicha(emailValoracion, actuacion);
                    emailValoracion.operador = operador.CodOpe;
                    emailValoracion.usuario = numEmpresa;
                    emailValoracion.leido = (short)mail.LEIDO.NO_LEIDO;
                    emailValoracion.origen = (short)mail.ORIGEN.SALIDA_PRINCIPAL;
                    emailValoracion.html = (short)mail.FORMATO.HTML;
                    emailValoracion.fechadescarga = emailValoracion.fecha;
                    emailValoracion.Node = -1;
                    emailValoracion.tipo = (short)mail.TIPO.ENVIADO;

                    int plantillaID = actuacion.emailCliRealizarActuacionPlantillaID.Value;
                    // The subject comes straight from the template; its body text is read
                    // separately and filled in below.
                    Modelo.Entidades.mailplantillas plantilla = _servicioCorreo.obtenerPlantilla(instancia, plantillaID, false, true);
                    emailValoracion.asunto = plantilla.asunto;
                    string textoPlantilla = AuxiliarCorreo.obtenerTextoPlantilla(instancia, plantilla);

                    // The operator's account address is put in front of the recipients, so account
                    // S with recipients "A;B" gives "S;A;B", and no account gives "A;B". This list
                    // goes to the rating helper.
                    string destinatariosInclFrom = obtenerCuentaMailFROMActuacionParaValoracion(instancia, operador);
                    destinatariosInclFrom = destinatariosInclFrom + (!string.IsNullOrEmpty(destinatariosInclFrom) ? ";" : "") + emailValoracion.destinatario;
                    Dictionary<EntidadPlantilla, object> valoresDiccionario = obtenerCamposPlantilla(instancia, numEmpresa, actuacion, destinatariosInclFrom);
                    // The rating helper reports its own data errors through datosCorrectos; the
                    // first one found is mapped to an ErrorMailValoracion and stops the mail.
                    error = obtenerErrorCamposPlantilla(valoresDiccionario);
                    if (error != ErrorMailValoracion.NoError)
                        return null;

                    // A template that has no rating-request field is refused, because the
                    // filled-in mail would have nothing for the customer to rate.
                    if (!existeCampoSolicitudValoracion(textoPlantilla))
                    {
                        error = ErrorMailValoracion.CampoSolicitudValoracionNoEstablecido;
                        return null;
                    }

                    // Placeholders are replaced first, and the footer is added afterwards, so the
                    // footer's HTML is never scanned for fields.
                    textoPlantilla = Modelo.Correo.AuxiliarCorreo.ReemplazarCamposPlantilla(instancia, numEmpresa, textoPlantilla, valoresDiccionario);
                    textoPlantilla = anhadirServicioPrestadoPorWelleTo(textoPlantilla);

                    emailValoracion.texto = textoPlantilla;
                    return emailValoracion;
                }
            }
        }

        /// <summary>
        /// Every "&lt;/body&gt;" gets the footer inserted before it; text with no "&lt;/body&gt;"
        /// comes back unchanged and without a footer.
        /// </summary>
        public string anhadirServicioPrestadoPorWelleTo(string textoEmail)
        {
            return textoEmail.Replace("</body>", string.Format("{0}</body>", cadenaServicioPrestadoPor()));
        }

        /// <summary>
        /// Builds a fixed HTML block with inline styles and no parameters; the same string is
        /// returned on every call.
        /// </summary>
        public string cadenaServicioPrestadoPor()
        {
            string colorEnlace = "style =\"color:#85CE17\"";
            string cadena = "<br><div style=\"padding:10px 5px; font-family:Arial, Helvetica, sans-serif; color:#666; align:center; background-color:#f1f1f1;\">";
            cadena += "<p style=\"font-size:12px\">";
            cadena += string.Format("Servicio proporcionado por&nbsp;<a href=\"http://www.proveedor-servicio.example/\" {0}>Proveedor del servicio</a>", colorEnlace);
            cadena += string.Format(" si quieres mas información pulsa&nbsp;<a href=\"http://www.proveedor-servicio.example/\" {0}>aquí</a>", colorEnlace);
            cadena += "</p>";
            cadena += "</div>";

            return cadena;
        }

        /// <summary>
        /// Only the ValoracionActuacionCliente entry is inspected; a dictionary without it, such as
        /// the empty one built for other actuacion types, gives NoError.
        /// </summary>
        public ErrorMailValoracion obtenerErrorCamposPlantilla(Dictionary<EntidadPlantilla, object> valoresDiccionario)
        {
            foreach (var itemDiccionario in valoresDiccionario)
            {
                if (itemDiccionario.Key == EntidadPlantilla.ValoracionActuacionCliente)
                {
                    valoracionActuacionClienteAuxiliar valoracionAuxiliar = itemDiccionario.Value as valoracionActuacionClienteAuxiliar;
                    if (!valoracionAuxiliar.datosCorrectos)
                    {
                        return parsearDesdeTipoErrorValoracionActuacionCliente(valoracionAuxiliar.errorValoracion);
                    }
                }
            }
            return ErrorMailValoracion.NoError;
        }

        /// <summary>
        /// Parses the template's placeholders and returns true at the first one whose entity is
        /// ValoracionActuacionCliente.
        /// </summary>
        private bool existeCampoSolicitudValoracion(string texto)
        {
           List<CampoPersonalizadoPlantilla> camposPlantilla =  AuxiliarCorreo.ObtenerCamposPlantilla(texto);
            foreach(var campo in camposPlantilla)
            {
                if(campo.Entidad == EntidadPlantilla.ValoracionActuacionCliente)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the NoError and IDClienteMNNoEstablecido values have a direct match; every other
        /// value becomes Otros.
        /// </summary>
        private ErrorMailValoracion parsearDesdeTipoErrorValoracionActuacionCliente(TipoErrorValoracionActuacionCliente error)
        {
            switch (error)
            {
                case TipoErrorValoracionActuacionCliente.IDClienteMNNoEstablecido:
                    return ErrorMailValoracion.IDClienteMNNoEstablecido;
                case TipoErrorValoracionActuacionCliente.NoError:
                    return ErrorMailValoracion.NoError;
            }
            return ErrorMailValoracion.Otros;
        }

        /// <summary>
        /// Reads only the first of the operator's accounts; no accounts or an empty name gives
        /// String.Empty, which the caller treats as a missing sender.
        /// </summary>
        private string obtenerDireccionFROMActuacionParaValoracion(string instancia, Operador operador)
        {
            List<cuencorreo> cuentas = _servicioCorreo.obtenerCuentasCorreo(instancia, operador.CodOpe);
            return cuentas.Count > 0 && !string.IsNullOrEmpty(cuentas[0].NombreCuentaMail) ? String.Format("{0}", cuentas[0].NombreCuentaMail) : String.Empty;
        }

        /// <summary>
        /// Same first-account rule as above, but returns the account address instead of its display
        /// name; empty when there is none.
        /// </summary>
        private string obtenerCuentaMailFROMActuacionParaValoracion(string instancia, Operador operador)
        {
            List<cuencorreo> cuentas = _servicioCorreo.obtenerCuentasCorreo(instancia, operador.CodOpe);
            return cuentas.Count > 0 && !string.IsNullOrEmpty(cuentas[0].CuentaMail) ? String.Format("{0}", cuentas[0].CuentaMail) : String.Empty;
        }

        /// <summary>
        /// The checks compare exact types, so a subclass of segcli or segexp falls through to the
        /// empty list.
        /// </summary>
        private List<string> obtenerDireccionesTOActuacionParaValoracion(string instancia, int numEmpresa, IActuacion actuacion)
        {
            if (actuacion.GetType() == typeof(segcli)) {
                segcli actuacionCliente = actuacion as segcli;
                return _servicioClientes.obtenerListaDireccionesCorreoPrincipales(instancia, numEmpresa, actuacionCliente.icodcli);
            }

            if (actuacion.GetType() == typeof(segexp)) {
                segexp actuacionExp = actuacion as segexp;
                expedien expediente = _servicioExpedientes.buscarExpediente(instancia, numEmpresa, actuacionExp.inumexp, actuacionExp.iyear, true);
                // A file with no linked client gives the empty list, which makes the mail fail
                // with DestinatarioVacio.
                if (expediente != null && expediente.codcliente != null) {
                    return _servicioClientes.obtenerListaDireccionesCorreoPrincipales(instancia, numEmpresa, expediente.codcliente.Value);
                }
            }
            return new List<string>() { };
        }

        /// <summary>
        /// For a client actuacion, dcto holds the client code and ano is -1; for a file actuacion,
        /// dcto is the file number and ano its year. Other types leave these fields unset.
        /// </summary>
        private void asociarMailAFicha(mail email, IActuacion actuacion)
        {
            if (actuacion.GetType() == typeof(segcli)) {
                segcli actuacionCliente = actuacion as segcli;
                email.dcto = actuacionCliente.icodcli;
                email.ano = -1;
                email.fechaseg = actuacion.dfechaact;
                email.lineaseg = actuacion.linea;
            }

            if (actuacion.GetType() == typeof(segexp)) {
                segexp actuacionExpediente = actuacion as segexp;
                email.dcto = actuacionExpediente.inumexp;
                email.ano = actuacionExpediente.iyear;
                email.fechaseg = actuacion.dfechaact;
                email.lineaseg = actuacion.linea;
            }
        }

        /// <summary>
        /// Maps each template entity to the object its fields are read from. A client actuacion
        /// gives Historial, FichaCliente and ValoracionActuacionCliente; a file actuacion gives
        /// Historial, FichaExpediente, FichaCliente (only when the file has a client) and
        /// ValoracionActuacionCliente. Any other type gives an empty dictionary.
        /// </summary>
        public Dictionary<EntidadPlantilla, object> obtenerCamposPlantilla(string instancia, int numEmpresa, IActuacion actuacion, string destinatarios = "")
        {
            Dictionary<EntidadPlantilla, object> entidadesPlantilla = new Dictionary<EntidadPlantilla, object>();

            if (actuacion.GetType() == typeof(segcli)) {
                segcli actuacionCliente = actuacion as segcli;
                entidadesPlantilla.Add(EntidadPlantilla.Historial, actuacionCliente);

                clientes cliente = _servicioClientes.buscarCliente(instancia, numEmpresa, actuacionCliente.icodcli, true);
                entidadesPlantilla.Add(EntidadPlantilla.FichaCliente, cliente);

                // destinatarios is passed to the helper here, and the helper sets the
                // datosCorrectos and errorValoracion that obtenerErrorCamposPlantilla checks.
                entidadesPlantilla.Add(EntidadPlantilla.ValoracionActuacionCliente, new valoracionActuacionClienteAuxiliar(instancia, numEmpresa, cliente.icodcli, actuacion.id, 
                                                                                                                            TipoValoracionActuacionCliente.Cliente, 
                                                                                                                            TipoPuntuacionDeCliente.PendientePuntuacion, destinatarios));
            }
            else if (actuacion.GetType() == typeof(segexp)) {
                segexp actuacionExpediente = actuacion as segexp;
                entidadesPlantilla.Add(EntidadPlantilla.Historial, actuacionExpediente);

                expedien expediente = _servicioExpedientes.buscarExpediente(instancia, numEmpresa, actuacionExpediente.inumexp, actuacionExpediente.iyear, true);
                entidadesPlantilla.Add(EntidadPlantilla.FichaExpediente, expediente);

                int? codCliente = null;
                // codcliente is nullable, so a null code makes this lifted comparison false, and
                // so does 0; in both cases no client is added and codCliente stays null.
                if (expediente.codcliente > 0)
                {
                    clientes cliente = _servicioClientes.buscarCliente(instancia, numEmpresa, expediente.codcliente.Value, true);
                    entidadesPlantilla.Add(EntidadPlantilla.FichaCliente, cliente);

                    // If the lookup returns null, FichaCliente is still added with a null value
                    // and the helper receives a null client code.
                    if(cliente != null)
                        codCliente = cliente.icodcli;
                }
                entidadesPlantilla.Add(EntidadPlantilla.ValoracionActuacionCliente, new valoracionActuacionClienteAuxiliar(instancia, numEmpresa, codCliente, actuacion.id, 
                                                                                                                            TipoValoracionActuacionCliente.Expediente, 
                                                                                                                            TipoPuntuacionDeCliente.PendientePuntuacion, destinatarios));
            }
            return entidadesPlantilla; 
        }

        /// <summary>
        /// Maps each error to a message for the user; Otros and any value not listed get the
        /// generic message.
        /// </summary>
        public static String mensajeErrorValoracionActuacion(ErrorMailValoracion error)
        {
            switch (error)
            {
                case ErrorMailValoracion.NoError:
                    return "Sin error.";
                case ErrorMailValoracion.RemitenteVacio:
                    return "Es necesario configurar una dirección de correo electrónico para realizar la solicitud de envío de valoraciones a clientes.";
                case ErrorMailValoracion.DestinatarioVacio:
                    return "El cliente no tiene asignada una dirección de correo electrónico. No se puede enviar la solicitud de valoración de actuación.";
                case ErrorMailValoracion.IDClienteMNNoEstablecido:
                    return "El ID de Cliente de MN no está establecido en la base de datos.";
                case ErrorMailValoracion.PlantillaCorreoNoEstablecida:
                    return "Se ha indicado el envío de solicitud de valoración de actuación al cliente al marcar una actuación como realizada, pero no se ha definido la plantilla de correo a enviar.";
                case ErrorMailValoracion.CampoSolicitudValoracionNoEstablecido:
                    return "La plantilla de correo de solicitud de valoración de actuación al cliente no incluye ningún campo predefinido del tipo solicitud de valoración. Puede incluirlo en la plantilla con la opción \"Insertar campo\" -> \"Historial\" -> \"Solicitud valoración\"";
                case ErrorMailValoracion.ErrorSincronizacionTablaDirector:
                    return "No se pudo sincronizar los datos de la empresa con el módulo de valoraciones web. Esto afecta a la cláusula de privacidad de dicho módulo para la cesión de datos, por lo tanto no se puede enviar la solicitud de valoración de actuación.";
                default:
                    return "Ocurrió un error en el envío de solicitud de valoración de actuación al cliente";
            }
        }


        /// <summary>
        /// Returns the configured logo as Base64, or an empty string when the file does not exist.
        /// sincronizarTablaDirector sends it as logoEmpresa.
        /// </summary>
        public static string obtenerLogoEmpresa(string instancia, int numEmpresa)
        {
            string datoEnBase64 = "";
            configgenerales configGenerales = Factorias.Servicios.ServicioComun.obtenerConfiguracionesGenerales(instancia);
            string rutaLogoEmpresa = Ficheros.PathCombine(ObtenerConfiguracion.directorioLogo(instancia), configGenerales.logoEmpresa, true);
            if (File.Exists(rutaLogoEmpresa))
            {
                // Disposing the Image releases the file, which Image.FromFile keeps locked while
                // the image is open.
                using (Image imageCabecera = Image.FromFile(rutaLogoEmpresa))
                {
                    using (MemoryStream m = new MemoryStream())
                    {
                        // Saving with RawFormat keeps the file's original image format instead of
                        // converting it.
                        imageCabecera.Save(m, imageCabecera.RawFormat);
                        byte[] imageBytes = m.ToArray();
                        datoEnBase64 = Convert.ToBase64String(imageBytes);
                    }
                }
            }
            return datoEnBase64;
        }

        #endregion
    }
}
