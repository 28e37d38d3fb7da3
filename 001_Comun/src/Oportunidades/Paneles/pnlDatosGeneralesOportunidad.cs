/*
 * Builds the general-data section of an opportunity record as a Windows Forms user control: one
 * input field per configured position, laid out in rows inside pnlDatos. The constructor stores
 * the context, record type and optional existing record, then calls RecargarInterfaz.
 * RecargarInterfaz loads the field layout for that record type and has CrearCamposDatosGenerales
 * create and size the fields, group the economic fields into one strip, and set the control's
 * height from the number of rows used. Created fields are kept in the controles dictionary by
 * position. Lookups that cost a query are loaded on first read and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using System.Data;
using Controles;
using Modelo.Servicios.ServicioOportunidades;
using System.ComponentModel;
using System.Drawing;
using Modelo.Servicios.ServicioPerso;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using static Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad;
using Controles.IxraLix;
using Comun.Properties;
using Modelo.DAOs.PreviCliXDao;
using static Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;

namespace Comun.Oportunidades.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosGeneralesOportunidad : UserControl
    {
        #region Constantes

        private const string ETAPA_COMBOVALORES = "etapa";
        private const string TIPO_COMBOVALORES = "tipo";
        private const string CODIGO_COMBOVALORES = "codigo";
        private const string FUENTE_COMBOVALORES = "fuente";
        private const string ESTADO_COMBOVALORES = "estadoopor";
        private const string SITUACION_COMBOVALORES = "Campo7";
        private const string CLASE_COMBOVALORES = "clase";
        private const string SPRINT_COMBOVALORES = "sprint";
        private const string FORMAPAGO_COMBOVALORES = "formapago";
        private const string ESTADO_DEFECTO = "Abierta";
        private const string ESTADO_CERRADA = "Cerrada";
        /// <summary>
        /// Name given to the wrapper panel that CrearCamposDatosGenerales creates to hold the
        /// description field and its "..." button.
        /// </summary>
        private const string NOMBRE_PANEL_DESCRIPCION = "pnlDescripcion";
        public const string DESCRIPCION_ACTU_APOYO_RESPONSABLE = "Apoyo Responsable";

        #endregion

        #region Propiedades

        public event ComponentesCambiadosEventHandler ComponentesCambiados;

        public event TipoCambiadoEventHandler TipoCambiado;

        public event IVACambiadoEventHandler IVACambiado;

        public event ProductoEventHandler PredefinidaCambiada;

        public event RecalcularResumenEventHandler RecalcularResumen;

        public event FechaModificadaEventHandler handlerFechaModificada;
        /// <summary>
        /// Forwards date edits to handlerFechaModificada together with the control's Name and
        /// displayed text. Only MNDateEdit senders are forwarded. CrearCamposDatosGenerales names
        /// those controls after their field position. Copying the handler first means it cannot
        /// become null between the check and the call.
        /// </summary>
        protected void OnFechaModificada(object sender, EventArgs e)
        {
            FechaModificadaEventHandler localHandler = handlerFechaModificada;
            if (localHandler != null && sender is MNDateEdit)
                localHandler(this, e, ((MNDateEdit)sender).Name, ((MNDateEdit)sender).Text);
        }

        public event RecalcularEconomicoEventHandler RecalcularEconomico;

        /// <summary>
        /// A public delegate field rather than an event, so any holder of the control can invoke it
        /// or replace it outright.
        /// </summary>
        public ParentResizingHandler ParentResizing;
        #endregion

        #region Metodos
        #region Constructores

        /// <summary>
        /// The default codigo of -1 is the client code that icodcli returns when there is no
        /// record. Project records always get an empty _tipo. contexto must be assigned before
        /// RecargarInterfaz, because _instancia, _numEmpresa and _configuracion all read from it.
        /// </summary>
        public pnlDatosGeneralesOportunidad(ContextoUsu contexto, int ejercicio, TipoOportunidad tipoOportunidad, int codigo = -1, oporcli oportunidad = null, BindingList<oporcuentas> conceptosEnMemoria = null, TipoOrigenOportunidad tipoOrigen = TipoOrigenOportunidad.NoTienePresupuesto, int iyear = -1)
        {
            InitializeComponent();

            this.contexto = contexto;
            _ejercicio = ejercicio;
            this.tipoOportunidad = tipoOportunidad;
            _oportunidad = oportunidad;
            _tipo = tipoOportunidad == TipoOportunidad.Proyecto ? "" : oportunidad?.tipo ?? "";
            _tipoOrigen = tipoOrigen;
            _estado = oportunidad?.estado ?? "";
            _listaConceptos = conceptosEnMemoria;
            _icodcli = codigo;
            _tablaCombovalores = ServicioOportunidades.tablaCombovalores(tipoOportunidad);

            RecargarInterfaz();

            // The Resize handler is attached only after the first build, so the height set during
            // construction does not raise it.
            this.pnlDatos.Resize += pnlDatos_Resize;
        }

        #endregion


        #region Datos Generales

        /// <summary>
        /// contexto must be a ContextoCom at run time; otherwise this cast throws
        /// InvalidCastException.
        /// </summary>
        private string _instancia => ((ContextoCom)contexto).instancia;
        private int _numEmpresa => contexto.numEmpresa;
        private Operador _operador => contexto.operador;
        /// <summary>
        /// Obtiene el objeto de configuracion.
        /// </summary>
        private config _configuracion => contexto.configuracion;

        /// <summary>
        /// Obtiene o establece un estado que indica si la lista de conceptos se encuentra disponible en memoria
        /// para evitar accesos a disco.
        /// </summary>
        private bool _esconceptosEnMemoria
        {
            get { return _listaConceptos != null; }
            set { }
        }

        /// <summary>
        /// True for both budget origins, Word-based and common. Every other origin counts as no
        /// budget.
        /// </summary>
        private bool EsPresupuesto => _tipoOrigen == TipoOrigenOportunidad.PresupuestoWord || _tipoOrigen == TipoOrigenOportunidad.PresupuestoComun;

        #region DICCIONARIOS - VALORES COMBO


        /// <summary>
        /// Loaded from the combo-values table for this record type on first read, then cached.
        /// Assigning null forces a reload on the next read.
        /// </summary>
        public System.Data.DataTable ComboValores
        {
            get
            {
                if (_comboValores == null)
                    _comboValores = ServicioComun.obtenerDatosComboValores(_instancia, _tablaCombovalores);
                return _comboValores;
            }
            set { _comboValores = value; }
        }

        /// <summary>
        /// RecargarInterfaz normally fills this cache from the configuration load. This getter
        /// queries only when that left it null.
        /// </summary>
        public DataTable CacheEtiexcel
        {
            get
            {
                if (_cacheetiexcel == null)
                    _cacheetiexcel = ServicioComun.obtenerCamposEtiquetaExcel(_instancia, _tablaCombovalores);
                return _cacheetiexcel;
            }
        }

        // Controles de visualizacion.
        private Dictionary<CamposFichaOportunidad, MNCampo> controles = new Dictionary<CamposFichaOportunidad, MNCampo>();

        private bool _mostrarbtnRecalcularEconomico = false;

        /// <summary>
        /// Read only while the economic strip is being built. The constructor builds with false, so
        /// setting this later has no visible effect until RecargarInterfaz runs again.
        /// </summary>
        public bool MostrarBtnRecalcularEconomico
        {
            get
            {
                return _mostrarbtnRecalcularEconomico;
            }
            set
            {
                _mostrarbtnRecalcularEconomico = value;
            }
        }

        // Controles de usuario.
        Dictionary<String, MNCampo> valorCampo = new Dictionary<string, MNCampo>();
        public bool formPadreLoaded = false;

        /// <summary>
        /// Calls CargarProductosAutocompletado when the cache is missing or has no entry for the
        /// current tipoOportunidad, then indexes by that type. If no entry for the type exists
        /// after loading, the indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<String, Int32> DescripcionesAutocompletado
        {
            get
            {
                if (_DescripcionesAutocompletado == null || !_DescripcionesAutocompletado.ContainsKey(tipoOportunidad))
                    CargarProductosAutocompletado();
                return _DescripcionesAutocompletado[tipoOportunidad];
            }
        }

        private AutoCompleteStringCollection TextosBusquedaDescripcion
        {
            get
            {
                if (_TextosBusquedaDescripcion == null || !_TextosBusquedaDescripcion.ContainsKey(tipoOportunidad))
                    CargarProductosAutocompletado();
                return _TextosBusquedaDescripcion[tipoOportunidad];
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns a 30x45 panel docked right, holding a flat 30x25 "..." button docked to its
        /// bottom above 3 px of padding. The height of 45 equals the height of the wrapper panels
        /// it is placed in.
        /// </summary>
        private Panel crearPanelBoton(EventHandler clickHandler)
        {
            Panel pnlBoton = new Panel();
            pnlBoton.Height = 45;
            pnlBoton.Width = 30;
            pnlBoton.Dock = DockStyle.Right;
            pnlBoton.Padding = new Padding(0, 0, 0, 3);

            Button boton = new Button();
            boton.Click += clickHandler;
            boton.Text = "...";
            boton.Width = 30;
            boton.Height = 25;
            boton.BackColor = Color.LightGray;
            boton.FlatAppearance.BorderSize = 0;
            boton.FlatStyle = FlatStyle.Flat;
            boton.UseVisualStyleBackColor = false;
            boton.Dock = DockStyle.Bottom;
            pnlBoton.Controls.Add(boton);

            return pnlBoton;
        }

        /// <summary>
        /// Image variant: a 25x25 panel holding a hand-cursor PictureBox that calls clickHandler
        /// when clicked.
        /// </summary>
        private Panel crearPanelBotonImagen(EventHandler clickHandler, Bitmap imagenboton)
        {
            Panel pnlBoton = new Panel();
            pnlBoton.Height = 25;
            pnlBoton.Width = 25;
            pnlBoton.Dock = DockStyle.Right;
            pnlBoton.Padding = new Padding(0, 0, 0, 3);

            PictureBox boton = new PictureBox();
            boton.Anchor = AnchorStyles.Bottom;
            boton.Cursor = Cursors.Hand;
            boton.Image = imagenboton;
            boton.Location = new Point(0,0);
            boton.Size = new Size(25, 24);
            boton.TabStop = false;
            boton.Click += clickHandler.Invoke;
            pnlBoton.Controls.Add(boton);

            return pnlBoton;
        }

        /// <summary>
        /// Divides pnlDatos into 32 equal units, truncated by integer division, and subtracts 6 px
        /// of spacing. With pnlDatos 640 px wide, one unit is 20 px, so proporcion 8 gives 20*8-6 =
        /// 154 px.
        /// </summary>
        private Int32 CalcularTamañoCampo(int proporcion)
        {
            int unidadesMinimas = this.pnlDatos.Width / 32;
            return unidadesMinimas * proporcion - 6; //espaciado
        }

        /// <summary>
        /// Field layout by position, as loaded for the current record type. Each position holds a
        /// list of CampoFicha entries.
        /// </summary>
        private Dictionary<Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> datosGenerales { get; set; }

        #region Funciones

        /// <summary>
        /// Clears the panel, reloads the layout for the record type (passed as its numeric value in
        /// text form), picks up the label cache filled by that load, and rebuilds every field.
        /// </summary>
        public void RecargarInterfaz()
        {
            this.pnlDatos.Controls.Clear();
            datosGenerales = VisualizacionFichaOportunidad.CargarConfiguracion(_instancia, _numEmpresa, _configuracion, Modelo.Configuracion.Visualizacion.IdPaneles.camposFichaOportunidad, new Modelo.Visibilidad.visibilidadOpor(), ((int)tipoOportunidad).ToString());
            _cacheetiexcel =
                VisualizacionFichaOportunidad.cacheetiexcel; //Este cache se almacena cuando se cargar la configuracion
            CrearCamposDatosGenerales();
        }

        /// <summary>
        /// Crea los campos forzosos y lo agrega a los datos generales. 
        /// Tambien crea los campos por configuracion.
        /// </summary>
        private void CrearCamposDatosGenerales()
        {
            // sizeFila is the width used so far in the current row and starts at 8, not 0.
            // numFilas counts completed rows and sets the final height. indiceTab assigns tab
            // order in creation order.
            int sizeFila = 8;
            int numFilas = 0;
            int indiceTab = 0;
            foreach (CamposFichaOportunidad posicion in datosGenerales.Keys)
            {
                List<CampoFicha> filaControles = datosGenerales[posicion];
                // sacrificarEconomico stops the economic strip from being built twice within one
                // position's list. controlCargado is not reset between entries, so once a reused
                // control is taken it stays true for the rest of that list.
                Boolean sacrificarEconomico = false;
                Boolean controlCargado = false;

                foreach (CampoFicha campo in filaControles)
                {
                    // Separators exist only in the layout settings and produce no control.
                    if (campo.tipo == TipoCampo.Separador) // Solo utilizado en las configuraciones 
                        continue;

                    if (controles.ContainsKey(posicion) && this.Controls.ContainsKey(posicion.ToString()))
                    {
                        // Si el campo ya esta habilitado en la configuracion, 
                        // se modifica para mantener las posiciones.
                        if (campo.visible)
                            controles[posicion].SendToBack();
                        else
                            controles[posicion].Visible = false;
                    }
                    else
                    {
                        MNCampo control = null;
                        if (valorCampo != null && valorCampo.ContainsKey(campo.etiqueta) && formPadreLoaded) // Si se han actualizado valores previamente a que se haya cargado el formulario principal, aplicar estos.
                        {
                            control = valorCampo[campo.etiqueta];
                            controlCargado = true;
                        }
                        else
                        {
                            // A new field gets its label and type from the configuration, and
                            // hides its borders when the global setting asks for it.
                            control = new MNCampo(campo.etiqueta, campo.tipo, Modelo.Configuracion.ObtenerConfiguracion.OcultarBordesFicha);
                        }
                        // The tab index is consumed even by fields that a later continue skips, so
                        // tab order can have gaps.
                        control.TabIndex = indiceTab;
                        indiceTab++;

                        // Only positions whose name is a key of CAMPOS_FECHA_OPOR_TAREAS get the
                        // date-change handler. Naming the date editor after the position is what
                        // OnFechaModificada reports to listeners.
                        if (ServicioPerso.CAMPOS_FECHA_OPOR_TAREAS.Keys.Contains(posicion.ToString()))
                        {
                            control.CampoFecha.EditValueChanged += OnFechaModificada;
                            control.CampoFecha.Name = posicion.ToString();
                        }

                        #region Carga de los campos en funcion de la configuración


                        // Inside this switch, continue moves on to the next CampoFicha and
                        // bypasses the shared sizing and adding code below. break falls through to
                        // that shared code.
                        switch (posicion)
                        {
                            case CamposFichaOportunidad.Oportunidad_pnlEconomico:
                                if (sacrificarEconomico)
                                    continue;

                                // A reused control is placed as an ordinary field by the shared
                                // code instead of rebuilding the strip.
                                if (controlCargado)
                                    break;

                                // tamcontrol is one grid unit, because the helper's -6 is added
                                // back. Unidades, %Dcto and IVA get proportion 8/2 = 4; Importe
                                // Tarifa and Importe get 8. With 20 px units, Unidades is 20*4-6 =
                                // 74 px wide and Importe is 154 px. The five proportions add up to
                                // 28 of the 32 units.
                                long totalTam = 8;
                                int tottamcampos = 2;
                                int tamcontrol = CalcularTamañoCampo(1) + 6;

                                FlowLayoutPanel pnlEconomico = new FlowLayoutPanel();
                                pnlEconomico.FlowDirection = FlowDirection.LeftToRight;
                                pnlEconomico.Width = this.Width;
                                pnlEconomico.Height = control.Height;

                                CampoFicha campounidad = new CampoFicha("Unidades", TipoCampo.numeroNoEntero, (int)(totalTam / tottamcampos), 0, true);
                                CampoFicha campodto = new CampoFicha("%Dcto", TipoCampo.numeroNoEntero, (int)(totalTam / tottamcampos), 1, true);
                                CampoFicha campoimptarifa = new CampoFicha("Importe Tarifa", TipoCampo.numeroNoEntero, (int)totalTam, 2, true);
                                CampoFicha campoimporte = new CampoFicha("Importe", TipoCampo.numeroNoEntero, (int)totalTam, 3, true);
                                CampoFicha campoiva = new CampoFicha("IVA", TipoCampo.combo, (int)(totalTam / tottamcampos), 4, true);

                                MNCampo controlunidad = new MNCampo(campounidad.etiqueta, campounidad.tipo, Modelo.Configuracion.ObtenerConfiguracion.OcultarBordesFicha);
                                MNCampo controldto = new MNCampo(campodto.etiqueta, campodto.tipo, Modelo.Configuracion.ObtenerConfiguracion.OcultarBordesFicha);
                                MNCampo controlimptarifa = new MNCampo(campoimptarifa.etiqueta, campoimptarifa.tipo, Modelo.Configuracion.ObtenerConfiguracion.OcultarBordesFicha);
                                MNCampo controlimporte = new MNCampo(campoimporte.etiqueta, campoimporte.tipo, Modelo.Configuracion.ObtenerConfiguracion.OcultarBordesFicha);
                                MNCampo controliva = new MNCampo(campoiva.etiqueta, campoiva.tipo, Modelo.Configuracion.ObtenerConfiguracion.OcultarBordesFicha);

                                // The strip takes a row of its own. A partly filled row is closed
                                // first, then the strip's row is counted and the width resets to
                                // 0. Because sizeFila starts at 8, a strip at the very start moves
                                // numFilas from 0 to 2.
                                if (control.Visible)
                                {
                                    // Si se ha metido a mitad de fila de manera manual, solo hay que poner un numero impar
                                    if (sizeFila > 0)
                                        numFilas++;

                                    sizeFila = 0;
                                    numFilas++;
                                }

                                controlunidad.Width = tamcontrol * campounidad.proporcion - 6;
                                controldto.Width = tamcontrol * campodto.proporcion - 6;
                                controlimptarifa.Width = tamcontrol * campoimptarifa.proporcion - 6;
                                controlimporte.Width = tamcontrol * campoimporte.proporcion - 6;
                                controliva.Width = tamcontrol * campoiva.proporcion - 6;

                                // The five inner fields are registered under their own positions,
                                // so callers reach them like any other field. The strip panel
                                // itself is not registered.
                                controles[CamposFichaOportunidad.Oportunidad_siUnidades] = controlunidad;
                                controles[CamposFichaOportunidad.Oportunidad_siDcto] = controldto;
                                controles[CamposFichaOportunidad.Oportunidad_Campoimptarifa] = controlimptarifa;
                                controles[CamposFichaOportunidad.Oportunidad_siImporte] = controlimporte;
                                controles[CamposFichaOportunidad.Oportunidad_cbTipoIva] = controliva;

                                PropiedadesControl(CamposFichaOportunidad.Oportunidad_siUnidades, controlunidad);
                                PropiedadesControl(CamposFichaOportunidad.Oportunidad_siDcto, controldto);
                                PropiedadesControl(CamposFichaOportunidad.Oportunidad_Campoimptarifa, controlimptarifa);
                                PropiedadesControl(CamposFichaOportunidad.Oportunidad_siImporte, controlimporte);
                                PropiedadesControl(CamposFichaOportunidad.Oportunidad_cbTipoIva, controliva);

                                pnlEconomico.Controls.Add(controlunidad);
                                pnlEconomico.Controls.Add(controldto);
                                pnlEconomico.Controls.Add(controlimptarifa);
                                pnlEconomico.Controls.Add(controlimporte);
                                pnlEconomico.Controls.Add(controliva);
                                pnlEconomico.Name = "pnlEconomico";

                                // Boton con la imagen de recalcular economico
                                if (MostrarBtnRecalcularEconomico)
                                {
                                    // Adds the recalculate button with its image at the right of
                                    // the strip. It appears only when
                                    // MostrarBtnRecalcularEconomico was true before this build.
                                    Panel pnlBtnRecalcularEcon = crearPanelBotonImagen(btnCambiarEconomico_Click, Resources.Recalcular_economico);

                                    pnlEconomico.Controls.Add(pnlBtnRecalcularEcon);
                                }

                                pnlDatos.Controls.Add(pnlEconomico);
                                pnlEconomico.SendToBack();
                                // Marks the strip as built, so a later entry for this position is
                                // skipped.
                                sacrificarEconomico = true;

                                continue;

                            // The field is made 35 px narrower than its slot to leave room for the
                            // 30 px "..." button plus a 5 px gap. The wrapper panel takes the full
                            // slot width.
                            case CamposFichaOportunidad.Oportunidad_Descripcion:
                                control.Name = posicion.ToString();
                                control.Visible = campo.visible;
                                control.Width = CalcularTamañoCampo(campo.proporcion) - 35;
                                control.CampoAutoCompletado.MostrarEtiqueta = true;

                                Panel botonDescripcion = crearPanelBoton(btnSeleccionarPredefinido_Click);

                                Panel pnlDescripcion = new Panel();
                                pnlDescripcion.Width = CalcularTamañoCampo(campo.proporcion);
                                pnlDescripcion.Height = 45;
                                pnlDescripcion.Name = NOMBRE_PANEL_DESCRIPCION;
                                // The row check uses the wrapper's width. For example, with
                                // this.Width 660 and sizeFila 500, a 300 px wrapper gives 800 >
                                // 660, so a new row starts with the field's width.
                                sizeFila += pnlDescripcion.Width;
                                if (control.Visible)
                                    if (sizeFila > this.Width)
                                    {//Haciendo 32 pasamos al siguiente
                                        sizeFila = control.Width;
                                        numFilas++;
                                    }

                                controles[posicion] = control;
                                PropiedadesControl(posicion, control);
                                pnlDescripcion.Controls.Add(control);
                                pnlDescripcion.Controls.Add(botonDescripcion);
                                pnlDatos.Controls.Add(pnlDescripcion);
                                control.SendToBack();
                                // continue skips the shared code, so the width set here is kept
                                // and the field stays inside its wrapper instead of being added
                                // directly to pnlDatos.
                                continue;

                            case CamposFichaOportunidad.Oportunidad_siNumopor:
                                // The number is read-only whenever NumoporModificable is false.
                                control.SoloLectura = !NumoporModificable;
                                break;
                            case CamposFichaOportunidad.Oportunidad_Campocodigooportarea:
                                // Pre-fills the next counter for this record type and the record's
                                // series; the series is null when there is no record. This case
                                // and the next two pass the application-wide configuration, not
                                // _configuracion.
                                control.Valor = this.svcOpe.obtenerContadorOporTarea(_instancia, _numEmpresa, tipoOportunidad, Oportunidad?.serie, Comun.AppContext.AppContext.configuracion);
                                break;
                            case CamposFichaOportunidad.Oportunidad_CampocodigooperQB:
                                control.Valor = this.svcOpe.obtenerContadorOporTarea(_instancia, _numEmpresa, tipoOportunidad, Oportunidad?.serie, Comun.AppContext.AppContext.configuracion);
                                break;
                            case CamposFichaOportunidad.Oportunidad_Campocodigotarea:
                                control.Valor = this.svcOpe.obtenerContadorOporTarea(_instancia, _numEmpresa, tipoOportunidad, Oportunidad?.serie, Comun.AppContext.AppContext.configuracion);
                                break;
                            // Series field: disabled, with a "..." button in its own wrapper panel
                            // sized like the field.
                            case CamposFichaOportunidad.Oportunidad_Campo1100045:
                                control.Name = posicion.ToString();
                                control.Visible = campo.visible;
                                control.Width = CalcularTamañoCampo(campo.proporcion);
                                control.Enabled = false;
                                Panel botonSerie = crearPanelBoton(btnSeleccionarSerie_Click);

                                Panel pnlserie = new Panel();
                                pnlserie.Width = CalcularTamañoCampo(campo.proporcion);
                                pnlserie.Height = 45;
                                sizeFila += pnlserie.Width;

                                if (control.Visible)
                                    if (sizeFila > this.Width)
                                    {//Haciendo 32 pasamos al siguiente
                                        sizeFila = control.Width;
                                        numFilas++;
                                    }

                                // For a record that already has a series, the field shows it. The
                                // number field, if ObtenerCampoNumopor returns one, is refreshed
                                // with the counter for that series.
                                if (!String.IsNullOrEmpty(Oportunidad?.serie))
                                {
                                    control.Valor = Oportunidad.serie;
                                    var campoNumopor = this.ObtenerCampoNumopor(Oportunidad.Tipooportunidad);
                                    if (campoNumopor != null)
                                    {
                                        int cod = this.svcOpe.obtenerContadorOporTarea(_instancia, _numEmpresa, tipoOportunidad, Oportunidad.serie, Comun.AppContext.AppContext.configuracion);
                                        campoNumopor.Valor = cod;
                                    }
                                }

                                controles[posicion] = control;
                                PropiedadesControl(posicion, control);

                                pnlserie.Controls.Add(control);
                                pnlserie.Controls.Add(botonSerie);
                                pnlserie.Name = "pnlSerie";
                                // The series is read-only and its button is disabled when the
                                // number cannot be modified, which keeps series and number locked
                                // together.
                                control.SoloLectura = !NumoporModificable;
                                botonSerie.Enabled = NumoporModificable;
                                pnlDatos.Controls.Add(pnlserie);
                                control.SendToBack();
                                continue;
                            case CamposFichaOportunidad.Oportunidad_Campo1100050:
                            case CamposFichaOportunidad.Oportunidad_Campo1100051:
                            case CamposFichaOportunidad.Oportunidad_Campo1100052:
                                // These three fields are shown read-only when the recoveries
                                // module is on. When it is off they are skipped entirely: not
                                // added to pnlDatos and not registered in controles.
                                if (_configuracion.bVerModuloRecobros)
                                {
                                    control.SoloLectura = true;
                                }
                                else
                                {
                                    continue;
                                }
                                break;
                            case CamposFichaOportunidad.Oportunidad_Campo1100053:
                                // Shown only for records of type Oportunidad.
                                if (tipoOportunidad != TipoOportunidad.Oportunidad)
                                {
                                    continue;
                                }
                                break;
                            case CamposFichaOportunidad.Oportunidad_Campo1100048:
                                // Shown for Oportunidad, Incidencia and Tarea records, and for
                                // Proyecto records only when the recoveries module is on.
                                if (!(tipoOportunidad == TipoOportunidad.Oportunidad
                                   || tipoOportunidad == TipoOportunidad.Incidencia
                                   || tipoOportunidad == TipoOportunidad.Tarea)
                                    && !(tipoOportunidad == TipoOportunidad.Proyecto && _configuracion.bVerModuloRecobros))
                                {
                                    continue;
                                }
                                break;
                            case CamposFichaOportunidad.Oportunidad_Campo1100054:
                                // Shown only for Tarea records.
                                if (tipoOportunidad != TipoOportunidad.Tarea)
                                {
                                    continue;
                                }
                                break;

                            case CamposFichaOportunidad.Oportunidad_Campo1100055:
                                // Caps input at 255 characters.
                                control.MaxLength = 255;
                                break;

                            default:
                                break;
                        }

                        #endregion

                        // Sets the width and adds it to the row total in one step. This happens
                        // even for hidden fields, which therefore still take up row width.
                        // Starting from 8, a 154 px field brings sizeFila to 162.
                        sizeFila += control.Width = CalcularTamañoCampo(campo.proporcion);
                        control.Name = posicion.ToString();
                        control.Visible = campo.visible;

                        // Only visible fields wrap. With this.Width 660, four 154 px fields bring
                        // sizeFila from 8 to 624. A fifth makes 778 > 660, so a new row starts
                        // with sizeFila = 154 and numFilas grows by one.
                        if (control.Visible)
                            if (sizeFila > this.Width)
                            {//Haciendo 32 pasamos al siguiente
                                sizeFila = control.Width;
                                numFilas++;
                            }

                        // Overwrites any entry left for this position by an earlier build.
                        controles[posicion] = control;
                        PropiedadesControl(posicion, control);
                        pnlDatos.Controls.Add(control);

                        //este control se envía al principio para controlar su visibilidad
                        control.SendToBack();
                    }
                }
            }

            // Counts the last, partly filled row. Because sizeFila starts at 8, this always adds
            // at least one row unless an economic strip was the last item.
            if (sizeFila > 0)
                numFilas++;

            // Each row is 52 px plus a 6 px margin, so 3 rows give 162 px. The user control takes
            // the same height so the parent can lay it out.
            pnlDatos.Height = numFilas * 52 + 6;
            this.Height = pnlDatos.Height;
        }

        #endregion

        #endregion


        #region Variables globales

        #region Almacenamiento de lineas en local (sin acceso a bd)

        /// <summary>
        /// Name of the combo-values table for this record type, set in the constructor before any
        /// lazy lookup reads it.
        /// </summary>
        private string _tablaCombovalores;
        /// <summary>
        /// Empty for projects; otherwise the type of the record passed in, or empty when there is
        /// none.
        /// </summary>
        private string _tipo;
        private Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOrigenOportunidad _tipoOrigen;
        private string _estado;
        private string _ctaIvaPerso;
        private int? _usuario;

        /// <summary>
        /// Null means the concept lines are not held in memory; see _esconceptosEnMemoria.
        /// </summary>
        private BindingList<Modelo.Entidades.oporcuentas> _listaConceptos = null;

        private bool proximaActuBuscada;
        private bool ingresosClienteRecalculados;
        private Modelo.Entidades.IActuacion proximaActuacionOpor;
        private MNCampo campoSumaTiempoTR;
        private MNCampo campoDesviacionTiempo;
        private MNCampo campoTiempoPendiente;
        private MNCampo campoUsuario;

        public Boolean TipoComisionCambiado { get; private set; }
        public int? TipoComisionSeleccionado { get; private set; }
        public Boolean RepartirTareaAutoMatica { get; private set; }
        #endregion
        /// <summary>
        /// Backing store for CacheEtiexcel. RecargarInterfaz replaces it on every rebuild.
        /// </summary>
        private System.Data.DataTable _cacheetiexcel;
        private System.Data.DataTable _comboValores = null;

        #endregion

        #region Eventos de relgas de negocio en cadena

        private Modelo.Conversores.Colores.IdTipos tipoColores;

        private Double _importePrevisto;
        private decimal _dcto;
        private decimal _unidades;
        private decimal _importecierre;
        /// <summary>
        /// Backing field of Oportunidad. It is null when the panel edits a record not yet created.
        /// </summary>
        private oporcli _oportunidad;

        #endregion


        #region Validaciones

        /// <summary>
        /// Null until NumoporModificable is first read. After that the answer is cached for the
        /// life of the control.
        /// </summary>
        private System.Nullable<bool> numoporModificable;

        /// <summary>
        /// Always true for record types other than Tarea, and when Codusu is 0. Otherwise the
        /// current user is looked up and the answer is the inverse of noModificarNumopor, so a
        /// missing user or an unset flag also gives true.
        /// </summary>
        private bool NumoporModificable
        {
            get
            {
                if (!numoporModificable.HasValue)
                {
                    if (tipoOportunidad != TipoOportunidad.Tarea || contexto.Codusu==0)
                        numoporModificable = true;
                    else
                    {
                        var operador = ServicioUsuarios.obtenerUsuario(_instancia, _numEmpresa, contexto.Codusu);
                        numoporModificable = !(operador?.noModificarNumopor).GetValueOrDefault();
                    }
                }
                return numoporModificable.Value;
            }
        }

        #endregion

        #region Nuevas variables

        /// <summary>
        /// Set once in the constructor. It selects the layout, the combo table and the autocomplete
        /// cache entry.
        /// </summary>
        private TipoOportunidad tipoOportunidad;
        private ContextoUsu contexto;
        private Int32 _ejercicio;

        private int _icodcli = -1;

        private System.Data.DataTable tiposiva = new System.Data.DataTable();
        private Dictionary<long, string> diciva = new Dictionary<long, string>();
        private Dictionary<string, long> dicporcentajeiva = new Dictionary<string, long>();
        private decimal dctoanterior = default(decimal);
        private double importeAnterior = 0d;

        private Decimal? iva = default(Decimal?);
        #endregion

        /// <summary>
        /// Used for the counter queries that pre-fill the record number fields.
        /// </summary>
        private ServicioOportunidades svcOpe = new ServicioOportunidades();

        #region Controles

        /// <summary>
        /// Container the fields are added to. Its width sets the grid unit in CalcularTamañoCampo.
        /// </summary>
        private MNFlowLayoutPanel pnlDatos;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Datos Generales

        /// <summary>
        /// A null Oportunidad casts to null, so the constructor's codigo is used. For example, a
        /// new record opened with client code 1234 yields 1234, and with no code yields -1.
        /// </summary>
        private Int32 icodcli
        {
            //cuando estamos en el caso new oportunidad, no nos ha llegado la oportunidad , y tenemos informado el valor _icodcli
            //en el construcor con el codigo del cliente.
            get => ((IOpor)Oportunidad)?.icodcli ?? _icodcli;
        }

        /// <summary>
        /// Reads the current value of field Campo1100005, so it reflects what is on screen rather
        /// than the stored record.
        /// </summary>
        private string tipo => Convert.ToString(ObtenerValor(CamposFichaOportunidad.Oportunidad_Campo1100005));

        private PreviCliXDaoSqlServer.saldosRecobrosDTO _saldosRecobros;

        /// <summary>
        /// Queried on first read for Oportunidad.icodopor, so Oportunidad must not be null then.
        /// The result is cached and is not reloaded if Oportunidad is later replaced.
        /// </summary>
        private PreviCliXDaoSqlServer.saldosRecobrosDTO SaldosRecobros
        {
            get
            {
                if (_saldosRecobros == null)
                {
                    _saldosRecobros = ServicioFacturacion.obtenerSaldosRecobros(_instancia, _numEmpresa, Oportunidad.icodopor);
                }
                return _saldosRecobros;
            }
        }
        #endregion

        #region Funciones Modificacion Datos

        /// <summary>
        /// Plain stored values. Setting them recalculates nothing and raises no event.
        /// </summary>
        public double ImportePrevisto
        {
            get
            {
                return _importePrevisto;
            }
            set
            {
                _importePrevisto = value;
            }
        }

        public decimal dcto
        {
            get
            {
                return _dcto;
            }
            set
            {
                _dcto = value;
            }
        }

        public decimal unidades
        {
            get
            {
                return _unidades;
            }
            set
            {
                _unidades = value;
            }
        }

        public decimal importecierre
        {
            get
            {
                return _importecierre;
            }
            set
            {
                _importecierre = value;
            }
        }
        /// <summary>
        /// Setting the record only swaps the reference. Fields already built are not refilled, and
        /// the cached SaldosRecobros and NumoporModificable values are kept.
        /// </summary>
        public oporcli Oportunidad
        {
            get
            {
                return _oportunidad;
            }
            set
            {
                _oportunidad = value;
            }
        }

        #endregion
    }
}
