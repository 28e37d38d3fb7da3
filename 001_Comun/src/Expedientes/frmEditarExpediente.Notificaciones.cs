/*
 * Handles the case editor's menu actions and keeps its panels in step with one another. Print, PDF
 * and WhatsApp actions go to ImprimirPlantilla or the WhatsApp helper, and the action buttons go
 * to crearActuacion. CrearRelacionesActualizacion registers groups of panels under text keys in an
 * ActuNotificador. When a key is signalled, recibirAvisoActualizacion reloads the matching single
 * column of the stored case into the in-memory expediente. The file also builds the case's own
 * reference strings from the client code, and on closing it asks for confirmation when there are
 * unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Expedientes.Paneles;
using Comun.Expedientes.Pestañas;
using Modelo.Entidades;
using Comun.Clientes.Auxiliar;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;

namespace Comun.Expedientes
{
	using static Modelo.Factorias.Servicios;
	public partial class frmEditarExpediente : MNMultipleForm, ICambioValorNotificable, IActuNotificable
	{
		private void mnuWhatsAppAceptacionAdjunto_Click(object sender, EventArgs e)
		{
			// Unlike the plain acceptance below, this route renders the template first and then
			// uses the accept-and-WhatsApp print action.
			ImprimirPlantilla(true, null, PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimiryAcceptWhatsapp);
		}

		private void mnuWhatsAppAceptacion_Click(object sender, EventArgs e)
		{
			// A case with no client passes client code 0.
			WhatsApp.WhatsApp.EnviarWhatsAppAceptacion(instancia, numEmpresa, expediente.codcliente ?? 0, null, null, "", true, Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado.Expediente, operador);
		}

		private void btnSplitActuacion_Click(object sender, EventArgs e)
		{
			// The split button behaves like the full-action menu item, while the quick item passes
			// false.
			crearActuacion(true);
		}

		private void mnuActuacionRapida_Click(object sender, EventArgs e)
		{
			crearActuacion(false);
		}

		private void mnuActuacionCompleta_Click(object sender, EventArgs e)
		{
			crearActuacion(true);
		}

		private void btnSplitImprimir_Click(object sender, EventArgs e)
		{
			ImprimirPlantilla(false, null, PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir);
		}

		private void mnuImprimirWord_Click(object sender, EventArgs e)
		{
			ImprimirPlantilla(false, null, PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir);
		}
		private void mnuImprimirPDF_Click(object sender, EventArgs e)
		{
			// The PDF route differs from the Word route only in the first flag and in the
			// predefined template line for case files chosen here.
			Modelo.Entidades.Plantillas.linedcto linea = PlantillasWord.Auxiliar.AuxPlantillaPredef.imprimirConPlantillaPredefinida(instancia, numEmpresa, Modelo.Plantillas.tipoPlantillaPredef.Expedientes);
			ImprimirPlantilla(true, linea, PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir);
		}

		/// <summary>
		/// A new notifier is created on each call, so any earlier registrations are dropped.
		/// </summary>
		private void CrearRelacionesActualizacion()
		{
			//Establecemos las relaciones de actualizacion para que se muestre lo que hay en unidades en la ficha

			notificador = new ActuNotificador();

			// The form itself is in every list, so its own recibirAvisoActualizacion is among the
			// controls registered for each key.
			List<Control> lista = new List<Control>(){
				pnlResumen,
				this.pnlPestañaClientes,
				this.pnlDatosCombinados,
				this
			};
			// Each key must match a case label in recibirAvisoActualizacion for the form to reload
			// data. "alumnos" and "fbonificada" have no case there, and "tipoprocedi" is handled
			// in recibirAvisoCambioValor instead.
			notificador.anhadirListaControles("clientes", lista);

			lista = new List<Control>(){
				pnlResumen,
				this.pnlPestañaContrarios,
				this
			};
			notificador.anhadirListaControles("contrarios", lista);

			lista = new List<Control>(){
				this.pnlResumen,
				this.pnlPestañaAbogadosPropios,
				this
			};
			notificador.anhadirListaControles("abogados", lista);

			lista = new List<Control>(){
				this.pnlResumen,
				this.pnlPestañaAbogadosContrarios,
				this
			};
			notificador.anhadirListaControles("abocontrarios", lista);

			lista = new List<Control>(){
				this.pnlResumen,
				this.pnlPestañaProcuradoresPropios,
				this
			};
			notificador.anhadirListaControles("procuradores", lista);

			lista = new List<Control>(){
				this.pnlResumen,
				this.pnlPestañaProcuradoresContrarios,
				this
			};
			notificador.anhadirListaControles("proccontrarios", lista);

			// A court change also refreshes the general-data panel, besides the summary and the
			// courts tab.
			lista = new List<Control>(){
				this.pnlResumen,
				this.pnlPestañaJuzgados,
				this.pnlDatosGeneralesExp,
				this
			};
			notificador.anhadirListaControles("juzgados", lista);

			lista = new List<Control>(){
				this.pnlResumen,
				this.pnlPestañaTerceros,
				this
			};
			notificador.anhadirListaControles("terceros", lista);

			lista = new List<Control>(){
				this.pnlResumen,
				this.pnlPestañaContactos,
				this
			};
			notificador.anhadirListaControles("contactos", lista);

			lista = new List<Control>(){
				this.pnlDatosGeneralesExp,
				this.pnlPestañaTrabajadores,
				this
			};
			notificador.anhadirListaControles("trabajadores", lista);

			lista = new List<Control>(){
				this.pnlIndicadoresExp,
				this.pnlPestañaAlumnos,
				this
			};
			notificador.anhadirListaControles("alumnos", lista);

			lista = new List<Control>(){
				this.pnlPestañaBancos,
				this
			};
			notificador.anhadirListaControles("bancos", lista);

			lista = new List<Control>(){
				this.pnlPestañaFBonificadaExp,
				this.pnlDatosGeneralesExp,
				this
			};
			notificador.anhadirListaControles("fbonificada", lista);

			// Only the general-data panel and the form listen for a change of procedure type.
			lista = new List<Control>(){
				this.pnlDatosGeneralesExp,
				this
			};
			notificador.anhadirListaControles("tipoprocedi", lista);

		}
		public void establecerNotificador(ActuNotificador notificador)
		{
		}
		public void recibirAvisoActualizacion(string tipoActualizacion)
		{
			// Notices are ignored until the case has a positive number and year, so nothing is
			// reloaded for a case that is still new.
			if (inumexp > 0 && iyear > 0)
			{
				switch (tipoActualizacion)
				{
					case "clientes":
						// Each branch re-reads one column for this number and year and copies it
						// into expediente, so later code sees the value that another panel saved.
						expediente.codcliente = (int?)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codcliente");
						break;
					case "contrarios":
						expediente.codcontrario = (int?)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codcontrario");
						break;
					case "abogados":
						expediente.codabopro = (int?)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codabopro");
						break;
					case "procuradores":
						expediente.codpropro = (int?)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codpropro");
						break;
					case "abocontrarios":
						expediente.codabocon = (int?)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codabocon");
						break;
					case "proccontrarios":
						expediente.codprocon = (int?)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codprocon");
						break;
					case "juzgados":
						expediente.codjuzga = (int?)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codjuzga");
						break;
					case "terceros":
						expediente.codcliotro = (int?)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codcliotro");
						break;
					case "contactos":
						break;
					case "trabajadores":
						// Unlike the other branches, this one casts to a non-nullable int, so a
						// stored null value here would throw.
						expediente.codsubusu = (int)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codsubusu");
						break;
					case "bancos":
						break;
				}
			}
		}
		public void recibirAvisoCambioValor(string tipoCambio, object nuevoValor)
		{
			// Null values are dropped before any check on the case.
			if (nuevoValor == null) return;
			{
				if (inumexp > 0 && iyear > 0)
				{
					switch (tipoCambio)
					{
						case "tipoprocedi":
							int tipoProcedi = -1;
							// The value is turned into text and then parsed, so both 5 and "5"
							// give 5. A non-numeric value leaves both panels unchanged.
							if (int.TryParse(Convert.ToString(nuevoValor), out tipoProcedi))
							{
								this.pnlPestañaJuzgados.TipoProcediActual = tipoProcedi;
								this.pnlResumen.TipoProcediActual = tipoProcedi;
							}
							break;
					}
				}
			}
		}
		public void notificarAvisoCambioValor()
		{
		}
		public void notificarAvisoActualizacion()
		{
		}
		private string ObtenerReferenciaPropiaPorCliente(int icodcli)
		{
			// Builds references of the form "client/N". With client code "123" and existing
			// references "123/1", "123/4", "123/x" and "12/9", only "123/1" and "123/4" match the
			// prefix and parse as numbers, so the highest is 4 and the result is "123/5". A client
			// with no matching references gets "123/1", and an unknown client gets an empty
			// string.
			string sRefExp = "";
			clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
			if (cliente != null)
			{
				string codcliente = cliente.GetStringCodigo(configuracion.bvercamponumerico);

				//Si hay referencias evaluarlas y crear una nueva, si no, crear expediente/01
				DataTable lista = ServicioExpedientes.obtenerExpedientesCliente(instancia, numEmpresa, cliente.icodcli);
				string ref2; int ref2Num; int refMaxima = 0;
				if (lista.Rows.Count > 0)
				{

					foreach (DataRow fila in lista.Rows)
					{
						//Comprobar a través de codcliente
						if (fila["srefabogado"].ToString().IndexOf(codcliente + "/") == 0)
						{
							// The number is taken from after the first slash in the stored
							// reference.
							ref2 = fila["srefabogado"].ToString().Substring(fila["srefabogado"].ToString().IndexOf("/") + 1);
							if (int.TryParse(ref2, out ref2Num))
							{
								if (ref2Num > refMaxima)
									refMaxima = ref2Num;//nos quedamos con la más alta
							}
						}
					}
				}
				// The counter starts at 0, so it is incremented even when no references were
				// found.
				refMaxima++;
				sRefExp = codcliente + "/" + refMaxima.ToString();
			}
			return sRefExp;
		}
		/// <summary>
		/// Siempre que se compruebe en frmEditarExpediente habrá que llamar a tal función, para que se a´dapte a la configuración: año_corto+4ceros+codigoexp
		/// </summary>
		private string ObtenerReferenciaPropiaPorExpediente(int icodcli, int iyear, int? numExp)
		{
			//se modifica para que trabaje con un año 2k16 por ejemplo: 1200000001
			string sRefExp = "";
			clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
			if (cliente != null)
			{
				// A year of 0 means the current year. Otherwise the last two digits are kept, so
				// 2016 becomes "16".
				string sIyear = iyear == 0 ? DateTime.Now.Year.ToString().Substring(2) : iyear.ToString().Substring(iyear.ToString().Length - 2);
				// PadLeft only adds leading zeros, so a client code longer than four characters is
				// kept whole.
				string codexp = cliente.GetStringCodigo(configuracion.bvercamponumerico).PadLeft(4, '0');

				// A null number gives an empty string, which is padded to "0000".
				string sNumExp = numExp.ToString() ?? "";

				// With year 2016, client code "12" and number 7, the result is "1600120007". A
				// number with more than four digits puts the literal text "error" in its place,
				// which is five characters long and so is not padded.
				if (sNumExp.Length > 4) sNumExp = "error";

				sRefExp = sIyear + codexp + sNumExp.PadLeft(4, '0');
			}
			return sRefExp;
		}
		private void OnCambioJuzgadoPrincipal(object target, int linea)
		{
			//buscar expjuzga de esta linea o el principal. Asignar a los paneles
			Modelo.Entidades.expjuzga jr = ServicioJuzgados.obtenerEnlaceJuzgadoExpediente(instancia, numEmpresa, inumexp, iyear, linea);
			// If no court link exists for the given line, the case's main court is used instead.
			if (jr == null) jr = ServicioExpedientes.buscarJuzgadoPrincipalExpediente(instancia, numEmpresa, inumexp, iyear);

			// Both panels receive the same court phase.
			pnlPestañaProcuradoresContrarios.FasePrincipal = jr;
			pnlPestañaContrarios.FasePrincipal = jr;
		}

		private void ImprimirSeguimientoEconomico()
		{
			// Builds the account-listing report for this case's number and year and hands it to
			// the shared report printer.
			var rep = new Modelo.Gestor.Informes.Economico.ListadoCuentasExp(instancia, numEmpresa, this.inumexp, this.iyear);
			GestorConsultas.Auxiliar.ExportTool.ImprimirReporte(rep, false, "");
		}

		private void mnuPersonalizarFicha_Click(object sender, EventArgs e)
		{
		}

		private void mnuResumenPersonalizado_Click(object sender, EventArgs e)
		{
			// The field-configuration window is opened inside the login callback, so it only
			// appears once MostrarLogin invokes that callback.
			frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, (send, args) =>
			{
				Visualizacion.frmConfigCampos frm = new Visualizacion.frmConfigCampos(Configuracion.IfrmConfig.TipoConfig.Campos, contexto, Modelo.Configuracion.Visualizacion.IdPaneles.camposResumenPersonalizadosExp, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos, VisualizacionFichaExp.ObtenerListaNombresCamposResumenPersonalizadoExp(instancia, numEmpresa, configuracion, operador, tipoexpediente)) { OcultarBotonesTodos = true };

				CheckBox chk = new CheckBox();
				chk.Text = "Activar Resumen Personalizado";
				chk.Checked = configuracion.bResumenExpPersonalizado;
				// The handler is removed before it is added, so it can never be attached twice to
				// the checkbox.
				chk.Click -= ChkResumenPersonalizado_Click; chk.Click += ChkResumenPersonalizado_Click;
				chk.Left = 20;
				chk.Top = 5;
				frm.AnhadirControlCustomContainer(chk);

				if (frm.ShowDialog() == DialogResult.OK)
				{
					// The custom summary panel is rebuilt only when the dialog returns OK.
					pnlResumenPersonalizado.Inicializar(expediente, tipoexpediente);
				}
			}, true, operador, null);
		}

		private void ChkResumenPersonalizado_Click(object sender, EventArgs e)
		{
			// The setting is written only when the box's state differs from the loaded
			// configuration flag.
			if (((CheckBox)sender).Checked != configuracion.bResumenExpPersonalizado)
			{
				ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, ((CheckBox)sender).Checked, "bResumenExpPersonalizado");
				MessageBox.Show("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void frmEditarExpediente_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Button settings are saved before the unsaved-changes check, so they are kept even if
			// the close is cancelled.
			GuardarDatosConfigBotones();

			if (!guardado)
			{

				bool resulta = true;
				// A prompt appears only if general data changed, a notes panel has changes, or the
				// case is new. If guardado is set, the form closes with no prompt.
				if (((pnlDatosGeneralesExp.expedienteHaCambiado()) || (PanelesNotasConCambios())) || _esExpNuevo)
				{
					resulta = MessageBox.Show("No se guardarán los cambios realizados. ¿Desea salir? ", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
				}

				// Answering No cancels the close and keeps the form open.
				if (!resulta)
					e.Cancel = true;
			}
		}

		private void camposObligatoriosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, (send, args) =>
			{
				using (Configuracion.frmConfigCamposObligatorios frm = new Configuracion.frmConfigCamposObligatorios(contexto, this.instancia, this.numEmpresa))
				{
					frm.ShowDialog();
				}
			}, true, operador, null);
			// The context is told to reload its configuration, so that settings edited in the
			// required-fields dialog are read again.
			contexto.ForzarRecargaConfig();
		}

		protected override void Dispose(bool disposing)
		{
			// Follows the usual designer pattern: managed components are released only on an
			// explicit Dispose, not from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
