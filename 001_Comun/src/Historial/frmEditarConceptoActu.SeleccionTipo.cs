/*
 * Lets the user fill the concept being edited from predefined catalogues, adjust the form's panels
 * and default accounts to the chosen concept type, and keep the amount recalculated when price,
 * IVA or IRPF change. btnDescripcionClick opens a selector for the current type. A single chosen
 * row fills the form's own controls and the shared concepto. Several rows are turned into new
 * Concepto objects in _Conceptos, and the form then closes with OK. btnAranceles_Click follows the
 * same pattern. comboTipo_SelectedIndexChanged has to run before these handlers make sense,
 * because it shows or hides the panels and accounts that they write into.
 */
using Modelo.DAOs.Factorias;
using Comun.Facturas.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.IxraLix;

using System.Linq;
using Modelo.Contexto;
using Modelo.Entidades;
using Comun.Informes;
using DevExpress.Charts.Native;

namespace Comun.Historial
{
	public partial class frmEditarConceptoActu : MNAdjustableForm
	{
		#region Eventos

		/// <summary>
		/// Botón junto al apartado de descripción al que, dependiendo del estado en el que se encuentre el form
		/// al abrirlo adquiere distintas funcionalidades
		/// </summary>
		private void btnDescripcionClick(object sender, EventArgs e)
		{
			// Only one of the two selector windows is ever created. Which one is not null decides
			// how the result is read further down.
			frmSeleccionItemPredefinido frmSeleccion = null;
			frmActuacionesPredefinidas frmActuacionesPrefedinidas = null;
			List<DataRow> dataPredef;     //para recoger el listado de DataRows que nos devuelva frmSelArticulo
			actuaci actuacionSeleccionada = null;
			decimal? precio;
			//Esta será la ventana que se abre y nos permite seleccionar cada uno de los tipos
			if (esArticulos)
			{
				frmSeleccion = new frmSeleccionItemPredefinido(contexto, TipoPredefinido.Articulos, true);
			}
			else if (esHonorario || esDerecho)
			{
				// Honorarios and derechos use the predefined-actuaciones window when
				// bveractupredef is set or the window shows an Actuacion. Otherwise they use the
				// generic selector with the Honorarios list, so derechos are also picked from that
				// list.
				if (configuracion.bveractupredef || TipoVentana == EVisualizacion.Actuacion)
				{
					frmActuacionesPrefedinidas = new frmActuacionesPredefinidas(contexto, null);
				}
				else frmSeleccion = new frmSeleccionItemPredefinido(contexto, TipoPredefinido.Honorarios, true);
			}
			else if (esGasto)
			{
				frmSeleccion = new frmSeleccionItemPredefinido(contexto, TipoPredefinido.Gastos, true);
			}
			else if (esSuplidos)
			{
				frmSeleccion = new frmSeleccionItemPredefinido(contexto, TipoPredefinido.Suplido, true);
			}
			else return;

			// Both results are reset here, so a cancelled dialog leaves them null. In that case
			// only the unit default below is applied before the method ends.
			dataPredef = null;
			actuacionSeleccionada = null;
			if (frmSeleccion != null)
			{
				if (frmSeleccion.ShowDialog() == DialogResult.OK)
					dataPredef = frmSeleccion.RowItemsSeleccionados;
			}
			else if (frmActuacionesPrefedinidas != null)
			{
				if (frmActuacionesPrefedinidas.ShowDialog() == DialogResult.OK)
				{
					actuacionSeleccionada = frmActuacionesPrefedinidas.EntidadActuacionSeleccionada;
				}
			}

			precio = null;
			// Zero units become 1 without raising change events, even after a cancel, so any price
			// assigned later is multiplied by at least one unit.
			if (txtUnidad.CampoNumero.DecimalValue == 0)
				asignarUnidadesSinEvento(1);
			
			if (dataPredef != null)
			{
				// With one row, the form's controls and its own concepto field are filled and the
				// form stays open. With several rows, separate Concepto objects are built and the
				// form closes.
				if (dataPredef.Count == 1) //Caso En el que solo se ha seleccionado una fila
				{
					DataRow titem = dataPredef[0];


					txtDescripcion.Valor = FactoriaConexionSqlServer.getNullableString(titem["descripcion"]);

					// The referencia column is looked up first because not every predefined list
					// has it. By contrast, notas and tipounidad are read unconditionally for
					// articulos and honorarios.
					if (titem.Table.Columns.Contains("referencia"))
						txtReferencia.Valor = FactoriaConexionSqlServer.getNullableString(titem["referencia"]);

					if (esArticulos || esHonorario)
					{
						//Hacemos que cuando no seleccionemos las notas o estas queden a null, los datos introducidos en el
						//textbox de notas al seleccionar un anterior artículo esto quitarlo
						asignarnotas(concepto.notas + FactoriaConexionSqlServer.getNullableString(titem["notas"]));

						cbxUnidades.CampoCombo.Text = FactoriaConexionSqlServer.getNullableString(titem["tipounidad"]);
						//COMPROBACION PARA SABER SI HAY QUE COGER CUENTAS IVA E IRPF PREDEFINIDAS DE PRECIONES O DE ARTICULOS
						
						if (ctaIVA.Visible)
							AsignarPorIvaPredefinido(FactoriaConexionSqlServer.getNullableString(titem["ctaiva"]));
						// The IRPF account is copied only when IRPF is shown in the configuration
						// and the row has a non-empty ctairpf. The combo is then selected using
						// that account converted to Int64.
						if (configuracion.bverfactirpf == 1 &&
							!string.IsNullOrEmpty(FactoriaConexionSqlServer.getNullableString(titem["ctairpf"])))
						{
							ctaIRPF.Cuenta = FactoriaConexionSqlServer.getNullableString(titem["ctairpf"]);
							cbirpf.CampoCombo.SelectedValue = Convert.ToInt64(ctaIRPF.Cuenta);
						}
						if(pnlReferencia.Visible)
                            txtReferencia.Text = FactoriaConexionSqlServer.getNullableString(titem["referencia"]);

					}
					// Supplied-expense accounts are only touched when PGC accounting is on. A
					// non-blank row cuenta wins. Otherwise an empty ctaSuplido falls back to the
					// ctasuplidos default. The contrapartida is always overwritten, even with
					// null.
					if (esSuplidos)
					{
						if (configuracion.bverContPGC == 1)
						{
							string cuenta = FactoriaConexionSqlServer.getNullableString(titem["cuenta"]);
							if (!string.IsNullOrWhiteSpace(cuenta))
								ctaSuplido.Cuenta = cuenta;
							else
							{
								if (string.IsNullOrWhiteSpace(ctaSuplido.Cuenta) && !string.IsNullOrWhiteSpace(ctasuplidos))
									ctaSuplido.Cuenta = ctasuplidos;
							}

							ctaContraPartida.Cuenta = FactoriaConexionSqlServer.getNullableString(titem["contrapartida"]);
						}
					}
					if (esArticulos)
					{
						// Articles take their price from preciovenSI and link both the concepto
						// and the lot panel to the article id. bhonoarticulo = 1 marks the line as
						// an article.
						precio = FactoriaConexionSqlServer.getNullableDecimal(titem["preciovenSI"]);

						concepto.idarticulo = pnlLote.idarticulo = Convert.ToInt32(titem["id"]);
						concepto.bhonoarticulo = 1;

						// In PrevisionCobros the article's sales account is used; every other
						// window uses the purchase account.
						if(TipoVentana==EVisualizacion.PrevisionCobros)
							ctaIngresoGasto.Cuenta = FactoriaConexionSqlServer.getNullableString(titem["ctaartvta"]);
						else
							ctaIngresoGasto.Cuenta = FactoriaConexionSqlServer.getNullableString(titem["ctaartcom"]);


						pnlLote.idalmacen = FactoriaConexionSqlServer.getNullableInt(titem["idalmacen"]);
					}
					else if (esHonorario || esDerecho || esGasto)
					{
						// Honorarios, derechos and gastos take their price from importe and clear
						// any article link. This keeps a previously chosen article from staying
						// attached.
						precio = FactoriaConexionSqlServer.getNullableDecimal(titem["importe"]);

						concepto.idarticulo = pnlLote.idarticulo = null;
						concepto.bhonoarticulo = null;


						concepto.indicehono = FactoriaConexionSqlServer.getNullableInt(titem["indice"]);
						concepto.ordenhono = FactoriaConexionSqlServer.getNullableInt(titem["orden"]);

						concepto.descriphono = FactoriaConexionSqlServer.getNullableString(titem["descripcion"]);
						concepto.referencia = FactoriaConexionSqlServer.getNullableString(titem["referencia"]);

						if (titem.Table.Columns.Contains("ctapreser"))
							ctaIngresoGasto.Cuenta = FactoriaConexionSqlServer.getNullableString(titem["ctapreser"]);
						
						// For gastos, the received-invoice expense and IVA accounts are filled
						// only when the row has those columns.
						if(esGasto)
						{
							if (titem.Table.Columns.Contains("ctagasto"))
								ctaGastoFR.Cuenta = FactoriaConexionSqlServer.getNullableString(titem["ctagasto"]);
							if (titem.Table.Columns.Contains("ctaiva"))
								ctaIvaSopFR.Cuenta = FactoriaConexionSqlServer.getNullableString(titem["ctaiva"]);
						}

                        // Chapter and subchapter are copied by text, so they only show if the
                        // combos already contain those entries.
                        if (mostrarCapituloConcepto)
 		                {
		                    if (titem.Table.Columns.Contains("capituloconcepto"))
		                        cbCapituloConcepto.CampoCombo.Text = FactoriaConexionSqlServer.getNullableString(titem["capituloconcepto"]);
		                    if (titem.Table.Columns.Contains("subcapitulo"))
		                        cbSubCapituloConcepto.CampoCombo.Text = FactoriaConexionSqlServer.getNullableString(titem["subcapitulo"]);
		                }

					}
					
					if ((esHonorario || esGasto || esSuplidos) && mostrarArea)
						cbArea.CampoCombo.Text = FactoriaConexionSqlServer.getNullableString(titem["area"]);
				}
				
				else
				{
                   
					// Each selected row becomes a new Concepto in _Conceptos for the caller. An
					// empty list skips the loop but still closes the form with OK.
					if (dataPredef.Count > 0)    //Caso en el que se seleccionen varias filas
					{
						
						//asignar precios, tipo de de unidad y descripción en el caso de seleccionar más de una fila
						foreach (DataRow titem in dataPredef)
						{


							// This local concepto hides the form's concepto field, so nothing in
							// the loop changes the concepto being edited.
							Concepto concepto = new Concepto();
							if (esArticulos)
							{
                                // A missing price becomes 0. This keeps baseImponible non-null for
                                // the arithmetic below.
                                concepto.baseImponible = FactoriaConexionSqlServer.getNullableDouble(titem["preciovenSI"]) ?? 0;
							}
							else
								concepto.baseImponible = FactoriaConexionSqlServer.getNullableDouble(titem["importe"]) ?? 0;

							concepto.descripcion = FactoriaConexionSqlServer.getNullableString(titem["descripcion"]);
                            // precio is base times unidades. unidades comes from the new Concepto,
                            // not from the form's txtUnidad.
                            if (concepto != null && concepto.baseImponible!= null && concepto.baseImponible >= 0)
							    concepto.precio = Convert.ToDecimal(concepto.baseImponible) * Convert.ToDecimal(concepto.unidades);

							concepto.notas = FactoriaConexionSqlServer.getNullableString(titem["notas"]);

							// Gastos and suplidos skip tipounidad. Gastos are flagged instead with
							// honogasto = 1.
							if (!esGasto && !esSuplidos)
								concepto.tipounidad = FactoriaConexionSqlServer.getNullableString(titem["tipounidad"]);
							else if (esGasto)
								concepto.honogasto = 1;

							if (!esSuplidos)
							{
								// The IVA and IRPF percentages are resolved from the row's
								// accounts. Each total is then base × percentage / 100. Example:
								// base 200 with 21% IVA gives totalIva 42, and 15% IRPF gives
								// totalIrpf 30.
								concepto.ctaiva = FactoriaConexionSqlServer.getNullableString(titem["ctaiva"]);
								// asignamos aunque ya se ha hecho mediante la linea anterior como solución temporal.
								concepto.asignarIva(instancia, numEmpresa, "");
								concepto.ctairpf = FactoriaConexionSqlServer.getNullableString(titem["ctairpf"]);
								concepto.asignarIrpf(instancia, numEmpresa, "");
								concepto.totalIva = Convert.ToDecimal(concepto.baseImponible) * Convert.ToDecimal(concepto.iva) / 100;
								concepto.totalIrpf = Convert.ToDecimal(concepto.baseImponible) * Convert.ToDecimal(concepto.irpf) / 100;
								concepto.referencia = FactoriaConexionSqlServer.getNullableString(titem["referencia"]);
							}
							else
							{
								// Suplidos carry a provider account and a counter account instead
								// of tax accounts, and get no IVA or IRPF assigned here.
								concepto.ctaProvSupl = FactoriaConexionSqlServer.getNullableString(titem["cuenta"]);
								concepto.ctaContraP = FactoriaConexionSqlServer.getNullableString(titem["contrapartida"]);
							}
							// importeventa is base plus IVA minus IRPF. Continuing the example,
							// 200 + 42 − 30 = 212, and precioTotal takes the same value.
							concepto.importeventa = Convert.ToDecimal(concepto.baseImponible) + (Convert.ToDecimal(concepto.baseImponible) * Convert.ToDecimal(concepto.iva) / 100) - (Convert.ToDecimal(concepto.baseImponible) * Convert.ToDecimal(concepto.irpf) / 100);
							concepto.precioTotal = concepto.importeventa;
							concepto.icodusu = obtenerCodigoUsuario();

							if (esDerecho)  // si su el concepto escogido es un derecho, daremos formato a "stipo" y "tipoFinal" para que en el resumen se represente un derecho.
							{
								concepto.stipo = HONORARIO;
								concepto.tipoFinal = DERECHO;
							}
							else
							{
								// Mapping of stipo/tipoFinal: suplido → GASTO/SUPLIDO, articulo →
								// HONORARIO/ARTICULO, gasto → HONORARIO/GASTO, anything else →
								// HONORARIO/HONORARIO.
								if (esSuplidos)
								{
									concepto.stipo = GASTO;
									concepto.tipoFinal = SUPLIDO;
								}
								else
								{
									concepto.stipo = HONORARIO;

									if (esArticulos)
									{
                                        concepto.tipoFinal = ARTICULO;
                                    }
									else if (esGasto)
										concepto.tipoFinal = GASTO;
									else
										concepto.tipoFinal = HONORARIO;
								}
							}

							// Gastos keep the row's own fecha, or the current time if it has none.
							// Every other type is stamped with the current time.
							if (esGasto)
							{
								concepto.fecha = FactoriaConexionSqlServer.getNullableDateTime(titem["fecha"]);
								if (!concepto.fecha.HasValue)
									concepto.fecha = DateTime.Now;
							}
							else
								concepto.fecha = DateTime.Now;

							if ((esHonorario || esGasto || esSuplidos) && mostrarArea)
								concepto.area = FactoriaConexionSqlServer.getNullableString(titem["area"]);

							// The unit price repeats the base, since each line is priced per
							// single unit.
							if (concepto.baseImponible.HasValue)
							concepto.preciounitario = Convert.ToDecimal(concepto.baseImponible);

							// Lot data is copied only for articles; other types never carry an
							// article id.
							if (esArticulos)
								asignarLote(concepto, titem);        //Asigna los datos del lote a Concepto


							_Conceptos.Add(concepto);

						}

					}

						// Closing with OK hands _Conceptos to whoever opened the form. The return
						// skips the single-value price handling below.
						DialogResult = DialogResult.OK;
						Close();
						return;
				}
			}
		    else if (actuacionSeleccionada != null)
		    {


		        // A predefined actuacion fills description, reference, price and tarifa. It clears
		        // the article link and the unit type so the line is treated as a plain honorario.
		        txtDescripcion.Valor = actuacionSeleccionada.descripcion;
		        txtReferencia.Valor = actuacionSeleccionada.Referencia;
		        precio = actuacionSeleccionada.importe;
		        concepto.idarticulo = pnlLote.idarticulo = null;
                concepto.bhonoarticulo = null;
		        concepto.tipounidad = null;
                idTarifa = actuacionSeleccionada.idTarifa;
		    }
			// precio stays null when nothing was chosen or the row had no price. In that case the
			// current price and amount are left untouched.
			if (precio != null)
			{
				asignarPrecioUnidadSinEvento((decimal)precio);
				calcularImporte(false);
			}
			// Disposes whichever selector was created; the null-conditional calls skip the one
			// that was not.
			frmSeleccion?.Dispose();
			frmActuacionesPrefedinidas?.Dispose();
		}

