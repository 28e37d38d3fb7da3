/*
 * Gathers usage figures for each company of the current instance, turns them into XML and posts
 * one document to a fixed usage endpoint. iniciarProceso clears the shared datosXML string, then
 * for each qualifying company calls calcularDatosDeUso, which fills a dictionary from many service
 * counts and lets ConvertToXML append one DatosEmpresa block to datosXML. Once every company is
 * done without error, enviarPeticion asks crearXML to wrap those blocks with installation-wide
 * data and sends the result. The order matters: datosXML must be cleared before the loop and fully
 * built before crearXML reads it. After any outcome the send is unlocked and the send date saved.
 */
using Comun.AppContext;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using static Modelo.DocSign.Servicios.Servicios;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Comun.DatosDeUso
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Both the calculation loop and the send read the datosXML field, so one instance carries the
    /// state of a single run; a second run on the same instance starts by clearing it.
    /// </summary>
    public class CalcularDatosDeUso
    {
        /// <summary>
        /// Grows by one DatosEmpresa block per processed company and is read whole by crearXML. It
        /// is cleared only at the start of iniciarProceso.
        /// </summary>
        private String datosXML;
        /// <summary>
        /// ConvertToXML uses each member name verbatim as an XML element name, so renaming a member
        /// changes the element the receiver gets. The list order does not decide the output order;
        /// the insertion order in calcularDatosDeUso does.
        /// </summary>
        public enum idTipoDatoDeUso
        {
            clientes,
            expedientes,
            events,
            historial,
            facturas,
            prevcobros,
            numempresa,
            telempresa,
            fecha,
            numcorreos,
            potenciales,
            proveedores,
            terceros,
            diario,
            alumnos,
            mutuas,
            pacientes,
            trabajadores,
            terceraedad,
            agendafutura,
            historialporusuario,
            tamanodata,
            tamanolog,
            tamanofolder,
            version,
            usuariosactivos,
            usuariosactivoscorreo,
            usuariosactivoscexpedientes,
            usuariosactivoschistorial,
            usuariosactivoscclientes,
            usuariosactivoscpotenciales,
            horasusohorasusocorreo,
            horasusocexpedientes,
            horasusochistorial,
            horasusocclientes,
            horasusocpotenciales,
            tareascalendario,
            usuariosactivosagenda,
            usuariosactivosdocmanager,
            horasusoagenda,
            horasusodocmanager,
            accesosweb,
            historialtr,
            docsfirmados,
            valoraciones,
            historiallopd,
            adjuntos,
            bonos,
            emailer,
            bonificada,
            recordatorios,
            opautomaticas,
            oportunidades,
            lexnet,
            usuariosactivos_odontograma,
            horasuso_odontograma,
            backup,
            vencimientos,
            polizas,
            obligaciones,
            attcliente,
            historialch,
            presupuestos,
            odontograma,
            usuariosactivos_cclases,
            horasuso_cclases,
            historialtiposeg,
            firmaElectronica,
            mnAccept,
            rpa,
            cuandoMando,
            formulariosWeb,
            reservaOnline,
            recobros,
            compras,
            historiaClinica,
            historialTipoClases,
        }

        /// <summary>
        /// Endpoint that enviarPeticion posts the finished XML to.
        /// </summary>
        private const String URL = "https://usage.example/sugerencias/datosuso.ashx";

        /// <summary>
        /// These properties read AppContext on every access, so each one returns the context value
        /// current at that moment rather than a copy taken when the object was built.
        /// </summary>
        private string _instancia { get { return AppContext.AppContext.instancia; } }
        private int _numempresa { get { return AppContext.AppContext.numEmpresa; } }
        private Operador operador { get { return AppContext.AppContext.operador; } }
        private configgenerales ConfigGenerales { get { return AppContext.AppContext.configgenerales; } }
        private ContextoUsu _contexto { get { return AppContext.AppContext.ContextoUsu; } }

        /// <summary>
        /// Drives a whole run: build blocks for the companies, send them if all succeeded, then
        /// release the send lock and record the date. A failure while listing companies happens
        /// before any try block, so it escapes and the unlock and date steps are skipped.
        /// </summary>
        public async Task iniciarProceso()
        {
            LogManager.RecordMessage("Proceso de calculo de datos de uso iniciado");

            datosXML = String.Empty;
            // The company list comes from the instance name; if it is empty the loop does nothing,
            // enviarDatosUso stays false and nothing is posted.
            List<director> empresas = ServicioComun.obtenerListadoEmpresas(_instancia);
            bool enviarDatosUso = false;
            try
            {
                foreach (var empresa in empresas)
                {
                    // Only companies whose icodprocu is greater than 1 are measured. A list
                    // holding only code 1 produces no blocks and no request.
                    if (empresa.icodprocu > 1)
                    {
                        // Each company is awaited before the next one starts, so appends to
                        // datosXML never overlap and blocks appear in list order.
                        await calcularDatosDeUso(empresa);
                        enviarDatosUso = true;
                    }
                }
            }
            catch(Exception ex)
            {
                LogManager.RecordMessage(String.Format("Error al calcular los datos de uso: {0}", ex.Message));
                // A failure on any company cancels the whole send, including blocks already built
                // for earlier companies; those stay in datosXML until the next run clears it.
                enviarDatosUso = false;
            }

            if (enviarDatosUso)
            {
                // An exception thrown here is logged, so the unlock and send date below still run
                // when the request fails.
                try
                {
                    enviarPeticion();
                    LogManager.RecordMessage("Proceso de calculo de datos de uso finalizado");
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(String.Format("Error al enviar los datos de uso: {0}", ex.Message));
                }
            }

            // Reached whether the calculation failed, the send failed or both succeeded, because
            // both stages catch their exceptions.
            ServicioDatosUso.desbloquearEnvio(_instancia);
            ServicioDatosUso.guardarFechaEnvio(_instancia, DateTime.Now);
        }

        /// <summary>
        /// Runs every lookup on a thread-pool thread through Task.Run and awaits it, so an
        /// exception from any service call reaches the caller's catch in iniciarProceso. Filling
        /// the dictionary ends with one ConvertToXML call for this company.
        /// </summary>
        private async Task calcularDatosDeUso(director empresa)
        {
            await Task.Run(() => {

                Dictionary<idTipoDatoDeUso, String> dicDatosDeUso = new Dictionary<idTipoDatoDeUso, string>();
                dicDatosDeUso[idTipoDatoDeUso.numempresa] = Convert.ToString(empresa.icodprocu);
                dicDatosDeUso[idTipoDatoDeUso.telempresa] = empresa.telefono;
                // Local time formatted with the current culture, so the text varies with the
                // machine's regional settings.
                dicDatosDeUso[idTipoDatoDeUso.fecha] = DateTime.Now.ToString();

                dicDatosDeUso[idTipoDatoDeUso.numcorreos] = Convert.ToString(ServicioCorreo.obtenerTotal(_instancia, empresa.icodprocu));
                // The same client-count service fills several keys (clientes, potenciales,
                // proveedores, terceros, alumnos, mutuas, pacientes, trabajadores, terceraedad),
                // differing only in the third argument. Changing one of those numbers changes
                // which count lands under that element.
                dicDatosDeUso[idTipoDatoDeUso.clientes] = Convert.ToString(ServicioClientes.obtenerNumeroTotalClientes(_instancia, empresa.icodprocu, 0));
                dicDatosDeUso[idTipoDatoDeUso.expedientes] = Convert.ToString(ServicioExpedientes.obtenerNumeroTotalExpedientes(_instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.events] = Convert.ToString(ServicioAgenda.obtenerNumeroTotalEvents(_instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.historial] = Convert.ToString(ServicioHistorial.obtenerNumeroTotalHistorial(_instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.facturas] = Convert.ToString(ServicioFacturacion.obtenerNumeroTotalFacturas(_instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.prevcobros] = Convert.ToString(ServicioFacturacion.obtenerNumeroTotalPrevCobros(_instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.potenciales] = Convert.ToString(ServicioClientes.obtenerNumeroTotalClientes(_instancia, empresa.icodprocu, 2));
                dicDatosDeUso[idTipoDatoDeUso.proveedores] = Convert.ToString(ServicioClientes.obtenerNumeroTotalClientes(_instancia, empresa.icodprocu, 9));
                dicDatosDeUso[idTipoDatoDeUso.terceros] = Convert.ToString(ServicioClientes.obtenerNumeroTotalClientes(_instancia, empresa.icodprocu, 3));
                // This count also depends on the accounting year taken from AppContext.ejercicio
                // at the moment of the call.
                dicDatosDeUso[idTipoDatoDeUso.diario] = Convert.ToString(ServicioContabilidad.obtenerNumeroTotal(_contexto.instancia, empresa.icodprocu, AppContext.AppContext.ejercicio));
                dicDatosDeUso[idTipoDatoDeUso.alumnos] = Convert.ToString(ServicioClientes.obtenerNumeroTotalClientes(_instancia, empresa.icodprocu, 5));
                dicDatosDeUso[idTipoDatoDeUso.mutuas] = Convert.ToString(ServicioClientes.obtenerNumeroTotalClientes(_instancia, empresa.icodprocu, 8));
                dicDatosDeUso[idTipoDatoDeUso.pacientes] = Convert.ToString(ServicioClientes.obtenerNumeroTotalClientes(_instancia, empresa.icodprocu, 4));
                dicDatosDeUso[idTipoDatoDeUso.trabajadores] = Convert.ToString(ServicioClientes.obtenerNumeroTotalClientes(_instancia, empresa.icodprocu, 1));
                dicDatosDeUso[idTipoDatoDeUso.terceraedad] = Convert.ToString(ServicioClientes.obtenerNumeroTotalClientes(_instancia, empresa.icodprocu, 12));
                dicDatosDeUso[idTipoDatoDeUso.agendafutura] = Convert.ToString(ServicioAgenda.obtenerNumeroTotalEventsFuturos(_contexto.instancia, empresa.icodprocu));
                // Total users, used only to derive historialporusuario below.
                int totalUsuarios = ServicioUsuarios.obtenerNumeroTotal(_contexto.instancia, empresa.icodprocu);
                int totalHistorial = Convert.ToInt32(dicDatosDeUso[idTipoDatoDeUso.historial]);
                // Integer division of history entries by users: 250 entries and 4 users give 62.
                // With 0 users the division is avoided and the full total, 250, is sent.
                dicDatosDeUso[idTipoDatoDeUso.historialporusuario] = Convert.ToString((totalUsuarios==0)? totalHistorial: (totalHistorial / totalUsuarios));
                dicDatosDeUso[idTipoDatoDeUso.tamanodata] = Convert.ToString(ServicioDatosUso.obtenerTamañoBaseDeDatos(_contexto.instancia, empresa.icodprocu));
                // Always sent as the literal "0"; no service is queried for it.
                dicDatosDeUso[idTipoDatoDeUso.tamanolog] = "0";
                dicDatosDeUso[idTipoDatoDeUso.version] = ObtenerConfiguracion.InfoVersion;
                // Both dictionaries are keyed by text such as "correo" or "gestorconsultas:31". A
                // key is written only when present, so a missing key leaves that element out of
                // this company's block instead of sending zero.
                Dictionary<String, int> diccionarioUsuariosActivos = ServicioDatosUso.obtenerUsuariosActivos(_contexto.instancia, empresa.icodprocu);
                Dictionary<String, int> diccionarioCargaApp = ServicioDatosUso.obtenerHorasDeUso(_contexto.instancia, empresa.icodprocu);

                // Each guarded pair below copies one entry from the active-users or usage-hours
                // dictionary into the matching enum key; the string keys must match exactly what
                // the two services return.
                if (diccionarioUsuariosActivos.ContainsKey("welleto"))
                    dicDatosDeUso[idTipoDatoDeUso.usuariosactivos] = Convert.ToString(diccionarioUsuariosActivos["welleto"]);
                if (diccionarioUsuariosActivos.ContainsKey("correo"))
                    dicDatosDeUso[idTipoDatoDeUso.usuariosactivoscorreo] = Convert.ToString(diccionarioUsuariosActivos["correo"]);
                if (diccionarioUsuariosActivos.ContainsKey("gestorconsultas:31"))
                    dicDatosDeUso[idTipoDatoDeUso.usuariosactivoscexpedientes] = Convert.ToString(diccionarioUsuariosActivos["gestorconsultas:31"]);
                if (diccionarioUsuariosActivos.ContainsKey("gestorconsultas:0"))
                    dicDatosDeUso[idTipoDatoDeUso.usuariosactivoschistorial] = Convert.ToString(diccionarioUsuariosActivos["gestorconsultas:0"]);
                if (diccionarioUsuariosActivos.ContainsKey("gestorconsultas:30"))
                    dicDatosDeUso[idTipoDatoDeUso.usuariosactivoscclientes] = Convert.ToString(diccionarioUsuariosActivos["gestorconsultas:30"]);
                if (diccionarioUsuariosActivos.ContainsKey("gestorconsultas:29"))
                    dicDatosDeUso[idTipoDatoDeUso.usuariosactivoscpotenciales] = Convert.ToString(diccionarioUsuariosActivos["gestorconsultas:29"]);
                if (diccionarioCargaApp.ContainsKey("correo"))
                    dicDatosDeUso[idTipoDatoDeUso.horasusohorasusocorreo] = Convert.ToString(diccionarioCargaApp["correo"]);
                if (diccionarioCargaApp.ContainsKey("gestorconsultas:31"))
                    dicDatosDeUso[idTipoDatoDeUso.horasusocexpedientes] = Convert.ToString(diccionarioCargaApp["gestorconsultas:31"]);
                if (diccionarioCargaApp.ContainsKey("gestorconsultas:0"))
                    dicDatosDeUso[idTipoDatoDeUso.horasusochistorial] = Convert.ToString(diccionarioCargaApp["gestorconsultas:0"]);
                if (diccionarioCargaApp.ContainsKey("gestorconsultas:30"))
                    dicDatosDeUso[idTipoDatoDeUso.horasusocclientes] = Convert.ToString(diccionarioCargaApp["gestorconsultas:30"]);
                if (diccionarioCargaApp.ContainsKey("gestorconsultas:29"))
                    dicDatosDeUso[idTipoDatoDeUso.horasusocpotenciales] = Convert.ToString(diccionarioCargaApp["gestorconsultas:29"]);
                // Calendar task total, stored without a guard, so it is always present.
                dicDatosDeUso[idTipoDatoDeUso.tareascalendario] = Convert.ToString(ServicioDatosUso.obtenerTotalTareasCalendario(_contexto.instancia, empresa.icodprocu));
                if (diccionarioUsuariosActivos.ContainsKey("agenda welleto")) dicDatosDeUso[idTipoDatoDeUso.usuariosactivosagenda] = Convert.ToString(diccionarioUsuariosActivos["agenda welleto"]);
                if (diccionarioUsuariosActivos.ContainsKey("docmanager")) dicDatosDeUso[idTipoDatoDeUso.usuariosactivosdocmanager] = Convert.ToString(diccionarioUsuariosActivos["docmanager"]);
                if (diccionarioCargaApp.ContainsKey("agenda welleto")) dicDatosDeUso[idTipoDatoDeUso.horasusoagenda] = Convert.ToString(diccionarioCargaApp["agenda welleto"]);
                if (diccionarioCargaApp.ContainsKey("docmanager")) dicDatosDeUso[idTipoDatoDeUso.horasusodocmanager] = Convert.ToString(diccionarioCargaApp["docmanager"]);

                dicDatosDeUso[idTipoDatoDeUso.accesosweb] = Convert.ToString(ServicioDatosUso.obtenerAccesosWeb(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.historialtr] = Convert.ToString(ServicioHistorial.obtenerNumeroTotalHistorialTR(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.docsfirmados] = Convert.ToString(ServicioPropiedadesAdjun.obtenerobtenerNumeroTotalAdjuntosFirmados(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.valoraciones] = Convert.ToString(ServicioValoracionesActuacionCliente.obtenerNumeroTotalValoraciones(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.historiallopd] = Convert.ToString(ServicioHistorial.obtenerNumeroTotalHistorialLOPD(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.adjuntos] = Convert.ToString(ServicioAdjuntos.obtenerNumeroTotalAdjuntos(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.bonos] = Convert.ToString(ServicioBonos.obtenerNumeroTotal(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.emailer] = Convert.ToString(ServicioEmailer.obtenerNumeroTotal(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.bonificada] = Convert.ToString(ServicioExpedientes.obtenerNumeroTotalBonificada(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.recordatorios] = Convert.ToString(ServicioRecordatorios.obtenerNumeroTotal(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.opautomaticas] = Convert.ToString(ServicioHistorial.obtenerNumeroTotalOpcionesAutomaticas(_contexto.instancia, empresa.icodprocu));
                // One opportunities service fills oportunidades, attcliente, recobros and compras;
                // only the TipoOportunidad value passed (Ventas, Tareas, Recobros, Compras) tells
                // them apart.
                dicDatosDeUso[idTipoDatoDeUso.oportunidades] = Convert.ToString(ServicioOportunidades.obtenerNumeroTotal(_contexto.instancia, empresa.icodprocu, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Ventas));
                dicDatosDeUso[idTipoDatoDeUso.lexnet] = Convert.ToString(ServicioDatosUso.obtenerTotalMensajesLexnet(_contexto.instancia, empresa.icodprocu));
                if (diccionarioUsuariosActivos.ContainsKey("odontograma")) dicDatosDeUso[idTipoDatoDeUso.usuariosactivos_odontograma] = Convert.ToString(diccionarioUsuariosActivos["odontograma"]);
                if (diccionarioCargaApp.ContainsKey("odontograma")) dicDatosDeUso[idTipoDatoDeUso.horasuso_odontograma] = Convert.ToString(diccionarioCargaApp["odontograma"]);

                dicDatosDeUso[idTipoDatoDeUso.backup] = Convert.ToString(ServicioDatosUso.obtenerTamañoUltimoBackup(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.vencimientos] = Convert.ToString(ServicioClientes.obtenerNumeroTotalVencimientos(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.polizas] = Convert.ToString(ServicioDatosUso.obtenerNumeroTotalPolizas(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.obligaciones] = Convert.ToString(ServicioClientes.obtenerNumeroTotalObligaciones(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.attcliente] = Convert.ToString(ServicioOportunidades.obtenerNumeroTotal(_contexto.instancia, empresa.icodprocu, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tareas));
                // The same history call fills historialch, historialtiposeg and
                // historialTipoClases, chosen by the text label passed: "Control Horario",
                // "Seguimiento" or "Horario de Clases".
                dicDatosDeUso[idTipoDatoDeUso.historialch] = Convert.ToString(ServicioHistorial.obtenerNumeroTotalHistorialCH(_contexto.instancia, empresa.icodprocu, "Control Horario"));
                dicDatosDeUso[idTipoDatoDeUso.presupuestos] = Convert.ToString(ServicioFacturacion.obtenerNumeroTotalPresupuestos(_contexto.instancia, empresa.icodprocu));
                dicDatosDeUso[idTipoDatoDeUso.odontograma] = Convert.ToString(ServicioOdontogramas.obtenerNumeroTotal(_contexto.instancia, empresa.icodprocu));

                if (diccionarioUsuariosActivos.ContainsKey("gestorconsultas:52"))
                    dicDatosDeUso[idTipoDatoDeUso.usuariosactivos_cclases] = Convert.ToString(diccionarioUsuariosActivos["gestorconsultas:52"]);
                if (diccionarioCargaApp.ContainsKey("gestorconsultas:52"))
                    dicDatosDeUso[idTipoDatoDeUso.horasuso_cclases] = Convert.ToString(diccionarioCargaApp["gestorconsultas:52"]);

                dicDatosDeUso[idTipoDatoDeUso.historialtiposeg] = Convert.ToString(ServicioHistorial.obtenerNumeroTotalHistorialCH(_contexto.instancia, empresa.icodprocu, "Seguimiento"));

                // From here several calls receive only the instance or the context, never
                // empresa.icodprocu, so this company's code does not reach these counts.
                dicDatosDeUso[idTipoDatoDeUso.firmaElectronica] = Convert.ToString(ServicioDocSign.obtenerTotalFirmaElectronica(_contexto.instancia));
                dicDatosDeUso[idTipoDatoDeUso.mnAccept] = Convert.ToString(ServicioDocSign.obtenerTotalMailAccept(_contexto.instancia));
                dicDatosDeUso[idTipoDatoDeUso.rpa] = Convert.ToString(ServicioRpaCorreo.obtenerNumeroTotalRpaCorreo(_contexto));
                dicDatosDeUso[idTipoDatoDeUso.cuandoMando] = Convert.ToString(ServicioGestorConsultas.obtenerTotalOkr(_contexto.instancia));
                dicDatosDeUso[idTipoDatoDeUso.formulariosWeb] = Convert.ToString(ServicioFormulariosClientes.obtenerTotalFormularios(_contexto));
                dicDatosDeUso[idTipoDatoDeUso.reservaOnline] = Convert.ToString(ServicioCitaOnline.obtenerTotalReservaPredefinida(_contexto));
                dicDatosDeUso[idTipoDatoDeUso.recobros] = Convert.ToString(ServicioOportunidades.obtenerNumeroTotal(_contexto.instancia, empresa.icodprocu, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros));
                dicDatosDeUso[idTipoDatoDeUso.compras] = Convert.ToString(ServicioOportunidades.obtenerNumeroTotal(_contexto.instancia, empresa.icodprocu, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Compras));
                dicDatosDeUso[idTipoDatoDeUso.historiaClinica] = Convert.ToString(ServicioHistorial.obtenerNumeroTotalHistoriaClinica(_contexto));
                dicDatosDeUso[idTipoDatoDeUso.historialTipoClases] = Convert.ToString(ServicioHistorial.obtenerNumeroTotalHistorialCH(_contexto.instancia, empresa.icodprocu, "Horario de Clases"));

                // Appends this company's block to datosXML; nothing is sent from here.
                ConvertToXML(dicDatosDeUso);
            });
        }

        /// <summary>
        /// Writes one element per dictionary entry between DatosEmpresa tags, with the enum name as
        /// both the opening and closing tag. For example clientes with value "120" becomes
        /// &lt;clientes&gt;120&lt;/clientes&gt;. Values are placed between the tags exactly as
        /// stored.
        /// </summary>
        private void ConvertToXML(Dictionary<idTipoDatoDeUso, String> dicDatosDeUso)
        {
            datosXML += "<DatosEmpresa>" + Environment.NewLine;
            foreach (var kvp in dicDatosDeUso)
            {
                datosXML += String.Format("<{0}>{1}</{2}>", kvp.Key.ToString(), kvp.Value, kvp.Key.ToString()) + Environment.NewLine;
            }
            datosXML += "</DatosEmpresa>" + Environment.NewLine;
        }

        /// <summary>
        /// Builds the full document: the XML declaration, a DatosUso root with its namespace, a
        /// DatosGenerales section for the installation, then every company block already in
        /// datosXML. It is reached only after at least one block was built.
        /// </summary>
        private String crearXML()
        {
            String xml = @"<?xml version=""1.0"" encoding=""utf-8"" standalone=""no""?>" + Environment.NewLine;
            xml += @"<DatosUso xmlns=""http://usage.example/"" >" + Environment.NewLine;
            xml += @"<DatosGenerales>" + Environment.NewLine;
            // Client code of the installation, read through obtenerIcodcli on each call.
            xml += String.Format(@"<icodcli>{0}</icodcli>", Convert.ToString(obtenerIcodcli())) + Environment.NewLine;
            // Whatever DocumentacionSeparada returns for the instance is converted to a 16-bit
            // integer for the DocSeparada element.
            xml += String.Format(@"<DocSeparada>{0}</DocSeparada>", Convert.ToInt16(ObtenerConfiguracion.DocumentacionSeparada(_instancia))) + Environment.NewLine;
            // tipoRutaDefecto from the general configuration is written as its integer value, not
            // its name.
            xml += String.Format(@"<DocPersonalizada>{0}</DocPersonalizada>", Convert.ToString((int)ConfigGenerales.tipoRutaDefecto)) + Environment.NewLine;
            xml += @"</DatosGenerales>" + Environment.NewLine;
            xml += datosXML;
            xml += @"</DatosUso>" + Environment.NewLine;
            return xml;
        }

        private void enviarPeticion()
        {
            // The document is built immediately before sending, so it contains whatever datosXML
            // holds at that point.
            String xml = crearXML();
            var request = (HttpWebRequest)WebRequest.Create(URL);

            request.ContentType = "text / xml; encoding = 'utf-8'";
            var bytes = System.Text.Encoding.ASCII.GetBytes(xml);
            // ContentLength is set from the byte count before the body is written, and the body
            // written below has exactly that many bytes.
            request.ContentLength = bytes.Length;
            request.Method = "POST";

            using (var stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
            }

            // For error status codes HttpWebRequest.GetResponse throws WebException; that
            // exception reaches iniciarProceso's send catch and is logged.
            var response = (HttpWebResponse)request.GetResponse();

            // The response body is read only when the status is OK.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var stream = response.GetResponseStream();
                using (var reader = new StreamReader(stream))
                {
                    string output = reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Looks up the installation's OneToOne record using the instance from
        /// AppContext.ContextoUsu and returns its icodcli, which crearXML writes into
        /// DatosGenerales.
        /// </summary>
        private int obtenerIcodcli()
        {
            OneToOne oneToOne = ServicioOneToOne.buscarOneToOneInstalacion(AppContext.AppContext.ContextoUsu.instancia);            
            return oneToOne.icodcli;
        }
    }
}
