/*
 * Shows a dialog for creating or editing a vehicle record, stored through
 * ServicioFicherosPersonales as personal file 4. The constructor loads the record by code, or
 * starts an empty one and inserts it at once so the tabs have a Codigo to work with. CargarDatos
 * copies entity fields into the controls, and guardarDatos copies them back before guardarVehiculo
 * creates or updates the row. OnFormClosed deletes that early insert unless the dialog ended with
 * OK. The Documentación and Expedientes tabs load their grids only when selected, and the Tag of
 * each tab page chooses which one.
 */
using Comun.Auxiliar;
using Comun.Pestañas;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Entidades.PersoX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Expedientes.Pestañas;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraTab;
using Modelo.Contexto;

namespace Comun.Vehiculos
{
    using static Modelo.Factorias.Servicios;
    public class frmEditarVehiculo : MNMainForm
    {
        /// <summary>
        /// El contexto de usuario en uso
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Atajo a la instancia del contexto
        /// </summary>
        private string instancia { get { return contexto.instancia; } }
        /// <summary>
        /// Atajo al número de la empresa
        /// </summary>
        private int numEmpresa { get { return contexto.numEmpresa; } }
        /// <summary>
        /// Atajo al operador
        /// </summary>
        private Operador operador { get { return contexto.operador; } }
        /// <summary>
        /// Atajo a la configuración del operador
        /// </summary>
        private config configuracion { get { return contexto.configuracion; } }
        /// <summary>
        /// Código numérico del fichero personal de vehículos
        /// </summary>
        const int NUM_FICH_PERSONAL = 4;

        /// <summary>
        /// Vehículo que se está editando
        /// </summary>
        public perso4 vehiculo { get { return _objVehiculo; } }
        /// <summary>
        /// Never null once the constructor finishes, because a failed lookup falls back to a new
        /// perso4.
        /// </summary>
        private perso4 _objVehiculo;
        /// <summary>
        /// Indica si estamos en modo edición
        /// </summary>
        private readonly bool _modoEdicion = false;
        /// <summary>
        /// Enumeración de las pestañas
        /// </summary>
        private enum pestañas
        {
            /// <summary>
            /// The numbers match the Tag strings that InitializeComponent gives the tab pages:
            /// pgNotas "0", pgExpRelacionados "1", pgDocumentacion "2".
            /// </summary>
            Ninguna = -1, Notas = 0, Expedientes = 1, Documentación = 2
        }
        /// <summary>
        /// Propiedad que devuelve la pestaña seleccionada
        /// </summary>
        private pestañas PestañaSeleccionada
        {
            get
            {
                XtraTabPage pestaña = this.tabPrincipal.SelectedTabPage;
                if (pestaña == null || pestaña.Tag == null) return pestañas.Ninguna;
                // The Tag string is converted to the enum; for example, pgDocumentacion's "2"
                // gives Documentación. Ninguna covers the cases of no selected page or a page with
                // no Tag.
                return (pestañas)Convert.ToInt32(pestaña.Tag);
            }
        }
        /// <summary>
        /// Constructor para la ventana de edición de vehículos
        /// </summary>
        /// <param name="contexto">El contexto en uso</param>
        /// <param name="codigo">El vehículo que se edita</param>
        public frmEditarVehiculo(ContextoUsu contexto, int? codigo)
        {
            // Must run first, because inicializar and CargarDatos use the controls it creates.
            InitializeComponent();
            this.contexto = contexto;
            this.Icon = IconHelper.BuscarIconoFicheros(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Fichero_Perso_4);

            if (codigo.HasValue)
            {
                this.Text += " (Modif.)";
                // If no record matches the code, this falls back to an empty perso4. When its
                // Codigo is not above zero, _modoEdicion ends up false and the form takes the
                // creation path.
                this._objVehiculo = ServicioFicherosPersonales.buscarFicheroPersonal<perso4>(this.instancia, this.numEmpresa, (int)codigo, NUM_FICH_PERSONAL) ?? new perso4();
            }
            else
            {
                this.Text += " (Altas)";
                this._objVehiculo = new perso4();
            }

            // Modo edición si se está modificando
            this._modoEdicion = this._objVehiculo != null && this._objVehiculo.Codigo > 0;
            // Runs before CargarDatos so the SI/NO combo items exist before mnSeguroTipo receives
            // its stored value.
            this.inicializar();
            // A new vehicle is written to the database right away, which gives it a Codigo for the
            // Documentación and Expedientes tabs. If the user cancels, OnFormClosed removes it.
            if (_modoEdicion) CargarDatos(); else CrearFicha();
        }

