/*
 * Connects the history form's buttons and menu items to the actuaciones list panel
 * (pnlListaActuaciones), which does the actual work. That work covers opening attachments and
 * documents, printing Word templates to Word or PDF, exporting listings, copying or moving
 * selected entries to another client type or to an expediente, and switching the list view. Most
 * handlers just forward one enum value or flag to a panel method, to EnviarLexnet or to
 * CambiarTipoVista. Form state ties them together: vistaDocumentacion is set when a documentation
 * view is opened and read on closing to decide whether to raise DocumentacionCambiada. esFactura
 * chooses between the invoice and the normal button and configuration menus. The label and
 * visibility setup keeps each Copiar menu item identical in text and visibility to its Traspasar
 * twin.
 */
using DevExpress.XtraScheduler;
using Modelo;
using Modelo.DAOs;
using static Modelo.DAOs.GestorConsultasDao.GestorConsultasDaoSqlServer;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Clientes.Auxiliar;
using Comun.Auxiliar;
using Comun.PlantillasWord.Auxiliar;


namespace Comun.Historial
{
	public partial class frmListaActuaciones : MNMultipleForm
	{
		#region Seleccionar varias actuaciones

		/// <summary>
		/// Opens the attachments view and marks the form so that closing it raises
		/// DocumentacionCambiada, letting subscribers react to whatever was changed there.
		/// </summary>
		private void btnAdjuntos_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.AbrirAdjuntos(false);
			// Nothing in this file resets the flag, so one visit to either documentation view is
			// enough for FormClosing to raise the event.
			vistaDocumentacion = true;
		}

