/*
 * Lets the user create a new medical prescription or edit an existing one for a patient. On Load,
 * idReceta decides which: edit mode loads the record through the prescriptions service, while
 * create mode reserves the next available prescription code for the current user and fills in
 * today's date and the configured counter. Saving runs GuardarDatos, which validates with
 * ComprobarDatos and then creates or updates the record. In create mode, attaching a document
 * first saves a provisional record (recetaTemp, idReceta) so the attachment has an id. Cancel
 * deletes that provisional record and its attachments. _icodcli, _idRecetaXML, idReceta and
 * recetaTemp are shared state across these steps.
 */
using Modelo.Entidades;
using Modelo.Configuracion;
using Comun.Auxiliar;
using System;
using System.Drawing;
using Modelo.Logs;
using Modelo.Entidades.Generic;
using static Modelo.Configuracion.Visualizacion;
using Comun.AppContext;
using DevExpress.XtraRichEdit;
using Modelo.Servicios.ServicioComun;
using System.Windows.Forms;
using System.Collections.Generic;
using Comun.Informes;
using Modelo.Factorias;
using Modelo.Conversores;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using Controles.IxraLix;
using Modelo.Servicios.ServicioClientes;

namespace Comun.RecetasMedicas
{
    /// <summary>
    /// Formulario para dar de alta o editar una receta médica.
    /// </summary>
    public partial class frmEditarReceta : LorreVik
    {
        #region const

        #endregion

        #region vars
       

        /// <summary>
        /// Holds the record saved early by onAltaAdjunto during a creation; when it is set,
        /// GuardarDatos fills and updates it instead of creating a second record.
        /// </summary>
        private Modelo.Entidades.Generic.recetasMedicas recetaTemp;
        #endregion

        #region propiedades

        /// <summary>
        /// Maps a Codusu of -1 to 0, so user lookups always get a non-negative code.
        /// </summary>
        private int Subusu
        {
            get { return AppContext.AppContext.Codusu != -1 ? AppContext.AppContext.Codusu : 0; }
        }
        /// <summary>
        /// Returns null while _icodcli is negative; otherwise loads the client on first read and
        /// returns that cached instance on later reads.
        /// </summary>
        private clientes Paciente
        {
            get
            {
                if (_icodcli < 0) return null;
                if (_Paciente == null)
                    _Paciente = svcClientes.buscarCliente(_instancia, _numEmpresa, _icodcli, true);
                return _Paciente;
            }
        }
        #endregion

        #region vars
        /// <summary>
        /// These values are read from AppContext once, when the form is constructed.
        /// </summary>
        Modelo.Contexto.ContextoUsu contexto = AppContext.AppContext.ContextoUsu;
        protected string _instancia = AppContext.AppContext.instancia;
        protected int _numEmpresa = AppContext.AppContext.numEmpresa;
        protected Modelo.Entidades.config _configuracion = AppContext.AppContext.configuracion;
        protected Modelo.Entidades.Operador _ope = AppContext.AppContext.operador;

        /// <summary>
        /// -1 means no patient chosen; ComprobarDatos refuses to save while this is negative.
        /// </summary>
        private int _icodcli = -1;

        /// <summary>
        /// Stays false until frmEditarReceta_Load derives it from idReceta.
        /// </summary>
        private bool _esAlta = false;
        /// <summary>
        /// Selects whether patients are handled as tipoCliente.Paciente or tipoCliente.Cliente in
        /// labels and the selection dialog.
        /// </summary>
        private bool _esClinica = ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMclinicas;

        /// <summary>
        /// -1 means no prescription XML code is loaded, and ComprobarDatos then blocks saving.
        /// </summary>
        private int _idRecetaXML = -1;

        /// <summary>
        /// Callers set this before the form loads to edit an existing record; leaving it at -1
        /// opens the form in create mode.
        /// </summary>
        public int idReceta = -1;

        clientes _Paciente;

        /* Servicios */
        Modelo.Servicios.ServicioRecetasMedicas.ServicioRecetasMedicas svc = Modelo.Factorias.Servicios.ServicioRecetasMedicas;
        Modelo.Servicios.ServicioClientes.ServicioClientes svcClientes = Modelo.Factorias.Servicios.ServicioClientes;

        #endregion


        #region constructores
        /// <summary>
        /// A codCliente other than -1 preselects the patient; in edit mode it also overrides the
        /// patient stored on the record.
        /// </summary>
        public frmEditarReceta(int codCliente = -1)
        {
            _icodcli = codCliente;
            InitializeComponent();
        }
        #endregion

