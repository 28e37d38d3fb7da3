/*
 * Edits one administrator record of a client, or creates one, in a dialog with two shared data
 * panels. For a new entry the constructor inserts an empty record at once, so it has a linea from
 * the start. CargarDatos copies the record's fields into the upper (personal) and lower
 * (appointment) panels, and Guardar copies the panels back and updates the row. _esAlta connects
 * these steps: it stays true until a save succeeds, and while it is true the cancel/close handler
 * deletes the inserted row.
 */
using Comun.Clientes.Pestañas.DatosSociales.Consejeros;
using Comun.Clientes.Pestañas.DatosSociales.Socios;
using Comun.Seleccion;
using Controles.Auxiliar;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas.DatosSociales.Administradores {
    using static Modelo.Factorias.Servicios;
    public partial class frmModificarAdmin : LorreVik {
        /// <summary>
        /// Assigned in the constructor before CrearAdmin and CargarDatos run, because the
        /// _instancia, _numEmpresa and _configuracion getters read it on every access.
        /// </summary>
        private ContextoUsu contexto;
        private string _instancia { get => ((ContextoCom)contexto).instancia; }
        private int _numEmpresa { get => contexto.numEmpresa; }
        private config _configuracion { get => contexto.configuracion; }
        private int _icodcli;
        private int? _linea;
        /// <summary>
        /// Null until CrearAdmin or CargarDatos fills it. Callers read it through Elemento after
        /// the dialog returns, for example to get the linea of a new record.
        /// </summary>
        private socieadm _elemento;
        public socieadm Elemento {
            get { return _elemento; }
            private set {
                if (_elemento != value) _elemento = value;
            }
        }
        private bool _contrario;
        private bool _esAlta;

        /// <summary>
        /// A null linea means a new entry. The contrario flag is passed to every service call, so
        /// load, insert, update and delete all work on the same set of records.
        /// </summary>
        public frmModificarAdmin(ContextoUsu contexto, int icodcli, int? linea, bool contrario = false) {
            // PARAMETROS
            InitializeComponent();
            // Must be set before CrearAdmin runs, because the service calls there use the
            // context-derived instance and company.
            this.contexto = contexto;
            _icodcli = icodcli;
            _linea = linea;
            _contrario = contrario;
            // Fixed at this point from the original argument. CrearAdmin later gives _linea a
            // value, but that does not turn the form into an edit.
            _esAlta = !_linea.HasValue;

            // Only for a new entry. This fills _elemento, so the load branch in CargarDatos is
            // skipped and the designer title "Alta administrador" is kept.
            if (_esAlta) CrearAdmin();
            CargarDatos();
            this.FormClosed += (s, e) => btnCancelar_Click(s, e);
        }

        private void CargarDatos() {
            // Ahora delegamos todos los datos a un nuevo pnl
            // Hay un LOT de datos que tienen la misma nomenclatura en las tablas, y por tanto
            // ambas fichas son servibles por un único PNL

            if (_elemento == null) {
                // Only reached when editing, where _linea always has a value, so .Value cannot
                // fail here.
                this.Text = "Modificar administrador";
                _elemento = ServicioDatosSociales.buscarAdministrador(_instancia, _numEmpresa, _icodcli, _linea.Value, _contrario);
            }

            DatosSocialesComunes datossocperso = new DatosSocialesComunes();
            DatosSocialesComunesInferior datossocperso2 = new DatosSocialesComunesInferior();

            // PARTE PERSONAL
            datossocperso.nombre = _elemento.administrador;
            datossocperso.nif = _elemento.snif;
            datossocperso.direccion = _elemento.direccion;
            datossocperso.numSS = _elemento.numSS;
            datossocperso.fechaNac = _elemento.fechaNac;
            datossocperso.estadoCiv = ((IMiembroSociedad)_elemento).estadoCivil;
            datossocperso.codpostal = ((IUbicable)_elemento).codpostal;
            datossocperso.poblacion = ((IUbicable)_elemento).poblacion;
            datossocperso.provincia = ((IUbicable)_elemento).provincia;
            datossocperso.pais = ((IUbicable)_elemento).pais;
            datossocperso.nacionalidad = ((IMiembroSociedad)_elemento).nacionalidad;

            // PARTE EMPRESARIAL

            datossocperso2.cargo = ((IMiembroSociedad)_elemento).cargo;
            datossocperso2.notario = ((IMiembroSociedad)_elemento).notaria;
            datossocperso2.fechaNombra = ((IMiembroSociedad)_elemento).fechanombramiento;
            datossocperso2.duracion = ((IMiembroSociedad)_elemento).duracion;
            // The expiry date is not read from the record. It is recalculated from the appointment
            // date and the duration each time the form loads.
            DateTime? fechaVenceAdmin = datossocperso2.fechaNombra;

            // Sumamos a la fecha de vencimiento la duración del nombramiento
            if (fechaVenceAdmin.HasValue) {
                int nAnyos;
                // duracion is text. Example: "5" parses, and the expiry becomes the same day five
                // years after the appointment. Empty or non-numeric text fails the parse, and the
                // expiry stays equal to the appointment date.
                Boolean bExito = int.TryParse(datossocperso2.duracion, out nAnyos);
                if (bExito) fechaVenceAdmin = fechaVenceAdmin?.AddYears(nAnyos);
            }

            datossocperso2.fechaCese = ((IMiembroSociedad)_elemento).fechaCese;
            datossocperso2.fechaVence = fechaVenceAdmin;
            datossocperso2.fechaPoder = ((IMiembroSociedad)_elemento).fechaPoder;
            datossocperso2.notas = _elemento.notas;
            // The administrator status is passed through the lower panel's generic combo field.
            datossocperso2.comboAuxiliar = _elemento.estadoAdmin;

            pnlDatosGeneralesSocComun.Inicializar(_instancia, _numEmpresa, datossocperso);
            // The lower panel gets the whole context, while the upper panel only gets the instance
            // and company.
            pnlDatosSocialesComunInferior1.Inicializar(this.contexto, datossocperso2);
        }

        private void CrearAdmin() {
            _elemento = new socieadm();
            ((IMiembroSociedad)_elemento).icodcli = _icodcli;
            ServicioDatosSociales.crearAdministrador(_instancia, _numEmpresa, _elemento, _contrario);
            // The service call sets linea on the entity. The cancel handler needs it to delete the
            // row if the user abandons the entry.
            _linea = _elemento.linea;
        }

        private void Guardar() {

            // Both panels return fresh data objects, which are copied field by field onto the
            // entity that was loaded or created.
            DatosSocialesComunes datossocperso = pnlDatosGeneralesSocComun.GuardarDatos();
            DatosSocialesComunesInferior datossocelement = pnlDatosSocialesComunInferior1.GuardarDatos();

            _elemento.administrador = datossocperso.nombre;
            _elemento.snif = datossocperso.nif;
            _elemento.direccion = datossocperso.direccion;
            _elemento.numSS = datossocperso.numSS;
            _elemento.fechaNac = datossocperso.fechaNac;
            ((IUbicable)_elemento).codpostal = datossocperso.codpostal;
            ((IUbicable)_elemento).provincia = datossocperso.provincia;
            ((IUbicable)_elemento).poblacion = datossocperso.poblacion;
            ((IUbicable)_elemento).pais = datossocperso.pais;
            ((IMiembroSociedad)_elemento).estadoCivil = datossocperso.estadoCiv;
            ((IMiembroSociedad)_elemento).nacionalidad = datossocperso.nacionalidad;

            ((IMiembroSociedad)_elemento).cargo = datossocelement.cargo;
            ((IMiembroSociedad)_elemento).notaria = datossocelement.notario;
            ((IMiembroSociedad)_elemento).fechanombramiento = datossocelement.fechaNombra;
            ((IMiembroSociedad)_elemento).duracion = datossocelement.duracion;
            ((IMiembroSociedad)_elemento).fechaPoder = datossocelement.fechaPoder;
            ((IMiembroSociedad)_elemento).fechaCese = datossocelement.fechaCese;
            ((IMiembroSociedad)_elemento).fechaVence = datossocelement.fechaVence;
            _elemento.estadoAdmin = datossocelement.comboAuxiliar;
            _elemento.notas = datossocelement.notas;


            // If this call throws, _esAlta stays true, and closing the form would then delete a
            // newly inserted row.
            ServicioDatosSociales.actualizarAdministrador(_instancia, _numEmpresa, _elemento, _contrario);
            // Cleared only after the update, so the FormClosed handler no longer deletes the
            // record once it has been saved.
            _esAlta = false;
        }



        /// <summary>
        /// Wired both to the button's Click and to the form's OnAceptar event. The button's OK
        /// DialogResult then closes the form.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e) {
            Guardar();
        }

        private void btnCancelar_Click(object sender, EventArgs e) {
            // Only for a new entry: this deletes the record CrearAdmin inserted, using the linea
            // it was given. The button is also the form's CancelButton, so Escape clicks it. Closing
            // the window also runs this handler.
            if (_esAlta) { _esAlta = false; ServicioDatosSociales.borrarAdministrador(_instancia, _numEmpresa, _icodcli, _linea.Value, _contrario); }
        }
    }
}
