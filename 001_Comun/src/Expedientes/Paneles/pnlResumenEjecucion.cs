/*
 * Loads the execution summary record for one case, identified by inumexp and iyear within the
 * context's instance and company, and edits it through the panel's MNCampo fields. Each field is
 * matched by its Name to a same-named property of the record through reflection. CargarDatos must
 * run before GuardarDatos, and _inicializado guards both: a second load is ignored and a save
 * before any load does nothing. Notes are kept apart as an RTF string, edited in a modal dialog,
 * and shown through the notes button's image and tooltip. Resizing lays the fields out on a
 * six-column grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Properties;
using Comun.Seleccion;
using Controles;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFicheros;

namespace Comun.Expedientes.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlResumenEjecucion : UserControl
    {
        private string _instancia
        {
            get { return contexto.instancia; }
        }

        private int _numEmpresa
        {
            get { return contexto.numEmpresa; }
        }

        private Operador _operador
        {
            get { return contexto.operador; }
        }

        private config _configuracion
        {
            get { return contexto.configuracion; }
        }

        private const int NUMCOLUMNAS = 6;

        private ContextoUsu contexto;
        private int _inumexp;
        private int _iyear;
        private static RichTextBox _textoRico;
        private string rtfNotas;
        private bool _inicializado;
        private List<MNCampo> _mnCampos = null;
        private readonly HashSet<MNCampo> _camposCargados = new HashSet<MNCampo>();
        private ResumenEjecucionExpedien _resEjeExpedien;
        /// <summary>
        /// Fetches the record on first use and caches it; while the service returns null nothing is
        /// cached, so each access queries again until CargarDatos stores a new blank record.
        /// </summary>
        private ResumenEjecucionExpedien ResEjeExpedien
        {
            get
            {
                return (_resEjeExpedien != null) ?
                    _resEjeExpedien :
                    (_resEjeExpedien = ServicioExpedientes.BuscarResumenejecucionexpedien(_instancia, _numEmpresa, _inumexp, _iyear));
            }
        }

        private bool _soloLectura;
        public List<MNCampo> MnCampos
        {
            get
            {
                // Built once from the controls inside panelDatos and reused afterwards, so fields
                // added later are not picked up.
                return (_mnCampos != null) ? _mnCampos : (_mnCampos = Comun.Auxiliar.Disenho.ObtenerListadoMnCampos(panelDatos));
            }
        }

        [DefaultValue(false)]
        public bool SoloLectura
        {
            get { return _soloLectura; }
            // Applies to every field in MnCampos and also takes them out of the tab order.
            set
            {
                foreach (MNCampo campo in MnCampos)
                {
                    campo.SoloLectura = value;
                    campo.Enabled = !value;
                    campo.TabStop = !value;
                }

                _soloLectura = value;
            }
        }

        public pnlResumenEjecucion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The perito picker and autocompletion are attached only if SoloLectura is false when
        /// CargarDatos runs; setting it to true later does not detach them.
        /// </summary>
        private void InicializarCampo(MNCampo campo)
        {
            if (campo.Name == "perito")
            {
                if (_configuracion.bverficperit == 1 && !_soloLectura)
                {
                    campo.CampoTexto.DoubleClick += perito_DoubleClick;

                    AutoCompleteStringCollection autocompletar = new AutoCompleteStringCollection();
                    // Every name in the perito list becomes a suggestion in the perito text box's
                    // autocompletion.
                    DataTable listaPeritos = ServicioFicherosPersonales.obtenerListaPeritos(_instancia, _numEmpresa, null);
                    foreach (DataRow tabla in listaPeritos.Rows)
                        autocompletar.Add(Convert.ToString(tabla["nombre"]));

                    ((TextBox)campo.CampoTexto.MaskBox).AutoCompleteSource = AutoCompleteSource.CustomSource;
                    ((TextBox)campo.CampoTexto.MaskBox).AutoCompleteMode = AutoCompleteMode.Suggest;
                    ((TextBox)campo.CampoTexto.MaskBox).AutoCompleteCustomSource = autocompletar;
                }
            }
        }

        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear)
        {
            if (_inicializado) return;

            this.contexto = contexto;
            _inumexp = inumexp;
            _iyear = iyear;

            // With no stored record, a blank one keyed by the case stands in, so the fields load
            // the new record's default values.
            if (ResEjeExpedien == null)
            {
                _resEjeExpedien = new ResumenEjecucionExpedien
                {
                    inumexp = _inumexp,
                    iyear = _iyear
                };
            }

            foreach (MNCampo campo in MnCampos)
            {
                // Hidden fields are never added to _camposCargados, so GuardarDatos leaves their
                // properties untouched.
                if (!campo.Visible) continue;

                InicializarCampo(campo);

                // A field whose Name matches no record property is skipped and never saved.
                var property = ResEjeExpedien.GetType().GetProperty(campo.Name.ToString());
                if (property == null)
                {
                    continue;
                }

                var valor = property.GetValue(ResEjeExpedien, null);

                campo.Valor = valor;
                _camposCargados.Add(campo);
            }

            rtfNotas = ResEjeExpedien.notas;
            AjustarImagenNotas();

            _inicializado = true;
        }

        public void GuardarDatos()
        {
            if (!_inicializado) return;

            // Queries the record again instead of reusing the cached one, and the result decides
            // between create and update.
            ResumenEjecucionExpedien res = ServicioExpedientes.BuscarResumenejecucionexpedien(_instancia, _numEmpresa, _inumexp, _iyear);
            bool nuevoRes = (res == null);
            if (nuevoRes)
            {
                res = new ResumenEjecucionExpedien
                {
                    inumexp = _inumexp,
                    iyear = _iyear
                };
            }

            foreach (MNCampo campo in MnCampos)
            {
                // Only fields that were loaded and are not read-only are written; every other
                // property keeps its stored value.
                if (campo.SoloLectura || !_camposCargados.Contains(campo)) continue;

                var property = res.GetType().GetProperty(campo.Name);
                if (property == null)
                {
                    continue;
                }

                // Nullable property types are reduced to their underlying type, because
                // Convert.ChangeType cannot target Nullable<T> directly.
                Type tipo = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value = campo.Valor;
                object valorAGuardar = null;

                if (value is string)
                {
                    try
                    {
                        // An empty string, or text that does not convert, is stored as null; for
                        // example "" in a date field becomes null rather than an error.
                        valorAGuardar = string.IsNullOrEmpty((string)campo.Valor) ? null : Convert.ChangeType(campo.Valor, tipo);
                    }
                    catch
                    {
                        valorAGuardar = null;
                    }
                }
                else
                    valorAGuardar = campo.Valor == null ? null : Convert.ChangeType(campo.Valor, tipo);

                property.SetValue(res, valorAGuardar, null);
            }

            // Notes are written on every save, including the blank-record case, from the text kept
            // by CargarDatos or the notes dialog.
            res.notas = rtfNotas;

            if (nuevoRes)
                ServicioExpedientes.CrearResumenejecucionexpedien(_instancia, _numEmpresa, res);
            else
                ServicioExpedientes.ActualizarResumenejecucionexpedien(_instancia, _numEmpresa, res);
        }

        private int CalcularTamañoCampo(int proporcion)
        {
            // Example: a panel 1060 wide gives (1060 - 40) / 6 = 170 per column, which matches the
            // designer width of the one-column fields.
            var tamañoColumna = (panelDatos.Width - (20 * 2)) / NUMCOLUMNAS;
            if (proporcion == 2)
                return (tamañoColumna * proporcion) + 6;
            return tamañoColumna * proporcion;
        }

        private void AjustarImagenNotas()
        {
            string notasSinRtf = ObtenerNotas();
            bool vacio = Cadenas.strVacio(notasSinRtf);

            // An empty note gives the plain icon and an empty tooltip; otherwise the green icon is
            // shown and the tooltip holds the plain text.
            btnNotas.Image = vacio ? Resources.maximizar : Resources.maximizar_verde;
            toolTip.SetToolTip(btnNotas, vacio ? "" : notasSinRtf);
        }

        private string ObtenerNotas()
        {
            if (rtfNotas == null) return null;

            // A single RichTextBox is shared by every instance of the panel and is only used to
            // turn RTF into plain text.
            _textoRico = _textoRico ?? new RichTextBox();
            try
            {
                _textoRico.Rtf = rtfNotas;
            }
            catch (Exception)
            {
                // Notes that do not parse as RTF are shown as their raw text.
                return rtfNotas;
            }
            return _textoRico.Text;
        }

        private void pnlResumenEjecucion_Resize(object sender, EventArgs e)
        {
            foreach (Control ctrl in panelDatos.Controls)
            {
                if (ctrl is MNCampo)
                    ctrl.Width = CalcularTamañoCampo(((MNCampo)ctrl).ColumnasQueOcupa);
                else if (ctrl is Panel)
                {
                    // Any other Panel, here the notes panel, takes one column.
                    ctrl.Width = CalcularTamañoCampo(1);
                }

                ctrl.Invalidate();
            }
            this.Refresh();
        }

        private void imgNotas_Click(object sender, EventArgs e)
        {
            // rtfNotas changes only when the dialog returns OK, and it reaches storage only on the
            // next GuardarDatos.
            NotaMaximizada notaMaxi = new NotaMaximizada(new string[] { rtfNotas }, false, this.Text, true, false);
            if (notaMaxi.ShowDialog() == DialogResult.OK)
            {
                rtfNotas = notaMaxi.getTxtNota();
                AjustarImagenNotas();
            }
        }

        private void perito_DoubleClick(object sender, EventArgs e)
        {
            using (var frmSeleccionarPerito = new frmSeleccionarFichero(
                contexto,
                ServicioFicheros.TipoFichero.Peritos,
                false,
                -1))
            {
                // When a key press arrives here, a printable key is passed to the picker as typed
                // text and a control key closes without showing the picker.
                if (e.GetType() == typeof(System.Windows.Forms.KeyPressEventArgs))
                {
                    var vent = (KeyPressEventArgs)e;
                    if (!Char.IsControl(vent.KeyChar))
                        frmSeleccionarPerito.txtIniTecleado = vent.KeyChar.ToString();
                    else return;
                }

                DialogResult resultado = frmSeleccionarPerito.ShowDialog();

                if (resultado == System.Windows.Forms.DialogResult.OK)
                {
                    int idPerito = frmSeleccionarPerito.idSeleccionado;
                    var objPerito = ServicioFicherosPersonales.buscarPerito(_instancia, _numEmpresa, idPerito);
                    // An unknown id leaves the field empty instead of null.
                    perito.Valor = objPerito?.nombre ?? "";
                }
            }
        } 
    }
}
