/*
 * Edits the automatic-report e-mail settings of one record in a user control with five option
 * panels, three of which stay hidden until "Más opciones" is toggled. Construction fills the
 * combos and placeholders. Inicializar must then supply instance, company, configuration and
 * operator before CargarDatos copies the record's fields into checkboxes, template text boxes and
 * "Enviar al" combos, and loads the two selected-user lists from the reminders service. The
 * template and user buttons open picker dialogs that update those controls and the private Ids and
 * lists. GuardarDatos writes everything back onto the record and, when asked, replaces the stored
 * user rows of each of the two types.
 */
using Comun.PlantillasCorreo;
using Comun.Properties;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.PantillasWord;

namespace Comun.Historial.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// The record given to CargarDatos and GuardarDatos is cast to both InformesAutomaticosCliente
    /// and InformesAutomaticosUsuario. It is also tested against actuaci, IActuacion, segcli and
    /// segexp, so one object must carry every field the panel edits.
    /// </summary>
    public class pnlInformesAutomaticos : MNUserControl
    {
        /// <summary>
        /// Set only by Inicializar. Every service call and dialog in this class passes _instancia
        /// and _numEmpresa along.
        /// </summary>
        private string _instancia;
        private int _numEmpresa;
        /// <summary>
        /// _configuracion is only handed on to the e-mail template dialog. _operador goes to that
        /// dialog as a whole and to the user dialog through its subususeg.
        /// </summary>
        private config _configuracion;
        private Operador _operador;
        /// <summary>
        /// User codes for the two "selected users" options; each is saved under its own TipoUsu.
        /// </summary>
        private List<int> _usuariosCorreosConAsunto;
        /// <summary>
        /// A load, a pick in the user dialog, or a save with the option unchecked assigns a new
        /// list to the field rather than editing the old one.
        /// </summary>
        private List<int> _usuariosCorreoPlantillaWord;
        /// <summary>
        /// The text boxes hold only template names, so the Ids are kept here and saved only while
        /// their checkbox is on.
        /// </summary>
        private int? _infIdPlantillaEmailCli;
        private int? _infIdPlantillaEmailUsu;
        /// <summary>
        /// Only CargarDatos sets these, and only ever to true.
        /// ObtenerPlantillaWordClientesYExpedientes reads them to pick the default tab of the Word
        /// picker.
        /// </summary>
        private bool _isSegCli;
        private bool _isSegExp;
        /// <summary>
        /// Backing field of TodasOpcionesVisibles.
        /// </summary>
        private bool _todasOpcionesVisibles;

        /// <summary>
        /// The template and user text boxes are read-only and skip tab stops. Their text changes
        /// only through code: loads, the pickers and the placeholder handlers.
        /// </summary>
        private TextBox txtInformarCorreoCliente;
        private CheckBox chkInformarCorreoCliente;
        private Label lblInformarCorreoCliente;
        private Button btnInformarCorreoCliente;
        /// <summary>
        /// All six combos use DropDownList, so the user can only pick the items that
        /// InicializarValoresCombos adds.
        /// </summary>
        private ComboBox cmbInEnviarCorreoCliente;
        private Label lblInfo;
        private PictureBox pictureBoxInformarCorreoCliente;
        private TextBox txtInformarCorreoClientePlantillaWord;
        private CheckBox chkInformarCorreoClientePlantillaWord;
        private Label lblInformarCorreoClientePlantillaWord;
        private Button btnInformarCorreoClientePlantillaWord;
        private ComboBox cmbEnviarCorreoClientePlantillaWord;
        private PictureBox pictureBoxInformarCorreoUsuario;
        private TextBox txtInformarCorreoUsuario;
        private CheckBox chkInformarCorreoUsuario;
        private Label lblInformarCorreoUsuario;
        private Button btnInformarCorreoUsuario;
        private ComboBox cmbEnviarCorreoUsuario;
        private ComboBox cmbIncluirCorreoClientePlantillaWord;
        private Label lblEnviarCorreoCliente;
        private Label lblEnviarCorreoUsuario;
        private Label lblEnviarCorreoClientePlantillaWord;
        private Label lblIncluirCorreoClientePlantillaWord;
        private PictureBox pictureBoxInformarCorreoUsuariosSeleccionados;
        private TextBox txtInformarCorreoUsuariosSeleccionados;
        private CheckBox chkInformarCorreoUsuariosSeleccionados;
        private Label lblInformarCorreoUsuariosSeleccionados;
        private Button btnInformarCorreoUsuariosSeleccionados;
        private ComboBox cmbEnviarCorreoUsuariosSeleccionados;
        private Button btnSeleccionarPlantillaWord;
        private TextBox txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord;
        private Button btnInformarCorreoUsuariosSeleccionadosPlantillaWord;
        private TextBox txtInformarCorreoUsuariosSeleccionadosPlantillaWord;
        private Label lblInformarCorreoUsuariosSeleccionadosPlantillaWord;
        private CheckBox chkInformarCorreoUsuariosSeleccionadosPlantillaWord;
        private Label EnviarCorreoUsuariosSeleccionadosPlantillaWord;
        private ComboBox cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord;
        private PictureBox pictureBoxInformarCorreoClientePlantillaWord;
        private PictureBox pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord;
        /// <summary>
        /// Created on components, so it is disposed along with them in Dispose.
        /// </summary>
        private ToolTip toolTip1;
        private Label lblEnviarCorreoUsuariosSeleccionados;
        private Panel pnlInformarCorreoCliente;
        private Panel pnlCorreoClienteWord;
        private Panel pnlCorreoUsuarioActuacion;
        private Panel pnlCorreoUsuariosSeleccionados;
        private Panel pnlUsauriosSelecWord;
        private Panel pnlMasOpciones;
        private Label lblMasOpciones;
        /// <summary>
        /// Its Click and the label's Click share lblMasOpciones_Click, so either one toggles the
        /// hidden panels.
        /// </summary>
        private DaltaVia_WinForms btnMasOpciones;

        /// <summary>
        /// Holds components such as toolTip1. Dispose releases it when disposing is true.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Shows or hides the three optional panels together. The client and activity-user panels
        /// always stay visible. Starts false, matching the designer's Visible = false.
        /// </summary>
        private bool TodasOpcionesVisibles
        {
            get { return this._todasOpcionesVisibles; }
            set
            {
                this._todasOpcionesVisibles = value;
                // The chained assignment gives all three panels the same Visible value. Because
                // every panel docks Top, a hidden panel takes no space and the panels below it
                // move up.
                this.pnlCorreoClienteWord.Visible = this.pnlCorreoUsuariosSeleccionados.Visible = this.pnlUsauriosSelecWord.Visible = value;
                // Collapsed shows the down arrow with "Más opciones" and expanded shows the up
                // arrow with "Menos opciones". The designer starts with the down arrow and "Más
                // opciones", matching false.
                this.btnMasOpciones.Image = value ? Resources.flecha_arriba_2 : Resources.flecha_abajo_2;
                this.lblMasOpciones.Text = value ? "Menos opciones" : "Más opciones";
            }
        }

        /// <summary>
        /// Combos are filled after InitializeComponent creates them. The placeholders are applied
        /// last so the boxes open showing them.
        /// </summary>
        public pnlInformesAutomaticos()
        {
            this.InitializeComponent();
            this.InicializarValoresCombos();
            // The lists exist from here on, so GuardarDatos and the user buttons work even if
            // CargarDatos is never called. A save with persistence and no load then deletes the
            // rows of both types and inserts none.
            this.InicializarValoresListasUsuarios();
            this.AplicarEstiloTextoVacio();
        }

        #region PrivateMethods

        /// <summary>
        /// The four template boxes get one placeholder and the two user boxes get another. These
        /// are the same two strings the TextChanged handlers compare against.
        /// </summary>
        private void AplicarEstiloTextoVacio()
        {
            RecordatoriosAutomaticos.AplicarTextoATextBox(this.txtInformarCorreoCliente, " Selecciona una plantilla ", true);
            RecordatoriosAutomaticos.AplicarTextoATextBox(this.txtInformarCorreoClientePlantillaWord, " Selecciona una plantilla ", true);
            RecordatoriosAutomaticos.AplicarTextoATextBox(this.txtInformarCorreoUsuario, " Selecciona una plantilla ", true);
            RecordatoriosAutomaticos.AplicarTextoATextBox(this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord, " Selecciona una plantilla ", true);
            RecordatoriosAutomaticos.AplicarTextoATextBox(this.txtInformarCorreoUsuariosSeleccionados, " Selecciona usuarios ", true);
            RecordatoriosAutomaticos.AplicarTextoATextBox(this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord, " Selecciona usuarios ", true);
        }

        private void InicializarValoresCombos()
        {
            // Item order matters: index 0 is on creation, 1 is when carried out. Load and save
            // convert stored values to and from these indexes.
            object[] enviarCon = {
                "Crear la actuación",
                "Realizar la actuación"
            };
            // This combo's index is stored as is in incluiractufechatipo.
            object[] incluirCon = {
                "Todas las Actuaciones",
                "Act. con Fecha y Tipo de actuación"
            };
            // Each array is shared by several combos. AddRange puts its items into that combo's
            // own item collection, so the combos don't share a list.
            this.cmbInEnviarCorreoCliente.Items.AddRange(enviarCon);
            // Index 0 is selected up front so SelectedIndex is never -1. GuardarDatos turns any
            // index other than 1 into 1, and it casts cmbEnviarCorreoUsuario's index straight to
            // short, so a -1 there would be stored as -1.
            this.cmbInEnviarCorreoCliente.SelectedIndex = 0;
            this.cmbEnviarCorreoUsuario.Items.AddRange(enviarCon);
            this.cmbEnviarCorreoUsuario.SelectedIndex = 0;

            this.cmbEnviarCorreoClientePlantillaWord.Items.AddRange(enviarCon);
            this.cmbEnviarCorreoClientePlantillaWord.SelectedIndex = 0;
            this.cmbIncluirCorreoClientePlantillaWord.Items.AddRange(incluirCon);
            this.cmbIncluirCorreoClientePlantillaWord.SelectedIndex = 0;
            this.cmbEnviarCorreoUsuariosSeleccionados.Items.AddRange(enviarCon);
            this.cmbEnviarCorreoUsuariosSeleccionados.SelectedIndex = 0;

            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.Items.AddRange(enviarCon);
            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.SelectedIndex = 0;
        }

        private void InicializarValoresListasUsuarios()
        {
            // New empty lists replace whatever the fields held. Nothing else in the panel is reset
            // here.
            this._usuariosCorreosConAsunto = new List<int>();
            this._usuariosCorreoPlantillaWord = new List<int>();
        }

        /// <summary>
        /// Passes the list for the subject-line option, stored under TipoUsu.CorreoConAsunto.
        /// </summary>
        private void GuardarUsuariosCorreoConAsunto(IInformesAutomaticosActuacion actuaciInfAutomatico)
        {
            GuardarUsuarios(actuaciInfAutomatico, this._usuariosCorreosConAsunto, actuoperadores.TipoUsu.CorreoConAsunto);
        }

        /// <summary>
        /// Passes the list for the Word option, stored under TipoUsu.CorreoPlantillaSiPdf. The two
        /// types keep the lists apart in storage.
        /// </summary>
        private void GuardarUsuariosCorreoPlantillaWord(IInformesAutomaticosActuacion actuaciInfAutomatico)
        {
            GuardarUsuarios(actuaciInfAutomatico, this._usuariosCorreoPlantillaWord, actuoperadores.TipoUsu.CorreoPlantillaSiPdf);
        }

        /// <summary>
        /// Deletion must come first. Otherwise the rows just inserted for this type would be
        /// removed as well. An empty list leaves no rows of this type.
        /// </summary>
        private void GuardarUsuarios(IInformesAutomaticosActuacion actuaciInfAutomatico, List<int> usuarios, actuoperadores.TipoUsu tipo)
        {
            // Borrar
            BorrarRecordatorios(actuaciInfAutomatico, tipo);

            // Insertar usuarios nuevos
            CrearRecordatorios(actuaciInfAutomatico, usuarios, tipo);
        }

        /// <summary>
        /// Passes the record itself, with instance, company and type, to the reminders service.
        /// Which rows match is decided by that service.
        /// </summary>
        private void BorrarRecordatorios(IInformesAutomaticosActuacion actuaciInfAutomatico, actuoperadores.TipoUsu tipo)
        {
            ServicioRecordatorios.borrarRecordatoriosInformeAutomatico(this._instancia, this._numEmpresa, actuaciInfAutomatico, tipo);
        }

        /// <summary>
        /// Hands the whole list to the service in one call, with the same record and type that the
        /// delete used.
        /// </summary>
        private void CrearRecordatorios(IInformesAutomaticosActuacion actuaciInfAutomatico, List<int> usuarios, actuoperadores.TipoUsu tipo)
        {
            ServicioRecordatorios.crearRecordatoriosInformeAutomatico(this._instancia, this._numEmpresa, usuarios, actuaciInfAutomatico, tipo);
        }
        
        /// <summary>
        /// Reads the stored rows of type CorreoConAsunto for the record. Their codes go into
        /// _usuariosCorreosConAsunto and their names into txtInformarCorreoUsuariosSeleccionados.
        /// For a record of neither type, the field and the text box stay as they were.
        /// </summary>
        private void CargarUsuariosCorreoConAsunto(IInformesAutomaticosActuacion actuaciInfAutomatico)
        {
            var tipoUsu = actuoperadores.TipoUsu.CorreoConAsunto;
            // actuaci is tested before IActuacion. Rows without a user code are dropped before
            // names are looked up.
            if (actuaciInfAutomatico is actuaci)
            {
                // On this path rows are looked up by the record's infAutomaticoActuacionID, and
                // the user code is read from CodSubUsu.
                var listaUsuarios = ServicioRecordatorios.obtenerRecordatorioUsuarioActuaci(
                    this._instancia,
                    this._numEmpresa,
                    actuaciInfAutomatico.infAutomaticoActuacionID,
                    new List<actuoperadores.TipoUsu>() { tipoUsu });
                this._usuariosCorreosConAsunto = this.CargarUsuarios(listaUsuarios.Where(x => x.CodSubUsu.HasValue).Select(x => x.CodSubUsu.Value).ToList(),
                    this.txtInformarCorreoUsuariosSeleccionados);
            }
            else if (actuaciInfAutomatico is IActuacion)
            {
                var actuacion = actuaciInfAutomatico as IActuacion;
                // The pair's two items, followed by the line and the date, are the keys used to
                // find this activity's rows.
                var parIdIyear = IActuacion.getParCodigoIyear(actuacion, 0);
                var listaUsuarios = ServicioRecordatorios.obtenerRecordatorioUsuario(
                    this._instancia,
                    this._numEmpresa,
                    parIdIyear.Item1,
                    parIdIyear.Item2,
                    actuacion.linea,
                    actuacion.dfechaact,
                    new List<actuoperadores.TipoUsu>() { tipoUsu });
                // On this path the row type exposes the code as codsubusu. The same HasValue
                // filter applies.
                this._usuariosCorreosConAsunto = this.CargarUsuarios(listaUsuarios.Where(x => x.codsubusu.HasValue).Select(x => x.codsubusu.Value).ToList(),
                    this.txtInformarCorreoUsuariosSeleccionados);
            }
        }

        /// <summary>
        /// Mirrors CargarUsuariosCorreoConAsunto for type CorreoPlantillaSiPdf. It fills
        /// _usuariosCorreoPlantillaWord and txtInformarCorreoUsuariosSeleccionadosPlantillaWord.
        /// </summary>
        private void CargarUsuariosCorreoConPlantillaWord(IInformesAutomaticosActuacion actuaciInfAutomatico)
        {
            var tipoUsu = actuoperadores.TipoUsu.CorreoPlantillaSiPdf;
            if (actuaciInfAutomatico is actuaci)
            {
                var listaUsuarios = ServicioRecordatorios.obtenerRecordatorioUsuarioActuaci(
                    this._instancia,
                    this._numEmpresa,
                    actuaciInfAutomatico.infAutomaticoActuacionID,
                    new List<actuoperadores.TipoUsu>() { tipoUsu });
                this._usuariosCorreoPlantillaWord = this.CargarUsuarios(listaUsuarios.Where(x => x.CodSubUsu.HasValue).Select(x => x.CodSubUsu.Value).ToList(),
                    this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord);
            }
            else if (actuaciInfAutomatico is IActuacion)
            {
                var actuacion = actuaciInfAutomatico as IActuacion;
                // Uses the same pair and keys as the subject-line load, with a different type
                // filter.
                var parIdIyear = IActuacion.getParCodigoIyear(actuacion, 0);
                var listaUsuarios = ServicioRecordatorios.obtenerRecordatorioUsuario(
                    this._instancia,
                    this._numEmpresa,
                    parIdIyear.Item1,
                    parIdIyear.Item2,
                    actuacion.linea,
                    actuacion.dfechaact,
                    new List<actuoperadores.TipoUsu>() { tipoUsu });
                this._usuariosCorreoPlantillaWord = this.CargarUsuarios(listaUsuarios.Where(x => x.codsubusu.HasValue).Select(x => x.codsubusu.Value).ToList(),
                    this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord);
            }
        }

        /// <summary>
        /// Returns the codes in input order and writes their names joined by ';' with no leading
        /// separator. For example, codes [4, 7] named "A" and "B" give "A;B". An empty input writes
        /// "", which the TextChanged handler turns into the placeholder.
        /// </summary>
        private List<int> CargarUsuarios(List<int> codigosUsuarios, TextBox campoTexto)
        {
            var listaUsuarios = new List<int>();
            string usuarios = "";
            foreach (var codUsuario in codigosUsuarios)
            {
                // One name lookup per code, so the number of service calls equals the list length.
                var nombreUsuario = ServicioUsuarios.obtenerNombreUsuario(
                    this._instancia,
                    this._numEmpresa,
                    codUsuario);

                // The code is kept whatever name comes back. The separator test looks at the text
                // built so far, so an empty first name removes the separator: names "" and "B"
                // give "B", not ";B".
                listaUsuarios.Add(codUsuario);
                usuarios += (usuarios == "" ? "" : ";") + nombreUsuario;
            }
            campoTexto.Text = usuarios;
            return listaUsuarios;
        }
        #endregion

        /// <summary>
        /// Must be called before CargarDatos, GuardarDatos or any button. The lookups use these
        /// values, and SeleccionarUsuarios reads _operador.subususeg.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, config configuracion, Operador operador)
        {
            // Only stores the values. Nothing is loaded or checked here, and calling it again just
            // replaces them.
            this._instancia = instancia;
            this._numEmpresa = numEmpresa;
            this._configuracion = configuracion;
            this._operador = operador;
        }

        /// <summary>
        /// Fills every control from the record, one panel after another, and loads the two user
        /// lists from storage along the way. Each checkbox follows its stored flag being 1, not
        /// whether a template or user exists, so a checked option can still show a placeholder.
        /// </summary>
        public void CargarDatos(IInformesAutomaticosActuacion actuaciInfAutomatico)
        {
            // Clears the lists first, so a record that is neither actuaci nor IActuacion loads
            // with no users rather than keeping the previous record's.
            this.InicializarValoresListasUsuarios();

            if (actuaciInfAutomatico is segcli) this._isSegCli = true;
            if (actuaciInfAutomatico is segexp) this._isSegExp = true;

            // The same argument is cast to both InformesAutomaticosCliente and
            // InformesAutomaticosUsuario below. A record that isn't both throws
            // InvalidCastException.
            this.chkInformarCorreoCliente.Checked = ((InformesAutomaticosCliente)actuaciInfAutomatico).InfConEmailCli == 1;
            this._infIdPlantillaEmailCli = ((InformesAutomaticosCliente)actuaciInfAutomatico).InfIdPlantillaEmailCli;
            // A null template name sets Text to null, which the TextBox holds as empty text.
            // TextChanged then shows the placeholder.
            this.txtInformarCorreoCliente.Text = ((InformesAutomaticosCliente)actuaciInfAutomatico).InfPlantillaEmailCli?.Trim();
            // The subtraction binds before ??, so a null InfEmailCorreoenaltas gives null and
            // falls back to index 0. A stored 1 gives 1 - 1 = 0 ("Crear la actuación") and a
            // stored 0 gives index 1 ("Realizar la actuación"). This mirrors the inverted write in
            // GuardarDatos.
            this.cmbInEnviarCorreoCliente.SelectedIndex = 1 - ((InformesAutomaticosCliente)actuaciInfAutomatico).InfEmailCorreoenaltas ?? 0;

            // Checked only for a stored 1. Any other value, such as 2, leaves the option
            // unchecked.
            this.chkInformarCorreoClientePlantillaWord.Checked = (((InformesAutomaticosCliente)actuaciInfAutomatico).conemail == 1);
            this.txtInformarCorreoClientePlantillaWord.Text = ((InformesAutomaticosCliente)actuaciInfAutomatico).plantillaemail?.Trim();
            // emailenaltas has no null fallback. GuardarDatos writes 0 when this option is
            // unchecked, and a stored 0 reloads as index 1.
            this.cmbEnviarCorreoClientePlantillaWord.SelectedIndex = 1 - ((InformesAutomaticosCliente)actuaciInfAutomatico).emailenaltas;
            // A null value falls back to index 0, "Todas las Actuaciones". A stored 1 selects
            // "Act. con Fecha y Tipo de actuación".
            this.cmbIncluirCorreoClientePlantillaWord.SelectedIndex = ((InformesAutomaticosCliente)actuaciInfAutomatico).incluiractufechatipo ?? 0;

            // The same "1 means checked" rule applies to the activity user's option. Its template
            // Id goes into _infIdPlantillaEmailUsu so that GuardarDatos can write it back.
            this.chkInformarCorreoUsuario.Checked = ((InformesAutomaticosUsuario)actuaciInfAutomatico).infEmailUsu == 1;
            this._infIdPlantillaEmailUsu = ((InformesAutomaticosUsuario)actuaciInfAutomatico).InfIdPlantillaEmailUsu;
            this.txtInformarCorreoUsuario.Text = ((InformesAutomaticosUsuario)actuaciInfAutomatico).infPlantillaEmailUsu?.Trim();
            // Unlike the other "Enviar al" combos, this value is stored as the index itself: 0
            // means on creation, 1 means when carried out.
            this.cmbEnviarCorreoUsuario.SelectedIndex = ((InformesAutomaticosUsuario)actuaciInfAutomatico).infEmailUsuRealizarActu ?? 0;

            // Parte para guardar correos más largos con asunto
            this.chkInformarCorreoUsuariosSeleccionados.Checked = ((InformesAutomaticosUsuario)actuaciInfAutomatico).concodopeemail == 1;
            // Runs after the checkbox is set and only fills the list and the text box. It never
            // changes the checkbox, even when no rows come back.
            CargarUsuariosCorreoConAsunto(actuaciInfAutomatico);
            // Same inverted mapping as the client combo: a stored 1 gives index 0, a stored 0
            // gives index 1, and null gives index 0.
            this.cmbEnviarCorreoUsuariosSeleccionados.SelectedIndex = 1 - ((InformesAutomaticosUsuario)actuaciInfAutomatico).codopeemailenaltas ?? 0;

            // Parte para guardar correos html con plantilla wordPdf
            this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.Checked = ((InformesAutomaticosUsuario)actuaciInfAutomatico).concodopeemailword == 1;
            // Fills the Word option's user list and user box. Its template box is filled from the
            // record on the next step.
            CargarUsuariosCorreoConPlantillaWord(actuaciInfAutomatico);

            // plantillaemailusu goes into the separate template box, which is wired to the
            // template placeholder handler.
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.Text = ((InformesAutomaticosUsuario)actuaciInfAutomatico).plantillaemailusu?.Trim();
            // Inverted like the other "Enviar al" combos; null falls back to index 0.
            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.SelectedIndex = 1 - ((InformesAutomaticosUsuario)actuaciInfAutomatico).emailwordenaltas ?? 0;
        }

        /// <summary>
        /// Copies the panel onto the record. An unchecked option stores 0 in its flag and null in
        /// its dependent fields, except emailenaltas, which gets 0. The "Enviar al" combos are
        /// stored inverted (index 0 → 1, index 1 → 0), except cmbEnviarCorreoUsuario, which is
        /// stored as its index. Hidden panels are saved the same way as visible ones. The user list
        /// of an unchecked option is replaced by an empty list before the early return, so it stays
        /// cleared in memory even when nothing is persisted.
        /// </summary>
        public void GuardarDatos(IInformesAutomaticosActuacion actuaciInfAutomatico, bool persistirTablasRelacionadas)
        {
            ((InformesAutomaticosCliente)actuaciInfAutomatico).InfConEmailCli = (short)(this.chkInformarCorreoCliente.Checked ? 1 : 0);
            ((InformesAutomaticosCliente)actuaciInfAutomatico).InfIdPlantillaEmailCli = this.chkInformarCorreoCliente.Checked ? this._infIdPlantillaEmailCli : null;
            ((InformesAutomaticosCliente)actuaciInfAutomatico).InfPlantillaEmailCli = this.chkInformarCorreoCliente.Checked ? this.txtInformarCorreoCliente.Text?.Trim() : null;
            ((InformesAutomaticosCliente)actuaciInfAutomatico).InfEmailCorreoenaltas = this.chkInformarCorreoCliente.Checked ? (this.cmbInEnviarCorreoCliente.SelectedIndex == 1 ? (short)0 : (short)1) : default(short?);

            //NOTE guarda en bbdd el check de informar por correo con plantilla wordpdf campo conemail.
            ((InformesAutomaticosCliente)actuaciInfAutomatico).conemail = (short)(this.chkInformarCorreoClientePlantillaWord.Checked ? 1 : 0);
            ((InformesAutomaticosCliente)actuaciInfAutomatico).plantillaemail = this.chkInformarCorreoClientePlantillaWord.Checked ? this.txtInformarCorreoClientePlantillaWord.Text?.Trim() : null;
            ((InformesAutomaticosCliente)actuaciInfAutomatico).emailenaltas = this.chkInformarCorreoClientePlantillaWord.Checked ? (short)(this.cmbEnviarCorreoClientePlantillaWord.SelectedIndex == 1 ? 0 : 1) : (short)0;
            ((InformesAutomaticosCliente)actuaciInfAutomatico).incluiractufechatipo = this.chkInformarCorreoClientePlantillaWord.Checked ? (short)this.cmbIncluirCorreoClientePlantillaWord.SelectedIndex : default(short?);

            ((InformesAutomaticosUsuario)actuaciInfAutomatico).infEmailUsu = (short)(this.chkInformarCorreoUsuario.Checked ? 1 : 0);
            ((InformesAutomaticosUsuario)actuaciInfAutomatico).InfIdPlantillaEmailUsu = this.chkInformarCorreoUsuario.Checked ? this._infIdPlantillaEmailUsu : null;
            ((InformesAutomaticosUsuario)actuaciInfAutomatico).infPlantillaEmailUsu = this.chkInformarCorreoUsuario.Checked ? this.txtInformarCorreoUsuario.Text?.Trim() : null;
            ((InformesAutomaticosUsuario)actuaciInfAutomatico).infEmailUsuRealizarActu = this.chkInformarCorreoUsuario.Checked ? (short)this.cmbEnviarCorreoUsuario.SelectedIndex : default(short?);

            // Parte para guardar correos más largos con asunto
            this._usuariosCorreosConAsunto = this.chkInformarCorreoUsuariosSeleccionados.Checked ? this._usuariosCorreosConAsunto : (new List<int>());
            ((InformesAutomaticosUsuario)actuaciInfAutomatico).concodopeemail = (short)(this.chkInformarCorreoUsuariosSeleccionados.Checked ? 1 : 0);
            ((InformesAutomaticosUsuario)actuaciInfAutomatico).codopeemailenaltas = this.chkInformarCorreoUsuariosSeleccionados.Checked ? (short)(this.cmbEnviarCorreoUsuariosSeleccionados.SelectedIndex == 1 ? 0 : 1) : default(short?);

            // Parte para guardar correos html con plantilla wordPdf
            this._usuariosCorreoPlantillaWord = this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.Checked ? this._usuariosCorreoPlantillaWord : (new List<int>());
            ((InformesAutomaticosUsuario)actuaciInfAutomatico).concodopeemailword = (short)(this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.Checked ? 1 : 0);
            ((InformesAutomaticosUsuario)actuaciInfAutomatico).plantillaemailusu = this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.Checked? this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.Text?.Trim() : null;
            ((InformesAutomaticosUsuario)actuaciInfAutomatico).emailwordenaltas = this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.Checked ? (short)(this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.SelectedIndex == 1 ? 0 : 1) : default(short?);

            // Without persistence only the record's fields change; the user rows of both types
            // stay as they are in storage.
            if (!persistirTablasRelacionadas) return;

            // Each list replaces every stored row of its type. An option that was unchecked above
            // arrives with an empty list and so ends with no users.
            this.GuardarUsuariosCorreoConAsunto(actuaciInfAutomatico);
            // Runs after the subject-line list, so one save rewrites both types. Each call carries
            // its own TipoUsu.
            this.GuardarUsuariosCorreoPlantillaWord(actuaciInfAutomatico);
        }

        /// <summary>
        /// Picking a template turns the option on. The name goes to the text box and the Id to
        /// _infIdPlantillaEmailCli; both are saved.
        /// </summary>
        private void btnInformarCorreoCliente_Click(object sender, EventArgs e)
        {
            // "Informes" is passed as the dialog's subnodo argument. A null return means the
            // dialog was cancelled or gave no template, and nothing on the panel changes.
            var frmPlantillasCorreo = this.ObtenerPlantillaCorreo("Informes");
            if (frmPlantillasCorreo != null)
            {
                // A null name sets empty text, which TextChanged turns into the placeholder, while
                // the option is still switched on.
                this.txtInformarCorreoCliente.Text = frmPlantillasCorreo.Plantilla.Nombre?.Trim();
                this.chkInformarCorreoCliente.Checked = true;
                // The Id is shown nowhere. GuardarDatos writes it only while the checkbox is on,
                // so unchecking the option later drops it from the record.
                this._infIdPlantillaEmailCli = frmPlantillasCorreo.Plantilla.Id;
            }
        }

        /// <summary>
        /// Same as the client button, keeping the Id in _infIdPlantillaEmailUsu.
        /// </summary>
        private void btnInformarCorreoUsuario_Click(object sender, EventArgs e)
        {
            var frmPlantillasCorreo = this.ObtenerPlantillaCorreo("Informes");
            if (frmPlantillasCorreo != null)
            {
                this.txtInformarCorreoUsuario.Text = frmPlantillasCorreo.Plantilla.Nombre?.Trim();
                this.chkInformarCorreoUsuario.Checked = true;
                // Kept apart from the client Id, so the two options can hold different templates.
                this._infIdPlantillaEmailUsu = frmPlantillasCorreo.Plantilla.Id;
            }
        }

        /// <summary>
        /// The picker opens on the folder implied by the current text; a chosen file turns the
        /// option on.
        /// </summary>
        private void btnInformarCorreoClientePlantillaWord_Click(object sender, EventArgs e)
        {
            // The current text may be the placeholder. In that case the picker opens on the tab
            // chosen from the record type.
            var frmSelecPlantilla = this.ObtenerPlantillaWordClientesYExpedientes(this.txtInformarCorreoClientePlantillaWord.Text);
            if (frmSelecPlantilla != null)
            {
                // The Word options store only this trimmed text; no Id is kept for them. A null
                // result still switches the option on and leaves the placeholder showing.
                this.txtInformarCorreoClientePlantillaWord.Text = frmSelecPlantilla.SelectedFile()?.Trim();
                this.chkInformarCorreoClientePlantillaWord.Checked = true;
            }
        }

        /// <summary>
        /// Edits the subject-line option's list together with its user box and checkbox.
        /// </summary>
        private void btnInformarCorreoUsuariosSeleccionados_Click(object sender, EventArgs e)
        {
            this.SeleccionarUsuarios(ref this._usuariosCorreosConAsunto, this.txtInformarCorreoUsuariosSeleccionados,
                this.chkInformarCorreoUsuariosSeleccionados);
        }

        /// <summary>
        /// Edits the Word option's user list. Its template is picked separately with
        /// btnSeleccionarPlantillaWord.
        /// </summary>
        private void btnInformarCorreoUsuariosSeleccionadosPlantillaWord_Click(object sender, EventArgs e)
        {
            this.SeleccionarUsuarios(ref this._usuariosCorreoPlantillaWord, this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord,
                this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord);
        }

        /// <summary>
        /// Takes the list by ref so the panel's own field is replaced. Cancelling leaves the list,
        /// the text and the check untouched. Accepting an empty selection unchecks the option, and
        /// the empty text is then turned back into the placeholder by TextChanged.
        /// </summary>
        private void SeleccionarUsuarios(ref List<int> listaIDsUsuarios, TextBox campoTexto, CheckBox campoCheck)
        {
            // The current list goes to the dialog together with the operator's subususeg. If
            // Inicializar has not set _operador, this line throws NullReferenceException.
            var frmUsuarios = new frmUsuarios(this._instancia, this._numEmpresa, this._operador.subususeg, false, true, listaIDsUsuarios);
            if (frmUsuarios.ShowDialog(this) == DialogResult.OK)
            {
                // From here, GuardarDatos saves whatever codes the dialog returned for this
                // option.
                listaIDsUsuarios = frmUsuarios.listaUsuarios;
                // One name lookup per code, joined with ';'. Codes [2, 9] named "X" and "Y" give
                // "X;Y".
                campoTexto.Text = String.Join(";", listaIDsUsuarios.Select(x => ServicioUsuarios.obtenerNombreUsuario(this._instancia, this._numEmpresa, x)).ToArray());
                // Accepting a non-empty selection switches the option on, so picking users is
                // enough to enable it.
                campoCheck.Checked = listaIDsUsuarios != null && listaIDsUsuarios.Count > 0;
            }
        }

        /// <summary>
        /// Same steps as the client Word button, applied to the selected users' template box and
        /// the Word option's checkbox.
        /// </summary>
        private void btnSeleccionarPlantillaWord_Click(object sender, EventArgs e)
        {
            var frmSelecPlantilla = this.ObtenerPlantillaWordClientesYExpedientes(this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.Text);
            if (frmSelecPlantilla != null)
            {
                this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.Text = frmSelecPlantilla.SelectedFile()?.Trim();
                this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.Checked = true;
            }
        }

        /// <summary>
        /// Returns the form only when the dialog ends with OK and a template is set, otherwise
        /// null. Callers read Plantilla from it.
        /// </summary>
        private frmPlantillasCorreo ObtenerPlantillaCorreo(String subnodo)
        {
            // Seleccionar = true opens the dialog in selection mode. The other arguments pass the
            // panel's context and fixed values.
            var frmPlantillasCorreo = new frmPlantillasCorreo(
                this._instancia,
                this._numEmpresa,
                this._operador,
                subnodo,
                this._configuracion,
                false,
                false,
                null,
                true) { Seleccionar = true };
            // Opens as a normal, centred window whatever the dialog's own settings are.
            frmPlantillasCorreo.WindowState = FormWindowState.Normal;
            frmPlantillasCorreo.StartPosition = FormStartPosition.CenterScreen;
            // Both conditions are needed because the callers read Plantilla.Nombre and
            // Plantilla.Id without checking for null.
            if (frmPlantillasCorreo.ShowDialog(this) == DialogResult.OK && frmPlantillasCorreo.Plantilla != null)
            {
                return frmPlantillasCorreo;
            }
            return null;
        }

        /// <summary>
        /// Works out which tab the picker opens on: 0 for clients, 1 for expedientes. The record
        /// type sets the default, with segexp winning if both flags are set. The first path segment
        /// of the current template then overrides it, case-insensitively. For example,
        /// "Expedientes\Informe.docx" gives 1 even for a segcli record. An empty text or the
        /// trimmed placeholder matches neither name and keeps the default.
        /// </summary>
        private frmSelecPlantilla ObtenerPlantillaWordClientesYExpedientes(String plantillaActual)
        {
            int indiceDefecto = 0;
            if (_isSegCli) indiceDefecto = 0;
            if (_isSegExp) indiceDefecto = 1;
            // Adding string.Empty turns a null text into "", so Trim can't throw. Split always
            // returns at least one element, so comprProceso[0] exists even for "".
            var inicial            = (plantillaActual+string.Empty).Trim();
            string[] comprProceso  = inicial.Split('\\');
            if (comprProceso[0].ToLower() == "clientes")    indiceDefecto = 0;
            if (comprProceso[0].ToLower() == "expedientes") indiceDefecto = 1;

            // Template types allowed in the picker, in order.
            List<string> tipos = new List<string>();
            
            // The first allowed type depends on the program version; Pdf is always added second.
            if (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CALMEVO_IP)
                tipos.Add(tipoPlantilla.DocumentoIP.ToDescription());
            else
                tipos.Add(tipoPlantilla.Documento.ToString());
            
            tipos.Add(tipoPlantilla.Pdf.ToString());

            // The index worked out above becomes the picker's default tab.
            return ObtenerPlantillaWord(tipos, indiceDefecto);
        }

        private frmSelecPlantilla ObtenerPlantillaWord(List<string> tipos, int indicePorDefecto = 0)
        {
            // Only the type array and the default index vary between calls. The other argument is
            // always false.
            frmSelecPlantilla frm = new frmSelecPlantilla(
                this._instancia,
                this._numEmpresa,
                tipos.ToArray(),
                false, 
                indicePorDefecto
            );

            // Only an OK result is looked at. Any other result returns null without reading a
            // selection.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // A result of -1 means nothing was picked, so it is treated like a cancel.
                var seleccionado = frm.SelectedId(true);
                if (seleccionado == -1)
                    return null;
                else
                    return frm;
            }

            // Cancel, close or any result other than OK ends here.
            return null;
        }

        /// <summary>
        /// Shared by the four template text boxes. Writing the placeholder raises TextChanged
        /// again, and the second pass finds the placeholder and only sets the colour, so it doesn't
        /// loop. The string must match the one in AplicarEstiloTextoVacio exactly, spaces included.
        /// </summary>
        private void txtInformarCorreoCliente_TextChanged(object sender, EventArgs e)
        {
            // The handler is shared, so the box comes from sender. A sender that isn't a TextBox
            // is ignored.
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                if (string.IsNullOrEmpty(textBox.Text))
                {
                    textBox.Text = " Selecciona una plantilla ";
                }

                // Grey marks the placeholder and black any real name. A name that reads exactly
                // like the placeholder would also show grey.
                textBox.ForeColor = textBox.Text == " Selecciona una plantilla " ? Color.Gray : Color.Black;
            }
        }

        /// <summary>
        /// Wired to both the arrow button and the label.
        /// </summary>
        private void lblMasOpciones_Click(object sender, EventArgs e)
        {
            // The property setter switches the three panels, the arrow image and the label text
            // together.
            this.TodasOpcionesVisibles = !this.TodasOpcionesVisibles;
        }

        /// <summary>
        /// Same placeholder logic for the two user text boxes. The string must match
        /// AplicarEstiloTextoVacio exactly.
        /// </summary>
        private void txtInformarCorreoUsuariosSeleccionados_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                if (string.IsNullOrEmpty(textBox.Text))
                {
                    textBox.Text = " Selecciona usuarios ";
                }

                // Names written by CargarUsuarios or SeleccionarUsuarios show in black. Empty text
                // comes back here and shows as the grey placeholder.
                textBox.ForeColor = textBox.Text == " Selecciona usuarios " ? Color.Gray : Color.Black;
            }
        }

        /// <summary>
        /// Releases components, including toolTip1, before the base class disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panels docked Top are laid out in reverse order of Controls.Add, so
        /// pnlInformarCorreoCliente, added last, sits at the top and pnlMasOpciones at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.txtInformarCorreoCliente = new TextBox();
            this.chkInformarCorreoCliente = new CheckBox();
            this.lblInformarCorreoCliente = new Label();
            this.btnInformarCorreoCliente = new Button();
            this.cmbInEnviarCorreoCliente = new ComboBox();
            this.lblInfo = new Label();
            this.pictureBoxInformarCorreoCliente = new PictureBox();
            this.txtInformarCorreoClientePlantillaWord = new TextBox();
            this.chkInformarCorreoClientePlantillaWord = new CheckBox();
            this.lblInformarCorreoClientePlantillaWord = new Label();
            this.btnInformarCorreoClientePlantillaWord = new Button();
            this.cmbEnviarCorreoClientePlantillaWord = new ComboBox();
            this.pictureBoxInformarCorreoUsuario = new PictureBox();
            this.txtInformarCorreoUsuario = new TextBox();
            this.chkInformarCorreoUsuario = new CheckBox();
            this.lblInformarCorreoUsuario = new Label();
            this.btnInformarCorreoUsuario = new Button();
            this.cmbEnviarCorreoUsuario = new ComboBox();
            this.cmbIncluirCorreoClientePlantillaWord = new ComboBox();
            this.lblEnviarCorreoCliente = new Label();
            this.lblEnviarCorreoUsuario = new Label();
            this.lblEnviarCorreoClientePlantillaWord = new Label();
            this.lblIncluirCorreoClientePlantillaWord = new Label();
            this.pictureBoxInformarCorreoUsuariosSeleccionados = new PictureBox();
            this.txtInformarCorreoUsuariosSeleccionados = new TextBox();
            this.chkInformarCorreoUsuariosSeleccionados = new CheckBox();
            this.lblInformarCorreoUsuariosSeleccionados = new Label();
            this.btnInformarCorreoUsuariosSeleccionados = new Button();
            this.cmbEnviarCorreoUsuariosSeleccionados = new ComboBox();
            this.btnSeleccionarPlantillaWord = new Button();
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord = new TextBox();
            this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord = new Button();
            this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord = new TextBox();
            this.lblInformarCorreoUsuariosSeleccionadosPlantillaWord = new Label();
            this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord = new CheckBox();
            this.EnviarCorreoUsuariosSeleccionadosPlantillaWord = new Label();
            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord = new ComboBox();
            this.pictureBoxInformarCorreoClientePlantillaWord = new PictureBox();
            this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord = new PictureBox();
            this.toolTip1 = new ToolTip(this.components);
            this.lblEnviarCorreoUsuariosSeleccionados = new Label();
            this.pnlInformarCorreoCliente = new Panel();
            this.pnlCorreoClienteWord = new Panel();
            this.pnlCorreoUsuarioActuacion = new Panel();
            this.pnlCorreoUsuariosSeleccionados = new Panel();
            this.pnlUsauriosSelecWord = new Panel();
            this.pnlMasOpciones = new Panel();
            this.btnMasOpciones = new DaltaVia_WinForms();
            this.lblMasOpciones = new Label();
            ((ISupportInitialize)(this.pictureBoxInformarCorreoCliente)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxInformarCorreoUsuario)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxInformarCorreoUsuariosSeleccionados)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxInformarCorreoClientePlantillaWord)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord)).BeginInit();
            this.pnlInformarCorreoCliente.SuspendLayout();
            this.pnlCorreoClienteWord.SuspendLayout();
            this.pnlCorreoUsuarioActuacion.SuspendLayout();
            this.pnlCorreoUsuariosSeleccionados.SuspendLayout();
            this.pnlUsauriosSelecWord.SuspendLayout();
            this.pnlMasOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInformarCorreoCliente
            // 
            this.txtInformarCorreoCliente.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtInformarCorreoCliente.BackColor = SystemColors.Window;
            this.txtInformarCorreoCliente.Location = new Point(13, 54);
            this.txtInformarCorreoCliente.Name = "txtInformarCorreoCliente";
            this.txtInformarCorreoCliente.ReadOnly = true;
            this.txtInformarCorreoCliente.Size = new Size(555, 20);
            this.txtInformarCorreoCliente.TabIndex = 0;
            this.txtInformarCorreoCliente.TabStop = false;
            this.txtInformarCorreoCliente.TextChanged += new EventHandler(this.txtInformarCorreoCliente_TextChanged);
            // 
            // chkInformarCorreoCliente
            // 
            this.chkInformarCorreoCliente.AutoSize = true;
            this.chkInformarCorreoCliente.Location = new Point(13, 38);
            this.chkInformarCorreoCliente.Name = "chkInformarCorreoCliente";
            this.chkInformarCorreoCliente.Size = new Size(15, 14);
            this.chkInformarCorreoCliente.TabIndex = 0;
            this.chkInformarCorreoCliente.UseVisualStyleBackColor = true;
            // 
            // lblInformarCorreoCliente
            // 
            this.lblInformarCorreoCliente.AutoSize = true;
            this.lblInformarCorreoCliente.Location = new Point(52, 38);
            this.lblInformarCorreoCliente.Name = "lblInformarCorreoCliente";
            this.lblInformarCorreoCliente.Size = new Size(225, 13);
            this.lblInformarCorreoCliente.TabIndex = 0;
            this.lblInformarCorreoCliente.Text = "Enviar informe automático por correo al cliente";
            // 
            // btnInformarCorreoCliente
            // 
            this.btnInformarCorreoCliente.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnInformarCorreoCliente.Location = new Point(574, 52);
            this.btnInformarCorreoCliente.Name = "btnInformarCorreoCliente";
            this.btnInformarCorreoCliente.Size = new Size(24, 24);
            this.btnInformarCorreoCliente.TabIndex = 1;
            this.btnInformarCorreoCliente.Text = "...";
            this.btnInformarCorreoCliente.UseVisualStyleBackColor = true;
            this.btnInformarCorreoCliente.Click += new EventHandler(this.btnInformarCorreoCliente_Click);
            // 
            // cmbInEnviarCorreoCliente
            // 
            this.cmbInEnviarCorreoCliente.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbInEnviarCorreoCliente.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbInEnviarCorreoCliente.FormattingEnabled = true;
            this.cmbInEnviarCorreoCliente.Location = new Point(604, 54);
            this.cmbInEnviarCorreoCliente.Name = "cmbInEnviarCorreoCliente";
            this.cmbInEnviarCorreoCliente.Size = new Size(140, 21);
            this.cmbInEnviarCorreoCliente.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new Point(10, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(546, 13);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Los informes se enviarán por correo desde la cuenta predeterminada del trabajador que cree o realice la actuación";
            // 
            // pictureBoxInformarCorreoCliente
            // 
            this.pictureBoxInformarCorreoCliente.BackgroundImage = Resources.correo_ficha;
            this.pictureBoxInformarCorreoCliente.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBoxInformarCorreoCliente.Location = new Point(29, 33);
            this.pictureBoxInformarCorreoCliente.Name = "pictureBoxInformarCorreoCliente";
            this.pictureBoxInformarCorreoCliente.Size = new Size(20, 20);
            this.pictureBoxInformarCorreoCliente.TabIndex = 57;
            this.pictureBoxInformarCorreoCliente.TabStop = false;
            // 
            // txtInformarCorreoClientePlantillaWord
            // 
            this.txtInformarCorreoClientePlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtInformarCorreoClientePlantillaWord.BackColor = SystemColors.Window;
            this.txtInformarCorreoClientePlantillaWord.Location = new Point(13, 25);
            this.txtInformarCorreoClientePlantillaWord.Name = "txtInformarCorreoClientePlantillaWord";
            this.txtInformarCorreoClientePlantillaWord.ReadOnly = true;
            this.txtInformarCorreoClientePlantillaWord.Size = new Size(411, 20);
            this.txtInformarCorreoClientePlantillaWord.TabIndex = 0;
            this.txtInformarCorreoClientePlantillaWord.TabStop = false;
            this.txtInformarCorreoClientePlantillaWord.TextChanged += new EventHandler(this.txtInformarCorreoCliente_TextChanged);
            // 
            // chkInformarCorreoClientePlantillaWord
            // 
            this.chkInformarCorreoClientePlantillaWord.AutoSize = true;
            this.chkInformarCorreoClientePlantillaWord.Location = new Point(13, 9);
            this.chkInformarCorreoClientePlantillaWord.Name = "chkInformarCorreoClientePlantillaWord";
            this.chkInformarCorreoClientePlantillaWord.Size = new Size(15, 14);
            this.chkInformarCorreoClientePlantillaWord.TabIndex = 58;
            this.chkInformarCorreoClientePlantillaWord.UseVisualStyleBackColor = true;
            // 
            // lblInformarCorreoClientePlantillaWord
            // 
            this.lblInformarCorreoClientePlantillaWord.AutoSize = true;
            this.lblInformarCorreoClientePlantillaWord.Location = new Point(52, 9);
            this.lblInformarCorreoClientePlantillaWord.Name = "lblInformarCorreoClientePlantillaWord";
            this.lblInformarCorreoClientePlantillaWord.Size = new Size(328, 13);
            this.lblInformarCorreoClientePlantillaWord.TabIndex = 59;
            this.lblInformarCorreoClientePlantillaWord.Text = "Enviar informe automático por correo al cliente con plantilla de Word";
            // 
            // btnInformarCorreoClientePlantillaWord
            // 
            this.btnInformarCorreoClientePlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnInformarCorreoClientePlantillaWord.Location = new Point(430, 23);
            this.btnInformarCorreoClientePlantillaWord.Name = "btnInformarCorreoClientePlantillaWord";
            this.btnInformarCorreoClientePlantillaWord.Size = new Size(24, 24);
            this.btnInformarCorreoClientePlantillaWord.TabIndex = 1;
            this.btnInformarCorreoClientePlantillaWord.Text = "...";
            this.btnInformarCorreoClientePlantillaWord.UseVisualStyleBackColor = true;
            this.btnInformarCorreoClientePlantillaWord.Click += new EventHandler(this.btnInformarCorreoClientePlantillaWord_Click);
            // 
            // cmbEnviarCorreoClientePlantillaWord
            // 
            this.cmbEnviarCorreoClientePlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbEnviarCorreoClientePlantillaWord.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEnviarCorreoClientePlantillaWord.FormattingEnabled = true;
            this.cmbEnviarCorreoClientePlantillaWord.Location = new Point(604, 25);
            this.cmbEnviarCorreoClientePlantillaWord.Name = "cmbEnviarCorreoClientePlantillaWord";
            this.cmbEnviarCorreoClientePlantillaWord.Size = new Size(140, 21);
            this.cmbEnviarCorreoClientePlantillaWord.TabIndex = 3;
            // 
            // pictureBoxInformarCorreoUsuario
            // 
            this.pictureBoxInformarCorreoUsuario.BackgroundImage = Resources.correo_ficha;
            this.pictureBoxInformarCorreoUsuario.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBoxInformarCorreoUsuario.Location = new Point(29, 4);
            this.pictureBoxInformarCorreoUsuario.Name = "pictureBoxInformarCorreoUsuario";
            this.pictureBoxInformarCorreoUsuario.Size = new Size(20, 20);
            this.pictureBoxInformarCorreoUsuario.TabIndex = 70;
            this.pictureBoxInformarCorreoUsuario.TabStop = false;
            // 
            // txtInformarCorreoUsuario
            // 
            this.txtInformarCorreoUsuario.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtInformarCorreoUsuario.BackColor = SystemColors.Window;
            this.txtInformarCorreoUsuario.Location = new Point(13, 25);
            this.txtInformarCorreoUsuario.Name = "txtInformarCorreoUsuario";
            this.txtInformarCorreoUsuario.ReadOnly = true;
            this.txtInformarCorreoUsuario.Size = new Size(555, 20);
            this.txtInformarCorreoUsuario.TabIndex = 0;
            this.txtInformarCorreoUsuario.TabStop = false;
            this.txtInformarCorreoUsuario.TextChanged += new EventHandler(this.txtInformarCorreoCliente_TextChanged);
            // 
            // chkInformarCorreoUsuario
            // 
            this.chkInformarCorreoUsuario.AutoSize = true;
            this.chkInformarCorreoUsuario.Location = new Point(13, 9);
            this.chkInformarCorreoUsuario.Name = "chkInformarCorreoUsuario";
            this.chkInformarCorreoUsuario.Size = new Size(15, 14);
            this.chkInformarCorreoUsuario.TabIndex = 65;
            this.chkInformarCorreoUsuario.UseVisualStyleBackColor = true;
            // 
            // lblInformarCorreoUsuario
            // 
            this.lblInformarCorreoUsuario.AutoSize = true;
            this.lblInformarCorreoUsuario.Location = new Point(52, 9);
            this.lblInformarCorreoUsuario.Name = "lblInformarCorreoUsuario";
            this.lblInformarCorreoUsuario.Size = new Size(304, 13);
            this.lblInformarCorreoUsuario.TabIndex = 66;
            this.lblInformarCorreoUsuario.Text = "Enviar informe automático por correo al usuario de la actuación";
            // 
            // btnInformarCorreoUsuario
            // 
            this.btnInformarCorreoUsuario.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnInformarCorreoUsuario.Location = new Point(574, 23);
            this.btnInformarCorreoUsuario.Name = "btnInformarCorreoUsuario";
            this.btnInformarCorreoUsuario.Size = new Size(24, 24);
            this.btnInformarCorreoUsuario.TabIndex = 1;
            this.btnInformarCorreoUsuario.Text = "...";
            this.btnInformarCorreoUsuario.UseVisualStyleBackColor = true;
            this.btnInformarCorreoUsuario.Click += new EventHandler(this.btnInformarCorreoUsuario_Click);
            // 
            // cmbEnviarCorreoUsuario
            // 
            this.cmbEnviarCorreoUsuario.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbEnviarCorreoUsuario.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEnviarCorreoUsuario.FormattingEnabled = true;
            this.cmbEnviarCorreoUsuario.Location = new Point(605, 25);
            this.cmbEnviarCorreoUsuario.Name = "cmbEnviarCorreoUsuario";
            this.cmbEnviarCorreoUsuario.Size = new Size(140, 21);
            this.cmbEnviarCorreoUsuario.TabIndex = 2;
            // 
            // cmbIncluirCorreoClientePlantillaWord
            // 
            this.cmbIncluirCorreoClientePlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbIncluirCorreoClientePlantillaWord.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbIncluirCorreoClientePlantillaWord.FormattingEnabled = true;
            this.cmbIncluirCorreoClientePlantillaWord.Location = new Point(459, 25);
            this.cmbIncluirCorreoClientePlantillaWord.Name = "cmbIncluirCorreoClientePlantillaWord";
            this.cmbIncluirCorreoClientePlantillaWord.Size = new Size(139, 21);
            this.cmbIncluirCorreoClientePlantillaWord.TabIndex = 2;
            // 
            // lblEnviarCorreoCliente
            // 
            this.lblEnviarCorreoCliente.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblEnviarCorreoCliente.AutoSize = true;
            this.lblEnviarCorreoCliente.Location = new Point(602, 38);
            this.lblEnviarCorreoCliente.Name = "lblEnviarCorreoCliente";
            this.lblEnviarCorreoCliente.Size = new Size(48, 13);
            this.lblEnviarCorreoCliente.TabIndex = 75;
            this.lblEnviarCorreoCliente.Text = "Enviar al";
            // 
            // lblEnviarCorreoUsuario
            // 
            this.lblEnviarCorreoUsuario.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblEnviarCorreoUsuario.AutoSize = true;
            this.lblEnviarCorreoUsuario.Location = new Point(604, 9);
            this.lblEnviarCorreoUsuario.Name = "lblEnviarCorreoUsuario";
            this.lblEnviarCorreoUsuario.Size = new Size(48, 13);
            this.lblEnviarCorreoUsuario.TabIndex = 76;
            this.lblEnviarCorreoUsuario.Text = "Enviar al";
            // 
            // lblEnviarCorreoClientePlantillaWord
            // 
            this.lblEnviarCorreoClientePlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblEnviarCorreoClientePlantillaWord.AutoSize = true;
            this.lblEnviarCorreoClientePlantillaWord.Location = new Point(603, 9);
            this.lblEnviarCorreoClientePlantillaWord.Name = "lblEnviarCorreoClientePlantillaWord";
            this.lblEnviarCorreoClientePlantillaWord.Size = new Size(48, 13);
            this.lblEnviarCorreoClientePlantillaWord.TabIndex = 77;
            this.lblEnviarCorreoClientePlantillaWord.Text = "Enviar al";
            // 
            // lblIncluirCorreoClientePlantillaWord
            // 
            this.lblIncluirCorreoClientePlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblIncluirCorreoClientePlantillaWord.AutoSize = true;
            this.lblIncluirCorreoClientePlantillaWord.Location = new Point(460, 9);
            this.lblIncluirCorreoClientePlantillaWord.Name = "lblIncluirCorreoClientePlantillaWord";
            this.lblIncluirCorreoClientePlantillaWord.Size = new Size(35, 13);
            this.lblIncluirCorreoClientePlantillaWord.TabIndex = 78;
            this.lblIncluirCorreoClientePlantillaWord.Text = "Incluir";
            // 
            // pictureBoxInformarCorreoUsuariosSeleccionados
            // 
            this.pictureBoxInformarCorreoUsuariosSeleccionados.BackgroundImage = Resources.correo_ficha;
            this.pictureBoxInformarCorreoUsuariosSeleccionados.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBoxInformarCorreoUsuariosSeleccionados.Location = new Point(29, 4);
            this.pictureBoxInformarCorreoUsuariosSeleccionados.Name = "pictureBoxInformarCorreoUsuariosSeleccionados";
            this.pictureBoxInformarCorreoUsuariosSeleccionados.Size = new Size(20, 20);
            this.pictureBoxInformarCorreoUsuariosSeleccionados.TabIndex = 84;
            this.pictureBoxInformarCorreoUsuariosSeleccionados.TabStop = false;
            // 
            // txtInformarCorreoUsuariosSeleccionados
            // 
            this.txtInformarCorreoUsuariosSeleccionados.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtInformarCorreoUsuariosSeleccionados.BackColor = SystemColors.Window;
            this.txtInformarCorreoUsuariosSeleccionados.Location = new Point(13, 25);
            this.txtInformarCorreoUsuariosSeleccionados.Name = "txtInformarCorreoUsuariosSeleccionados";
            this.txtInformarCorreoUsuariosSeleccionados.ReadOnly = true;
            this.txtInformarCorreoUsuariosSeleccionados.Size = new Size(555, 20);
            this.txtInformarCorreoUsuariosSeleccionados.TabIndex = 0;
            this.txtInformarCorreoUsuariosSeleccionados.TabStop = false;
            this.txtInformarCorreoUsuariosSeleccionados.TextChanged += new EventHandler(this.txtInformarCorreoUsuariosSeleccionados_TextChanged);
            // 
            // chkInformarCorreoUsuariosSeleccionados
            // 
            this.chkInformarCorreoUsuariosSeleccionados.AutoSize = true;
            this.chkInformarCorreoUsuariosSeleccionados.Location = new Point(13, 9);
            this.chkInformarCorreoUsuariosSeleccionados.Name = "chkInformarCorreoUsuariosSeleccionados";
            this.chkInformarCorreoUsuariosSeleccionados.Size = new Size(15, 14);
            this.chkInformarCorreoUsuariosSeleccionados.TabIndex = 79;
            this.chkInformarCorreoUsuariosSeleccionados.UseVisualStyleBackColor = true;
            // 
            // lblInformarCorreoUsuariosSeleccionados
            // 
            this.lblInformarCorreoUsuariosSeleccionados.AutoSize = true;
            this.lblInformarCorreoUsuariosSeleccionados.Location = new Point(52, 9);
            this.lblInformarCorreoUsuariosSeleccionados.Name = "lblInformarCorreoUsuariosSeleccionados";
            this.lblInformarCorreoUsuariosSeleccionados.Size = new Size(461, 13);
            this.lblInformarCorreoUsuariosSeleccionados.TabIndex = 80;
            this.lblInformarCorreoUsuariosSeleccionados.Text = "Enviar informe automático al cliente con Asunto: Recordatorio actuación y datos de la actuación";
            // 
            // btnInformarCorreoUsuariosSeleccionados
            // 
            this.btnInformarCorreoUsuariosSeleccionados.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnInformarCorreoUsuariosSeleccionados.Location = new Point(574, 23);
            this.btnInformarCorreoUsuariosSeleccionados.Name = "btnInformarCorreoUsuariosSeleccionados";
            this.btnInformarCorreoUsuariosSeleccionados.Size = new Size(24, 24);
            this.btnInformarCorreoUsuariosSeleccionados.TabIndex = 1;
            this.btnInformarCorreoUsuariosSeleccionados.Text = "...";
            this.btnInformarCorreoUsuariosSeleccionados.UseVisualStyleBackColor = true;
            this.btnInformarCorreoUsuariosSeleccionados.Click += new EventHandler(this.btnInformarCorreoUsuariosSeleccionados_Click);
            // 
            // cmbEnviarCorreoUsuariosSeleccionados
            // 
            this.cmbEnviarCorreoUsuariosSeleccionados.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbEnviarCorreoUsuariosSeleccionados.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEnviarCorreoUsuariosSeleccionados.FormattingEnabled = true;
            this.cmbEnviarCorreoUsuariosSeleccionados.Location = new Point(605, 25);
            this.cmbEnviarCorreoUsuariosSeleccionados.Name = "cmbEnviarCorreoUsuariosSeleccionados";
            this.cmbEnviarCorreoUsuariosSeleccionados.Size = new Size(140, 21);
            this.cmbEnviarCorreoUsuariosSeleccionados.TabIndex = 2;
            // 
            // btnSeleccionarPlantillaWord
            // 
            this.btnSeleccionarPlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSeleccionarPlantillaWord.Location = new Point(574, 23);
            this.btnSeleccionarPlantillaWord.Name = "btnSeleccionarPlantillaWord";
            this.btnSeleccionarPlantillaWord.Size = new Size(24, 24);
            this.btnSeleccionarPlantillaWord.TabIndex = 3;
            this.btnSeleccionarPlantillaWord.Text = "...";
            this.btnSeleccionarPlantillaWord.UseVisualStyleBackColor = true;
            this.btnSeleccionarPlantillaWord.Click += new EventHandler(this.btnSeleccionarPlantillaWord_Click);
            // 
            // txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord
            // 
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.BackColor = SystemColors.Window;
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.Location = new Point(353, 25);
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.Name = "txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord";
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.ReadOnly = true;
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.Size = new Size(215, 20);
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.TabIndex = 2;
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.TabStop = false;
            this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord.TextChanged += new EventHandler(this.txtInformarCorreoCliente_TextChanged);
            // 
            // btnInformarCorreoUsuariosSeleccionadosPlantillaWord
            // 
            this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord.Location = new Point(324, 23);
            this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord.Name = "btnInformarCorreoUsuariosSeleccionadosPlantillaWord";
            this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord.Size = new Size(24, 24);
            this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord.TabIndex = 1;
            this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord.Text = "...";
            this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord.UseVisualStyleBackColor = true;
            this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord.Click += new EventHandler(this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord_Click);
            // 
            // txtInformarCorreoUsuariosSeleccionadosPlantillaWord
            // 
            this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord.BackColor = SystemColors.Window;
            this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord.Location = new Point(13, 25);
            this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord.Name = "txtInformarCorreoUsuariosSeleccionadosPlantillaWord";
            this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord.ReadOnly = true;
            this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord.Size = new Size(305, 20);
            this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord.TabIndex = 0;
            this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord.TabStop = false;
            this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord.TextChanged += new EventHandler(this.txtInformarCorreoUsuariosSeleccionados_TextChanged);
            // 
            // lblInformarCorreoUsuariosSeleccionadosPlantillaWord
            // 
            this.lblInformarCorreoUsuariosSeleccionadosPlantillaWord.AutoSize = true;
            this.lblInformarCorreoUsuariosSeleccionadosPlantillaWord.Location = new Point(52, 9);
            this.lblInformarCorreoUsuariosSeleccionadosPlantillaWord.Name = "lblInformarCorreoUsuariosSeleccionadosPlantillaWord";
            this.lblInformarCorreoUsuariosSeleccionadosPlantillaWord.Size = new Size(370, 13);
            this.lblInformarCorreoUsuariosSeleccionadosPlantillaWord.TabIndex = 87;
            this.lblInformarCorreoUsuariosSeleccionadosPlantillaWord.Text = "Enviar informe automático a los usuarios seleccionados con plantilla de Word";
            // 
            // chkInformarCorreoUsuariosSeleccionadosPlantillaWord
            // 
            this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.AutoSize = true;
            this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.Location = new Point(13, 9);
            this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.Name = "chkInformarCorreoUsuariosSeleccionadosPlantillaWord";
            this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.Size = new Size(15, 14);
            this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.TabIndex = 86;
            this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord.UseVisualStyleBackColor = true;
            // 
            // EnviarCorreoUsuariosSeleccionadosPlantillaWord
            // 
            this.EnviarCorreoUsuariosSeleccionadosPlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.EnviarCorreoUsuariosSeleccionadosPlantillaWord.AutoSize = true;
            this.EnviarCorreoUsuariosSeleccionadosPlantillaWord.Location = new Point(605, 9);
            this.EnviarCorreoUsuariosSeleccionadosPlantillaWord.Name = "EnviarCorreoUsuariosSeleccionadosPlantillaWord";
            this.EnviarCorreoUsuariosSeleccionadosPlantillaWord.Size = new Size(48, 13);
            this.EnviarCorreoUsuariosSeleccionadosPlantillaWord.TabIndex = 95;
            this.EnviarCorreoUsuariosSeleccionadosPlantillaWord.Text = "Enviar al";
            // 
            // cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord
            // 
            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.FormattingEnabled = true;
            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.Location = new Point(605, 25);
            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.Name = "cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord";
            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.Size = new Size(140, 21);
            this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord.TabIndex = 4;
            // 
            // pictureBoxInformarCorreoClientePlantillaWord
            // 
            this.pictureBoxInformarCorreoClientePlantillaWord.BackgroundImage = Resources.word;
            this.pictureBoxInformarCorreoClientePlantillaWord.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBoxInformarCorreoClientePlantillaWord.Location = new Point(29, 4);
            this.pictureBoxInformarCorreoClientePlantillaWord.Name = "pictureBoxInformarCorreoClientePlantillaWord";
            this.pictureBoxInformarCorreoClientePlantillaWord.Size = new Size(20, 20);
            this.pictureBoxInformarCorreoClientePlantillaWord.TabIndex = 96;
            this.pictureBoxInformarCorreoClientePlantillaWord.TabStop = false;
            // 
            // pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord
            // 
            this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord.BackgroundImage = Resources.correo_ficha;
            this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord.Location = new Point(28, 4);
            this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord.Name = "pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord";
            this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord.Size = new Size(20, 20);
            this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord.TabIndex = 97;
            this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord.TabStop = false;
            // 
            // lblEnviarCorreoUsuariosSeleccionados
            // 
            this.lblEnviarCorreoUsuariosSeleccionados.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblEnviarCorreoUsuariosSeleccionados.AutoSize = true;
            this.lblEnviarCorreoUsuariosSeleccionados.Location = new Point(606, 9);
            this.lblEnviarCorreoUsuariosSeleccionados.Name = "lblEnviarCorreoUsuariosSeleccionados";
            this.lblEnviarCorreoUsuariosSeleccionados.Size = new Size(48, 13);
            this.lblEnviarCorreoUsuariosSeleccionados.TabIndex = 98;
            this.lblEnviarCorreoUsuariosSeleccionados.Text = "Enviar al";
            // 
            // pnlInformarCorreoCliente
            // 
            this.pnlInformarCorreoCliente.Controls.Add(this.chkInformarCorreoCliente);
            this.pnlInformarCorreoCliente.Controls.Add(this.cmbInEnviarCorreoCliente);
            this.pnlInformarCorreoCliente.Controls.Add(this.btnInformarCorreoCliente);
            this.pnlInformarCorreoCliente.Controls.Add(this.lblInformarCorreoCliente);
            this.pnlInformarCorreoCliente.Controls.Add(this.txtInformarCorreoCliente);
            this.pnlInformarCorreoCliente.Controls.Add(this.pictureBoxInformarCorreoCliente);
            this.pnlInformarCorreoCliente.Controls.Add(this.lblInfo);
            this.pnlInformarCorreoCliente.Controls.Add(this.lblEnviarCorreoCliente);
            this.pnlInformarCorreoCliente.Dock = DockStyle.Top;
            this.pnlInformarCorreoCliente.Location = new Point(0, 0);
            this.pnlInformarCorreoCliente.Name = "pnlInformarCorreoCliente";
            this.pnlInformarCorreoCliente.Size = new Size(755, 76);
            this.pnlInformarCorreoCliente.TabIndex = 1;
            // 
            // pnlCorreoClienteWord
            // 
            this.pnlCorreoClienteWord.Controls.Add(this.chkInformarCorreoClientePlantillaWord);
            this.pnlCorreoClienteWord.Controls.Add(this.cmbEnviarCorreoClientePlantillaWord);
            this.pnlCorreoClienteWord.Controls.Add(this.btnInformarCorreoClientePlantillaWord);
            this.pnlCorreoClienteWord.Controls.Add(this.lblInformarCorreoClientePlantillaWord);
            this.pnlCorreoClienteWord.Controls.Add(this.txtInformarCorreoClientePlantillaWord);
            this.pnlCorreoClienteWord.Controls.Add(this.cmbIncluirCorreoClientePlantillaWord);
            this.pnlCorreoClienteWord.Controls.Add(this.lblEnviarCorreoClientePlantillaWord);
            this.pnlCorreoClienteWord.Controls.Add(this.pictureBoxInformarCorreoClientePlantillaWord);
            this.pnlCorreoClienteWord.Controls.Add(this.lblIncluirCorreoClientePlantillaWord);
            this.pnlCorreoClienteWord.Dock = DockStyle.Top;
            this.pnlCorreoClienteWord.Location = new Point(0, 76);
            this.pnlCorreoClienteWord.Name = "pnlCorreoClienteWord";
            this.pnlCorreoClienteWord.Size = new Size(755, 53);
            this.pnlCorreoClienteWord.TabIndex = 2;
            this.pnlCorreoClienteWord.Visible = false;
            // 
            // pnlCorreoUsuarioActuacion
            // 
            this.pnlCorreoUsuarioActuacion.Controls.Add(this.chkInformarCorreoUsuario);
            this.pnlCorreoUsuarioActuacion.Controls.Add(this.cmbEnviarCorreoUsuario);
            this.pnlCorreoUsuarioActuacion.Controls.Add(this.btnInformarCorreoUsuario);
            this.pnlCorreoUsuarioActuacion.Controls.Add(this.lblInformarCorreoUsuario);
            this.pnlCorreoUsuarioActuacion.Controls.Add(this.txtInformarCorreoUsuario);
            this.pnlCorreoUsuarioActuacion.Controls.Add(this.pictureBoxInformarCorreoUsuario);
            this.pnlCorreoUsuarioActuacion.Controls.Add(this.lblEnviarCorreoUsuario);
            this.pnlCorreoUsuarioActuacion.Dock = DockStyle.Top;
            this.pnlCorreoUsuarioActuacion.Location = new Point(0, 129);
            this.pnlCorreoUsuarioActuacion.Name = "pnlCorreoUsuarioActuacion";
            this.pnlCorreoUsuarioActuacion.Size = new Size(755, 53);
            this.pnlCorreoUsuarioActuacion.TabIndex = 3;
            // 
            // pnlCorreoUsuariosSeleccionados
            // 
            this.pnlCorreoUsuariosSeleccionados.Controls.Add(this.chkInformarCorreoUsuariosSeleccionados);
            this.pnlCorreoUsuariosSeleccionados.Controls.Add(this.cmbEnviarCorreoUsuariosSeleccionados);
            this.pnlCorreoUsuariosSeleccionados.Controls.Add(this.btnInformarCorreoUsuariosSeleccionados);
            this.pnlCorreoUsuariosSeleccionados.Controls.Add(this.lblInformarCorreoUsuariosSeleccionados);
            this.pnlCorreoUsuariosSeleccionados.Controls.Add(this.txtInformarCorreoUsuariosSeleccionados);
            this.pnlCorreoUsuariosSeleccionados.Controls.Add(this.lblEnviarCorreoUsuariosSeleccionados);
            this.pnlCorreoUsuariosSeleccionados.Controls.Add(this.pictureBoxInformarCorreoUsuariosSeleccionados);
            this.pnlCorreoUsuariosSeleccionados.Dock = DockStyle.Top;
            this.pnlCorreoUsuariosSeleccionados.Location = new Point(0, 182);
            this.pnlCorreoUsuariosSeleccionados.Name = "pnlCorreoUsuariosSeleccionados";
            this.pnlCorreoUsuariosSeleccionados.Size = new Size(755, 53);
            this.pnlCorreoUsuariosSeleccionados.TabIndex = 4;
            this.pnlCorreoUsuariosSeleccionados.Visible = false;
            // 
            // pnlUsauriosSelecWord
            // 
            this.pnlUsauriosSelecWord.Controls.Add(this.chkInformarCorreoUsuariosSeleccionadosPlantillaWord);
            this.pnlUsauriosSelecWord.Controls.Add(this.lblInformarCorreoUsuariosSeleccionadosPlantillaWord);
            this.pnlUsauriosSelecWord.Controls.Add(this.txtInformarCorreoUsuariosSeleccionadosPlantillaWord);
            this.pnlUsauriosSelecWord.Controls.Add(this.btnInformarCorreoUsuariosSeleccionadosPlantillaWord);
            this.pnlUsauriosSelecWord.Controls.Add(this.txtPlantillaWordCorreoUsuariosSeleccionadosPlantillaWord);
            this.pnlUsauriosSelecWord.Controls.Add(this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord);
            this.pnlUsauriosSelecWord.Controls.Add(this.btnSeleccionarPlantillaWord);
            this.pnlUsauriosSelecWord.Controls.Add(this.EnviarCorreoUsuariosSeleccionadosPlantillaWord);
            this.pnlUsauriosSelecWord.Controls.Add(this.cmbEnviarCorreoUsuariosSeleccionadosPlantillaWord);
            this.pnlUsauriosSelecWord.Dock = DockStyle.Top;
            this.pnlUsauriosSelecWord.Location = new Point(0, 235);
            this.pnlUsauriosSelecWord.Name = "pnlUsauriosSelecWord";
            this.pnlUsauriosSelecWord.Size = new Size(755, 53);
            this.pnlUsauriosSelecWord.TabIndex = 5;
            this.pnlUsauriosSelecWord.Visible = false;
            // 
            // pnlMasOpciones
            // 
            this.pnlMasOpciones.Controls.Add(this.btnMasOpciones);
            this.pnlMasOpciones.Controls.Add(this.lblMasOpciones);
            this.pnlMasOpciones.Dock = DockStyle.Top;
            this.pnlMasOpciones.Location = new Point(0, 288);
            this.pnlMasOpciones.Name = "pnlMasOpciones";
            this.pnlMasOpciones.Size = new Size(755, 22);
            this.pnlMasOpciones.TabIndex = 102;
            // 
            // btnMasOpciones
            // 
            this.btnMasOpciones.BackColor = Color.White;
            this.btnMasOpciones.Estilo = DaltaVia_WinForms.EEstilo.Transparente;
            this.btnMasOpciones.EstiloSeleccionable = false;
            this.btnMasOpciones.FlatAppearance.BorderSize = 0;
            this.btnMasOpciones.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnMasOpciones.FlatAppearance.MouseOverBackColor = Color.White;
            this.btnMasOpciones.FlatStyle = FlatStyle.Flat;
            this.btnMasOpciones.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnMasOpciones.ForeColor = Color.White;
            this.btnMasOpciones.Image = Resources.flecha_abajo_2;
            this.btnMasOpciones.Location = new Point(13, 2);
            this.btnMasOpciones.Name = "btnMasOpciones";
            this.btnMasOpciones.Size = new Size(26, 17);
            this.btnMasOpciones.TabIndex = 1;
            this.btnMasOpciones.UseVisualStyleBackColor = false;
            this.btnMasOpciones.Click += new EventHandler(this.lblMasOpciones_Click);
            // 
            // lblMasOpciones
            // 
            this.lblMasOpciones.AutoSize = true;
            this.lblMasOpciones.Font = new Font("Microsoft Sans Serif", 10F);
            this.lblMasOpciones.Location = new Point(26, 2);
            this.lblMasOpciones.Name = "lblMasOpciones";
            this.lblMasOpciones.Padding = new Padding(10, 0, 0, 0);
            this.lblMasOpciones.Size = new Size(105, 17);
            this.lblMasOpciones.TabIndex = 0;
            this.lblMasOpciones.Text = "Más opciones";
            this.lblMasOpciones.Click += new EventHandler(this.lblMasOpciones_Click);
            // 
            // pnlInformesAutomaticos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlMasOpciones);
            this.Controls.Add(this.pnlUsauriosSelecWord);
            this.Controls.Add(this.pnlCorreoUsuariosSeleccionados);
            this.Controls.Add(this.pnlCorreoUsuarioActuacion);
            this.Controls.Add(this.pnlCorreoClienteWord);
            this.Controls.Add(this.pnlInformarCorreoCliente);
            this.Name = "pnlInformesAutomaticos";
            this.Size = new Size(755, 310);
            ((ISupportInitialize)(this.pictureBoxInformarCorreoCliente)).EndInit();
            ((ISupportInitialize)(this.pictureBoxInformarCorreoUsuario)).EndInit();
            ((ISupportInitialize)(this.pictureBoxInformarCorreoUsuariosSeleccionados)).EndInit();
            ((ISupportInitialize)(this.pictureBoxInformarCorreoClientePlantillaWord)).EndInit();
            ((ISupportInitialize)(this.pictureBoxInformarCorreoUsuariosSeleccionadosPlantillaWord)).EndInit();
            this.pnlInformarCorreoCliente.ResumeLayout(false);
            this.pnlInformarCorreoCliente.PerformLayout();
            this.pnlCorreoClienteWord.ResumeLayout(false);
            this.pnlCorreoClienteWord.PerformLayout();
            this.pnlCorreoUsuarioActuacion.ResumeLayout(false);
            this.pnlCorreoUsuarioActuacion.PerformLayout();
            this.pnlCorreoUsuariosSeleccionados.ResumeLayout(false);
            this.pnlCorreoUsuariosSeleccionados.PerformLayout();
            this.pnlUsauriosSelecWord.ResumeLayout(false);
            this.pnlUsauriosSelecWord.PerformLayout();
            this.pnlMasOpciones.ResumeLayout(false);
            this.pnlMasOpciones.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
