/*
 * Edits one predefined odontogram treatment (predodont) across the designer's three rows of
 * fields. Inicializar must run once with the context and session before anything else: it fills
 * the combos, sets defaults and shows or hides fields. After that, CargarTratamientoPredefinido
 * copies a predodont into the controls and GuardarCamposTratamientoPredefinido writes them back.
 * Both go through the properties AccionSeleccionada, Piezas and ZonaSeleccionada, whose setters
 * also reconfigure their controls. Changing the action changes TipoZona, which rebuilds the zone
 * combo that ZonaSeleccionada then indexes into. The button handlers open selection dialogs and
 * feed their results back through the same properties.
 */
using Comun.Auxiliar;
using Comun.Odontograma.Auxiliar;
using Comun.Properties;
using Controles;
using Controles.IxraLix;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Odontogramas;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Comun.Odontograma
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlTratamientoPredefinido : MNUserControl
    {
        /// <summary>
        /// The only effect of the mode is that mnConcepto is shown in Tratamiento mode and hidden
        /// otherwise.
        /// </summary>
        public enum ModoVisualizacion
        {
            Tratamiento,
            TratPredefinido
        }

        
        /// <summary>
        /// Used to join and split pieces in the mnPiezas text; pieces read from a stored
        /// predodont's info are split on '|' instead, the ParsearPiezas default.
        /// </summary>
        public const char SEPARADOR_CAMPO_PIEZAS = ',';

        private Modelo.Contexto.ContextoUsu contexto;
        private SesionOdontograma sesion;
        private ModoVisualizacion modo;
        
        /// <summary>
        /// Block code shared with the piece dialog: 1 means multiply the price, 2 means block
        /// entry, and 0 or null means neither. It is saved back as is.
        /// </summary>
        private int? altaBloque;

        /// <summary>
        /// Set only at the end of Inicializar; it guards against a second initialisation and gates
        /// CargarTratamientoPredefinido.
        /// </summary>
        private bool inicializado;
        private Modelo.Entidades.odontograma _odontograma;
        private string instancia => ((Modelo.Contexto.ContextoCom)contexto).instancia;
        private int numEmpresa => contexto.numEmpresa; 
        private Modelo.Entidades.config config => contexto.configuracion;

        public bool EsPredefinido { get; private set; }

        [Browsable(false)]
        public int? Orden { get => (int?)mnOrden.Valor; set => mnOrden.Valor = value; }
        [Browsable(false)]
        public string Descripcion { get => mnDescripcion.Text; set => mnDescripcion.Text = value; }

        private Modelo.Odontogramas.TipoZonaTratamiento _tipoZona;
        private int? _zonaSeleccionada;
        private List<int> _piezas = new List<int>();
        /// <summary>
        /// Lazily cached: when null, it is fetched by the session's IdOdontograma on first read.
        /// Passing null to Inicializar therefore defers the lookup instead of leaving it empty.
        /// </summary>
        private Modelo.Entidades.odontograma odontograma
        {
            get
            {
                if (_odontograma == null)
                    _odontograma = ServicioOdontogramas.buscarOdontograma(instancia, numEmpresa, sesion.IdOdontograma);
                return _odontograma;
            }
            set
            {
                _odontograma = value;
            }
        }

        [Browsable(false)]
        public List<int> Piezas
        {
            get
            {
                return _piezas;
            }
            set
            {
                // The list is stored as given, not copied. A null value throws at the Count check
                // below.
                _piezas = value;
                // With zero or one piece the field is a non-editable list labelled "Pieza". With
                // several it becomes editable and shows them joined, e.g. [11, 12, 21] gives
                // "11,12,21".
                if (Piezas.Count < 2)
                {
                    mnPiezas.EstiloCombo = ComboBoxStyle.DropDownList;
                    mnPiezas.Etiqueta = "Pieza";
                    mnPiezas.Text = Piezas.Any() ? Piezas.First().ToString() : "";
                }
                else
                {
                    mnPiezas.EstiloCombo = ComboBoxStyle.DropDown;
                    StringBuilder sb = new StringBuilder();
                    foreach (int pieza in _piezas)
                    {
                        sb.Append(pieza);
                        sb.Append(SEPARADOR_CAMPO_PIEZAS);
                    }
                    mnPiezas.Etiqueta = "Piezas";
                    mnPiezas.Text = sb.ToString().TrimEnd(SEPARADOR_CAMPO_PIEZAS);
                }
            }
        }

        [Browsable(false)]
        private TipoZonaTratamiento TipoZona
        {
            get => _tipoZona;
            set
            {
                // The zone combo is rebuilt only on a real change, so reassigning the same type
                // keeps the current combo items and selection.
                if (_tipoZona == value)
                    return;
                _tipoZona = value;
                RecargarComboZona(value);
            }
        }

        [Browsable(false)]
        public int? ZonaSeleccionada
        {
            get
            {
                return _zonaSeleccionada;
            }
            set
            {
                // Null clears both the stored zone and the combo selection.
                if (!value.HasValue)
                {
                    _zonaSeleccionada = null;
                    mnZona.CampoCombo.SelectedIndex = -1;
                }
                else
                {
                    int val;
                    // The root combo holds four entries (0 to 3), so a larger root falls back to 0
                    // (Mesial) after a message. Negative values are not checked here.
                    if (TipoZona == TipoZonaTratamiento.Raiz && value.Value > 3)
                    {
                        MessageBoxHelper.ShowInfo("El tratamiento tenía una raíz no valida, por defecto se ha seleccionado la raíz Mesial.");
                        val = 0;
                    }
                    else
                    {
                        // A positive zone on an action without zones switches to Manual, which
                        // rebuilds the combo with the faces before the index is set.
                        if (TipoZona == TipoZonaTratamiento.SinZona && value > 0)
                        {
                            TipoZona = TipoZonaTratamiento.Manual;
                        }
                        val = value.Value;
                    }
                    // Detaching the handler stops the SelectedIndex change below from re-entering
                    // this setter through mnZona_SelectedIndexChanged.
                    mnZona.CampoCombo.SelectedIndexChanged -= mnZona_SelectedIndexChanged;
                    // Maps the zone to a combo index. An empty combo gives -1. Values below 1000
                    // get +1 in Manual for the leading "<Definición Visual>" entry, e.g. zone 2
                    // gives index 3. Values of 1000 or more give index 0. The stored value stays
                    // val.
                    if (mnZona.CampoCombo.Items.Count == 0) mnZona.CampoCombo.SelectedIndex = -1;
                    else if (val < 1000) mnZona.CampoCombo.SelectedIndex = val + (TipoZona == TipoZonaTratamiento.Manual ? 1 : 0);
                    else mnZona.CampoCombo.SelectedIndex = 0;
                    mnZona.CampoCombo.SelectedIndexChanged += mnZona_SelectedIndexChanged;
                    _zonaSeleccionada = val;
                }
            }
        }

        [Browsable(false)]
        public int? TiempoPrevisto
        {
            get
            {
                // Empty text gives null. Otherwise the text must parse as an int, or int.Parse
                // throws.
                int? aux = !string.IsNullOrEmpty(mnTiempoPrevisto.Text) ? int.Parse(mnTiempoPrevisto.Text) : (int?)null;
                return aux;
            }
            set
            {
                // The minutes are formatted through Fechas.intToTime and written to the inner time
                // field. Null clears it.
                mnTiempoPrevisto.CampoTiempo.Text = value.HasValue ? Fechas.intToTime(value.Value) : null;
            }
        }


        [Browsable(false), DefaultValue(null)]
        public decimal? Importe
        {
            get
            {
                // Returns 0 in the designer so design-time serialisation does not read the runtime
                // field.
                if (Disenho.IsInDesignMode())
                    return 0m;
                // Null when the price field or its value is missing; otherwise the value is
                // converted with Convert.ToDecimal.
                decimal? result = mnPrecio?.Valor != null ? Convert.ToDecimal(mnPrecio.Valor) : (decimal?)null;
                return result;
            }
            set => mnPrecio.Valor = value;
        }

        /// <summary>
        /// Starts as Empaste so that Inicializar's assignment of Tratamiento is a real change. The
        /// setter skips equal values and would otherwise not load the picture or zone type.
        /// </summary>
        private Accion _accionSeleccionada = Accion.Empaste;

        [Browsable(false)]
        public Accion AccionSeleccionada
        {
            get => _accionSeleccionada;
            set
            {
                if (_accionSeleccionada == value)
                    return;
                // The image and value are stored before TipoZona, which may clear and rebuild the
                // zone combo.
                picGrafico.Image = value.obtenerImagenAccion();
                _accionSeleccionada = value;
                TipoZona = value.GetTipoZona();
            }
        }

        public pnlTratamientoPredefinido()
        {
            InitializeComponent();
            inicializado = false;
        }

        /// <summary>
        /// Reads sesion, so it can only run inside Inicializar after sesion is assigned.
        /// </summary>
        private void ConfigurarVisualizacion()
        {
            mnConcepto.Visible = modo == ModoVisualizacion.Tratamiento;
            mnTipoOdontograma.Visible = sesion.configOdont.MostrarTipoOdontograma;
            mnCosteMaterial.Visible = sesion.configOdont.MostrarCosteMaterial;
        }

        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, SesionOdontograma sesion, ModoVisualizacion modo, odontograma odontograma = null)
        {
            // A second call is ignored entirely, including new context, session or mode arguments.
            if (inicializado)
                return;

            this.contexto = contexto;
            this.sesion = sesion;
            this.modo = modo;
            // Assigned through the property, so a null here leaves the odontogram to be fetched on
            // first use.
            this.odontograma = odontograma;

            mnConcepto.CampoCombo.AsignarDataSource(new List<string> { "Tratamiento", "Artículo" });
            mnTipoOdontograma.CampoCombo.AsignarDataSource(ServicioComun.obtenerComboValores(instancia, 0, "segodont", "tipoOdontograma", false));
            // Reads odontograma, which triggers the fetch when none was passed. It also subscribes
            // the LostFocus handler, once because Inicializar runs once.
            CargarComboPiezas();
            mnCarruselUsuarios.CargarUsuarios(instancia, numEmpresa);
            mnConcepto.Valor = mnConcepto.CampoCombo.Items.OfType<string>().FirstOrDefault();
            mnTipoOdontograma.Valor = mnTipoOdontograma.CampoCombo.Items.OfType<string>().FirstOrDefault();
            AccionSeleccionada = Accion.Tratamiento;
            mnCosteMaterial.Valor = 0;
            ConfigurarVisualizacion();

            inicializado = true;
        }

        public void CargarTratamientoPredefinido(predodont predodont)
        {
            // Loading needs the context and combos set up by Inicializar.
            if (!inicializado)
                throw new InvalidOperationException("El panel tiene que estar inicializado antes de poder trabajar con el.");
            // codigo stores the action as its integer text. Empty gives Tratamiento, and
            // non-numeric text makes int.Parse throw.
            AccionSeleccionada = !string.IsNullOrEmpty(predodont.codigo) ? (Accion)int.Parse(predodont.codigo) : Accion.Tratamiento;
            Piezas = ParsearPiezas(predodont.diente, predodont.info);
            // The block code is taken only for multi-piece treatments. Otherwise the previous
            // value stays and is saved again by Guardar.
            if (Piezas.Count > 1)
                altaBloque = predodont.AltaBloque;
            // Must follow AccionSeleccionada so the combo already holds the items for the action's
            // zone type.
            ZonaSeleccionada = predodont.cara;
            mnOrden.Valor = predodont.orden;
            mnReferencia.Valor = predodont.referencia;
            mnDescripcion.Text = predodont.descripcion;
            mnTipoOdontograma.Valor = predodont.TipoOdontograma;
            TiempoPrevisto = predodont.tiempoPrevisto;
            Importe = predodont.importe.HasValue ? Math.Round(predodont.importe.Value, 2) : (decimal?)null;
            chkAgenda.Checked = predodont.agenda == 1;
            mnCosteMaterial.Valor = predodont.costeMaterial.HasValue ? Math.Round(predodont.costeMaterial.Value, 2) : (decimal?)null; 
            // Without a user code the carousel keeps its current user.
            if (predodont.codusu != null)
                mnCarruselUsuarios.Codigo = predodont.codusu.Value;
        }

        public void GuardarCamposTratamientoPredefinido(predodont predodont)
        {
            int orden = 0;
            // When the order field does not hold an integer, the next order is computed, e.g. last
            // stored 7 gives 8.
            if (!int.TryParse(mnOrden.Text, out orden))
                orden = ObtenerSiguienteOrden(predodont.indice);
            predodont.codigo = ((int)AccionSeleccionada).ToString();
            // One piece goes to diente and several are serialised into info; with no pieces both
            // end up null.
            predodont.diente = Piezas.Count == 1 ? Piezas.First() : (int?)null;
            predodont.info = Piezas.Count > 1 ? Globales.SerializarPiezas(Piezas) : null;
            predodont.cara = ZonaSeleccionada;
            predodont.orden = orden;
            predodont.AltaBloque = altaBloque;
            predodont.codusu = mnCarruselUsuarios.Codigo;
            predodont.TipoOdontograma = mnTipoOdontograma.Valor as string;
            predodont.referencia = mnReferencia.Valor as string;
            // Always written as "Tratamiento", whatever mnConcepto shows.
            predodont.concepto = "Tratamiento";
            predodont.descripcion = mnDescripcion.Text;
            predodont.agenda = (short?)(chkAgenda.Checked ? 1 : 0);
            // The price is read from the money field's internal value, not through the Importe
            // property.
            predodont.importe = (decimal?)mnPrecio.CampoMoney.ValorInterno;
            predodont.tiempoPrevisto = TiempoPrevisto;
            predodont.costeMaterial = FactoriaConexionSqlServer.getNullableDecimal(mnCosteMaterial.Valor);
        }

        /// <summary>
        /// Collects diente first, then each trimmed token of info that parses as an int and passes
        /// ValidarPieza for the dentition type. Other tokens are dropped silently and duplicates
        /// are kept. E.g. "11, x ,12" gives [11, 12] when both pass.
        /// </summary>
        private List<int> ParsearPiezas(int? diente, string info, char separador = '|')
        {
            List<int> piezas = new List<int>();
            if (diente.HasValue)
                piezas.Add(diente.Value);
            if (!string.IsNullOrEmpty(info))
            {
                int pieza;
                // No odontogram or tipo 0 counts as permanent dentition; the combo labels use the
                // same rule.
                bool esOdontogramaPermanente = odontograma == null || odontograma.tipo == 0;
                foreach (string cadena in info.Split(separador))
                    if (int.TryParse(cadena.Trim(), out pieza) && pieza.ValidarPieza(esOdontogramaPermanente))
                        piezas.Add(pieza);
            }
            return piezas;
        }

        private int ObtenerSiguienteOrden(int indice)
        {
            // Last order stored for this index, plus one.
            int ultimo = ServicioOdontogramas.obtenerUltima(instancia, numEmpresa, indice);
            return ultimo + 1;
        }

        private void CargarComboPiezas()
        {
            mnPiezas.CampoCombo.Items.Clear();
            // Labels come from the session's odontogram and module, with the same permanent rule
            // as ParsearPiezas.
            List<string> etiquetas = Etiquetas.obtenerEtiquetasDientes(instancia, numEmpresa, sesion.IdOdontograma, sesion.modulo, odontograma == null || odontograma.tipo == 0, false);
            foreach (string pieza in etiquetas)
                mnPiezas.CampoCombo.Items.Add(pieza);

            // When the field loses focus, typed text is re-parsed and reformatted through Piezas.
            EventHandler lostFocus = mnPiezas_OnLostFocus;
            mnPiezas.CampoCombo.LostFocus += lostFocus;
        }

        private void RecargarComboZona(TipoZonaTratamiento tipoZona)
        {
            // Reads the property, which the TipoZona setter has already assigned, so it matches
            // the parameter.
            bool combo = TipoZona != TipoZonaTratamiento.SinZona;
            mnZona.Enabled = combo;
            // Removing before adding leaves exactly one subscription however often this runs.
            mnZona.CampoCombo.SelectedIndexChanged -= mnZona_SelectedIndexChanged;
            mnZona.CampoCombo.SelectedIndexChanged += mnZona_SelectedIndexChanged;
            mnZona.Etiqueta = tipoZona == TipoZonaTratamiento.Raiz ? "Raíz" : "Cara";
            // Clearing resets the combo selection but not _zonaSeleccionada.
            mnZona.CampoCombo.Items.Clear();
            btnZona.Cursor = combo ? Cursors.Hand : Cursors.Arrow;
            switch (tipoZona)
            {
                // Face n ends up at index n + 1, behind the placeholder entry; ZonaSeleccionada
                // and the change handler shift by one to match.
                case TipoZonaTratamiento.Manual:
                    mnZona.CampoCombo.Items.Add("<Definición Visual>");
                    foreach (string cara in Modelo.Odontogramas.Auxiliar.Globales.obtenerCaras())
                        mnZona.CampoCombo.Items.Add(cara);
                    break;
                // Four roots at indexes 0 to 3, the range ZonaSeleccionada accepts for roots.
                case TipoZonaTratamiento.Raiz:
                    mnZona.CampoCombo.Items.Add("Mesial");
                    mnZona.CampoCombo.Items.Add("Distal");
                    mnZona.CampoCombo.Items.Add("Palatina");
                    mnZona.CampoCombo.Items.Add("Vestibular");
                    break;
                // SinZona leaves the combo empty and disabled.
                default:
                    break;
            }
        }

        private void btnGrafico_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current zone. On OK the action is set first, so the combo
            // is rebuilt before the returned zone is applied.
            using (frmSeleccionarAccion frm = new frmSeleccionarAccion(contexto, sesion))
            {
                frm.Cara = ZonaSeleccionada;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    AccionSeleccionada = frm.AccionSeleccionada;
                    if (frm.AccionParam != null)
                        ZonaSeleccionada = (int?)frm.AccionParam;
                }
            }
        }

        private void btnPiezas_Click(object sender, EventArgs e)
        {
            bool altabloque = false;
            bool multiplicarImporte = false;
            // Translates the stored code into the dialog's two flags; null, 0 or any other value
            // sets neither.
            switch (this.altaBloque)
            {
                case 1:
                    multiplicarImporte = true;
                    break;
                case 2:
                    altabloque = true;
                    break;
            }
            var dientes = Piezas.Select(x => x.ToString()).ToList();
            using (frmSeleccionarDientes frm = new frmSeleccionarDientes(instancia, numEmpresa, sesion, true, dientes, true, multiplicarImporte, altabloque))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Selected labels are parsed with int.Parse. The block code is then recorded,
                    // with block entry (2) taking precedence over multiply (1).
                    Piezas = frm.seleccionados.Select(x => int.Parse(x)).ToList();
                    if (frm.altabloque)
                        this.altaBloque = 2;
                    else if (frm.multiplicarImporte)
                        this.altaBloque = 1;
                    else
                        this.altaBloque = 0;
                }
            }
        }

        private void mnPiezas_OnLostFocus(object sender, EventArgs e)
        {
            // Typed text is split on ','; invalid pieces are dropped and the setter rewrites the
            // text in normal form.
            var piezas = ParsearPiezas(null, mnPiezas.Text, SEPARADOR_CAMPO_PIEZAS);
            Piezas = piezas;
        }

        private void btnZona_Click(object sender, EventArgs e)
        {
            // Disabled when the action has no zone.
            if (!mnZona.Enabled)
                return;
            using (frmSeleccionarZona frm = new frmSeleccionarZona(AccionSeleccionada, ZonaSeleccionada))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    ZonaSeleccionada = frm.Seleccion;
            }
        }

        private void btnPredefinidas_Click(object sender, EventArgs e)
        {
            // The tree dialog is used only when both the global setting and bvergesttarfodont == 1
            // allow it.
            bool arbol = Config.ArbolPredefinidas && config.bvergesttarfodont == 1;
            
            if (arbol)
            {
                using (frmArbolPredefinida frm = new frmArbolPredefinida(contexto, sesion))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        CargarTratamientoPredefinido(frm.Predefinida);
                        // The tree dialog's price overrides the one just loaded, rounded to two
                        // decimals.
                        if (frm.Importe != null)
                            mnPrecio.Valor = Math.Round(frm.Importe.Value, 2);
                    }
                }
            }
            else
            {
                using (frmSeleccionarPredefinida frm = new frmSeleccionarPredefinida(contexto, sesion))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                        CargarTratamientoPredefinido(frm.Predefinida);
                }
            }
        }

        private void mnZona_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = mnZona.CampoCombo.SelectedIndex;
            // Reverses the index mapping: in Manual, index 3 gives zone 2 and the placeholder
            // (index 0) gives -1, i.e. null, which the setter turns into a cleared selection.
            if (TipoZona == TipoZonaTratamiento.Manual && index < 1000)  index--; //el primer item es la entrada <Definición Visual>
            ZonaSeleccionada = index < 0 ? (int?)null : index;
        }
    }
}