        /// <summary>
        /// A blank account deselects the IVA combo (index -1). Otherwise the combo is selected
        /// using the account converted to Int64.
        /// </summary>
        private void AsignarPorIvaPredefinido(string ctaivapredef)
        {
			ctaIVA.Cuenta = ctaivapredef;
			if(string.IsNullOrWhiteSpace(ctaIVA.Cuenta))
				cmbPorIva.CampoCombo.SelectedIndex = -1;
            else cmbPorIva.CampoCombo.SelectedValue = Convert.ToInt64(ctaIVA.Cuenta);
        }

		/// <summary>
		/// evento que se ejecuta cuando dejamos de presionar
		/// una tecla. Sirve paragarantizar q se calcula el importe
		/// cuando mantenemos pulsado el botón del +-.
		/// </summary>
		private void txtPrecioUnidad_KeyUp(object sender, EventArgs e)
		{
			// Copies the unit price into the amount without raising events, then recalculates with
			// the current units and taxes.
			asignarImporteSinEvento(txtPrecioUnidad.CampoNumeroNoEntero.DecimalValue);
			calcularImporte(false);
		}

		/// <summary>
		/// evento que se ejecuta cuando cambiamos la opción seleccionada
		/// en el combobox
		/// </summary>
		private void comboTipo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Shared controls are reset first, then one branch per type adjusts panels and default
			// accounts. The checks after the branches override what the branches set, so moving
			// them earlier would change the result.
			tabContable.PageVisible = configuracion.bverContPGC == 1;
			tabContabilidad.PageVisible = false;