        /// <summary>
        /// Crea la ficha en la BD y recarga la información del formulario
        /// </summary>
        void CrearFicha()
        {
            // Because _modoEdicion is false and close is false, guardarVehiculo takes the create
            // branch and stores the returned code. DialogResult is not set, so the form stays
            // open.
            guardarVehiculo(false);
        }

        /// <summary>
        /// Carga los datos en la pantalla
        /// </summary>
        private void CargarDatos()
        {
            this.mnMarca.Valor = this._objVehiculo.Perso2;
            this.mnModelo.Valor = this._objVehiculo.Perso3;
            this.mnMatricula.Valor = this._objVehiculo.Perso1;
            this.mnSeguroTipo.Valor = this._objVehiculo.Perso5;
            this.mnSeguroFranq.Valor = this._objVehiculo.Perso4;
            this.mnFechaMatr.Valor = this._objVehiculo.PersoFecha1;
            this.mnPresupRep.Valor = this._objVehiculo.PersoNum4;
            this.mnFacturaRep.Valor = this._objVehiculo.PersoNum5;
            this.mnValorMercado.Valor = this._objVehiculo.PersoNum3;
            this.mnValorVenal.Valor = this._objVehiculo.PersoNum1;
            this.mnValorRestos.Valor = this._objVehiculo.PersoNum2;
            this.pnlPestañaNotas.CargarDatos(this._objVehiculo.notas, false, false);
        }

        /// <summary>
        /// Guardar los datos en el vehículo
        /// </summary>        
        private void guardarDatos()
        {
            // Appending "" stores an empty string instead of null when the control has no value.
            this._objVehiculo.Perso2 = mnMarca.Valor + "";
            this._objVehiculo.Perso3 = mnModelo.Valor + "";
            this._objVehiculo.Perso1 = mnMatricula.Valor + "";
            this._objVehiculo.Perso5 = mnSeguroTipo.Valor + "";
            this._objVehiculo.Perso4 = mnSeguroFranq.Valor + "";
            // Each control's Valor must hold a DateTime or double of the matching kind, or null.
            // Any other type throws InvalidCastException here.
            this._objVehiculo.PersoFecha1 = (DateTime?)mnFechaMatr.Valor;
            this._objVehiculo.PersoNum4 = (double?)mnPresupRep.Valor;
            this._objVehiculo.PersoNum5 = (double?)mnFacturaRep.Valor;
            this._objVehiculo.PersoNum3 = (double?)mnValorMercado.Valor;
            this._objVehiculo.PersoNum1 = (double?)mnValorVenal.Valor;
            this._objVehiculo.PersoNum2 = (double?)mnValorRestos.Valor;
            // Notes are read back from the notes panel, which CargarDatos or the maximized-note
            // dialog filled.
            this._objVehiculo.notas = pnlPestañaNotas.getTextoNotas();
        }

        #region Inicialización controles
        /// <summary>
        /// Inicializa el formulario: Establece visibilidad de campos y controles
        /// </summary>
        private void inicializar()
        {
            MostrarOcultarCampos();
            this.mnSeguroTipo.CampoCombo.Items.AddRange(new object[] { "SI", "NO" });

            // EVENTO MAXIMIZAR
            pnlPestañaNotas.Maximizar += PnlPestañaNotas_Maximizar;

            this.tabPrincipal.cargarTabRegistro();
        }

        /// <summary>
        /// Opens the notes text in a larger dialog. On OK, the edited text is pushed back into the
        /// panel, and guardarDatos later reads it from there.
        /// </summary>
        private void PnlPestañaNotas_Maximizar(object sender, EventArgs e)
        {
            // The cast holds because this handler is subscribed only to pnlPestañaNotas.Maximizar.
            pnlPestañaNotas pnl = (pnlPestañaNotas)sender;
            NotaMaximizada frm = new NotaMaximizada(new string[] { pnl.getTextoNotas() }, pnl.ReadOnly, NotaMaximizada.getTituloVentana(false, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente, ""), true, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                pnl.CargarDatos(frm.getTxtNota(), true, false);
            }
        }
        #endregion

        /// <summary>
        /// Carga la página activa según la seleccionada en la cabecera.
        /// </summary>
        private void CargarRejillas()
        {
            // Only Documentación and Expedientes load here. Notas is filled by CargarDatos, and
            // Ninguna does nothing.
            switch (PestañaSeleccionada)
            {
                case pestañas.Documentación:
                    pnlPestañaDocumentacion.CargarDatos(contexto, _objVehiculo.Codigo, Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Vehiculos);                    
                    break;
                case pestañas.Expedientes:
                    // With no saved code there is nothing to link expedientes to, so the grid
                    // buttons are hidden and nothing is loaded.
                    if (this._objVehiculo.Codigo < 1)
                        pnlPestañaExpRelacionados.MostrarBotonesGrid = false;
                    else
                        pnlPestañaExpRelacionados.CargarDatos(contexto, _objVehiculo.Codigo, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Vehiculos);
                    break;
            }
        }

