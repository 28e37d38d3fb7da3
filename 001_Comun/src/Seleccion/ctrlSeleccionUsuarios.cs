/*
 * A WinForms user control for choosing a user code for one company, either by typing a name with
 * autocomplete or by opening the frmUsuarios dialog. inicializar loads the company's users from
 * ServicioUsuarios into dicUsuarios, keyed by name, and adds a "DESPACHO" entry with code 0. Typed
 * text becomes a code on Enter or on losing focus, and any name not in the dictionary falls back
 * to 0. Setting numEmpresa calls inicializar with the current instancia, so instancia must be set
 * first. Setting Usuario raises UsuarioCambiado and rewrites the textbox text.
 */
using Modelo;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Modelo.Factorias;
using Controles.IxraLix;
using DevExpress.XtraEditors;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    public partial class ctrlSeleccionUsuarios : MNUserControl
    {
        /// <summary>
        /// When it has a value, inicializar keeps only the user with this code, so DESPACHO (code
        /// 0) is left out unless this is 0.
        /// </summary>
        private int? _codusu = null;
        /// <summary>
        /// Chooses obtenerListaUsuariosEstadoAlta in inicializar, and is passed on to frmUsuarios.
        /// </summary>
        private bool _soloEstadoAlta = false;

        /// <summary>
        /// When true, any key other than Return opens the dialog, and inicializar does not assign
        /// the autocomplete source, so set it before inicializar runs.
        /// </summary>
        public bool MostrarListaUsuarios_OnKeyDown { get; set; }

        /// <summary>
        /// Only read inside inicializar, so it must be true before that call; setting it to false
        /// later does not unhook the handler.
        /// </summary>
        public bool MostrarListaUsuarios_OnDblClick { get; set; }

        #region Propiedades
        private EEstiloBoton _EstiloBoton = EEstiloBoton.Negro;
        /// <summary>
        /// Estilo del botón. Por defecto es negro.
        /// </summary>
        [DefaultValue(EEstiloBoton.Negro)]
        public EEstiloBoton EstiloBoton
        {
            get { return _EstiloBoton; }
            set
            {
                // The early return keeps the layout untouched when the value is unchanged; the
                // default Negro matches the designer, where panel1 is shown and pnlBotonGris is
                // hidden.
                if (_EstiloBoton == value)
                    return;

                _EstiloBoton = value;
                // Exactly one button panel is visible; both buttons use btnUsuarios_Click.
                panel1.Visible = (_EstiloBoton == EEstiloBoton.Negro);
                pnlBotonGris.Visible = (_EstiloBoton == EEstiloBoton.Gris);

                txtUsuario.Top = (_EstiloBoton == EEstiloBoton.Gris ? 2 : 1);
            }
        }

        private EColorBordeTextBox _ColorBordeTextBox = EColorBordeTextBox.Negro;
        /// <summary>
        /// Estilo del color del borde del TextBox. Por defecto es negro.
        /// </summary>
        [DefaultValue(EColorBordeTextBox.Negro)]
        public EColorBordeTextBox ColorBordeTextBox
        {
            get { return _ColorBordeTextBox; }
            set
            {
                if (_ColorBordeTextBox == value)
                    return;

                _ColorBordeTextBox = value;
                // Gris maps to Color.LightGray.
                txtUsuario.BorderColor = (_ColorBordeTextBox == EColorBordeTextBox.Negro ? Color.Black : Color.LightGray);
            }
        }
        public enum EColorBordeTextBox
        {
            Gris,
            Negro
        }

        public enum EEstiloBoton
        {
            Gris,
            Negro
        }
        #endregion

        private string _instancia;
        public string instancia
        {
            get { return _instancia; }
            set
            {
                _instancia = value;
            }
        }

        private int _numEmpresa;
        public int numEmpresa
        {
            get { return _numEmpresa; }
            set
            {
                _numEmpresa = value;
                // Goes through the two-argument overload, so every set also clears _codusu and
                // resets _soloEstadoAlta to false.
                inicializar(_instancia, _numEmpresa);
            }
        }

        private int _Usuario = 0;
        public int Usuario
        {
            get { return _Usuario; }
            set
            {
                // The event fires only on a real change, but the text is refreshed on every set.
                // If the code is not in dicUsuarios, actualizarTextoUsuario sets Usuario to 0
                // again: setting 7 with no match raises the event for 7, then again for 0, and
                // shows "DESPACHO".
                if (_Usuario != value)
                {
                    _Usuario = value;
                    if (UsuarioCambiado != null)
                        UsuarioCambiado(this, EventArgs.Empty);
                }
                actualizarTextoUsuario();
            }
        }

        public string NombreUsuario
        {
            // Raw textbox text, which may be typed text that has not yet been accepted.
            get { return txtUsuario.Text; }
        }

        public event EventHandler UsuarioCambiado;

        /// <summary>
        /// With company 0 no users are loaded, and the dialog shows an error until numEmpresa is
        /// set above 0.
        /// </summary>
        public ctrlSeleccionUsuarios() : this(null, 0)
        {

        }

        /// <summary>
        /// Inicializa los controles. Los usuarios solo se cargaran para el numero de empresa indicado.
        /// </summary>
        public ctrlSeleccionUsuarios(string instancia, int numEmpresa)
        {
            // Must run first, because the numEmpresa setter reaches txtUsuario through
            // inicializar.
            InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;

            // Cambio el estilo del txtCliente para que al hacer foco seleccione todo el texto
            txtUsuario.GotFocus += new EventHandler(txtUsuario_GotFocus);
            // Cambio el estilo del txtCliente para que al perder foco ponga el usuario que sustituye al introducido
            txtUsuario.LostFocus += new EventHandler(txtUsuario_LostFocus);
            // Controlo las teclas pulsadas para e txtUsuario
            txtUsuario.KeyDown += new KeyEventHandler(txtUsuario_KeyDown);
        }

        private void btnUsuarios_Click(object sender, EventArgs e)
        {
            MuestraListaDeUsuarios(null);
        }

        /// <summary>
        /// A null argument opens the dialog with an empty string in the position that receives the
        /// typed character otherwise. On OK, the dialog's CodigoUsuario goes through the Usuario
        /// setter.
        /// </summary>
        private void MuestraListaDeUsuarios(KeyEventArgs keaKeyPressed)
        {
            frmUsuarios frm = null;

            if (numEmpresa <= 0)
            {
                MessageBox.Show("Error, la empresa seleccionada es incorrecta.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (keaKeyPressed != null)
                {
                    // Entra aquí si se ha presionado una tecla, pero vamos que no se manipula nada, ya que el frmUsuarios directamente coge la tecla que se ha presionado
                    char tecla = CaracterDeTecla(keaKeyPressed);
                    // Keys that CaracterDeTecla cannot map return '\0', which is a control
                    // character, so they open no dialog.
                    if (!char.IsControl(tecla))
                    {
                        frm = new frmUsuarios(instancia, numEmpresa, null, _soloEstadoAlta, false, null, false, Convert.ToString(tecla), true, false, false, true, false, false, false, false, false);
                        if (frm.ShowDialog(this) == DialogResult.OK)
                        {
                            Usuario = frm.CodigoUsuario;
                        }
                    }

                }
                else
                {
                    frm = new frmUsuarios(instancia, numEmpresa, null, _soloEstadoAlta, false, null, false, "", true, false, false, true, false, false, false, false, false);
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        Usuario = frm.CodigoUsuario;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a key to the character it types: Keys.C with Shift off and CapsLock on gives 'c'
        /// XOR-upper, so 'C'. Keys.D3 without Shift gives '0' + 3 = '3'. Shifted digits return
        /// '\0', while numpad digits ignore Shift.
        /// </summary>
        private static char CaracterDeTecla(KeyEventArgs e)
        {
            if (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
            {
                char c = (char)('a' + (e.KeyCode - Keys.A));
                return (e.Shift ^ Control.IsKeyLocked(Keys.CapsLock)) ? char.ToUpper(c) : c;
            }
            if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 && !e.Shift)
                return (char)('0' + (e.KeyCode - Keys.D0));
            if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
                return (char)('0' + (e.KeyCode - Keys.NumPad0));
            if (e.KeyCode == Keys.Space)
                return ' ';
            return '\0';
        }

        private void actualizarTextoUsuario()
        {
            // Code 0 always shows "DESPACHO" without consulting the dictionary, which also ends
            // the recursion through the Usuario setter.
            if (Usuario == 0)
            {
                txtUsuario.Text = "DESPACHO";
            }
            else
            {
                if (dicUsuarios != null)
                {
                    // The dictionary is keyed by name, so finding a name by code needs a linear
                    // scan; the first match wins.
                    foreach (var kv in dicUsuarios)
                    {
                        if (kv.Value.icodsubusu == Usuario)
                        {
                            txtUsuario.Text = kv.Value.nombre;
                            return;
                        }
                    }
                }
                // Si no lo encuentra: dejar a despacho
                Usuario = 0;
            }
        }

        /// <summary>
        /// Null until inicializar runs with numEmpresa above 0. A later call with company 0 leaves
        /// it as it was.
        /// </summary>
        private Dictionary<string, subusu> dicUsuarios;

        public void inicializar(string pInstancia, int pNumEmpresa)
        {
            inicializar(pInstancia, pNumEmpresa, null);
        }

        public void inicializar(string pInstancia, int pNumEmpresa, int? pCodUsu)
        {
            inicializar(pInstancia, pNumEmpresa, pCodUsu, false);
        }

        public void inicializar(string pInstancia, int pNumEmpresa, int? pCodUsu, bool soloEstadoAlta)
        {
            // Guardo la conexión
            _instancia = pInstancia;
            _numEmpresa = pNumEmpresa;
            _codusu = pCodUsu;
            _soloEstadoAlta = soloEstadoAlta;

            if (MostrarListaUsuarios_OnDblClick)
            {
                txtUsuario.AreaEdicionDoubleClick -= txtUsuario_AreaEdicionDoubleClick;
                txtUsuario.AreaEdicionDoubleClick += txtUsuario_AreaEdicionDoubleClick;
            }
            
            // Si hay empresa seleccionada, entonces cogemos la lista de usuarios
            if (numEmpresa > 0)
            {
                // Creamos la lista para ponerlo en autocompletar
                AutoCompleteStringCollection sourceUsuario = new AutoCompleteStringCollection();

                dicUsuarios = new Dictionary<string, subusu>();
                List<subusu> litSubusu;
                if (!soloEstadoAlta)
                    litSubusu = ServicioUsuarios.obtenerListaUsuarios(this.instancia, numEmpresa);
                else
                    litSubusu = ServicioUsuarios.obtenerListaUsuariosEstadoAlta(this.instancia, numEmpresa);

                // Added after the service list, so if the service already returns a user named
                // "DESPACHO", that user keeps the key in the dictionary.
                litSubusu.Add(new subusu() { nombre = "DESPACHO", icodsubusu = 0 });

                foreach (subusu eSubUsu in litSubusu)
                {
                    if (!_codusu.HasValue || _codusu.Value == eSubUsu.icodsubusu)
                    {
                        sourceUsuario.Add(eSubUsu.nombre);
                        // Null names are skipped and duplicate names keep their first entry,
                        // because the dictionary key must be unique.
                        if (eSubUsu.nombre != null && !dicUsuarios.ContainsKey(eSubUsu.nombre))
                            dicUsuarios.Add(eSubUsu.nombre, eSubUsu);
                    }
                }
                
                // In key-down mode, typing opens the dialog, so no autocomplete source is
                // assigned.
                if (!MostrarListaUsuarios_OnKeyDown)
                {
                    // Asignamos el autocompletar
                    txtUsuario.AutoCompleteCustomSource = sourceUsuario;
                }
            }
        }

        private void txtUsuario_GotFocus(object sender, EventArgs e)
        {
            // El BeginInvoke es porque el autoSelect sobreescribe el foco, y si no se hace con BeginInvoke,
            // se vuelve a perder el foco
            BeginInvoke(new Action(() => txtUsuario.SelectAll()));
        }

        private void AceptarUsuario()
        {
            var nombre = txtUsuario.Text;
            // The lookup uses the dictionary's default case-sensitive comparer, so "despacho" is
            // not found and becomes 0, and the setter then shows "DESPACHO".
            if (string.IsNullOrEmpty(nombre) || dicUsuarios == null || !dicUsuarios.ContainsKey(nombre))
            {
                Usuario = 0;
                return;
            }
            Usuario = dicUsuarios[nombre].icodsubusu;
        }

        private void txtUsuario_LostFocus(object sender, EventArgs e)
        {
            AceptarUsuario();
        }

        private void txtUsuario_KeyDown(object sender, KeyEventArgs e)
        {
            // Return accepts the typed name, and other keys open the dialog only when
            // MostrarListaUsuarios_OnKeyDown is set.
            if (e.KeyCode == Keys.Return)
            {
                AceptarUsuario();
            }
            else
            {
                if (MostrarListaUsuarios_OnKeyDown)
                {
                    MuestraListaDeUsuarios(e);
                }
            }

        }

        private void txtUsuario_AreaEdicionDoubleClick(object sender, EventArgs e)
        {
            // Hooked only by inicializar when MostrarListaUsuarios_OnDblClick is true.
            MuestraListaDeUsuarios(null);
        }
        
    }
}
