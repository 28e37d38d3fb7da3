/*
 * Edits the automatic reminders of one actuación, either a client or expediente one (IActuacion)
 * or a predefined one (actuaci), across six rows: client email, client SMS, client Word, email to
 * the actuación's user, email to chosen users and Word to chosen users. Each row pairs a checkbox,
 * a read-only textbox showing a template or user names, a "..." selector and a checked combo of
 * notice periods. The cargarDatos overloads collect sub-user ids into RecUsuariosCorreo and
 * RecUsuariosWord, then AuxCargarDatos fills the rows from the reminder lists held on
 * Recordatorios. The save methods let AuxGuardarDatos rebuild, or mark for deletion, those same
 * Recordatorios lists from the row state and then return them together. The host must set
 * instancia, numEmpresa, operador and Configurador first; the service calls and dialogs read them,
 * and Load throws when operador is null outside the designer.
 */
using Comun.PlantillasCorreo;
using Comun.Auxiliar;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Seleccion;
using Comun.Properties;
using System.ComponentModel;
using Comun.PlantillasWord.Auxiliar;
using Comun.PantillasWord;
using Comun.PlantillasAgenda;
using TipoPlantilla = Comun.PlantillasWord.Auxiliar.TipoPlantilla;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class RecordatoriosAutomaticos : UserControl
    {
        #region Constantes

        /// <summary>
        /// Grey hint for the template textboxes; txtRecordatorioCorreoCliente_TextChanged compares
        /// against this exact string, leading and trailing spaces included, to choose the colour.
        /// </summary>
        public const string TEXTO_SUGERENCIA = " Selecciona una plantilla ";
        /// <summary>
        /// Grey hint for the two user-name textboxes, compared exactly by
        /// txtRecordatorioCorreoUsuario1_TextChanged.
        /// </summary>
        public const string TEXTO_SUGERENCIA_USUARIO = " Selecciona usuarios ";        

        #endregion

        #region Variables

        /// <summary>
        /// Template id for the client SMS row, taken from the agenda picker or from the first
        /// loaded SMS reminder; unticking the SMS row sets it to 0.
        /// </summary>
        System.Nullable<int> _idPlantillaSms;
        /// <summary>
        /// Email template id of the client email row; AuxGuardarDatos also passes it as the
        /// template of the chosen-users email row.
        /// </summary>
        System.Nullable<int> _idPlantillaCorreo;
        /// <summary>
        /// Email template id for the row that mails the actuación's own user, set by its picker or
        /// on load.
        /// </summary>
        System.Nullable<int> _idPlantillaCorreoUsuario;
        private bool _recordatorioPacientes;
        /// <summary>
        /// Origin passed with every saved reminder: Cliente for segcli, Expediente for any other
        /// IActuacion, ActuacionPredefinida for actuaci; both load and save set it.
        /// </summary>
        private OrigenRecordatorio _origen;
        /// <summary>
        /// Id of the actuación being edited: actu.id for IActuacion or codigo for actuaci; passed
        /// to ModificarRecordatorios and GuardarUsuariosRecordatorios.
        /// </summary>
        private int _idActuacion;

        #endregion

        #region DTO

        /// <summary>
        /// Sub-user ids for the chosen-users email row; cargarDatos replaces the list,
        /// AuxCargarDatos turns it into names and AuxGuardarDatos maps each id to a worker code
        /// when that row is ticked.
        /// </summary>
        public List<int> RecUsuariosCorreo;
        /// <summary>
        /// Sub-user ids for the chosen-users Word row, handled the same way as RecUsuariosCorreo.
        /// </summary>
        public List<int> RecUsuariosWord;

        #endregion

        #region Propiedades

        /// <summary>
        /// Operador actualmente logueado en el sistema
        /// </summary>
        public Operador operador { get; set; }
        /// <summary>
        /// Instancia del gestor sobre la que se trabaja
        /// </summary>
        public string instancia { get; set; }
        /// <summary>
        /// Empresa activa en el sistema
        /// </summary>
        public int numEmpresa { get; set; }
        /// <summary>
        /// Backing field for MostrarBotonOpciones; false by default, matching the designer, where
        /// pnlMasOpciones starts hidden.
        /// </summary>
        private bool _mostrarBotonOpciones;
        /// <summary>
        /// Tipo de plantilla Word para la que seleccionar recordatorios
        /// </summary>
        public Modelo.Plantillas.tipoPlantilla? tipoPlantilla { get; set; }
        /// <summary>
        /// Configurador activo en el sistema
        /// </summary>
        public config Configurador { get; set; }
        /// <summary>
        /// TRUE si la actuación o plantilla es de un aluno o paciente, FALSE si es de un cliente
        /// </summary>
        public Boolean RecordatorioPacientes { get { return _recordatorioPacientes; } set { _recordatorioPacientes = value; lblEnviarCorreoCliente.Text = string.Format("Enviar recordatorio automático por correo al {0}", _recordatorioPacientes ? "paciente" : "cliente"); lblEnviarSmsCliente.Text = string.Format("Enviar recordatorio automático por SMS al {0}", _recordatorioPacientes ? "paciente" : "cliente"); } }
        /// <summary>
        /// TRUE muestra el botón de mostrar más opciones, FALSE oculta las opciones y no muestra el botón
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool MostrarBotonOpciones { get { return _mostrarBotonOpciones; } set { _mostrarBotonOpciones = value; pnlMasOpciones.Visible = value; } }

        #endregion

        #region Constructor

        public RecordatoriosAutomaticos()
        {
            // Must run first, since every later step touches controls it creates.
            InitializeComponent();

            // Created here so the lists are never null, even when no cargarDatos call happens
            // before a save.
            RecUsuariosCorreo = new List<int>();
            RecUsuariosWord = new List<int>();

            InicializarCombos();

            // Runs after the combos are filled, leaving every textbox showing its grey hint until
            // data is loaded.
            AplicarEstiloTextoVacio();
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Inicializa los datos del control
        /// </summary>
        private void InicializarCombos()
        {
            // All six notice combos get the same period list, so loading and saving work with the
            // same period entries on every row.
            cbxAvisoCorreoCliente.Properties.Items.AddRange(AuxRecordatorios.PERIODOS);
            cbxAvisoSMSCliente.Properties.Items.AddRange(AuxRecordatorios.PERIODOS);
            cbxAvisoCorreoUsuario1.Properties.Items.AddRange(AuxRecordatorios.PERIODOS);
            cbxAvisoCorreoUsuario2.Properties.Items.AddRange(AuxRecordatorios.PERIODOS);
            cbxAvisoWordCliente.Properties.Items.AddRange(AuxRecordatorios.PERIODOS);
            cbxAvisoCorreoUsuario.Properties.Items.AddRange(AuxRecordatorios.PERIODOS);

            // ResetText leaves each combo showing no text until reminders are loaded.
            cbxAvisoCorreoCliente.ResetText();
            cbxAvisoSMSCliente.ResetText();
            cbxAvisoCorreoUsuario1.ResetText();
            cbxAvisoCorreoUsuario2.ResetText();
            cbxAvisoWordCliente.ResetText();
            cbxAvisoCorreoUsuario.ResetText();

            // Index 0 means all actuaciones and index 1 the date-and-type variant; AuxGuardarDatos
            // maps 0 to WordAllActuaciones and any other index to Word, and AuxCargarDatos maps
            // back the same way.
            cbxIncluirWordCliente.Items.AddRange(new string[2] {"Todas las Actuaciones", "Act. con Fecha y Tipo de" });
            cbxIncluirWordCliente.SelectedIndex = 0;
        }

        private void AplicarEstiloTextoVacio()
        {
            // Each textbox gets the same hint its TextChanged handler falls back to: the template
            // hint for the five template boxes, the user hint for the two user boxes.
            AplicarTextoATextBox(txtPlantillaWord, TEXTO_SUGERENCIA, true);
            AplicarTextoATextBox(txtRecordatorioSMSCliente, TEXTO_SUGERENCIA, true);
            AplicarTextoATextBox(txtRecordatorioCorreoCliente, TEXTO_SUGERENCIA, true);
            AplicarTextoATextBox(txtRecordatorioWordCliente, TEXTO_SUGERENCIA, true);
            AplicarTextoATextBox(txtRecordatorioCorreoUsuario, TEXTO_SUGERENCIA, true);
            AplicarTextoATextBox(txtRecordatorioCorreoUsuario1, TEXTO_SUGERENCIA_USUARIO, true);
            AplicarTextoATextBox(txtRecordatorioCorreoUsuario2, TEXTO_SUGERENCIA_USUARIO, true);
        }

        /// <summary>
        /// Carga los datos de los recordatorios y los colaboradores a recordar de la actuación con ID especificado
        /// </summary>
        /// <param name="actu">Actuación sobre la que se cargan los recordatorios</param>
        public void cargarDatos(IActuacion actu)
        {
            List<segtrab> recordatoriosUsuarios = new List<segtrab>();

            // These locals hide the public fields of the same name; they are filled here and
            // assigned to the fields only once classification is done.
            List<int> RecUsuariosCorreo = new List<int>();
            List<int> RecUsuariosWord = new List<int>();

            this._idActuacion = actu.id;
            // Any IActuacion that is not segcli is treated as segexp, and the cast on the next
            // line throws InvalidCastException if it is neither.
            this._origen = actu is segcli ? OrigenRecordatorio.Cliente : OrigenRecordatorio.Expediente;
            // The lookup key is the client code for segcli or the expediente number for segexp.
            int idCli = actu is segcli ? ((segcli)actu).icodcli : ((segexp)actu).inumexp;

            // The year is only known for expedientes and stays null for client actuaciones.
            int? anho = null;
            if (actu is segexp) anho = ((segexp)actu).iyear;

            // Two queries, one per user type, each filtered by client or expediente, year, line
            // and action date; the results are concatenated and classified below.
            recordatoriosUsuarios.AddRange(ServicioRecordatorios.obtenerRecordatorioUsuario(instancia, numEmpresa, idCli, anho, actu.linea, actu.dfechaact, new List<actuoperadores.TipoUsu> {actuoperadores.TipoUsu.Comercial }));
            recordatoriosUsuarios.AddRange(ServicioRecordatorios.obtenerRecordatorioUsuario(instancia, numEmpresa, idCli, anho, actu.linea, actu.dfechaact, new List<actuoperadores.TipoUsu> { actuoperadores.TipoUsu.TecnicoComercial }));

            // Rows are split by itipo: 2 goes to the email list and 3 to the Word list; rows with
            // a null codsubusu or another itipo are dropped, and repeated sub-users are kept once.
            // Example: rows (2,5), (2,5), (3,8), (2,null) give email [5] and Word [8].
            foreach (segtrab operador in recordatoriosUsuarios)
            {
                if (operador.itipo == 2 && operador.codsubusu != null && !RecUsuariosCorreo.Contains((int)operador.codsubusu))
                    RecUsuariosCorreo.Add((int)operador.codsubusu);
                if (operador.itipo == 3 && operador.codsubusu != null && !RecUsuariosWord.Contains((int)operador.codsubusu))
                    RecUsuariosWord.Add((int)operador.codsubusu);
            }

            // The fields must be set before AuxCargarDatos, which reads the fields, not these
            // locals.
            this.RecUsuariosCorreo = RecUsuariosCorreo;
            this.RecUsuariosWord = RecUsuariosWord;

            // This overload does not call CargarListasPorTipoRecordatorio, so the Recordatorios
            // lists must already hold this actuación's reminders when it is called.
            AuxCargarDatos();
        }

        /// <summary>
        /// Carga los datos de los recordatorios y los colaboradores a recordar de la actuación con ID especificado
        /// </summary>
        /// <param name="actu">Actuación predefinida sobre la que se cargan los recordatorios</param>
        public void cargarDatos(actuaci actu)
        {
            List<actuoperadores> recordatoriosUsuarios = new List<actuoperadores>();

            List<int> RecUsuariosCorreo = new List<int>();
            List<int> RecUsuariosWord = new List<int>();

            this._idActuacion = actu.codigo;
            this._origen = OrigenRecordatorio.ActuacionPredefinida;

            // Fills the Recordatorios lists for this predefined actuación so AuxCargarDatos has
            // its reminders to read.
            Recordatorios.CargarListasPorTipoRecordatorio(instancia, numEmpresa, this._idActuacion, this._origen);

            recordatoriosUsuarios.AddRange(ServicioRecordatorios.obtenerRecordatorioUsuarioActuaci(instancia, numEmpresa, actu.codigo, new List<actuoperadores.TipoUsu> { actuoperadores.TipoUsu.Comercial }));
            recordatoriosUsuarios.AddRange(ServicioRecordatorios.obtenerRecordatorioUsuarioActuaci(instancia, numEmpresa, actu.codigo, new List<actuoperadores.TipoUsu> { actuoperadores.TipoUsu.TecnicoComercial }));

            // Here the split is by user type instead of a numeric code: Comercial ids go to the
            // email list and TecnicoComercial ids to the Word list, skipping nulls and repeats.
            foreach (actuoperadores operador in recordatoriosUsuarios)
            {
                if (operador.itipo == actuoperadores.TipoUsu.Comercial && operador.CodSubUsu != null)
                    if (!RecUsuariosCorreo.Contains((int)operador.CodSubUsu)) RecUsuariosCorreo.Add((int)operador.CodSubUsu);
                if (operador.itipo == actuoperadores.TipoUsu.TecnicoComercial && operador.CodSubUsu != null)
                    if (!RecUsuariosWord.Contains((int)operador.CodSubUsu)) RecUsuariosWord.Add((int)operador.CodSubUsu);
            }

            this.RecUsuariosCorreo = RecUsuariosCorreo;
            this.RecUsuariosWord = RecUsuariosWord;

            AuxCargarDatos();
        }

        /// <summary>
        /// Guarda en BBDD los recordatorios si procede y las entidades globales.
        /// Las tablas relacionales se han de presistir por separado la actuación (pasar la bandera a true)
        /// </summary>
        /// <param name="actu">Actuación sobre la que se guardan los recordatorios</param>
        /// <param name="persistirTablasRelacionadas"></param>
        /// <returns>Listado con todos los recordatorios automáticos que se han modificado</returns>
        public List<Recordatorio> guardarDatos(IActuacion actu, bool persistirTablasRelacionadas)
        {
            // Worker codes for the two chosen-user rows; AuxGuardarDatos fills each one only when
            // its row is ticked, otherwise it reaches GuardarUsuariosRecordatorios empty.
            List<int> codTrabajadores1 = new List<int>();
            List<int> codTrabajadores2 = new List<int>();

            this._idActuacion = actu.id;
            // _idActuacion and _origen must be set before AuxGuardarDatos, which passes them to
            // each ModificarRecordatorios call.
            this._origen = actu is segcli ? OrigenRecordatorio.Cliente : OrigenRecordatorio.Expediente;

            // With the flag false this returns at once, the Recordatorios lists stay untouched and
            // the method returns null.
            AuxGuardarDatos(codTrabajadores1, codTrabajadores2, persistirTablasRelacionadas);

            if (persistirTablasRelacionadas)
            {
                // The result holds all six lists, including reminders of unticked rows, which stay
                // in their list marked TipoInsercion.Eliminado instead of being removed.
                List<Recordatorio> recordatoriosModificados = new List<Recordatorio>();
                recordatoriosModificados.AddRange(Recordatorios.RecordatorioClientes);
                recordatoriosModificados.AddRange(Recordatorios.RecordatorioClienteSms);
                recordatoriosModificados.AddRange(Recordatorios.RecordatorioClientesWord);
                recordatoriosModificados.AddRange(Recordatorios.RecordatorioPlantillaCorreoUsuario);
                recordatoriosModificados.AddRange(Recordatorios.RecordatorioCorreoUsuario);
                recordatoriosModificados.AddRange(Recordatorios.RecordatorioCorreoUsuarioWord);

                actu.UsuariosRecordatorios = new List<segtrab>();
                // The email-user result becomes the actuación's user list and the Word-user result
                // is appended to it, each built from the worker codes collected in
                // AuxGuardarDatos.
                actu.UsuariosRecordatorios = Recordatorios.GuardarUsuariosRecordatorios(instancia, numEmpresa, _idActuacion, _origen, TipoRecordatorios.Correo, DestinatarioRecordatorio.UsuariosParticulares, actu, codTrabajadores1);
                actu.UsuariosRecordatorios.AddRange(Recordatorios.GuardarUsuariosRecordatorios(instancia, numEmpresa, _idActuacion, _origen, TipoRecordatorios.WordAllActuaciones, DestinatarioRecordatorio.UsuariosParticulares, actu, codTrabajadores2));

                return recordatoriosModificados;
            }

            return null;
        }

        /// <summary>
        /// Guarda en BBDD los recordatorios si procede y las entidades globales.
        /// Las tablas relacionales se han de presistir por separado la actuación (pasar la bandera a true)
        /// </summary>
        /// <param name="predefinida">Actuación predefinida sobre la que se guardan los recordatorios</param>
        public List<Recordatorio> GuardarDatos(actuaci predefinida)
        {
            List<int> codTrabajadores1 = new List<int>();
            List<int> codTrabajadores2 = new List<int>();

            this._idActuacion = predefinida.codigo;
            this._origen = OrigenRecordatorio.ActuacionPredefinida;

            // Always passes true, so a predefined actuación's rows are always rebuilt; no user
            // lists are saved through GuardarUsuariosRecordatorios in this overload.
            AuxGuardarDatos(codTrabajadores1, codTrabajadores2, true);

            // Same six lists, in the same order, as guardarDatos returns.
            List<Recordatorio> recordatoriosModificados = new List<Recordatorio>();
            recordatoriosModificados.AddRange(Recordatorios.RecordatorioClientes);
            recordatoriosModificados.AddRange(Recordatorios.RecordatorioClienteSms);
            recordatoriosModificados.AddRange(Recordatorios.RecordatorioClientesWord);
            recordatoriosModificados.AddRange(Recordatorios.RecordatorioPlantillaCorreoUsuario);
            recordatoriosModificados.AddRange(Recordatorios.RecordatorioCorreoUsuario);
            recordatoriosModificados.AddRange(Recordatorios.RecordatorioCorreoUsuarioWord);

            return recordatoriosModificados;
            
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Cambia la visibilidad de los paneles adiccionales de usuarios
        /// </summary>
        public void CambiarVisibilidadPanelesAdiccionales()
        {
            // Only these four panels toggle; the client email panel and the actuación-user email
            // panel stay visible. Load hides the four, so the first toggle shows them.
            pnlRecordatorioClientesSMS.Visible = !pnlRecordatorioClientesSMS.Visible;
            pnlRecordatorioUsuarios.Visible = !pnlRecordatorioUsuarios.Visible;
            pnlRecordatorioUsusariosWord.Visible = !pnlRecordatorioUsusariosWord.Visible;
            pnlRecordatorioClientesWord.Visible = !pnlRecordatorioClientesWord.Visible;

            // Direction is read from the label text, not from panel state: while it reads "Más
            // opciones" the panels have just been shown, so the arrow turns up and the label
            // becomes "Menos opciones"; the next call reverses both.
            bool mostrarOcultar = lblMasOpciones.Text == "Más opciones";
            btnMasOpciones.Image = mostrarOcultar ? Properties.Resources.flecha_arriba_2 : Properties.Resources.flecha_abajo_2;
            lblMasOpciones.Text = mostrarOcultar ? "Menos opciones" : "Más opciones";
        }

        private void AuxCargarDatos()
        {
            // The client email row is filled only when its first reminder has a template id;
            // otherwise the checkbox, periods and textbox keep their current state. Only the first
            // reminder's template is read, while the period combo is synced with the whole list.
            if (Recordatorios.RecordatorioClientes.Count > 0 && Recordatorios.RecordatorioClientes.First().Idplantilla != null)
            {
                chkRecordatorioCorreoCliente.Checked = Recordatorios.RecordatorioClientes.Count > 0 && Recordatorios.RecordatorioClientes.First().Idplantilla != null;

                Recordatorios.SincronizarChecksAvisos(cbxAvisoCorreoCliente, Recordatorios.RecordatorioClientes);

                _idPlantillaCorreo = Recordatorios.RecordatorioClientes.First().Idplantilla;
                if (_idPlantillaCorreo != null)
                {
                    // When the lookup returns null the textbox keeps its previous text, normally
                    // the hint.
                    mailplantillas plantilla = ServicioCorreo.obtenerPlantilla(instancia, (int)_idPlantillaCorreo, false, false);
                    if (plantilla != null) txtRecordatorioCorreoCliente.Text = plantilla.nombre;
                }
                else
                    txtRecordatorioCorreoCliente.Text = "";
            }

            // Same rule as the email row, but the name comes from the agenda templates of this
            // company.
            if (Recordatorios.RecordatorioClienteSms.Count > 0 && Recordatorios.RecordatorioClienteSms.First().Idplantilla != null)
            {
                chkRecordatorioSMSCliente.Checked = Recordatorios.RecordatorioClienteSms.Count > 0 && Recordatorios.RecordatorioClienteSms.First().Idplantilla != null;

                Recordatorios.SincronizarChecksAvisos(cbxAvisoSMSCliente, Recordatorios.RecordatorioClienteSms);

                _idPlantillaSms = Recordatorios.RecordatorioClienteSms.First().Idplantilla;
                if (_idPlantillaSms != null)
                {
                    plantillasmailagenda plantilla = ServicioRecordatorios.buscarPlantillasAgenda(instancia, numEmpresa, (int)_idPlantillaSms);
                    if (plantilla != null) txtRecordatorioSMSCliente.Text = plantilla.nombre;
                }
                else
                    txtRecordatorioSMSCliente.Text = "";
            }

            // Filled whenever reminders exist, but the checkbox is ticked only when the first one
            // carries a non-empty template file name.
            if (Recordatorios.RecordatorioClientesWord.Count > 0)
            {
                chkRecordatorioWordCliente.Checked = Recordatorios.RecordatorioClientesWord.Count > 0 && !string.IsNullOrEmpty(Recordatorios.RecordatorioClientesWord.First().Plantilla);

                Recordatorios.SincronizarChecksAvisos(cbxAvisoWordCliente, Recordatorios.RecordatorioClientesWord);

                // A null or empty name becomes the hint through the TextChanged handler.
                txtRecordatorioWordCliente.Text = Recordatorios.RecordatorioClientesWord.First().Plantilla;
                // WordAllActuaciones selects index 0 and any other type index 1, the inverse of
                // the mapping in AuxGuardarDatos.
                cbxIncluirWordCliente.SelectedIndex = Recordatorios.RecordatorioClientesWord.First().TipoRecordatorio == TipoRecordatorios.WordAllActuaciones ? 0 : 1;
            }

            // Any reminder ticks this row, even one without a template id, in which case the
            // textbox keeps its text.
            if (Recordatorios.RecordatorioPlantillaCorreoUsuario.Count > 0)
            {
                chkRecordatorioCorreoUsuario.Checked = Recordatorios.RecordatorioPlantillaCorreoUsuario.Count > 0;

                Recordatorios.SincronizarChecksAvisos(cbxAvisoCorreoUsuario, Recordatorios.RecordatorioPlantillaCorreoUsuario);

                _idPlantillaCorreoUsuario = Recordatorios.RecordatorioPlantillaCorreoUsuario.First().Idplantilla;
                if (_idPlantillaCorreoUsuario != null)
                {
                    mailplantillas plantilla = ServicioCorreo.obtenerPlantilla(instancia, (int)_idPlantillaCorreoUsuario, false, false);
                    if (plantilla != null) txtRecordatorioCorreoUsuario.Text = plantilla.nombre;
                }
                else
                    txtRecordatorioCorreoUsuario.Text = "";
            }

            // This row stores no template; only the checkbox and periods are restored, and the
            // names are filled below.
            if (Recordatorios.RecordatorioCorreoUsuario.Count > 0)
            {
                chkRecordatorioUsuario1.Checked = Recordatorios.RecordatorioCorreoUsuario.Count > 0;

                Recordatorios.SincronizarChecksAvisos(cbxAvisoCorreoUsuario1, Recordatorios.RecordatorioCorreoUsuario);
            }

            // As with the client Word row, ticked only when the first reminder has a template
            // file.
            if (Recordatorios.RecordatorioCorreoUsuarioWord.Count > 0)
            {
                chkRecordatorioUsuario2.Checked = Recordatorios.RecordatorioCorreoUsuarioWord.Count > 0 && !string.IsNullOrEmpty(Recordatorios.RecordatorioCorreoUsuarioWord.First().Plantilla);

                Recordatorios.SincronizarChecksAvisos(cbxAvisoCorreoUsuario2, Recordatorios.RecordatorioCorreoUsuarioWord);

                // si la plantilla está vacía vacío se puede devolver tanto un NULL o una cadena vacía, es necesario controlar ambos resultados
                txtPlantillaWord.Text = Recordatorios.RecordatorioCorreoUsuarioWord.First().Plantilla;
            }

            // Names are joined with ";" and no trailing separator, one lookup per id: ids [4, 9]
            // resolving to "a" and "b" give "a;b". An empty list leaves "", which the TextChanged
            // handler replaces with the user hint.
            string nom = "";

            foreach (int id in RecUsuariosCorreo)
            {
                string nomusu = ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, id);
                nom += (nom != "" ? ";" : "") + nomusu;
            }

            txtRecordatorioCorreoUsuario1.Text = nom;

            nom = "";

            foreach (int id in RecUsuariosWord)
            {
                string nomusu = ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, id);
                nom += (nom != "" ? ";" : "") + nomusu;
            }

            txtRecordatorioCorreoUsuario2.Text = nom;
        }

        /// <summary>
        /// Callers pass both lists empty and read them afterwards; this method appends worker codes
        /// to them.
        /// </summary>
        private void AuxGuardarDatos(List<int> codTrabajadores1, List<int> codTrabajadores2, bool persistirTablasRelacionadas)
        {
            // Without the flag nothing is rebuilt or marked, so the Recordatorios lists keep
            // whatever they held.
            if (!persistirTablasRelacionadas) return;

            // Every row follows one pattern: when ticked, ModificarRecordatorios rebuilds its list
            // from the period combo, recipient, reminder type and template; when unticked, every
            // existing reminder in that list is marked Eliminado.
            if (chkRecordatorioCorreoCliente.Checked)
            {
                Recordatorios.RecordatorioClientes = Recordatorios.ModificarRecordatorios(_idActuacion, _origen, Recordatorios.RecordatorioClientes, cbxAvisoCorreoCliente, DestinatarioRecordatorio.Cliente, TipoRecordatorios.Correo, _idPlantillaCorreo);
            }
            else
            {
                Recordatorios.RecordatorioClientes.ForEach(recordatorio => recordatorio.TipoInsercion = TipoInserccion.Eliminado);
            }

            if (chkRecordatorioSMSCliente.Checked)
            {
                Recordatorios.RecordatorioClienteSms = Recordatorios.ModificarRecordatorios(_idActuacion, _origen, Recordatorios.RecordatorioClienteSms, cbxAvisoSMSCliente, DestinatarioRecordatorio.Cliente, TipoRecordatorios.Sms, _idPlantillaSms);
            }
            else Recordatorios.RecordatorioClienteSms.ForEach(recordatorio => recordatorio.TipoInsercion = TipoInserccion.Eliminado);

            if (chkRecordatorioWordCliente.Checked)
            {
                // The template goes as the file name in the textbox rather than as an id, and the
                // type comes from the cbxIncluirWordCliente index.
                Recordatorios.RecordatorioClientesWord = Recordatorios.ModificarRecordatorios(_idActuacion, _origen, Recordatorios.RecordatorioClientesWord, cbxAvisoWordCliente, DestinatarioRecordatorio.Cliente,
                    cbxIncluirWordCliente.SelectedIndex == 0 ? TipoRecordatorios.WordAllActuaciones : TipoRecordatorios.Word, null, txtRecordatorioWordCliente.Text);
            }
            else
                Recordatorios.RecordatorioClientesWord.ForEach(recordatorio => recordatorio.TipoInsercion = TipoInserccion.Eliminado);

            if (chkRecordatorioCorreoUsuario.Checked)
            {
                Recordatorios.RecordatorioPlantillaCorreoUsuario = Recordatorios.ModificarRecordatorios(_idActuacion, _origen, Recordatorios.RecordatorioPlantillaCorreoUsuario, cbxAvisoCorreoUsuario, DestinatarioRecordatorio.UsuarioActuacion, TipoRecordatorios.Correo, _idPlantillaCorreoUsuario);
            }
            else
                Recordatorios.RecordatorioPlantillaCorreoUsuario.ForEach(recordatorio => recordatorio.TipoInsercion = TipoInserccion.Eliminado);

            if (chkRecordatorioUsuario1.Checked)
            {
                // This row passes _idPlantillaCorreo, the client email template id, as its
                // template.
                Recordatorios.RecordatorioCorreoUsuario = Recordatorios.ModificarRecordatorios(_idActuacion, _origen, Recordatorios.RecordatorioCorreoUsuario, cbxAvisoCorreoUsuario1, DestinatarioRecordatorio.UsuariosParticulares, TipoRecordatorios.Correo, _idPlantillaCorreo);

                // Each selected sub-user id becomes one worker code, in list order, with no
                // removal of repeated codes the lookup may return.
                foreach (int id in RecUsuariosCorreo)
                {
                    int idcodTrab = ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, id);
                    codTrabajadores1.Add(idcodTrab);
                }
            }
            else
                Recordatorios.RecordatorioCorreoUsuario.ForEach(recordatorio => recordatorio.TipoInsercion = TipoInserccion.Eliminado);

            if (chkRecordatorioUsuario2.Checked)
            {
                // The Word type is always WordAllActuaciones here, unlike the client Word row,
                // which depends on cbxIncluirWordCliente.
                Recordatorios.RecordatorioCorreoUsuarioWord = Recordatorios.ModificarRecordatorios(_idActuacion, _origen, Recordatorios.RecordatorioCorreoUsuarioWord, cbxAvisoCorreoUsuario2, DestinatarioRecordatorio.UsuariosParticulares, TipoRecordatorios.WordAllActuaciones, null, txtPlantillaWord.Text);

                foreach (int id in RecUsuariosWord)
                {
                    int idcodTrab = ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, id);
                    codTrabajadores2.Add(idcodTrab);
                }
            }
            else
                Recordatorios.RecordatorioCorreoUsuarioWord.ForEach(recordatorio => recordatorio.TipoInsercion = TipoInserccion.Eliminado);
        }

        #endregion

        #region Eventos Públicos Estáticos

        /// <summary>
        /// Asigna un texto a un textbox, en gris si es un texto de sugerencia o en negro en caso contrario
        /// </summary>
        public static void AplicarTextoATextBox(TextBox control, string texto, bool sugerencia)
        {
            // For textboxes wired to the hint handlers, assigning Text raises TextChanged, which
            // recomputes the colour by comparing with the hint, so the final colour follows the
            // text even if sugerencia disagrees.
            control.ForeColor = sugerencia ? Color.Gray : Color.Black;
            control.Text = texto;
        }

        #endregion

        #region Eventos Privados

        private void RecordatoriosAutomaticos_Load(object sender, EventArgs e)
        {
            // operador must be assigned by the host before the control is shown; only the designer
            // is exempt.
            if (operador == null && !Comun.Auxiliar.Disenho.IsInDesignMode())
                throw new Exception("Faltan datos por inicializar en el control de Recordatorios Automáticos");

            // Starts collapsed, matching the "Más opciones" label that
            // CambiarVisibilidadPanelesAdiccionales reads.
            pnlRecordatorioClientesSMS.Visible = pnlRecordatorioUsuarios.Visible = pnlRecordatorioUsusariosWord.Visible = pnlRecordatorioClientesWord.Visible = false;
        }

        private void btnPlantillaRecordatorioCorreo_Click(object sender, EventArgs e)
        {
            // Opens the email template list in selection mode; the name and id are taken only when
            // the dialog ends with OK.
            frmPlantillasCorreo frm = new frmPlantillasCorreo(instancia, numEmpresa, operador, true, Configurador, false);
            frm.Seleccionar = true;
            frm.WindowState = FormWindowState.Normal;
            frm.StartPosition = FormStartPosition.CenterScreen;

            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                txtRecordatorioCorreoCliente.Text = frm.Nombre;
                _idPlantillaCorreo = frm.Plantilla.Id;
                // Ticking does not clear the new text, because the CheckedChanged handler acts
                // only on unticking.
                chkRecordatorioCorreoCliente.Checked = true;
            }
        }

        private void btnPlantillaRecordatorioSMS_Click(object sender, EventArgs e)
        {
            // Lists agenda templates of the Recordatorio kind.
            frmPlantillasAgenda frmAgenda = new frmPlantillasAgenda(instancia, numEmpresa, PlantillasAgenda.TipoRecordatorio.Recordatorio);
            if (frmAgenda.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                txtRecordatorioSMSCliente.Text = frmAgenda.PlantillaSeleccionada.nombre;
                _idPlantillaSms = frmAgenda.PlantillaSeleccionada.id;
                chkRecordatorioSMSCliente.Checked = true;
            }
        }

        private void btnSeleccionarUsuario1_Click(object sender, EventArgs e)
        {
            // Hands this row's id list, textbox and checkbox to the shared multi-select helper,
            // then raises the host form; ParentForm is null if the control is not hosted in a
            // form, and the call then throws.
            Comun.Seleccion.frmSeleccionMultiple.seleccionarUsuarios(instancia, numEmpresa, RecUsuariosCorreo, txtRecordatorioCorreoUsuario1, chkRecordatorioUsuario1);
            this.ParentForm.BringToFront();
        }

        private void btnSeleccionarUsuario2_Click(object sender, EventArgs e)
        {
            Comun.Seleccion.frmSeleccionMultiple.seleccionarUsuarios(instancia, numEmpresa, RecUsuariosWord, txtRecordatorioCorreoUsuario2, chkRecordatorioUsuario2);
            this.ParentForm.BringToFront();
        }

        private void btnSeleccionarPlantillaWord_Click(object sender, EventArgs e)
        {
            // The template types depend on tipoPlantilla and Configurador.bveralumno, so
            // Configurador must be set.
            frmSelecPlantilla frm = new frmSelecPlantilla(instancia, numEmpresa, TipoPlantilla.PlantillasPorTipo(tipoPlantilla, Configurador.bveralumno), false);
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                int id = frm.SelectedId();
                // -1 means no template was picked, and the textbox is left unchanged.
                if (id == -1) return;

                // Unlike the client Word picker, this one does not tick its row.
                txtPlantillaWord.Text = frm.SelectedFile();
            }
        }

        private void btnPlantillaRecordatorioWord_Click(object sender, EventArgs e)
        {
            frmSelecPlantilla frm = new frmSelecPlantilla(instancia, numEmpresa, TipoPlantilla.PlantillasPorTipo(tipoPlantilla, Configurador.bveralumno), false);
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                int id = frm.SelectedId();
                if (id == -1) return;

                txtRecordatorioWordCliente.Text = frm.SelectedFile();
                if (txtRecordatorioWordCliente.Text != "") chkRecordatorioWordCliente.Checked = true;
            }

        }

        private void chkRecordatorioCorreoCliente_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking clears the textbox, which the TextChanged handler turns back into the
            // hint, and clears the chosen periods; _idPlantillaCorreo keeps its value.
            if (!chkRecordatorioCorreoCliente.Checked)
            {
                txtRecordatorioCorreoCliente.Text = "";
                cbxAvisoCorreoCliente.ResetText();
            }
        }

        private void chkRecordatorioSMSCliente_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRecordatorioSMSCliente.Checked)
            {
                txtRecordatorioSMSCliente.Text = "";
                cbxAvisoSMSCliente.ResetText();
                // Of the rows with a template id, only SMS resets it on unticking.
                _idPlantillaSms = 0;
            }
        }

        private void chkRecordatorioWordCliente_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRecordatorioWordCliente.Checked)
            {
                txtRecordatorioWordCliente.Text = "";
                cbxAvisoWordCliente.ResetText();
                // Also returns the include option to its first entry, all actuaciones.
                cbxIncluirWordCliente.SelectedIndex = 0;
            }
        }

        private void chkRecordatorioUsuario1_CheckedChanged(object sender, EventArgs e)
        {
            // Only the display and periods are cleared; RecUsuariosCorreo keeps its ids.
            if (!chkRecordatorioUsuario1.Checked)
            {
                txtRecordatorioCorreoUsuario1.Text = "";
                cbxAvisoCorreoUsuario1.ResetText();
            }
        }

        private void chkRecordatorioUsuario2_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRecordatorioUsuario2.Checked)
            {
                txtRecordatorioCorreoUsuario2.Text = "";
                cbxAvisoCorreoUsuario2.ResetText();
            }
        }

        private void txtRecordatorioCorreoCliente_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (textBox != null)
            {
                // Setting Text here raises TextChanged again; on that pass the text equals the
                // hint, so the recursion stops after one level.
                if (string.IsNullOrEmpty(textBox.Text))
                    textBox.Text = TEXTO_SUGERENCIA;

                // Grey only for the exact hint; any other text, even whitespace, is black.
                textBox.ForeColor = textBox.Text == TEXTO_SUGERENCIA ? Color.Gray : Color.Black;
                
            }
        }

        private void txtRecordatorioCorreoUsuario1_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (textBox != null)
            {
                // Same one-level recursion as the template handler, with the user hint.
                if (string.IsNullOrEmpty(textBox.Text))
                    textBox.Text = TEXTO_SUGERENCIA_USUARIO;

                textBox.ForeColor = textBox.Text == TEXTO_SUGERENCIA_USUARIO ? Color.Gray : Color.Black;                
            }
        }

        private void lblMasOpciones_Click(object sender, EventArgs e)
        {
            // Both the label and the arrow button are wired to this handler.
            CambiarVisibilidadPanelesAdiccionales();
        }

        private void btnRecordatorioCorreoUsuario_Click(object sender, EventArgs e)
        {
            // Same dialog as the client email picker, but the result goes to the actuación-user
            // row.
            frmPlantillasCorreo frm = new frmPlantillasCorreo(instancia, numEmpresa, operador, true, Configurador, false)
            {
                Seleccionar = true,
                WindowState = FormWindowState.Normal,
                StartPosition = FormStartPosition.CenterScreen,
            };

            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                txtRecordatorioCorreoUsuario.Text = frm.Nombre;
                _idPlantillaCorreoUsuario = frm.Plantilla.Id;
                chkRecordatorioCorreoUsuario.Checked = true;
            }
        }

        private void chkRecordatorioCorreoUsuario_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRecordatorioCorreoUsuario.Checked)
            {
                txtRecordatorioCorreoUsuario.Text = "";
                cbxAvisoCorreoUsuario.ResetText();
            }
        }

        #endregion
    }
}