        #region private

        /// <summary>
        /// Configura la etiqueta del paciente, el título y los campos habilitados según sea un alta o una edición.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            ServicioClientes.tipoCliente tipo = _esClinica ? ServicioClientes.tipoCliente.Paciente : ServicioClientes.tipoCliente.Cliente;
            cPaciente.Etiqueta = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipo);
            cPaciente.Enabled = _esAlta;
            if (_esAlta)
                this.Text = string.Format("Nuevo {0}", AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipo));
            else
                this.Text = string.Format("{0} - Editar Receta", Paciente?.snombrecli);

            // These values come from the XML code record or from the user's file, so they are
            // never editable by hand.
            cNumReceta.Enabled = cNumLote.Enabled = cCodReceta.Enabled = cColegiado.Enabled = cEspecialidad.Enabled = cDNI.Enabled = false;
        }

        private void CargarDatos()
        {
            recetasMedicas receta = null;
            if (!_esAlta)
            {
                // A missing record throws, and the exception escapes Load.
                receta = svc.buscarRecetaMedica(_instancia, _numEmpresa, idReceta);
                if (receta == null) throw new Exception("No se ha podido cargar la receta");

                // The record's patient is used only when the constructor did not supply one.
                if (_icodcli == -1) _icodcli = receta.icodcli;
            }

            InicializarCampos(receta);
        }

        private void InicializarCampos(recetasMedicas receta = null)
        {
            /* Inicializamos el carrusel de usuarios */
            cUsuario.CargarUsuarios(_instancia, _numEmpresa);
            // In edit mode the spin and button are hidden, so the prescribing user cannot be
            // changed.
            cUsuario.OcultarSpinYBoton = !_esAlta;

            // The patient picker is wired only when cPaciente was enabled by
            // OpcionesVisualizacion, which happens only in create mode.
            if (cPaciente.Enabled)
                cPaciente.CampoBoton.Click += cPaciente_Click;

            if (!_esAlta)
            {
                if (receta == null)
                    return;

                pnlRecetasAdjuntos1.Inicializar(receta.id);

                // A null number is shown as 0.
                cNumero.CampoNumero.IntValue = receta.numero ?? 0;
                cFecha.CampoFecha.NullableDateTime = receta.fechaprescripcion;
                cDenominacion.CampoTexto.Text = receta.denominacion;

                cVia.Text = receta.via;
                cFormato.Text = receta.formato;

                cDuracion.Text = receta.duracion;
                cUnidades.Text = receta.unidades;
                cDosificacion.Text = receta.dosificacion;

                cUsuario.Codigo = receta.icodusu ?? Subusu;

                // This also sets _idRecetaXML, which ComprobarDatos needs before an edit can be
                // saved.
                CargarCamposRecetasXML(receta.XML);

                cDenominacion.Text = receta.denominacion;
                
                cDiagnostico.Text = receta.diagnostico;
                cInstrucciones.Text = receta.instrucciones;
                
                // The notes panel is filled only in edit mode; a new prescription starts with
                // empty notes.
                panelNotas.CargarDatos(receta.notas, false, false);
            }
            else
            {
                int codUsuSel = Subusu;
                // Reserves the next free code for the current user. If none is available, the form
                // stays open with the code fields empty, and saving is later refused.
                Modelo.Entidades.Generic.recetasXML recetaXml = svc.obtenerCodRecetaDisponible(_instancia, _numEmpresa, codUsuSel);
                pnlRecetasAdjuntos1.Inicializar(-1);
                // The early-save hook exists only in create mode, where the record has no id yet.
                pnlRecetasAdjuntos1.OnAltaAdjunto += onAltaAdjunto;

                if (recetaXml != null)
                {
                    // Takes the user recorded on the XML code, falling back to the current user
                    // when that field is null.
                    cUsuario.Codigo = recetaXml.iusuario ?? codUsuSel;
                    CargarCamposRecetasXML(recetaXml);
                }
                else
                {
                    MessageBoxHelper.ShowInfo("El usuario seleccionado no tiene recetas disponibles. Selecciona otro usuario");
                    cUsuario.Codigo = codUsuSel;
                }

                cNumero.Valor = _configuracion.contReceta;
                // The handler is attached after the assignments above, so those assignments are
                // not handled by cUsuario_Changed.
                cUsuario.UsuarioChanged += cUsuario_Changed;
                cFecha.Valor = DateTime.Today;
            }

            // Sets _icodcli from the patient; when there is no patient it resets _icodcli to -1
            // and blanks the name and DNI fields.
            CargarCliente(Paciente);

            //Nos traemos los datos de la ficha del operador.
            CargarCamposUsuario();
        }

        private void CargarCamposUsuario()
        {
            if (cUsuario.Codigo < 0)
                return;

            // Finds the worker-type client whose CodSubUSu equals the selected user code; when no
            // match is found, the registration number and specialty fields keep their previous
            // text.
            var usr = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, new Dictionary<string, object>()
                {
                    {"CodSubUSu", cUsuario.Codigo }
                }, new List<ServicioClientes.tipoCliente>() { ServicioClientes.tipoCliente.Trabajador });

            if (usr != null)
            {
                cColegiado.Text = usr.numcolegiado;
                cEspecialidad.Text = usr.especialidad;
            }
        }


        private void CargarCamposRecetasXML(recetasXML xml)
        {
            if (xml == null)
            {
                // Only the three displayed values are cleared; _idRecetaXML and the barcode image
                // keep their earlier values.
                cNumLote.Valor = cNumReceta.Valor = cCodReceta.Valor = null;
                return;
            }

            cNumLote.Valor = xml.numerolote;
            cNumReceta.Valor = xml.numero;
            cCodReceta.Valor = xml.cve;
            _idRecetaXML = xml.id;

            if (!string.IsNullOrWhiteSpace(xml.cve))
            {
                // Draws a 256x128 bitmap from the code, and shows the picture box only if a bitmap
                // was produced.
                this.codBarras.Image = CodBarras.ObtenerBitmap(xml.cve, 256, 128) as Image;
                this.codBarras.Visible = this.codBarras.Image != null;
            }
        }

        private void CargarCliente(clientes cliente)
        {
            _icodcli = cliente?.icodcli ?? -1;
            cPaciente.Text = cliente?.snombrecli;
            cDNI.Text = cliente?.snifcli;
        }

        private bool ComprobarDatos()
        {

            // Checks run in this order: code fields, XML id, user, patient. The first failure
            // shows its message and returns false.
            if (string.IsNullOrWhiteSpace(cNumReceta.Text) || string.IsNullOrWhiteSpace(cCodReceta.Text))
            {
                SinRecetasDisponibles();
                return false;
            }

            if (_idRecetaXML == -1)
            {
                MessageBoxHelper.ShowInfo("Error al comprobar receta XML");
                return false;
            }
            
            if (cUsuario.Codigo < 0)
            {
                MessageBoxHelper.ShowInfo("El usuario seleccionado no es válido");
                return false;
            }

            if (_icodcli < 0)
            {
                // The message says "paciente" only for the veterinary version and "cliente" in
                // every other version.
                MessageBoxHelper.ShowInfo(string.Format("El {0} no es válido", ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMVeterinarias ? "paciente" : "cliente"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when validation fails; exceptions from the services propagate to the
        /// caller.
        /// </summary>
        private recetasMedicas GuardarDatos()
        {
            if (!ComprobarDatos())
                return null;

            recetasMedicas receta;

            if (_esAlta)
            {
                if (recetaTemp == null)
                {
                    receta = new recetasMedicas();
                    receta.icodcli = _icodcli;
                }
                else
                {
                    receta = recetaTemp;
                    receta.icodcli = _icodcli;
                }
            }
            else
            {
                // In edit mode the record is read again, so fields that are not set below keep
                // their stored values.
                receta = svc.buscarRecetaMedica(_instancia, _numEmpresa, idReceta);
            }

            receta.IdRecetaXML = _idRecetaXML;
            // A null cNumero value is saved as 0.
            receta.numero = (int?)(cNumero.Valor ?? 0);
            receta.fechaprescripcion = cFecha.CampoFecha.NullableDateTime;
            receta.denominacion = cDenominacion.Text;
            receta.via = cVia.Text;
            receta.formato = cFormato.Text;
            receta.icodusu = cUsuario.Codigo;
            receta.duracion = cDuracion.Text;
            receta.unidades = cUnidades.Text;
            receta.instrucciones = cInstrucciones.Text;
            receta.diagnostico = cDiagnostico.Text;
            receta.dosificacion = cDosificacion.Text;
            receta.notas = panelNotas.getTextoNotas();

            // A create happens only on the first save of a new prescription. Once onAltaAdjunto
            // has stored recetaTemp, later saves update that record and do not advance the counter
            // again.
            if (_esAlta && recetaTemp == null)
            {
                receta.CodReceta = cCodReceta.Text;
                receta.NumReceta = cNumReceta.Text;
                receta.NumLote = cNumLote.Text;

                receta.Dispensada = 1;
                receta.Usuario = cUsuario.Codigo;

                svc.crearRecetasmedicas(_instancia, _numEmpresa, receta, true);
                _configuracion.contReceta = _configuracion.contReceta + 1;
                // For example, if contReceta was 41, then 42 is stored in memory and persisted. If
                // contReceta is null, the sum stays null and svc.MaxNumReceta supplies the value
                // to persist.
                Modelo.Factorias.Servicios.ServicioComun.actualizarCampoIntegerConfEmpresa(_instancia, _numEmpresa, "contReceta", _configuracion.contReceta ?? svc.MaxNumReceta(_instancia, _numEmpresa));
            }
            else
                svc.actualizarRecetasmedicas(_instancia, _numEmpresa, receta, false);

            return receta;
        }

        #endregion


        #region eventos
        private void SinRecetasDisponibles()
        {
            MessageBoxHelper.ShowInfo("El usuario seleccionado no tiene recetas disponibles. Seleccione otro usuario");
        }
        private void frmEditarReceta_Load(object sender, EventArgs e)
        {
            // Create versus edit is decided here, so idReceta must be set before the form is
            // shown.
            _esAlta = idReceta == -1;
            OpcionesVisualizacion();

            CargarDatos();
        }

        private void onAltaAdjunto(object sender, EventArgs e)
        {
            // Only the first attachment of a new prescription triggers a save; after that,
            // idReceta is positive.
            if (_esAlta && idReceta <= 0)
            {
                recetasMedicas receta = GuardarDatos();
                if (receta == null)
                    MessageBoxHelper.ShowError("No se han podido guardar los cambios de la receta");

                // If the save failed, receta is null, idReceta stays -1, and recetaTemp is
                // cleared, so the next attachment retries the save.
                idReceta = receta?.id ?? -1;
                _idRecetaXML = receta?.id_recetaXML ?? _idRecetaXML;
                recetaTemp = receta;
                pnlRecetasAdjuntos1.Receta = recetaTemp;
            }
        }

        private void cPaciente_Click(object sender, EventArgs e)
        {
            // On OK, the chosen client is reloaded through the service and replaces the patient,
            // DNI and _icodcli.
            frmSeleccionarFicha frmSelec = new frmSeleccionarFicha(contexto, _esClinica ? ServicioClientes.tipoCliente.Paciente : ServicioClientes.tipoCliente.Cliente, false, false, false);
            frmSelec.MostrarBotonAltas = true;
            if (frmSelec.ShowDialog() == DialogResult.OK)
                CargarCliente(svcClientes.buscarCliente(_instancia, _numEmpresa, frmSelec.icodcliSeleccionado, true));
        }

        private void cUsuario_Changed(object sender, EventArgs e)
        {
            if (cUsuario.Codigo != -1)
            {
                recetasXML xml = svc.obtenerCodRecetaDisponible(_instancia, _numEmpresa, cUsuario.Codigo);
                if (xml == null)
                {
                    SinRecetasDisponibles();

                    // The handler is detached while resetting to user 0, so the reset does not run
                    // this method again.
                    cUsuario.UsuarioChanged -= cUsuario_Changed;
                    cUsuario.Codigo = 0;
                    cUsuario.UsuarioChanged += cUsuario_Changed;
                }
                else
                    CargarCamposUsuario();

                // A null xml clears the displayed code fields; _idRecetaXML keeps its previous
                // value.
                CargarCamposRecetasXML(xml);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                Close();

            // A record created early by onAltaAdjunto is removed on cancel, attachments first and
            // then the prescription itself.
            if (_esAlta && idReceta > 0)
            {
                Modelo.Factorias.Servicios.ServicioAdjuntos.eliminarAdjuntosDeRecetas(_instancia, _numEmpresa, idReceta);
                svc.eliminarRecetasmedicas(_instancia, _numEmpresa, idReceta, true);
            }

            this.Close();

        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                // A null result means validation failed; the message was already shown and the
                // form stays open.
                if (GuardarDatos() == null)
                    return;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Errors are logged with the full exception text, and the form then closes below
                // without DialogResult.OK.
                LogManager.RecordError("Error al guardar receta. " + ex.ToString());
                MessageBoxHelper.ShowError("Ha habido un error al guardar la receta");
            }

            this.Close();
        }
        #endregion
    }
}
