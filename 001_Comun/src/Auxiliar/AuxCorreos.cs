/*
 * Builds and sends emails for clients, expedients, opportunities and card payments, and links
 * dragged emails to client or expedient activities. The send methods gather codes, addresses and
 * activity text from the data services and pass them to EnviarDatos or EnviarAdjuntosCorreo, which
 * perform the send. Template-based sends first obtain a template id from AuxPlantillasCorreo, and
 * a result of -1 makes the caller stop without sending. Most methods read the instance, company
 * and operator from the static AppContext. AsociarCorreos fetches each dragged message through
 * ObtenerCorreo, links it, and can then move the IMAP originals to another folder.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using Florentis;
using Modelo;
using Modelo.Entidades;
using ModeloCloudClienteServidor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using Comun.Adjuntos;
using System.Windows.Forms;
using Comun.PlantillasCorreo.Auxiliar;
using Comun.AppContext;
using Modelo.Correo;

using Microsoft.Win32;
using Comun.Auxiliar.EnvioDatos.Correo;
using System.Xml.Serialization;
using Modelo.Gestor;
using Comun.Filtros;
using Controles.DragDrop;
using Comun.Historial;
using Modelo.Servicios.ServicioCorreo;
using Modelo.DocSign.Entidades;
using KeyManager = Modelo.Entidades.KeyManager;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Stateless set of static helpers, so calls need no set-up order beyond a populated AppContext
    /// where a method reads it.
    /// </summary>
    public class AuxCorreos
    {
        /// <summary>
        /// Resolves the recipient address and activity text, then sends through EnviarDatos.
        /// Passing inumexp=12 with a positive iyear loads expedient 12, replaces icodcli with the
        /// expedient's client (0 if it has none) and uses the expedient description as the text.
        /// Without both expedient values, the client code is sent in the expedient-number slot and
        /// year stays -1.
        /// </summary>
        public static void EnviarCorreo(int numEmpresa, int linea = -1, DateTime? dfechaact = null, int inumexp = -1, int iyear = -1, int icodcli = -1, 
            int icodopor = -1, string nombreAdjunto = null, int tipoenvioadjuntos = 0)
        {
            string email = "";
            string actuacion = "";
            int numexp = -1, year = -1;

            // Both expedient values must be positive. If only one of them is positive, the client
            // branch is taken instead.
            if (inumexp > 0 && iyear > 0)
            {
                numexp = inumexp;
                year = iyear;

                expedien exp = ServicioExpedientes.buscarExpediente(AppContext.AppContext.instancia, numEmpresa, numexp, year); //obtengo el expediente
                icodcli = exp.codcliente ?? 0;
                actuacion = exp.descripcion;
            }
            else
                numexp = icodcli;
            
            // The address stays empty when the client code is not positive or the client is not
            // found.
            if (icodcli > 0) //busco el cliente en la bd
            {
                clientes c = ServicioClientes.buscarCliente(AppContext.AppContext.instancia, numEmpresa, icodcli); //obtengo el cliente

                if(c != null)
                    email = c.email;

                // The client's activity description is used only when no expedient value was
                // given, so an expedient description is never overwritten.
                if (inumexp <= 0 && iyear <= 0 && linea > 0 && dfechaact != null)
                {
                    segcli hcli = ServicioHistorial.buscarActuacionCliente(AppContext.AppContext.instancia, numEmpresa, icodcli, dfechaact.Value, linea);
                    actuacion = hcli.sactuacion;
                }
            }

            // A positive opportunity code selects the opportunity overload, and line and date are
            // then not passed. Otherwise line and date identify the activity.
            if( icodopor > 0)
                EnviarDatos.EnviarCorreo(numEmpresa, AppContext.AppContext.operador, numexp, year, tipoenvioadjuntos, email, actuacion, nombreAdjunto, icodopor);
            else
            {
                EnviarDatos.EnviarCorreo(numEmpresa, AppContext.AppContext.operador, numexp, year, tipoenvioadjuntos, email, actuacion, nombreAdjunto, linea: linea, fechaactu:dfechaact);
            }

        }

        /// <summary>
        /// Maps the selection type to a template folder name and lets the user pick a template from
        /// it. Valoraciones uses a fixed folder, ModuloEspecifico uses subnodoPlantillas, and any
        /// other type uses an empty folder name. Callers in this class treat -1 as no template
        /// chosen.
        /// </summary>
        public static int SeleccionarPlantillaCorreo(
            Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla tipoPlantilla,
            string subnodoPlantillas,
            ModulosControl? modulo = null,
            bool bcrearCarpeta = true)
        {
            int idPlantilla = -1;
            string nodoPlantillas = "";

            switch (tipoPlantilla)
            {
                case Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Valoraciones:
                    nodoPlantillas = "Valoraciones";
                    break;
                case Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.ModuloEspecifico:
                    nodoPlantillas = subnodoPlantillas;
                    break;
                default:
                    nodoPlantillas = "";
                    break;
            }

            // bcrearCarpeta is forwarded so the named folder can be created when it does not
            // exist.
            idPlantilla = AuxPlantillasCorreo.SeleccionarIdPlantilla(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, AppContext.AppContext.operador,
                nodoPlantillas, AppContext.AppContext.configuracion, modulo: modulo, bcrearCarpeta: bcrearCarpeta);


            return idPlantilla;
        }

        /// <summary>
        /// Función para enviar un correo de una plantilla seleccionada por usuario
        /// </summary>
        public static void EnviarCorreoConPlantilla(int numEmpresa, Dictionary<string, object> datos, EnviarDatos.TipoEnvioPlantillaCorreo tipoEnvioPlantillaCorreo, 
            int idPlantilla, int cargarVentanaDeAdjuntosEnElLoad, string nombreAdjunto = null, int tipoenvioadjuntos = 0)
        {
            // The third argument is passed as an empty string and the operator code comes from
            // AppContext.
            EnviarDatos.EnviarCorreoConPlantilla(numEmpresa, AppContext.AppContext.operador.CodOpe, "", idPlantilla, datos, tipoEnvioPlantillaCorreo, nombreAdjunto, tipoenvioadjuntos, cargarVentanaDeAdjuntosEnElLoad: cargarVentanaDeAdjuntosEnElLoad);
        }

        /// <summary>
        /// Sends using entity keys rather than loose values. The keys and client go into an item
        /// object, which is wrapped with the operator and folder name before being handed to
        /// EnviarDatos.
        /// </summary>
        public static void EnviarCorreoConPlantilla(int numEmpresa, 
                                                    Dictionary<AuxiliarCorreo.EntidadPlantilla, KeyManager.Key> clavesDatosPlantilla,
                                                    int icodcli, 
                                                    int idPlantilla,
                                                    string subnodoPlantillas, 
                                                    int cargarVentanaDeAdjuntosEnElLoad = 0, 
                                                    string nombreAdjunto = null, 
                                                    int tipoenvioadjuntos = 0)
        {
            // An empty key set returns without building or sending anything.
            if(clavesDatosPlantilla.Count < 1)
                return;


            EnvioDatosItemCorreo datosCorreo = new EnvioDatosItemCorreo(
                numEmpresa, icodcli, 
                clavesDatosPlantilla);

            datosCorreo.IdPlantilla = idPlantilla;
            datosCorreo.CargarVentanaDeAdjuntosEnElLoad = cargarVentanaDeAdjuntosEnElLoad;
            datosCorreo.nombreAdjunto = nombreAdjunto;
            datosCorreo.tipoenvioadjuntos = tipoenvioadjuntos;

            
            EnvioDatosCorreo p = new EnvioDatosCorreo(AppContext.AppContext.operador, subnodoPlantillas, datosCorreo);

            EnviarDatos.EnviarCorreoPlantillaCorreo(AppContext.AppContext.operador, p);
        }

        /// <summary>
        /// Sends a card-payment email. The template is chosen from the "Cobros con Tarjeta" folder,
        /// and a template id of -1 or a null payment ends the call. The payment's inumexp field is
        /// used as the client code, both in the data dictionary and for the send.
        /// </summary>
        public static void EnviarCorreoCobroConTarjeta(string instancia, int numEmpresa, prevcobros cobro, int? icodopor = null,
            int? icodcliAct = null, int? lineaAct = null, DateTime? dfechaAct = null)
        {
            if (cobro == null)
                return;

            int idPlantilla = -1;
            idPlantilla = AuxCorreos.SeleccionarPlantillaCorreo(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.ModuloEspecifico, "Cobros con Tarjeta", bcrearCarpeta: true);

            if (idPlantilla == -1)
                return;

            Dictionary<string, object> datos = new Dictionary<string, object>();

            // Only id and the client code are always added. The other keys are added only when
            // their values exist, so the template entities resolve just what is known.
            datos.Add("id", cobro.id);
            datos.Add("icodcli", cobro.inumexp);

            // Related expedient and year are added only when positive, so 0 and null are both left
            // out.
            if (cobro.inumexprelacionado != null && cobro.inumexprelacionado > 0)
                datos.Add("inumexp", cobro.inumexprelacionado);

            if (cobro.iyearrelacionado != null && cobro.iyearrelacionado > 0)
                datos.Add("iyear", cobro.iyearrelacionado);

            // An opportunity is linked only when the payment carries all three opportunity fields.
            // An explicit icodopor is used as given, and without it the opportunity is looked up
            // from those fields.
            if(cobro.icodcliOpor != null && cobro.lineaOpor != null && cobro.dfechaOpor != null)
            {
                if (icodopor != null)
                    datos.Add("icodopor", icodopor.Value);
                else
                {
                    oporcli opor = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(
                        instancia, numEmpresa,
                        cobro.icodcliOpor.Value, cobro.lineaOpor.Value, cobro.dfechaOpor.Value);

                    datos.Add("icodopor", opor.icodopor);
                }
            }

            // The activity values are copied independently of each other, so any subset may reach
            // the template data.
            if (icodcliAct != null)
                datos.Add("icodcliAct", icodcliAct.Value);

            if (lineaAct != null)
                datos.Add("lineaAct", lineaAct.Value);

            if (dfechaAct != null)
                datos.Add("dfechaAct", dfechaAct.Value);

            int icodcli = cobro.inumexp.Value;


            Dictionary<AuxiliarCorreo.EntidadPlantilla, KeyManager.Key> claves = new Dictionary<AuxiliarCorreo.EntidadPlantilla, KeyManager.Key>();

            // Converts the loose values into entity keys for the payment module. These keys are
            // what the key-based overload receives.
            AuxPlantillasCorreo.AnhadirEntidadesPlantilla(claves, Modelo.Gestor.ModulosControl.PREVISION_DE_COBROS, datos);


            // The folder name must match the one used for template selection above. The last
            // argument keeps the attachment window from loading.
            EnviarCorreoConPlantilla(numEmpresa, claves, icodcli, idPlantilla, "Cobros con Tarjeta", 0);
        }

        /// <summary>
        /// Opens an attachment email for a client or expedient activity, or for a client record
        /// when no activity line and date are given.
        /// </summary>
        public static void EnviarCorreoConAdjuntos(
            int empresa, int? linea = null, DateTime? dfechaact = null, int inumexp = -1, int iyear = -1, int icodcli = -1, 
            int icodopor = -1, string asunto = "", bool soloAdjuntosDeFicha = false
            )
        {

            DataTable dt = new DataTable();
            bool esCliente = true;
            // Both line and date are needed for the activity path, so linea.Value below cannot be
            // read on a null.
            if (linea != null && dfechaact != null)
            {
                // A positive client code takes priority over expedient values when both are
                // supplied.
                if (icodcli > 0) //si se ha mandado el contacto busco los adjuntos que tiene la actuación
                {
                    if (soloAdjuntosDeFicha == false) //de la informacion adicional no sacamos los adjuntos de las actuaciones
                        dt = ServicioAdjuntos.obtenerAdjuntosYDocumentosActuacionCliente(AppContext.AppContext.instancia, empresa, icodcli, dfechaact.Value, linea.Value);
                }
                else if(inumexp > 0 && iyear > 0)
                {
                    // esCliente becomes false only here. The constructors receive its negation as
                    // the expedient flag.
                    esCliente = false;
                    if (soloAdjuntosDeFicha == false) //de la informacion adicional no sacamos los adjuntos de las actuaciones
                        dt = ServicioAdjuntos.obtenerAdjuntosYDocumentosActuacionExpediente(AppContext.AppContext.instancia, empresa, inumexp, iyear, dfechaact.Value, linea.Value);
                }

                // Card-only mode sends with attachment type 1 and no route list. The other mode
                // sends the activity's attachments and documents read into dt with attachment type
                // -1.
                if(soloAdjuntosDeFicha)
                {
                    EnviarAdjuntosCorreo enviarCorreo = new EnviarAdjuntosCorreo(AppContext.AppContext.instancia, empresa, inumexp, iyear,
                        AppContext.AppContext.operador, icodcli, !esCliente, false, dfechaact,
                        linea.Value, cargarVentanaDeAdjuntosEnElLoad: 1, asunto: asunto, tipoAccept: configDocSign.tipoElementoFirmado.ninguno);
                        enviarCorreo.EnviarCorreo();
                }
                else
                {
                    // When neither a client nor an expedient matched, dt is still the empty table
                    // from the start of the method, so no activity routes are added.
                    EnviarAdjuntosCorreo enviarCorreo = new EnviarAdjuntosCorreo(AppContext.AppContext.instancia, empresa, inumexp, iyear,
                        AppContext.AppContext.operador, icodcli, !esCliente, true,dfechaact,
                        linea.Value, cargarVentanaDeAdjuntosEnElLoad: -1, asunto: asunto, tipoAccept: configDocSign.tipoElementoFirmado.ninguno);
                    var rutas = enviarCorreo.ObtenerRutas(dt);
                    enviarCorreo.EnviarCorreo(rutas);
                }
            }
            else
            {
                // Without activity data only a client send happens, carrying the opportunity code.
                // Expedient values alone produce no email.
                if(icodcli > 0)
                {
                    EnviarAdjuntosCorreo enviarCorreo = new EnviarAdjuntosCorreo(AppContext.AppContext.instancia, empresa, -1, -1,
                        AppContext.AppContext.operador, icodcli, false, false, null,
                        -1, cargarVentanaDeAdjuntosEnElLoad: 1, asunto: "", tipoAccept: configDocSign.tipoElementoFirmado.ninguno, codOpor: icodopor);
                    enviarCorreo.EnviarCorreo();
                }
            }

        }

        #region DRAG DROP

        /// <summary>
        /// Returns the message behind one dragged id. IMAP messages are fetched together with their
        /// attachments, and with crearMensaje they are stored and marked read so they get a local
        /// id. Any other source parses the id and loads the stored message.
        /// </summary>
        public static async Task<mail> ObtenerCorreo(string instancia, Operador operador, 
            DragDropCorreos datos, bool yaAsociado,
            CorreosImap correosImap, string idCorreo, bool crearMensaje = true)
        {
            int id;
            mail correo;
            if (datos.EsImap)
            {
                List<Modelo.Servicios.ServicioComun.adjuntoCorreo> listaAdjuntos = new List<Modelo.Servicios.ServicioComun.adjuntoCorreo>();

                // listaAdjuntos is filled by this call and then passed to crearMensaje, so
                // attachments are stored with the message.
                correo = correosImap.obtenerMensaje(datos.Carpeta, idCorreo, listaAdjuntos);

                if (correo != null)
                {
                    correo.operador = operador.CodOpe;
                    // The message is stored as unread and then marked read after it has an id.
                    correo.leido = (short)0;

                    // Messages dragged from the account's sent folder are placed in node 4.
                    if (datos.Carpeta == correosImap.cuenta.carpetaEnviadosIMAP)
                        correo.Node = 4;

                    if (crearMensaje)
                    {
                        id = await ServicioCorreo.crearMensaje(instancia, correo, listaAdjuntos);
                        correo.id = id;
                        ServicioCorreo.marcarMensajeComoLeido(instancia, correo);
                    }
                }
            }
            else
            {
                // The id must be numeric here. int.Parse throws on any other text.
                id = int.Parse(idCorreo);
                correo = ServicioCorreo.buscarMensaje(instancia, id);
                yaAsociado = (correo.origen ?? 0) > 0;
            }

            return correo;
        }

        /// <summary>
        /// Links every dragged email to a client or expedient. Each email is either attached to an
        /// existing activity or gets its own new activity. When the IMAP account is set to do so,
        /// the originals are then moved out of their folder.
        /// </summary>
        public static async Task AsociarCorreos(
            string instancia, int numEmpresa, config configuracion, Operador operador,
            DragDropCorreos datos, bool yaAsociado,
            frmAsociarActuacion frm, int inumExp, int iyear = -1,
            DateTime? fechaActu = null, int? lineaActu = null)
        {
            // An iyear of -1 marks a client link. Any other year marks an expedient link.
            int origen = iyear == -1 ? (int)ServicioCorreo.OrigenAsociacion.Cliente : (int)ServicioCorreo.OrigenAsociacion.Expediente;

            //cuando se necesite asociar categorias y educadoras a un cliente o a un expediente, habría que poner el config temporal en true.
            config configTemp = configuracion.ClonSuperficial();
            // The shallow copy carries the form's done and agenda choices. Only the multi-email
            // branch uses it, so the shared configuration is left unchanged.
            configTemp.actumailrealizada = frm.pnlOpcionesAvanzadas.chkRealizada.Checked;
            configTemp.actumailagenda = frm.pnlOpcionesAvanzadas.chkAgenda.Checked;

            CorreosImap correosImap = null;
            // An IMAP client is built only when the drag carries an account line. Without one,
            // correosImap stays null and the final move is skipped.
            if (datos.EsImap && datos.LineaCuenta != null)
            {
                cuencorreo cuenta = ServicioCorreo.buscarCuentaCorreo(instancia, operador.CodOpe, datos.LineaCuenta.Value);
                correosImap = new CorreosImap(instancia, cuenta);
            }

            foreach (string idCorreo in datos.IdsCorreo)
            {
                mail correo = await ObtenerCorreo(instancia, operador, datos, yaAsociado, correosImap, idCorreo, true);

                // Messages that could not be fetched are skipped, and the remaining ids are still
                // processed.
                if (correo == null)
                    continue;

                if (frm.OpcionSeleccionada == frmSeleccionarFicha.panelAsociarOpcion.asociarExistente)
                {
                    // When no activity was given, these fall back to DateTime's default and 0.
                    DateTime fechaActuacion = fechaActu.GetValueOrDefault();
                    int linea = lineaActu.GetValueOrDefault();
                    ServicioCorreo.asociarMensajeAActuacion(instancia, numEmpresa, correo.id, origen, inumExp, iyear, fechaActuacion, linea);
                }
                else
                {
                    //si selecciona varios correos, no creo una única actuación si no una actuación para cada correo.
                    if (datos.IdsCorreo.Count > 1)
                    {
                        // With several emails, each new activity takes its settings from the
                        // predefined activity and the temporary configuration, not from the form's
                        // text fields.
                        await ServicioCorreo.asociarMensaje(instancia, numEmpresa, correo.id, origen, inumExp,
                            iyear, Comun.AppContext.AppContext.Codusu, frm.pnlOpcionesAvanzadas.CodActuPredef, configTemp,
                            frm.pnlOpcionesAvanzadas.modoAsociacion, icodopor: null, usucrea: Comun.AppContext.AppContext.Codusu, graphContext: Comun.AppContext.AppContext.GraphContext);
                    }
                    else
                    {
                        // With one email, the new activity takes its date, description, times and
                        // type from the form's advanced panel.
                        await ServicioCorreo.asociarMensaje(instancia, numEmpresa, correo.id, origen, inumExp, iyear,
                            Comun.AppContext.AppContext.Codusu, 0, "", frm.pnlOpcionesAvanzadas.chkRealizada.Checked, frm.pnlOpcionesAvanzadas.chkAgenda.Checked,
                            frm.pnlOpcionesAvanzadas.dtpFecha.Value, frm.Nodo, frm.pnlOpcionesAvanzadas.txtDescripcion.Text,
                            frm.pnlOpcionesAvanzadas.txtTiempo.Text, frm.pnlOpcionesAvanzadas.txtHoraInicio.Text,
                            frm.pnlOpcionesAvanzadas.txtHoraFin.Text, frm.pnlOpcionesAvanzadas.tipoActu, frm.pnlOpcionesAvanzadas.CodActuPredef,
                            frm.pnlOpcionesAvanzadas.modoAsociacion, configuracion, icodopor: null, usucrea: Comun.AppContext.AppContext.Codusu, graphContext: Comun.AppContext.AppContext.GraphContext);
                    }

                }
            }


            // The move runs on every dragged id, including any that were skipped above.
            if (correosImap != null && correosImap.cuenta.moverAsociadosIMAP)
            {
                // Moving first means each message exists in the destination folder before it is
                // deleted from the source folder.
                correosImap.moverMensaje(datos.Carpeta, datos.IdsCorreo, correosImap.cuenta.carpetaAsociadosIMAP);
                correosImap.borrarMensaje(datos.Carpeta, datos.IdsCorreo);
            }

        }

        #endregion

        /// <summary>
        /// Expands a ';'-separated recipient field. Each trimmed entry that is not a valid address
        /// is treated as a contact group name and replaced by the group's addresses. For example,
        /// one valid address plus a group with three members gives four entries, each followed by
        /// "; ".
        /// </summary>
        public static string ReemplazarGrupoPorCorreo(string campo, string instancia, int icodope)
        {
            //separamos el campo por posibles delimitadores ";"
            string[] arrayArrobas = campo.Split(';');
            //si es un grupo lo obtenemos, si es un correo lo dejamos tal cual
            string texto = "";
            foreach (string correo in arrayArrobas)
            {
                // Valid addresses are never looked up as groups, so a group name shaped like an
                // address would not be expanded.
                if (!Modelo.Conversores.Cadenas.esEmailValido(correo.Trim()))
                {
                    //obtenemos las direcciones de correo del grupo
                    List<Modelo.DAOs.GruposContactosDao.DireccionCorreo> listaCorreos = Modelo.Factorias.Servicios.ServicioGruposContactos.ObtenerDestinatariosDeGrupo(instancia, correo.Trim(), icodope);
                    foreach (Modelo.DAOs.GruposContactosDao.DireccionCorreo correoDir in listaCorreos)
                    {
                        texto += correoDir.ToString() + "; ";
                    }
                }
                else
                {
                    texto += correo.Trim() + "; ";
                }
            }
            return texto;
        }

        /// <summary>
        /// Sends an attachment email through correoFactory, optionally through a template chosen by
        /// the user. For opportunities, codCliSubDirectorio carries the client code and icod
        /// carries the opportunity code.
        /// </summary>
        public static void EnviarCorreo(AdjuntosAuxiliar.TipoAdjunto tipo, Operador operador, List<string> rutas,
            EnviarAdjuntosCorreo correoFactory, config configuracion,
            int? codCliSubDirectorio = -1, int icod = -1, configDocSign.tipoElementoFirmado tipoAccept = configDocSign.tipoElementoFirmado.ninguno, 
            bool usarPlantillaCorreo = false)
        {
            string instancia = AppContext.AppContext.instancia;
            int numEmpresa = AppContext.AppContext.numEmpresa;
            int icodCliente = icod;
            int tipocac = -1;

            bool esEnvioOportunidad = tipo == AdjuntosAuxiliar.TipoAdjunto.Oportunidades;
            if(esEnvioOportunidad)
            {
                icodCliente = codCliSubDirectorio.Value;
                tipocac = icod;
            }

            bool subnodoActu = false;

            // Template selection and checks happen only when usarPlantillaCorreo is true.
            // Otherwise the factory sends the routes with its subject unchanged.
            bool notificarFirma = usarPlantillaCorreo;

            if (notificarFirma)
            {
                string nodoPlantilla = "";
                int idPlantilla;
                // With no accept type, the folder follows the attachment type. Document and
                // notification accepts use one accept folder, and email accepts use another.
                switch (tipoAccept)
                {
                    case configDocSign.tipoElementoFirmado.ninguno: 
                        nodoPlantilla = ObtenerNodoPlantilla(tipo);
                        break;
                    case configDocSign.tipoElementoFirmado.documento:
                    case configDocSign.tipoElementoFirmado.Notificacion:
                        nodoPlantilla = "MN Accept#Adjuntos";
                        subnodoActu = true;
                        break;
                    case configDocSign.tipoElementoFirmado.correo:
                        nodoPlantilla = "MN Accept#Correos";
                        subnodoActu = true;
                        break;
                }

                idPlantilla = AuxPlantillasCorreo.SeleccionarIdPlantilla(instancia, numEmpresa, operador, nodoPlantilla, configuracion, 
                    bcrearCarpeta: true);

                // Cancelling the template choice aborts the whole send.
                if (idPlantilla == -1)
                    return;

                // Accept templates must contain the link macro for their kind. When it is missing,
                // the user is told and nothing is sent.
                switch (tipoAccept)
                {
                    case configDocSign.tipoElementoFirmado.documento:
                    case configDocSign.tipoElementoFirmado.Notificacion:
                        if (!Modelo.Correo.AuxiliarCorreo.existeMacro(instancia, idPlantilla, "TextoEnlaceDocumento", "AuxDocSign", Modelo.Correo.AuxiliarCorreo.EntidadPlantilla.FirmaOnline, false))
                        {
                            MessageBoxHelper.ShowInfo("La plantilla seleccionada no es válida para Mail Accept. Debe contener el campo \"Aceptar Documento\"");
                            return;
                        }
                        break;
                    case configDocSign.tipoElementoFirmado.correo:

                        if (!Modelo.Correo.AuxiliarCorreo.existeMacro(instancia, idPlantilla, "TextoEnlaceCorreo", "AuxDocSign", Modelo.Correo.AuxiliarCorreo.EntidadPlantilla.FirmaOnline, false))
                        {
                            MessageBoxHelper.ShowInfo("La plantilla seleccionada no es válida para Mail Accept. Debe contener el campo \"Aceptar Correo\"");

                            return;
                        }
                        break;
                }

                // The subject becomes a marker carrying the template id, so a template id of 7
                // gives "[%plantilla%correo]=7" as the subject.
                correoFactory.Asunto = "[%plantilla%correo]=" + idPlantilla;
            }

            //envia el correo dependiendo del tipo de adjunto que sea
            correoFactory.EnviarCorreo(rutas);
        }

        /// <summary>
        /// Maps an attachment type to its template folder. Ninguno and any unlisted type give an
        /// empty name, and activity types share the history folder.
        /// </summary>
        private static string ObtenerNodoPlantilla(AdjuntosAuxiliar.TipoAdjunto tipoAdjunto)
        {
            string nodo = "";
            switch (tipoAdjunto)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Ninguno:
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                    nodo = "Clientes/Potenciales";
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                    nodo = "Expedientes";
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
                    nodo = "Historial";
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                case AdjuntosAuxiliar.TipoAdjunto.BoletinOportunidad:
                    nodo = "Oportunidades";
                    break;
                default:
                    break;
            }

            return nodo;
        }
    }

}
