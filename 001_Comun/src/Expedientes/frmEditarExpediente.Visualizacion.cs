/*
 * Sets which buttons, menu items and tab captions this form shows, from the operator's
 * permissions, the configuration and the flags of the current tipoexpediente.
 * OpcionesVisualizacion picks one flag source per option: when configuracion.baplicatodosexp is 1
 * or tipoexpediente is null, the configuracion flags decide; otherwise the type's flags do. It
 * then passes tab visibility to gestorPestañas and hides the split buttons for a new record.
 * PonerEtiquetas fills the tab page captions from GestorNotas and the label settings.
 * PestañaSeleccionada turns the selected tab's Tag into a pestañas value.
 */
using System;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.Clientes.Auxiliar;
using DevExpress.XtraTab;
using Modelo;
using Modelo.Clases;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Notas;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioFicheros;
using Newtonsoft.Json;
using PlantillasPDF;

namespace Comun.Expedientes
{
	public partial class frmEditarExpediente : MNMultipleForm, Comun.Expedientes.ICambioValorNotificable, IActuNotificable
	{
		/// <summary>
		/// refrescarTabsConfiguracion is only passed on to gestorPestañas.AplicarVisualizacion; it
		/// defaults to false.
		/// </summary>
		private void OpcionesVisualizacion (bool refrescarTabsConfiguracion = false)
		{
			// Three conditions must all hold: OperadorVerCuentasExp, a nonzero bbtncuenexp in the
			// chosen flag source together with bVerEconomico_Exp, and OperadorTsCliEco. For
			// example, with baplicatodosexp 0, a type bbtncuenexp of 1 and bVerEconomico_Exp
			// false, the button is hidden.
			btnCuentas.Visible = operador.OperadorVerCuentasExp && 
			    ((configuracion.baplicatodosexp == 1 || tipoexpediente == null) 
			    ? configuracion.bbtncuenexp != 0 && configuracion.bVerEconomico_Exp 
			    : tipoexpediente.bbtncuenexp != 0 && configuracion.bVerEconomico_Exp) && operador.OperadorTsCliEco;
			
			// Unlike the accounts button, the history button has no operator check.
			btnHistorial.Visible = (configuracion.baplicatodosexp == 1 ||
				tipoexpediente == null)
				        ? configuracion.bbtnhistoexp != 0 && configuracion.bVerHistorial_Exp :
				        tipoexpediente.bbtnhistoexp != 0 && configuracion.bVerHistorial_Exp;
			// The menu item skips bVerEconomico_Exp and OperadorTsCliEco, so it can be visible
			// while btnCuentas is hidden.
			económicoToolStripMenuItem.Visible = operador.OperadorVerCuentasExp && 
			    ((configuracion.baplicatodosexp == 1 ||
				tipoexpediente == null)
				        ? configuracion.bbtncuenexp != 0 :
				        tipoexpediente.bbtncuenexp != 0);
			// Unlike btnHistorial, the menu item ignores bVerHistorial_Exp.
			historialToolStripMenuItem.Visible = (configuracion.baplicatodosexp == 1 ||
				tipoexpediente == null) ? configuracion.bbtnhistoexp != 0 :
				tipoexpediente.bbtnhistoexp != 0;
			// The parent menu shows when either bbtncuenexp or bbtnhistoexp is nonzero in the
			// chosen source, with no operator check.
			botonesToolStripMenuItem.Visible = 
			    (((configuracion.baplicatodosexp == 1 ||
				tipoexpediente == null) ? configuracion.bbtncuenexp != 0 :
				tipoexpediente.bbtncuenexp != 0) ||
				((configuracion.baplicatodosexp == 1 ||
				tipoexpediente == null) ? configuracion.bbtnhistoexp != 0 :
				tipoexpediente.bbtnhistoexp != 0));

            gestorPestañas.AplicarVisualizacion(refrescarTabsConfiguracion, false, null);
			
            // This is the btnCuentas condition without OperadorTsCliEco. The split accounts button
            // is built only when ObtenerConfiguracion.DIKEI is also true.
            if (operador.OperadorVerCuentasExp &&
			    ((configuracion.baplicatodosexp == 1 || tipoexpediente == null)
			    ? configuracion.bbtncuenexp != 0 && configuracion.bVerEconomico_Exp
			    : tipoexpediente.bbtncuenexp != 0 && configuracion.bVerEconomico_Exp))
			{
				if (ObtenerConfiguracion.DIKEI)
				{
					CrearBotonCuentasSplit();
				}
			}

			var mostrarMenusSupervisor = operador != null && operador.EsSupervisor;
			// Both configuracion flags must be set for the accounting configuration menu to show.
			var mostrarMenuEconomico = configuracion.bverconfcontable == 1 && configuracion.bconfcontableexp;

			nivelDePrivacidadToolStripMenuItem.Visible = mostrarMenusSupervisor;
			configuraciónEconómicaToolStripMenuItem.Visible = mostrarMenuEconomico;
			// The parent menu stays visible while at least one of its two child items is shown.
			configuracionesAvanzadasToolStripMenuItem.Visible = mostrarMenusSupervisor || mostrarMenuEconomico;

			// These items and the buttons below are hidden every time this method runs, whatever
			// the configuration.
			mnuPersonalizarFicha.Visible = false;
			mnuConfIndicadores.Visible = false;
			mnuConfAlerta.Visible = false;
			mnuRepartoComisiones.Visible = false;
			mnuNuevoMensajeInterno.Visible = mnuSeparadorMensajeInterno.Visible = configuracion.bVerMensajesInternos;

			btnCorreo.Visible = false;
			btnWord.Visible = false;
			btnDocManager.Visible = false;
			
			// CrearMenuAtajosRpa runs before the checks below, so any split buttons it shows are
			// still hidden for a new record.
			CrearMenuAtajosRpa();

			// The guard means this step can only hide a visible split button for a new record. It
			// never shows one that is already hidden.
			if (btnSliptCorreo.Visible) btnSliptCorreo.Visible = !_esExpNuevo;
			if (btnSplitWhatsApp.Visible) btnSplitWhatsApp.Visible = !_esExpNuevo;
			if (btnSplitActuacion.Visible) btnSplitActuacion.Visible = !_esExpNuevo;
			if (btnSplitImprimir.Visible) btnSplitImprimir.Visible = !_esExpNuevo;
		}

