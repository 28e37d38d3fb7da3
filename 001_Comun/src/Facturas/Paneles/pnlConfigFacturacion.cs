/*
 * Edits the company's billing settings in a scrolling WinForms panel: checkboxes, the
 * mandate-number radio buttons, the default-template rows and two credit-note type combos.
 * Everything is read from and written to the shared configuration object in AppContext. Callers
 * may first call OcultarPanelesFacturacion to narrow the template rows to one document kind, then
 * call CargarDatos to fill the controls, and later GuardarDatos, which writes back only the values
 * that differ from the configuration. Choosing a template is handed to whoever subscribes to
 * OnSelectPlantilla. That handler reports a change through a ref flag, which GuardarDatos checks
 * before it saves the template id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Configuracion;
using DevExpress.XtraEditors;
using Modelo.Auxiliar.Extensiones;
using Modelo.Auxiliar;
using Modelo;

using static Modelo.Configuracion.Visualizacion;
using Controles;
using static Modelo.Configuracion.Registro;

namespace Comun.Facturas.Paneles
{
    using Etiquetas = Comun.AppContext.AppContext.EtiquetasIni;
    #region Panel de Configuración
    public partial class pnlConfigFacturacion : UserControl
    {

        #region Constantes

        /// <summary>
        /// These values serve both as the start mode passed to OcultarPanelesFacturacion and as the
        /// tipoPlant key for SetIdPlantilla and the selection handler. Every one contains
        /// "Plantillas", which CargarFacturacion tests to tell a template-only start from a full
        /// load.
        /// </summary>
        public const string PLANT_FACTURAS = "PlantillasFacturas";
        public const string PLANT_PROFORMAS = "PlantillasProformas";
        public const string PLANT_PRESUPUESTOS = "PlantillasPresupuestos";
        public const string PLANT_ALBARANES = "PlantillasAlbaranes";
        public const string PLANT_PEDIDOS = "PlantillasPedidos";
        public const string PLANT_ORDENTRABAJO = "PlantillasOrdenesTrabajo";

        #endregion

        #region Atributos y propiedades
        // Atributos
        private string _sTipoInicio;
        /// <summary>
        /// Registry folder passed to CargarDatos; GuardarDatos resets the template-selection keys
        /// under it, so CargarDatos must run before GuardarDatos.
        /// </summary>
        private string _carpetaRegistroPlantilla;

        /// <summary>
        /// Invoked by every "..." template button; when nothing is subscribed, the buttons do
        /// nothing and no template change is recorded.
        /// </summary>
        public OnSelecPlantillaHandler OnSelectPlantilla;
        /// <summary>
        /// Read through AppContext on every access, so values loaded here and ids set by
        /// SetIdPlantilla refer to the one configuration object shared by the application.
        /// </summary>
        private Modelo.Entidades.config _configuracion { get { return Comun.AppContext.AppContext.configuracion; } }
        private int _numEmpresa { get { return Comun.AppContext.AppContext.numEmpresa; } }
        private string _instancia { get { return Comun.AppContext.AppContext.instancia; } }
                
        /// <summary>
        /// Set to true through the ref argument of OnSelectPlantilla; GuardarDatos only persists a
        /// template id whose flag is true.
        /// </summary>
        bool bModifPlantFacCli = false;
        bool bModifPlantProfCli = false;
        bool bModifPlantAlbCli = false;
        bool bModifPlantPedidoCli = false;
        bool bModifPlantPresupCli = false;
        bool bModifPlantParteCli = false;
        bool bModifPlantTickets = false;
        bool bModifPlantTicketCobro = false;
        bool bModifPlantTicketCita = false;

        bool bModifPlantFacExp = false;
        bool bModifPlantProfExp = false;

        /// <summary>
        /// Exposes the mandate-number box and the counter radio button to the host, which can read
        /// or adjust them directly.
        /// </summary>
        public TextBox TxtNumMandato => txtNumMandato2;
        public RadioButton RbNumMandatoContador => rbNumMandatoContador;
        /// <summary>
        /// Each service is fetched from the factory on every access rather than cached in the
        /// panel.
        /// </summary>
        private Modelo.Servicios.ServicioPlantillas.ServicioPlantillas SvcPlantillas => Modelo.Factorias.Servicios.ServicioPlantillas;
        private Modelo.Servicios.ServicioConfigValores.ServicioConfigValores SvcCfgValores => Modelo.Factorias.Servicios.ServicioConfigValores;
        private Modelo.Servicios.ServicioFacturacion.ServicioFacturacion SvcFacturacion => Modelo.Factorias.Servicios.ServicioFacturacion;
        private Modelo.Servicios.ServicioComun.ServicioComun SvcComun => Modelo.Factorias.Servicios.ServicioComun;
        #endregion

        #region Constructores

        public pnlConfigFacturacion()
        {
            InitializeComponent();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Shows only the template rows for the current start mode, on top of
        /// OcultarPanelesFacturacion, which has already hidden every row. An unknown or null mode
        /// matches no case and leaves the rows hidden.
        /// </summary>
        public void SetTipoInicio()
        {
            switch (_sTipoInicio)
            {
                case PLANT_FACTURAS:
                case PLANT_PROFORMAS:
                    pnlEmitidaCli.Visible = true;
                    pnlEmitidaExp.Visible = true;
                    pnlFacPlantExp.Visible = true;
                    // Invoices and pro formas share the client and expedient sections; with
                    // PLANT_FACTURAS only the invoice rows show, with PLANT_PROFORMAS only the pro
                    // forma rows.
                    bool bOficiales = _sTipoInicio == PLANT_FACTURAS;
                    pnlDocFacCli.Visible = pnlDocFacExp.Visible = bOficiales;
                    pnlDocProfCli.Visible = pnlDocProfExp.Visible = !bOficiales;
                    break;

                case PLANT_PRESUPUESTOS:
                    pnlDocPresupuestoCli.Visible = true;
                    break;

                case PLANT_ALBARANES:
                    pnlDocAlbCli.Visible = true;
                    break;

                case PLANT_PEDIDOS:
                    pnlDocPedidoCli.Visible = true;
                    break;

                case PLANT_ORDENTRABAJO:
                    pnlDocParteCli.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Stores the registry folder before loading, because GuardarDatos later writes to that
        /// folder.
        /// </summary>
        public void CargarDatos(string carpetaRegistroPlantilla)
        {
            _carpetaRegistroPlantilla = carpetaRegistroPlantilla;

            CargarFacturacion();
        }

        private void CargarFacturacion()
        {
            #region INICIO TAB
            // Maps the nullable flag to a checkbox: null gives checked, 0 gives unchecked, and any
            // other value such as 1 or 2 gives checked. GuardarDatos repeats the same expression
            // to spot changes, so both places must stay identical.
            chkFactRecibida.Checked = _configuracion.bverfactrecibida.GetValueOrDefault() == 0 ? _configuracion.bverfactrecibida is null : true;
            chkFacMostrarPresupuesto.Checked = _configuracion.bverFRPresupuesto.GetValueOrDefault() == 0 ? _configuracion.bverFRPresupuesto is null : true;
            chkFacMostrarAlbaran.Checked = _configuracion.bverFRAlbaran.GetValueOrDefault() == 0 ? _configuracion.bverFRAlbaran is null : true;
            chkFacMostrarPedido.Checked = _configuracion.bverFRPedido.GetValueOrDefault() == 0 ? _configuracion.bverFRPedido is null : true;
            chkFacDomiciliaciones.Checked = _configuracion.bverrecibrem.GetValueOrDefault() == 0 ? _configuracion.bverrecibrem is null : true;

            // Receipts only make sense with direct debits, so when direct debits are off the
            // receipts box is forced off whatever the stored flag says.
            if (chkFacDomiciliaciones.Checked) chkFacRecibos.Checked = _configuracion.bverrecibosfact.GetValueOrDefault() == 0 ? _configuracion.bverrecibosfact is null : true;
            else chkFacRecibos.Checked = false;
            
            // The Click handler does not run when values are set from code, so the enabled state
            // is set here by hand.
            chkFacRecibos.Enabled = chkFacDomiciliaciones.Checked;

            chkFacImpagados.Checked = _configuracion.bverimpagadosfact.GetValueOrDefault() == 0 ? _configuracion.bverimpagadosfact is null : true;
            #endregion

            #region EDI TAB
            chkFacIRPF.Checked = _configuracion.bverfactirpf.GetValueOrDefault() == 0 ? _configuracion.bverfactirpf is null : true;
            chkFacIGIC.Checked = _configuracion.bverfactigic.GetValueOrDefault() == 0 ? _configuracion.bverfactigic is null : true;
            chkFacRecargo.Checked = _configuracion.bverfactrecequi.GetValueOrDefault() == 0 ? _configuracion.bverfactrecequi is null : true;
            chkFacIVA.Checked = _configuracion.bverclaseiva.GetValueOrDefault() == 0 ? _configuracion.bverclaseiva is null : true;
            chkFacCuentasIVA.Checked = _configuracion.bverctassoloiva.GetValueOrDefault() == 0 ? _configuracion.bverctassoloiva is null : true;
            // Unlike the nullable flags above, this setting is read as a plain bool and saved
            // through the display settings in GuardarDatos.
            chkFacDescripCobro.Checked = _configuracion.IncluirMesEnDescripcionCobro;
            #endregion

            #region PLANTILLA TAB

            // A template-only start (any mode containing "Plantillas") keeps the rows chosen by
            // SetTipoInicio. Otherwise each optional row is shown or hidden by its configuration
            // flag, with the same rule that null means shown.
            if (string.IsNullOrWhiteSpace(_sTipoInicio) || !_sTipoInicio.Contains("Plantillas"))
            {
                pnlDocProfExp.Visible = _configuracion.bverproforma.GetValueOrDefault() == 0 ? _configuracion.bverproforma is null : true;
                pnlDocProfCli.Visible = _configuracion.bverproforma.GetValueOrDefault() == 0 ? _configuracion.bverproforma is null : true;
                pnlDocPresupuestoCli.Visible = _configuracion.bverPresupuesto.GetValueOrDefault() == 0 ? _configuracion.bverPresupuesto is null : true;
                pnlDocAlbCli.Visible = _configuracion.bverAlbaran.GetValueOrDefault() == 0 ? _configuracion.bverAlbaran is null : true;
                pnlDocPedidoCli.Visible = _configuracion.bverPedido.GetValueOrDefault() == 0 ? _configuracion.bverPedido is null : true;
                pnlDocParteCli.Visible = _configuracion.bverParteTrab.GetValueOrDefault() == 0 ? _configuracion.bverParteTrab is null : true;
            }

            // Each text box shows the description the template service returns for the stored id.
            // Convert.ToInt32 turns a null id into 0, so a missing id is looked up as template 0.
            txtPlantillaFacturaCli.Text = SvcPlantillas.ObtenerDescripcionPlantilla(_instancia, _numEmpresa,  Convert.ToInt32(_configuracion.idplantillafactoficli));
            txtPlantillaProformaCli.Text = SvcPlantillas.ObtenerDescripcionPlantilla(_instancia, _numEmpresa, Convert.ToInt32(_configuracion.idplantillafactprofcli));
            txtPlantillaAlbaranCli.Text = SvcPlantillas.ObtenerDescripcionPlantilla(_instancia, _numEmpresa, Convert.ToInt32(_configuracion.idplantillafactalbcli));
            txtPlantillaPedidoCli.Text = SvcPlantillas.ObtenerDescripcionPlantilla(_instancia, _numEmpresa, Convert.ToInt32(_configuracion.idplantillafactpedcli));
            txtPlantillaPresupuestoCli.Text = SvcPlantillas.ObtenerDescripcionPlantilla(_instancia, _numEmpresa, Convert.ToInt32(_configuracion.idplantillafactprescli));
            txtPlantillaParteCli.Text = SvcPlantillas.ObtenerDescripcionPlantilla(_instancia, _numEmpresa, Convert.ToInt32(_configuracion.idplantillafactpartecli));


            txtPlantillaFacturaExp.Text = SvcPlantillas.ObtenerDescripcionPlantilla(_instancia, _numEmpresa, Convert.ToInt32(_configuracion.idplantillafactofiexp));
            txtPlantillaProformaExp.Text = SvcPlantillas.ObtenerDescripcionPlantilla(_instancia, _numEmpresa, Convert.ToInt32(_configuracion.idplantillafactprofexp));
            chkFactImprimirPDF.Checked = _configuracion.bImppdf.GetValueOrDefault() == 0 ? _configuracion.bImppdf is null : true;
            chkFacRefRecibo.Checked = _configuracion.bcambiarrefrec.GetValueOrDefault() == 0 ? _configuracion.bcambiarrefrec is null : true;

            // A stored mode outside 0, 1 and 2 checks no radio button here.
            establecerModoNumMandato(_configuracion.ModoNumMandato);

            chkMostrarRefServSupGast.Checked = _configuracion.bMostrarRefServSupGast;
            // The checkbox caption uses the fees label from the INI labels in lower case, so it
            // follows the wording configured for the installation.
            chkMostrarArea.Text = "Mostrar campo área en " + Etiquetas.EtiqHonorarios(_configuracion, true).ToLower();
            chkMostrarArea.Checked = _configuracion.bverareaconcepto;
            // The credit-note type section shows only when bverContPGC is exactly 1: null, 0 or 2
            // all hide it. GuardarDatos saves the types only while it is visible.
            pnlTipoAbono.Visible = _configuracion.bverContPGC.GetValueOrDefault() == 1 ? _configuracion.bverContPGC == 1 : false;
            if (_configuracion.bverContPGC.GetValueOrDefault() == 1)
                ConfigurarTiposFactura();
            chkSaldoPreviaRealizada.Checked = _configuracion.bsaldopreviarealizada;
            chkAreaGastos.Checked = _configuracion.bmostrarareafactu;
            chkRecEq.Checked = _configuracion.bMostrarRecEquivalencia;
            #endregion
        }

        private void ConfigurarTiposFactura()
        {
            // Gives both combo captions the colour of the section heading.
            txtTipoFactura.lblCampo.ForeColor = lblTipoAbono.ForeColor;
            txtTipoRectificacion.lblCampo.ForeColor = lblTipoAbono.ForeColor;

            CargarTiposFactura();
            CargarTiposRectificacion();
        }
        /// <summary>
        /// Key is the type id saved in configuration and Value is the text shown; each dictionary
        /// is replaced on every load.
        /// </summary>
        Dictionary<int, string> _dctTipoRectificacion = new Dictionary<int, string>();
        Dictionary<int, string> _dctTipoFactura = new Dictionary<int, string>();
        private void CargarTiposFactura()
        {
            _dctTipoFactura = SvcFacturacion.DicTipoFacturaAbono(_instancia, _numEmpresa);

            // Items are cleared before a new DataSource is set. The BindingSource wraps the
            // dictionary, so each entry shows its Value and yields its Key as SelectedValue.
            txtTipoFactura.CampoCombo.Items.Clear();
            BindingSource bs = new BindingSource();
            bs.DataSource = _dctTipoFactura;
            txtTipoFactura.CampoCombo.DisplayMember = "Value";
            txtTipoFactura.CampoCombo.ValueMember = "Key";
            txtTipoFactura.CampoCombo.DataSource = bs;

            // The current default is read from the "TipoFacturaAbono" configuration value. A
            // missing record or a null value leaves valor null, and the combo then has nothing
            // selected.
            var tipoFactura = SvcCfgValores.buscarConfigValores(_instancia, _numEmpresa, "TipoFacturaAbono");
            int? valor = null;
            if (tipoFactura != null && tipoFactura.valor != null)
                valor = Convert.ToInt32(tipoFactura.valor);
            // A stored id missing from the dictionary also clears the selection. For example,
            // stored 7 with keys 1 to 5 gives SelectedIndex -1. A match is selected by setting its
            // display text through Valor.
            if (valor != null && _dctTipoFactura.ContainsKey((int)valor))
                txtTipoFactura.Valor = _dctTipoFactura[Convert.ToInt32(valor)];
            else
                txtTipoFactura.CampoCombo.SelectedIndex = -1; ;
        }

        private void CargarTiposRectificacion()
        {
            // Same binding and selection steps as CargarTiposFactura, here for the rectification
            // type under the "TipoRectificacionAbono" configuration value.
            _dctTipoRectificacion = SvcFacturacion.DicTipoRectificacion(_instancia, _numEmpresa);

            txtTipoRectificacion.CampoCombo.Items.Clear();
            BindingSource bs = new BindingSource();
            bs.DataSource = _dctTipoRectificacion;
            txtTipoRectificacion.CampoCombo.DisplayMember = "Value";
            txtTipoRectificacion.CampoCombo.ValueMember = "Key";
            txtTipoRectificacion.CampoCombo.DataSource = bs;

            var tipoRectificacion = SvcCfgValores.buscarConfigValores(_instancia, _numEmpresa, "TipoRectificacionAbono");
            int? valor = null;
            if (tipoRectificacion != null && tipoRectificacion.valor != null)
                valor = Convert.ToInt32(tipoRectificacion.valor);
            if (valor != null && _dctTipoRectificacion.ContainsKey((int)valor))
                txtTipoRectificacion.Valor = _dctTipoRectificacion[Convert.ToInt32(valor)];
            else
                txtTipoRectificacion.CampoCombo.SelectedIndex = -1; ;
        }

        /// <summary>
        /// Codes: 0 manual, 1 automatic counter, 2 client tax id. These match
        /// obtenerModoNumMandato.
        /// </summary>
        private void establecerModoNumMandato(short num_mandato)
        {
            switch (num_mandato)
            {
                case 0: rbNumMandatoManual.Checked = true; break;
                case 1: rbNumMandatoContador.Checked = true; break;
                case 2: rbNumMandatoCif.Checked = true; break;
            }
        }

        /// <summary>
        /// Reverses establecerModoNumMandato. When no radio is checked it returns 0, so a stored
        /// mode of 5 that checked nothing on load is saved back as 0.
        /// </summary>
        private short obtenerModoNumMandato()
        {
            if (rbNumMandatoManual.Checked)
                return 0;
            else if (rbNumMandatoContador.Checked)
                return 1;
            else if (rbNumMandatoCif.Checked)
                return 2;
            else
                return 0; //defecto manual
        }

        /// <summary>
        /// Records the start mode, hides every template row, then brings back the shared containers
        /// and the title. SetTipoInicio then reveals the rows for that mode. A mode containing
        /// "Plantillas" also stops CargarFacturacion from changing these rows, so this should be
        /// called before CargarDatos.
        /// </summary>
        public void OcultarPanelesFacturacion(string sTipoInicio = null)
        {
            _sTipoInicio = sTipoInicio;

            // The first loop also hides pnlFacPlantCli and pnlFacPlantExp, because they are
            // children of pnlFacPlantillas. The client container is shown again below; the
            // expedient one only reappears through SetTipoInicio for invoices and pro formas.
            pnlFacPlantillas.Controls.Cast<Control>().ForEach(c => c.Visible = false);
            pnlFacPlantExp.Controls.Cast<Control>().ForEach(c => c.Visible = false);
            pnlFacPlantCli.Controls.Cast<Control>().ForEach(c => c.Visible = false);
            
            pnlFacPlantillas.Visible = true;
            pnlFacPlantCli.Visible = true;
            pnlFacPlant1.Visible = true;

            SetTipoInicio();

        }
        
        /// <summary>
        /// Writes a chosen template id into the shared configuration; GuardarDatos later saves it
        /// from there. An unknown tipoPlant changes nothing.
        /// </summary>
        public void SetIdPlantilla(string tipoPlant, bool esCliente, int? valor)
        {
            switch (tipoPlant)
            {
                case PLANT_FACTURAS: if (esCliente) _configuracion.idplantillafactoficli = valor; else _configuracion.idplantillafactofiexp = valor; break;
                case PLANT_PROFORMAS: if (esCliente) _configuracion.idplantillafactprofcli = valor; else _configuracion.idplantillafactprofexp = valor; break;
                // Orders, quotes, delivery notes and work orders have only client templates, so an
                // expedient call with esCliente false is ignored for them.
                case PLANT_PEDIDOS: if (esCliente) _configuracion.idplantillafactpedcli = valor; break;
                case PLANT_PRESUPUESTOS: if (esCliente) _configuracion.idplantillafactprescli = valor; break;
                case PLANT_ALBARANES: if (esCliente) _configuracion.idplantillafactalbcli = valor; break;
                case PLANT_ORDENTRABAJO: if (esCliente) _configuracion.idplantillafactpartecli = valor; break;
            }
        }

        /// <summary>
        /// Each setting is written only when the control differs from the value loaded from
        /// configuration. Flags go through the company-configuration bit, integer and short
        /// updaters; other settings go through the display-settings store.
        /// </summary>
        public void GuardarDatos()
        {            
            // The right-hand side recomputes the checkbox state from the stored flag with the same
            // null-means-checked rule used on load. A stored null with a ticked box therefore
            // counts as unchanged and is not written.
            if (chkFactRecibida.Checked != (_configuracion.bverfactrecibida.GetValueOrDefault() == 0 ? _configuracion.bverfactrecibida is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverfactrecibida", chkFactRecibida.Checked);
            if (chkFacMostrarPresupuesto.Checked != (_configuracion.bverFRPresupuesto.GetValueOrDefault() == 0 ? _configuracion.bverFRPresupuesto is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverFRPresupuesto", chkFacMostrarPresupuesto.Checked);
            if (chkFacMostrarAlbaran.Checked != (_configuracion.bverFRAlbaran.GetValueOrDefault() == 0 ? _configuracion.bverFRAlbaran is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverFRAlbaran", chkFacMostrarAlbaran.Checked);
            if (chkFacMostrarPedido.Checked != (_configuracion.bverFRPedido.GetValueOrDefault() == 0 ? _configuracion.bverFRPedido is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverFRPedido", chkFacMostrarPedido.Checked);
            if (chkFacDomiciliaciones.Checked != (_configuracion.bverrecibrem.GetValueOrDefault() == 0 ? _configuracion.bverrecibrem is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverrecibrem", chkFacDomiciliaciones.Checked);
            if (chkFacRecibos.Checked != (_configuracion.bverrecibosfact.GetValueOrDefault() == 0 ? _configuracion.bverrecibosfact is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverrecibosfact", chkFacRecibos.Checked);
            if (chkFacImpagados.Checked != (_configuracion.bverimpagadosfact.GetValueOrDefault() == 0 ? _configuracion.bverimpagadosfact is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverimpagadosfact", chkFacImpagados.Checked);

            if (chkFacIRPF.Checked != (_configuracion.bverfactirpf.GetValueOrDefault() == 0 ? _configuracion.bverfactirpf is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverfactirpf", chkFacIRPF.Checked);
            if (chkFacIGIC.Checked != (_configuracion.bverfactigic.GetValueOrDefault() == 0 ? _configuracion.bverfactigic is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverfactigic", chkFacIGIC.Checked);
            if (chkFacRecargo.Checked != (_configuracion.bverfactrecequi.GetValueOrDefault() == 0 ? _configuracion.bverfactrecequi is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverfactrecequi", chkFacRecargo.Checked);
            if (chkFacIVA.Checked != (_configuracion.bverclaseiva.GetValueOrDefault() == 0 ? _configuracion.bverclaseiva is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverclaseiva", chkFacIVA.Checked);
            if (chkFacCuentasIVA.Checked != (_configuracion.bverctassoloiva.GetValueOrDefault() == 0 ? _configuracion.bverctassoloiva is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bverctassoloiva", chkFacCuentasIVA.Checked);
            if (chkFacDescripCobro.Checked != _configuracion.IncluirMesEnDescripcionCobro)
            {
                // The shared INI label is updated at once to "1" or "0", since Convert.ToInt32
                // maps true to 1, and the setting is then saved under the field name
                // bmescobrosper.
                Etiquetas.mescobrosper = Convert.ToString(Convert.ToInt32(chkFacDescripCobro.Checked));
                GuardarConfigVisualizacion(chkFacDescripCobro, "bmescobrosper");
            }

            // Saves the id that SetIdPlantilla or the handler left in the configuration, then sets
            // the matching NoMostrarVentanaSel registry value to "0" in the folder passed to
            // CargarDatos. The client and expedient invoice rows are saved on their flag alone;
            // the other rows also need their panel to be visible.
            if (bModifPlantFacCli)
            {
                SvcComun.actualizarCampoIntegerConfEmpresa(_instancia, _numEmpresa, "idplantillafactoficli", _configuracion.idplantillafactoficli.Value);
                Registro.modificarClave(_carpetaRegistroPlantilla, "NoMostrarVentanaSelPlanFactCli", "0");
            }
            // A row hidden by the start mode or by configuration is skipped even when its flag is
            // set.
            if (pnlDocProfCli.Visible && bModifPlantProfCli)
            {
                SvcComun.actualizarCampoIntegerConfEmpresa(_instancia, _numEmpresa, "idplantillafactprofcli", _configuracion.idplantillafactprofcli.Value);
                Registro.modificarClave(_carpetaRegistroPlantilla, "NoMostrarVentanaSelPlanProfCli", "0");
            }
            if (pnlDocAlbCli.Visible && bModifPlantAlbCli)
            {
                SvcComun.actualizarCampoIntegerConfEmpresa(_instancia, _numEmpresa, "idplantillafactalbcli", _configuracion.idplantillafactalbcli.Value);
                Registro.modificarClave(_carpetaRegistroPlantilla, "NoMostrarVentanaSelPlanAlbCli", "0");
            }
            if (pnlDocPedidoCli.Visible && bModifPlantPedidoCli)
            {
                SvcComun.actualizarCampoIntegerConfEmpresa(_instancia, _numEmpresa, "idplantillafactpedcli", _configuracion.idplantillafactpedcli.Value);
                Registro.modificarClave(_carpetaRegistroPlantilla, "NoMostrarVentanaSelPlanPedCli", "0");
            }
            if (pnlDocPresupuestoCli.Visible && bModifPlantPresupCli)
            {
                SvcComun.actualizarCampoIntegerConfEmpresa(_instancia, _numEmpresa, "idplantillafactprescli", _configuracion.idplantillafactprescli.Value);
                Registro.modificarClave(_carpetaRegistroPlantilla, "NoMostrarVentanaSelPlanPresuCli", "0");
            }
            if (pnlDocParteCli.Visible && bModifPlantParteCli)
            {
                SvcComun.actualizarCampoIntegerConfEmpresa(_instancia, _numEmpresa, "idplantillafactpartecli", _configuracion.idplantillafactpartecli.Value);
                Registro.modificarClave(_carpetaRegistroPlantilla, "NoMostrarVentanaSelPlanOrdTraCli", "0");
            }
            if (bModifPlantFacExp)
            {
                SvcComun.actualizarCampoIntegerConfEmpresa(_instancia, _numEmpresa, "idplantillafactofiexp", _configuracion.idplantillafactofiexp.Value);
                Registro.modificarClave(_carpetaRegistroPlantilla, "NoMostrarVentanaSelPlanFactExp", "0");
            }
            if (pnlDocProfExp.Visible && bModifPlantProfExp)
            {
                SvcComun.actualizarCampoIntegerConfEmpresa(_instancia, _numEmpresa, "idplantillafactprofexp", _configuracion.idplantillafactprofexp.Value);
                Registro.modificarClave(_carpetaRegistroPlantilla, "NoMostrarVentanaSelPlanProfExp", "0");
            }
            if (chkFactImprimirPDF.Checked != (_configuracion.bImppdf.GetValueOrDefault() == 0 ? _configuracion.bImppdf is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bImppdf", chkFactImprimirPDF.Checked);
            if (chkFacRefRecibo.Checked != (_configuracion.bcambiarrefrec.GetValueOrDefault() == 0 ? _configuracion.bcambiarrefrec is null : true)) SvcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "bcambiarrefrec", chkFacRefRecibo.Checked);

            // Compares the mode picked by the radio buttons with the stored short and writes it
            // only on a change.
            short num_mand = obtenerModoNumMandato();
            if (num_mand != _configuracion.ModoNumMandato) SvcComun.actualizarCampoShortConfEmpresa(_instancia, _numEmpresa, "ModoNumMandato", num_mand);

            if (chkMostrarRefServSupGast.Checked != _configuracion.bMostrarRefServSupGast)
                GuardarConfigVisualizacion(chkMostrarRefServSupGast, "bMostrarRefServSupGast");

            if (chkMostrarArea.Checked != _configuracion.bverareaconcepto)
                GuardarConfigVisualizacion(chkMostrarArea, "bverareaconcepto");

            // The credit-note types are saved only when the section was shown, which
            // CargarFacturacion ties to bverContPGC being 1.
            if (pnlTipoAbono.Visible)
            {
                GuardarTiposFactura();
                GuardarTiposRectificacion();
            }

            if (chkSaldoPreviaRealizada.Checked != _configuracion.bsaldopreviarealizada)
                GuardarConfigVisualizacion(chkSaldoPreviaRealizada, "bsaldopreviarealizada");

            if (chkAreaGastos.Checked != _configuracion.bmostrarareafactu)
                GuardarConfigVisualizacion(chkAreaGastos, "bmostrarareafactu");

            if (chkRecEq.Checked != _configuracion.bMostrarRecEquivalencia)
                GuardarConfigVisualizacion(chkRecEq, "bMostrarRecEquivalencia");
        }

        /// <summary>
        /// Saves the default invoice type for credit notes into the "TipoFacturaAbono"
        /// configuration value. Any exception is caught here, so the rest of GuardarDatos still
        /// runs.
        /// </summary>
        private void GuardarTiposFactura()
        {
            try
            {
                // With nothing selected, SelectedValue is null and Convert.ToInt32 gives 0.
                int tipoSeleccionado = Convert.ToInt32(txtTipoFactura.CampoCombo.SelectedValue);
                int tipoValorConfig = 0;

                var tipoConfig = SvcCfgValores.buscarConfigValores(_instancia, _numEmpresa, "TipoFacturaAbono");
                if (tipoConfig != null && tipoConfig.valor != null)
                    tipoValorConfig = Convert.ToInt32(tipoConfig.valor);

                // A missing record counts as 0, so an empty selection with no record writes
                // nothing. Selecting type 3 over a stored 2 updates the record.
                if (tipoValorConfig != tipoSeleccionado)
                {
                    // The record is created first to get its id, then given the value and updated.
                    // A new record therefore takes two service calls.
                    if (tipoConfig == null)
                    {
                        tipoConfig = new Modelo.Entidades.ConfigValores();
                        tipoConfig.nombre = "TipoFacturaAbono";
                        tipoConfig.id = SvcCfgValores.crearConfigValores(_instancia, _numEmpresa, tipoConfig);
                    }

                    tipoConfig.valor = tipoSeleccionado;

                    SvcCfgValores.actualizarConfigValores(_instancia, _numEmpresa, tipoConfig);
                }
            }
            catch { }
        }

        /// <summary>
        /// Same flow as GuardarTiposFactura for the "TipoRectificacionAbono" value, with exceptions
        /// likewise caught and ignored.
        /// </summary>
        private void GuardarTiposRectificacion()
        {
            try
            {
                int tipoSeleccionado = Convert.ToInt32(txtTipoRectificacion.CampoCombo.SelectedValue);
                int tipoValorConfig = 0;

                var tipoConfig = SvcCfgValores.buscarConfigValores(_instancia, _numEmpresa, "TipoRectificacionAbono");
                if (tipoConfig != null && tipoConfig.valor != null)
                    tipoValorConfig = Convert.ToInt32(tipoConfig.valor);

                if (tipoValorConfig != tipoSeleccionado)
                {
                    if (tipoConfig == null)
                    {
                        tipoConfig = new Modelo.Entidades.ConfigValores();
                        tipoConfig.nombre = "TipoRectificacionAbono";
                        tipoConfig.id = SvcCfgValores.crearConfigValores(_instancia, _numEmpresa, tipoConfig);
                    }

                    tipoConfig.valor = tipoSeleccionado;

                    SvcCfgValores.actualizarConfigValores(_instancia, _numEmpresa, tipoConfig);
                }
            }
            catch { }
        }

        /// <summary>
        /// Stores the checkbox state under the given field name in the company's display settings.
        /// </summary>
        private void GuardarConfigVisualizacion(CheckBox Check, string sNombreCampo)
        {
            SvcComun.actualizarConfigVisualizacion(_instancia, _numEmpresa, Check.Checked, sNombreCampo);
        }

        private void uardarConfigVisualizacion(RadioButton Check, string sNombreCampo)
        {
            SvcComun.actualizarConfigVisualizacion(_instancia, _numEmpresa, Check.Checked, sNombreCampo);
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Bound to Click in the designer, so it runs only when the user clicks, not when
        /// CargarFacturacion sets Checked. Turning direct debits off clears and locks the receipts
        /// option.
        /// </summary>
        private void chkFacDomiciliaciones_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkFacDomiciliaciones.Checked) chkFacRecibos.Checked = false;
            chkFacRecibos.Enabled = chkFacDomiciliaciones.Checked;
        }

        /// <summary>
        /// Each template button passes the registry subfolder, the template kind, whether it is the
        /// client (true) or expedient (false) row, the text box to refresh, the current id and its
        /// change flag by reference.
        /// </summary>
        private void btnPlantillaFactura_Click(object sender, EventArgs e)
        {
            this.OnSelectPlantilla?.Invoke(this, "Facturas\\Oficiales", PLANT_FACTURAS, true, this.txtPlantillaFacturaCli, _configuracion.idplantillafactoficli, ref this.bModifPlantFacCli);
        }

        private void btnPlantillaProforma_Click(object sender, EventArgs e)
        {
            this.OnSelectPlantilla?.Invoke(this, "Facturas\\Proformas", PLANT_PROFORMAS, true, this.txtPlantillaProformaCli, _configuracion.idplantillafactprofcli, ref this.bModifPlantProfCli);
        }

        private void btnPlantillaAlbaran_Click(object sender, EventArgs e)
        {
            this.OnSelectPlantilla?.Invoke(this, "Facturas\\Albaranes", PLANT_ALBARANES, true, this.txtPlantillaAlbaranCli, _configuracion.idplantillafactalbcli, ref this.bModifPlantAlbCli);
        }

        private void btnPlantillaPedido_Click(object sender, EventArgs e)
        {
            this.OnSelectPlantilla?.Invoke(this, "Facturas\\Pedidos", PLANT_PEDIDOS, true, this.txtPlantillaPedidoCli, _configuracion.idplantillafactpedcli, ref this.bModifPlantPedidoCli);
        }

        private void btnPlantillaPresupuesto_Click(object sender, EventArgs e)
        {
            this.OnSelectPlantilla?.Invoke(this, "Facturas\\Presupuestos", PLANT_PRESUPUESTOS, true, this.txtPlantillaPresupuestoCli, _configuracion.idplantillafactprescli, ref this.bModifPlantPresupCli);
        }
        private void btnPlantillaParte_Click(object sender, EventArgs e)
        {
            this.OnSelectPlantilla?.Invoke(this, "Facturas\\Órdenes de Trabajo", PLANT_ORDENTRABAJO, true, this.txtPlantillaParteCli, _configuracion.idplantillafactpartecli, ref this.bModifPlantParteCli);
        }

        private void btnPlantillaFacExp_Click(object sender, EventArgs e)
        {
            this.OnSelectPlantilla?.Invoke(this, "Facturas\\Oficiales", PLANT_FACTURAS, false, this.txtPlantillaFacturaExp, _configuracion.idplantillafactofiexp, ref this.bModifPlantFacExp);
        }

        private void btnPlantillaProfExp_Click(object sender, EventArgs e)
        {
            this.OnSelectPlantilla?.Invoke(this, "Facturas\\Proformas", PLANT_PROFORMAS, false, this.txtPlantillaProformaExp, _configuracion.idplantillafactprofexp, ref this.bModifPlantProfExp);
        }

        /// <summary>
        /// Also bound to Click. Turning received invoicing off clears and disables the quote,
        /// delivery-note and order options, which depend on it.
        /// </summary>
        private void chkFactRecibida_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkFactRecibida.Checked)
            {
                chkFacMostrarPresupuesto.Checked = false;
                chkFacMostrarAlbaran.Checked = false;
                chkFacMostrarPedido.Checked = false;
            }
            chkFacMostrarPresupuesto.Enabled = chkFactRecibida.Checked;
            chkFacMostrarAlbaran.Enabled = chkFactRecibida.Checked;
            chkFacMostrarPedido.Enabled = chkFactRecibida.Checked;
        }

        #endregion

        #region Delegados y Eventos

        /// <summary>
        /// The handler gets the registry subfolder for the document kind, one of the PLANT_
        /// constants, the client or expedient flag, the text box for the template description and
        /// the current id, which may be null. It should set bModif to true after a new choice, so
        /// that GuardarDatos saves the id held in the configuration.
        /// </summary>
        public delegate void OnSelecPlantillaHandler(object sender, string regKey, string tipoPlant, bool esCliente, TextBox textbox, int? idActual, ref bool bModif);
        
        #endregion
    }
    #endregion
}
