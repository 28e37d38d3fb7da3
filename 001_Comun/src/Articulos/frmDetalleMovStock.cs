/*
 * A modal dialog that creates or edits one stock lot: its units, lot code, expiry date, series and
 * nine configurable properties (three combos, three dates and three texts). The constructor stores
 * the user context, the lot to edit (null when creating) and whether to persist. On Load,
 * Inicializar sets up labels and combos once, then copies the lot into the controls. Accepting
 * runs GuardarDetalle, which checks units against the optional cap from MaxUnidades and copies the
 * controls back into the lot. It then either calls ServicioMovimientosStock or queues new lots in
 * LotesAlta, and callers read DialogResult, GrabarYSeguir, LotesAlta and LoteModif once the dialog
 * closes.
 */
using Comun.Auxiliar;
using Comun.AppContext;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Comun.AppContext.AppContext;

namespace Comun.Articulos
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// In create mode the lot field stays null until the first successful save, which assigns the
    /// new lots object, so LoteModif then returns it.
    /// </summary>
    public class frmDetalleMovStock : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Tabla de comboValores para los combos de propiedades
        /// </summary>
        private const string TABLA_COMBO = "propLote";

        // Contexto del usuario
        private ContextoUsu contexto;

        // Lote original (null si es alta)
        private lotes lote;

        // Si es false, al guardar se añaden a lotesAlta en vez de persistir en BD
        private bool crearEnBD;
        /// <summary>
        /// Guards the one-time setup, so labels, context-menu handlers and combo configuration are
        /// not repeated if Inicializar runs again; lot data is still reloaded on every call.
        /// </summary>
        private bool inicializado = false;

        // Acumula lotes nuevos cuando crearEnBD = false
        private List<lotes> lotesAlta;

        /// <summary>
        /// Unidades max permitidas. Null = sin límite
        /// </summary>
        private double? maxUnidades = null;

        private Controles.IxraLix.MNTabControl tabPrincipal;
        private Controles.IxraLix.MNSplitContainer splitPanel;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Panel panelPestanas;
        private Controles.IxraLix.MNTabControl tabControl;
        private XtraTabWithButtons.XtraTabPageDescendant tabProps;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel pnlContenido;
        private Controles.IxraLix.DaltaVia_WinForms btnGrabarSeguir;
        private System.Windows.Forms.FlowLayoutPanel flowDatos;
        /// <summary>
        /// Decimal field; its value is the one checked against maxUnidades when saving.
        /// </summary>
        private Controles.MNCampo mnUnidades;
        private Controles.MNCampo mnLote;
        private Controles.MNCampo mnFechaDetalle;
        private Controles.MNCampo mnSerie;
        private System.Windows.Forms.FlowLayoutPanel flowProps;
        /// <summary>
        /// The Name of each of these three controls is used as the combo key in CargarCombos, so
        /// renaming a control changes which stored values it loads.
        /// </summary>
        private Controles.MNCampo mnCombo1;
        private Controles.MNCampo mnCombo2;
        private Controles.MNCampo mnCombo3;
        private Controles.MNCampo mnFecha1;
        private Controles.MNCampo mnFecha2;
        private Controles.MNCampo mnFecha3;
        private Controles.MNCampo mnTexto1;
        private Controles.MNCampo mnTexto2;
        private Controles.MNCampo mnTexto3;

        /// <summary>
        /// Returns the list itself, not a copy.
        /// </summary>
        public List<lotes> LotesAlta
        {
            get { return lotesAlta; }
        }

        /// <summary>
        /// Stays null after a cancelled create; after a successful create it returns the newly
        /// built lot.
        /// </summary>
        public lotes LoteModif
        {
            get { return lote; }
        }

        /// <summary>
        /// True si el usuario pulsó "Grabar y Seguir"
        /// </summary>
        public bool GrabarYSeguir { get; private set; }

        /// <summary>
        /// Constructor del formulario
        /// </summary>
        /// <param name="contexto">Contexto del usuario</param>
        /// <param name="lote">Lote con detalle de unidades a editar o null si es un alta</param>
        /// <param name="crearEnBD">False si está siendo creado por otro proceso</param>
        public frmDetalleMovStock(ContextoUsu contexto, lotes lote = null, bool crearEnBD = true)
        {
            InitializeComponent();

            this.Icon = IconHelper.BuscarIconoModulo(ModulosControl.Almacen);
            this.contexto = contexto;
            this.lote = lote;
            this.crearEnBD = crearEnBD;
            this.lotesAlta = new List<lotes>();
        }

        /// <summary>
        /// Inicializar formulario
        /// </summary>
        private void Inicializar()
        {
            if (!inicializado)
            {
                CargarEtiquetasPropiedades();

                CargarCombos();

                inicializado = true;
            }

            // Runs after CargarCombos, so the stored combo values are assigned to combos that are
            // already configured.
            CargarDatosLotes();
        }

        /// <summary>
        /// Cambia las etiquetas de las propiedades con las de AppContext
        /// </summary>
        private void CargarEtiquetasPropiedades()
        {
            // Labels are read from EtiquetasIni here and written back by
            // GuardarEtiquetasPropiedades when the user renames one.
            mnCombo1.Etiqueta = EtiquetasIni.loteCombo1;
            mnCombo2.Etiqueta = EtiquetasIni.loteCombo2;
            mnCombo3.Etiqueta = EtiquetasIni.loteCombo3;
            mnFecha1.Etiqueta = EtiquetasIni.loteFecha1;
            mnFecha2.Etiqueta = EtiquetasIni.loteFecha2;
            mnFecha3.Etiqueta = EtiquetasIni.loteFecha3;
            mnTexto1.Etiqueta = EtiquetasIni.loteTexto1;
            mnTexto2.Etiqueta = EtiquetasIni.loteTexto2;
            mnTexto3.Etiqueta = EtiquetasIni.loteTexto3;

            #region Asociar eventos cambiar etiqueta
            Type typeMNCampo = typeof(Controles.MNCampo);
            foreach (Control c in flowProps.Controls)
            {
                // The exact type comparison skips subclasses of MNCampo. Only flowProps is
                // scanned, so the four fields in flowDatos get no rename menu.
                if (c.GetType() == typeMNCampo)
                {
                    Controles.MNCampo campo = (Controles.MNCampo)c;
                    // campo is declared inside the loop, so each handler captures its own control.
                    campo.CrearContextMenuEtiqueta("Modificar Etiqueta", new EventHandler((object sender, EventArgs args) =>
                    {
                        using (Controles.frmCambiarLabel form = new Controles.frmCambiarLabel(campo.Etiqueta))
                        {
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                campo.Etiqueta = form.Texto;

                                // Without this call the new label would show only on this form
                                // instance and would not be stored in EtiquetasIni.
                                GuardarEtiquetasPropiedades(campo);
                            }
                        }
                    }));
                }
            }
            #endregion
        }

        /// <summary>
        /// Guarda el texto de la etiqueta en AppContext.EtiquetasIni
        /// </summary>
        /// <param name="campo">Campo del que obtener el valor</param>
        private void GuardarEtiquetasPropiedades(Controles.MNCampo campo)
        {
            #region Guardar nombre etiqueta de la propiedad
            // Matches by reference against the nine property controls; any other control is
            // ignored.
            if (campo == mnCombo1)
                EtiquetasIni.loteCombo1 = this.mnCombo1.Etiqueta;
            else if (campo == mnCombo2)
                EtiquetasIni.loteCombo2 = this.mnCombo2.Etiqueta;
            else if (campo == mnCombo3)
                EtiquetasIni.loteCombo3 = this.mnCombo3.Etiqueta;
            else if (campo == mnFecha1)
                EtiquetasIni.loteFecha1 = this.mnFecha1.Etiqueta;
            else if (campo == mnFecha2)
                EtiquetasIni.loteFecha2 = this.mnFecha2.Etiqueta;
            else if (campo == mnFecha3)
                EtiquetasIni.loteFecha3 = this.mnFecha3.Etiqueta;
            else if (campo == mnTexto1)
                EtiquetasIni.loteTexto1 = this.mnTexto1.Etiqueta;
            else if (campo == mnTexto2)
                EtiquetasIni.loteTexto2 = this.mnTexto2.Etiqueta;
            else if (campo == mnTexto3)
                EtiquetasIni.loteTexto3 = this.mnTexto3.Etiqueta;
            #endregion
        }

        /// <summary>
        /// Cargar los datos de los combos
        /// </summary>
        private void CargarCombos()
        {
            // Obtener todos los datos de combos de propLote para esta empresa
            DataTable dtAllCombos = ServicioComun.obtenerDatosComboValoresUsu(contexto.instancia, contexto.numEmpresa, TABLA_COMBO, null, false);

            // Obtener controles de combos
            List<Controles.MNCampo> cmbs = new List<Controles.MNCampo>() { mnCombo1, mnCombo2, mnCombo3 };

            // Every combo is loaded from the single dtAllCombos query, filtered by the control's
            // name, rather than running one query per combo.
            foreach (Controles.MNCampo cmb in cmbs)
            {
                string campo = cmb.Name;

                // Obtener valores del combo
                List<string> valores = MNComboBoxEditable.GetValoresFromCombovalores(dtAllCombos, campo);

                // Configurar MNCampoCombo editable
                MNComboBoxEditable.crearComboBoxEditable(contexto.instancia, contexto.numEmpresa, cmb, TABLA_COMBO, campo, valores, TipoComboEditable.ComboValores);
            }
        }

        /// <summary>
        /// Cargar los datos de UN lote en los controles
        /// </summary>
        private void CargarDatosLotes()
        {
            // In create mode there is nothing to load, so the controls keep their designer
            // defaults or the value set through MaxUnidades.
            if (lote == null) return;
            // In edit mode this overwrites any value written by the MaxUnidades setter before
            // Load.
            mnUnidades.Valor = lote.unidades;
            mnFechaDetalle.Valor = lote.fechacaducidad;
            mnLote.Valor = lote.lote;
            mnSerie.Valor = lote.serie;
            mnCombo1.Valor = lote.propc1;
            mnCombo2.Valor = lote.propc2;
            mnCombo3.Valor = lote.propc3;
            mnFecha1.Valor = lote.propfecha1;
            mnFecha2.Valor = lote.propfecha2;
            mnFecha3.Valor = lote.propfecha3;
            mnTexto1.Valor = lote.prop1;
            mnTexto2.Valor = lote.prop2;
            mnTexto3.Valor = lote.prop3;
        }

        /// <summary>
        /// Guarda los datos de controles de UN lote
        /// </summary>
        /// <returns>True si se ha guardado correctamente</returns>
        private bool GuardarDetalle()
        {
            double unidades = FactoriaConexionSqlServer.getNullableDouble(mnUnidades.Valor) ?? 0;
            // A null maxUnidades means no cap; the lifted comparison is false against null.
            if (maxUnidades != null && unidades > maxUnidades)
            {
                MessageBoxHelper.ShowInfo($"El número de unidades del detalle excede las unidades restantes del movimiento{Environment.NewLine}Unidades del detalle: {unidades}{Environment.NewLine}Restantes del movimiento: {maxUnidades}");
                return false;
            }

            // Captured before lote is replaced, so the branch below can still tell a create from
            // an edit.
            bool esAlta = lote == null;

            if (esAlta)
                lote = new lotes();  // solo aquí crear nuevo

            lote.unidades = FactoriaConexionSqlServer.getNullableDouble(mnUnidades.Valor);
            lote.lote = FactoriaConexionSqlServer.getNullableString(mnLote.Valor);
            lote.fechacaducidad = FactoriaConexionSqlServer.getNullableDateTime(mnFechaDetalle.Valor);
            lote.serie = FactoriaConexionSqlServer.getNullableString(mnSerie.Valor);
            lote.propc1 = FactoriaConexionSqlServer.getNullableString(mnCombo1.Valor);
            lote.propc2 = FactoriaConexionSqlServer.getNullableString(mnCombo2.Valor);
            lote.propc3 = FactoriaConexionSqlServer.getNullableString(mnCombo3.Valor);
            lote.propfecha1 = FactoriaConexionSqlServer.getNullableDateTime(mnFecha1.Valor);
            lote.propfecha2 = FactoriaConexionSqlServer.getNullableDateTime(mnFecha2.Valor);
            lote.propfecha3 = FactoriaConexionSqlServer.getNullableDateTime(mnFecha3.Valor);
            lote.prop1 = FactoriaConexionSqlServer.getNullableString(mnTexto1.Valor);
            lote.prop2 = FactoriaConexionSqlServer.getNullableString(mnTexto2.Valor);
            lote.prop3 = FactoriaConexionSqlServer.getNullableString(mnTexto3.Valor);

            // There are three outcomes. With crearEnBD true, the service creates or updates the
            // lot. With crearEnBD false and a new lot, the lot is queued in lotesAlta. With
            // crearEnBD false and an existing lot, only the in-memory object passed by the caller
            // is changed.
            if (crearEnBD)
            {
                if (esAlta)
                {
                    ServicioMovimientosStock.CrearLote(contexto, lote);
                }
                else
                {
                    ServicioMovimientosStock.ActualizarLote(contexto, lote);
                }
            }
            else if(esAlta)
            {
                lotesAlta.Add(lote);
            }

            // Decrementar maxUnidades si aún hay tope
            maxUnidades = maxUnidades - (lote.unidades ?? 0);

            return true;
        }

        /// <summary>
        /// Guarda el detalle y cierra indicando si el usuario quiere seguir añadiendo.
        /// </summary>
        /// <param name="grabarYSeguir">True si viene de btnGrabarSeguir</param>
        private void Aceptar(bool grabarYSeguir)
        {
            // On a failed check the form stays open, and DialogResult and GrabarYSeguir are left
            // unchanged.
            if (!GuardarDetalle()) return;

            this.GrabarYSeguir = grabarYSeguir;
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// Write-only: it both prefills the units field and sets the cap. For example, setting 10
        /// shows 10 and rejects any save above 10. In edit mode the prefill is replaced by the
        /// lot's units at Load.
        /// </summary>
        public double MaxUnidades
        {
            set
            {
                mnUnidades.Valor = value;
                maxUnidades = value;
            }
        }

        private void frmDetalleMovStock_Load(object sender, EventArgs e)
        {
            Inicializar();

            // "Grabar y Seguir" is offered only when creating; callers can read GrabarYSeguir to
            // tell which button closed the form.
            btnGrabarSeguir.Visible = lote == null;

            // When BotoneraArriba is set, the three buttons are handed to
            // AuxMNStyle.CrearBotoneraSuperior together with pnlContenido and pnlBotones.
            if (BotoneraArriba)
            {
                List<Control> ctrls = new List<Control>() { btnAceptar, btnCancelar, btnGrabarSeguir };
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this.pnlContenido, ctrls.ToArray(), pnlBotones, true, this, new Panel[] { pnlBotones });
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar(false);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Cancelling saves nothing, and leaves lote and lotesAlta as they were.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnGrabarSeguir_Click(object sender, EventArgs e)
        {
            Aceptar(true);
        }

        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and it has been created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Designer layout: flowDatos holds the four main fields above a single tab whose flowProps
        /// holds the nine property fields, and pnlBotones is docked at the bottom. The Name values
        /// set here for mnCombo1 to mnCombo3 are the keys CargarCombos passes on, and the Load
        /// event wired near the end is what triggers Inicializar.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitPanel = new Controles.IxraLix.MNSplitContainer();
            this.flowDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.mnUnidades = new Controles.MNCampo();
            this.mnLote = new Controles.MNCampo();
            this.mnFechaDetalle = new Controles.MNCampo();
            this.mnSerie = new Controles.MNCampo();
            this.panelPestanas = new System.Windows.Forms.Panel();
            this.tabControl = new Controles.IxraLix.MNTabControl();
            this.tabProps = new XtraTabWithButtons.XtraTabPageDescendant();
            this.flowProps = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCombo1 = new Controles.MNCampo();
            this.mnCombo2 = new Controles.MNCampo();
            this.mnCombo3 = new Controles.MNCampo();
            this.mnFecha1 = new Controles.MNCampo();
            this.mnFecha2 = new Controles.MNCampo();
            this.mnFecha3 = new Controles.MNCampo();
            this.mnTexto1 = new Controles.MNCampo();
            this.mnTexto2 = new Controles.MNCampo();
            this.mnTexto3 = new Controles.MNCampo();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnGrabarSeguir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlContenido = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel)).BeginInit();
            this.splitPanel.Panel1.SuspendLayout();
            this.splitPanel.Panel2.SuspendLayout();
            this.splitPanel.SuspendLayout();
            this.flowDatos.SuspendLayout();
            this.panelPestanas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabProps.SuspendLayout();
            this.flowProps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitPanel
            // 
            this.splitPanel.BackColor = System.Drawing.Color.White;
            this.splitPanel.ClaveRegistro = null;
            this.splitPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanel.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitPanel.IsSplitterFixed = true;
            this.splitPanel.Location = new System.Drawing.Point(10, 10);
            this.splitPanel.Name = "splitPanel";
            this.splitPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPanel.Panel1
            // 
            this.splitPanel.Panel1.Controls.Add(this.flowDatos);
            // 
            // splitPanel.Panel2
            // 
            this.splitPanel.Panel2.Controls.Add(this.panelPestanas);
            this.splitPanel.Size = new System.Drawing.Size(600, 274);
            this.splitPanel.SplitterDistance = 67;
            this.splitPanel.TabIndex = 0;
            // 
            // flowDatos
            // 
            this.flowDatos.Controls.Add(this.mnUnidades);
            this.flowDatos.Controls.Add(this.mnLote);
            this.flowDatos.Controls.Add(this.mnFechaDetalle);
            this.flowDatos.Controls.Add(this.mnSerie);
            this.flowDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowDatos.Location = new System.Drawing.Point(0, 0);
            this.flowDatos.Name = "flowDatos";
            this.flowDatos.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.flowDatos.Size = new System.Drawing.Size(600, 67);
            this.flowDatos.TabIndex = 1;
            // 
            // mnUnidades
            // 
            this.mnUnidades.AutoHideBorder = false;
            this.mnUnidades.BackColor = System.Drawing.SystemColors.Window;
            this.mnUnidades.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnUnidades.ColumnasQueOcupa = 0;
            this.mnUnidades.Etiqueta = "Unidades";
            this.mnUnidades.FilasQueOcupa = 0;
            this.mnUnidades.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnUnidades.Location = new System.Drawing.Point(13, 13);
            this.mnUnidades.MaxLength = 0;
            this.mnUnidades.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnUnidades.Name = "mnUnidades";
            this.mnUnidades.Size = new System.Drawing.Size(80, 46);
            this.mnUnidades.SoloLectura = false;
            this.mnUnidades.TabIndex = 1;
            this.mnUnidades.Tipo = TipoCampo.Decimal;
            this.mnUnidades.Valor = null;
            // 
            // mnLote
            // 
            this.mnLote.AutoHideBorder = false;
            this.mnLote.BackColor = System.Drawing.SystemColors.Window;
            this.mnLote.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnLote.ColumnasQueOcupa = 0;
            this.mnLote.Etiqueta = "Lote";
            this.mnLote.FilasQueOcupa = 0;
            this.mnLote.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnLote.Location = new System.Drawing.Point(99, 13);
            this.mnLote.MaxLength = 0;
            this.mnLote.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnLote.Name = "mnLote";
            this.mnLote.Size = new System.Drawing.Size(165, 46);
            this.mnLote.SoloLectura = false;
            this.mnLote.TabIndex = 2;
            this.mnLote.Tipo = TipoCampo.Texto;
            this.mnLote.Valor = "";
            // 
            // mnFechaDetalle
            // 
            this.mnFechaDetalle.AutoHideBorder = false;
            this.mnFechaDetalle.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaDetalle.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaDetalle.ColumnasQueOcupa = 0;
            this.mnFechaDetalle.Etiqueta = "F. Caducidad / Garantía";
            this.mnFechaDetalle.FilasQueOcupa = 0;
            this.mnFechaDetalle.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaDetalle.Location = new System.Drawing.Point(270, 13);
            this.mnFechaDetalle.MaxLength = 0;
            this.mnFechaDetalle.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaDetalle.Name = "mnFechaDetalle";
            this.mnFechaDetalle.Size = new System.Drawing.Size(140, 46);
            this.mnFechaDetalle.SoloLectura = false;
            this.mnFechaDetalle.TabIndex = 3;
            this.mnFechaDetalle.Tipo = TipoCampo.Fecha;
            this.mnFechaDetalle.Valor = null;
            // 
            // mnSerie
            // 
            this.mnSerie.AutoHideBorder = false;
            this.mnSerie.BackColor = System.Drawing.SystemColors.Window;
            this.mnSerie.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnSerie.ColumnasQueOcupa = 0;
            this.mnSerie.Etiqueta = "Serie";
            this.mnSerie.FilasQueOcupa = 0;
            this.mnSerie.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSerie.Location = new System.Drawing.Point(416, 13);
            this.mnSerie.MaxLength = 0;
            this.mnSerie.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnSerie.Name = "mnSerie";
            this.mnSerie.Size = new System.Drawing.Size(170, 46);
            this.mnSerie.SoloLectura = false;
            this.mnSerie.TabIndex = 4;
            this.mnSerie.Tipo = TipoCampo.Texto;
            this.mnSerie.Valor = "";
            // 
            // panelPestanas
            // 
            this.panelPestanas.BackColor = System.Drawing.Color.White;
            this.panelPestanas.Controls.Add(this.tabControl);
            this.panelPestanas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPestanas.Location = new System.Drawing.Point(0, 0);
            this.panelPestanas.Name = "panelPestanas";
            this.panelPestanas.Size = new System.Drawing.Size(600, 203);
            this.panelPestanas.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.AllowDrop = true;
            this.tabControl.Appearance.BackColor = System.Drawing.Color.White;
            this.tabControl.Appearance.Options.UseBackColor = true;
            this.tabControl.ClaveRegistro = "devenv\\EditarArticulo\\tabPrincipal";
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.LookAndFeel.SkinName = "WelleToBotones";
            this.tabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabProps;
            this.tabControl.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabControl.Size = new System.Drawing.Size(600, 203);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabProps});
            this.tabControl.Tag = "3";
            // 
            // tabProps
            // 
            this.tabProps.Controls.Add(this.flowProps);
            this.tabProps.Name = "tabProps";
            this.tabProps.Size = new System.Drawing.Size(600, 173);
            this.tabProps.Text = "Detalle Unidades";
            this.tabProps.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // flowProps
            // 
            this.flowProps.Controls.Add(this.mnCombo1);
            this.flowProps.Controls.Add(this.mnCombo2);
            this.flowProps.Controls.Add(this.mnCombo3);
            this.flowProps.Controls.Add(this.mnFecha1);
            this.flowProps.Controls.Add(this.mnFecha2);
            this.flowProps.Controls.Add(this.mnFecha3);
            this.flowProps.Controls.Add(this.mnTexto1);
            this.flowProps.Controls.Add(this.mnTexto2);
            this.flowProps.Controls.Add(this.mnTexto3);
            this.flowProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowProps.Location = new System.Drawing.Point(0, 0);
            this.flowProps.Name = "flowProps";
            this.flowProps.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.flowProps.Size = new System.Drawing.Size(600, 173);
            this.flowProps.TabIndex = 0;
            // 
            // mnCombo1
            // 
            this.mnCombo1.AutoHideBorder = false;
            this.mnCombo1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCombo1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCombo1.ColumnasQueOcupa = 0;
            this.mnCombo1.Etiqueta = "";
            this.mnCombo1.FilasQueOcupa = 0;
            this.mnCombo1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCombo1.Location = new System.Drawing.Point(13, 13);
            this.mnCombo1.MaxLength = 0;
            this.mnCombo1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCombo1.Name = "mnCombo1";
            this.mnCombo1.Size = new System.Drawing.Size(170, 46);
            this.mnCombo1.SoloLectura = false;
            this.mnCombo1.TabIndex = 0;
            this.mnCombo1.Tipo = TipoCampo.Combo;
            this.mnCombo1.Valor = "";
            // 
            // mnCombo2
            // 
            this.mnCombo2.AutoHideBorder = false;
            this.mnCombo2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCombo2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCombo2.ColumnasQueOcupa = 0;
            this.mnCombo2.Etiqueta = "";
            this.mnCombo2.FilasQueOcupa = 0;
            this.mnCombo2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCombo2.Location = new System.Drawing.Point(189, 13);
            this.mnCombo2.MaxLength = 0;
            this.mnCombo2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCombo2.Name = "mnCombo2";
            this.mnCombo2.Size = new System.Drawing.Size(170, 46);
            this.mnCombo2.SoloLectura = false;
            this.mnCombo2.TabIndex = 3;
            this.mnCombo2.Tipo = TipoCampo.Combo;
            this.mnCombo2.Valor = "";
            // 
            // mnCombo3
            // 
            this.mnCombo3.AutoHideBorder = false;
            this.mnCombo3.BackColor = System.Drawing.SystemColors.Window;
            this.mnCombo3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCombo3.ColumnasQueOcupa = 0;
            this.mnCombo3.Etiqueta = "";
            this.mnCombo3.FilasQueOcupa = 0;
            this.mnCombo3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCombo3.Location = new System.Drawing.Point(365, 13);
            this.mnCombo3.MaxLength = 0;
            this.mnCombo3.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCombo3.Name = "mnCombo3";
            this.mnCombo3.Size = new System.Drawing.Size(170, 46);
            this.mnCombo3.SoloLectura = false;
            this.mnCombo3.TabIndex = 6;
            this.mnCombo3.Tipo = TipoCampo.Combo;
            this.mnCombo3.Valor = "";
            // 
            // mnFecha1
            // 
            this.mnFecha1.AutoHideBorder = false;
            this.mnFecha1.BackColor = System.Drawing.SystemColors.Window;
            this.mnFecha1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFecha1.ColumnasQueOcupa = 0;
            this.mnFecha1.Etiqueta = "";
            this.mnFecha1.FilasQueOcupa = 0;
            this.mnFecha1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFecha1.Location = new System.Drawing.Point(13, 65);
            this.mnFecha1.MaxLength = 0;
            this.mnFecha1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFecha1.Name = "mnFecha1";
            this.mnFecha1.Size = new System.Drawing.Size(170, 46);
            this.mnFecha1.SoloLectura = false;
            this.mnFecha1.TabIndex = 1;
            this.mnFecha1.Tipo = TipoCampo.Fecha;
            this.mnFecha1.Valor = null;
            // 
            // mnFecha2
            // 
            this.mnFecha2.AutoHideBorder = false;
            this.mnFecha2.BackColor = System.Drawing.SystemColors.Window;
            this.mnFecha2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFecha2.ColumnasQueOcupa = 0;
            this.mnFecha2.Etiqueta = "";
            this.mnFecha2.FilasQueOcupa = 0;
            this.mnFecha2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFecha2.Location = new System.Drawing.Point(189, 65);
            this.mnFecha2.MaxLength = 0;
            this.mnFecha2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFecha2.Name = "mnFecha2";
            this.mnFecha2.Size = new System.Drawing.Size(170, 46);
            this.mnFecha2.SoloLectura = false;
            this.mnFecha2.TabIndex = 4;
            this.mnFecha2.Tipo = TipoCampo.Fecha;
            this.mnFecha2.Valor = null;
            // 
            // mnFecha3
            // 
            this.mnFecha3.AutoHideBorder = false;
            this.mnFecha3.BackColor = System.Drawing.SystemColors.Window;
            this.mnFecha3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFecha3.ColumnasQueOcupa = 0;
            this.mnFecha3.Etiqueta = "";
            this.mnFecha3.FilasQueOcupa = 0;
            this.mnFecha3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFecha3.Location = new System.Drawing.Point(365, 65);
            this.mnFecha3.MaxLength = 0;
            this.mnFecha3.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFecha3.Name = "mnFecha3";
            this.mnFecha3.Size = new System.Drawing.Size(170, 46);
            this.mnFecha3.SoloLectura = false;
            this.mnFecha3.TabIndex = 7;
            this.mnFecha3.Tipo = TipoCampo.Fecha;
            this.mnFecha3.Valor = null;
            // 
            // mnTexto1
            // 
            this.mnTexto1.AutoHideBorder = false;
            this.mnTexto1.BackColor = System.Drawing.SystemColors.Window;
            this.mnTexto1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTexto1.ColumnasQueOcupa = 0;
            this.mnTexto1.Etiqueta = "";
            this.mnTexto1.FilasQueOcupa = 0;
            this.mnTexto1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTexto1.Location = new System.Drawing.Point(13, 117);
            this.mnTexto1.MaxLength = 0;
            this.mnTexto1.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTexto1.Name = "mnTexto1";
            this.mnTexto1.Size = new System.Drawing.Size(170, 46);
            this.mnTexto1.SoloLectura = false;
            this.mnTexto1.TabIndex = 2;
            this.mnTexto1.Tipo = TipoCampo.Texto;
            this.mnTexto1.Valor = "";
            // 
            // mnTexto2
            // 
            this.mnTexto2.AutoHideBorder = false;
            this.mnTexto2.BackColor = System.Drawing.SystemColors.Window;
            this.mnTexto2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTexto2.ColumnasQueOcupa = 0;
            this.mnTexto2.Etiqueta = "";
            this.mnTexto2.FilasQueOcupa = 0;
            this.mnTexto2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTexto2.Location = new System.Drawing.Point(189, 117);
            this.mnTexto2.MaxLength = 0;
            this.mnTexto2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTexto2.Name = "mnTexto2";
            this.mnTexto2.Size = new System.Drawing.Size(170, 46);
            this.mnTexto2.SoloLectura = false;
            this.mnTexto2.TabIndex = 5;
            this.mnTexto2.Tipo = TipoCampo.Texto;
            this.mnTexto2.Valor = "";
            // 
            // mnTexto3
            // 
            this.mnTexto3.AutoHideBorder = false;
            this.mnTexto3.BackColor = System.Drawing.SystemColors.Window;
            this.mnTexto3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTexto3.ColumnasQueOcupa = 0;
            this.mnTexto3.Etiqueta = "";
            this.mnTexto3.FilasQueOcupa = 0;
            this.mnTexto3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTexto3.Location = new System.Drawing.Point(365, 117);
            this.mnTexto3.MaxLength = 0;
            this.mnTexto3.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTexto3.Name = "mnTexto3";
            this.mnTexto3.Size = new System.Drawing.Size(170, 46);
            this.mnTexto3.SoloLectura = false;
            this.mnTexto3.TabIndex = 8;
            this.mnTexto3.Tipo = TipoCampo.Texto;
            this.mnTexto3.Valor = "";
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.White;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.ClaveRegistro = "devenv\\EditarArticulo\\tabPrincipal";
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.Size = new System.Drawing.Size(973, 328);
            this.tabPrincipal.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnGrabarSeguir);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 294);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(620, 50);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnGrabarSeguir
            // 
            this.btnGrabarSeguir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGrabarSeguir.FlatAppearance.BorderSize = 0;
            this.btnGrabarSeguir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGrabarSeguir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGrabarSeguir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrabarSeguir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrabarSeguir.ForeColor = System.Drawing.Color.White;
            this.btnGrabarSeguir.Location = new System.Drawing.Point(519, 3);
            this.btnGrabarSeguir.Name = "btnGrabarSeguir";
            this.btnGrabarSeguir.Size = new System.Drawing.Size(90, 40);
            this.btnGrabarSeguir.TabIndex = 2;
            this.btnGrabarSeguir.Text = "&Grabar y Seguir";
            this.btnGrabarSeguir.UseVisualStyleBackColor = false;
            this.btnGrabarSeguir.Click += new System.EventHandler(this.btnGrabarSeguir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(315, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(215, 3);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.splitPanel);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(10);
            this.pnlContenido.Size = new System.Drawing.Size(620, 294);
            this.pnlContenido.TabIndex = 0;
            // 
            // frmDetalleMovStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(620, 344);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmDetalleMovStock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detalle Unidades";
            this.Load += new System.EventHandler(this.frmDetalleMovStock_Load);
            this.splitPanel.Panel1.ResumeLayout(false);
            this.splitPanel.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel)).EndInit();
            this.splitPanel.ResumeLayout(false);
            this.flowDatos.ResumeLayout(false);
            this.panelPestanas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabProps.ResumeLayout(false);
            this.flowProps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
