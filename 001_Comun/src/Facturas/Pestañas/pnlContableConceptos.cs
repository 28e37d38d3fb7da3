using Comun.AppContext;
using Comun.Facturas.Clases;
using Modelo;
using Modelo.Conversores;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using static Modelo.Facturacion.Contable;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioTiposIva;
using Modelo.Servicios.ServiciosTiposIrpf;
using static Modelo.Servicios.ServicioTiposIva.ServicioTiposIva;
using static Modelo.Servicios.ServiciosTiposIrpf.ServicioTiposIrpf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Controles;
using System.Drawing;

namespace Comun.Facturas.Pestañas
{
    public partial class pnlContableConceptos : UserControl
    {
        /// <summary>
        /// Patron para el nombre de un campo check dependiente del enum.
        /// </summary>
        private const string PTRN_CHK_MOD = "chkMod{0}";

        /// <summary>
        /// These are read from AppContext on every access, so they follow the current instance and
        /// company.
        /// </summary>
        private string _instancia { get => AppContext.AppContext.instancia; }
        private int _numEmpresa { get => AppContext.AppContext.numEmpresa; }
        private config _configuracion { get => AppContext.AppContext.configuracion; }

        private bool _esRecibida = false;
        /// <summary>
        /// Entidad origen de datos.
        /// </summary>
        private IContableFiscal _entidadOrigen = null;
        /// <summary>
        /// Almacena la descripcion con el id de los tipos de operaciones del IVA existentes
        /// en un momento dado en la base de datos.
        /// </summary>
        private Dictionary<int, string> _cacheTipoOpeIva = new Dictionary<int, string>();
        private bool _datosCargados = false;
        private DataTable tiposOperacionIva = new DataTable();
        /// <summary>
        /// Guarda la entidad de donde se ha sacado la información.
        /// </summary>
        private OrigenDatos _origen;
        /// <summary>
        /// Tipos de operacion IVA válidos para mostrar.
        /// </summary>
        List<string> OperacionesValidasIVA = Enum.GetValues(typeof(ServicioTiposIva.ClaseIva))
                                            .Cast<ServicioTiposIva.ClaseIva>()
                                            .Select(x => x.ToDescription().ToUpper())
                                            .ToList();
        public EventHandler OnChangeIRPFHandler = null;

        /// <summary>
        /// Tipo de Origen que determina el cambio entre Cuencli y Derechos.
        /// </summary>
        public enum OrigenDatos { cuencli, derechos}

        /// <summary>
        /// Variable que guardará si está o no visible el panel del IVA.
        /// </summary>
        public bool EditarIVA
        {
            // This toggles Enabled, not Visible. The panel stays on screen, but its child controls
            // stop taking input.
            get
            {
                return pnlIva.Enabled;
            }
            set
            {
                pnlIva.Enabled = value;
            }
        }

        /// <summary>
        /// Variable que guardará si está o no visible el panel del IRPF.
        /// </summary>
        public bool EditarIRPF
        {
            get
            {
                return pnlIrpf.Enabled;
            }
            set
            {
                pnlIrpf.Enabled = value;
            }
        }

        /// <summary>
        /// recupera el estado del chk asociado.
        /// </summary>
        public bool AplicarRecEquivalencia => chkRecargoEquivalencia?.Checked ?? false;

        private bool esOperacionValidaIVA(string descripcion)
        {
            // A blank description is never valid. The match ignores case.
            if (string.IsNullOrWhiteSpace(descripcion)) return false;
            return OperacionesValidasIVA.Contains(descripcion.ToUpper());
        }

        /// <summary>
        /// Accede a la propiedad Servicio Factura.
        /// </summary>
        private ServicioFacturacion ServicioFacturacion { get => Modelo.Factorias.Servicios.ServicioFacturacion; }