		private void PonerEtiquetas()
		{
			// The second argument, 0 to 5, picks the label for each of the six notes tabs in
			// order.
			pgNotas.Text = GestorNotas.obtenerEtiquetaNotasMNExpediente(instancia, 0, tipoexpediente, configuracion);
			pgNotas2.Text = GestorNotas.obtenerEtiquetaNotasMNExpediente(instancia, 1, tipoexpediente, configuracion);
			pgNotas3.Text = GestorNotas.obtenerEtiquetaNotasMNExpediente(instancia, 2, tipoexpediente, configuracion);
			pgNotas4.Text = GestorNotas.obtenerEtiquetaNotasMNExpediente(instancia, 3, tipoexpediente, configuracion);
			pgNotas5.Text = GestorNotas.obtenerEtiquetaNotasMNExpediente(instancia, 4, tipoexpediente, configuracion);
			pgNotas6.Text = GestorNotas.obtenerEtiquetaNotasMNExpediente(instancia, 5, tipoexpediente, configuracion);
			pgOtrosDatos.Text = AppContext.AppContext.EtiquetasIni.ExpAmpliada;
			pgPestaña1.Text = AppContext.AppContext.EtiquetasIni.ExpPestaña1;
			pgPestaña2.Text = AppContext.AppContext.EtiquetasIni.ExpPestaña2;
			pgClientes.Text = AppContext.AppContext.EtiquetasIni.EtiqClientes(true);
			pgExpRelacionados.Text = $@"{AppContext.AppContext.EtiquetasIni.EtiqExpedientes(true)} Relacionados";
			pgTerceros.Text = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Tercero, true);
			pgVoluntarios.Text = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Voluntario, true);
			pgFinanciadores.Text = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Financiador, true);
			pgMascotas.Text = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.MascotaTutor, true);
			pgHistorialExpediente.Text = $@"Historial {AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false)}";
			// If the label is empty, the tab keeps its current caption.
			if (!string.IsNullOrEmpty(AppContext.AppContext.EtiquetasIni.ExpIntervinientes)) tabOtrosIntervinientes.Text = AppContext.AppContext.EtiquetasIni.ExpIntervinientes;
			// TipoToNumPerso turns each file type into the index used to pick its title from
			// TituloFormPerX.
			pgPerso1.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Inmuebles)];
			pgNotarias.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Notarías)];
			pgPromotoras.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)];
			pgVehiculos.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Vehiculos)];
			pgInmobiliarias.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Inmobiliarias)];
			pgFicheroLibre.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.FicheroLibre)];
			pgFicheroLibre1.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.FicheroLibre1)];
			pgFicheroLibre2.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.FicheroLibre2)];
			pgFicheroLibre3.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.FicheroLibre3)];
		}

		private pestañas PestañaSeleccionada {
			get {
				var seleccionada = tabPrincipal.SelectedTabPage;
				// With no selected page or no Tag, the result is Ninguna. Otherwise the Tag is
				// converted to an int and cast to the enum, with no check that the value is a
				// declared member. A Tag of 3 gives (pestañas)3.
				if (seleccionada == null || seleccionada.Tag == null) return pestañas.Ninguna;
				else return (pestañas) Convert.ToInt32(seleccionada.Tag);
			}
		}

	}
}