			if (esArticulos)
				txtDescripcion.Valor = null;      //Ponemos el valor del campo de texto a vacío solo
			//cuando seleccionamos un nuevo tipo de Ingreso
			txtReferencia.Valor = null;

			// Discount is hidden for suplidos, provisiones and varios.
			txtDcto.Visible = !esSuplidos && !esProvision && !esVarios;  //decidimos cuando mostrar el campo de descuento segun el tipo de ingreso elegido
            pnlReferencia.Visible = esHonorario && TipoVentana == EVisualizacion.PrevisionCobros;
			txtDescripcion.CampoAutoCompletado.Enabled = !esArticulos;                   //decidimos cuando activar el campo de texto de descripción segun el tipo de ingreso seleccionado
			txtDescripcion.CampoAutoCompletado.BackColor = System.Drawing.Color.White;   //reestablecemos al color blanco cuando deberá estar habilitado
			btnDescripcion.Visible = true;
			btnDescripcion.Enabled = true;
			btnAranceles.Visible = false;
			// The provider-type panel appears for provisiones only with extended account types and
			// vertiposprov, or for varios when bvervarios is set.
			pnlTipoProv.Visible = (esProvision && TiposCuentaExtendido && configuracion.vertiposprov)|| (configuracion.bvervarios && esVarios);