        public pnlContableConceptos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inicializa el panel con la entidad pasada como parámetro, para el origen de datos
        /// o bien cuencli o derechos
        /// </summary>
        public void Inicializar(IContableFiscal entidad, bool esRecibida = false)
        {
            _entidadOrigen = entidad;
            // An entity that is neither derechos nor Concepto leaves _origen unchanged. On first
            // use that means cuencli, the enum default.
            if (entidad is derechos) _origen = OrigenDatos.derechos;
            else if (entidad is Concepto) _origen = OrigenDatos.cuencli;
            Inicializar(esRecibida);
        }

        /// <summary>
        /// Inicializa el panel en una nueva sesion.
        /// </summary>
        private void Inicializar(bool esRecibida)
        {
            // _esRecibida must be set before CargarControles, because it decides which operation
            // types are fetched. Controls are loaded before data so that SelectedValue has items
            // to match.
            _esRecibida = esRecibida;
            OpcionesVisualizacion();
            CargarControles();
            CargarDatos();
        }

        private void OpcionesVisualizacion()
        {
            pnlRecargo.Visible = _configuracion.bMostrarRecEquivalencia;
        }

        /// <summary>
        /// Carga los controles combos de IVA e IRPF.
        /// </summary>
        private void CargarControles()
        {
            // The detail and exemption combos must be filled before the operation combo.
            // CargarTipoOperacionIva goes on to set cbExencion.SelectedIndex, and that needs items
            // in the list.
            CargarControlesModeloIVA();
            CargarTipoDetalleIva();
            CargarComboExencion();
            CargarTipoOperacionIva();

            CargarControlesModeloIRPF();
            CargarTipoOperacionIRPF();
        }

        private void ComprobarPanelesMain(bool irpf = false)
        {
            bool visibleMain = false;
            if (_entidadOrigen != null)
            {
                if (_entidadOrigen is Concepto)
                {
                    Concepto _av = (Concepto)_entidadOrigen;
                    visibleMain = irpf ? _av.irpf.HasValue : _av.iva.HasValue;                       
                }
                else if (_entidadOrigen is derechos)
                {
                    string tipo = ((derechos)_entidadOrigen).tipo;
                    visibleMain = !string.IsNullOrWhiteSpace(tipo) && (TipoCuentasNuevaContabilidad.Contains(((derechos)_entidadOrigen).tipo));
                }
            }
        }

        /// <summary>
        /// Carga combo con los tipos de operacion del IVA.
        /// </summary>
        private void CargarTipoOperacionIva()
        {
            cbTipoOpeIva.CampoCombo.DataSource = null;
            cbTipoOpeIva.CampoCombo.Items.Clear();
            _cacheTipoOpeIva.Clear();
            cbTipoOpeIva.CampoCombo.SelectedIndexChanged += this.cbTipoOpeIva_SelectedIndexChanged;

            tiposOperacionIva = Modelo.Factorias.Servicios.ServicioTiposIva.ObtenerClaseIva(_instancia, _numEmpresa, !_esRecibida);

            if ( tiposOperacionIva?.Rows.Count > 0)
            {
                foreach (DataRow tipo in tiposOperacionIva.Rows)
                {
                    string descripcion = tipo["descripcion"]?.ToString();
                    // Rows whose description is not a ClaseIva description are skipped, comparing
                    // without regard to case. This way the combo offers only operations that
                    // GetSelClaseIva can map.
                    if (string.IsNullOrWhiteSpace(descripcion) || !OperacionesValidasIVA.Contains(descripcion.ToUpper())) continue;
                    int idValor = Convert.ToInt32(tipo["idclaseiva"]);
                    _cacheTipoOpeIva.Add(idValor, descripcion);
                }
                CargarCombo(cbTipoOpeIva.CampoCombo, _cacheTipoOpeIva);
                // The first entry is preselected only when valid rows exist. The call below still runs
                // with an empty combo and hides the exemption panel.
                if (_cacheTipoOpeIva.Count > 0) cbTipoOpeIva.CampoCombo.SelectedIndex = 0;
            }

            VisualizacionPorTipoOperacion();
        }

