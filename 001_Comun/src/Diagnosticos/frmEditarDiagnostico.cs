/*
 * A dialog that creates or edits one patient diagnosis record, held in _objDiagnostico and shared
 * by loading, saving and the public property. The constructor picks the mode: a positive diagnosis
 * id loads the stored record for editing, anything else starts a new record dated now.
 * crearDiagnostico then applies the new-record defaults, and both factories copy the record into
 * the fields through cargarDatos. inicializar fills the three selection lists from the service and
 * wires their list editors and the user picker. On save, guardarDatos copies the fields back into
 * the record, which is then updated, or created with its new id stored.
 */
using Comun.Seleccion;
using Controles;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Data;
using System.Windows.Forms;

namespace Comun.Diagnosticos
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarDiagnostico : LorreVik
    {
        private Modelo.Entidades.diagnosticoPac _objDiagnostico;

        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Code of the selected user, kept apart from the record so the picker can change it
        /// without touching the record before saving; 0 means no user.
        /// </summary>
        private int codsubusu;
        private int? icodcli;
        private int? id;
        /// <summary>
        /// Set only in the constructor; guardar reads it to choose between updating and creating.
        /// </summary>
        private readonly bool _modoEdicion = false;

        public diagnosticoPac ObjDiagnostico
        {
            get { return _objDiagnostico; }
            set { _objDiagnostico = value; }
        }

        /// <summary>
        /// crearFicha must run before cargarDatos so its defaults (date now, user 0, principal 0)
        /// reach the fields.
        /// </summary>
        public static frmEditarDiagnostico crearDiagnostico(string instancia, int numEmpresa, int icodcli)
        {
            var form = new frmEditarDiagnostico(instancia, numEmpresa, icodcli: icodcli);
            form.crearFicha();
            form.cargarDatos();
            return form;
        }
        /// <summary>
        /// No crearFicha here, so every field shows what the stored record holds.
        /// </summary>
        public static frmEditarDiagnostico editarDiagnostico(string instancia, int numEmpresa, int idDiagnostico)
        {
            var form = new frmEditarDiagnostico(instancia, numEmpresa, idDiagnostico: idDiagnostico);
            form.cargarDatos();
            return form;
        }

        public frmEditarDiagnostico(string instancia, int numEmpresa, int? icodcli = null, int? idDiagnostico = null)
        {
            InitializeComponent();

            // Zero or a negative id falls into creation mode, so idDiagnostico 0 behaves like no
            // id at all.
            if (idDiagnostico.HasValue && idDiagnostico > 0)
            {
                _modoEdicion = true;
                _objDiagnostico = ServicioDiagnosticos.buscarDiagnosticoPac(instancia, numEmpresa, idDiagnostico.Value);
            }
            else
            {
                _modoEdicion = false;
                _objDiagnostico = new diagnosticoPac();
                _objDiagnostico.dfecha = DateTime.Now;
                this.mnFechaAlta.Valor = _objDiagnostico.dfecha;
            }

            // These fields must be set before inicializar, which reads instancia to fill the
            // lists.
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.icodcli = icodcli;
            this.id = idDiagnostico;

            inicializar();
        }

        private void cargarDatos()
        {
            string nombreUsuario = null;

            this.mnFechaAlta.Valor = _objDiagnostico.dfecha;
            this.mnDescripcion.Valor = _objDiagnostico.diagnostico;
            this.mnTipo.Valor = _objDiagnostico.tipo;
            this.mnFechaRes.Valor = _objDiagnostico.dfecharesolucion;
            this.mnCodCie.Valor = _objDiagnostico.codigocie9;
            this.mnEstado.Valor = _objDiagnostico.estado;

            this.codsubusu = _objDiagnostico.codsubusu;
            // Only a positive code is looked up; a code of 0 or a user the service does not return
            // leaves the user field empty.
            if (this.codsubusu > 0)
            {
                var usuario = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(this.instancia, this.numEmpresa, this._objDiagnostico.codsubusu);
                if (usuario != null)
                    nombreUsuario = usuario.nombre;
            }
            this.mnUsuario.Valor = nombreUsuario;

            this.mnFechaAlta.Focus();
        }

        private void crearFicha()
        {
            _objDiagnostico.principal = 0;
            _objDiagnostico.dfecha = DateTime.Now;
            // Reading Value on an empty nullable throws, so creation needs a client id; the
            // factory always passes one.
            _objDiagnostico.icodcli = this.icodcli.Value;
            _objDiagnostico.codsubusu = 0;
        }

        private void guardarDatos()
        {
            // Only the date part is kept, so a field value of 14:30 on some day is stored as
            // midnight of that day; an empty field stores null.
            _objDiagnostico.dfecha = ((DateTime?)this.mnFechaAlta.Valor)?.Date;
            _objDiagnostico.diagnostico = (string)this.mnDescripcion.Valor;
            _objDiagnostico.tipo = (string)this.mnTipo.Valor;

            // The user comes from the picked code, not from the text shown in the user field.
            _objDiagnostico.codsubusu = this.codsubusu;

            _objDiagnostico.dfecharesolucion = ((DateTime?)this.mnFechaRes.Valor)?.Date;
            _objDiagnostico.codigocie9 = (string)this.mnCodCie.Valor;
            _objDiagnostico.estado = (string)this.mnEstado.Valor;
        }

        private void inicializar()
        {
            // Each list gets both a context menu and an add-item handler pointing at the same
            // editor method.
            this.mnTipo.crearContextMenu("Modificar Lista Selección...", gestionDeTipos);
            this.mnTipo.CampoCombo.OnAnhadirElementoCombo += gestionDeTipos;

            this.mnEstado.crearContextMenu("Modificar Lista Selección...", gestionDeEstados);
            this.mnEstado.CampoCombo.OnAnhadirElementoCombo += gestionDeEstados;

            this.mnCodCie.crearContextMenu("Modificar Lista Selección...", gestionDeCodigosCie);
            this.mnCodCie.CampoCombo.OnAnhadirElementoCombo += gestionDeCodigosCie;

            this.mnUsuario.CampoTexto.DoubleClick += new System.EventHandler(this.codsubusu_DoubleClick);
            // The key handler shares the double-click method, which tells the two apart by the
            // type of its event arguments.
            this.mnUsuario.CampoTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.codsubusu_DoubleClick);

            rellenarComboTipo();
            rellenarComboEstado();
            rellenarComboCodCie();
        }

        private void rellenarComboTipo()
        {
            this.mnTipo.CampoCombo.Items.Clear();
            // The second argument is 0 rather than numEmpresa, for all three lists and their
            // editors.
            foreach (var s in Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, 0, "diagnosticos", "tipo"))
                this.mnTipo.CampoCombo.Items.Add(s);
        }
        private void rellenarComboEstado()
        {
            this.mnEstado.CampoCombo.Items.Clear();
            var valores = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, 0, "diagnosticos", "estado");
            foreach (var s in valores)
                this.mnEstado.CampoCombo.Items.Add(s);
        }
        private void rellenarComboCodCie()
        {
            this.mnCodCie.CampoCombo.Items.Clear();
            var valores = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, 0, "diagnosticos", "codigocie9");
            foreach (var s in valores)
                this.mnCodCie.CampoCombo.Items.Add(s);
        }

        protected void gestionDeTipos(object sender, EventArgs args)
        {
            var form = new frmSeleccionarComboValores(instancia, 0, "diagnosticos", "tipo", null, null, false, false,
            "Nombre", "", TipoCampo.Texto, TipoCampo.Texto, false, "Tipos de tratamientos", "Nuevo Tipo");
            // The list is reloaded after the editor closes, whatever its result, so changes show
            // at once.
            form.ShowDialog();
            this.rellenarComboTipo();
        }
        protected void gestionDeEstados(object sender, EventArgs args)
        {
            var form = new frmSeleccionarComboValores(instancia, 0, "diagnosticos", "estado", null, null, false, false,
            "Nombre", "", TipoCampo.Texto, TipoCampo.Texto, false, "Estados de tratamientos", "Nuevo Estado", 50);
            form.ShowDialog();
            this.rellenarComboEstado();
        }
        protected void gestionDeCodigosCie(object sender, EventArgs args)
        {
            var form = new frmSeleccionarComboValores(instancia, 0, "diagnosticos", "codigocie9", null, null, false, false,
            "Nombre", "", TipoCampo.Texto, TipoCampo.Texto, false, "Códigos CIE-9 de tratamientos", "Nuevo Código CIE-9");
            form.ShowDialog();
            this.rellenarComboCodCie();
        }
        
        private void codsubusu_DoubleClick(object sender, EventArgs e)
        {
            frmUsuarios f = null;

            // A printable key opens the search seeded with that character and is marked handled so
            // it is not typed into the field; control keys such as Backspace or Tab return without
            // opening anything.
            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs kPress = (KeyPressEventArgs)e;
                if (!char.IsControl(kPress.KeyChar))
                {
                    f = new frmUsuarios(this.instancia, this.numEmpresa, Cadena: kPress.KeyChar.ToString(), soloActivos: true);
                    kPress.Handled = true;
                }
                else
                    return;
            }
            else
                f = new frmUsuarios(this.instancia, this.numEmpresa, Cadena: "", soloActivos: true);

            // Only an OK result changes the user; a returned code of 0 clears the shown name.
            if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.codsubusu = f.CodigoUsuario;
                this.mnUsuario.Valor = (this.codsubusu == 0) ? null : f.NombreUsuario;
            }
        }

        /// <summary>
        /// Also bound to the form's OnAceptar event and to the Guardar button.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            this.guardar();
        }
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        private void guardar(bool close = false)
        {
            guardarDatos();

            if (this._modoEdicion)
            {
                ServicioDiagnosticos.actualizarDiagnosticoPac(instancia, numEmpresa, _objDiagnostico);
            }
            else
            {
                if (this.icodcli.HasValue)
                {
                    // A client with no diagnoses yet gets this one as principal 1; later ones keep
                    // the 0 set by crearFicha.
                    DataTable tabla = ServicioDiagnosticos.obtenerDiagnosticoPac(instancia, numEmpresa, this.icodcli.Value);
                    if (tabla.Rows.Count <= 0)
                    {
                        this._objDiagnostico.principal = 1;
                    }
                    _objDiagnostico.icodcli = this.icodcli;
                }
                // The new id is written back so a caller reading ObjDiagnostico after the dialog
                // sees it.
                this._objDiagnostico.id = ServicioDiagnosticos.crearDiagnosticoPac(instancia, numEmpresa, _objDiagnostico);

            }

            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnPredef_Click(object sender, EventArgs e)
        {
            // A predefined diagnosis fills only description, type and CIE-9 code; the dates, state
            // and user stay as they are.
            frmSeleccionItem form = new frmSeleccionItem(this.instancia, this.numEmpresa, TipoItem.DiagnosticosPredef);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Modelo.Entidades.diagnosticoPredef itemSelecc = (Modelo.Entidades.diagnosticoPredef)form.ItemSeleccionado;

                this.mnDescripcion.Valor = itemSelecc.diagnostico;
                this.mnTipo.Valor = itemSelecc.tipo;
                this.mnCodCie.Valor = itemSelecc.codigocie9;
            }
        }
    }
}
