/*
 * Backs the history-entry edit form: it derives the line amount from units, price and discount,
 * and derives the cost breakdown and margin from that amount and the cost fields. It also keeps
 * payments and concepts in the in-memory lists `pagos` and `conceptos` and checks the calendar for
 * clashes. `cargarPredefinida` fills most fields from a predefined treatment, then recomputes
 * costs. It detaches the autoload handlers while it writes and reattaches them at the end. State
 * shared between methods includes `odont`, `unidades`, `preciocoste`, the cached
 * `etiquetasDientes` and the `cargandoFormulario` flag. `frmEditarHistorial_Load` clears
 * `cargandoFormulario`, and only after that do `calcularImporte` and `seleccionarArticulo` act.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo;
using Modelo.Servicios.ServicioUsuarios;
using Modelo.Contexto;
using Controles;
using Controles.IxraLix;
using Modelo.Servicios;
using Modelo.Servicios.ServicioAgenda;
using Comun.Auxiliar;
using System.Data;
using DevExpress.XtraEditors;
using Modelo.Auxiliar;
using Comun.Expedientes.Pestañas;
using Modelo.Conversores;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Gestor;

namespace Comun.Odontograma
{
	public partial class frmEditarHistorial : LorreVik
	{
		/// <summary>
		/// Returns true when no check applies (missing start or end time, or `agenda` not 1) or
		/// when the calendar service returns no events for the user in the interval; any returned
		/// row counts as a clash and gives false.
		/// </summary>
		private bool comprobarAgenda()
		{
			if (odont.horaInicio == null || odont.horaFinal == null || odont.agenda != 1)
				return true;
			// Builds the time on the day of `fechaAlta` from only the hour and minute of
			// `horaInicio`, with seconds forced to 0. For example, a start of 09:30:45 becomes
			// 09:30:00 on that day.
			DateTime horaInicio = new DateTime(odont.fechaAlta.Year, odont.fechaAlta.Month, odont.fechaAlta.Day, odont.horaInicio.Value.Hour, odont.horaInicio.Value.Minute, 0);
			DateTime horaFinal = new DateTime(odont.fechaAlta.Year, odont.fechaAlta.Month, odont.fechaAlta.Day, odont.horaFinal.Value.Hour, odont.horaFinal.Value.Minute, 0);
			// When editing, if the new start and end both fall inside the slot saved for this entry,
			// the calendar query is skipped. This stops the entry from clashing with its own saved
			// event. Only the two endpoints are tested against the saved range.
			if (!crear && inicioSalvado != null && finalSalvado != null && (horaInicio >= inicioSalvado && horaInicio <= finalSalvado && horaFinal >= inicioSalvado && horaFinal <= finalSalvado))
			{
				return true;
			}
			// Queries the events of `odont.codusu` between the two rebuilt times; the user code is
			// passed as a string.
			DataTable dt = Modelo.Factorias.Servicios.ServicioAgenda.obtenerEventosUsuario(instancia, numEmpresa,
				horaInicio, horaFinal, odont.codusu.ToString());
			if (dt.Rows.Count > 0)
				return false;
			return true;
		}

		/// <summary>
		/// Refills the tooth combo. The labels are loaded once and cached in `etiquetasDientes`,
		/// which `comprobarPiezaDental` also uses, so whichever method runs first does the fetch.
		/// </summary>
		private void colocarPiezas()
		{
			cbxDiente.Items.Clear();
			if (etiquetasDientes == null)
				etiquetasDientes = Auxiliar.Etiquetas.obtenerEtiquetasDientes(instancia, numEmpresa, IdOdontograma, modulo, adulto, true);
			foreach (string etiqueta in etiquetasDientes)
				cbxDiente.Items.Add(etiqueta);
		}

		/// <summary>
		/// Runs only when creating, with a price set, and when the apply-cost mode is not
		/// `ACTO_PREDEFINIDO`, whose cost comes from the predefined treatment instead.
		/// </summary>
		private void recalcularPrecioCoste()
		{
			if (crear && mnPrecio.Valor != null && cbxAplicarCoste.Text != ACTO_PREDEFINIDO)
			{
				// Carousel code 0 takes the hourly cost from the configuration; otherwise the
				// selected user's is used. A null `costehora` counts as 0. For example,
				// `costehora` 60 and `mnTiempo` 1800 give 60 * 1800 / 3600 = 30 before rounding.
				if (mnCarruselUsuarios.Codigo == 0)
					preciocoste = Contabilidad.redondearEuros((configuracion.costehora ?? 0) * (int)mnTiempo.Valor / 3600);
				else
				{
					Modelo.Entidades.subusu usu = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, mnCarruselUsuarios.Codigo);
					if (usu != null)
						preciocoste = Contabilidad.redondearEuros((usu.costehora ?? 0) * (int)mnTiempo.Valor / 3600);
				}
				// If the user lookup returned null, `preciocoste` keeps its earlier value and that
				// value is still written here.
				txtCosteActo.DecimalValue = preciocoste;
			}
		}
		/// <summary>
		/// Copies the act amount into the price field, adds up the ten cost fields, and derives the
		/// margin. For example, a price of 200 and total costs of 150 give a margin of 50 and 25%.
		/// </summary>
		private void calcularCostesTotales()
		{
			decimal costeTotal = 0;
			// Aplicar coste temporalmente desactiva el TextChanged para que no quede recalculado cuando no interesa,
			// por ejemplo cuando se carga una predefinida.
			txtCostePrecio.TextChanged -= txtCostePrecio_TextChanged;
			try
			{
				// `Convert.ToDecimal` turns a null value into 0; a value it cannot convert throws,
				// and the catch then sets 0.
				txtCostePrecio.DecimalValue = Convert.ToDecimal(mnImporte.Valor);
			}
			catch { txtCostePrecio.DecimalValue = 0m; }
			txtCostePrecio.TextChanged += txtCostePrecio_TextChanged;
			txtCosteTotalPrecio.DecimalValue = txtCostePrecio.DecimalValue;
			costeTotal = costeTotal + txtCosteActo.DecimalValue;
			costeTotal = costeTotal + txtCosteMateriales.DecimalValue;
			costeTotal = costeTotal + txtCosteAmortizacion.DecimalValue;
			costeTotal = costeTotal + txtCosteTerceros.DecimalValue;
			costeTotal = costeTotal + txtCosteOtros.DecimalValue;
			costeTotal = costeTotal + txtCosteLibre6.DecimalValue;
			costeTotal = costeTotal + txtCosteLibre7.DecimalValue;
			costeTotal = costeTotal + txtCosteLibre8.DecimalValue;
			costeTotal = costeTotal + txtCosteLibre9.DecimalValue;
			costeTotal = costeTotal + txtCosteLibre10.DecimalValue;
			txtCosteTotalCoste.DecimalValue = costeTotal;
			txtCosteTotalBeneficio.DecimalValue = txtCosteTotalPrecio.DecimalValue - costeTotal;
			// Guards the division. With a price of 0 the percentage is shown as 0 instead of
			// throwing.
			if (txtCosteTotalPrecio.DecimalValue != 0)
				txtCostePorBeneficio.DecimalValue = (txtCosteTotalBeneficio.DecimalValue / txtCosteTotalPrecio.DecimalValue) * 100;
			else txtCostePorBeneficio.DecimalValue = 0;
		}

		/// <summary>
		/// When `multiplicarImporte` is set, units follow the tooth count. The amount is units ×
		/// price × (1 − discount/100). For example, 3 units at 50 with 10% discount give 3 × 45 =
		/// 135.
		/// </summary>
		private void calcularImporte()
		{
			if (multiplicarImporte) unidades = unidadesDientes;
			//Actualizar el campo de las unidades
			mnUnidades.Valor = unidades;
			//Calcular el importe a partir del precio y el descuento
			if (!cargandoFormulario)
			{
				// A null price converts to 0 and a null discount is treated as 0. While
				// `cargandoFormulario` is true, only the units field is refreshed.
				decimal precio = Convert.ToDecimal(mnPrecio.Valor);
				mnImporte.Valor = unidades * (precio - (precio * (Convert.ToDecimal(mnDescuento.Valor ?? 0) / 100)));
			}
		}

		/// <summary>
		/// Fetches each cost caption from the field metadata of `segcli`, one service call per
		/// label, and then sets up the cost tab through `inicializarTabCostes`.
		/// </summary>
		private void ponerEtiquetas()
		{
			lblCosteMateriales.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcostemateriales", (int)TipoEtiqueta.campoLibre);
			lblCosteAmortizacion.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteamortizacion", (int)TipoEtiqueta.campoLibre);
			lblCosteTerceros.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteterceros", (int)TipoEtiqueta.campoLibre);
			lblCosteLibre6.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre6", (int)TipoEtiqueta.campoLibre);
			lblCosteLibre7.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre7", (int)TipoEtiqueta.campoLibre);
			lblCosteLibre8.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre8", (int)TipoEtiqueta.campoLibre);
			lblCosteLibre9.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre9", (int)TipoEtiqueta.campoLibre);
			lblCosteLibre10.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre10", (int)TipoEtiqueta.campoLibre);
			lblCosteTotalPrecio.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcostetotalprecio", (int)TipoEtiqueta.campoLibre);
			lblCosteTotalCoste.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcostetotalcoste", (int)TipoEtiqueta.campoLibre);
			lblCosteTotalBeneficio.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcostetotalbeneficio", (int)TipoEtiqueta.campoLibre);
			lblCostePorBeneficio.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteporbeneficio", (int)TipoEtiqueta.campoLibre);
			lblAplicarCoste.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "aplicarcoste", (int)TipoEtiqueta.campoLibre);
			lblCosteOtros.Text = Modelo.Auxiliar.Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteotros", (int)TipoEtiqueta.campoLibre);
			inicializarTabCostes();
		}

		/// <summary>
		/// Binds a fresh copy of the list so the grid notices changes. While any concept exists,
		/// price and discount are read-only because the amount is driven by `actualizarImporte`.
		/// </summary>
		private void cargarConceptos()
		{
			dgvConceptos.DataSource = new List<segodontconcepto>(conceptos);
			mnPrecio.SoloLectura = (conceptos.Count > 0);
			mnDescuento.SoloLectura = (conceptos.Count > 0);
		}

		/// <summary>
		/// Sums the concept prices and clears price and discount. An empty list gives 0. Rounding
		/// is to even: 12.345 + 10 = 22.345, which rounds to 22.34.
		/// </summary>
		private void actualizarImporte()
		{
			decimal importe = 0m;

			foreach (segodontconcepto concepto in conceptos)
				importe += concepto.precio;
			mnPrecio.Text = "";
			mnDescuento.Text = "";
			mnImporte.Valor = System.Math.Round(importe, 2);
		}
		/// <summary>
		/// Binds a new list copy so rows added to `pagos` by `salvarPago` show up after rebinding.
		/// </summary>
		private void cargarPagos()
		{
			dgvPagosParciales.DataSource = new List<segodontentrada>(pagos);
		}
		/// <summary>
		/// The attachments tab shows only when the config flag is on, the entry is not a budget,
		/// and `tipoHistorial` is 0. Loading also needs a client code above 0, and `dfechaact` and
		/// `linea` must have values because `.Value` throws otherwise.
		/// </summary>
		private void cargarAdjuntos()
		{
			bool visible = ConfigOdont.MostrarAdjuntosTratamiento && !EsPresupuesto && tipoHistorial == 0;
			tabAdjuntos.PageVisible = visible;
			if (visible && odont != null && odont.icodcli > 0)
			{
				pnlPestañaDocumentacion.CargarAdjuntosTratamiento(contexto, odont.id, odont.icodcli.Value, odont.dfechaact.Value, odont.linea.Value);
			}
		}
		/// <summary>
		/// Saves new attachments only when the entry has a client code. The entry's date, line and
		/// id go along to link them.
		/// </summary>
		private void guardarAdjuntos()
		{
			if (odont.icodcli.HasValue)
				pnlPestañaDocumentacion.grabarAdjuntosNuevaSegodont(odont.icodcli.Value, odont.dfechaact.Value, odont.linea.Value, odont.id);
		}

		/// <summary>
		/// An `indice` of −1 means a new payment; 0 or more edits, in place, the object bound to
		/// that grid row. Any other negative value fills a new object that is neither added nor
		/// saved.
		/// </summary>
		private void salvarPago(int indice, string descripcion, decimal importe, DateTime fecha, int? codusu,string formacobro,string ctacaja)
		{
			segodontentrada pago = new segodontentrada();
			bool insertar = indice == -1;
			if (indice >= 0)
				pago = (segodontentrada)dgvPagosParciales.Rows[indice].DataBoundItem;
			pago.fecha = fecha;
			pago.importe = importe;
			pago.codusu = codusu;
			pago.descripcion = descripcion;
			pago.formacobro = formacobro;
			pago.ctacaja = ctacaja;
			// The payment is written to the database only when the entry already has an id.
			// Otherwise it lives only in `pagos`, and new payments are appended there in both
			// cases.
			if (odont.id > 0)
			{
				pago.idsegodont = odont.id;
				if (insertar)
					Modelo.Factorias.Servicios.ServicioOdontogramas.crearActuEntrada(instancia, numEmpresa, pago, odont);
				else
					Modelo.Factorias.Servicios.ServicioOdontogramas.actualizarActuEntrada(instancia, numEmpresa, pago);
			}
			if (insertar) pagos.Add(pago);
		}
		/// <summary>
		/// Does nothing while the form loads. `idArticulo` is cleared first, so cancelling the
		/// dialog leaves no article linked. The picker opens only for concept index 1, which is
		/// supplies.
		/// </summary>
		private void seleccionarArticulo()
		{
			if (cargandoFormulario) return;
			idArticulo = null;
			if (mnConcepto.CampoCombo.SelectedIndex == 1)
			{
				using (frmSeleccionarArticulos frm = new frmSeleccionarArticulos(instancia, numEmpresa))
				{
					DialogResult dialog = frm.ShowDialog();
					if (dialog == DialogResult.OK)
					{
						articulos art = frm.ArticuloSeleccionado;
						if (art != null)
						{
							// A chosen article resets units to 1 and takes its cost price, rounded
							// to two decimals, as the price. A null cost price clears the price.
							unidades = 1;
							idArticulo = art.id;
							tipounidad = art.tipounidad;
							mnDescripcion.Text = art.descripcion;
							mnReferencia.Text = art.referencia;
							if (art.preciocoste != null)
								mnPrecio.Valor = System.Math.Round(art.preciocoste.Value, 2);
							else mnPrecio.Valor = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Keeps the reminders tab in step with `chkAgenda`. The `Contains` checks stop it from
		/// being added twice or removed when absent.
		/// </summary>
		private void activarDesactivarRecordatorios()
		{
			if (chkAgenda.Checked && !tabGrupos.Contains(tabRecordatorios))
				tabGrupos.TabPages.Add(tabRecordatorios);

			if (!chkAgenda.Checked && tabGrupos.Contains(tabRecordatorios))
				tabGrupos.TabPages.Remove(tabRecordatorios);

		}
		/// <summary>
		/// Exits when the modify button is disabled or no row is selected. Changes are saved only
		/// if the dialog returns OK and `comprobarImportes` is accepted, and the grid is then
		/// rebound.
		/// </summary>
		private void editarPagoParcial()
		{
			if (!btnModPago.Enabled || dgvPagosParciales.SelectedRows.Count == 0) return;

			segodontentrada pago = (segodontentrada)dgvPagosParciales.SelectedRows[0].DataBoundItem;
			using (frmAltaPago frm = new frmAltaPago(instancia, numEmpresa, sesion, pago.descripcion, pago.importe, pago.fecha, pago.codusu, pago.formacobro, pago.ctacaja))
			{
				if (frm.ShowDialog() == DialogResult.OK && comprobarImportes(frm.Importe))
				{
					salvarPago(dgvPagosParciales.SelectedRows[0].Index, frm.Descripcion, frm.Importe, frm.Fecha, frm.Codusu,frm.FormaCobro,frm.ctacaja);
					cargarPagos();
				}
			}
		}
		private void editarConcepto()
		{
			if (dgvConceptos.SelectedRows.Count == 0)
				return;
			// The dialog receives the bound concept object itself; on OK the grid is rebound so
			// the changes show.
			segodontconcepto concepto = (segodontconcepto)dgvConceptos.SelectedRows[0].DataBoundItem;
			frmAltaConcepto frm = new frmAltaConcepto(instancia, numEmpresa, sesion);
			frm.Concepto = concepto;
			DialogResult dialog = frm.ShowDialog();
			if (dialog == DialogResult.OK)
				cargarConceptos();
		}
		/// <summary>
		/// Warns when the amount already paid plus the new amount exceeds the act amount, for act
		/// amounts of 0 or more. For example, 80 paid plus 50 new against an act of 100 asks the
		/// user, and answering No returns false.
		/// </summary>
		private bool comprobarImportes(decimal importe)
		{
			decimal importePagado = obtenerImportePagado() + importe;
			decimal importeActo = Convert.ToDecimal(mnImporte.Valor);
			if (importeActo >= 0 && importeActo < importePagado)
			{
				string mensaje = string.Format("El importe cobrado ({0}) es mayor que el importe de la actuación ({1}). Desea continuar?", importePagado, importeActo);
				if (MessageBox.Show(mensaje, "Importes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Adds up every payment in `pagos`, with 0 for an empty list.
		/// </summary>
		private decimal obtenerImportePagado()
		{
			decimal importePagado = 0.0m;
			foreach (segodontentrada pago in pagos)
				importePagado += pago.importe;
			return importePagado;
		}

		private void OcultarCamposEstadoAnterior()
		{
			panelFila3.Visible = false;
		}
		/// <summary>
		/// The zone combo is enabled only when the treatment has a zone type, and the zone button
		/// shows a hand cursor only then.
		/// </summary>
		private void cbxZonaSetEnabled()
		{
			bool activar = (TipoZona != Modelo.Odontogramas.TipoZonaTratamiento.SinZona);
			cbxZona.Enabled = activar;
			btnZona.Cursor = (activar) ? Cursors.Hand : Cursors.Arrow;
		}
		private void mnCarruselUsuarios_UsuarioChanged(object sender, EventArgs e)
		{
			recalcularPrecioCoste();
		}

		/// <summary>
		/// An empty tooth text is accepted. Any other text must be one of the cached labels, and if
		/// it is not, the user is told and false is returned.
		/// </summary>
		private bool comprobarPiezaDental()
		{
			if (String.IsNullOrWhiteSpace(cbxDiente.Text))
				return true;
			//Comprobamos que el texto del combo esta dentro de la lista
			if (etiquetasDientes == null)
				etiquetasDientes = Auxiliar.Etiquetas.obtenerEtiquetasDientes(instancia, numEmpresa, IdOdontograma, modulo, adulto, true);

			bool contenido = etiquetasDientes.Contains(cbxDiente.Text);
			if (!contenido) Comun.Auxiliar.MessageBoxHelper.ShowInfo("La pieza seleccionada no es válida");
			return contenido;
		}
		/// <summary>
		/// Pairs with `DesactivarEventosAutocargaPredefinido`. Calls must alternate, since
		/// attaching twice would run each handler twice.
		/// </summary>
		private void ActivarEventosAutocargaPredefinido()
		{
			mnReferencia.CampoTexto.TextChanged += mnReferencia_Changed;
			mnDescripcion.CampoAutoCompletado.ElementoSeleccionado += CargarPredefinidaPorDescripcion;
		}
		/// <summary>
		/// Used by `cargarPredefinida` so that its own writes to reference and description do not
		/// fire these handlers.
		/// </summary>
		private void DesactivarEventosAutocargaPredefinido()
		{
			mnReferencia.CampoTexto.TextChanged -= mnReferencia_Changed;
			mnDescripcion.CampoAutoCompletado.ElementoSeleccionado -= CargarPredefinidaPorDescripcion;
		}
		/// <summary>
		/// Hides the cost tab unless configured, always removes the concepts tab, and picks the
		/// first apply-cost option when none is set.
		/// </summary>
		private void frmEditarHistorial_Load(object sender, EventArgs e)
		{
			if (configuracion.bverpestanacostes != 1)
				if (tabGrupos.TabPages.Contains(tabCostes))
					tabGrupos.TabPages.Remove(tabCostes);
			if(tabGrupos.TabPages.Contains(tabConceptos))
				tabGrupos.TabPages.Remove(tabConceptos);
			#region aplicarcoste
			if (cbxAplicarCoste.Text == "") cbxAplicarCoste.SelectedIndex = 0;

			#endregion
			ponerEtiquetas();
			// Clearing this flag enables price calculation in `calcularImporte` and article
			// selection.
			cargandoFormulario = false;
			if (ConfigOdont != null && !ConfigOdont.MostrarUnidadesOdonto)
				mnUnidades.Visible = false;

			panelCobrar.Visible = !EsPresupuesto;
			if (crear)
				Text = "Nuevo Tratamiento";
			mnTipoOdontograma.Visible = ConfigOdont.MostrarTipoOdontograma;

			if (ConfigOdont.MostrarCampoDiente)
			{
				label5.Text = "Diente";
			}

			// The tab manager is built for this entry's id before its custom tabs are loaded.
			gestorPestañas = new GestorPestañas(tabGrupos, TipoGestorPestaña.Tratamientos, ModulosControl.frmEditarHistorial, 9, (long)IdSegodont);

			//Cargar pestañas personalizadas
			gestorPestañas.persoPesManager.CargarPestañasPersonalizadas(IdSegodont, true);
            MostrarPestañaImpCir();
        }

		/// <summary>
		/// When focus came from a click, the first MouseUp selects all the text. The
		/// `alreadyFocused` flag keeps later clicks from overriding a drag selection.
		/// </summary>
		private void txt_MouseUp(object sender, MouseEventArgs e)
		{
			MaskedTextBox txtControl = (MaskedTextBox)sender;
			// Web Ref: http://support.microsoft.com/?scid=kb%3Ben-us%3B126116&x=8&y=18

			if (!alreadyFocused)
			{
				// The user has not done a drag to select a portion of the text.

				// Flag that the Click event will be handled, so that it does not reset the selection.
				alreadyFocused = true;
				txtControl.SelectAll();
			}

		}
		/// <summary>
		/// Focus gained with no mouse button down (for example by Tab) selects all at once and
		/// marks the control as handled.
		/// </summary>
		private void txt_GotFocus(object sender, EventArgs e)
		{
			MaskedTextBox mtxtAux = (MaskedTextBox)sender;
			// Check to see if focus was gained via the Tab key versus being clicked.

			if (MouseButtons == MouseButtons.None)
			{
				mtxtAux.SelectAll();
				alreadyFocused = true; // Handle Got Focus so that text is not reselected during MouseUp.

			}
		}

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			aceptar();
		}
		private void btnPredefinidas_Click(object sender, EventArgs e)
		{

			// CONCEPTO
			// 0 es el código de los servicios
			// 1 es el código de suministros
			//Si la opcion es suministros(Articulos)
			if (mnConcepto.CampoCombo.SelectedIndex == 1) seleccionarArticulo();
			else
			{
				// The tree picker is used only when tree mode is on and the tariff-management
				// setting is 1. Otherwise the flat picker is shown.
				if (Modelo.Odontogramas.Auxiliar.Config.ArbolPredefinidas && configuracion.bvergesttarfodont == 1)
				{
					using (frmArbolPredefinida frm = new frmArbolPredefinida(contexto, sesion))
					{
						// Visualizamos el formulario con los dientes que tenemos marcados
						if (frm.ShowDialog() == DialogResult.OK)
						{
							cargarPredefinida(frm.Predefinida);
                            // The tree dialog's amount overrides the price set by
                            // `cargarPredefinida`, and a null amount clears it.
                            if (frm.Importe != null)
                                mnPrecio.Valor = System.Math.Round(frm.Importe.Value, 2).ToString();
                            else
                                mnPrecio.Valor = null;
						}
					}
				}
				else
				{
					using (frmSeleccionarPredefinida frm = new frmSeleccionarPredefinida(contexto, sesion))
					{
						// Visualizamos el formulario con los dientes que tenemos marcados
						if (frm.ShowDialog() == DialogResult.OK)
						{
							cargarPredefinida(frm.Predefinida);
						}
					}
				}
			}
		}

		/// <summary>
		/// Handlers are detached at the start and reattached at the end. An exception in between
		/// would leave them detached.
		/// </summary>
		private void cargarPredefinida(predodont predefinida)
		{
			DesactivarEventosAutocargaPredefinido();
			// An empty code maps to action 30; otherwise the code text is parsed as an integer.
			AccionSeleccionada = (Modelo.Odontogramas.Accion)(string.IsNullOrEmpty(predefinida.codigo) ? 30 : Int32.Parse(predefinida.codigo));

			ZonaSeleccionada = predefinida.cara;
			//Borramos el array por si habia algo recogido
			piezasSeleccionadas.Clear();
			colocarTextoPiezas();
			cbxDiente.SelectedItem = (predefinida.diente == null) ? (string)null : predefinida.diente.Value.ToString();

			// `info` lists pieces separated by '|', so "11|12" adds two pieces and switches from
			// the single-tooth combo to the pieces text.
			if (!string.IsNullOrEmpty(predefinida.info))
			{
				cbxDiente.Visible = false;

				txtPiezas.Visible = true;
				string[] dientesPredef = predefinida.info.Split('|');
				foreach (String diente in dientesPredef)
					piezasSeleccionadas.Add(diente);
				colocarTextoPiezas();
				switch (predefinida.AltaBloque)
				{
					// With block mode 1, units become the piece count, or 1 if there are none, and
					// the amount is recalculated at once. Mode 2 only sets `altabloque`.
					case 1:
						unidades = piezasSeleccionadas.Count > 0 ? piezasSeleccionadas.Count : 1;
						unidadesDientes = unidades;
						calcularImporte();
						break;

					case 2:
						//Ya se calcula automaticamente en la aceptacion
						altabloque = true;
						break;
					default:
						break;
				}
			}

			mnDescripcion.Text = predefinida.descripcion;
			mnConcepto.Valor = predefinida.concepto;
			mnReferencia.Text = predefinida.referencia;
			idpredodont = predefinida.id;
			ManualBindings.asignarNota(txtNotas, predefinida.notas);
			unidades = 1;
			// The price is null when `importe` is null; otherwise it is `importefinal` rounded to
			// two decimals.
			mnPrecio.Valor = ((predefinida.importe == null) ? (decimal?)null : Math.Round(predefinida.importefinal.Value, 2));
			if (predefinida.tiempoPrevisto != null)
			{
				mnTiempoPrevisto.Valor = predefinida.tiempoPrevisto;
				mnTiempo.Valor = predefinida.tiempoPrevisto;
				txtTiempo_Leave(null,null);
			}
			else mnTiempoPrevisto.Valor = 0;
			// This can only switch the calendar on, never off, and only when the checkbox is
			// enabled and unchecked.
			if (chkAgenda.Enabled && !chkAgenda.Checked)
				chkAgenda.Checked = predefinida.agenda == 1 || baltatratamiento || bmodiftratamiento;

			idArticulo = predefinida.idArticulo;

			#region aplicarcoste
			cbxAplicarCoste.Text = predefinida.aplicarcoste;
			if (predefinida.fcostemateriales != null)
				txtCosteMateriales.DecimalValue = predefinida.fcostemateriales.Value;
			if (predefinida.fcosteamortizacion != null)
				txtCosteAmortizacion.DecimalValue = predefinida.fcosteamortizacion.Value;
			if (predefinida.fcosteterceros != null)
				txtCosteTerceros.DecimalValue = predefinida.fcosteterceros.Value;
			if (predefinida.fcosteotros != null)
				txtCosteOtros.DecimalValue = predefinida.fcosteotros.Value;

			if (predefinida.fcampolibre6 != null) txtCosteLibre6.DecimalValue = predefinida.fcampolibre6.Value;
			if (predefinida.fcampolibre7 != null) txtCosteLibre7.DecimalValue = predefinida.fcampolibre7.Value;
			if (predefinida.fcampolibre8 != null) txtCosteLibre8.DecimalValue = predefinida.fcampolibre8.Value;
			if (predefinida.fcampolibre9 != null) txtCosteLibre9.DecimalValue = predefinida.fcampolibre9.Value;
			if (predefinida.fcampolibre10 != null) txtCosteLibre10.DecimalValue = predefinida.fcampolibre10.Value;


			// The stored cost price is taken only in `ACTO_PREDEFINIDO` mode; otherwise
			// `preciocoste` keeps its current value.
			if (cbxAplicarCoste.Text == ACTO_PREDEFINIDO && predefinida.preciocoste != null)
			{
				preciocoste = predefinida.preciocoste.Value;
				txtCosteActo.DecimalValue = preciocoste;
			}

			// Costs are totalled first, then the time handler runs, then the price text and act
			// cost are written back.
			calcularCostesTotales();
			txtTiempo_Leave(null, null);
			txtCostePrecio.Text = mnPrecio.Text;
			txtCosteActo.DecimalValue = preciocoste;
		
			// The act cost can be edited, and reached by Tab, only in `ACTO_PREDEFINIDO` mode.
			txtCosteActo.ReadOnly = cbxAplicarCoste.Text != ACTO_PREDEFINIDO;
			txtCosteActo.TabStop = cbxAplicarCoste.Text == ACTO_PREDEFINIDO;
			#endregion

			//Aunque las estructuras sean prácticamente iguales
			//Se han guardado en tablas separadas y en un futuro
			//podrían sufrir cambios independientes
			List<predodontconcepto> conceptosPred = new List<predodontconcepto>();
			conceptosPred = Modelo.Factorias.Servicios.ServicioOdontogramas.obtenerConceptosPredefinidos(instancia, numEmpresa, predefinida.id);

			// The concept list is replaced only when the predefined treatment has concepts.
			// Otherwise the current `conceptos` stay.
			if (conceptosPred.Count > 0)
			{
				conceptos = new List<segodontconcepto>();
				foreach (predodontconcepto c in conceptosPred)
				{
					segodontconcepto conceptoODont = new segodontconcepto();
					//La relación con el segodont deberia ser a través del fichero {seg/rep}odont
					conceptoODont.idsegodont = odont.id;
					conceptoODont.precio = c.precio;
					conceptoODont.descripcion = c.descripcion;
					conceptos.Add(conceptoODont);
				}
			}
			// The predefined user is applied only when `bagenda` is false.
			if (predefinida.codusu != null && !bagenda)
				mnCarruselUsuarios.Codigo = predefinida.codusu.Value;

			mnTipoOdontograma.Text = predefinida.TipoOdontograma;

			ActivarEventosAutocargaPredefinido();
		}

		/// <summary>
		/// In treatment add/modify mode, cancelling ends the whole application through
		/// `Application.Exit`; otherwise it just closes this dialog as cancelled.
		/// </summary>
		private void btnCancelar_Click(object sender, EventArgs e)
		{
			if (baltatratamiento || bmodiftratamiento) Application.Exit();
			else DialogResult = DialogResult.Cancel;
		}
	}
}