			CargarPredefinidosAutocompletado();

            // The IVA and IRPF combos are shown only when PGC accounting is off. The
            // suplidos/provision branch hides them again regardless.
            cmbPorIva.Visible = cbirpf.Visible = configuracion.bverContPGC == 0;
            cbArea.CampoCombo.Text = null;
            pnlArea.Visible = (esHonorario || esGasto || esSuplidos) && mostrarArea;
			// comboAreaCargado makes the area list load only the first time the panel becomes
			// visible.
			if (pnlArea.Visible && !comboAreaCargado)
			{
				comboAreaCargado = true;
				CargarComboArea();
            }

			// Suplidos and provisiones carry no IVA or IRPF. Both accounts are cleared and the
			// supplied-expense panel replaces the honorarios one.
			if (esSuplidos || esProvision)
			{
				if (!esSaldos)
					RellenarComboTipoProv();
				pnlReferencia.Visible = false;
				pnlHonorarios.Visible = false;
				PnlSuplidos.Visible = true;
				ctaIVA.Cuenta = "";
				ctaIRPF.Cuenta = "";
				cbirpf.Visible = cmbPorIva.Visible = false;
				btnDescripcion.Visible = esSuplidos;
				txtImporteVenta.Visible = false;

				if (esProvision)
					label1.Text = "Cta. Provisión";
				else label1.Text = "Cta. Suplido";

				// A concepto whose stipo is "VARIOS" gets the ctacontrasupl counter account; the
				// rest get ctacontra.
				if(concepto.stipo == "VARIOS")
					ctaContraPartida.Cuenta = ctacontrasupl;
				else ctaContraPartida.Cuenta = ctacontra;
				ctaSuplido.Cuenta = ctasuplidos;


				lblctacajaprovee.Visible = false;
				ctaCajaProv.Visible = false;
				if (esSuplidos)
				{
					mostrarPnlOpcionesProveedor();
				}
				else
				{
					pnlGenerarFactRecProv.Visible = false;
					pnlDatosFacRec.Visible = false;
				}
            }
			else if (esArticulos)
			{
				pnlAlmacen.Visible = true;
                txtDescripcion.Enabled = true;
				pnlGenerarFactRecProv.Visible = false;
				pnlCuentaContaFR.Visible = false;
				pnlDatosFacRec.Visible = false;
				pnlHonorarios.Visible = true;
				PnlSuplidos.Visible = false;
				// The sale amount is visible in every window type except Normal.
				txtImporteVenta.Visible = TipoVentana != EVisualizacion.Normal;

				// Tax and income accounts are restored from the concepto and the form defaults.
				// This undoes the clearing a previous suplido selection may have done.
				ctaIVA.Cuenta = concepto.ctaiva;
				ctaIRPF.Cuenta = concepto.ctairpf;
				ctaIngresoGasto.Cuenta = ctaingreso;
			}
            else if (esHonorario || esGasto)
			{
				pnlHonorarios.Visible = true;
				PnlSuplidos.Visible = false;
				txtImporteVenta.Visible = TipoVentana != EVisualizacion.Normal;

                ctaIVA.Cuenta = concepto.ctaiva;
                ctaIRPF.Cuenta = concepto.ctairpf;
                ctaIngresoGasto.Cuenta = ctaingreso;
                //el bloque de código se ha añadido para que en el nombre del tipo de ingreso salga el deseado según el que se ha seleccionado
                if (tipoActual == SERVICIO) lblCtaIngresoGasto.Text = "Cta. Servicio:";
                else if (tipoActual == DERECHO) lblCtaIngresoGasto.Text = "Cta. Derecho:";
                else if (tipoActual == GASTO) lblCtaIngresoGasto.Text = "Cta. Gasto:";

                else lblCtaIngresoGasto.Text = "Cta. Honorario:";

				//Si es honorario o derecho y podemos exportar a arancel mostramos el boton
                if (esDerecho && (iyear >= 0))
                    btnAranceles.Visible = VisibilidadAranceles;
				// Gastos add the accounting tab and the provider options, and relabel the account
				// as income.
				if (esGasto)
				{
					tabContable.PageVisible = true;
					pnlHonorarios2.Visible = configuracion.bverContPGC == 1;

					mostrarPnlOpcionesProveedor();

					lblCtaIngresoGasto.Text = "Cta. Ingreso:";

					// The client field can be edited only when iyear is above zero.
					txtCliente.SoloLectura = iyear <= 0;
					txtCliente.Enabled = iyear > 0;
				}
				else
				{
					pnlGenerarFactRecProv.Visible = false;
					pnlCuentaContaFR.Visible = false;
					pnlDatosFacRec.Visible = false;
				}
			}
			else if (esAnticipo)
			{
				// Anticipos cannot be picked from a catalogue. The anticipo account is written
				// both to the concepto and to the visible control.
				pnlHonorarios.Visible = true;
				PnlSuplidos.Visible = false;

				ctaIVA.Cuenta = concepto.ctaiva;
				ctaIRPF.Cuenta = concepto.ctairpf;
				btnDescripcion.Visible = false;

				lblCtaIngresoGasto.Text = "Cta. Anticipo:";
				concepto.ctaingreso = ctaanticipo;
				ctaIngresoGasto.Cuenta = ctaanticipo;
				pnlGenerarFactRecProv.Visible = false;
				pnlCuentaContaFR.Visible = false;
				pnlDatosFacRec.Visible = false;
			}
			else if (esVarios)
			{
				// Varios reuse the provider-type combo as an ENTRADA/SALIDA movement selector.
				if (!esSaldos || TiposCuentaExtendido)
					RellenarComboTipoVarios();
				cbTipoProv.lblCampo.Text = "Movimiento";
				ctaContraPartida.Cuenta = ctacontravar;
				// Gastos and provisiones take ctacontravar2 as the second counter account; other
				// stipo values take ctacontra2.
				if (concepto.stipo == GASTO || concepto.stipo == PROVISION)
					ctaSuplido.Cuenta = ctacontravar2;
				else ctaSuplido.Cuenta = ctacontra2;
				txtImporteVenta.Visible = false;
				btnDescripcion.Visible = false;
				pnlHonorarios.Visible = false;
				PnlSuplidos.Visible = true;
				ctaSuplido.Prefijo = "";
				label1.Text = "Contrapartida 2:";

				// Any importeEntrada above zero means ENTRADA. Zero or less shows SALIDA.
				if (concepto.importeEntrada > 0)
					cbTipoProv.CampoCombo.Text = "ENTRADA";
				else cbTipoProv.CampoCombo.Text = "SALIDA";

				pnlGenerarFactRecProv.Visible = false;
				pnlDatosFacRec.Visible = false;
			}
			else
				lblCtaIngresoGasto.Text = "Cta.Ingreso:";

