/*
 * Opens a WhatsApp message for a client from the desktop app. Each sender method first settles on
 * a template id, either from a stored setting or from the template dialog, and may ask the user
 * which mobile to use. It then passes the ids and the session values from AppContext to
 * AuxWhatsapp.ComunicarWhatsapp, which returns a link and an error text. When the error is empty
 * and the link is not, the link is started as a process; otherwise the error is shown in a message
 * box. ObtenerDestinatario takes the same inputs but only returns recipient data.
 */
using Modelo;
using Modelo.DocSign.Entidades;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Modelo.Plantillas;
using Modelo.Servicios;
using PlantillasPDF;
using System;
using System.Data;
using System.Diagnostics;
using static Comun.AppContext.AppContext;
using static Comun.PlantillasAgenda.frmPlantillasAgenda;
using static Modelo.Servicios.ServicioPlantillas.ServicioPlantillas;

namespace Comun.WhatsApp
{
    using static Modelo.Factorias.Servicios;
    public class WhatsApp
    {
        /// <summary>
        /// Config key for acceptance messages; its stored valor is used as a WhatsApp template id.
        /// </summary>
        public const string CONFIG_PLANTILLA = "AceptacionWhatsappConfigPlantilla";
        /// <summary>
        /// Returns false at once if the template dialog is cancelled. Otherwise the result depends
        /// only on err, so it is true when err is blank even if no link was opened.
        /// </summary>
        public static bool EnviarWhatsApp(string instancia, int numEmpresa, int icodcli, int? lineaAct = null, DateTime? fechaActu = null, int? inumExp = null, int? iyear = null, int? icodpro = null, int? icodabo = null, int? icodclicon = null, bool enviarConpredeterminada = false, int? idprevcobros = null, int? icodOpor = null)
        {
            int idPlantillaWhatsapp = 0;
            bool tienePredeterminada = false;
            // The default template is stored under the plantillaDef.plantillaWhatsapp name, and a
            // valor of 0 means no default is set.
            configplantillas configPredeterminada = ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, plantillaDef.plantillaWhatsapp.ToString());

            //buscamos si hay predeterminada
            if (configPredeterminada != null && configPredeterminada.valor != 0)
            {
                var plant = ServicioRecordatorios.buscarPlantillaWhatsapp(instancia, numEmpresa, configPredeterminada.valor);
                // A default counts only if a template with that id still exists. An id pointing to
                // a missing template falls back to the dialog.
                tienePredeterminada = (plant != null);
            }

            // The dialog opens unless the caller asked for the default and one exists. For
            // example, with enviarConpredeterminada true but tienePredeterminada false, the user
            // still has to pick a template.
            if (!enviarConpredeterminada || !tienePredeterminada)
            {
                using (var frm = new PlantillasAgenda.frmPlantillasAgenda(instancia, numEmpresa, PlantillasAgenda.TipoRecordatorio.Recordatorio, true))
                {
                    frm.MostrarPredeterminada = true;
                    frm.MostrarAsunto = false;
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        idPlantillaWhatsapp = frm.PlantillaSeleccionada.id;
                    else
                        return false;
                }
            }
            else
            {
                idPlantillaWhatsapp = configPredeterminada.valor;
            }

            string movilSeleccionado = null;
            // Only Cliente and Potencial clients get the mobile choice. Other types, or cancelling
            // that dialog, leave movilSeleccionado null, and sending still goes ahead with a null
            // movil.
            var tipoCliente = ServicioClientes.ObtenerTipoCliente(instancia, numEmpresa, icodcli);
            if (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente || tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial)
            {
                DataTable listaContactosWhatsapp = ServicioClientes.ObtenerListaContactosWhatsapp(instancia, numEmpresa, icodcli);
                using (frmSeleccionarMovil frm = new frmSeleccionarMovil(icodcli, listaContactosWhatsapp))
                {
                    // The mobile dialog is skipped when the contact list offers nothing to choose.
                    if (frm.ExistenDatosSeleccionables)
                    {
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            movilSeleccionado = AuxWhatsapp.FormatearTelefono(frm.MovilSeleccionado);
                    } 
                }
            }

            string err = null;
            // Besides the record ids, this passes the session operator, user, configuration and
            // user code from the static AppContext import, plus the chosen mobile.
            string enlace = AuxWhatsapp.ComunicarWhatsapp(instancia, numEmpresa, idPlantillaWhatsapp, icodcli, lineaAct, fechaActu, out err,
                this_gestiona_documento: true, this_guid_documento: "", this_numexp: inumExp, this_year: iyear, this_codpro: icodpro, this_codabo: icodabo, this_codclicon: icodclicon,
                this_operador: operador, this_miusuario: MiUsuario, this_configuracion: AppContext.AppContext.configuracion, this_idusu: Codusu, 
                this_idprevcobros: idprevcobros, this_icodOpor: icodOpor, movil: movilSeleccionado);
            if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(enlace))
            {
                // The returned link is used as the file name of a started process.
                ProcessStartInfo sInfo = new ProcessStartInfo(enlace);
                Process.Start(sInfo);
            }
            else
            {
                Auxiliar.MessageBoxHelper.ShowError(err);
            }

