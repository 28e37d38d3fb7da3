/*
 * Fills and lays out the combos, labels and optional panels of the actuación editor. It picks a
 * default action type from form flags and registry keys, and loads classrooms, plan types,
 * cancellation types, states, colours, appointment states, tariffs and courts from the service
 * layer. It also relabels tabs and fields from configured labels. Optional rows are shown or
 * hidden by moving the controls below them and resizing the form. The static colour helpers store
 * the table and instance in static fields, which crearFormularioColores later reads when the combo
 * calls it back.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Auxiliar.Colores;
using Comun.Clientes.Auxiliar;
using Controles;
using Controles.IxraLix;
using Controles.PopUp;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Facturacion;
using Modelo.LOPD;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioEstadosCita;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioJuzgados;
using System;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun
{
	using static Modelo.Factorias.Servicios;
	public partial class frmEditarActuacion : MNMultipleForm, IRefrescable
	{
		/// <summary>
		/// Checks in a fixed order. onlyRecobros sets "Recobro" and locks the combo, but the
		/// crearNueva branch runs after it and can replace that text. Only the last fallback to
		/// "Actuación" is skipped under onlyRecobros. New records opened from mail take tipoAct.
		/// Expedientes take their registry key, else "Acción Formativa" in the Calendario module or
		/// "Actuación". Other records take "Bono", then the client registry key, then "Actuación".
		/// </summary>
		private void AsignarTipoActuacionDefecto()
		{
			if (onlyRecobros)
			{
				mnCbxTipoActuacion.CampoCombo.Text = "Recobro";
				mnCbxTipoActuacion.Enabled = false;
				mnTxtPrecio.Etiqueta = "Entradas";
				panel10.Visible = true;
			}
			if (crearNueva)
			{
				if (editarDesdeCorreo)
				{
					mnCbxTipoActuacion.CampoCombo.Text = tipoAct;
				}
				else
				{
					if (esExpediente)
					{
						string tipoActExpediente = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroGlobal, ClaveTipoActuacionExpediente);
						if (!string.IsNullOrEmpty(tipoActExpediente))
							mnCbxTipoActuacion.CampoCombo.Text = tipoActExpediente;
						else
							mnCbxTipoActuacion.CampoCombo.Text = modulo == módulo.Calendario ? "Acción Formativa" : "Actuación";
					}
					else
					{
                        // Both a null and a zero idBono fall through to the registry default.
                        if (idBono != null && idBono > 0)
							mnCbxTipoActuacion.CampoCombo.Text = "Bono";
						else
						{
							string tipoActCliente = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroGlobal, ClaveTipoActuacionCliente);
							if (!string.IsNullOrEmpty(tipoActCliente))
								mnCbxTipoActuacion.CampoCombo.Text = tipoActCliente;
							else
							{
								if (!onlyRecobros)
									mnCbxTipoActuacion.CampoCombo.Text = "Actuación";
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Static so any plain ComboBox can be filled; clearing SelectedItem leaves the combo
		/// showing no classroom until the user picks one.
		/// </summary>
		public static void CargarAulas(string instancia, ComboBox txt)
		{
			txt.DataSource = ServicioComun.obtenerListaAulas(instancia);
			txt.SelectedItem = null;
		}

        /// <summary>
        /// Same list as the static overload, bound to the form's own classroom field through
        /// AsignarDataSource.
        /// </summary>
        private void CargarAulas()
        {
            mnTxtAula.CampoCombo.AsignarDataSource(ServicioComun.obtenerListaAulas(instancia));
            mnTxtAula.CampoCombo.SelectedItem = null;
        }

		/// <summary>
		/// When bopcionespiaporempresa is 1 the plan types are read for numEmpresa; otherwise -1 is
		/// passed in its place.
		/// </summary>
		private void CargarTiposPlanTrabajo()
		{
			if (configgen.bopcionespiaporempresa == 1)
				cmbTipoPlanTrabajo.inicializar(instancia, numEmpresa, "historial", "tipoplantrabajo", null, false, null, "", "Tipo");
			else
				cmbTipoPlanTrabajo.inicializar(instancia, -1, "historial", "tipoplantrabajo", null, false, null, "", "Tipo");
			cmbTipoPlanTrabajo.SelectedItem = null;
		}

		/// <summary>
		/// Selection is cleared after binding so no cancellation type appears chosen by default.
		/// </summary>
		private void CargarTipoCancelacion()
		{
			mnCbxTipoCancel.CampoCombo.DataSource = ServicioComun.obtenerListaTipoCancelacion(instancia);
			mnCbxTipoCancel.CampoCombo.SelectedItem = null;
		}

		/// <summary>
		/// The tab captions are set between BeginUpdate and EndUpdate, and the finally block makes
		/// sure EndUpdate still runs if reading a label throws.
		/// </summary>
		private void SustituirEtiquetas()
		{
			mnDtAlta.Etiqueta = Modelo.Configuracion.EtiquetasIni.EtiqFechaAltaActuacion;

			try
			{
				tabGrupos.BeginUpdate();

				this.EtiquetarTabsNotas();
				
				this.tabOtrosDatos.Text = AppContext.AppContext.EtiquetasIni.SegPanel1;
				this.tabOtrosDatos2.Text = AppContext.AppContext.EtiquetasIni.SegPanel2;
				this.tabOtrosDatos3.Text = AppContext.AppContext.EtiquetasIni.SegPanel3;
			}
			finally
			{
				tabGrupos.EndUpdate();
			}

			this.lblCampoFecha1.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha1;
			this.lblCampoFecha2.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha2;
			this.lblCampoFecha3.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha3;
			this.lblCampoFecha4.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha4;
			this.lblCampoFecha5.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha5;
			this.lblCampoFecha6.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha6;
			this.lblCampo1.Text = AppContext.AppContext.EtiquetasIni.SegCampo1;
			this.lblCampo2.Text = AppContext.AppContext.EtiquetasIni.SegCampo2;
			this.lblCampo3.Text = AppContext.AppContext.EtiquetasIni.SegCampo3;
			this.lblCampo4.Text = AppContext.AppContext.EtiquetasIni.SegCampo4;
			this.lblCampo5.Text = AppContext.AppContext.EtiquetasIni.SegCampo5;
			this.lblCampo6.Text = AppContext.AppContext.EtiquetasIni.SegCampo6;
			this.lblCampo7.Text = AppContext.AppContext.EtiquetasIni.SegCampo7;
			this.lblCampo8.Text = AppContext.AppContext.EtiquetasIni.SegCampo8;
			this.lblCampo9.Text = AppContext.AppContext.EtiquetasIni.SegCampo9;
			this.lblCampoFecha7.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha7;
			this.lblCampoFecha8.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha8;
			this.lblCampoFecha9.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha9;
			this.lblCampoFecha10.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha10;
			this.lblCampoFecha11.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha11;
			this.lblCampoFecha12.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha12;
			this.lblCampo10.Text = AppContext.AppContext.EtiquetasIni.SegCampo10;
			this.lblCampo11.Text = AppContext.AppContext.EtiquetasIni.SegCampo11;
			this.lblCampo12.Text = AppContext.AppContext.EtiquetasIni.SegCampo12;
			this.lblCampo13.Text = AppContext.AppContext.EtiquetasIni.SegCampo13;
			this.lblCampo14.Text = AppContext.AppContext.EtiquetasIni.SegCampo14;
			this.lblCampo15.Text = AppContext.AppContext.EtiquetasIni.SegCampo15;
			this.lblCampo16.Text = AppContext.AppContext.EtiquetasIni.SegCampo16;
			this.lblCampo17.Text = AppContext.AppContext.EtiquetasIni.SegCampo17;
			this.lblCampo18.Text = AppContext.AppContext.EtiquetasIni.SegCampo18;
			this.lblCampoFecha13.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha13;
			this.lblCampoFecha14.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha14;
			this.lblCampoFecha15.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha15;
			this.lblCampoFecha16.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha16;
			this.lblCampoFecha17.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha17;
			this.lblCampoFecha18.Text = AppContext.AppContext.EtiquetasIni.SegCampofecha18;
			this.lblCampo19.Text = AppContext.AppContext.EtiquetasIni.SegCampo19;
			this.lblCampo20.Text = AppContext.AppContext.EtiquetasIni.SegCampo20;
			this.lblCampo21.Text = AppContext.AppContext.EtiquetasIni.SegCampo21;
			this.lblCampo22.Text = AppContext.AppContext.EtiquetasIni.SegCampo22;
			this.lblCampo23.Text = AppContext.AppContext.EtiquetasIni.SegCampo23;
			this.lblCampo24.Text = AppContext.AppContext.EtiquetasIni.SegCampo24;
			this.lblCampo25.Text = AppContext.AppContext.EtiquetasIni.SegCampo25;
			this.lblCampo26.Text = AppContext.AppContext.EtiquetasIni.SegCampo26;
			this.lblCampo27.Text = AppContext.AppContext.EtiquetasIni.SegCampo27;
			mnTxtAula.Etiqueta = Modelo.Configuracion.EtiquetasIni.EtiqAula(false);
		}

		/// <summary>
		/// Diagnostics show only for non-expediente records that have a client type, with the
		/// global flag on and the flag for that type on. This applies only to Paciente or Alumno;
		/// any other type hides them.
		/// </summary>
		private void inicializarPanelDiagnostico(tipoCliente? tipocliente)
		{			
			mostrarDiagnostico = !esExpediente && tipocliente != null && configuracion.bVerDiagnosticos
				&& ((tipocliente == tipoCliente.Paciente && configuracion.bVerDiagnosticos_Paciente)
				|| (tipocliente == tipoCliente.Alumno && configuracion.bVerDiagnosticos_Alumno));

			// Row 6 is resized only after the form has loaded. Before then only pnlDiagnostico's
			// visibility changes. The row stays open while diagnostics, appointment state, class
			// fields or tariff need it. It closes only when none of them do and pnlAviso is also
			// hidden.
			if (_fLoaded)
            {
                if ((mostrarDiagnostico || VerCampoEstadoCita  || VerCamposClase || VerCampoTarifa) && !pnlFila6.Visible)
					mostrarPanelFila(pnlFila6);
				if (!mostrarDiagnostico && !VerCampoEstadoCita && !VerCamposClase && !VerCampoTarifa && !pnlAviso.Visible)
					ocultarPanelFila(pnlFila6);
			}

			pnlDiagnostico.Visible = mostrarDiagnostico;
		}

		/// <summary>
		/// Has no visibility guard, so callers must check that the panel is hidden first, as
		/// inicializarPanelDiagnostico does. For example, a 30-pixel panel makes añadirAltura -30,
		/// moves the three lower blocks down 30, and passes +30 to añadirAlturaFormulario.
		/// </summary>
		void mostrarPanelFila(Panel pnl)
		{
			int añadirAltura = 0;

			pnl.Visible = true;
			añadirAltura -= pnl.Height;
			bajarControl(pnlFilaDummie, pnl.Height);
			bajarControl(panelEstados, pnl.Height);
			bajarControl(panelBottom, pnl.Height);
			añadirAlturaFormulario(-añadirAltura);
		}

		/// <summary>
		/// The early return keeps a hidden panel from shifting controls and shrinking the form a
		/// second time. Here -Height is passed, the opposite of mostrarPanelFila.
		/// </summary>
		void ocultarPanelFila(Panel pnl)
		{
			if (!pnl.Visible) return;
			int añadirAltura = 0;
			añadirAltura += pnl.Height;
			subirControl(pnlFilaDummie, pnl.Height);
			subirControl(panelEstados, pnl.Height);
			subirControl(panelBottom, pnl.Height);
			añadirAlturaFormulario(-añadirAltura);
			pnl.Visible = false;
		}

		/// <summary>
		/// Runs only for expedientes whose actuacion is exactly segexp, because the check compares
		/// types exactly and so excludes subclasses. The DisplayText column joins four fields, so a
		/// row shows as "court - procedure - case number - phase". The value stored is the row's
		/// linea.
		/// </summary>
		private void cargarComboboxJuzgado()
		{
			if (!esExpediente) return;
			segexp exp;
			if (actuacion.GetType() == typeof(segexp))
				exp = actuacion as segexp;
			else return;


			DataSet ds = new DataSet();
			DataTable dt = ServicioJuzgados.obtenerJuzgadosExpediente(instancia, numEmpresa, exp.inumexp, exp.iyear, true);
			DataColumn dc = new DataColumn("DisplayText", typeof(string));
			dt.Columns.Add(dc);
			foreach (DataRow item in dt.Rows)
				item["DisplayText"] = $"{item["juzgado"]} - {item["procedimiento"]} - {item["numasunto"]} - {item["faseproc"]}";
			ds.Tables.Add(dt);
			DataViewManager dvm = new DataViewManager(ds);
			DataView dView = dvm.CreateDataView(ds.Tables[0]);
			cbxJuzgado.Properties.DataSource = dvm.CreateDataView(ds.Tables[0]);
			cbxJuzgado.Properties.DisplayMember = "DisplayText";
			cbxJuzgado.Properties.ValueMember = "linea";
			cbxJuzgado.Properties.Columns.Add(new LookUpColumnInfo("juzgado", 0));
			cbxJuzgado.Properties.Columns.Add(new LookUpColumnInfo("procedimiento", 0));
			cbxJuzgado.Properties.Columns.Add(new LookUpColumnInfo("numasunto", 0));
			cbxJuzgado.Properties.Columns.Add(new LookUpColumnInfo("faseproc", 0));
			cbxJuzgado.Properties.ShowHeader = false;
			cbxJuzgado.Properties.ShowFooter = false;
			cbxJuzgado.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dView, "linea"));
			cbxJuzgado.Properties.BestFitMode = BestFitMode.BestFitResizePopup;

			cbxJuzgado.KeyUp += cbxJuzgado_KeyUp;
			
			// For new records the court marked principal is preselected. Find on the view sorted
			// by principal returns -1 when no row is principal, and then nothing is selected.
			if (crearNueva)
			{
				DataView dvAux = new DataView(dt);
				dvAux.Sort = "principal";
				var posicion = dvAux.Find(true);
				if (posicion > -1)
				{
					cbxJuzgado.EditValue = dvAux[posicion].Row["linea"];
				}
				dvAux.Dispose();
				dvAux = null;					
			}
			else
			{
				// Existing records restore the court line saved on the segexp.
				cbxJuzgado.EditValue = ((segexp)actuacion).lineajuzga;
			}

		}

		/// <summary>
		/// Keeps the case-number field in step with the chosen court.
		/// </summary>
		private void cbxJuzgado_SelectedIndexChanged(object sender, EventArgs e)
		{
			cambiarValorNumAsunto();
		}

		/// <summary>
		/// Backspace or Delete closes the popup and empties the lookup, which is the only way this
		/// handler offers to clear the court.
		/// </summary>
		private void cbxJuzgado_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
			{
				((LookUpEdit)sender).ClosePopup();
				((LookUpEdit)sender).EditValue = null;
			}
		}

		/// <summary>
		/// Loads the phases of expediente codigo/iyear, binding the id and fase columns of the
		/// table.
		/// </summary>
		private void cargarComboFase(string instancia, int numEmpresa, int codigo, int iyear)
		{
			DataTable dt = ServicioHistorial.obtenerFasesExpedientes(instancia, numEmpresa, codigo, iyear);
			mnTxtFase.CampoCombo.AsignarDataSource(dt,"id","fase");			
		}

		/// <summary>
		/// Finds the data row for the current key. A null key or a line missing from the source
		/// gives no row, and the case number is then emptied.
		/// </summary>
		private void cambiarValorNumAsunto()
		{
			DataRowView row = cbxJuzgado.Properties.GetDataSourceRowByKeyValue(cbxJuzgado.EditValue) as DataRowView;
			if (row != null)
			{
				mnTxtNumAsunto.Text = row["numasunto"].ToString();
			}
			else
			{
				mnTxtNumAsunto.Text = "";
			}
		}

		/// <summary>
		/// Reads the state table once and fills twelve combos from it. With bopcionespiaporempresa
		/// equal to 1 the states are read for numEmpresa.
		/// </summary>
		private void CargarComboboxEstados()
		{
			DataTable dt;

			if (configgen.bopcionespiaporempresa == 1)
				dt = ServicioComun.obtenerDatosComboValoresEstadoSegEmpresa(instancia, numEmpresa);
			else
				dt = ServicioComun.obtenerDatosComboValoresEstadoSeg(instancia);

			ColocarValoresEstados(mnCmbEstado.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado2.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado3.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado4.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado5.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado6.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado7.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado8.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado9.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado10.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado11.CampoCombo, dt);
			ColocarValoresEstados(mnCmbEstado12.CampoCombo, dt);
		}

		/// <summary>
		/// Expedientes and actuaciones both map to TABLA_COLORES. TABLA_COLORESBD is used only when
		/// esActuacion is false and esExpediente is false.
		/// </summary>
		public static void CargarComboColor(string instancia, ColorComboBox txt, bool esActuacion = true, bool esExpediente = false)
		{
			CargarComboColor(instancia, txt, esExpediente ? Colores.IdTipos.TABLA_COLORES : esActuacion ? Colores.IdTipos.TABLA_COLORES : Colores.IdTipos.TABLA_COLORESBD);
		}

		/// <summary>
		/// The static fields written here are what crearFormularioColores reads later when the
		/// combo opens the colour editor. Because of that, the most recent call decides which table
		/// and instance the editor uses.
		/// </summary>
		public static void CargarComboColor(string instancia, ColorComboBox txt, Colores.IdTipos tabla)
		{
			tablaFormularioColor = tabla;
			instanciaFormularioColor = instancia;
			txt.CargarComboColor(instancia, Colores.relacionTiposTabla[tablaFormularioColor].ToString(), crearFormularioColores);
		}

		/// <summary>
		/// Reads the static tipoTablaEstados, so the instance CargarComboEstadosCita must set it
		/// before this runs.
		/// </summary>
		private static void CargarComboEstadosCita(string instancia, int numEmpresa, ColorComboBox cmb)
		{
			cmb.CargarComboColor(instancia, tipoTablaEstados.ToString(), crearFormularioEstadosCita, true, numEmpresa);
		}

		/// <summary>
		/// A null tabla reuses the table stored by the last CargarComboColor call; a value given
		/// here replaces the stored one.
		/// </summary>
		public static Form crearFormularioColores(Colores.IdTipos? tabla = null)
		{
			tablaFormularioColor = tabla != null ? tabla.Value : tablaFormularioColor;
			frmEditarColor frm = new frmEditarColor(instanciaFormularioColor, tablaFormularioColor, true);
			return frm;
		}

		/// <summary>
		/// Ignores its tabla argument and opens the editor on tipoTablaEstados.
		/// </summary>
		public static Form crearFormularioEstadosCita(Colores.IdTipos? tabla = null)
		{
			Agenda.frmEstadosCita frm = new Agenda.frmEstadosCita(tipoTablaEstados);
			return frm;
		}

		/// <summary>
		/// The stored colour is converted with DelphiIntColorToColor before matching. If no item
		/// matches and the list is not empty, the first colour is selected, so the combo is never
		/// left blank.
		/// </summary>
		private void CargarComboColor()
		{
			CargarComboColor(AppContext.AppContext.instancia, cmbColor, true, false);
			cmbColor.SelectedValue = Modelo.Conversores.Colores.DelphiIntColorToColor(colorActuacion, true, true);
			if (cmbColor.Items.Count > 0 && cmbColor.SelectedIndex == -1) cmbColor.SelectedIndex = 0;
		}

		/// <summary>
		/// Appointment states use the segexp table for expedientes and segcli otherwise. A saved
		/// idEstadoCita is matched against item Ids, and an id with no matching item leaves the
		/// combo unselected.
		/// </summary>
		private void CargarComboEstadosCita()
		{
			pnlEstadoCita.Visible = mnEstadoCita.Visible = VerCampoEstadoCita;
			if (VerCampoEstadoCita)
			{
				tipoTablaEstados = esExpediente ? ServicioEstadosCita.TipoTablaEstados.segexp : ServicioEstadosCita.TipoTablaEstados.segcli;
				CargarComboEstadosCita(instancia, numEmpresa, mnEstadoCita.CampoColor);
				mnEstadoCita.CampoColor.KeyDown += CampoColor_KeyDown;
				if (actuacion != null && actuacion.idEstadoCita != null)
				{
					var elegido = mnEstadoCita.CampoColor.Items.Cast<ColorComboBox.ColorInfo>().FirstOrDefault(c => c.Id == actuacion.idEstadoCita.Value);
					if (elegido != null) mnEstadoCita.CampoColor.SelectedItem = elegido;
				}
			}
		}

		/// <summary>
		/// A default tariff is filled only for new records whose selected client has idTarifa. The
		/// id is also pushed to pnlPestañaConceptos, so the concepts tab uses the same tariff.
		/// </summary>
		private void CargarTarifas()
		{
			pnlTarifa.Visible = txtTarifa.Visible = VerCampoTarifa;
			if (VerCampoTarifa)
			{
				txtTarifa.CampoTexto.KeyPress += txtTarifa_event;
				txtTarifa.CampoTexto.DoubleClick += txtTarifa_event;
				if (crearNueva && clienteSeleccionado != null && clienteSeleccionado.idTarifa != null)
				{
					Modelo.Entidades.Generic.UsuX.tarifas tarifa = ServicioHistorial.BuscarTarifa(instancia, numEmpresa, clienteSeleccionado.idTarifa.Value);
					if (tarifa != null)
					{
						txtTarifa.CampoTexto.ValorInterno = tarifa.idTarifa;
						txtTarifa.CampoTexto.Text = tarifa.nombre;
						this.pnlPestañaConceptos.IdTarifa = tarifa.idTarifa;
					}
				}
			}
		}

		/// <summary>
		/// Backspace (char 8) clears the tariff on both the field and the concepts tab. Any
		/// printable key or a double-click opens the tariff picker. Other control characters do
		/// nothing. A pick is applied only if the dialog returns OK with a non-null id.
		/// </summary>
		private void txtTarifa_event(object sender, EventArgs e)
		{
			Comun.Facturas.Forms.frmTarifas frm = null;
			if (!(sender is MNTextEdit)) return;
			MNTextEdit txt = (MNTextEdit)sender;
			if (e.GetType() == typeof(KeyPressEventArgs))
			{
				var ex = (KeyPressEventArgs)e;
				if (ex.KeyChar == 8)
				{
					txt.ValorInterno = null;
					txt.Text = "";
					this.pnlPestañaConceptos.IdTarifa = null;
					return;
				}
				else if (!Char.IsControl(ex.KeyChar))
				{
					frm = new Comun.Facturas.Forms.frmTarifas(contexto, true);
				}
				else return;
			}
			else
			{
				frm = new Comun.Facturas.Forms.frmTarifas(contexto, true);
			}
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				if (frm.IdTarifaSeleccionada != null)
				{
					txt.ValorInterno = frm.IdTarifaSeleccionada;
					txt.Text = frm.NombreTarifaSeleccionada;
					this.pnlPestañaConceptos.IdTarifa = frm.IdTarifaSeleccionada;
				}
			}
		}

		/// <summary>
		/// Backspace closes the dropdown and sets SelectedIndex to -1, leaving no appointment state
		/// chosen.
		/// </summary>
		private void CampoColor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Back)
			{
				mnEstadoCita.CampoColor.DroppedDown = false;
				mnEstadoCita.CampoColor.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Items are plain strings built from two columns. For example, porcentaje 50 and valor
		/// "Pendiente" give "50% Pendiente". Clearing first means calling this again replaces the
		/// items instead of adding them twice.
		/// </summary>
		private void ColocarValoresEstados(ComboBox combo, DataTable datos)
		{
			combo.Items.Clear();
			foreach (DataRow dr in datos.Rows)
			{
				string porcentajeValor = Convert.ToInt32(dr["porcentaje"]) + "% " + dr["valor"];
				combo.Items.Add(porcentajeValor);
			}
		}
	}
}