        private void CargarTipoDetalleIva()
        {
            Dictionary<int, string> valores = new Dictionary<int, string>();
            foreach (ServicioTiposIva.TipoDetalleIVA enumTipoDetalle in Enum.GetValues(typeof(ServicioTiposIva.TipoDetalleIVA)))
                valores.Add((int)enumTipoDetalle, enumTipoDetalle.ToDescription());
            CargarCombo(cbDetalleOpIva.CampoCombo, valores);
        }

        private void CargarComboExencion()
        {
            Dictionary<int, string> valores = new Dictionary<int, string>();
            foreach (ServicioTiposIva.TipoExencionIVA enumTipoDetalle in Enum.GetValues(typeof(ServicioTiposIva.TipoExencionIVA)))
            {
                if ((int)enumTipoDetalle == -1) continue;
                valores.Add((int)enumTipoDetalle, enumTipoDetalle.ToDescription());
            }
            CargarCombo(cbExencion.CampoCombo, valores);
            cbExencion.CampoCombo.SelectedIndexChanged += this.cbExencion_SelectedIndexChanged;
        }

        /// <summary>
        /// Carga combo de motivos por exención / no exención.
        /// Si no tiene ningún valor seleccionado en cbExencion entonces, no hace nada para que no queden los desplegables vacíos.
        /// </summary>
        /// <param name="selExencion">Valor seleccionado en cbExencion o el 
        /// valor que se quiere para facilitar la carga. Por defecto, punto
        ///  de entrada es el valor seleccionado en el combo
        /// </param>
        private void CargarComboMotivoExencion(int selExencion = -1)
        {
            // With nothing chosen, the call returns and the previous motive list stays, so the
            // dropdowns are never left empty. A selExencion of 0 or more overrides the combo.
            if (selExencion < 0 && (cbExencion.CampoCombo.SelectedIndex == -1 || cbExencion.CampoCombo.SelectedValue == null)) return;
            
            ServicioTiposIva.TipoExencionIVA exencion = selExencion >= 0 ? (ServicioTiposIva.TipoExencionIVA)selExencion : (ServicioTiposIva.TipoExencionIVA)cbExencion.CampoCombo.SelectedValue;

            Dictionary<int, string> valores = new Dictionary<int, string>();
            // Any other exemption type binds an empty dictionary, which leaves the motive combo
            // empty.
            switch (exencion)
            {
                case ServicioTiposIva.TipoExencionIVA.TieneExencion:
                    foreach (ServicioTiposIva.MotivoExencionIVA motivoExencion in Enum.GetValues(typeof(ServicioTiposIva.MotivoExencionIVA)))
                        valores.Add((int)motivoExencion, motivoExencion.ToDescription());
                    break;
                case ServicioTiposIva.TipoExencionIVA.NOTieneExencion:
                    foreach (ServicioTiposIva.MotivoNOExencionIVA motivoNOExencion in Enum.GetValues(typeof(ServicioTiposIva.MotivoNOExencionIVA)))
                        valores.Add((int)motivoNOExencion, motivoNOExencion.ToDescription());
                    break;
            }
            CargarCombo(cbMotivoExencion.CampoCombo, valores);
        }

        /// <summary>
        /// Carga los modelos del IVA.
        /// </summary>
        /// <param name="datos">Si se especifica entonca carga los valores en vez desde la propia instancia..</param>
        private void CargarControlesModeloIVA(IContableFiscal datos = null)
        {
            Dictionary<int, string> valores = Modelo.Facturacion.Contable
                .ModelosIVA
                .ToDictionary(x => (int)x, x => x.ToDescription());
            CargarControlesModelo(valores, datos);
        }

        private void CargarTipoOperacionIRPF()
        {
            cbTipoOpeIRPF.CampoCombo.SelectedIndexChanged += this.cbTipoOpeIRPF_SelectedIndexChanged;
            Dictionary<int, string> valores = new Dictionary<int, string>();
            foreach (ServicioTiposIrpf.ClaseIrpf enumValue in Enum.GetValues(typeof(ServicioTiposIrpf.ClaseIrpf)))
                valores.Add((int)enumValue, enumValue.ToDescription());
            CargarCombo(cbTipoOpeIRPF.CampoCombo, valores);
        }