            return string.IsNullOrWhiteSpace(err);
        }
        public static AuxWhatsapp.DestinatarioWhatsapp ObtenerDestinatario(string instancia, int numEmpresa, int? idPlantillaWhatsapp, int icodcli, int? lineaAct = null, DateTime? fechaActu = null, int? inumExp = null, int? iyear = null, int? icodpro = null, int? icodabo = null, int? icodclicon = null, int? idprevcobros = null, int? icodOpor = null, bool soloDatos = false) {

            // A missing template id throws before any lookup is made.
            if (!idPlantillaWhatsapp.HasValue) throw new Exception("Plantilla Whatsapp no encontrada");
            
            string err = null;

            // The error text from the lookup is discarded; only the recipient object is returned.
            return AuxWhatsapp.ObtenerDestinatarioWhatsapp(instancia, numEmpresa, idPlantillaWhatsapp.Value, icodcli, lineaAct, fechaActu, out err,
                this_gestiona_documento: true, this_guid_documento: "", this_numexp: inumExp, this_year: iyear, this_codpro: icodpro, this_codabo: icodabo, this_codclicon: icodclicon,
                this_operador: operador, this_miusuario: MiUsuario, this_configuracion: AppContext.AppContext.configuracion, this_idusu: Codusu,
                this_idprevcobros: idprevcobros, this_icodOpor: icodOpor, soloDatos:soloDatos);
        }
        /// <summary>
        /// Sends a WhatsApp message tied to a signed element such as a budget, identified by
        /// guidDocumento and tipo. It returns nothing, so every failure surfaces only through the
        /// message box.
        /// </summary>
        public static void EnviarWhatsAppAceptacion(string instancia, int numEmpresa, int icodcli, int? lineaAct = null, DateTime? fechaActu = null, 
            string guidDocumento = "", bool seleccionarPlantilla = false, configDocSign.tipoElementoFirmado tipo = configDocSign.tipoElementoFirmado.presupuesto, Operador operador = null)
        {
            // A value of -1 is the marker for "no template resolved yet".
            int idPlantillaWhatsapp = -1;
            string err = null;

            // Passing seleccionarPlantilla as true skips the stored setting and forces the dialog.
            if (!seleccionarPlantilla)
            {
                ConfigValores configPlantilla = ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, CONFIG_PLANTILLA);
                if (configPlantilla != null && configPlantilla.valor.HasValue)
                {
                    var plant = ServicioRecordatorios.buscarPlantillaWhatsapp(instancia, numEmpresa, configPlantilla.valor.Value);
                    if (plant != null) idPlantillaWhatsapp = plant.id;
                }
            }
            // This branch is also reached when the setting is missing, has no value, or names a
            // template that no longer exists.
            if (idPlantillaWhatsapp == -1)
            {
                //otro caso seleccionamos manualmente
                using (var frm = new PlantillasAgenda.frmPlantillasAgenda(instancia, numEmpresa, PlantillasAgenda.TipoRecordatorio.Recordatorio, true))
                {
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        idPlantillaWhatsapp = frm.PlantillaSeleccionada.id;
                    else
                        err = "No se ha seleccionado plantilla";
                }
            }

            string enlace = null;
            // A cancelled dialog sets err, so ComunicarWhatsapp is not called and the message box
            // shows that text.
            if (err == null)
            {
                // Here operador is the method argument, not the session value, and no case, year
                // or collection ids are passed.
                enlace = AuxWhatsapp.ComunicarWhatsapp(instancia, numEmpresa, idPlantillaWhatsapp, icodcli, lineaAct, fechaActu, out err,
                                    this_gestiona_documento: true, this_guid_documento: guidDocumento,
                                    this_operador: operador, this_configuracion: AppContext.AppContext.configuracion, this_idusu: Codusu,this_tipoElemFirmado: tipo);
            }
            if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(enlace))
            {
                ProcessStartInfo sInfo = new ProcessStartInfo(enlace);
                Process.Start(sInfo);
            }
            else
            {
                Auxiliar.MessageBoxHelper.ShowError(err);
            }
        }
        /// <summary>
        /// Sends free text with no template: -1 is passed as the template id, document handling is
        /// off, and movil is passed on exactly as given.
        /// </summary>
        public static bool EnviarWhatsAppEnlace(string instancia, int numEmpresa, int icodcli, string texto, string movil = "")
        {
            string err = null;

            string enlace = AuxWhatsapp.ComunicarWhatsapp(instancia, numEmpresa, -1, icodcli, null, null, out err, this_gestiona_documento: false,texto:texto, this_tipoElemFirmado:configDocSign.tipoElementoFirmado.presupuesto, movil:movil);
            if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(enlace))
            {
                ProcessStartInfo sInfo = new ProcessStartInfo(enlace);
                Process.Start(sInfo);
            }
            else
            {
                Auxiliar.MessageBoxHelper.ShowError(err);
            }

            return string.IsNullOrWhiteSpace(err);
        }
        /// <summary>
        /// Opens the template dialog with an extra true flag and reports only whether it closed
        /// with OK.
        /// </summary>
        public static bool SeleccionarPlantillaPredeterminadaWhatsApp(string instancia, int numEmpresa) {
            using (var frm = new PlantillasAgenda.frmPlantillasAgenda(instancia, numEmpresa, PlantillasAgenda.TipoRecordatorio.Recordatorio, true, true))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return true;
                else
                    return false;
            }
        }
    }
}