			// When bMostrarRefServSupGast is set, the reference panel is shown for suplidos,
			// honorarios and gastos, overriding what the branches decided.
			if (configuracion.bMostrarRefServSupGast && (esSuplidos || esHonorario || esGasto))
                pnlReferencia.Visible = true;

			//Si se debe ver el stock mostramos el almacén
			//Ponemos aquí la comprobacion, porque sí lo ponemos al principio de la función se borrará el almacen cada vez que seleccionemos un tipo diferente de tipo-ingreso
			if (esArticulos)
            {
				// The warehouse panel and lot panel follow the stock setting only for articles;
				// every other type hides and disables them.
				pnlAlmacen.Visible = configuracion.bverStock == 1;
                pnlLote.Enabled = configuracion.bverStock == 1;
			}
            else //ocultamos el panel almacen sino se ven atributos para ese tipo de concepto
			{
				pnlAlmacen.Visible = false;
				pnlLote.Enabled = false;
			}

			// Only types with prices and taxes trigger an immediate recalculation.
			if ((esArticulos || esHonorario || esGasto))
				calcularImporte(false);

		}

		private void cbTipoProv_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Asigna a ctaIVA.Cuenta el valor del cmbPorIva.CampoCombo.SelectedValue y lanza el evento calcularImporte
		/// Lo lanzamos aquí ya que lo que se busca es que solo se calcule el importe cuando se modifique mediante el 
		/// combo box, no cuando se le asigne el valor predefinido
		/// </summary>
		private void cmbPorIva_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Blank units or price stop the recalculation. A null SelectedValue, as after
			// selecting index -1, leaves the IVA account unchanged.
			if ((txtUnidad.CampoNumero.Text == "") || (txtPrecioUnidad.CampoNumeroNoEntero.Text == ""))
				return;
		
