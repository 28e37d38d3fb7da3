/*
 * Sends a batch of emails, one pass per row of datos, and shows each send as a grid row with a
 * status icon, an attachment count and a shared progress bar. When the window is shown, Procesar
 * runs on the UI thread. For each row it asks ObtenerDestinatarios for recipients, which also
 * filters repeated addresses through destinatariosEnviados across all rows, and then hands them to
 * ProcesarDestinatarios. That method gathers attachments, fills template fields, optionally
 * uploads documents for signature, waits the account delay, sends through EnvioCorreos and records
 * the result. Before the form loads, callers must set cuenta, mensaje, datos and total. Load then
 * runs Inicializar, which loads configuracion and may create a campaign. The Cancel button and the
 * stop-on-error box are polled between sends, and closing is refused while a batch runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Comun.Adjuntos;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Auxiliar.EnvioDatos.Emailer;
using Comun.DocManager;
using Comun.Emailer;
using Comun.PlantillasCorreo.Auxiliar;
using Comun.PlantillasWord.Auxiliar;
using Comun.Properties;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Correo;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.DAOs.Factorias;
using Modelo.DocSign;
using Modelo.DocSign.Entidades;
using Modelo.Emailer;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Plantillas;
using Modelo.PlantillasWord.Auxiliar;
using static Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos;
using static Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioEmailer;
using Modelo.Servicios.ServicioFacturacion;

namespace Comun.Emailer.Forms
{
    /// <summary>
    /// One instance handles one batch. The duplicate-address set, the counters and the shared mail
    /// object all live for the life of the form, so reusing an instance carries that state into the
    /// next run.
    /// </summary>
    public class frmEnviarRecibir : Form
    {
        #region Propiedades
        /// <summary>
        /// Each of these accessors reads the shared AppContext or service factory at the moment of
        /// access, so the values follow the current context instead of being captured when the form
        /// is built.
        /// </summary>
        private static string _instancia { get { return AppContext.AppContext.instancia; } }
        private static int _numEmpresa { get { return AppContext.AppContext.numEmpresa; } }
        private Operador _operador { get { return AppContext.AppContext.operador; } }
        private config _configuracion { get { return AppContext.AppContext.configuracion; } }
        private static ServicioEmailer SvcEmailer => Modelo.Factorias.Servicios.ServicioEmailer;
        private static ServicioFacturacion SvcFacturacion => Modelo.Factorias.Servicios.ServicioFacturacion;
        private static ServicioClientes SvcClientes => Modelo.Factorias.Servicios.ServicioClientes;
        #endregion

        #region Campos
        /// <summary>
        /// Positions in gridTareas that match the column order added in InitializeComponent: the
        /// status image column first and the attachment-count column fourth.
        /// </summary>
        private const int CELL_ESTADO_INDEX   = 0;
        private const int CELL_ADJUNTOS_INDEX = 3;

        /// <summary>
        /// Set only by btnCancelar_Click. Procesar checks it before each row and Esperar checks it
        /// every half second, so a cancel takes effect at the next check, not during a send.
        /// </summary>
        private bool cancelar = false;
        /// <summary>
        /// True while Procesar runs. FormClosing refuses to close the window while it is set, and
        /// cancelarProceso and the end of Procesar clear it.
        /// </summary>
        private bool enProceso = false;
        /// <summary>
        /// This copy is the one read by Inicializar, ObtenerDestinatarios, GuardarCorreoEnviado and
        /// the failure path. When it is true, no campaign, history entry or failure record is
        /// created, and the full address list is not loaded.
        /// </summary>
        private bool esFichero = false;
        /// <summary>
        /// Addresses already used in this run, stored upper-cased so that letter case does not
        /// matter. ObtenerDestinatarios adds to it only when configuracion.evitarenvioduplicados is
        /// set, but it checks the set for the row's own address whatever that setting is.
        /// </summary>
        private HashSet<string> destinatariosEnviados = new HashSet<string>();

        private bool _esFichero = false;
        /// <summary>
        /// Online-signature mode. Each row must carry a rutaAdjunto path ending in .pdf. That file
        /// is uploaded per recipient, the body becomes the returned link text, each recipient gets
        /// exactly one pass, and rows whose address was already used are not rejected.
        /// </summary>
        private bool _esFirmaOnline = false;
        /// <summary>
        /// The full table given to the constructor. reemplazarPlantillas reads the customer name
        /// from it, and the attached-files module looks up matching rows in it. The rows actually
        /// processed come from the public datos array.
        /// </summary>
        private DataTable _tabla;
        private ModulosControl _moduloOrigen;
        /// <summary>
        /// Chooses the base attachments for each recipient. The two invoice values load the stored
        /// invoice files, where the "Antiguas" value keeps only the row with the highest idadjun.
        /// Any other value loads customer attachments by mensaje.tipo and its dates.
        /// </summary>
        private AdjuntosEmailer _adjuntosFactura;
        /// <summary>
        /// The column read as the item id when recipients come from contacts, collection forecasts
        /// or delivery notes.
        /// </summary>
        private string _campoID;
        private EntidadPlantilla _entidadPlantilla;
        /// <summary>
        /// Campaign type. CampanhaPersonalizada skips the actual send in ProcesarDestinatarios but
        /// still records the mail and counts it as correct. Inicializar passes the account class
        /// and date filters to GenerarCampaña only for non-mass campaigns.
        /// </summary>
        private ETipoCampanha _tipo;

        #region Información de las cuentas y de los correos

        /// <summary>
        /// Must be set before the form loads: Load and Inicializar close the form without sending
        /// when it is null. Its address, display name and delay between sends are all read during
        /// processing.
        /// </summary>
        public cuenemailer cuenta = null;
        /// <summary>
        /// Loaded by Inicializar for the current operator and read throughout processing, so
        /// Procesar must not run before Inicializar has completed.
        /// </summary>
        private confemailer configuracion = null;
        /// <summary>
        /// Source of the subject, body, attachments, type and signature mode. Template replacement
        /// writes into texto and asunto, so each send pass restores texto from the saved template
        /// text first.
        /// </summary>
        public mensajeEmailer mensaje = null;
        /// <summary>
        /// Rows sent by Procesar. Each row needs icodcli, snombrecli and email, plus the key
        /// columns that the source module reads, such as inumfactura, yearfact and codsubusu for
        /// invoices.
        /// </summary>
        public DataRow[] datos = null;
        public bool soloPDF = false;
        /// <summary>
        /// Denominator of the progress figures. It must be above zero before a non-silent Procesar
        /// begins, because ponerProgreso divides by it on the first call. Procesar then raises it
        /// per row as described there.
        /// </summary>
        public int total = 0;

        public DocManager.frmPrincipal padre = null;

        // Para las plantillas. Reemplazar plantillas por campos
        public EnvioDatosEmailer datosCampaña = null;

        // Para actualizar los envíos del correo en caso de campaña
        public int? idCampaña = null;

        // Para la impresión de las plantillas
        public string rutaPlan = null;
        /// <summary>
        /// When set, a document is generated from this template for each recipient (invoice,
        /// collection forecast or customer submodule) and added to the attachments.
        /// </summary>
        public int? idPlantilla = null;
        public bool imprimirEnPDF = false;

        /// <summary>
        /// These four values reach GenerarCampaña only for non-mass campaigns. The mass-campaign
        /// call passes null for the class and both dates.
        /// </summary>
        public bool? seleccionMultiple = true;
        public ClaseCuenta? claseCuenta = null;
        public DateTime? fecha1 = null;
        public DateTime? fecha2 = null;
        #endregion

        /// <summary>
        /// Set from Procesar's argument. When true, progress, grid rows, the countdown and status
        /// icons are skipped, and the sending step uses grid position 0.
        /// </summary>
        private bool _silent = false;
        #endregion

        #region Constructor
        public frmEnviarRecibir(
            DataTable datos, 
            EnvioDatosEmailer datosCampaña, 
            ModulosControl moduloOrigen, 
            bool esFichero, 
            bool esFirmaOnline, 
            AdjuntosEmailer adjuntosFactura = AdjuntosEmailer.FicheroeifacturasCliente, 
            EntidadPlantilla entidadPlantilla = EntidadPlantilla.Entidad, 
            string campoID = "id",
            ETipoCampanha tipo = ETipoCampanha.CampanhaMasiva)
        {
            _tabla = datos;
            _moduloOrigen = moduloOrigen;
            _esFichero = esFichero;
            this.esFichero = esFichero;
            _esFirmaOnline = esFirmaOnline;
            this.datosCampaña = datosCampaña;
            _adjuntosFactura = adjuntosFactura;
            _campoID = campoID;
            _entidadPlantilla = entidadPlantilla;
            _tipo = tipo;

            InitializeComponent();
        }
        #endregion

        #region Generales

        /// <summary>
        /// Both figures use integer division. For example, 3 sent and 1 failed out of a total of 8
        /// gives 400 / 8 = 50%. The bar keeps its default range of 0 to 100, so the value stays
        /// valid while sent plus failed does not exceed total. DoEvents repaints the window because
        /// sending runs on the UI thread.
        /// </summary>
        private void ponerProgreso(int numero, int erroneos)
        {
            if (!_silent)
            {
                lblProgreso.Text = "Correos enviados correctamente: " + numero + ". No enviados: " + erroneos + ". " +
                                   "Progreso global: " + (((100*(erroneos + numero))/total)) + "%.";
                barraProgreso.Value = (100 * (numero + erroneos)) / total;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Adds a row with a blank status image and scrolls so that the new row is visible with up
        /// to four rows above it. At position 10 the first visible row becomes 6; at position 2 it
        /// stays 0.
        /// </summary>
        private void anhadirTarea(string nombre, string correo)
        {
            gridTareas.Rows.Add(new object[] {Resources.blanco, nombre, correo});
            int pos = gridTareas.Rows.Count - 1;
            gridTareas.Rows[pos].Selected = true;
			gridTareas.FirstDisplayedScrollingRowIndex = pos < 4? 0: pos - 4;
            Application.DoEvents();
        }

        /// <summary>
        /// Close called during Load does not end this method. The second null check is what keeps
        /// Inicializar from running without an account.
        /// </summary>
        private void frmEnviarRecibir_Load(object sender, EventArgs e)
        {
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[]{btnCancelar, btnSalir}, null, false, this, pnlBotones);

            if (cuenta == null)
            {
                MessageBox.Show("Debe configurar una cuenta predeterminada antes de poder enviar correos", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }

            if (cuenta != null)
                Inicializar();
        }
        /// <summary>
        /// Public so that a caller can prepare the form without the Load event, for example before
        /// a silent Procesar. A campaign is created only when sending is not file-based and
        /// configuracion.crearactuacionenvio is set, and in that case datosCampaña must not be null
        /// because its keys are read first.
        /// </summary>
        public void Inicializar()
        {
            if (cuenta == null)
            {
                MessageBox.Show("Debe configurar una cuenta predeterminada antes de poder enviar correos", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }
            
            configuracion = SvcEmailer.obtenerConfiguracionEmailer(_instancia, _operador.CodOpe);

            if (!esFichero && configuracion.crearactuacionenvio)
            {
                List<codigosCampana> claves = datosCampaña.ObtenerClaves(_moduloOrigen);
                // Non-mass campaigns always get a new campaign id (null is passed as the id)
                // together with the class and date filters. Mass campaigns pass the current
                // idCampaña and no filters.
                if (_tipo != ETipoCampanha.CampanhaMasiva)
                    idCampaña = SvcEmailer.GenerarCampaña(_instancia, _numEmpresa, cuenta, mensaje, null, idPlantilla, claves, AppContext.AppContext.GraphContext, _tipo, _adjuntosFactura, claseCuenta, fecha1, fecha2, soloPDF, imprimirEnPDF, seleccionMultiple);
                else
                    idCampaña = SvcEmailer.GenerarCampaña(_instancia, _numEmpresa, cuenta, mensaje, idCampaña, idPlantilla, claves, AppContext.AppContext.GraphContext, _tipo, _adjuntosFactura, null, null, null, soloPDF, imprimirEnPDF, seleccionMultiple);
            }
        }
        #endregion

        #region Procesar
        /// <summary>
        /// Re-enables Salir and clears enProceso, so the FormClosing handler lets the window close
        /// after a cancel.
        /// </summary>
        private void cancelarProceso()
        {
            Text = "Proceso cancelado";
            btnCancelar.Enabled = false;
            btnSalir.Enabled = true;
            enProceso = false;
        }

        /// <summary>
        /// Converts the field markers in the text and then fills the name, customer code and
        /// address placeholders. tabla must contain a row with that icodcli, because Select returns
        /// an empty array when none matches and indexing it at 0 throws.
        /// </summary>
        public static string reemplazarPlantillas(string texto, int icodcli, string email, DataTable tabla)
        {
            texto = AuxPlantillasCorreo.ConvertirCamposAFormatoMandrill(texto);
            string nombrecliente = tabla.Select("icodcli = " + icodcli)[0]["snombrecli"].ToString();
            return texto.Replace("*|snombrecli|*", nombrecliente).Replace("*|icodcli|*", icodcli.ToString()).Replace("*|email|*", email);
        }

        /// <summary>
        /// OFICIAL reads invoice attachments. The five proforma-style classes read proforma
        /// attachments, passing the enum value as an int type code. Any other class yields an empty
        /// list, which means no extra files.
        /// </summary>
        public static List<string> obtenerAdjuntosCliente(int icodcli, ClaseCuenta clase, DateTime? fecha1, DateTime? fecha2, bool soloPDF)
        {
            switch (clase)
            {
                case ClaseCuenta.OFICIAL:
                    return SvcFacturacion.obtenerAdjuntosFacturasCliente(_instancia, _numEmpresa, icodcli, fecha1, fecha2, soloPDF);
                case ClaseCuenta.PView:
                case ClaseCuenta.Proyectos:
                case ClaseCuenta.PRESUPUESTO:
                case ClaseCuenta.ALBARAN:
                case ClaseCuenta.PEDIDO:
                    return Modelo.Factorias.Servicios.ServicioFacturacion.obtenerAdjuntosProformaCliente(_instancia, _numEmpresa, icodcli, fecha1, fecha2, (int) clase, soloPDF);
                default:
                    return new List<string>();
            }
        }

        /// <summary>
        /// For proformas, serie is converted to an int, so it must be numeric. With masreciente
        /// set, the rows are sorted by idadjun descending and only the first is kept; an empty
        /// table then yields an empty list.
        /// </summary>
        public static List<string> obtenerAdjuntosFactura(int inumfactura, int yearfact, int codsubusu, string serie, bool masreciente = false, ModulosControl modulo = ModulosControl.FACTURAS_CLIENTES)
        {
            List<string> adjuntos = new List<string>();
            
            DataTable adjuntosF;
            if (modulo == ModulosControl.PViewCabCliente)
                adjuntosF = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerAdjuntosProforma(_instancia, _numEmpresa, inumfactura, yearfact, codsubusu, Convert.ToInt32(serie));
            else
                adjuntosF = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerAdjuntosFactura(_instancia, _numEmpresa, inumfactura, yearfact, codsubusu, serie);

            // For example, rows with idadjun 4, 9 and 7 produce only the path for row 9.
            if (masreciente)
            {
                DataRow drAdjuntos = adjuntosF.Select("", "idadjun desc").FirstOrDefault();
                if (drAdjuntos != null)
                    adjuntos.Add(añadirAdjunto(drAdjuntos));
            }
            else
            {
                foreach (DataRow drAdjuntos in adjuntosF.Rows)
                    adjuntos.Add(añadirAdjunto(drAdjuntos));
            }
            
            return adjuntos;
        }

        /// <summary>
        /// Builds the query parameters for the invoice template. The serie parameter's name depends
        /// on the module, and the file parameters are added only when iyear is above zero.
        /// Proformas use the proforma template and attachment types. The path returned by
        /// imprimirPlantilla is what the caller attaches.
        /// </summary>
        public static string CrearAdjuntoFactura(int inumfactura, int yearfact, int codsubusu, string serie, int icodcli, int? inumexp, int? iyear, int idPlantilla, string rutaPlan, bool imprimirEnPDF, bool silent = false, ModulosControl moduloOrigen = ModulosControl.FACTURAS_CLIENTES)
        {
            List<Parametro> pars = new List<Parametro>();
            pars.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            pars.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            pars.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            pars.Add(new Parametro(DbType.String, AuxiliarEmailer.GetCampoSerieTipoProf(moduloOrigen), serie));
            pars.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            if (iyear != null && iyear > 0)
            {
                pars.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
                pars.Add(new Parametro(DbType.Int32, "iyear", iyear));
            }
            tipoPlantilla tipoPlantilla = moduloOrigen == ModulosControl.PViewCabCliente ? tipoPlantilla.ProformaFacturaCabecera : Modelo.Plantillas.tipoPlantilla.FacturaCabecera;
            Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipoAdjunto = moduloOrigen == ModulosControl.PViewCabCliente ? AdjuntosAuxiliar.TipoAdjunto.PedidosClientes : AdjuntosAuxiliar.TipoAdjunto.FacturasCliente;
            return WordHelper.imprimirPlantilla(AppContext.AppContext.ContextoUsu, rutaPlan, (int)idPlantilla, tipoPlantilla, pars, tipoAdjunto, imprimirEnPDF, false, WordHelper.accionImprimir.imprimiryAcceptCorreo, null, null, null, null, null, false, silent, AppContext.AppContext.GraphContext);
        }

        /// <summary>
        /// Generates the collection-forecast document for one forecast id and returns the path of
        /// the produced file.
        /// </summary>
        public static string CrearAdjuntoCobro(int icodcli, int idprevcobro, int idPlantilla, string rutaPlan, bool imprimirEnPDF, bool silent = false)
        {
            return WordHelper.imprimirPlantilla(AppContext.AppContext.ContextoUsu, rutaPlan, idPlantilla, tipoPlantilla.PrevisionCobros, icodcli, idprevcobro, AdjuntosAuxiliar.TipoAdjunto.Cobros, null, null, -1, "", imprimirEnPDF, null, false, WordHelper.accionImprimir.imprimiryAcceptCorreo, null, true, AuxDocWord.tipoPestanaImp.ninguna, null, -1, null, false, silent);
        }

        /// <summary>
        /// Generates a customer-submodule document with the template type chosen by the caller. -1
        /// is passed where the collection variant passes the forecast id.
        /// </summary>
        public static string CrearAdjuntoSubmoduloClientes(int icodcli, int idPlantilla, string rutaPlan, bool imprimirEnPDF, tipoPlantilla tipoPlantilla, bool silent = false)
        {
            return WordHelper.imprimirPlantilla(AppContext.AppContext.ContextoUsu, rutaPlan, idPlantilla, tipoPlantilla, icodcli, -1, AdjuntosAuxiliar.TipoAdjunto.Cliente, null, null, -1, "", imprimirEnPDF, null, false, WordHelper.accionImprimir.imprimiryAcceptCorreo, null, true, AuxDocWord.tipoPestanaImp.ninguna, null, -1, null, false, silent);
        }

        /// <summary>
        /// The file path is the company's specific directory for the row's route type followed
        /// directly by the row's nombre column.
        /// </summary>
        private static string añadirAdjunto(DataRow fila)
        {
            propiedadesAdjun.ETipoRuta tipo = propiedadesAdjun.tipoRutaFromDataRow(fila);
            string ruta = ObtenerConfiguracion.directorio(_instancia, _numEmpresa, ObtenerConfiguracion.tipoDirectorio.Especifico, tipo);
            return ruta + fila["nombre"];
        }

        /// <summary>
        /// The out flag reports a row with nothing to send, and Procesar treats such a row as a
        /// skipped duplicate. There are two modes. With enviartodasdirecciones, every stored
        /// address of the customer is used. Otherwise only the row's own email column is used, and
        /// it is rejected when already in the set, except in online-signature mode.
        /// </summary>
        private List<DestinatarioCorreo> ObtenerDestinatarios(int icodcli, DataRow fila, out bool error)
        {
            HashSet<string> destinatarios = destinatariosEnviados;
            List<DestinatarioCorreo> listaDestinatarios = new List<DestinatarioCorreo>();

            string email = fila["email"].ToString();
            string nombre = fila["snombrecli"].ToString();

            bool error_ = false;
            // Full-address mode, for non-file sends. Blank addresses are skipped. Depending on
            // unicocorreoporcliente, the surviving addresses become either one joined recipient or
            // one recipient each.
            if (!esFichero && configuracion.enviartodasdirecciones)
            {
                DataTable dirCorreos = SvcClientes.obtenerDireccionesCorreo(_instancia, _numEmpresa, icodcli);
                foreach (DataRow drDirCorreo in dirCorreos.Rows)
                {
                    string email_ = drDirCorreo["email"].ToString();

                    if (string.IsNullOrEmpty(email_))
                        continue;
                    // Duplicates are compared in upper case, so differing letter case still counts
                    // as the same address. The set is kept for the whole form, so it covers the
                    // addresses of every customer row.
                    if (configuracion.evitarenvioduplicados && destinatarios.Contains(email_.ToUpper()))
                        continue;

                    if (configuracion.evitarenvioduplicados)
                        destinatarios.Add(email_.ToUpper());

                    // The addresses are joined into a single recipient. For example, a@x and b@x
                    // give "a@x; b@x". DestinatarioCorreo is a struct, so the list element is
                    // copied out, changed and written back, or the change would be lost.
                    if (configuracion.unicocorreoporcliente)
                    {
                        // The first recipient is created with an empty address so the join below
                        // can append to it. The separator is added only once the address is
                        // non-empty, which stops it from starting with "; ".
                        if (listaDestinatarios.Count == 0)
                            listaDestinatarios.Add(AnhadirDestinatarioCorreo("", icodcli, fila));

                        if (!string.IsNullOrEmpty(listaDestinatarios[0].email))
                        {
                            DestinatarioCorreo aux = listaDestinatarios[0];
                            aux.email = aux.email + "; ";
                            listaDestinatarios[0] = aux;
                        }
                        DestinatarioCorreo auxDestinatario = listaDestinatarios[0];
                        auxDestinatario.email = auxDestinatario.email + email_;

                        listaDestinatarios[0] = auxDestinatario;

                        if (configuracion.evitarenvioduplicados)
                            destinatarios.Add(email_.ToUpper());
                    }
                    else
                        listaDestinatarios.Add(AnhadirDestinatarioCorreo(email_, icodcli, fila));
                }
                // Flags the row when no address survived the blank and duplicate filters, for
                // example when every stored address was already used by earlier rows.
                if (listaDestinatarios.Count == 0 || string.IsNullOrEmpty(listaDestinatarios[0].email))
                    error_ = true;
            }
            else
            {
                // Single-address mode. The row's address is not checked for blanks, so with
                // duplicate filtering on, a second row with an empty email is also flagged as
                // repeated.
                if (destinatarios.Contains(email.ToUpper()) && !_esFirmaOnline)
                    error_ = true;
                else
                {
                    listaDestinatarios.Add(AnhadirDestinatarioCorreo(email, icodcli, fila));
                    if (configuracion.evitarenvioduplicados)
                        destinatarios.Add(email.ToUpper());
                }
            }
            error = error_;
            return listaDestinatarios;
        }

        /// <summary>
        /// Builds the file list for one recipient: base attachments first, then at most one
        /// document generated for the source module. Invoice keys are read only for invoice and
        /// proforma modules. For other modules the invoice lookup runs with zero keys and an empty
        /// serie.
        /// </summary>
        private List<string> CargarAdjuntosDestinatario(DataRow fila, DestinatarioCorreo item)
        {
            int icodcli = Convert.ToInt32(fila["icodcli"]);
            
            int inumFatu = 0, yearFatu = 0, codsubusuFatu = 0;
            string serieFatu = string.Empty;
            int? inumexpFatu = null, yearexpFatu = null;
            int? inumPrev = null;
            if (Extension.EsModulo(_moduloOrigen, ModulosControl.FACTURAS_CLIENTES, ModulosControl.PViewCabCliente))
            {
                inumFatu = Convert.ToInt32(fila["inumfactura"]);
                yearFatu = Convert.ToInt32(fila["yearfact"]);
                codsubusuFatu = Convert.ToInt32(fila["codsubusu"]);
                serieFatu = fila[AuxiliarEmailer.GetCampoSerieTipoProf(_moduloOrigen)].ToString();

                inumexpFatu = fila["inumexprelacionado"] == DBNull.Value ? (int?) null : Convert.ToInt32(fila["inumexprelacionado"]);
                yearexpFatu = fila["iyearrelacionado"] == DBNull.Value ? (int?) null : Convert.ToInt32(fila["iyearrelacionado"]);
            }
            else if (_moduloOrigen == ModulosControl.PrevisionCobrosClientes)
                inumPrev = Convert.ToInt32(fila["id"]);

            string email = item.email;
            List<string> adjuntos = new List<string>();
            if (_adjuntosFactura == AdjuntosEmailer.FicheroeifacturasCliente || _adjuntosFactura == AdjuntosEmailer.FicheroeifacturasClienteAntiguas)
                adjuntos = obtenerAdjuntosFactura(inumFatu, yearFatu, codsubusuFatu, serieFatu, _adjuntosFactura == AdjuntosEmailer.FicheroeifacturasClienteAntiguas, _moduloOrigen);
            else
                adjuntos = obtenerAdjuntosCliente(icodcli, mensaje.tipo, mensaje.fecha1, mensaje.fecha2, soloPDF);

            // Only one branch runs, so a module gets at most one generated document.
            // Attached-files rows add their stored file even when no template is set.
            if (Extension.EsModulo(_moduloOrigen, ModulosControl.FACTURAS_CLIENTES, ModulosControl.PViewCabCliente) && idPlantilla != null)
            {
                string adjNuevo = CrearAdjuntoFactura(inumFatu, yearFatu, codsubusuFatu, serieFatu, icodcli, inumexpFatu, yearexpFatu, (int)idPlantilla, rutaPlan, imprimirEnPDF, _silent, _moduloOrigen);
                adjuntos.Add(adjNuevo);
            }
            else if (_moduloOrigen == ModulosControl.PrevisionCobrosClientes && idPlantilla != null)
            {
                string adjNuevo = CrearAdjuntoCobro(icodcli, (int) inumPrev, (int) idPlantilla, rutaPlan, imprimirEnPDF, _silent);
                adjuntos.Add(adjNuevo);
            }
            else if(_moduloOrigen == ModulosControl.AdjuntosClientes)
            {
                Int32 idAdjunto = Convert.ToInt32(fila["idAdjunto"]);
                int idTabla = Convert.ToInt32(fila["idTabla"]);
                //coger de tabla el row con el icodcli, el idAdjunto y el idTabla que coincidan		
                System.Data.DataRow dr = this._tabla.AsEnumerable().FirstOrDefault(t => t.Field<int>("icodcli") == icodcli && t.Field<int>("idAdjunto") == idAdjunto && Convert.ToInt32(t["idTabla"]) == idTabla);
                if(dr != null)
                    adjuntos.Add(AuxiliarEmailer.ObtenerRuta(AppContext.AppContext.ContextoUsu, dr));
            }
            else if (Extension.EsSubmoduloClientes(_moduloOrigen) && idPlantilla != null)
            {
                tipoPlantilla tPlantilla = Modelo.Factorias.Servicios.ServicioPlantillas.GetTipoplantillaFromTipocliente(Extension.GetTipoCliente(_moduloOrigen));

                string adjNuevo = CrearAdjuntoSubmoduloClientes(icodcli, (int)idPlantilla, rutaPlan, imprimirEnPDF, tPlantilla, _silent);
                adjuntos.Add(adjNuevo);
            }

            return adjuntos;
        }

        /// <summary>
        /// Does anything only when the recipient has campaign items. With signing required, a new
        /// guid ties the email link to the uploaded documents. Upload failures are returned in
        /// excepcionFirma rather than thrown, so the caller records them inside its own try block.
        /// The item at index supplies the objects for field replacement. Returns the signature
        /// guid, or null without signing.
        /// </summary>
        private string ReemplazarCamposPlantilla(int index, int icodcli, string destinatario, string asunto, List<string> adjuntos, List<EnvioDatosItemEmailer> itemsDestinatario, ref List<string> erroresReemplazo, out Exception excepcionFirma, out AuxDocSign auxdocsign)
        {
            excepcionFirma = null;
            auxdocsign = null;

            if (itemsDestinatario != null)
            {
                if (mensaje.tipoFirma != configDocSign.tipoElementoFirmado.NoNecesaria)
                {
                    string auxguid = Guid.NewGuid().ToString();
                    auxdocsign = new AuxDocSign(_instancia, mensaje.tipoFirma);
                    auxdocsign.guid = auxguid;

                    // The link is inserted into the current text before field replacement, in HTML
                    // or RTF form to match the message format.
                    mensaje.texto = auxdocsign.ReemplazarEnlaceTextoEmail(mensaje.texto, mensaje.html? "HTML": "RTF");              

                    // Subimos los documentos a la API
                    try
                    {
                        if (mensaje.tipoFirma == configDocSign.tipoElementoFirmado.PDF || mensaje.tipoFirma == configDocSign.tipoElementoFirmado.TodosTiposFicheros )
                        {
                            adjuntos = SubirFicherosParaFirmarEmailer(_instancia, _numEmpresa, icodcli, auxguid, cuenta.CuentaMail, adjuntos, new List<string>() {destinatario});
                        }
                    }
                    catch (Exception ex)
                    {
                        excepcionFirma = ex;
					}
				}

                // The subject is rebuilt from the original asunto argument, not from
                // mensaje.asunto, so each pass starts from the unreplaced subject.
                Dictionary<EntidadPlantilla, object> objetos = itemsDestinatario[index].ObtenerObjetosItem(_instancia);

                mensaje.texto = AuxiliarCorreo.ReemplazarCamposPlantilla(_instancia, _numEmpresa, mensaje.texto, objetos, ref erroresReemplazo);
                mensaje.asunto = AuxiliarCorreo.ReemplazarCamposPlantilla(_instancia, _numEmpresa, asunto, objetos, ref erroresReemplazo);

                if (auxdocsign != null)
                    mensaje.texto = auxdocsign.añadirServicioPrestadoPorWelleTo(mensaje.texto);
            }

            return auxdocsign?.guid;
        }

        /// <summary>
        /// Shows a countdown over the status cell of the row being sent and polls for cancel. The
        /// loop runs i from 2·T+1 down to 2, shows i/2 and sleeps half a second each step. For T =
        /// 3 that is six steps (3, 3, 2, 2, 1, 1), or three seconds; for T = 0 there is no wait.
        /// </summary>
        private void Esperar(int ultima)
        {
            Rectangle celda = gridTareas.GetCellDisplayRectangle(CELL_ESTADO_INDEX, ultima, true);
            etiq.Location = new Point(celda.Location.X + (celda.Width/4), celda.Location.Y + (celda.Height/3));
            etiq.Visible = true;
            etiq.AutoSize = true;

            for(int i = cuenta.TpoEntreEnvio*2 + 1; i > 1; i--)
            {
                etiq.Text = (i/2).ToString();

                Application.DoEvents();
                // On cancel the method returns with the label still visible. The caller checks
                // cancelar straight after and stops.
                if (cancelar)
                {
                    cancelarProceso();
                    return;
                }
                Thread.Sleep(500);
            }
            etiq.Visible = false;
        }

        /// <summary>
        /// Returns a new list, so the message's own attachment list is never changed. When
        /// ObtenerConfiguracion.ApiOneDrive is set, content-less entries named with the "LOCAL::"
        /// prefix whose file exists are replaced by a copy with the prefix removed. Only name,
        /// ContentID, oculto and estado are carried over. A null message or no attachments gives an
        /// empty list.
        /// </summary>
        private List<adjuntoCorreo> CorregirADjuntosMensaje(mensajeEmailer mensaje)
        {
            List<adjuntoCorreo> adjuntosTotal = new List<adjuntoCorreo>();
            if (mensaje?.adjuntos?.Count > 0)
            {
                if (ObtenerConfiguracion.ApiOneDrive)
                {
                    foreach (adjuntoCorreo adjunto in mensaje.adjuntos)
                    {
                        if (adjunto.contenido == null && (adjunto.nombre?.StartsWith("LOCAL::") == true))
                        {
                            string aux_ = adjunto.nombre.Replace("LOCAL::", "");
                            if (File.Exists(aux_))
                            {
                                adjuntoCorreo a = new adjuntoCorreo()
                                {
                                    nombre = aux_,
                                    ContentID = adjunto.ContentID,
                                    oculto = adjunto.oculto,
                                    estado = adjunto.estado
                                };
                                adjuntosTotal.Add(a);
                            }
                            else
                                adjuntosTotal.Add(adjunto);
                        }
                        else
                            adjuntosTotal.Add(adjunto);
                    }
                }
                else
                    adjuntosTotal.AddRange(mensaje.adjuntos);
            }

            return adjuntosTotal;
        }

        /// <summary>
        /// The message's attachments come first, then the per-recipient files. Each added file uses
        /// its file name as ContentID and is visible.
        /// </summary>
        private List<adjuntoCorreo> CargarAdjuntos(mensajeEmailer mensaje, List<string> adjuntos)
        {
            //anhadir los adjuntos del mensaje
            List<adjuntoCorreo> adjuntosTotal = CorregirADjuntosMensaje(mensaje);

            //añadir los adjuntos seleccionados
            foreach (string adjunto in adjuntos)
            {
                adjuntoCorreo aux = new adjuntoCorreo()
                {
                    nombre = adjunto,
                    oculto = false,
                    ContentID = Path.GetFileName(adjunto)
                };
                adjuntosTotal.Add(aux);
            }

            return adjuntosTotal;
        }

        /// <summary>
        /// Writes a completed customer action dated today and then stores the sent mail linked to
        /// it, but only when sending is not file-based and configuracion.crearactuacionenvio is
        /// set. The action text is "Emailing: " plus the subject, cut to 255 characters. The time
        /// of day is parsed onto a fixed date string using the current culture. Wait blocks until
        /// the mail record is stored.
        /// </summary>
        private void GuardarCorreoEnviado(mail correo, List<adjuntoCorreo> listaAdjuntos, int icodcli)
        {
            if (!esFichero && configuracion.crearactuacionenvio) 
            {
                segcli actuacion = new segcli();
                actuacion.icodcli = icodcli;
                actuacion.dfechaact = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                actuacion.dfechanotificacion = actuacion.dfechaact;
                actuacion.sactuacion = "Emailing: " + correo.asunto;

                if(actuacion.sactuacion.Length > 255)
                    actuacion.sactuacion = actuacion.sactuacion.Substring(0,255);

                actuacion.acturealizada = 1;
                actuacion.fecharealizacion = actuacion.dfechaact;
                actuacion.agenda = 0;
                actuacion.horainiact = Convert.ToDateTime("01/01/1899 " + DateTime.Now.ToLongTimeString());
                actuacion.horafinact = actuacion.horainiact;
                actuacion.alertas = 0;
                actuacion.facturable = 0;
                actuacion.alarmaven = 0;
                actuacion.indexalven = 0;

                int seg = Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(_instancia, _numEmpresa, actuacion, AppContext.AppContext.ContextoUsu);
                correo.lineaseg = seg;
                correo.fechaseg = actuacion.dfechaact;
                correo.fecha = DateTime.Now;
                correo.dcto = icodcli;
                SvcEmailer.crearCorreoEnviadoEmailer(_instancia, correo, listaAdjuntos, AppContext.AppContext.GraphContext).Wait();
            }
        }

        /// <summary>
        /// Sends to every recipient of one row, with one pass per campaign item. error is reset at
        /// the start of each pass, so on return it reflects the last pass only; an earlier failure
        /// with chkDetener checked has already returned. The counters are shared by reference with
        /// Procesar for progress.
        /// </summary>
        private void ProcesarDestinatarios(DataRow fila, mail correo, List<DestinatarioCorreo> listaDestinatarios, out bool error, ref int correctos, ref int erroneos, ref List<string> erroresReemplazo, string textoPlantilla = null)
        {
            int icodcli = Convert.ToInt32(fila["icodcli"]);
            int inumFatu = 0, yearFatu = 0, codsubusuFatu = 0;
            string serieFatu = string.Empty;
            int? inumexpFatu = null, yearexpFatu = null;
            int? inumPrev = null;
            if (Extension.EsModulo(_moduloOrigen, ModulosControl.FACTURAS_CLIENTES, ModulosControl.PViewCabCliente))
            {
                inumFatu = Convert.ToInt32(fila["inumfactura"]);
                yearFatu = Convert.ToInt32(fila["yearfact"]);
                codsubusuFatu = Convert.ToInt32(fila["codsubusu"]);
                serieFatu = fila[AuxiliarEmailer.GetCampoSerieTipoProf(_moduloOrigen)].ToString();

                inumexpFatu = fila["inumexprelacionado"] == DBNull.Value ? (int?) null : Convert.ToInt32(fila["inumexprelacionado"]);
                yearexpFatu = fila["iyearrelacionado"] == DBNull.Value ? (int?) null : Convert.ToInt32(fila["iyearrelacionado"]);
            }
            else if (_moduloOrigen == ModulosControl.PrevisionCobrosClientes)
                inumPrev = Convert.ToInt32(fila["id"]);

			// En el caso de varios envíos de 1 mensaje, se envía n correos (puede haber destinatarios en común).
			// Promedio total es en realidad el número de destinatarios totales. Y el número de correos es este número n
			// Hay que discriminar el número de correos por la suma de ida la lista de destinatarios -1.
			textoPlantilla = textoPlantilla ?? mensaje.texto;

			string asunto = mensaje.asunto;
            bool esPlantilla = AuxiliarCorreo.ObtenerCamposPlantilla(textoPlantilla).Count > 0;
            string nombre = fila["snombrecli"].ToString();

            EnvioCorreos envio = new EnvioCorreos(cuenta);
            List<string> adjuntos = new List<string>();

            error = false;
            foreach (DestinatarioCorreo dest in listaDestinatarios)
            {
                string email = dest.email;
                correo.destinatario = email;

                //lo he colocado aquí adrede, por lo que he leido se añaden los adjuntos al correo dentro de la clase EnvioCorreos del modelo y no hay forma de vaciar un adjunto en esa clase.
                ///https://msdn.microsoft.com/es-es/library/system.net.mail.mailmessage.attachments(v=vs.110).aspx
                ///https://msdn.microsoft.com/es-es/library/system.net.mail.attachmentcollection.clear(v=vs.110).aspx
                adjuntos = CargarAdjuntosDestinatario(fila, dest);

                // Online signature needs the row's rutaAdjunto to be a PDF. The extension
                // comparison is case-sensitive, so ".PDF" is rejected, counted as failed, and the
                // recipient is skipped with no grid row.
                if (_esFirmaOnline)
                {
                    string fichero = fila["rutaAdjunto"].ToString();
                    if (Path.GetExtension(fichero) != ".pdf")
                    {
                        erroneos++;
                        txtErrores.Text += "El documento " + Path.GetFileName(fichero) + " no es un fichero válido para firma" + Environment.NewLine;
                        ponerProgreso(correctos, erroneos);
                        continue;
                    }
                    adjuntos.Add(fichero);
                }

                List<EnvioDatosItemEmailer> itemsDestinatario = dest.itemsDestinatario;
                // Campaign items decide the pass count; without items, or in online-signature
                // mode, there is one pass. An empty item list gives zero passes and nothing is
                // sent.
                int veces = (itemsDestinatario == null || _esFirmaOnline) ? 1 : dest.EnviosDiferentesADestinatario();
                mensaje.texto = textoPlantilla;

                Exception excepcionFirma = null;

                for (int i = 0; i < veces; i++)
                {
                    error = false;
                    mensaje.texto = textoPlantilla;
                    string auxCorreo = "";
                    AuxDocSign auxdocsign = null;
                    string asuntoMostrado = nombre;
                    // Field replacement also runs for signature-only messages, because the link
                    // must be inserted and the documents uploaded. With several items, the
                    // displayed name gets " [item n]" so the grid rows can be told apart.
                    if (esPlantilla || mensaje.tipoFirma != configDocSign.tipoElementoFirmado.NoNecesaria)
                    {
                        auxCorreo = ReemplazarCamposPlantilla(i, icodcli, email, asunto, adjuntos, itemsDestinatario, ref erroresReemplazo, out excepcionFirma, out auxdocsign);

                        if (veces > 1)
                            asuntoMostrado += string.Format(" [item {0}]", i + 1);
                    }

                    // A failed upload returns "error" and skips this pass with no grid row or
                    // count; the message is already in the errors box.
                    if (_esFirmaOnline)
                    {
                        auxCorreo = "";
                        auxCorreo = SubirDocumentoFirmaOnline(cuenta.CuentaMail, mensaje.texto, email, adjuntos[0], icodcli);
                        if (auxCorreo == "error")
                            continue;
                    }
                    #region Generación de la tarea
                    int pos;
                    if (!_silent)
                    {
                        anhadirTarea(asuntoMostrado, email);
                        pos = gridTareas.Rows.Count - 1;
                        // The count includes the message's visible attachments
                        // (numAdjuntosVisibles) as well as the recipient files.
                        gridTareas.Rows[pos].Cells[CELL_ADJUNTOS_INDEX].Value = (adjuntos.Count + mensaje.numAdjuntosVisibles).ToString();

                        Esperar(pos);
                        if (cancelar)
                            return;

                        gridTareas.Rows[pos].Cells[CELL_ESTADO_INDEX].Value = Resources.Tiempo_24x24__hour__glass_;
                        Application.DoEvents();
                    }
                    else
                        pos = 0;
                    #endregion

                    try
                    {
                        // A signature upload failure from ReemplazarCamposPlantilla is rethrown
                        // here, so it follows the same failure path as a failed send.
                        if (excepcionFirma != null)
                            throw excepcionFirma;

                        #region Lopd
                        if (_configuracion.bverlopd)
                        {
                            if (Modelo.Factorias.Servicios.ServicioBloqueoComunicaciones.esValorBloqueado(_instancia, _numEmpresa, TipoBloqueoComunicaciones.Emailer, dest.email))
                                throw new Exception(Modelo.Factorias.Servicios.ServicioBloqueoComunicaciones.TextoValorBloqueado(TipoBloqueoComunicaciones.Emailer, dest.email, false));
                        }
                        #endregion

                        // An OFICIAL message with no matching invoice file counts as a failure
                        // rather than sending an empty mail.
                        if (mensaje.tipo == ClaseCuenta.OFICIAL && adjuntos.Count == 0)
                            throw new Exception("No existe ninguna factura que coincida con el criterio seleccionado");

                        #region Preparar correo
                        //Cargamos el asunto del mensaje. Se puede hacer en todas las pasadas pues el asunto no se modifica.
                        correo.asunto = mensaje.asunto;

                        // Template text gets the three basic placeholders filled from _tabla. In
                        // online-signature mode the link text from the upload replaces the body.
                        if (esPlantilla)
                            correo.texto = reemplazarPlantillas(mensaje.texto, icodcli, email, _tabla);
                        else if (_esFirmaOnline && auxCorreo != "")
                            correo.texto = auxCorreo;
                        else
                            correo.texto = mensaje.texto;

                        List<adjuntoCorreo> listaAdjuntos = CargarAdjuntos(mensaje, adjuntos);

                        // HTML signing needs auxdocsign, which ReemplazarCamposPlantilla creates
                        // only when the recipient has campaign items.
                        if (mensaje.tipoFirma == configDocSign.tipoElementoFirmado.HTML)
                            AuxDocSign.subirHTML(_instancia, _numEmpresa, cuenta.CuentaMail, auxdocsign.guid, new List<string>() { correo.destinatario }, correo.asunto, correo.texto);

                        //lanzamos el proceso en un nuevo thread
                        if (_tipo != ETipoCampanha.CampanhaPersonalizada)      // EN CAMPAÑA PERSONALIZADA EL CORREO SE ENVIA EN OTRA PARTE
                        {
                            // The loop pumps window messages until the send task finishes, which
                            // keeps Cancel and repainting responsive. A faulted task's inner
                            // exception is rethrown so that its message reaches the errors box.
                            Task<MailAddress> tarea = envio.enviarCorreo(correo, listaAdjuntos, AppContext.AppContext.GraphContext);
                            while (!tarea.IsCompleted)
                                Application.DoEvents();
                            if (tarea.Exception != null)
                                throw tarea.Exception.InnerException;
                        }

                        GuardarCorreoEnviado(correo, listaAdjuntos, icodcli);
                        correctos++;
                        #endregion
                    }
                    #region Errores
                    catch (Exception ex)
                    {
                        error = true;
                        erroneos++;
                        txtErrores.Text += nombre + ": " + ex.Message + Environment.NewLine + Environment.NewLine;

                        // Records a not-sent mail whose subject is the error text cut to 255
                        // characters, unless sending is file-based, the campaign id is -1 or
                        // history is off.
                        if (!esFichero && idCampaña != -1 && configuracion.crearactuacionenvio)
                        {
                            correo.dcto = icodcli;
                            correo.fecha = DateTime.Now;
                            correo.asunto = Cadenas.truncar("Error: " + ex.Message, 255);
                            correo.texto = "";
                            SvcEmailer.crearCorreoNoEnviadoEmailer(_instancia, correo);
                        }
                    }
                    #endregion
                    ponerProgreso(correctos, erroneos);

                    #region Errores
                    if (error)
                    {
                        // Stopping on error ends the sends of this row, and Procesar then stops the
                        // remaining rows. chkSalir is cleared so the window stays open to show the errors.
                        if (chkDetener.Checked)
                        {
                            chkSalir.Checked = false;
                            return;
                        }
                    }
                    #endregion

                    #region Fin tarea
                    // Marks the grid row as done or failed. Silent runs have no grid row to mark.
                    if (!_silent)
                        gridTareas.Rows[pos].Cells[CELL_ESTADO_INDEX].Value = error ? Resources.NoRealizada : Resources.Realizada;
                    #endregion
                }
            }
        }

        /// <summary>
        /// Runs the whole batch. One mail object is reused for every send, and each pass overwrites
        /// its recipient, subject and body while the sender, campaign, operator and read-receipt
        /// fields stay fixed. Unless silent is true, total must already be above zero because the
        /// first progress update divides by it.
        /// </summary>
        public void Procesar(bool silent = false)
        {
            _silent = silent;
            EnvioCorreos envio = new EnvioCorreos(cuenta);
            mail correo = new mail();
            correo.html = Convert.ToInt16(mensaje.html ? 1 : 0);
            correo.idCampana = this.idCampaña;
            correo.operador = _operador.CodOpe;
            correo.usuario = _numEmpresa;
            // The sender is formatted as display name followed by the address in angle brackets.
            correo.remitente = cuenta.NombreMail + " <" + cuenta.CuentaMail + ">";

            // When read receipts are configured, the confirmation address is the sending account.
            if (configuracion.confirmacionlectura)
                correo.confirmar = cuenta.CuentaMail;

            List<string> adjuntos = new List<string>();
            ponerProgreso(0, 0);

            int correctos = 0;
            int erroneos = 0;

            #region Para las plantillas
            // En el caso de varios envíos de 1 mensaje, se envía n correos (puede haber destinatarios en común).
            // Promedio total es en realidad el número de destinatarios totales. Y el número de correos es este número n
            // Hay que discriminar el número de correos por la suma de ida la lista de destinatarios -1.
            string textoPlantilla = mensaje.texto;

            string asunto = mensaje.asunto;
            bool esPlantilla = AuxiliarCorreo.ObtenerCamposPlantilla(textoPlantilla).Count > 0;
            string nombreAnterior = "";
            #endregion
            #region Datos proceso
            etiq.Visible = false;
            enProceso = true;
            #endregion
            #region Procesar cada cliente
            foreach (DataRow fila in datos)
            {
            #region Cancelar
                // Checked once per row. Esperar catches cancels during the countdown, and
                // ProcesarDestinatarios returns at once when it sees them.
                if (cancelar)
                {
                    cancelarProceso();
                    return;
                }
            #endregion

                bool error;
                int icodcli = Convert.ToInt32(fila["icodcli"]);
                string nombre = _silent ? string.Empty : fila["snombrecli"].ToString();

                int inumFatu = 0, yearFatu = 0, codsubusuFatu = 0;
                string serieFatu = string.Empty;
                int? inumexpFatu = null, yearexpFatu = null;
                int? inumPrev = null;
                if (Extension.EsModulo(_moduloOrigen, ModulosControl.FACTURAS_CLIENTES, ModulosControl.PViewCabCliente))
                {
                    inumFatu = Convert.ToInt32(fila["inumfactura"]);
                    yearFatu = Convert.ToInt32(fila["yearfact"]);
                    codsubusuFatu = Convert.ToInt32(fila["codsubusu"]);
                    serieFatu = fila[AuxiliarEmailer.GetCampoSerieTipoProf(_moduloOrigen)].ToString();

                    inumexpFatu = fila["inumexprelacionado"] == DBNull.Value ? (int?) null : Convert.ToInt32(fila["inumexprelacionado"]);
                    yearexpFatu = fila["iyearrelacionado"] == DBNull.Value ? (int?) null : Convert.ToInt32(fila["iyearrelacionado"]);
                }
                if (_moduloOrigen == ModulosControl.PrevisionCobrosClientes)
                    inumPrev = Convert.ToInt32(fila["id"]);

			#region Tratamiento destinatarios principales (destinatario, cc y bcc)
                bool repetido;
                List<DestinatarioCorreo> listaDest = ObtenerDestinatarios(icodcli, fila, out repetido);

                // A row with nothing to send is shown as done with a duplicate note and counted as
                // correct, so it still moves the progress figures.
                if (repetido)
                {
                    anhadirTarea(nombre, "No se envía (dirección duplicada)");
                    gridTareas.Rows[gridTareas.Rows.Count - 1].Cells[CELL_ESTADO_INDEX].Value = Resources.Realizada;
                    correctos++;
                    ponerProgreso(correctos, erroneos);
                    continue;
                }

                // Each row was counted once in total by the caller. This adds the row's real
                // number of sends minus that one. For example, two recipients with three items
                // each add 3 + 3 - 1 = 5.
                if (!_esFirmaOnline)
                    total = total + listaDest.Sum(x => x.EnviosDiferentesADestinatario()) - 1;
                #endregion
			
                List<string> erroresReemplazo = new List<string>();

                ProcesarDestinatarios(fila, correo, listaDest, out error, ref correctos, ref erroneos, ref erroresReemplazo, textoPlantilla);
                // Together with the return inside ProcesarDestinatarios, this stops the remaining
                // rows after a failure when the user asked to stop on errors.
                if (error && chkDetener.Checked)
                    break;
            }
            #endregion

			btnCancelar.Enabled = false;
            btnSalir.Enabled = true;
            enProceso = false;
            // The window closes by itself only after an error-free run with chkSalir checked.
            // Otherwise the title shows the outcome and the user leaves through Salir.
            if (chkSalir.Checked && erroneos == 0)
                Close();
            else
                Text = "Proceso finalizado " + (erroneos == 0 ? "correctamente" : "con errores");
        }

        /// <summary>
        /// Starts sending once the window is visible, so the grid and progress bar can repaint
        /// during the batch.
        /// </summary>
        private void frmEnviarRecibir_Shown(object sender, EventArgs e)
        {
            Procesar();
        }

        /// <summary>
        /// Prepares attachments for signature by email. .doc and .docx files, matched
        /// case-insensitively, are converted to PDF, and any conversion error throws. The converted
        /// files and existing PDFs are merged into one file when there are several, or used
        /// directly when there is one; none throws. The file is uploaded under guid, and any result
        /// but "OK" throws with that text.
        /// </summary>
        private List<string> SubirFicherosParaFirmarEmailer(string instancia, int numEmpresa, int codigo, string guid, string remitente, List<string> adjuntos, List<String> correoParaFavoritos)
        {
            string adjTemp = "";

            #region Conversion de documentos en PDF
            List<string> ficherosValidos = new List<string>() { ".doc", ".docx" };
            List<string> aConvertir = adjuntos.Where(a => ficherosValidos.Contains(Path.GetExtension(a).ToLower())).ToList();

			ResultadoProceso conversion = null;
			if (aConvertir.Count > 0)
			{
				conversion = HerramientasPdf.ConvertirPdf(aConvertir, false);
				if (conversion.ElementosConErrores.Count > 0)
					throw new Exception(conversion.Error);
			}
			
            List<string> adjuntos2 = new List<string>();
            if (conversion != null)
                adjuntos2.AddRange(conversion.ElementosProcesados);
            adjuntos2.AddRange(adjuntos.Where(a => Path.GetExtension(a).ToLower() == ".pdf"));
            
            #endregion

            #region Unificación de documentos
            if (adjuntos2.Count == 0)
                throw new Exception("Para la firma de documentos por Mail Accept es necesario adjuntar algún documento (.doc, .docx, .pdf)");
            else if (adjuntos2.Count > 1)
                adjTemp = HerramientasPdf.UnificarEnPdf(adjuntos2, false);
            else if (adjuntos2.Count == 1)
                adjTemp = adjuntos2[0];
            #endregion

            string resultado = AuxDocSign.subirDocumento(instancia, numEmpresa, remitente, guid, correoParaFavoritos, adjTemp, codigo, null, null, true);
            if (resultado != "OK")
                throw new Exception(resultado);
            else
            {
                // The returned list keeps the files that were not converted or merged and adds the
                // single uploaded file. For example, [a.docx, b.pdf, c.txt] becomes [c.txt, merged
                // file]. Except also removes repeated paths.
                adjuntos = adjuntos.Except(aConvertir).Except(adjuntos2).ToList();
                adjuntos.Add(adjTemp);
            }
            return adjuntos;
        }

        /// <summary>
        /// Builds a recipient whose campaign items are looked up by the keys of the source module.
        /// The row must contain those columns (inumexp/iyear, the _campoID column,
        /// inumfactura/yearfact, or idAdjunto/idTabla). Any other module looks up items by customer
        /// only.
        /// </summary>
        private DestinatarioCorreo AnhadirDestinatarioCorreo(string email, int icodcli, DataRow fila)
        {
            switch (_moduloOrigen)
            {
                case ModulosControl.ExpedientesCli:
                    return new DestinatarioCorreo(email, icodcli, datosCampaña, Convert.ToInt32(fila["inumexp"]), Convert.ToInt32(fila["iyear"]), _entidadPlantilla);
                case ModulosControl.Contactos:
                case ModulosControl.PrevisionCobrosClientes:
                case ModulosControl.AlbaranesCliente:
                    return new DestinatarioCorreo(email, icodcli, datosCampaña, Convert.ToInt32(fila[_campoID]), _entidadPlantilla);
                case ModulosControl.FACTURAS_CLIENTES:
                case ModulosControl.PViewCabCliente:
                    return new DestinatarioCorreo(email, icodcli, datosCampaña, Convert.ToInt32(fila["inumfactura"]), Convert.ToInt32(fila["yearfact"]), _entidadPlantilla);
                case ModulosControl.AdjuntosClientes:
                    return new DestinatarioCorreo(email, icodcli, datosCampaña, Convert.ToInt32(fila["idAdjunto"]), Convert.ToInt32(fila["idTabla"]));
                default:
                    return new DestinatarioCorreo(email, icodcli, datosCampaña);
            }
        }

        /// <summary>
        /// Uploads one file for online signature under a new guid and returns the link text to use
        /// as the mail body. A template id is applied when the "FirmaOnlineConfigPlantilla"
        /// configuration value is present, and it must hold a boxed int for the cast. Returns
        /// "error" after noting the failure in the errors box.
        /// </summary>
        private string SubirDocumentoFirmaOnline(string cuentamail, string textoMensaje, string destinatario, string adjunto, int icodcli)
        {
            string aux;
            string guid = Guid.NewGuid().ToString();
            string aux_ = AuxDocSign.subirDocumento(_instancia, _numEmpresa, cuentamail, guid, new List<string> {destinatario}, adjunto, icodcli, null, null, false);
            if (aux_ == "OK")
            {
                AuxDocSign auxfirmaonline = new AuxDocSign(_instancia, configDocSign.tipoElementoFirmado.PDF);
                auxfirmaonline.guid = guid;
                ConfigValores configvalores = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(_instancia, _numEmpresa, "FirmaOnlineConfigPlantilla");
                if (configvalores != null && configvalores.valor != null)
                    auxfirmaonline.idPlantilla = (int) configvalores.valor;
                aux = auxfirmaonline.TextoEnlaceDocumento;
            }
            else
            {
                txtErrores.Text += "Error al mandar el documento para firmar." + Environment.NewLine + Environment.NewLine;
                aux = "error";
            }
            return aux;
        }
        #endregion

        #region Botones
        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Unticks chkSalir so the window stays open after the stop. The flag is honoured at the
        /// next check in Procesar or Esperar.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            chkSalir.Checked = false;
            cancelar = true;
        }

        /// <summary>
        /// Refuses every close while sending, including the title-bar button, until processing ends
        /// or cancelarProceso clears enProceso.
        /// </summary>
        private void frmEnviarRecibir_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (enProceso)
                e.Cancel = true;
        }
        #endregion

        #region Diseñador
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar barraProgreso;
        private System.Windows.Forms.Label lblProgreso;
        private System.Windows.Forms.DataGridView gridTareas;
        /// <summary>
        /// Closes the window after an error-free run. Cancel and stop-on-error untick it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSalir;
        private System.Windows.Forms.TabControl tabMostrar;
        private System.Windows.Forms.TabPage tabTareas;
        private System.Windows.Forms.TabPage tabErrores;
        private System.Windows.Forms.TextBox txtErrores;
        /// <summary>
        /// When ticked, the first failed send ends the batch.
        /// </summary>
        private System.Windows.Forms.CheckBox chkDetener;
        /// <summary>
        /// Countdown label that Esperar places over the status cell of the row being sent.
        /// </summary>
        private System.Windows.Forms.Label etiq;
        private System.Windows.Forms.DataGridViewImageColumn estado;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombre;
        private System.Windows.Forms.DataGridViewTextBoxColumn direccion;
        private System.Windows.Forms.DataGridViewTextBoxColumn adjuntos;
        private MNPanel pnlConteido;
        private MNPanel pnlBotones;
        private DaltaVia_WinForms btnSalir;
        private DaltaVia_WinForms btnCancelar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this wires Load, Shown and FormClosing. The order of the four grid
        /// columns fixes the indexes used by the status and attachment constants.
        /// </summary>
        private void InitializeComponent()
        {
            this.barraProgreso = new System.Windows.Forms.ProgressBar();
            this.lblProgreso = new System.Windows.Forms.Label();
            this.gridTareas = new System.Windows.Forms.DataGridView();
            this.estado = new System.Windows.Forms.DataGridViewImageColumn();
            this.nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.direccion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.adjuntos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkSalir = new System.Windows.Forms.CheckBox();
            this.tabMostrar = new System.Windows.Forms.TabControl();
            this.tabTareas = new System.Windows.Forms.TabPage();
            this.etiq = new System.Windows.Forms.Label();
            this.tabErrores = new System.Windows.Forms.TabPage();
            this.txtErrores = new System.Windows.Forms.TextBox();
            this.chkDetener = new System.Windows.Forms.CheckBox();
            this.pnlConteido = new MNPanel();
            this.pnlBotones = new MNPanel();
            this.btnSalir = new DaltaVia_WinForms();
            this.btnCancelar = new DaltaVia_WinForms();
            ((System.ComponentModel.ISupportInitialize)(this.gridTareas)).BeginInit();
            this.tabMostrar.SuspendLayout();
            this.tabTareas.SuspendLayout();
            this.tabErrores.SuspendLayout();
            this.pnlConteido.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // barraProgreso
            // 
            this.barraProgreso.Location = new System.Drawing.Point(11, 33);
            this.barraProgreso.Name = "barraProgreso";
            this.barraProgreso.Size = new System.Drawing.Size(466, 12);
            this.barraProgreso.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.barraProgreso.TabIndex = 0;
            // 
            // lblProgreso
            // 
            this.lblProgreso.AutoSize = true;
            this.lblProgreso.Location = new System.Drawing.Point(12, 9);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(160, 13);
            this.lblProgreso.TabIndex = 1;
            this.lblProgreso.Text = "M de N envíos se han finalizado";
            // 
            // gridTareas
            // 
            this.gridTareas.AllowUserToAddRows = false;
            this.gridTareas.AllowUserToDeleteRows = false;
            this.gridTareas.AllowUserToResizeColumns = false;
            this.gridTareas.AllowUserToResizeRows = false;
            this.gridTareas.BackgroundColor = System.Drawing.Color.White;
            this.gridTareas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTareas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.estado,
            this.nombre,
            this.direccion,
            this.adjuntos});
            this.gridTareas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTareas.Location = new System.Drawing.Point(3, 3);
            this.gridTareas.MultiSelect = false;
            this.gridTareas.Name = "gridTareas";
            this.gridTareas.RowHeadersVisible = false;
            this.gridTareas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTareas.Size = new System.Drawing.Size(456, 154);
            this.gridTareas.TabIndex = 5;
            // 
            // estado
            // 
            this.estado.Frozen = true;
            this.estado.HeaderText = "";
            this.estado.Name = "estado";
            this.estado.ReadOnly = true;
            this.estado.Width = 25;
            // 
            // nombre
            // 
            this.nombre.Frozen = true;
            this.nombre.HeaderText = "Nombre";
            this.nombre.Name = "nombre";
            this.nombre.ReadOnly = true;
            this.nombre.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.nombre.Width = 200;
            // 
            // direccion
            // 
            this.direccion.Frozen = true;
            this.direccion.HeaderText = "Dirección";
            this.direccion.Name = "direccion";
            this.direccion.ReadOnly = true;
            this.direccion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.direccion.Width = 199;
            // 
            // adjuntos
            // 
            this.adjuntos.HeaderText = "Adj.";
            this.adjuntos.Name = "adjuntos";
            this.adjuntos.ReadOnly = true;
            this.adjuntos.Width = 30;
            // 
            // chkSalir
            // 
            this.chkSalir.AutoSize = true;
            this.chkSalir.Location = new System.Drawing.Point(25, 244);
            this.chkSalir.Name = "chkSalir";
            this.chkSalir.Size = new System.Drawing.Size(207, 17);
            this.chkSalir.TabIndex = 2;
            this.chkSalir.Text = "Cerrar la ventana al finalizar sin errores";
            this.chkSalir.UseVisualStyleBackColor = true;
            // 
            // tabMostrar
            // 
            this.tabMostrar.Controls.Add(this.tabTareas);
            this.tabMostrar.Controls.Add(this.tabErrores);
            this.tabMostrar.Location = new System.Drawing.Point(11, 52);
            this.tabMostrar.Name = "tabMostrar";
            this.tabMostrar.SelectedIndex = 0;
            this.tabMostrar.Size = new System.Drawing.Size(470, 186);
            this.tabMostrar.TabIndex = 4;
            // 
            // tabTareas
            // 
            this.tabTareas.Controls.Add(this.etiq);
            this.tabTareas.Controls.Add(this.gridTareas);
            this.tabTareas.Location = new System.Drawing.Point(4, 22);
            this.tabTareas.Name = "tabTareas";
            this.tabTareas.Padding = new System.Windows.Forms.Padding(3);
            this.tabTareas.Size = new System.Drawing.Size(462, 160);
            this.tabTareas.TabIndex = 0;
            this.tabTareas.Text = "Envíos";
            this.tabTareas.UseVisualStyleBackColor = true;
            // 
            // etiq
            // 
            this.etiq.AutoSize = true;
            this.etiq.BackColor = System.Drawing.Color.White;
            this.etiq.Location = new System.Drawing.Point(244, 29);
            this.etiq.Name = "etiq";
            this.etiq.Size = new System.Drawing.Size(35, 13);
            this.etiq.TabIndex = 6;
            this.etiq.Text = "label1";
            // 
            // tabErrores
            // 
            this.tabErrores.Controls.Add(this.txtErrores);
            this.tabErrores.Location = new System.Drawing.Point(4, 22);
            this.tabErrores.Name = "tabErrores";
            this.tabErrores.Padding = new System.Windows.Forms.Padding(3);
            this.tabErrores.Size = new System.Drawing.Size(462, 160);
            this.tabErrores.TabIndex = 1;
            this.tabErrores.Text = "Errores";
            this.tabErrores.UseVisualStyleBackColor = true;
            // 
            // txtErrores
            // 
            this.txtErrores.BackColor = System.Drawing.Color.White;
            this.txtErrores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtErrores.Location = new System.Drawing.Point(3, 3);
            this.txtErrores.Multiline = true;
            this.txtErrores.Name = "txtErrores";
            this.txtErrores.ReadOnly = true;
            this.txtErrores.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtErrores.Size = new System.Drawing.Size(456, 154);
            this.txtErrores.TabIndex = 0;
            // 
            // chkDetener
            // 
            this.chkDetener.AutoSize = true;
            this.chkDetener.Location = new System.Drawing.Point(244, 244);
            this.chkDetener.Name = "chkDetener";
            this.chkDetener.Size = new System.Drawing.Size(196, 17);
            this.chkDetener.TabIndex = 3;
            this.chkDetener.Text = "Detener los envíos en caso de error";
            this.chkDetener.UseVisualStyleBackColor = true;
            // 
            // pnlConteido
            // 
            this.pnlConteido.Controls.Add(this.lblProgreso);
            this.pnlConteido.Controls.Add(this.chkDetener);
            this.pnlConteido.Controls.Add(this.barraProgreso);
            this.pnlConteido.Controls.Add(this.tabMostrar);
            this.pnlConteido.Controls.Add(this.chkSalir);
            this.pnlConteido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConteido.Location = new System.Drawing.Point(0, 0);
            this.pnlConteido.Name = "pnlConteido";
            this.pnlConteido.Size = new System.Drawing.Size(489, 278);
            this.pnlConteido.TabIndex = 5;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 278);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(489, 52);
            this.pnlBotones.TabIndex = 5;
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(247, 6);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(104, 40);
            this.btnSalir.TabIndex = 5;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(137, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(104, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Detener";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmEnviarRecibir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(489, 330);
            this.Controls.Add(this.pnlConteido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnviarRecibir";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enviando...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEnviarRecibir_FormClosing);
            this.Load += new System.EventHandler(this.frmEnviarRecibir_Load);
            this.Shown += new System.EventHandler(this.frmEnviarRecibir_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridTareas)).EndInit();
            this.tabMostrar.ResumeLayout(false);
            this.tabTareas.ResumeLayout(false);
            this.tabTareas.PerformLayout();
            this.tabErrores.ResumeLayout(false);
            this.tabErrores.PerformLayout();
            this.pnlConteido.ResumeLayout(false);
            this.pnlConteido.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Estructuras
        /// <summary>
        /// A value type: copies taken from a list must be written back for changes to stick. A null
        /// itemsDestinatario means a single send with no per-item field replacement.
        /// </summary>
        public struct DestinatarioCorreo
        {
            public string email;
            public int icodcli;
            public List<EnvioDatosItemEmailer> itemsDestinatario;

            /// <summary>
            /// Returns the item count, or 1 when there are no items. An empty list returns 0, which
            /// gives zero send passes and lowers Procesar's total by one.
            /// </summary>
            public int EnviosDiferentesADestinatario()
            {
                if(itemsDestinatario != null)
                    return itemsDestinatario.Count;
                else
                    return 1;
            }

            /// <summary>
            /// Looks up every item the campaign data holds for this customer. Without campaign data
            /// the recipient has no items.
            /// </summary>
            public DestinatarioCorreo(string mail, int codigo, EnvioDatosEmailer datosCampaña)
            {
                email = mail;
                icodcli = codigo;
                if (datosCampaña != null)
                    itemsDestinatario = datosCampaña.ObtenerDistintosItemsMismoDestinatario(icodcli);
                else
                    itemsDestinatario = null;
            }

            /// <summary>
            /// Looks up items by customer and by the number/year pair plus template entity; used
            /// for files and for invoices.
            /// </summary>
            public DestinatarioCorreo(string mail, int codigo, EnvioDatosEmailer datosCampaña, int inumexp, int iyear, EntidadPlantilla eplantilla)
            {
                email = mail;
                icodcli = codigo;
                if (datosCampaña != null)
                    itemsDestinatario = datosCampaña.ObtenerItemDestinatarioExpediente(icodcli, inumexp, iyear, eplantilla);
                else
                    itemsDestinatario = null;
            }

            /// <summary>
            /// Looks up items by customer, attachment id and table id; no template entity is
            /// involved.
            /// </summary>
            public DestinatarioCorreo(string mail, int codigo, EnvioDatosEmailer datosCampaña, int idAdjunto, int idTabla)
            {
                email = mail;
                icodcli = codigo;
                if (datosCampaña != null)
                    itemsDestinatario = datosCampaña.ObtenerItemDestinatarioAdjuntos(icodcli, idAdjunto, idTabla);
                else
                    itemsDestinatario = null;
            }

            /// <summary>
            /// Looks up items by customer, a single id and the template entity.
            /// </summary>
            public DestinatarioCorreo(string mail, int codigo, EnvioDatosEmailer datosCampaña, int id, EntidadPlantilla eplantilla)
            {
                email = mail;
                icodcli = codigo;
                if (datosCampaña != null)
                    itemsDestinatario = datosCampaña.ObtenerItemDestinatario(icodcli, id, eplantilla);
                else
                    itemsDestinatario = null;
            }
        }
        #endregion
    }
}
