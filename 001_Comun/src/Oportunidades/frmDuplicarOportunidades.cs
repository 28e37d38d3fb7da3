/*
 * Collects shared values either to duplicate a list of opportunity codes or, when no list is
 * given, to pick values for modifying existing ones. The constructor decides the mode, the Load
 * handler fills the combos and hides the rows that mode does not use, and the accept handler
 * validates before the dialog closes. In duplicate mode each code is copied through the
 * opportunities service, and on the first failure all copies made so far are deleted. In modify
 * mode nothing is saved here: the caller reads estado, etapa and icodusu after the dialog closes.
 */
using Controles;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun.Auxiliar;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioOperador;
using Modelo.Servicios.ServicioOportunidades;
using ServicioOportunidades = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;

namespace Comun.Oportunidades
{
    using static Modelo.Factorias.Servicios;
    public partial class frmDuplicarOportunidades : LorreVik
    {
        private readonly string _instancia;
        private readonly int _numEmpresa;
        /// <summary>
        /// Null means modify mode. A list means duplicate mode, and each code in it is copied once,
        /// in list order.
        /// </summary>
        private List<int> _oportunidadesADuplicar;
        private bool esModificarDatos = false;
        config _configuracion;
        Operador _operador;
        /// <summary>
        /// Null until a user is picked or typed. Stays -1 after text that matches no loaded name.
        /// </summary>
        private int? _codusu = null;
        /// <summary>
        /// Maps a user's display name to its record so typed text can be turned into a user code.
        /// </summary>
        Dictionary<string, subusu> dicUsuarios = new Dictionary<string, subusu>();
        ServicioOportunidades.TipoOportunidad tipo;

        public bool Cancelada { get; set; }
        /// <summary>
        /// Code of the most recent copy. After a full run it belongs to the last code in the list.
        /// </summary>
        public int CodigoNuevaOpor { get; set; }
        public string estado { get { return mncEstado.CampoCombo.Text; } }
        public string etapa { get { return mncEtapa.CampoCombo.Text; } }
        /// <summary>
        /// Returns -1 when no user has been chosen, so callers get a sentinel instead of null.
        /// </summary>
        public int icodusu { get { return _codusu ?? -1; } }

        [System.ComponentModel.Browsable(false)]
        public string NombreUsuario
        {
            get
            {
                return txtUsuario.Text;
            }
            set
            {
                // The handler is detached while the text is set, so the lookup cannot overwrite
                // the code that MostrarListaUsuarios stores right after this call.
                txtUsuario.CampoAutoCompletado.TextChanged -= txtUsuario_TextChanged;
                txtUsuario.Text = value;
                txtUsuario.CampoAutoCompletado.TextChanged += txtUsuario_TextChanged;
            }
        }

