/*
 * Creates or edits one board member record (sociemie) for a client and moves its fields between
 * two data panels and ServicioDatosSociales. With no line given, the constructor inserts an empty
 * record at once, then loads it into the panels. Guardar copies the panel values back and updates
 * the record. Cancel and FormClosed both delete the pre-inserted record while _esAlta is still
 * true, so a new record survives only if it was saved.
 */
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas.DatosSociales.Miembros
{
    using static Modelo.Factorias.Servicios;
    public partial class frmModificarMiembros : LorreVik
    {
        private ContextoUsu contexto;
        /// <summary>
        /// Casts the context, so a ContextoUsu that is not a ContextoCom throws
        /// InvalidCastException on first use.
        /// </summary>
        private string _instancia => ((ContextoCom)contexto).instancia;
        private int _numEmpresa => contexto.numEmpresa;
        private config _configuracion => contexto.configuracion;

        private int _icodcli;
        /// <summary>
        /// Null means a new record; after CrearMiembros it holds the line read back from the
        /// created record.
        /// </summary>
        private int? _linea;

        private sociemie _elemento;
        public sociemie Elemento
        {
            get { return _elemento; }
            private set { if (!ReferenceEquals(_elemento, value)) _elemento = value; }
        }

        /// <summary>
        /// Passed unchanged to every ServicioDatosSociales call, so search, create, update and
        /// delete all act on the same record set.
        /// </summary>
        private bool _contrario;

        private bool _esAlta;

        public frmModificarMiembros(ContextoUsu contexto, int icodcli, int? linea, bool contrario = false)
        {
            InitializeComponent();

            this.contexto = contexto;
            this._icodcli = icodcli;
            this._linea = linea;
            this._contrario = contrario;
            // Set before CrearMiembros fills _linea, so it stays true until the record is saved and
            // Cancel or closing still knows to delete.
            this._esAlta = !_linea.HasValue;

            // Must run before CargarDatos: otherwise _elemento stays null and CargarDatos reads
            // _linea.Value while it is null, which throws.
            if (_esAlta)
                CrearMiembros();
            
            CargarDatos();
            // Closing by any means runs the cancel path, so an unsaved new record is deleted;
            // after Guardar or Cancel, _esAlta is false and nothing further is deleted.
            this.FormClosed += (s, e) => btnCancelar_Click(s, e);
        }

        private void CargarDatos()
        {
            // A null _elemento means edit mode, so the designer title "Alta miembro del consejo"
            // is replaced.
            if (_elemento == null)
            {
                this.Text = "Modificar miembro del consejo";
                _elemento = ServicioDatosSociales.buscarMiembro(_instancia, _numEmpresa, _icodcli, _linea.Value, _contrario);   
            }

            DatosSocialesComunes datos1 = new DatosSocialesComunes();
            DatosSocialesComunesInferior datos2 = new DatosSocialesComunesInferior();

            datos1.nombre = _elemento.miembros;
            datos1.nif = _elemento.snif;
            datos1.direccion = _elemento.direccion;
            datos1.numSS = _elemento.numSS;
            datos1.fechaNac = _elemento.fechaNac;
            datos1.estadoCiv = _elemento.estadoCivil;
            datos1.codpostal = _elemento.codpostal;
            datos1.poblacion = _elemento.poblacion;
            datos1.provincia = _elemento.provincia;
            datos1.pais = _elemento.pais;
            datos1.nacionalidad = _elemento.nacionalidad;

            datos2.cargo = _elemento.cargo;
            datos2.notario = _elemento.notaria;
            datos2.fechaNombra = _elemento.fechanombramiento;
            datos2.duracion = _elemento.duracion;
            datos2.comboAuxiliar = _elemento.naturalezaPoder;
            datos2.fechaPoder = _elemento.fechaPoder;
            // The expiry shown is computed, not the stored fechaVence: an appointment date with
            // duracion "5" gives that date plus five years; a non-numeric duracion leaves the
            // appointment date; a null date stays null.
            DateTime? fechaVence = datos2.fechaNombra;
            if (fechaVence != null)
            {
                int duracion;
                bool esNumero = int.TryParse(datos2.duracion, out duracion);

                if (esNumero)
                {
                    fechaVence = fechaVence.Value.AddYears(duracion);
                }
            }
            datos2.fechaCese = _elemento.fechaCese;
            datos2.fechaVence = fechaVence;
            datos2.notas = _elemento.notas;

            
            this.pnlDatosGeneralesSocComun.Inicializar(this._instancia,this._numEmpresa, datos1);
            this.pnlDatosSocialesComunInferior1.Inicializar(this.contexto, datos2);
        }

        private void CrearMiembros()
        {
            _elemento = new sociemie();
            _elemento.icodcli = _icodcli;

            // _linea is read from _elemento after this call, so that value is used for any later
            // delete.
            ServicioDatosSociales.crearMiembro(_instancia, _numEmpresa, _elemento, _contrario);

            _linea= _elemento.linea;
        }

        private void Guardar()
        {
             DatosSocialesComunes datos1 = this.pnlDatosGeneralesSocComun.GuardarDatos();

            DatosSocialesComunesInferior datos2 = this.pnlDatosSocialesComunInferior1.GuardarDatos();

            _elemento.miembros = datos1.nombre;
            _elemento.snif = datos1.nif;
            _elemento.direccion = datos1.direccion;
            _elemento.numSS = datos1.numSS;
            _elemento.fechaNac = datos1.fechaNac;
            _elemento.codpostal = datos1.codpostal;
            _elemento.provincia = datos1.provincia;
            _elemento.poblacion = datos1.poblacion;
            _elemento.pais = datos1.pais;
            _elemento.nacionalidad = datos1.nacionalidad;
            _elemento.estadoCivil = datos1.estadoCiv;

            _elemento.cargo = datos2.cargo;
            _elemento.notaria = datos2.notario;
            _elemento.fechanombramiento = datos2.fechaNombra;
            _elemento.duracion = datos2.duracion;
            _elemento.fechaCese = datos2.fechaCese;
            _elemento.fechaVence = datos2.fechaVence;
            _elemento.naturalezaPoder = datos2.comboAuxiliar;
            _elemento.fechaPoder = datos2.fechaPoder;
            _elemento.notas = datos2.notas;


            ServicioDatosSociales.actualizarMiembro(_instancia, _numEmpresa, _elemento, _contrario);
            // Clearing the flag keeps the FormClosed handler from deleting the record just saved.
            _esAlta = false;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            this.Guardar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (_esAlta)
            {
                // Cleared before deleting, so the FormClosed call that follows Cancel does not try
                // to delete the same line again.
                _esAlta = false;
                ServicioDatosSociales.borrarMiembro(_instancia, _numEmpresa, _icodcli, _linea.Value, _contrario);
            }
        }
    }
}
