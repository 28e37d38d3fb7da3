using System.Windows.Forms;
using Comun.AppContext;
using Comun.Expedientes;
using Controles.Auxiliar.Extensiones;
using Modelo;
using Modelo.Entidades;

namespace Comun.FormacionBonificada.Pestañas
{
	using static Modelo.Factorias.Servicios;
	public partial class pnlPestañaFBonificadaExp : UserControl, IActuNotificable
	{
		private string instancia;
		private int numEmpresa;
		private Operador operador;

		private int inumexp;
		private int iyear;
		private bool bloquear;
		/// <summary>
		/// Notificador que permite informar a la ficha de la existencia de cambios para que pueda activar el botón de guardar
		/// </summary>
		private ActuNotificador notificador;
		/// <summary>
		/// El expediente a mostrar
		/// </summary>
		public expedien expediente { set; get; }

		public tipoexp tipoexpediente { set; get; }

		public pnlPestañaFBonificadaExp()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Método que nos inicializa el panel
		/// </summary>
		/// <param name="instancia">La instancia base de datos en la que estamos</param>
		/// <param name="numEmpresa">El número de empresa</param>
		/// <param name="operador">El operador logueado</param>
		/// <param name="inumexp">El número de expediente</param>
		/// <param name="iyear">El año del expediente</param>
		/// <param name="expediente">El expediente completo</param>
		/// <param name="bloquear"/>
		/// <returns></returns>
		public void Inicializar(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, expedien expediente, bool bloquear = false)
		{
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.inumexp = inumexp;
			this.iyear = iyear;
			this.operador = operador;
			this.expediente = expediente;
			this.bloquear = bloquear;
			// Each child panel gets its read-only flag before its Inicializar call, so the flag is
			// already in place while that panel loads.
			pnlDatosGeneralesFBonificada.soloLectura = bloquear;
			pnlDatosGeneralesFBonificada.Inicializar(this.instancia, this.numEmpresa, this.operador, this.inumexp, this.iyear, this.expediente);
			pnlInicioCursoFBonificada.soloLectura = bloquear;
			pnlInicioCursoFBonificada.Inicializar(this.instancia, this.numEmpresa, this.inumexp, this.iyear, this.expediente);
			// The closed-state check only runs when the caller did not lock the panel; a locked
			// panel is already read-only.
			if (!bloquear) DeshabilitarEdicion(); // Bloquear edición si corresponde
		}

		/// <summary>
		/// Si el expediente está cerrado, bloquea la edición de datos
		/// </summary>
		private void DeshabilitarEdicion()
		{
			string estado = "";
			try {
				// If this lookup throws, estado stays empty and the case is treated as not closed.
				estado = (string)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "estado");
			}
			catch (System.Exception) {}
			// Editing stays allowed if the operator has bmodifExpBaja or the state is anything
			// other than the exact, case-sensitive text "Cerrado".
			bool bEstadoValidoOpcion = operador.bmodifExpBaja || estado != "Cerrado";
			if (!bEstadoValidoOpcion)
			{
				pnlDatosGeneralesFBonificada.BloquearEdicion(false);
				pnlInicioCursoFBonificada.BloquearEdicion(false);
			}
		}

		/// <summary>
		/// Método que nos guarda los datos de la pestaña
		/// </summary>
		/// <param name="expediente">El expediente sobre el que guardamos los datos</param>
		/// <returns></returns>
		public void GuardarDatos(expedien expediente)
		{
			pnlDatosGeneralesFBonificada.GuardarDatos(expediente);
			pnlInicioCursoFBonificada.GuardarDatos(expediente);
		}

		private void tabDatosBonificada_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Re-applies read-only to the course-start panel each time its tab is shown while the
			// panel is locked.
			if (bloquear && tabDatosBonificada.SelectedTabPage == tabInicioCuro) this.pnlInicioCursoFBonificada.soloLectura = bloquear;
		}

		/// <summary>
		/// Método que establece el notificador en caso de existir
		/// </summary>
		/// <param name="notificador"></param>
		public void establecerNotificador(ActuNotificador notificador)
		{
			this.notificador = notificador;
		}

		/// <summary>
		/// Método que recibe los avisos de actualizaciones
		/// </summary>
		/// <param name="tipoActualizacion">Que notificación ha saltado</param>
		public void recibirAvisoActualizacion(string tipoActualizacion)
		{
			if (tipoActualizacion == "fbonificada")
			{
				// The current bloquear value is passed again, so both child panels keep their
				// read-only state and the closed-state check runs again only when not locked.
				Inicializar(this.instancia, this.numEmpresa, this.operador, this.inumexp, this.iyear, this.expediente, this.bloquear);
			}
		}

		/// <summary>
		/// Método que notifica una actualización de datos al notificador
		/// </summary>
		public void notificarAvisoActualizacion()
		{
			// No vamos a hacer nada de momento
		}

		/// <summary>
		/// Método que indica si se ha terminado de inicializar o no.
		/// </summary>
		/// <returns></returns>
		public bool Initialized()
		{
			return true;
		}
	}
}