        /// <summary>
        /// Carga los modelos del IRPF.
        /// </summary>
        /// <param name="datos">Si se especifica entonca carga los valores en vez desde la propia instancia..</param>
        private void CargarControlesModeloIRPF(IContableFiscal datos = null)
        {
            Dictionary<int, string> valores = Modelo.Facturacion.Contable
                .ModelosIRPF
                .ToDictionary(x => (int)x, x => x.ToDescription());
            CargarControlesModelo(valores, datos , true);
        }

        private void CargarCombo(ComboBox combo, Dictionary<int, string> ds)
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = ds;
            // "Value" and "Key" are the KeyValuePair properties, so SelectedValue is the boxed int
            // key. The int casts in CargarComboMotivoExencion and CargarModelosPorDefecto depend
            // on this.
            combo.DisplayMember = "Value";
            combo.ValueMember = "Key";
            combo.DataSource = bs;
            // Typing is blocked, so a combo can only hold one of its listed values.
            combo.KeyPress += onEditCombo;
        }

        /// <summary>
        /// Nombre para la búsqueda de check.
        /// </summary>
        /// <param name="idEnum">Valor entero que corresponde a valor de entero usado en el enum</param>
        /// <param name="irpf">Si se refiere a check es búsqueda del irpf o del iva.</param>
        private string NombreCheck(int idEnum, bool irpf = false)
        {
            // For example, idEnum 4 gives "chkMod4", or "chkMod4_irpf" for IRPF. GetCheckBoxModelo
            // finds checkboxes by this name.
            return string.Format(PTRN_CHK_MOD + (irpf ? "_irpf" : ""), idEnum);
        }

        private void CargarControlesModelo(Dictionary<int, string> valores, IContableFiscal datos = null, bool irpf = false)
        {
            // Espacio separador, márgenes, etc.
            int sep = 4;

            IContableFiscal _op = datos ?? _entidadOrigen;

            Panel pnl = irpf ? pnlModelosIRPF : pnlModelosIVA;
            Panel pnlMas = irpf ? pnlMasOpcionesIRPF : pnlMasOpcionesIva;
            Label lbl = irpf ? lblModelosIRPF : lblModelosIva;
                        
            // The first check sits below the label. With the label at Y=4 and Height=15, it goes
            // at y=23, and each later one at the previous y + its height + 4.
            int y = lbl.Location.Y + lbl.Height + sep;

            List<CheckBox> chks = pnl.Controls.Cast<Control>().Where(x => x is CheckBox).Cast<CheckBox>().ToList();
            // The panel has no checkboxes only on the first build.
            bool modoConsulta = chks?.Count == 0;
            if (!modoConsulta)
            {
                // Checkboxes from a previous build are removed. Otherwise a rebuild would add a
                // second control under each name that GetCheckBoxModelo searches for.
                chks.ForEach(x=> pnl.Controls.Remove(x));
                if (irpf)  cbTipoOpeIRPF.CampoCombo.SelectedIndexChanged -= this.cbTipoOpeIRPF_SelectedIndexChanged;
                else cbTipoOpeIva.CampoCombo.SelectedIndexChanged -= this.cbTipoOpeIva_SelectedIndexChanged;
            }
            foreach (int item in valores.Keys)
            {
                string nombre = NombreCheck(item, irpf);
                CheckBox chk = CheckBox(nombre);
                chk.Location = new Point(lbl.Location.X, y);
                chk.Text = valores[item];
                // Without an entity, every model starts unchecked.
                chk.Checked = _op != null ? _op.esModeloSeleccionado((ModeloContabilidad)item, irpf) : false;
                pnl.Controls.Add(chk);
                y = y + chk.Height + sep;
            }
            // The panel ends where the last checkbox does. The container gets one extra sep.
            pnl.Height = y;
            pnlMas.Height = pnl.Height + sep;

            if (irpf) cbTipoOpeIRPF.CampoCombo.SelectedIndexChanged += this.cbTipoOpeIRPF_SelectedIndexChanged;
            else cbTipoOpeIva.CampoCombo.SelectedIndexChanged += this.cbTipoOpeIva_SelectedIndexChanged;
        }