			if (cmbPorIva.CampoCombo.SelectedValue != null)
			{
				ctaIVA.Cuenta = cmbPorIva.CampoCombo.SelectedValue.ToString();
				calcularImporte(false);
			}
		}

		/// <summary>
		/// Same guard as the IVA combo: blank fields or no selection leave the IRPF account and
		/// amount unchanged.
		/// </summary>
		private void cbIrpf_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((txtUnidad.CampoNumero.Text == "") || (txtPrecioUnidad.CampoNumeroNoEntero.Text == ""))
				return;
 
			if (cbirpf.CampoCombo.SelectedValue != null)
			{
				ctaIRPF.Cuenta = cbirpf.CampoCombo.SelectedValue.ToString();
				calcularImporte(false);
			}
		}

		/// <summary>
		/// An account edited directly recalculates at once, without the blank-field guard the
		/// combos use.
		/// </summary>
		private void ctaIVA_CuentaModificada(object sender, EventArgs e)
		{
			calcularImporte(false);
		}
        private void ctaIRPF_CuentaModificada(object sender, EventArgs e)
        {
            calcularImporte(false);
        }

        /// <summary>
        /// Lot settings come from the shared pnlLote, so every row of one multi-selection gets the
        /// same lot and stock-movement flags. The warehouse comes from the row, falling back to the
        /// panel's.
        /// </summary>
        private void asignarLote(Concepto concepto, DataRow fila)
        {
            concepto.idarticulo = Convert.ToInt32(fila["id"]);
            concepto.bhonoarticulo = 1;
            concepto.bselloteauto = pnlLote.bselloteauto;
            concepto.lote = pnlLote.lote;
            concepto.bmovstock = pnlLote.bmovstock;
            concepto.idalmacen = FactoriaConexionSqlServer.getNullableInt(fila["idalmacen"]) ?? pnlLote.idalmacen;
        }

        #endregion
        /// <summary>
        /// Handles key presses as well as double clicks. A printable key opens the user search
        /// prefiltered by that character and swallows it. Control keys do nothing. A double click
        /// opens the search unfiltered.
        /// </summary>
        private void codsubusu_DoubleClick(object sender, EventArgs e)
		{
			frmUsuarios frmDatosSubUsu = null;
			if (e.GetType() == typeof(KeyPressEventArgs))
			{
				KeyPressEventArgs numkey = (KeyPressEventArgs)e;
				if (!char.IsControl(numkey.KeyChar))
				{
					frmDatosSubUsu = new frmUsuarios(instancia, numEmpresa, null, false, false, null, false, numkey.KeyChar.ToString(), true,false,false,true);
					numkey.Handled = true; //evitamos que el usuario escriba cualquier valor dentro del campo de texto
				}
				else return;
			}
			else
				frmDatosSubUsu = new frmUsuarios(instancia, numEmpresa, null, false, false, null, false, "", true,false,false,true);

			// On OK the chosen user code is stored and its name shown. codsubusu is cast to int,
			// so the window must return a code.
			if (frmDatosSubUsu.ShowDialog(this) == DialogResult.OK)
			{
				codsubusu = frmDatosSubUsu.CodigoUsuario;
				icodusu.Valor = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, (int)codsubusu);
			}
		}

		private void btnGrabarySeguir_Click(object sender, EventArgs e)
		{
			// The flag is set before aceptar so that saving can see it and keep the form open for
			// the next entry.
			grabarYSeguir = true;
			aceptar();
		}

		private void btnAranceles_Click(object sender, EventArgs e)
		{

			// Index 1 is left unset. Index 3 packs file number and year as inumexp × 10000 +
			// iyear, e.g. 25 and 7 give 250007.
			string[] parametros = new string[4];
			parametros[0] = operador.ToString();
			parametros[2] = "LISTADO";
			parametros[3] = Convert.ToString(inumexp * 10000 + iyear);

			var frmSelArancel = new Aranceles.frmSelArancel(parametros);
			if (frmSelArancel.ShowDialog(this) == DialogResult.OK)
			{
				// With no concept list, listaLineas holds units at [0], price at [1] (also used as
				// amount) and description at [2].
				if (frmSelArancel.conceptos == null)
				{
					txtUnidad.CampoNumero.Text = Convert.ToString(frmSelArancel.listaLineas[0]);
					txtPrecioUnidad.CampoNumero.Text = Convert.ToString(frmSelArancel.listaLineas[1]);
					txtImporte.CampoNumero.Text = Convert.ToString(frmSelArancel.listaLineas[1]);
					txtDescripcion.CampoAutoCompletado.Text = Convert.ToString(frmSelArancel.listaLineas[2]);
				}
				else
				{
					// Every imported line gets as tipoFinal the configured honorarios label in
					// upper case.
					string tipofinal = AppContext.AppContext.EtiquetasIni.EtiqHonorarios(configuracion, false).ToUpper();

					foreach (Concepto li in frmSelArancel.conceptos)
					{
						Concepto nuevaLinea = new Concepto();
						nuevaLinea.descripcion = li.descripcion;
						// Each arancel line's total becomes the base. IVA and IRPF come from the
						// form's current accounts, and importeventa uses base + IVA − IRPF as in
						// the predefined path.
						nuevaLinea.baseImponible = Convert.ToDouble(li.precioTotal);
						nuevaLinea.idarticulo = li.idarticulo;
						nuevaLinea.tipounidad = "UD";
						//TIPOS IVA E IRPF
						nuevaLinea.ctaiva = ctaIVA.Cuenta;
						nuevaLinea.asignarIva(instancia, numEmpresa);
						nuevaLinea.ctairpf = ctaIRPF.Cuenta;
						nuevaLinea.asignarIrpf(instancia, numEmpresa);
						//IMPORTES
						nuevaLinea.precio = Convert.ToDecimal(nuevaLinea.baseImponible);
						nuevaLinea.importeventa = Convert.ToDecimal(nuevaLinea.baseImponible) + (Convert.ToDecimal(nuevaLinea.baseImponible) * Convert.ToDecimal(nuevaLinea.iva) / 100) - (Convert.ToDecimal(nuevaLinea.baseImponible) * Convert.ToDecimal(nuevaLinea.irpf) / 100);
						nuevaLinea.preciounitario = Convert.ToDecimal(nuevaLinea.baseImponible);
						nuevaLinea.precioTotal = nuevaLinea.importeventa;
						nuevaLinea.icodusu = obtenerCodigoUsuario();
						nuevaLinea.stipo = HONORARIO;
						nuevaLinea.tipoFinal = tipofinal;
						//SEGUIMOS CON LOS IMPORTES
						nuevaLinea.totalIva = Convert.ToDecimal(nuevaLinea.baseImponible) * Convert.ToDecimal(nuevaLinea.iva) / 100;
						nuevaLinea.totalIrpf = Convert.ToDecimal(nuevaLinea.baseImponible) * Convert.ToDecimal(nuevaLinea.irpf) / 100;
						//LA FECHA
						nuevaLinea.fecha = DateTime.Today;
						// The form's concepto is replaced on every pass, so after the loop it
						// holds the last imported line.
						concepto = nuevaLinea;
						_Conceptos.Add(nuevaLinea);
					}
					// As in the multi-row path, closing with OK hands the accumulated _Conceptos
					// to the caller.
					DialogResult = DialogResult.OK;
					Close();
				}
			}
		}
	}
}