		/// <summary>
		/// Same as the attachments button but for documents; both share the vistaDocumentacion
		/// flag.
		/// </summary>
		private void btnDocumentos_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.AbrirDocumentos(false);
			vistaDocumentacion = true;
		}

		#endregion

		#region Imprimir / Exportar / Enviar

		//imprimir actuaciones
		private void mnuImprimirWord_Click(object sender, EventArgs e)
		{
			// Word output: enPdf is false and the accion parameter keeps its default of imprimir.
			Imprimir(false);
		}

		private void mnuImprimirPdf_Click(object sender, EventArgs e)
		{
			// Same template flow as the Word item, but with enPdf true so imprimirPlantilla
			// produces PDF.
			Imprimir(true);
		}

		private void mnuPdfWacom_Click(object sender, EventArgs e)
		{
			// PDF output with the firmaWacom action instead of plain printing; the action travels
			// unchanged through both Imprimir overloads to imprimirPlantilla.
			Imprimir(true, WordHelper.accionImprimir.firmaWacom);
		}

		// seguimiento procesal
		private void mnuSeguimientoProcesal_Click(object sender, EventArgs e)
		{
			// Handled entirely by the panel; it does not go through the template selection used by
			// the other print items.
			pnlListaActuaciones.ImprimirSeguimientoProcesal();
		}

		// plantilla
		private string Imprimir(bool enPdf, WordHelper.accionImprimir accion = WordHelper.accionImprimir.imprimir)
		{					
			// The panel shows the template choice and returns the chosen line; busDef comes back
			// as an out value and is handed on unchanged as blineaSelec.
			bool busDef;
			linedcto lineDcto = pnlListaActuaciones.SeleccionarPlantillaWord(out busDef);
            
			return Imprimir(lineDcto, busDef, enPdf, accion);
		}

		/// <summary>
		/// Returns the file produced by imprimirPlantilla, or null when the template id is -1; the
		/// callers in this file ignore the result.
		/// </summary>
		private string Imprimir(linedcto lineDcto, bool blineaSelec, bool enPdf, WordHelper.accionImprimir accion = WordHelper.accionImprimir.imprimir)
		{
			string file=null;
			
			// lineDcto is dereferenced without a null check, so SeleccionarPlantillaWord must
			// always return an object, using id -1 for the no-template case.
			int id = lineDcto.id;
			if (id != -1)
			{
				// With id 5 the panel prints template 5 using the selection flag, no mail sending,
				// no mailing attachment type, two empty strings and the requested action and
				// format.
				file =  pnlListaActuaciones.imprimirPlantilla(id, blineaSelec, 
					false, // el masivo desde el botón no se envia por correo (si enviaPorcorreo=true tipoDestinatarioClientes es obligatorio)
					EnviarDatos.tipoAdjCorreo.ninguno, // no procede, es para mailing
					lineDcto.plantilla, 
                    "", "", accion, enPdf);
			}
			return file;
		}
		#endregion



		#region Historial MailNag

		// * INICIO * llamadas a funciones para comunicarse con la app MailNag

		private void menuNotifNuevo_Click(object sender, EventArgs e)
		{
			// Each notification or transfer item calls ZalvaZa with the logged-in operator's
			// Operador1 and one tipoComunicacionMN value; the cast throws InvalidCastException if
			// operador is not an OperadorLogin.
			pnlListaActuaciones.ZalvaZa(((OperadorLogin)operador).Operador1, EnviarDatos.tipoComunicacionMN.NotificarNuevo);
		}


		private void menuNotifAdjFicha_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.ZalvaZa(((OperadorLogin)operador).Operador1, EnviarDatos.tipoComunicacionMN.NotificarAdjuntosFicha);
		}


		private void menuNotifAdjActu_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.ZalvaZa(((OperadorLogin)operador).Operador1, EnviarDatos.tipoComunicacionMN.NotificarAdjuntosActuacion);
		}


		private void menuTrasAdjFicha_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.ZalvaZa(((OperadorLogin)operador).Operador1, EnviarDatos.tipoComunicacionMN.TrasladarAdjuntosFicha);
		}


		private void menuTrasAdjActu_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.ZalvaZa(((OperadorLogin)operador).Operador1, EnviarDatos.tipoComunicacionMN.TrasladarAdjuntosActuacion);
		}

		// * FINAL * llamadas a funciones para comunicarse con la app MailNag

		#endregion

		#region Lexnet
		// * llamada a funciones para comunicarse con Lexnet
		private void escritoDeTrámiteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Every Lexnet menu item passes exactly one EnviarDatosLexnet.ETipo to EnviarLexnet
			// and nothing else.
			EnviarLexnet(EnviarDatosLexnet.ETipo.EscritoTramite);
		}

		private void iniciadorDeAsuntoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			EnviarLexnet(EnviarDatosLexnet.ETipo.IniciadorAsunto);
		}

		private void iniciadorDeEjecuciónToolStripMenuItem_Click(object sender, EventArgs e)
		{
			EnviarLexnet(EnviarDatosLexnet.ETipo.IniciadorEjecucion);
		}

		private void recursoDeQuejaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			EnviarLexnet(EnviarDatosLexnet.ETipo.RecursoQueja);
		}

		private void personaciónToolStripMenuItem_Click(object sender, EventArgs e)
		{
			EnviarLexnet(EnviarDatosLexnet.ETipo.Personacion);
		}

		private void defensaArt8002LECrToolStripMenuItem_Click(object sender, EventArgs e)
		{
			EnviarLexnet(EnviarDatosLexnet.ETipo.DefensaArt800LECr);
		}

		private void recursoDeCasaciónAlTSToolStripMenuItem_Click(object sender, EventArgs e)
		{
			EnviarLexnet(EnviarDatosLexnet.ETipo.RecursoCasacionTS);
		}

		private void btnLexnet_Click(object sender, EventArgs e)
		{
			// The toolbar button sends the same ETipo as the first menu item, EscritoTramite.
			EnviarLexnet(EnviarDatosLexnet.ETipo.EscritoTramite);
		}
		#endregion

		#region Toolbar
		private void mnuIrAEconomico_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.IrAEconomico();
		}

		private void mnuIrADocManager_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.IrADocManager();
		}


		private void btnSalir_Click(object sender, EventArgs e)
		{
			// Closing runs frmListaActuaciones_FormClosing below, which raises the documentation
			// event and calls ComprobarVentanaAbierta.
			this.Close();
		}

		//exportar lista de actuaciones a excel
		private void btnExcel_Click(object sender, EventArgs e)
		{
			// ExportarExcel serves all three listing items: Informe for the Excel export and
			// Plantilla for the custom listings.
			pnlListaActuaciones.ExportarExcel(OrigenListado.Informe);
		}

		private void mnuListadoPersonalizadoWord_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.ExportarExcel(OrigenListado.Plantilla);
		}

		private void mnuListadoPersonalizadoPDF_Click(object sender, EventArgs e)
		{
			// The extra true argument selects the PDF variant of the custom listing; the Word item
			// omits it.
			pnlListaActuaciones.ExportarExcel(OrigenListado.Plantilla, true);		
		}

		#endregion

		#region Opciones Menu
		/// <summary>
		/// In normal mode the buttons are enabled according to the number of selected rows and
		/// editing is then disabled; in invoice mode a separate routine runs that ignores the
		/// selection.
		/// </summary>
		private void pnlListaActuaciones_SelectionChanged(DataGridViewSelectedRowCollection seleccion)
		{
			if (!esFactura)
			{
				HabilitarBotones(seleccion.Count);
				DeshabilitarEdicion();
			}
			else
				HabilitarBotonesFactu();
		}

		/// <summary>
		/// Builds the target names shown in both the copy and the move submenus, so each pair
		/// always shows the same text.
		/// </summary>
		private void EtiquetasMenusTraspasarCopiar()
		{
			string pre = " a ";
			// Each text is " a " followed by the lower-cased label for the client type; a label
			// returned as "Alumnos" becomes " a alumnos".
			this.menuTraspasarActuAlumno.Text = menuCopiarActuAlumno.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Alumno, true).ToLowerInvariant();
			this.menuTraspasarActuCliente.Text = menuCopiarActuCliente.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Cliente, true).ToLowerInvariant();
			this.menuTraspasarActuCompania.Text = menuCopiarActuCompania.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Compañía, true).ToLowerInvariant();
			this.menuTraspasarActuFinanciador.Text = menuCopiarActuFinanciador.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Financiador, true).ToLowerInvariant();
			this.menuTraspasarActuMascotaOTutor.Text = menuCopiarActuMascotaOTutor.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.MascotaTutor, true).ToLowerInvariant();
			this.menuTraspasarActuMutua.Text = menuCopiarActuMutua.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Mutua, true).ToLowerInvariant();
			this.menuTraspasarActuPaciente.Text = menuCopiarActuPaciente.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Paciente, true).ToLowerInvariant();
			this.menuTraspasarActuPotencial.Text = menuCopiarActuPotencial.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Potencial, true).ToLowerInvariant();
			this.menuTraspasarActuProveedor.Text = menuCopiarActuProveedor.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Proveedor, true).ToLowerInvariant();
			this.menuTraspasarActuTerceraEdad.Text = menuCopiarActuTerceraEdad.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.TerceraEdad, true).ToLowerInvariant();
			this.menuTraspasarActuTercero.Text = menuCopiarActuTercero.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Tercero, true).ToLowerInvariant();
			this.menuTraspasarActuTrabajador.Text = menuCopiarActuTrabajador.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Trabajador, true).ToLowerInvariant();
			this.menuTraspasarActuVoluntario.Text = menuCopiarActuVoluntario.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Voluntario, true).ToLowerInvariant();
			// The expediente label comes from EtiqExpedientes and, unlike the client labels, is
			// not lower-cased.
			this.menuTraspasarActuExpediente.Text = menuCopiarActuExpediente.Text = pre + Comun.AppContext.AppContext.EtiquetasIni.EtiqExpedientes(true);

		}

		/// <summary>
		/// Each copy and move pair gets one shared visibility value taken from configuration, which
		/// mixes int flags compared with 1, plain booleans and operator-dependent checks.
		/// </summary>
		private void VisibilidadMenusTraspasarCopiar()
		{      

			menuTraspasarActuAlumno.Visible = menuCopiarActuAlumno.Visible = configuracion.bveralumno == 1;
			menuTraspasarActuCliente.Visible = menuCopiarActuCliente.Visible = configuracion.bVerBaseDatosClientes;
			menuTraspasarActuCompania.Visible = menuCopiarActuCompania.Visible = configuracion.bvercompania == 1;
			menuTraspasarActuFinanciador.Visible = menuCopiarActuFinanciador.Visible = configuracion.bVerFinancieras;
			menuTraspasarActuMascotaOTutor.Visible = menuCopiarActuMascotaOTutor.Visible = configuracion.bvermascota == 1;
			menuTraspasarActuMutua.Visible = menuCopiarActuMutua.Visible = configuracion.bvermutua == 1;
			// Paciente is the only target that is also hidden when the form's own tipoCliente is
			// Paciente.
			menuTraspasarActuPaciente.Visible = menuCopiarActuPaciente.Visible = (configuracion.bverpaciente == 1 && tipoCliente != ServicioClientes.tipoCliente.Paciente);
			menuTraspasarActuPotencial.Visible = menuCopiarActuPotencial.Visible = configuracion.bverpotenciales;
			menuTraspasarActuProveedor.Visible = menuCopiarActuProveedor.Visible = configuracion.VerProveedores(operador);
			menuTraspasarActuTerceraEdad.Visible = menuCopiarActuTerceraEdad.Visible = configuracion.bverterceraedad == 1;
			menuTraspasarActuTercero.Visible = menuCopiarActuTercero.Visible = configuracion.VerTerceros(operador);
			menuTraspasarActuTrabajador.Visible = menuCopiarActuTrabajador.Visible = configuracion.bvertrabajador == 1;
			menuTraspasarActuVoluntario.Visible = menuCopiarActuVoluntario.Visible = configuracion.bvervoluntarios == 1;
			menuTraspasarActuExpediente.Visible = menuCopiarActuExpediente.Visible = (configuracion.bverexppredef);
			
			// The whole move submenu is hidden when the history is not editable, while the copy
			// items depend on configuration alone.
			menuTraspasarActuaciones.Visible = _esHistoEditable;
		}

		/// <summary>
		/// Copy handlers pass only the target client type; the matching move handlers pass the same
		/// type plus true.
		/// </summary>
		private void menuCopiarActuCliente_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Cliente);
		}

		private void menuCopiarActuPotencial_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Potencial);
		}

		private void menuCopiarActuTrabajador_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Trabajador);
		}

		private void menuCopiarActuTercero_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Tercero);
		}

		private void menuCopiarActuAlumno_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Alumno);
		}

		private void menuCopiarActuPaciente_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Paciente);
		}

		private void menuCopiarActuCompania_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Compañía);
		}

		private void menuCopiarActuMutua_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Mutua);
		}

		private void menuCopiarActuProveedor_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Proveedor);
		}

		private void menuCopiarActuMascotaOTutor_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.MascotaTutor);
		}

		private void menuCopiarActuVoluntario_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Voluntario);
		}

		private void menuCopiarActuFinanciador_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Financiador);
		}

		private void menuCopiarActuTerceraEdad_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.TerceraEdad);
		}

		private void menuCopiarActuExpediente_Click(object sender, EventArgs e)
		{
			// The expediente copy passes no arguments at all, while the expediente move below
			// passes null as the type together with true.
			pnlListaActuaciones.CopiarTraspasarActuaciones();
		}
		private void menuTraspasarActuCliente_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Cliente, true);
		}

		private void menuTraspasarActuPotencial_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Potencial, true);
		}

		private void menuTraspasarActuTrabajador_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Trabajador, true);
		}

		private void menuTraspasarActuTercero_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Tercero, true);
		}

		private void menuTraspasarActuAlumno_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Alumno, true);
		}

		private void menuTraspasarActuPaciente_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Paciente, true);
		}

		private void menuTraspasarActuCompania_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Compañía, true);
		}

		private void menuTraspasarActuMutua_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Mutua, true);
		}

		private void menuTraspasarActuProveedor_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Proveedor, true);
		}

		private void menuTraspasarActuMascotaOTutor_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.MascotaTutor, true);
		}

		private void menuTraspasarActuVoluntario_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Voluntario, true);
		}

		private void menuTraspasarActuFinanciador_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Financiador, true);
		}

		private void menuTraspasarActuTerceraEdad_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.TerceraEdad, true);
		}

		private void menuTraspasarActuExpediente_Click(object sender, EventArgs e)
		{
			// null takes the place of a client type here, so the target is the expediente, and
			// true makes it a move.
			pnlListaActuaciones.CopiarTraspasarActuaciones(null, true);
		}

		private void menuMoverActPeriodicas_Click(object sender, EventArgs e)
		{
			pnlListaActuaciones.MoverActuacionesPeriodicas();
		}


		private void btnSeleccionSimple_Click(object sender, EventArgs e)
		{
			// The view buttons only differ in the TipoVistaHistorial value they pass to
			// CambiarTipoVista.
			CambiarTipoVista(pnlListaActuaciones.TipoVistaHistorial.SeleccionSimple);
		}

		private void btnSeleccionMultiple_Click(object sender, EventArgs e)
		{
			CambiarTipoVista(pnlListaActuaciones.TipoVistaHistorial.SeleccionMultiple);
		}


		private void btnActualizar_Click(object sender, EventArgs e)
		{
			// RecargarSiempre is raised around the reload so that CargarDatos and
			// CargarTipoVista(false) reload even when they might otherwise skip it, and it is
			// cleared afterwards so later loads behave normally.
			pnlListaActuaciones.RecargarSiempre = true;

			CargarDatos();
			CargarTipoVista(false);

			pnlListaActuaciones.RecargarSiempre = false;
		}

		
		private void btnVistaNotas_Click(object sender, EventArgs e)
		{
			CambiarTipoVista(pnlListaActuaciones.TipoVistaHistorial.Notas);
		}
		#endregion

		private void frmListaActuaciones_FormClosing(object sender, FormClosingEventArgs e)
		{
            // The event is raised only if a documentation view was opened during the form's life
            // and some handler is subscribed.
            if (this.vistaDocumentacion)
            {
                if (DocumentacionCambiada != null)
                    DocumentacionCambiada(this, EventArgs.Empty);
            }

			// iyear of -1 selects the client ficha window id built from numEmpresa and inumexp;
			// any other year selects the expediente ficha id, which also includes iyear.
			GestionVentanas.ComprobarVentanaAbierta(
				iyear == -1
					? GetWindowIdClientes(numEmpresa, inumexp, TipoVentana.Ficha)
					: GetWindowIdExpedientes(numEmpresa, inumexp, iyear, TipoVentana.Ficha));
		}
		
		private void btnConfiguracion_Click(object sender, EventArgs e)
		{
			// Invoice mode first sets the two import options from bimphistorialportotales so
			// exactly one of them is checked; true checks Importar por total and false checks
			// Importar por BI.
			if (esFactura)
			{
				mnuImportarPorTotal.Checked = configuracion.bimphistorialportotales;
				mnuImportarPorBI.Checked = !mnuImportarPorTotal.Checked;
				// The point (0, Height) relative to the button opens the dropdown at the button's
				// bottom-left corner and lets it extend down and to the right.
				mnuConfiguracionFactura.Show(btnConfiguracion, new System.Drawing.Point(0, btnConfiguracion.Height), ToolStripDropDownDirection.BelowRight);
			}
			else
				
				mnuConfiguracion.Show(btnConfiguracion, new System.Drawing.Point(0, btnConfiguracion.Height), ToolStripDropDownDirection.BelowRight);
		}

		
	}
}