        private CheckBox CheckBox(string nombre)
        {
            CheckBox chk = new CheckBox();
            // It uses the same font and grey as the models label.
            chk.Font = lblModelosIva.Font;
            chk.ForeColor = Color.FromArgb(135, 135, 135);
            chk.Name = nombre;
            return chk;
        }

        /// <summary>
        /// Desmarca valores de los controles de modelos.
        /// </summary>
        private void LimpiarModelos(bool irpf = false)
        {
            Panel pnl = irpf ? pnlModelosIRPF : pnlModelosIVA;
            foreach (Control ctr in pnl.Controls.Cast<Control>().Where(x => x is CheckBox).ToList())
            {
                ((CheckBox)ctr).Checked = false;
            }
        }

        private CheckBox GetCheckBoxModelo(int idEnum, bool irpf = false)
        {
            Panel pnl = irpf ? pnlModelosIRPF : pnlModelosIVA;
            Control result = pnl.Controls.Cast<Control>().FirstOrDefault<Control>(x => x.Name == NombreCheck(idEnum, irpf));
            if (result != null) return (CheckBox)result;
            return null;
        }

        /// <summary>
        /// Se encarga de aplicar los modelos por defecto a utilizar asociado al tipo de operacion.
        /// </summary>
        /// <param name="force">Si es true entonces carga los valores aunque el parámetro ${<see cref="_datosCargados"/>} tiene falso.
        /// Está pensado para los casos en cuales no se produce un cambio de valor de combo tipo de operación pero no se han cargado
        /// los modelos.
        /// </param>
        private void CargarModelosPorDefecto(bool irpf = false, bool force = false)
        {
            ComboBox combo = irpf ? cbTipoOpeIRPF.CampoCombo : cbTipoOpeIva.CampoCombo;
            // Before CargarDatos finishes, _datosCargados is false. The SelectedIndexChanged
            // events fired while the combos are being filled therefore leave alone the model
            // checks that were built from the entity. Passing force skips this guard.
            if (combo.SelectedIndex == -1 || (!force && !_datosCargados)) return; //no queremos que por defecto se machaquen los valores de modelos que ya están bien
            int idClaseIva = -1;
            // For IVA, the selected key must be one that was cached from the database. If it is
            // not, the current checks stay as they are.
            if (!int.TryParse(combo.SelectedValue?.ToString(), out idClaseIva) || (!irpf && !_cacheTipoOpeIva.ContainsKey(idClaseIva))) return;

            List<CheckBox> seleccion = null;
            if (irpf)
            {
                ClaseIrpf selClaseIrpf = (ClaseIrpf)(int)cbTipoOpeIRPF.CampoCombo.SelectedValue;
                // Any ClaseIrpf other than the two cases below leaves every IRPF model unchecked,
                // because seleccion stays null.
                LimpiarModelos(irpf);
                switch (selClaseIrpf)
                {
                    case ClaseIrpf.retClienteProveedor:
                        seleccion = new List<CheckBox>() { GetCheckBoxModelo((int)ModeloContabilidad._296, irpf) };
                        break;
                    case ClaseIrpf.nOSujeta:
                        seleccion = new List<CheckBox>() { GetCheckBoxModelo((int)ModeloContabilidad._190, irpf) };
                        break;
                }
            }
            else
            {
                ClaseIva selClaseIva = GetSelClaseIva(_cacheTipoOpeIva[idClaseIva]);
                // Every change of operation clears all IVA model checks before the defaults are
                // applied. Any manual ticks are lost.
                LimpiarModelos(); //inicializa modelos iva
                seleccion = new List<CheckBox>();
                CheckBox m303 = GetCheckBoxModelo((int)ModeloContabilidad._303);
                if (m303 != null) seleccion.Add(m303);
                switch (selClaseIva)
                {
                    case ClaseIva.regGeneral:
                    case ClaseIva.regGeneralSoportado:
                        // These two are added without a null check, so ModelosIVA must contain
                        // _390 and _349. A missing checkbox would reach the loop below as null.
                        seleccion.Add(GetCheckBoxModelo((int)ModeloContabilidad._390));
                        break;
                    case ClaseIva.regEspecial:
                        seleccion.Add(GetCheckBoxModelo((int)ModeloContabilidad._349));
                        break;
                }
            }

            if (seleccion?.Count > 0)
            {
                foreach (CheckBox chk in seleccion) chk.Checked = true;
            }
        }
        /// <summary>
        /// Comprueba si el parámetro recibido corresponde con alguna de las 
        /// descripciones de operaciones de iva admitidas y retorna el enum
        /// de la operación.
        /// </summary>
        /// <param name="tipoOpe">Descripción del tipo de operacion del iva</param>
        private ClaseIva GetSelClaseIva(string tipoOpe = null)
        {
            ClaseIva selOpIva = ClaseIva.regGeneral;
            if (string.IsNullOrWhiteSpace(tipoOpe)) tipoOpe = cbTipoOpeIva.Text?.ToUpper();
            else tipoOpe = tipoOpe.ToUpper();
            // The description's position in OperacionesValidasIVA is cast straight to ClaseIva.
            // This holds only while the ClaseIva values run consecutively from zero, in the order
            // Enum.GetValues returns them. Any text that matches no valid description falls back
            // to regGeneral.
            if (esOperacionValidaIVA(tipoOpe)) selOpIva = (ClaseIva) OperacionesValidasIVA.IndexOf(tipoOpe);
            return selOpIva;
        }