        public frmDuplicarOportunidades(string instancia, int numEmpresa, config configuracion, Operador operador, ServicioOportunidades.TipoOportunidad tipo = ServicioOportunidades.TipoOportunidad.Oportunidad, List<int> oportunidadesADuplicar = null)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _oportunidadesADuplicar = oportunidadesADuplicar;
            _configuracion = configuracion;
            _operador = operador;
            this.tipo = tipo;
            // The mode is fixed here and decides which rows Load hides and which check
            // btnAceptar_Click runs.
            esModificarDatos = oportunidadesADuplicar == null;
            this.Text = string.Format("Duplicar {0}", ServicioOportunidades.nombreEntidad(tipo, Modelo.Conversores.Cadenas.GeneroNumero.PLURAL_MINUSCULA));
            // Without the Modify permission the user is told, but construction still finishes.
            if (!operador.PermisoAccionActivado(tipo, OperadorPermisoAccion.PermisoTipoAccion.Modificar))
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                InvalidarForm();
            }
            InitializeComponent();
        }
        private void OcultarFechayTipo()
        {
            this.pnlFechaTipo.Visible = false;
            // Shrinks the form by the hidden row's height so no blank gap is left.
            this.Height = this.Height - pnlFechaTipo.Height;
        }

        private void OcultarUsuario()
        {
            this.pnlUsuario.Visible = false;
            this.Height = this.Height - pnlFechaTipo.Height;
        }

        private void EtiquetasModificarDatos()
        {
            this.Text = "Modificar Oportunidad";
        }
        private void CargarCombos(MNCampo campo, string campoCombo)
        {
            var etiqueta = "Modificar Lista Selección...";
            var tabla = ServicioOportunidades.tablaCombovalores(tipo);
            // Values come from the combo-values table for this opportunity type, in the column
            // named by campoCombo.
            var lista = ServicioComun.obtenerComboValores(_instancia, tabla, campoCombo, true);
            ((ComboBox)campo.CampoCombo).AutoCompleteMode = AutoCompleteMode.Suggest;
            ((ComboBox)campo.CampoCombo).AutoCompleteSource = AutoCompleteSource.ListItems;
            ((ComboBox)campo.CampoCombo).DropDownStyle = ComboBoxStyle.DropDownList;
            // The context menu and the combo's add-item event both open the same editor, so either
            // path refreshes this combo.
            campo.crearContextMenu(etiqueta, (sender, args) =>
            {
                EditarCboValores(campo, campoCombo);
            });
            ((CustomizableComboBox)campo.CampoCombo).AsignarDataSource(lista);
            ((CustomizableComboBox)campo.CampoCombo).OnAnhadirElementoCombo += (sender, args) =>
            {
                EditarCboValores(campo, campoCombo);
            };
            
        }
        private void EditarCboValores(MNCampo campo, string campoCombo)
        {
            var tabla = ServicioOportunidades.tablaCombovalores(tipo);
            var frm = new frmSeleccionarComboValores(_instancia, 0, tabla, campoCombo);
            frm.ShowDialog();

            ((CustomizableComboBox)campo.CampoCombo).AsignarDataSource(ServicioComun.obtenerComboValores(_instancia, tabla, campoCombo));
        }

        private bool SePuedeGuardarOportunidad()
        {
            // Duplicating needs all four fields. SePuedeModificarOportunidad needs only one of
            // etapa or estado.
            return mncFechaOpor.CampoFecha.NullableDateTime != null &&
                !string.IsNullOrEmpty(mncEtapa.CampoCombo.Text) &&
                !string.IsNullOrEmpty(mncTipoOpor.CampoCombo.Text) &&
                !string.IsNullOrEmpty(mncEstado.CampoCombo.Text);
        }
        private void GuardarOportunidadesEnBloque()
        {
            bool canceladaPorError = false;
            List<int> codigosNuevosACancelar = new List<int>();
            foreach (int opor in _oportunidadesADuplicar)
            {
                try
                {
                    // Each copy is made with the logged-in user's code from the app context, not
                    // the code picked in this form.
                    CodigoNuevaOpor = Modelo.Factorias.Servicios.ServicioOportunidades.DuplicarOportunidad(_instancia,_numEmpresa, opor, (DateTime)mncFechaOpor.Valor, mncTipoOpor.Valor.ToString(), mncEtapa.Valor.ToString(), mncEstado.Valor.ToString(), AppContext.AppContext.ContextoUsu.Codusu);
                    codigosNuevosACancelar.Add(CodigoNuevaOpor);
                }
                catch (Exception)
                {
                    // Stops at the first failure. For example, with codes 5, 8 and 9, a failure on
                    // 9 leaves the copies of 5 and 8 to be deleted below.
                    canceladaPorError = true;
                    Cancelada = true;
                    break;
                }
            }
            // When every copy succeeds, nothing is rolled back and no message is shown.
            if (!canceladaPorError)
                return;

            foreach (var codigoNuevaOpor in codigosNuevosACancelar)
            {
                // Deletes only the copies this loop created, so the originals are untouched.
                Modelo.Factorias.Servicios.ServicioOportunidades.eliminarOportunidad(_instancia, _numEmpresa, codigoNuevaOpor);
            }

            MessageBoxHelper.ShowInfo("Se han producido errores al duplicar las oportunidades");
        }

        private bool SePuedeModificarOportunidad()
        {
            return !string.IsNullOrEmpty(mncEtapa.CampoCombo.Text) || !string.IsNullOrEmpty(mncEstado.CampoCombo.Text);
        }

        private void CargarListaUsuarios()
        {
            AutoCompleteStringCollection autocompletado = new AutoCompleteStringCollection();
            dicUsuarios = new Dictionary<string, subusu>();
            var lista = ServicioUsuarios.obtenerListaUsuariosEstadoAlta(_instancia, _numEmpresa);
            // Adds a "DESPACHO" entry with code 0 alongside the active users.
            lista.Add(new subusu { nombre = "DESPACHO", icodsubusu = 0 }); //codijo 0 para proyectos de despacho
            foreach (subusu usu in lista)
            {
                // When a code is already known, only that user is offered. Otherwise every loaded
                // user is offered.
                if (!_codusu.HasValue || _codusu == usu.icodsubusu)
                {
                    autocompletado.Add(usu.nombre);
                    // Names that are null or repeated are still offered for completion, but only
                    // the first record with a given name is kept for the lookup.
                    if (usu.nombre != null && !dicUsuarios.ContainsKey(usu.nombre))
                        dicUsuarios.Add(usu.nombre, usu);
                }
            }
            txtUsuario.CampoAutoCompletado.AutoCompleteCustomSource = autocompletado;
        }
        private void MostrarListaUsuarios()
        {
            frmUsuarios frmUsuarios = null;
            MNTextEdit txtSender = txtUsuario.CampoTexto;
            // A company number of zero or less is rejected before the user picker opens.
            if (_numEmpresa <= 0)
            {
                MessageBox.Show("Error, la empresa seleccionada es incorrecta.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            frmUsuarios = new frmUsuarios(_instancia, _numEmpresa, null, false, false, null, false, "", true, false, false, true, false, false, false, false, false);

            
            if (frmUsuarios.ShowDialog(this) == DialogResult.OK)
            {
                this.NombreUsuario = frmUsuarios.NombreUsuario;
                // The code comes straight from the picker rather than from a name lookup, so it
                // holds even for a name missing from dicUsuarios.
                _codusu = frmUsuarios.CodigoUsuario;
            }
        }
        private void CargarEventos()
        {
            if (pnlUsuario.Visible)
            {
                txtUsuario.CampoAutoCompletado.DoubleClick += new EventHandler(txtUsuario_DoubleClick);
                // Removing the handler before adding it keeps a second call from firing the lookup
                // twice.
                txtUsuario.CampoAutoCompletado.TextChanged -= txtUsuario_TextChanged;
                txtUsuario.CampoAutoCompletado.TextChanged += txtUsuario_TextChanged;
                CargarListaUsuarios();
            }
        }

        #region Controles
        /// <summary>
        /// Wired to both the accept button and the form's OnAceptar event. The button's
        /// DialogResult is OK, so setting None keeps the dialog open when validation fails.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (esModificarDatos)
            {
                if (!SePuedeModificarOportunidad())
                {
                    DialogResult = DialogResult.None;
                    MessageBoxHelper.ShowInfo("Es necesario cubrir alguno de los datos");
                }
            }
            else
            {
                // After GuardarOportunidadesEnBloque the dialog still closes with OK even if
                // copying failed, so callers must check Cancelada.
                if (!SePuedeGuardarOportunidad())
                {
                    DialogResult = DialogResult.None;
                    MessageBoxHelper.ShowInfo("Es necesario cubrir todos los datos");
                }
                else GuardarOportunidadesEnBloque();
            }
        }

        private void frmDuplicarOportunidades_Load(object sender, EventArgs e)
        {
            // Estado and etapa are used in both modes. Tipo is loaded only for duplication.
            CargarCombos(mncEstado, "estadoopor");
            CargarCombos(mncEtapa, "etapa");
            if (!esModificarDatos)
                CargarCombos(mncTipoOpor, "tipo");

            if (esModificarDatos)
            {
                OcultarFechayTipo();
                EtiquetasModificarDatos();
            }
            else
                OcultarUsuario();

            // Runs last, after the rows are hidden, because CargarEventos only wires the user
            // field when its row is visible.
            CargarEventos();

        }
   
        private void txtUsuario_DoubleClick(object sender, EventArgs e)
        {
            MostrarListaUsuarios();
        }

        private void txtUsuario_TextChanged(object sender, EventArgs e)
        {
            // Maps the typed name to a user code. A null text is looked up as an empty string, and
            // any name not in dicUsuarios gives -1.
            if (dicUsuarios.ContainsKey(txtUsuario.Text ?? ""))
                _codusu = dicUsuarios[txtUsuario.Text ?? ""].icodsubusu;
            else _codusu = -1;
        }

        #endregion

    }
}