        #region Botones del formulario
        /// <summary>
        /// Handler botón aceptar
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Passing close = true always takes the update branch and sets DialogResult to OK.
            // This handler is also wired to the form's OnAceptar event.
            guardarVehiculo(true);
        }

        /// <summary>
        /// Handler botón cancelar
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // The record created when the form opened is deleted in OnFormClosed, which also
            // covers Escape and the title-bar close box.
        }

        /// <summary>
        /// DialogResult is OK only after guardarVehiculo(true). Cancel, Escape or the close box
        /// leave it otherwise, so the early-inserted record is removed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Only a record created when the form opened is deleted; existing records are left as
            // they are.
            if (!_modoEdicion && this.DialogResult != DialogResult.OK) ServicioFicherosPersonales.borrarFicheroPersonal(instancia, numEmpresa, _objVehiculo.Codigo, NUM_FICH_PERSONAL);
        }
        #endregion
        #region Handlers Visibilidad Tabs
        /// <summary>
        /// Oculta la pestaña si no se debe mostrar
        /// </summary>
        private void mostrarOcultarPestaña(XtraTabPage pestaña, bool mostrar)
        {
            // This only ever removes a page. Passing mostrar = true leaves the tabs unchanged and
            // does not add a page back.
            if (!mostrar && this.tabPrincipal.TabPages.Contains(pestaña)) this.tabPrincipal.TabPages.Remove(pestaña);
        }

        /// <summary>
        /// Oculta la pestaña si el valor de configuración no es 1
        /// </summary>
        private void mostrarOcultarPestaña(XtraTabPage pestaña, short? mostrar)
        {
            // Any value other than 1 hides the page; for example, both null and 0 remove it.
            mostrarOcultarPestaña(pestaña, mostrar == 1);
        }

        /// <summary>
        /// Establece la visibilidad de las pestañas según la configuración
        /// </summary>
        private void MostrarOcultarCampos()
        {
            // Only the expedientes page depends on configuration; Notas and Documentación always
            // stay.
            mostrarOcultarPestaña(pgExpRelacionados, configuracion.VerExpedientes);
        }

        /// <summary>
        /// Quita la página si el permiso indicado está denegado
        /// </summary>
        private bool ocultarSegunPermisos(Dictionary<int, bool> permisosTabla, int permiso, XtraTabPage pagina)
        {
            // A permission missing from the table leaves the page in place; only an explicit false
            // removes it. The return value is false in every case.
            if (permisosTabla.ContainsKey(permiso) && !permisosTabla[permiso] && this.tabPrincipal.TabPages.Contains(pagina))
            {
                this.tabPrincipal.TabPages.Remove(pagina);
            }
            return false;
        }
        #endregion
        #region Manejadores Eventos Formulario
        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CargarRejillas();
        }
        #endregion
        #region MÉTODOS Y FUNCIONES DE APOYO

        /// <summary>
        /// Guardar los datos en el vuehículo
        /// </summary>
        /// <param name="close">Indica si se desea cerrar el formulario</param>
        private void guardarVehiculo(bool close = false)
        {
            guardarDatos();
            // There are two cases. A new record that is not closing is created, which happens in
            // the constructor call. Everything else is updated. For example, when a new vehicle is
            // saved with Guardar, close is true, so the row inserted when the form opened is
            // updated rather than inserted a second time.
            if (!this._modoEdicion && !close)
            {
                // The code returned by the service is kept, so later updates, the tab grids and
                // the deletion in OnFormClosed all refer to this row.
                _objVehiculo.Codigo = ServicioFicherosPersonales.crearFicheroPersonal(instancia, numEmpresa, _objVehiculo, NUM_FICH_PERSONAL);
            }
            else
            {
                ServicioFicherosPersonales.actualizarFicheroPersonal(instancia, this.numEmpresa, this._objVehiculo, NUM_FICH_PERSONAL);
            }

            // Setting OK closes the modal dialog and stops OnFormClosed from deleting a newly
            // created record.
            if (close) this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Holds toolTip1, and Dispose releases it.
        /// </summary>
        private IContainer components = null;
        private DaltaVia_WinForms btnAceptar;
        private MNSplitContainer mnSplitContainer;
        private MNCampo mnMarca;
        private MNCampo mnModelo;
        private MNCampo mnPresupRep;
        private Panel pnlContenido;
        private Panel panel3;
        private Label lblTitulo;
        private MNCampo mnSeguroTipo;
        private DaltaVia_WinForms btnCancelar;
        private FlowLayoutPanel flowLayoutPanel1;
        private ToolTip toolTip1;
        private Panel pnlPestañas;
        private MNTabControl tabPrincipal;
        private XtraTabPage pgNotas;
        private XtraTabPage pgOtrosDatos;
        private pnlPestañaOtrosDatos pnlPestañaOtros;
        private XtraTabPage pgDocumentacion;
        private pnlPestañaDocumentacion pnlPestañaDocumentacion;
        private XtraTabPage pgExpRelacionados;
        private pnlPestañaExpedientes pnlPestañaExpRelacionados;
        private pnlPestañaNotas pnlPestañaNotas;
        private MNCampo mnValorRestos;
        private MNCampo mnValorVenal;
        private MNCampo mnValorMercado;
        private MNCampo mnFacturaRep;
        private MNCampo mnFechaMatr;
        private MNCampo mnSeguroFranq;
        private MNCampo mnMatricula;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Fields sit in the top panel of the split container, and the tabs sit
        /// below. The Tag strings on the tab pages feed PestañaSeleccionada. btnCancelar carries
        /// DialogResult.Cancel and is the form's CancelButton, so Escape closes without OK.
        /// Changing the selected tab runs CargarRejillas.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnAceptar = new DaltaVia_WinForms();
            this.lblTitulo = new Label();
            this.mnMarca = new MNCampo();
            this.mnModelo = new MNCampo();
            this.mnSeguroTipo = new MNCampo();
            this.mnPresupRep = new MNCampo();
            this.mnSplitContainer = new MNSplitContainer();
            this.pnlContenido = new Panel();
            this.mnFechaMatr = new MNCampo();
            this.mnSeguroFranq = new MNCampo();
            this.mnMatricula = new MNCampo();
            this.mnValorRestos = new MNCampo();
            this.mnValorVenal = new MNCampo();
            this.mnValorMercado = new MNCampo();
            this.mnFacturaRep = new MNCampo();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.pnlPestañas = new Panel();
            this.tabPrincipal = new MNTabControl();
            this.pgNotas = new XtraTabPage();
            this.pnlPestañaNotas = new pnlPestañaNotas();
            this.pgExpRelacionados = new XtraTabPage();
            this.pnlPestañaExpRelacionados = new pnlPestañaExpedientes();
            this.pgDocumentacion = new XtraTabPage();
            this.pnlPestañaDocumentacion = new pnlPestañaDocumentacion();
            this.panel3 = new Panel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.toolTip1 = new ToolTip(this.components);
            this.mnSplitContainer.Panel1.SuspendLayout();
            this.mnSplitContainer.Panel2.SuspendLayout();
            this.mnSplitContainer.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.pnlPestañas.SuspendLayout();
            ((ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.pgNotas.SuspendLayout();
            this.pgExpRelacionados.SuspendLayout();
            this.pgDocumentacion.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(363, 0);
            this.btnAceptar.Margin = new Padding(0, 0, 3, 0);
            this.btnAceptar.MinimumSize = new Size(0, 45);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 45);
            this.btnAceptar.TabIndex = 15;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.FromArgb(102, 102, 102);
            this.lblTitulo.Location = new Point(11, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new Padding(4, 0, 0, 0);
            this.lblTitulo.Size = new Size(82, 20);
            this.lblTitulo.TabIndex = 41;
            this.lblTitulo.Text = "Vehículo";
            // 
            // mnMarca
            // 
            this.mnMarca.AutoHideBorder = false;
            this.mnMarca.BackColor = SystemColors.Window;
            this.mnMarca.Color = Color.FromArgb(33, 33, 33);
            this.mnMarca.ColumnasQueOcupa = 0;
            this.mnMarca.Etiqueta = "Marca";
            this.mnMarca.FilasQueOcupa = 0;
            this.mnMarca.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMarca.Location = new Point(15, 45);
            this.mnMarca.MaxLength = 100;
            this.mnMarca.MinimumSize = new Size(0, 45);
            this.mnMarca.Name = "mnMarca";
            this.mnMarca.Size = new Size(299, 46);
            this.mnMarca.SoloLectura = false;
            this.mnMarca.TabIndex = 0;
            this.mnMarca.Tipo = TipoCampo.Texto;
            this.mnMarca.Valor = "";
            // 
            // mnModelo
            // 
            this.mnModelo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnModelo.AutoHideBorder = false;
            this.mnModelo.BackColor = SystemColors.Window;
            this.mnModelo.Color = Color.FromArgb(33, 33, 33);
            this.mnModelo.ColumnasQueOcupa = 0;
            this.mnModelo.Etiqueta = "Modelo";
            this.mnModelo.FilasQueOcupa = 0;
            this.mnModelo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnModelo.Location = new Point(320, 45);
            this.mnModelo.MaxLength = 100;
            this.mnModelo.MinimumSize = new Size(0, 45);
            this.mnModelo.Name = "mnModelo";
            this.mnModelo.Size = new Size(302, 46);
            this.mnModelo.SoloLectura = false;
            this.mnModelo.TabIndex = 1;
            this.mnModelo.Tipo = TipoCampo.Texto;
            this.mnModelo.Valor = "";
            // 
            // mnSeguroTipo
            // 
            this.mnSeguroTipo.AutoHideBorder = false;
            this.mnSeguroTipo.BackColor = SystemColors.Window;
            this.mnSeguroTipo.Color = Color.FromArgb(33, 33, 33);
            this.mnSeguroTipo.ColumnasQueOcupa = 0;
            this.mnSeguroTipo.Etiqueta = "Todo Riesgo";
            this.mnSeguroTipo.FilasQueOcupa = 0;
            this.mnSeguroTipo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSeguroTipo.Location = new Point(214, 94);
            this.mnSeguroTipo.MaxLength = 0;
            this.mnSeguroTipo.MinimumSize = new Size(0, 45);
            this.mnSeguroTipo.Name = "mnSeguroTipo";
            this.mnSeguroTipo.Size = new Size(209, 46);
            this.mnSeguroTipo.SoloLectura = false;
            this.mnSeguroTipo.TabIndex = 4;
            this.mnSeguroTipo.Tipo = TipoCampo.Combo;
            this.mnSeguroTipo.Valor = "";
            // 
            // mnPresupRep
            // 
            this.mnPresupRep.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mnPresupRep.AutoHideBorder = false;
            this.mnPresupRep.BackColor = SystemColors.Window;
            this.mnPresupRep.Color = Color.FromArgb(33, 33, 33);
            this.mnPresupRep.ColumnasQueOcupa = 0;
            this.mnPresupRep.Etiqueta = "Presupuesto Reparación";
            this.mnPresupRep.FilasQueOcupa = 0;
            this.mnPresupRep.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPresupRep.Location = new Point(628, 94);
            this.mnPresupRep.MaxLength = 100;
            this.mnPresupRep.MinimumSize = new Size(0, 45);
            this.mnPresupRep.Name = "mnPresupRep";
            this.mnPresupRep.Size = new Size(218, 46);
            this.mnPresupRep.SoloLectura = false;
            this.mnPresupRep.TabIndex = 6;
            this.mnPresupRep.Tipo = TipoCampo.Moneda;
            this.mnPresupRep.Valor = null;
            // 
            // mnSplitContainer
            // 
            this.mnSplitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mnSplitContainer.ClaveRegistro = null;
            this.mnSplitContainer.FixedPanel = FixedPanel.Panel1;
            this.mnSplitContainer.IsSplitterFixed = true;
            this.mnSplitContainer.Location = new Point(12, 12);
            this.mnSplitContainer.Name = "mnSplitContainer";
            this.mnSplitContainer.Orientation = Orientation.Horizontal;
            this.mnSplitContainer.Panel1.Controls.Add(this.pnlContenido);
            this.mnSplitContainer.Panel1.RightToLeft = RightToLeft.No;
            this.mnSplitContainer.Panel2.Controls.Add(this.pnlPestañas);
            this.mnSplitContainer.Panel2.RightToLeft = RightToLeft.No;
            this.mnSplitContainer.PosicionPanel2 = MNSplitContainer.EPosicionPanel2.Abajo;
            this.mnSplitContainer.RightToLeft = RightToLeft.No;
            this.mnSplitContainer.Size = new Size(912, 521);
            this.mnSplitContainer.SplitterDistance = 220;
            this.mnSplitContainer.TabIndex = 35;
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoSize = true;
            this.pnlContenido.BackColor = Color.White;
            this.pnlContenido.Controls.Add(this.mnFechaMatr);
            this.pnlContenido.Controls.Add(this.mnSeguroFranq);
            this.pnlContenido.Controls.Add(this.mnMatricula);
            this.pnlContenido.Controls.Add(this.mnValorRestos);
            this.pnlContenido.Controls.Add(this.mnValorVenal);
            this.pnlContenido.Controls.Add(this.mnValorMercado);
            this.pnlContenido.Controls.Add(this.mnFacturaRep);
            this.pnlContenido.Controls.Add(this.flowLayoutPanel1);
            this.pnlContenido.Controls.Add(this.lblTitulo);
            this.pnlContenido.Controls.Add(this.mnMarca);
            this.pnlContenido.Controls.Add(this.mnModelo);
            this.pnlContenido.Controls.Add(this.mnSeguroTipo);
            this.pnlContenido.Controls.Add(this.mnPresupRep);
            this.pnlContenido.Dock = DockStyle.Fill;
            this.pnlContenido.Location = new Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new Size(912, 220);
            this.pnlContenido.TabIndex = 37;
            // 
            // mnFechaMatr
            // 
            this.mnFechaMatr.AutoHideBorder = false;
            this.mnFechaMatr.BackColor = SystemColors.Window;
            this.mnFechaMatr.Color = Color.FromArgb(33, 33, 33);
            this.mnFechaMatr.ColumnasQueOcupa = 0;
            this.mnFechaMatr.Etiqueta = "Fecha Matriculación";
            this.mnFechaMatr.FilasQueOcupa = 0;
            this.mnFechaMatr.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaMatr.Location = new Point(15, 94);
            this.mnFechaMatr.MaxLength = 0;
            this.mnFechaMatr.MinimumSize = new Size(0, 45);
            this.mnFechaMatr.Name = "mnFechaMatr";
            this.mnFechaMatr.Size = new Size(193, 46);
            this.mnFechaMatr.SoloLectura = false;
            this.mnFechaMatr.TabIndex = 3;
            this.mnFechaMatr.Tipo = TipoCampo.Fecha;
            this.mnFechaMatr.Valor = null;
            // 
            // mnSeguroFranq
            // 
            this.mnSeguroFranq.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnSeguroFranq.AutoHideBorder = false;
            this.mnSeguroFranq.BackColor = SystemColors.Window;
            this.mnSeguroFranq.Color = Color.FromArgb(33, 33, 33);
            this.mnSeguroFranq.ColumnasQueOcupa = 0;
            this.mnSeguroFranq.Etiqueta = "Franquicia";
            this.mnSeguroFranq.FilasQueOcupa = 0;
            this.mnSeguroFranq.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSeguroFranq.Location = new Point(429, 94);
            this.mnSeguroFranq.MaxLength = 100;
            this.mnSeguroFranq.MinimumSize = new Size(0, 45);
            this.mnSeguroFranq.Name = "mnSeguroFranq";
            this.mnSeguroFranq.Size = new Size(193, 46);
            this.mnSeguroFranq.SoloLectura = false;
            this.mnSeguroFranq.TabIndex = 5;
            this.mnSeguroFranq.Tipo = TipoCampo.Texto;
            this.mnSeguroFranq.Valor = "";
            // 
            // mnMatricula
            // 
            this.mnMatricula.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mnMatricula.AutoHideBorder = false;
            this.mnMatricula.BackColor = SystemColors.Window;
            this.mnMatricula.Color = Color.FromArgb(33, 33, 33);
            this.mnMatricula.ColumnasQueOcupa = 0;
            this.mnMatricula.Etiqueta = "Matrícula";
            this.mnMatricula.FilasQueOcupa = 0;
            this.mnMatricula.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMatricula.Location = new Point(628, 45);
            this.mnMatricula.MaxLength = 100;
            this.mnMatricula.MinimumSize = new Size(0, 45);
            this.mnMatricula.Name = "mnMatricula";
            this.mnMatricula.Size = new Size(218, 46);
            this.mnMatricula.SoloLectura = false;
            this.mnMatricula.TabIndex = 2;
            this.mnMatricula.Tipo = TipoCampo.Texto;
            this.mnMatricula.Valor = "";
            // 
            // mnValorRestos
            // 
            this.mnValorRestos.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mnValorRestos.AutoHideBorder = false;
            this.mnValorRestos.BackColor = SystemColors.Window;
            this.mnValorRestos.Color = Color.FromArgb(33, 33, 33);
            this.mnValorRestos.ColumnasQueOcupa = 0;
            this.mnValorRestos.Etiqueta = "Valor Restos";
            this.mnValorRestos.FilasQueOcupa = 0;
            this.mnValorRestos.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnValorRestos.Location = new Point(628, 146);
            this.mnValorRestos.MaxLength = 100;
            this.mnValorRestos.MinimumSize = new Size(0, 45);
            this.mnValorRestos.Name = "mnValorRestos";
            this.mnValorRestos.Size = new Size(218, 46);
            this.mnValorRestos.SoloLectura = false;
            this.mnValorRestos.TabIndex = 10;
            this.mnValorRestos.Tipo = TipoCampo.Moneda;
            this.mnValorRestos.Valor = null;
            // 
            // mnValorVenal
            // 
            this.mnValorVenal.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnValorVenal.AutoHideBorder = false;
            this.mnValorVenal.BackColor = SystemColors.Window;
            this.mnValorVenal.Color = Color.FromArgb(33, 33, 33);
            this.mnValorVenal.ColumnasQueOcupa = 0;
            this.mnValorVenal.Etiqueta = "Valor Venal";
            this.mnValorVenal.FilasQueOcupa = 0;
            this.mnValorVenal.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnValorVenal.Location = new Point(429, 146);
            this.mnValorVenal.MaxLength = 100;
            this.mnValorVenal.MinimumSize = new Size(0, 45);
            this.mnValorVenal.Name = "mnValorVenal";
            this.mnValorVenal.Size = new Size(193, 46);
            this.mnValorVenal.SoloLectura = false;
            this.mnValorVenal.TabIndex = 9;
            this.mnValorVenal.Tipo = TipoCampo.Moneda;
            this.mnValorVenal.Valor = null;
            // 
            // mnValorMercado
            // 
            this.mnValorMercado.AutoHideBorder = false;
            this.mnValorMercado.BackColor = SystemColors.Window;
            this.mnValorMercado.Color = Color.FromArgb(33, 33, 33);
            this.mnValorMercado.ColumnasQueOcupa = 0;
            this.mnValorMercado.Etiqueta = "Valor de Mercado";
            this.mnValorMercado.FilasQueOcupa = 0;
            this.mnValorMercado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnValorMercado.Location = new Point(214, 146);
            this.mnValorMercado.MaxLength = 100;
            this.mnValorMercado.MinimumSize = new Size(0, 45);
            this.mnValorMercado.Name = "mnValorMercado";
            this.mnValorMercado.Size = new Size(209, 46);
            this.mnValorMercado.SoloLectura = false;
            this.mnValorMercado.TabIndex = 8;
            this.mnValorMercado.Tipo = TipoCampo.Moneda;
            this.mnValorMercado.Valor = null;
            // 
            // mnFacturaRep
            // 
            this.mnFacturaRep.AutoHideBorder = false;
            this.mnFacturaRep.BackColor = SystemColors.Window;
            this.mnFacturaRep.Color = Color.FromArgb(33, 33, 33);
            this.mnFacturaRep.ColumnasQueOcupa = 0;
            this.mnFacturaRep.Etiqueta = "Factura Reparación";
            this.mnFacturaRep.FilasQueOcupa = 0;
            this.mnFacturaRep.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFacturaRep.Location = new Point(15, 146);
            this.mnFacturaRep.MaxLength = 100;
            this.mnFacturaRep.MinimumSize = new Size(0, 45);
            this.mnFacturaRep.Name = "mnFacturaRep";
            this.mnFacturaRep.Size = new Size(193, 46);
            this.mnFacturaRep.SoloLectura = false;
            this.mnFacturaRep.TabIndex = 7;
            this.mnFacturaRep.Tipo = TipoCampo.Moneda;
            this.mnFacturaRep.Valor = null;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new Point(768, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new Padding(0, 0, 10, 0);
            this.flowLayoutPanel1.Size = new Size(144, 34);
            this.flowLayoutPanel1.TabIndex = 43;
            // 
            // pnlPestañas
            // 
            this.pnlPestañas.Controls.Add(this.tabPrincipal);
            this.pnlPestañas.Dock = DockStyle.Fill;
            this.pnlPestañas.Location = new Point(0, 0);
            this.pnlPestañas.Name = "pnlPestañas";
            this.pnlPestañas.Size = new Size(912, 297);
            this.pnlPestañas.TabIndex = 21;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = Color.Transparent;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.AppearancePage.Header.BackColor = Color.Transparent;
            this.tabPrincipal.AppearancePage.Header.Options.UseBackColor = true;
            this.tabPrincipal.AppearancePage.HeaderActive.BackColor = Color.Transparent;
            this.tabPrincipal.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tabPrincipal.ClaveRegistro = "Comun\\frmEditarVehiculo\\tabPrincipal";
            this.tabPrincipal.Dock = DockStyle.Fill;
            this.tabPrincipal.Location = new Point(0, 0);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.pgNotas;
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.Size = new Size(912, 297);
            this.tabPrincipal.TabIndex = 0;
            this.tabPrincipal.TabPages.AddRange(new XtraTabPage[] {
            this.pgNotas,
            this.pgExpRelacionados,
            this.pgDocumentacion});
            this.tabPrincipal.Tag = "1";
            this.tabPrincipal.SelectedPageChanged += new TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            // 
            // pgNotas
            // 
            this.pgNotas.Controls.Add(this.pnlPestañaNotas);
            this.pgNotas.Name = "pgNotas";
            this.pgNotas.Size = new Size(906, 258);
            this.pgNotas.Tag = "0";
            this.pgNotas.Text = "Notas";
            // 
            // pnlPestañaNotas
            // 
            this.pnlPestañaNotas.Dock = DockStyle.Fill;
            this.pnlPestañaNotas.Location = new Point(0, 0);
            this.pnlPestañaNotas.MostrarBotonesGrid = false;
            this.pnlPestañaNotas.mostrarBtnArchivar = false;
            this.pnlPestañaNotas.Name = "pnlPestañaNotas";
            this.pnlPestañaNotas.Size = new Size(906, 258);
            this.pnlPestañaNotas.TabIndex = 0;
            this.pnlPestañaNotas.TituloNotasMaximizda = "";
            // 
            // pgExpRelacionados
            // 
            this.pgExpRelacionados.Controls.Add(this.pnlPestañaExpRelacionados);
            this.pgExpRelacionados.Name = "pgExpRelacionados";
            this.pgExpRelacionados.Size = new Size(906, 258);
            this.pgExpRelacionados.Tag = "1";
            this.pgExpRelacionados.Text = "Expedientes";
            // 
            // pnlPestañaExpRelacionados
            // 
            this.pnlPestañaExpRelacionados.AutoScroll = true;
            this.pnlPestañaExpRelacionados.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pnlPestañaExpRelacionados.Dock = DockStyle.Fill;
            this.pnlPestañaExpRelacionados.filtroBase = "";
            this.pnlPestañaExpRelacionados.filtroRapido = "";
            this.pnlPestañaExpRelacionados.Location = new Point(0, 0);
            this.pnlPestañaExpRelacionados.MostrarFiltro = false;
            this.pnlPestañaExpRelacionados.Name = "pnlPestañaExpRelacionados";
            this.pnlPestañaExpRelacionados.Size = new Size(906, 258);
            this.pnlPestañaExpRelacionados.TabIndex = 0;
            this.pnlPestañaExpRelacionados.Tag = "12";
            // 
            // pgDocumentacion
            // 
            this.pgDocumentacion.Controls.Add(this.pnlPestañaDocumentacion);
            this.pgDocumentacion.Name = "pgDocumentacion";
            this.pgDocumentacion.Size = new Size(906, 258);
            this.pgDocumentacion.Tag = "2";
            this.pgDocumentacion.Text = "Adjuntos";
            // 
            // pnlPestañaDocumentacion
            // 
            this.pnlPestañaDocumentacion.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pnlPestañaDocumentacion.BackColor = Color.White;
            this.pnlPestañaDocumentacion.Dock = DockStyle.Fill;
            this.pnlPestañaDocumentacion.Location = new Point(0, 0);
            this.pnlPestañaDocumentacion.MostrarFiltros = pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
            this.pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
            this.pnlPestañaDocumentacion.Size = new Size(906, 258);
            this.pnlPestañaDocumentacion.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.btnAceptar);
            this.panel3.Controls.Add(this.btnCancelar);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 545);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(936, 50);
            this.panel3.TabIndex = 36;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(459, 0);
            this.btnCancelar.Margin = new Padding(0, 0, 3, 0);
            this.btnCancelar.MinimumSize = new Size(0, 45);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 45);
            this.btnCancelar.TabIndex = 15;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmEditarVehiculo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(225, 225, 225);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(936, 595);
            this.Controls.Add(this.mnSplitContainer);
            this.Controls.Add(this.panel3);
            this.GuardarEstadoVentana = LorreVik.eGuardarEstado.Tamaño;
            this.KeyPreview = true;
            this.MinimumSize = new Size(930, 624);
            this.Name = "frmEditarVehiculo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Mantenimiento de Vehículos";
            this.OnAceptar += new EventHandler(this.btnAceptar_Click);
            this.mnSplitContainer.Panel1.ResumeLayout(false);
            this.mnSplitContainer.Panel1.PerformLayout();
            this.mnSplitContainer.Panel2.ResumeLayout(false);
            this.mnSplitContainer.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.pnlPestañas.ResumeLayout(false);
            ((ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.pgNotas.ResumeLayout(false);
            this.pgExpRelacionados.ResumeLayout(false);
            this.pgDocumentacion.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
