/*
 * Builds and drives the history list form by setting its title, registry key, toolbar and menus
 * from shared mode flags (esHistoriaClinica, esFactura, iyear) and from configuracion and
 * operador. The Load handler runs Inicializar, then CargarDatos, then CargarTipoVista, then
 * arranges the button bar, logs the access and, if requested, offers to import every row at once.
 * CargarTipoVista reads ClaveRegistro, so Inicializar must run before it. HabilitarBotones is
 * driven by the current selection count and recomputes enabled states. Most click handlers pass
 * the request straight to pnlListaActuaciones, which holds the grid and performs the actions.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Correo.Forms;
using Comun.Correo.Forms.RPA;
using Comun.Historial.Auxiliar;
using Comun.Informes;
using Comun.PlantillasWord;
using Comun.PlantillasWord.Auxiliar;
using Comun.Properties;
using Controles.IxraLix;
using DevExpress.XtraRichEdit;
using DevExpress.XtraScheduler;
using DevExpress.XtraTreeList.Nodes;
using Modelo;
using Modelo.Configuracion;
using Modelo.Correo;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.LOPD;
using Modelo.Servicios;
using Modelo.Visibilidad;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WordHelper = Comun.PlantillasWord.Auxiliar.WordHelper;

namespace Comun.Historial
{
	public partial class frmListaActuaciones : MNMultipleForm
	{
		private void MostrarOcultarBotones()
		{


			// The full and simple add buttons are mutually exclusive: exactly one is shown,
			// depending on whether the form is in clinical history mode.
			btnAltas.Visible = !esHistoriaClinica;
            btnAltasSimple.Visible = esHistoriaClinica;
            // Lexnet needs the configured version and is hidden for client, invoice and clinical
            // history lists, so it only appears for the remaining list kinds.
            btnLexnet.Visible = ObtenerConfiguracion.esVersionConLexnet(this.configuracion) && !this.esTipoCliente() && !this.esFactura && !esHistoriaClinica;
			btnComprobarMN.Visible = configuracion.bVerComunicaciones && (!esTipoCliente() && !this.esFactura && !esHistoriaClinica);
			// The chained assignment gives all three items the same value from bvertrasladar.
			this.menuTrasAdjActu.Visible = this.menuTrasAdjFicha.Visible=this.separador21.Visible= configuracion.bvertrasladar;
			this.btnDocumentos.Visible = this.configuracion.bVerDocSeparadaHistorial && !this.esFactura;
			this.btnLinks.Visible = this.configuracion.bverlinks;
			this.mnuRealizar.Visible = this.separadorRealizar.Visible = this.operador.siModHist == 1 ? true : false;
			this.menuTraspasarActuaciones.Visible = this.operador.siModHist == 1 ? true : false;
			this.mnuAsociarABono.Visible = this.operador.siModHist == 1 && esTipoCliente() && configuracion.VerSistemaBonos && Modelo.Factorias.Servicios.ServicioBonos.obtenerVisibilidadTabBono(tipoCliente, configuracion);
			// Each line sets Available on the transfer item and passes the same value to Visible
			// on the copy item, so both entries for one target kind always show or hide together.
			this.menuCopiarActuPotencial.Visible = this.menuTraspasarActuPotencial.Available = Comun.AppContext.AppContext.EtiquetasIni.clipot == "1" ? true : false;
			// A null configuration value counts as 0, so the item is hidden when the setting is
			// absent.
			this.menuCopiarActuTrabajador.Visible = this.menuTraspasarActuTrabajador.Available = (configuracion.bvertrabajador ?? 0) == 1 ? true : false;
			this.menuCopiarActuTercero.Visible = this.menuTraspasarActuTercero.Available = configuracion.VerTerceros(operador);
			this.menuCopiarActuAlumno.Visible = this.menuTraspasarActuAlumno.Available = (configuracion.bveralumno ?? 0) == 1 ? true : false;
			this.menuCopiarActuPaciente.Visible = this.menuTraspasarActuPaciente.Available = (configuracion.bverpaciente ?? 0) == 1 ? true : false;
			this.menuCopiarActuCompania.Visible = this.menuTraspasarActuCompania.Available = (configuracion.bvercompania ?? 0) == 1 ? true : false;
			this.menuCopiarActuMutua.Visible = this.menuTraspasarActuMutua.Available = (configuracion.bvermutua ?? 0) == 1 ? true : false;
			this.menuCopiarActuProveedor.Visible = this.menuTraspasarActuProveedor.Available = configuracion.VerProveedores(operador);
			this.menuCopiarActuMascotaOTutor.Visible = this.menuTraspasarActuMascotaOTutor.Available = (configuracion.bvermascota ?? 0) == 1 ? true : false;
			this.menuCopiarActuVoluntario.Visible = this.menuTraspasarActuVoluntario.Available = (configuracion.bvervoluntarios ?? 0) == 1 ? true : false;
			this.menuCopiarActuFinanciador.Visible = this.menuTraspasarActuFinanciador.Available = configuracion.bVerFinancieras;
			this.menuCopiarActuTerceraEdad.Visible = this.menuTraspasarActuTerceraEdad.Available = (configuracion.bverterceraedad ?? 0) == 1 ? true : false;
			this.menuCopiarActuExpediente.Visible = this.menuTraspasarActuExpediente.Available = configuracion.VerExpedientes;
			this.mnuMensajeInterno.Available = this.toolStripSeparator3.Available = configuracion.bVerMensajesInternos;
			this.mnuPlantillasValoracion.Available = configuracion.VerValoracionesServicio(operador);
			this.mnuPlantillasMailAccept.Available = configuracion.VerMailAccept;
			this.mnuSeguimientoProcesal.Available = ObtenerConfiguracion.WELLANIA && !esTipoCliente();

			this.mnuIrAEconomico.Visible = this.VerMenuEconomico();
			this.mnuMarcarLeido.Visible = this.sepMarcarLeido.Visible = configuracion.bVerLeidoSeg;
			// The single and grouped history options are complementary: bpestanaagrupadahist == 1
			// checks grouped; any other value checks single.
			this.mnuHistorialUnico.Checked = operador.bpestanaagrupadahist == 1 ? false : true;
			this.mnuHistorialAgrupado.Checked = operador.bpestanaagrupadahist == 1 ? true : false;

			// This loop must stay after the settings above, because it overrides them: in clinical
			// history mode every top-level options item except mnuIrA is hidden, whatever the
			// configuration says.
			if (this.esHistoriaClinica)
			{
				foreach (ToolStripItem itemMenu in this.menuOpciones.Items)
				{
					if (itemMenu != mnuIrA)
					{
						itemMenu.Visible = itemMenu.Available = false;
					}
				}
			}
		}

		/// <summary>
		/// When iyear is negative, only the client case can return true, and then it needs the
		/// client-type visibility flag, the economic-tab visibility and the operator permission all
		/// at once. A negative non-client value returns false. Any iyear of zero or more uses the
		/// expedient economic setting for the operator.
		/// </summary>
		private bool VerMenuEconomico()
		{
			bool retorno = false;
			if (iyear < 0)
			{
				if (esTipoCliente())
				{
					retorno = VisibilidadClientes.ObtenerVisibilidad(contexto, tipoCliente).bvercuencli &&
					VisibilidadClientes.VisibilidadEconomicoFicha(configuracion, tipoCliente) &&
					operador.OperadorTsCliEco;
				}
			}
			else
			{
				// es expediente, comprobar visibilidad Económico
				retorno = configuracion.VerEconomicoExpediente(operador);
			}
			return retorno;
		}


		private bool esTipoCliente()
		{
			return iyear == (int)TipoQuery.Cliente;
		}

		private bool esTipoFactura()
		{
			return this.esFactura;
		}
		private void CrearMenuAtajosRpa()
		{
			// Wraps Imprimir as a silent print of one template, so shortcut actions can print
			// without dialogs.
			Func<linedcto, string> imprimirSilencioso = (plantilla) => Imprimir(plantilla, false, false, WordHelper.accionImprimir.imprimirSilencioso);
			// With a mail template id, sends through EnviarP using all template kinds. With null,
			// falls back to a plain mail. The attachment name and send mode are passed through in
			// both cases.
			Action<int?, string, int> syncEnvioCorreo = (idPlantillaCorreo, nombreAdjunto, tipoenvioadjuntos) =>
			{
				if (idPlantillaCorreo != null)
					pnlListaActuaciones.EnviarP(TipoSeleccionPlantilla.Todas, (int)idPlantillaCorreo, nombreAdjunto, tipoenvioadjuntos);
				else pnlListaActuaciones.EnviarCorreo(false, nombreAdjunto, tipoenvioadjuntos);
			};

			// Both delegates go to the shortcut menu builder. HabilitarBotones calls this method,
			// so the menu is rebuilt on every selection change.
			RPAHelper.InicializarMenu(mnuAtajosRpa, mnuSeparadorAtajosRpa, ModulosControl.Correo_HistorialActuaciones, imprimirSilencioso, syncEnvioCorreo);
		}


		/// <summary>
		/// Sets enabled states from the number of selected rows. For example, 0 gives
		/// unaSeleccionada false and multiSeleccionada false. 3 gives false and true, so delete and
		/// bulk actions are enabled but edit and single-row mail are not.
		/// </summary>
		private void HabilitarBotones(int seleccionadas)
		{
			bool unaSeleccionada = seleccionadas == 1;
			bool multiSeleccionada = seleccionadas > 0;
			// Adding is blocked on the tasks history tab and on the client expedients tab.
			btnAltas.Enabled = mnuAltaRapida.Enabled = mnuAltaCompleta.Enabled = !this.pnlListaActuaciones.EsPestanaHistorialTareas &&
				!this.pnlListaActuaciones.EsPestanaHistorialExpedientesCliente;


			btnModificar.Enabled = btnAdjuntos.Enabled = btnLexnet.Enabled = btnWhatsapp.Enabled = unaSeleccionada && !esFactura;

			if (!this.configuracion.bvergestionclases)
			{
				this.añadirAlumnoToolStripMenuItem.Visible = false;
				this.eliminarAlumnoToolStripMenuItem.Visible = false;
			}

			mnuCorreoActuacion.Enabled = unaSeleccionada;
			mnuCorreoPlantilla.Enabled = unaSeleccionada;
			// Internal messages allow zero or one selected row, but not several.
			mnuMensajeInterno.Enabled = unaSeleccionada || seleccionadas == 0;
			mnuCorreoPlantillaAdjuntos.Enabled = unaSeleccionada;
			this.CrearMenuAtajosRpa();
			OcultaBotonAdjuntos();

			bool esTabNotas =
			   tipoVista == pnlListaActuaciones.TipoVistaHistorial.Notas;


			// Must run before the lines below, which all copy btnModificar. After it, btnModificar
			// is true only with exactly one row, outside invoice mode and outside the notes view.
			btnModificar.Enabled = !esTabNotas && btnModificar.Enabled;
			// Delete is always disabled in the notes view. Elsewhere any selection of one or more
			// rows enables it.
			btnBajas.Enabled = esTabNotas ? false : multiSeleccionada;
			btnAdjuntos.Enabled = (!esTabNotas || esFactura) && btnModificar.Enabled;
			this.mnuCorreoActuacion.Enabled = !esTabNotas && btnModificar.Enabled;
			this.mnuCorreoPlantilla.Enabled = !esTabNotas && btnModificar.Enabled;
			// The four MailAccept items and separators share one configuration flag for
			// visibility.
			this.mnuMNAcceptCorreo.Visible = this.mnuMNAcceptWhasApp.Visible = this.separadorMNAccept.Visible = this.separadorMNAccetpWpp.Visible = configuracion.bVerMailAccept;
			this.mnuMNAcceptCorreo.Enabled = this.mnuMNAcceptWhasApp.Enabled = !esTabNotas && btnModificar.Enabled;
			this.mnuCorreoPlantillaAdjuntos.Enabled = !esTabNotas && btnModificar.Enabled;
			this.btnOpciones.Enabled = multiSeleccionada;
			this.mnuIrA.Enabled = unaSeleccionada;
			this.mnuRealizar.Enabled = multiSeleccionada;
			this.mnuAsignaColor.Enabled = multiSeleccionada;
			this.menuCopiarActuaciones.Enabled = multiSeleccionada;
			this.menuTraspasarActuaciones.Enabled = multiSeleccionada;
			this.menuEnviarMensaje.Enabled = unaSeleccionada;
			this.menuDepurar.Enabled = multiSeleccionada;
		}

		/// <summary>
		/// In invoice selection mode only accept and cancel remain visible, and every editing, view
		/// and sending button is hidden.
		/// </summary>
		private void HabilitarBotonesFactu()
		{
			btnAceptar.Visible = btnCancelar.Visible = true;
			btnModificar.Visible = btnAdjuntos.Visible = btnExcel.Visible = btnOpciones.Visible =
			   btnVistaGridNotas.Visible = btnVistaNotas.Visible = btnAltas.Visible = btnAltasSimple.Visible =
			   btnBajas.Visible = btnDocumentos.Visible = btnEnviarCorreo.Visible = btnImprimir.Visible =
			   btnLexnet.Visible = btnLinks.Visible = btnVistaNotas.Visible = btnActualizar.Visible =
			   btnComprobarMN.Visible = btnVistaListaNotas.Visible = btnWhatsapp.Visible = btnVistaGridNotas.Visible=false;
			OcultaBotonAdjuntos();

		}

		/// <summary>
		/// Picks the article by grammatical gender: a feminine client-type label gets "de la", and
		/// others, including expedient labels, keep "del".
		/// </summary>
		private void AjustarEtiquetasCorreo()
		{
			string etiqueta;
			string articulo = "del";
			if (iyear == (int)TipoQuery.Cliente)
			{
				Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente = Modelo.Factorias.Servicios.ServicioClientes.ObtenerTipoCliente(instancia, numEmpresa, inumexp);
				etiqueta = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, false);
				articulo = Modelo.Configuracion.EtiquetasIni.GeneroPorTipoCliente(tipoCliente) == Modelo.Configuracion.EtiquetasIni.Generos.Fem ? "de la" : "del";
			}
			else
			{
				etiqueta = AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false);
			}
			string obtenerEtiqueta = string.Format("{0} {1}", articulo, etiqueta);

		}

		private void cambiarEtiquetasMenuCorreo()
		{
			// Appends TEXTOWORD to the current text, so each call adds it again.
			mnuCorreoPlantilla.Text = mnuCorreoPlantilla.Text + TEXTOWORD;
		}
		private void OcultaBotonAdjuntos()
		{
			// Attachments are shown only outside the treatment tab and outside invoice mode.
			btnAdjuntos.Visible = !this.pnlListaActuaciones.esTratamientoTab() && !this.esFactura;
		}

		private void EnviarLexnet(EnviarDatosLexnet.ETipo tipo)
		{
			pnlListaActuaciones.EnviarLexnet(operador.CodOpe, tipo);
		}

		public void PosicionarEnActuacion(DateTime fecha, int linea)
		{
			pnlListaActuaciones.PosicionarEnActuacion(fecha, linea);
		}

		/// <summary>
		/// With CargarDeRegistro true, the stored value "1" to "4" picks the view. Any other value,
		/// including a missing key, falls back to single selection. With false, the tipoVista
		/// already set by the caller is kept.
		/// </summary>
		private void CargarTipoVista(bool CargarDeRegistro)
		{
			if (CargarDeRegistro)
			{
				switch (Registro.leerClave(this.ClaveRegistro, CLAVE_TIPOVISTA))
				{
					case "1":
						tipoVista = pnlListaActuaciones.TipoVistaHistorial.SeleccionMultiple;
						break;
					case "2":
						tipoVista = pnlListaActuaciones.TipoVistaHistorial.Notas;
						break;
					case "3":
						tipoVista = pnlListaActuaciones.TipoVistaHistorial.ListaNotas;
						break;
					case "4":
						tipoVista = pnlListaActuaciones.TipoVistaHistorial.Informe;
						break;
					default:
						tipoVista = pnlListaActuaciones.TipoVistaHistorial.SeleccionSimple;
						break;
				}
			}

			// Each view button gets its green or "on" image only when it matches the active view.
			btnSeleccionMultiple.Image = (tipoVista == pnlListaActuaciones.TipoVistaHistorial.SeleccionMultiple
			   ? Resources.vista_checks_verde : Resources.vista_checks);
			btnSeleccionSimple.Image = tipoVista ==
			   pnlListaActuaciones.TipoVistaHistorial.SeleccionSimple ? Resources.vista_rejilla_verde : Resources.vista_rejilla;
			btnVistaNotas.Image = (tipoVista == pnlListaActuaciones.TipoVistaHistorial.Notas
			   ? Resources.icono_notas_verdeplano : Resources.icono_notas_grisplano);
			btnVistaListaNotas.Image = (tipoVista == pnlListaActuaciones.TipoVistaHistorial.ListaNotas
			   ? Resources.vista_rejilla_pestañas_verde : Resources.vista_rejilla_pestañas);
			btnActualizar.Image = Resources.refrescar;

			if (!this.esHistoriaClinica)
			{
				this.btnVistaGridNotas.Image = (this.tipoVista == pnlListaActuaciones.TipoVistaHistorial.Informe
				? Resources.vista_notas_on : Resources.vista_notas);
				this.btnConfiguracion.Image = Resources.configuración;
			}
			else this.btnVistaGridNotas.Visible = this.btnConfiguracion.Visible = false;

			// The panel must receive the new view before AjustarModoVista and MostrarPanelNotas
			// act on it.
			this.pnlListaActuaciones.TipoVista = tipoVista;

			if (tipoVista != pnlListaActuaciones.TipoVistaHistorial.Notas)
			{
				// cuando pasamos de notas a proceso no refresca correctamente, nos queda siempre el panel colapsado
				this.pnlListaActuaciones.AjustarModoVista(true);
			}
			// The notes side panel is expanded only in the ListaNotas view and collapsed in every
			// other view.
			this.pnlListaActuaciones.MostrarPanelNotas =
				  (tipoVista == pnlListaActuaciones.TipoVistaHistorial.ListaNotas) ?
				  MNSplitContainer.EPosicionPanel2.Expandido : MNSplitContainer.EPosicionPanel2.Colapsado;

		}

		/// <summary>
		/// The checks run in order, so clinical history wins over the client case: a clinical
		/// history list for a client uses the HistoriaClinica key and title. The registry key set
		/// here is where CargarTipoVista and CambiarTipoVista read and store the view.
		/// </summary>
		private void Inicializar()
		{
			if (this.esHistoriaClinica)
			{
				this.ClaveRegistro = @"Comun\ListaActuaciones\HistoriaClinica";
				Text = string.Format("Historia Clínica ({0})", this.cliente.snombrecli);
			}
			else if (this.esTipoCliente())
			{
				this.ClaveRegistro = string.Format(@"Comun\ListaActuaciones\{0}",
				   AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, false));
				Text = string.Format("Historial ({0}: {1})", AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, false),
				   cliente.snombrecli);
			}
			else if (this.esTipoFactura())
			{
				this.ClaveRegistro = @"Comun\ListaActuaciones\Facturas";
				Text = "Selecciona las actuaciones a importar a conceptos";
			}
			else
			{
				this.ClaveRegistro = @"Comun\ListaActuaciones\Expediente";
				Text = Modelo.Factorias.Servicios.ServicioHistorial.obtenerTituloListaActuaciones(ObtenerConfiguracion.versionPrograma, instancia, numEmpresa, expediente);
			}
			// Invoice mode skips the general menu visibility and the quick or full add defaults.
			if (!this.esFactura)
			{
				MostrarOcultarBotones();
				mnuConfigCompleta.Checked = AppContext.AppContext.ActuacionCompletaPorDefecto;
				mnuConfigRapida.Checked = !AppContext.AppContext.ActuacionCompletaPorDefecto;

			}

		}

		/// <summary>
		/// In the notes view, buttons are enabled as if one row were selected. Otherwise the
		/// current grid selection count is used. The view is stored as its integer value under the
		/// key that CargarTipoVista reads on the next load.
		/// </summary>
		private void CambiarTipoVista(pnlListaActuaciones.TipoVistaHistorial nuevoTipoVista)
		{
			tipoVista = nuevoTipoVista;
			CargarTipoVista(false);
			if (tipoVista == pnlListaActuaciones.TipoVistaHistorial.Notas)
				HabilitarBotones(1);
			else
				HabilitarBotones(this.pnlListaActuaciones.getCurrentGrid().SelectedRows.Count);
			Registro.modificarClave(this.ClaveRegistro, CLAVE_TIPOVISTA, (int)tipoVista);
		}

		private void DeshabilitarEdicion()
		{
			// Can only turn the button bar off, never back on: it stays enabled only if it already
			// was and _esHistoEditable is true.
			flowBotones.Enabled = flowBotones.Enabled && this._esHistoEditable;
		}

		private void frmListaActuaciones_Load(object sender, EventArgs e)
		{
			Inicializar();
			CargarDatos();
			// Runs after Inicializar has set ClaveRegistro, so the stored view is read from the
			// key for this list kind.
			CargarTipoVista(true);
			if (AppContext.AppContext.BotoneraArriba)
				pnlListaActuaciones.AnhadirPanelActuaciones(flowBotones, pnlBotoneraSuperior, pnlOpciones);
			else
				AuxMNStyle.CargarBotonesEnPanelSuperior(AppContext.AppContext.BotoneraArriba, flowBotones, pnlBotoneraSuperior, pnlOpciones, true, this, pnlSeparador);
			if (!AppContext.AppContext.BotoneraArriba)
				pnlListaActuaciones.AñadirOpcionesExternas(pnlOpciones);

			RegistrarAccesoHistorial();
			// Clearing inicializando comes after loading and layout are complete.
			this.ActiveControl = pnlListaActuaciones;
			this.inicializando = false;
			if (this.InvalidarEnSeleccionCompleta)
				InvalidarSiEsSeleccionCompleta();
		}

		/// <summary>
		/// Acts only in invoice mode with benviarActACuen == 1 and at least one row. For example,
		/// with 5 rows it asks about 5 billable items. If the user confirms, it sets
		/// seleccionarTodasLasActuaciones, so RowItemsSeleccionados returns every row, and then
		/// closes with OK.
		/// </summary>
		private void InvalidarSiEsSeleccionCompleta()
		{
			int count;
			if (!(this.esFactura && this.configuracion.benviarActACuen == 1))
				return;
			count = pnlListaActuaciones.getCurrentGrid().Rows.Count;
			if (count == 0)
				return;
			if (!MessageBoxHelper.Confirm(string.Format("Existen {0} Actuaciones facturables. ¿Deseas importarlas todas a Cuentas?", (object)count)))
				return;
			seleccionarTodasLasActuaciones = true;
			InvalidarFormulario(DialogResult.OK);
		}

		private void CargarDatos()
		{
			// In invoice mode a negative iyear loads with TipoQuery.Todas instead, and the
			// clinical history flag is passed only outside invoice mode.
			if (this.esFactura)
			{
				if (iyear < 0)
				{
					pnlListaActuaciones.CargarDatos(contexto, inumexp, (int)TipoQuery.Todas, true, esFactura, false);
				}
				else
				{
					pnlListaActuaciones.CargarDatos(contexto, inumexp, iyear, true, esFactura, false);
				}
			}
			else pnlListaActuaciones.CargarDatos(contexto, inumexp, iyear, true, esFactura, esHistoriaClinica);

			// If a starting row was supplied, it is selected after the grid is filled.
			if (_datosActuacion != null)
				((ExtendedDataGridView)this.pnlListaActuaciones.getCurrentGrid()).SeleccionarFila(_datosActuacion);
		}

		private void RegistrarAccesoHistorial()
		{
			// Access is logged only when logging is enabled for this instance and company. Client
			// lists and other lists use separate log calls, and the latter also pass iyear.
			if (GestorLopd.GestionLogsActivada(instancia, numEmpresa))
			{
				if (iyear == (int)TipoQuery.Cliente)
					RegistroAccionesLopd.RegistrarAccesoHistorialCli(instancia, numEmpresa, operador, inumexp);
				else
					RegistroAccionesLopd.RegistrarAccesoHistorialExp(instancia, numEmpresa, operador, inumexp, iyear);
			}
		}

		void EnviarCorreoAccion()
		{
			pnlListaActuaciones.EnviarCorreo(false, null, 0);
		}

		/// <summary>
		/// In grids without multiple selection, returns the rows behind the grid: all rows when
		/// seleccionarTodasLasActuaciones is set, else the selected rows. In multiple mode it
		/// filters _datos instead: "mnsel = 1" keeps the checked rows, and " 1 = 1" matches every
		/// row.
		/// </summary>
		List<DataRow> RowItemsSeleccionados
		{
			get
			{
				List<DataRow> retorno = new List<DataRow>();
				if (this.pnlListaActuaciones.getCurrentGrid().TipoSeleccion != Controles.IxraLix.GarraNix.ETipoSeleccion.Multiple)
				{
					if (seleccionarTodasLasActuaciones)
					{
						foreach (DataGridViewRow row in ((ExtendedDataGridView)this.pnlListaActuaciones.getCurrentGrid()).Rows)
							retorno.Add(((DataRowView)row.DataBoundItem).Row);
					}
					else
					{
						foreach (DataGridViewRow row in ((ExtendedDataGridView)this.pnlListaActuaciones.getCurrentGrid()).SelectedRows)
						{
							DataRow r = ((DataRowView)row.DataBoundItem).Row;
							retorno.Add(r);
						}
					}
				}
				else
				{
					string rango = seleccionarTodasLasActuaciones ? " 1 = 1" : @"mnsel = 1";
					foreach (DataRow row in _datos.Select(rango))
						retorno.Add(row);
				}
				return retorno;
			}
		}


		private void btnAltas_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.AltaActuacion();
		}

		private void mnuAltaRapida_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.AltaActuacionRapida();
		}

		private void mnuAltaCompleta_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.Nueva();
		}

		private void btnBajas_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.Eliminar();
		}

		private void btnModificar_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.Modificar();
		}

		private void mnuCorreoNuevo_Click(object sender, EventArgs e)
		{
			this.EnviarCorreoAccion();
		}

		/// <summary>
		/// Offers every template kind, while mnuCorreoValoracion_Click passes only valuation
		/// templates to the same call.
		/// </summary>
		private void mnuCorreoPlantilla_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.EnviarP(TipoSeleccionPlantilla.Todas);
		}

		private void mnuCorreoPlantillaAdjuntos_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.EnviarPAdj();
		}

		private void mnuCorreoAdjuntos_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.EnviarCorreoAdj();
		}

		private void mnuEnviarAtuacionCorreo_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.EnviarActuacion();
		}

		private void mnuCorreoValoracion_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.EnviarP(TipoSeleccionPlantilla.Valoraciones);
		}

		private void btnWhatsapp_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.EnviarWhatsApp(true, false);
		}
	}

}
