/*
 * Loads one insurance record, keyed by instancia, numEmpresa, inumExp, iyear and linea, into the
 * form's fields and writes the edited values back when the user accepts. The constructor stores
 * the keys and calls inicializar, which calls cargarDatos to fetch the record through
 * ServicioSeguros. guardarDatos copies the fields back into the same seguro object and stores it.
 * btnAceptar_Click is wired both to the Guardar button and to the form's OnAceptar event, so
 * either one saves the record and then sets DialogResult to OK.
 */
using Comun.Auxiliar;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Seguros
{
	using static Modelo.Factorias.Servicios;
	public partial class frmEditarSeguros : LorreVik
	{
		#region Declaraciones
			Modelo.Entidades.config configuracion;
			private Modelo.Entidades.Operador operador;
			private String instancia;
			private int numEmpresa;
			private int inumExp;
			private int iyear;
			private int linea;
			private Modelo.seguros seguro;
		#endregion

		#region Constructores	
		public frmEditarSeguros(String instancia, int numEmpresa, Modelo.Entidades.config configuracion, Modelo.Entidades.Operador operador, int inumExp, int? iyear, int? linea)
        {
			// INICIALIZACIÓN
			InitializeComponent();
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.configuracion = configuracion;
			this.operador = operador;
			this.inumExp = inumExp;
			// A null year or line becomes -1, the value guardarDatos checks before it writes
			// anything.
			this.iyear = iyear ?? -1;
			this.linea = linea ?? -1;
			this.Icon = IconHelper.BuscarIconoFicheros(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Seguros);

			inicializar();
		}
		public void inicializar()
		{	// CARGAMOS LOS DATOS.
			cargarDatos();
		}
		#endregion

		#region Metodos	
		private void cargarDatos()
		{
			// The record is looked up with the same five values that guardarDatos uses for its own
			// lookup.
			seguro = ServicioSeguros.buscarSeguros(instancia, numEmpresa, inumExp, iyear, linea);
			// When no record is found, a blank entity with the record's keys keeps the fields
			// empty and gives guardarDatos an object to fill and store.
			if (seguro == null)
				seguro = new Modelo.seguros() { inumexp = inumExp, iyear = iyear, linea = linea };

			mnCompaniaSeguro.Valor = seguro.ciaseguros;
			mnTelefono.Valor = seguro.ciatelefono;
			mnDireccionCia.Valor = seguro.ciadireccion;
			mnReclamacion.Valor = seguro.ciareclamacion;
			mnTomador.Valor = seguro.tomador;
			mnPropietario.Valor = seguro.propietario;
			mnAsegurado.Valor = seguro.asegurado;
			mnConductor.Valor = seguro.conductor;
			mnNumPoliza.Valor = seguro.numpoliza;
			mnNumSiniestro.Valor = seguro.numsiniestro;
            mnMatricula.Valor = seguro.matricula;
            mnObservaciones.Valor = seguro.observaciones;
            mnTramitador.Valor = seguro.tramitador;
            mnCiaPropia.Valor = seguro.ciapropia;
		}
		private void guardarDatos()
		{
			// If either key is -1, nothing is written, yet btnAceptar_Click still sets
			// DialogResult to OK.
			if (iyear == -1 || linea == -1)
				return;

			// The casts assume these fields hold strings, which matches their Texto type in the
			// designer.
			seguro.ciaseguros = (String)this.mnCompaniaSeguro.Valor;
			seguro.ciatelefono = (String)this.mnTelefono.Valor;
			seguro.ciadireccion = (String)this.mnDireccionCia.Valor;
			seguro.ciareclamacion = (String)this.mnReclamacion.Valor;
			seguro.tomador = (String)this.mnTomador.Valor;
			seguro.propietario = (String)this.mnPropietario.Valor;
			seguro.asegurado = (String)this.mnAsegurado.Valor;
			seguro.conductor = (String)this.mnConductor.Valor;
			seguro.numpoliza = (String)this.mnNumPoliza.Valor;
			seguro.numsiniestro = (String)this.mnNumSiniestro.Valor;
			seguro.matricula = (String)this.mnMatricula.Valor;
            seguro.observaciones = (String)this.mnObservaciones.Valor;
            seguro.tramitador = (String)this.mnTramitador.Valor;
            // The Booleano field's value is stored as a short, so true becomes 1 and false becomes
            // 0.
            if ((Boolean)this.mnCiaPropia.Valor == true)
                seguro.ciapropia = (short)1;
            else
                seguro.ciapropia = (short)0;

            // A new lookup with the same keys decides the call: if no row is found, crearSeguros
            // inserts the record; otherwise actualizarSeguros updates it.
            if (ServicioSeguros.buscarSeguros(instancia, numEmpresa, inumExp, iyear, linea) == null)
                ServicioSeguros.crearSeguros(instancia, numEmpresa, seguro);
            else
                ServicioSeguros.actualizarSeguros(instancia, numEmpresa, seguro);
		}
		#endregion

		#region Eventos
        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
			// GUARDAMOS LOS DATOS DEL SEGURO EN BBDD.
			guardarDatos();

			// CERRAMOS
            DialogResult = DialogResult.OK;
        }
		#endregion
	}
}
