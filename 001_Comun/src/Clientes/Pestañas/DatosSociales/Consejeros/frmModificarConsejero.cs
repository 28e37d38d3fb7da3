/*
 * Dialog for editing one consejero record of a client: an existing one found by its line number,
 * or a new one. For a new record the constructor first creates a blank sociecon through
 * crearConsejero and reads back its linea, so the dialog always edits a record the service already
 * holds. CargarDatos copies the record into two panel data objects, and Guardar copies the panel
 * data back and sends it to actualizarConsejero. While _esAlta is true the created record is still
 * unsaved, so Cancel or any close without an OK result deletes it with borrarConsejero. Clearing
 * the flag afterwards keeps that deletion from running twice.
 */
using Comun.Auxiliar;
using Controles.Auxiliar;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using Modelo.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas.DatosSociales.Consejeros
{
    using static Modelo.Factorias.Servicios;
    public partial class frmModificarConsejero : LorreVik
    {
        private ContextoUsu contexto;

        /// <summary>
        /// Casts contexto to ContextoCom on every read, so a context of any other type throws
        /// InvalidCastException whenever the service is called.
        /// </summary>
        private string _instancia { get => ((ContextoCom)contexto).instancia; }
        private int _numEmpresa { get => contexto.numEmpresa; }

        private config _configuracion { get => contexto.configuracion; }

        /// <summary>
        /// Client code the consejero belongs to; it is sent with every lookup and delete, and
        /// stamped on a newly created record.
        /// </summary>
        private int _icodcli;

        /// <summary>
        /// Null on entry means a new record. CrearMiembros then replaces it with the line the
        /// created record received, which is why btnCancelar_Click and OnFormClosing can use
        /// _linea.Value.
        /// </summary>
        private int? _linea;

        private sociecon _elemento;
        /// <summary>
        /// Holds the record loaded or created in the constructor. Guardar writes the edited values
        /// into this same instance before passing it to actualizarConsejero.
        /// </summary>
        public sociecon Elemento
        {
            get { return _elemento; }
            private set
            {
                if (_elemento != value)
                    _elemento = value;
            }
        }


        /// <summary>
        /// Passed unchanged to every ServicioDatosSociales call.
        /// </summary>
        private bool _contrario;
        /// <summary>
        /// True from construction until the created record is saved or deleted, so a new record is
        /// removed at most once.
        /// </summary>
        private bool _esAlta;

        private pnlDatosSocialesComun pnlDatosGeneralesSocComun;
        private pnlDatosSocialesComunInferior pnlDatosSocialesComunInferior1;

        public frmModificarConsejero(ContextoUsu contexto, int icodcli, int? linea, bool contrario = false)
        {
            InitializeComponent();

            this.contexto = contexto;

            _icodcli = icodcli;
            _linea = linea;

            _contrario = contrario;

            // A call with a line edits that record; a call without one creates a new record.
            _esAlta = !_linea.HasValue;

            if (_esAlta)
                CrearMiembros();

           
            // This must follow CrearMiembros, because CargarDatos only fetches from the service
            // when _elemento is still null.
            CargarDatos();

           
        }

        private void CargarDatos()
        {
           // Null only in the edit case, since CrearMiembros already filled it for a new record. A
           // new record therefore keeps the designer title, "Alta consejero delegado".
           if (_elemento == null)
            {
                Text = "Modificar consejero delegado";
                // _linea.Value is safe here because this branch only runs when the caller passed a
                // line.
                _elemento = ServicioDatosSociales.buscarConsejero(_instancia, _numEmpresa,
                    _icodcli, _linea.Value, _contrario);
            }

           DatosSocialesComunes datosSociales = new DatosSocialesComunes();
           DatosSocialesComunesInferior datosSocialesInferior = new DatosSocialesComunesInferior();

            datosSociales.nombre = _elemento.consejero;
            datosSociales.nif = _elemento.snif;
            datosSociales.direccion = _elemento.direccion;
            datosSociales.numSS = _elemento.numSS;
            datosSociales.fechaNac = _elemento.fechaNac;

            datosSociales.estadoCiv = ((IMiembroSociedad)_elemento).estadoCivil;
            datosSociales.codpostal = ((IUbicable)_elemento).codpostal;
            datosSociales.poblacion = ((IUbicable)_elemento).poblacion;
            datosSociales.provincia = ((IUbicable)_elemento).provincia;
            datosSociales.pais = ((IUbicable)_elemento).pais;
            datosSociales.nacionalidad = ((IMiembroSociedad)_elemento).nacionalidad;


            datosSocialesInferior.cargo = ((IMiembroSociedad)_elemento).cargo;
            datosSocialesInferior.notario= ((IMiembroSociedad)_elemento).notaria;
            datosSocialesInferior.fechaNombra = ((IMiembroSociedad)_elemento).fechanombramiento;
            datosSocialesInferior.duracion = ((IMiembroSociedad)_elemento).duracion;
            // The expiry date is computed here, not loaded from the record. Example: with duracion
            // "5" it is the nomination date plus five years. If duracion is empty or not a whole
            // number, it stays equal to the nomination date, and it stays null when there is no
            // nomination date.
            DateTime? fechaVence = datosSocialesInferior.fechaNombra;
            if (fechaVence != null)
            {
                int duracion;
                bool res = int.TryParse(datosSocialesInferior.duracion, out duracion);
                
                if(res ==true)
                {
                    fechaVence = fechaVence?.AddYears(duracion);
                }
            }
            datosSocialesInferior.fechaCese = ((IMiembroSociedad)_elemento).fechaCese;
            datosSocialesInferior.fechaVence = fechaVence; 
            datosSocialesInferior.notas = _elemento.notas;
            datosSocialesInferior.comboAuxiliar = _elemento.naturalezaPoder;
            datosSocialesInferior.fechaPoder = ((IMiembroSociedad)_elemento).fechaPoder;

            // The panels are filled only after both data objects are complete; the lower panel
            // also receives the whole context.
            pnlDatosGeneralesSocComun.Inicializar(_instancia, _numEmpresa, datosSociales);
            pnlDatosSocialesComunInferior1.Inicializar(contexto, datosSocialesInferior);


        }

        private void CrearMiembros()
        {
            _elemento = new sociecon();
            ((IMiembroSociedad)_elemento).icodcli = _icodcli;

            ServicioDatosSociales.crearConsejero(_instancia, _numEmpresa,
                _elemento, _contrario);
            _linea = _elemento.linea;
        }

        private void Guardar()
        {
            // Takes the current values of both panels; every field copied into _elemento below
            // comes from these two objects.
            DatosSocialesComunes datosSociales = pnlDatosGeneralesSocComun.GuardarDatos();

            DatosSocialesComunesInferior datosSocialesInferior = pnlDatosSocialesComunInferior1.GuardarDatos();

            _elemento.consejero = datosSociales.nombre;
            _elemento.snif = datosSociales.nif;
            _elemento.direccion = datosSociales.direccion;
            _elemento.numSS = datosSociales.numSS;
            _elemento.fechaNac = datosSociales.fechaNac;

            ((IUbicable)_elemento).codpostal = datosSociales.codpostal;
            ((IUbicable)_elemento).provincia = datosSociales.provincia;
            ((IUbicable)_elemento).poblacion = datosSociales.poblacion;
            ((IUbicable)_elemento).pais = datosSociales.pais;
            ((IMiembroSociedad)_elemento).estadoCivil = datosSociales.estadoCiv;
            ((IMiembroSociedad)_elemento).nacionalidad = datosSociales.nacionalidad;



            ((IMiembroSociedad)_elemento).cargo = datosSocialesInferior.cargo;
            ((IMiembroSociedad)_elemento).notaria = datosSocialesInferior.notario;
            ((IMiembroSociedad)_elemento).fechanombramiento = datosSocialesInferior.fechaNombra;
            ((IMiembroSociedad)_elemento).duracion = datosSocialesInferior.duracion;
            ((IMiembroSociedad)_elemento).fechaCese = datosSocialesInferior.fechaCese;
            ((IMiembroSociedad)_elemento).fechaVence = datosSocialesInferior.fechaVence;
            _elemento.naturalezaPoder = datosSocialesInferior.comboAuxiliar;
            ((IMiembroSociedad)_elemento).fechaPoder = datosSocialesInferior.fechaPoder;
            _elemento.notas = datosSocialesInferior.notas;
            // An update is used for new records as well, since the record was already created in
            // the constructor.
            ServicioDatosSociales.actualizarConsejero(_instancia, _numEmpresa, _elemento,
                _contrario);
            // Saving makes the record permanent, so the later FormClosing no longer deletes it.
            _esAlta = false;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {

            Guardar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Removes the record created in the constructor and clears the flag, so the close that
            // follows this DialogResult.Cancel button does not delete it again.
            if (_esAlta)
            {
                ServicioDatosSociales.borrarConsejero(_instancia, _numEmpresa,_icodcli,
                         _linea.Value, _contrario);
                _esAlta = false;
            }
               
        }

        /// <summary>
        /// Closing a new record in any way other than saving deletes it, as Cancel does.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base handler runs first so that any handler that cancels the close prevents the
            // deletion.
            base.OnFormClosing(e);
            if (!e.Cancel && _esAlta && DialogResult != DialogResult.OK)
            {
                ServicioDatosSociales.borrarConsejero(_instancia, _numEmpresa, _icodcli,
                         _linea.Value, _contrario);
                _esAlta = false;
            }
        }
    }
}