        /// <summary>
        /// Carga panel en función del tipo de operación.
        /// </summary>
        private void VisualizacionPorTipoOperacion()
        {
            if (cbTipoOpeIva.CampoCombo.SelectedIndex == -1 || string.IsNullOrWhiteSpace(cbTipoOpeIva.Text))
                pnlExencion.Visible = cbMotivoExencion.Visible = false;
            else
            {
                int posMotivoExencion = -1;
                ClaseIva claseIva = GetSelClaseIva();
                switch (claseIva)
                {
                    case ClaseIva.regGeneral:
                        pnlExencion.Visible = cbExencion.Visible = cbMotivoExencion.Visible = true;
                        // Setting the index fires cbExencion's handler, which loads the motive
                        // list for that entry. The call at the end may then replace that list.
                        cbExencion.CampoCombo.SelectedIndex = 0;
                        break;
                    case ClaseIva.regEspecial:
                        pnlExencion.Visible = cbMotivoExencion.Visible = true;
                        cbExencion.Visible = false;
                        cbExencion.CampoCombo.SelectedIndex = 0;
                        break;
                    case ClaseIva.regGeneralSoportado:
                        pnlExencion.Visible = cbMotivoExencion.Visible = true;
                        cbExencion.Visible = false;
                        cbExencion.CampoCombo.SelectedIndex = 0;
                        // regGeneralSoportado always shows the motives for TieneExencion,
                        // whichever entry is selected in the hidden exemption combo.
                        posMotivoExencion = (int)ServicioTiposIva.TipoExencionIVA.TieneExencion;
                        break;
                    case ClaseIva.regEspecialSoportado:
                        pnlExencion.Visible = cbMotivoExencion.Visible = true;
                        cbExencion.Visible = false;
                        cbExencion.CampoCombo.SelectedIndex = 1;
                        break;
                    case ClaseIva.expedicion:
                        pnlExencion.Visible = false;
                        // Clearing the selection makes the motive load below return early, so the
                        // motive list is left as it was.
                        cbExencion.CampoCombo.SelectedIndex = -1;
                        break;
                }
                // The detail is hidden for expedicion, which matches GuardarDatos clearing
                // DetalleOperacionIVA for it.
                cbDetalleOpIva.Visible = claseIva != ClaseIva.expedicion;

                CargarComboMotivoExencion(posMotivoExencion);
            }
        }

