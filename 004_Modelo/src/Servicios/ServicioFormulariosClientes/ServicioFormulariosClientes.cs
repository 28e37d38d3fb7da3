/*
 * Manages the formulariosclientes records and builds the summary email for a client's web-form
 * follow-up entry. The CRUD methods forward to the SQL Server DAO from the factory and turn any
 * error into a logged, generic exception. CrearCorreo reads the sender account from configuration
 * (ObtenerCuentaOrigen), the template (PlantillaFormulariosClientes), the client and its main
 * addresses, and the follow-up attachments. It then fills a mail record and hands it to the mail
 * service. CrearCorreo reports every failure as a false result plus a logged warning, never as an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Logs;
using Modelo.DAOs.FormulariosClientesDao;
using Modelo.Entidades;
using Modelo.Correo;
using Modelo.Entidades.Extensions;
using Modelo.Factorias;
using Modelo.Servicios.ServicioComun;
using System.Threading.Tasks;
using Modelo.MicrosoftGraph.Context;

namespace Modelo.Servicios.ServicioFormulariosClientes
{
    public class ServicioFormulariosClientes
    {
        /// <summary>
        /// Defined here but not read by any code shown.
        /// </summary>
        public const string FORMULARIOSCLIENTES = "FormulariosClientes";
        /// <summary>
        /// Key of the configuration value that holds the sender account as two integers separated
        /// by '|'.
        /// </summary>
        public const string FORMULARIOSCLIENTES_CONFIGVALORES_CUENTA = "FormulariosClientesCuenta";
        /// <summary>
        /// Format pattern for the subject. {0} receives the client's snombrecli, giving "Formulario
        /// Web - &lt;client name&gt;".
        /// </summary>
        public const string FORMULARIOSCLIENTES_MAIL_PATRONASUNTO = "Formulario Web - {0}";

        /// <summary>
        /// The CRUD methods below all forward their arguments to the DAO unchanged. They log the
        /// full exception without instancia and throw a new Exception with a fixed message and no
        /// inner exception.
        /// </summary>
        public void crearFormulariosclientes(string instancia, int numEmpresa, Modelo.Entidades.Generic.formulariosclientes formulariosclientes)
        {
            try
            {
                FactoriaDAOs.FormulariosClientesDaoSqlServer.crearFormulariosclientes(instancia, numEmpresa, formulariosclientes);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear formulariosclientes");
            }
        }

        public void actualizarFormulariosclientes(string instancia, int numEmpresa, Modelo.Entidades.Generic.formulariosclientes formulariosclientes)
        {
            try
            {
                FactoriaDAOs.FormulariosClientesDaoSqlServer.actualizarFormulariosclientes(instancia, numEmpresa, formulariosclientes);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar formulariosclientes");
            }
        }

        public void eliminarFormulariosclientes(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.FormulariosClientesDaoSqlServer.eliminarFormulariosclientes(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar formulariosclientes");
            }
        }

        public Modelo.Entidades.Generic.formulariosclientes buscarFormulariosclientes(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.FormulariosClientesDaoSqlServer.buscarFormulariosclientes(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar formulariosclientes");
            }
        }

        /// <summary>
        /// visible defaults to null. That null is passed to the DAO as well, not replaced here by a
        /// value.
        /// </summary>
        public List<Modelo.Entidades.Generic.formulariosclientes> buscarFormulariosclientesTipoBD(string instancia, int numEmpresa, int tipobd, bool? visible=null)
        {
            try
            {
                return FactoriaDAOs.FormulariosClientesDaoSqlServer.buscarFormulariosclientesTipoBD(instancia, numEmpresa, tipobd, visible);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar formulariosclientes");
            }
        }

        /// <summary>
        /// Same query parameters as buscarFormulariosclientesTipoBD, minus visible, but the rows
        /// come back as a DataTable.
        /// </summary>
        public DataTable buscarFormulariosclientesTipoBDDataTable(string instancia, int numEmpresa, int tipobd)
        {
            try
            {
                return FactoriaDAOs.FormulariosClientesDaoSqlServer.buscarFormulariosclientesTipoBDDataTable(instancia, numEmpresa, tipobd);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar formulariosclientes");
            }
        }

        public cuencorreo ObtenerCuentaOrigen(string instancia, int numEmpresa)
        {
            // The ?. yields null both when the config row is missing and when it has no
            // valorstring. Both cases fall into the check below.
            string mailOrigen= Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, FORMULARIOSCLIENTES_CONFIGVALORES_CUENTA)?.valorstring;

            if (string.IsNullOrWhiteSpace(mailOrigen))
                return null;

            // Every '|'-separated part must parse as an integer, or Convert.ToInt32 throws
            // FormatException. The value needs at least two parts, or cuenta[1] throws
            // ArgumentOutOfRangeException. Neither exception is caught in this method.
            List<int> cuenta = mailOrigen.Split('|').Select(x => Convert.ToInt32(x)).ToList();

            // The parts are passed in swapped order. For "3|7" the list is [3, 7], and the call
            // becomes buscarCuentaCorreo(instancia, 7, 3). Any parts after the second are ignored.
            return Factorias.Servicios.ServicioCorreo.buscarCuentaCorreo(instancia, cuenta[1], cuenta[0]);
        }

        public async Task<mailplantillas> PlantillaFormulariosClientes(string instancia, int numEmpresa)
        {
            // The configplantillas row is looked up by the name of the
            // plantillaCorreoFormulariosClientes enum member. It may be missing, in which case
            // valor is not read.
            Modelo.Entidades.Plantillas.configplantillas plantillaPredeterminada = Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.plantillaCorreoFormulariosClientes.ToString());
            // When no configuration exists, -1 is passed as the template id. CrearCorreo treats a
            // null result as "no template configured".
            mailplantillas plantilla = Factorias.Servicios.ServicioCorreo.obtenerPlantilla(instancia, plantillaPredeterminada?.valor ?? -1, false, false);
            return plantilla;
        }

        public async Task<bool> CrearCorreo(string instancia, int numEmpresa, segcli actuacion, MNGraphContext graphContext=null)
        {
            // Prefix for each warning below. The specific cause is appended straight after it.
            string msgError = "No se ha podido generar el correo resumen de Formularios Web.";

            try
            {
                //Comprobaciones iniciales
                cuencorreo cuentaOrigen = ObtenerCuentaOrigen(instancia, numEmpresa);
                // A missing or empty config value gives null here and stops the method with false.
                // A malformed value throws instead and lands in the catch, which also returns
                // false.
                if (cuentaOrigen == null)
                {
                    LogManager.RecordWarning($"{msgError}La cuenta de correo origen configurada no es válida.");
                    return false;
                }
                mailplantillas plantilla = await PlantillaFormulariosClientes(instancia, numEmpresa);
                if (plantilla == null)
                {
                    LogManager.RecordWarning($"{msgError}No se ha configurado ninguna plantilla para Formularios Web.");
                    return false;
                }
                // The icodcli of the follow-up entry identifies the client. The same code is later
                // stored in mail.dcto.
                clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, actuacion.icodcli, true);
                if (cliente == null)
                {
                    LogManager.RecordWarning($"{msgError}Error al recuperar el cliente (icodcli:{actuacion.icodcli}).");
                    return false;
                }
                List<string> correos = Factorias.Servicios.ServicioClientes.obtenerListaDireccionesCorreoPrincipales(instancia, numEmpresa, actuacion.icodcli);
                // The client's own email is used only when no main addresses were found, so the
                // recipients are either the main list or this single address.
                if(correos.Count==0 && !string.IsNullOrWhiteSpace(cliente.email))
                        correos.Add(cliente.email);

                if (correos.Count == 0)
                {
                    LogManager.RecordWarning($"{msgError}El cliente seleccionado no tiene ninguna cuenta de correo principal ({cliente.icodcli} - {cliente.snombrecli})");
                    return false;
                }
                

                //Obtener adjuntos, obviando el guardado en disco
                int numAdjuntos = 0;
                // Stays null when there are no attachment rows, so crearMensaje receives null
                // rather than an empty list.
                List<adjuntoCorreo> listaAdjuntos=null;
                // The attachments are those of the follow-up entry identified by icodcli,
                // dfechaact and linea.
                DataTable dtAdjuntos = Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosHistorialClientes(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea, false, false);

                if (dtAdjuntos != null && dtAdjuntos.Rows.Count > 0)
                {
                    string rutaRelativa = null;
                    // The path is built for the Clientes template type from the same three
                    // follow-up keys, with linea and dfechaact passed as strings. graphContext is
                    // passed along so the same context can resolve the location.
                    string ruta = Plantillas.GestorPlantilla.CalcularRutaCompletaFichero(instancia, numEmpresa, Plantillas.tipoPlantilla.Clientes, new Dictionary<string, object> { { "icodcli", actuacion.icodcli }, { "linea", actuacion.linea.ToString() }, { "dfechaact", actuacion.dfechaact.ToString() } }, "", "", out rutaRelativa, graphContext);
                    // Removing rutaRelativa from the full path leaves its base. If the full path
                    // is "D:\docs\Cli\5\" and the relative part is "Cli\5\", ruta becomes
                    // "D:\docs\". If rutaRelativa comes back null or empty, Replace throws and the
                    // method returns false through the catch.
                    ruta = ruta.Replace(rutaRelativa, "");

                    foreach (DataRow auxRow in dtAdjuntos.Rows)
                    {
                        adjuntoCorreo auxAdjunto = new adjuntoCorreo();
                        // Each attachment name is the base path followed by the row's nombre
                        // column. After the loop, numAdjuntos equals the row count and is stored
                        // in mail.adjuntos.
                        auxAdjunto.nombre = ruta + auxRow["nombre"].ToString();
                        auxAdjunto.oculto = false;
                        numAdjuntos++;

                        if (listaAdjuntos == null)
                            listaAdjuntos = new List<adjuntoCorreo>();

                        listaAdjuntos.Add(auxAdjunto);
                    }

                }

                //Montar mail
                mail mail = new mail
                {
                    remitente = cuentaOrigen.CuentaMail,
                    asunto = string.Format(FORMULARIOSCLIENTES_MAIL_PATRONASUNTO, cliente.snombrecli),
                    destinatario = String.Join(";", correos),
                    fecha = DateTime.Now,
                    html = 1, //HTML
                    Node = -1,
                    operador = -1,
                    tipo = 3, //Enviado
                    origen = 5, //Seguimiento Clientes
                    texto = "",
                    leido = -1, //Sin leer
                    adjuntos = numAdjuntos,
                    iLinea = cuentaOrigen.iLinea,
                    iCodOpe = cuentaOrigen.iCodOpe,
                    usuario = numEmpresa,
                    dcto = actuacion.icodcli,
                    ano = -1, //El correo es de registro y no de eventos
                    fechaseg = actuacion.dfechaact,
                    lineaseg = actuacion.linea
                };

                // The body starts empty in the initializer and is filled here from the template
                // text. Placeholders are replaced using the print date, the client record and the
                // follow-up entry. Recipients were joined with ';', so two addresses become
                // "a@x;b@y".
                mail.texto = AuxiliarCorreo.ReemplazarCamposPlantilla(instancia, numEmpresa, plantilla.texto, new Dictionary<AuxiliarCorreo.EntidadPlantilla, object>
                {
                    {AuxiliarCorreo.EntidadPlantilla.FechaImpresion, DateTime.Now },
                    {AuxiliarCorreo.EntidadPlantilla.FichaCliente, cliente },
                    {AuxiliarCorreo.EntidadPlantilla.Historial, actuacion }
                });

                // The same graphContext used to build the attachment path goes to message
                // creation. If this call throws, the result is false.
                Factorias.Servicios.ServicioCorreo.crearMensaje(instancia, mail, listaAdjuntos, graphContext);
            }
            catch (Exception e)
            {
                // Any exception, including config parsing errors from ObtenerCuentaOrigen, is
                // logged only as a warning and turned into false. The caller cannot tell an
                // exception from a missing precondition.
                LogManager.RecordWarning($"Excepción no controlada: {e}");
                return false;
            }

            // Reached only after crearMensaje returns without throwing.
            return true;
        }

    }
}