        /// <summary>
        /// Carga Datos en el usercontrol.
        /// </summary>
        /// <param name="factura">Entidad origen de datos</param>
        public void CargarDatos(IFactura factura)
        {
            bool esCliente = factura.ClaseCuenta == ClaseCuenta.OFICIAL;
            
            if (esCliente)
            {
                facturas f = (facturas)factura;
            }
        }

        /// <summary>
        /// Carga Datos al que se le pasa por parámetro o al origen de datos interno 
        /// si se ha cargado en la inicializacion.
        /// </summary>
        public void CargarDatos(IContableFiscal datos = null)
        {
            IContableFiscal entidad = datos ?? _entidadOrigen;
            bool esDatosExternos = datos != null;
            if (entidad != null)
            {
                // Without an IVA operation type, the IVA combos keep the first-entry selection
                // made while they were being filled.
                if (entidad.TipoOperacionIVA != null)
                {
                    if (_cacheTipoOpeIva?.Count > 0)
                    {
                        cbTipoOpeIva.CampoCombo.SelectedValue = entidad.TipoOperacionIVA == null ? _cacheTipoOpeIva.FirstOrDefault(x => x.Value == ServicioTiposIva.ClaseIva.regGeneral.ToDescription()).Key : _cacheTipoOpeIva.FirstOrDefault(x => x.Key == entidad.TipoOperacionIVA).Key;
                    }
                    // When the entity has no detail, the entry with key 1 is selected.
                    cbDetalleOpIva.CampoCombo.SelectedValue = entidad.DetalleOperacionIVA == null ? 1 : entidad.DetalleOperacionIVA.GetValueOrDefault();

                    if (entidad.TipoExencionIVA != null)
                    {
                        // The exemption type is set before the motive. Its SelectedIndexChanged
                        // reloads the motive list, and only then can the motive value be found in
                        // it.
                        cbExencion.CampoCombo.SelectedValue = (int)entidad.TipoExencionIVA.Value;
                        if (entidad.MotivoExencionIVA != null)  cbMotivoExencion.CampoCombo.SelectedValue = (int)entidad.MotivoExencionIVA.Value; 
                    }
                }

                if (entidad.TipoOperacionIRPF != null)
                    cbTipoOpeIRPF.CampoCombo.SelectedValue = entidad.TipoOperacionIRPF == null ? 0 : entidad.TipoOperacionIRPF.GetValueOrDefault();
                // An unset AplicarRecEq loads as checked.
                chkRecargoEquivalencia.Checked = entidad?.AplicarRecEq ?? true;


                // External data needs its checkboxes rebuilt. The internal entity's checkboxes
                // were already built from it in CargarControles.
                if (esDatosExternos)
                {
                    CargarControlesModeloIVA(entidad);
                    CargarControlesModeloIRPF(entidad);

                }
            }
            else
            {
                // There is no entity to read models from, so the defaults are applied. force is
                // needed because _datosCargados is still false at this point.
                CargarModelosPorDefecto(false, true);
                CargarModelosPorDefecto(true, true);
            }
            // From here on, any change of operation replaces the model checks with that
            // operation's defaults.
            _datosCargados = true;
        }

        /// <summary>
        /// Guarda los datos contenidos en el usercontrol en la entidad de origen
        /// si existe o en la entidad pasada como parámetro.
        /// </summary>
        /// <param name="entidad">Entidad donde se guardarán los datos.</param>
        public void GuardarDatos(IContableFiscal entidad)
        {
            // While the operation text is blank, the entity's IVA fields are left untouched.
            if (!string.IsNullOrWhiteSpace(cbTipoOpeIva.CampoCombo.Text))
            {
                if (cbTipoOpeIva.CampoCombo.SelectedValue != null) entidad.TipoOperacionIVA = Convert.ToInt16(cbTipoOpeIva.CampoCombo.SelectedValue);
                // This compares the displayed text with the enum description, and the comparison
                // ignores case, as the display does.
                if (GetSelClaseIva() == ServicioTiposIva.ClaseIva.expedicion) //Caso Op. Exportación / Op. Importación
                {
                    entidad.DetalleOperacionIVA = null;
                    // -1 is the TipoExencionIVA value left out of the exemption combo. It is
                    // written only here, for expedicion.
                    entidad.TipoExencionIVA = (short)-1;
                    entidad.MotivoExencionIVA = null;
                }
                else
                {
                    if (cbDetalleOpIva.CampoCombo.SelectedValue != null) entidad.DetalleOperacionIVA = Convert.ToInt16(cbDetalleOpIva.CampoCombo.SelectedValue);
                    if (cbExencion.CampoCombo.SelectedValue != null) entidad.TipoExencionIVA = Convert.ToInt16(cbExencion.CampoCombo.SelectedValue);
                    if (cbMotivoExencion.CampoCombo.SelectedValue != null) entidad.MotivoExencionIVA = Convert.ToInt16(cbMotivoExencion.CampoCombo.SelectedValue);
                }
            }
            if (cbTipoOpeIRPF.CampoCombo.SelectedValue != null) entidad.TipoOperacionIRPF = Convert.ToInt16(cbTipoOpeIRPF.CampoCombo.SelectedValue);
            // When the configuration hides the surcharge panel, false is saved whatever the
            // checkbox shows.
            entidad.AplicarRecEq = _configuracion.bMostrarRecEquivalencia && chkRecargoEquivalencia.Checked;

            // Both model sets are always overwritten with what the checkboxes show.
            GuardarModelos(entidad);
            GuardarModelos(entidad, true);

        }

        private void GuardarModelos(IContableFiscal entidad, bool irpf = false)
        {
            Panel pnl = irpf ? pnlModelosIRPF : pnlModelosIVA;

            ModeloContabilidad sumaModelos = (ModeloContabilidad)0;

            foreach (Control ctrl in pnl.Controls)
            {
                if (!(ctrl is CheckBox)) continue;
                CheckBox chk = (CheckBox)ctrl;
                if (chk.Checked)
                {
                    // A checkbox is mapped back to its model by matching its text against
                    // ToDescription. Descriptions must therefore be unique. Text that matches
                    // nothing gives the enum default, which the OR below does not change.
                    ModeloContabilidad selModelo = ((ModeloContabilidad[])Enum.GetValues(typeof(ModeloContabilidad))).FirstOrDefault<ModeloContabilidad>(x => x.ToDescription() == chk.Text);
                    sumaModelos = sumaModelos | selModelo;
                }
            }
            // The combined flags are stored as short, so every set bit must fit in 16 bits. With
            // no boxes checked, 0 is stored.
            if (irpf ) entidad.ModelosIRPF = (short)sumaModelos;
            else entidad.ModelosIVA = (short)sumaModelos;
        }

        /// <summary>
        /// Comprueba Datos en el usercontrol
        /// </summary>
        public bool ComprobarDatos(out string error, bool EsImporteNeg = false, bool EsAbono = false, bool EsVisible = true)
        {
            error = "";
            return true;
        }
        #region Eventos

        private void cbExencion_SelectedIndexChanged(object sender, EventArgs e)
        {
            CargarComboMotivoExencion();
        }

        private void cbTipoOpeIva_SelectedIndexChanged(object sender, EventArgs e)
        {
            VisualizacionPorTipoOperacion();
            // Once data is loaded, this replaces the IVA model checks with the defaults for the
            // new operation.
            CargarModelosPorDefecto();
        }

        private void cbTipoOpeIRPF_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Once data is loaded, this replaces the IRPF model checks with the defaults for the
            // new operation.
            CargarModelosPorDefecto( true);
        }


        /// <summary>
        /// Cancelar el evento onEdit de los usercontrol de tipo combo.
        /// </summary>
        private void onEditCombo(object sender, KeyPressEventArgs e)
        {
            // Marking the key as handled stops it from reaching the combo.
            e.Handled = true;
        }
        #endregion
    }
}
