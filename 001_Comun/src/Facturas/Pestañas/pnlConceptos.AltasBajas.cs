/*
 * Adds, removes and renumbers the concept lines of the invoicing panel. Altas works out default
 * ledger accounts from the invoice, the case file or the client and accounting configuration, then
 * either takes a given concept or opens frmEditarConceptoActu. Each result goes through
 * InsertarNuevoConcepto, which numbers it, applies the received-invoice options and adds it to the
 * panel as NUEVO. Bajas asks for confirmation and calls EliminarConcepto, which removes the line,
 * renumbers later lines and, for concepts already stored, queues the deletion or clears the
 * billing marks on the linked history entry. The numbering helpers act only when VerNumerosLinea
 * is set, and they mark stored concepts MODIFICADO while keeping their earlier account in
 * old_cuencli.
 */
using Comun.Auxiliar;
using Comun.Facturas.Clases;
using Comun.Facturas.Paneles;
using Comun.Historial;
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioHistorial;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Facturas.Pestañas
{
	using static Modelo.Factorias.Servicios;
	/// <summary>
	/// Panel con la información de los conceptos de facturación
	/// </summary>
	public partial class pnlConceptos : MNUserControl
	{
		#region " MÉTODOS "
		/// <summary>
		/// Permite registrar un nuevo concepto ya sea mediante una pantalla o uno pasado como parámetro.
		/// </summary>
		/// <param name="articuloSel">Artículo que se registrará</param>
		public void Altas(Concepto articuloSel = null)
		{
			// Replaced only when the dialog returns a single concept instead of a list.
			Concepto concepto = new Concepto();
			List<Concepto> conceptosTmp = null;

			// These account strings stay empty unless a source below has a non-blank value, and
			// they are handed to the edit form as its defaults.
			string cuentaIva = "";
			string cuentaIrpf = "";
			string cuentaHonorarios = "";
			string ctasupl = "";
			string ctabc = "";
			string ctavarsup = "";
			string codctap = "";
			// If cliente is null, it counts as no client, so this check stops the call.
			if (this.GeneralCuentas && (this.cliente == null || this.cliente.icodcli <= 0))
				MessageBoxHelper.ShowInfo("Para crear cuentas el expediente debe estar asociado a un cliente");
			else
			{
				// exp is looked up with cod/anho for a case-file panel, or with codigo/iyear when
				// buscarCuentasExpediente is set; otherwise it stays null and the client branches
				// below are used.
				expedien exp = null;
				if (this.esExpediente)
					exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, cod, anho);
				else if (this.buscarCuentasExpediente)
					exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, codigo, iyear);


				// Order of precedence for the VAT, IRPF and fee accounts: the invoice being edited
				// first, then the case file when its own accounting setup applies, and last the
				// client plus configuracion_contable.derechos. Each field is overwritten only by a
				// non-blank value.
				if (factura != null)
				{
					if (!string.IsNullOrWhiteSpace(factura.ctaiva)) cuentaIva = factura.ctaiva;
					if (!string.IsNullOrWhiteSpace(factura.ctairpf)) cuentaIrpf = factura.ctairpf;
					if (!string.IsNullOrWhiteSpace(factura.ctahono)) cuentaHonorarios = factura.ctahono;
				}
				else if ((this.esExpediente && this.configuracion.bconfcontableexp || this.buscarCuentasExpediente) && exp != null)
				{
					if (!string.IsNullOrWhiteSpace(exp.ctaiva)) cuentaIva = Convert.ToString(exp.ctaiva);
					if (!string.IsNullOrWhiteSpace(exp.ctairpf)) cuentaIrpf = exp.ctairpf;
					if (!string.IsNullOrWhiteSpace(exp.ctaventas)) cuentaHonorarios = exp.ctaventas;
				}
				else
				{
					if (!string.IsNullOrWhiteSpace(cliente.ctaiva)) cuentaIva = Convert.ToString(cliente.ctaiva);
					if (!string.IsNullOrWhiteSpace(cliente.ctairpf)) cuentaIrpf = cliente.ctairpf;
					if (!string.IsNullOrWhiteSpace(configuracion_contable.derechos)) cuentaHonorarios = configuracion_contable.derechos;
				}

				// When the case file or client has no bank/cash account, contprsu is used. A case
				// file's provider account for outlays is taken only when bconfcontableexp is on;
				// otherwise the client's CtaProvSupl is used.
				if ((this.esExpediente || this.buscarCuentasExpediente) && exp != null)
				{
					if (!string.IsNullOrWhiteSpace(exp.ctabancocaja)) ctabc = exp.ctabancocaja; else ctabc = configuracion_contable.contprsu;
					if (this.configuracion.bconfcontableexp)
					{
						if (!string.IsNullOrWhiteSpace(exp.ctaprovgast)) ctasupl = exp.ctaprovgast;
					}
					else
					{
						if (!string.IsNullOrWhiteSpace(cliente.CtaProvSupl)) ctasupl = cliente.CtaProvSupl;
					}

				}
				else
				{
					if (!string.IsNullOrWhiteSpace(cliente.ctabancocaja)) ctabc = cliente.ctabancocaja; else ctabc = configuracion_contable.contprsu;
					if (!string.IsNullOrWhiteSpace(cliente.CtaProvSupl)) ctasupl = cliente.CtaProvSupl;
				}

				if (!string.IsNullOrWhiteSpace(configuracion_contable.contvar2)) ctavarsup = configuracion_contable.contvar2;
				// PadRight only pads and never truncates. With digigrupo 4 and digisubgrupo 3,
				// "438" becomes "4380" and "0" becomes "000", giving "4380000". With digigrupo 3
				// or less, the first part stays "438".
				codctap = "438".PadRight(this.configuracion.digigrupo, '0') + "0".PadRight((int)this.configuracion.digisubgrupo, '0');

				// A default discount is applied only to Prevcobros with a client that has
				// DctoDefectoCobro; otherwise it is 0. It reaches only the second form overload.
				decimal dcto = 0;
				if (cliente != null && Tipo==ETipo.Prevcobros)
				{
					if (cliente.DctoDefectoCobro != null)
						dcto = (decimal)cliente.DctoDefectoCobro;
				}

				Concepto conceptoAux = null;
				// A concept passed in is inserted directly, with no dialog, and none of the
				// accounts worked out above are used.
				if (articuloSel != null)
				{
					this.InsertarNuevoConcepto(articuloSel);
				}
				else
				{
					// Pendiente uses the overload that takes cod/anho. Every other type uses the
					// longer overload with case-file, student and billing-client data.
					frmEditarConceptoActu abc;
					if (Tipo == ETipo.Pendiente)
						abc = new frmEditarConceptoActu(this.contexto, conceptoAux, cuentaIva, cuentaIrpf, cod, anho,
						cuentaHonorarios, ctasupl, ctabc, codctap, ctavarsup);
					else
						abc = new frmEditarConceptoActu(this.contexto, conceptoAux, esRecibida, esPrevision, cuentaIva, cuentaIrpf,
						cuentaHonorarios, ctasupl, ctabc, codctap, this.codigo, this.iyear, inumexpalum, iyearexpalum, icodalum, ilinealum, clifactu, false, ctavarsup, dcto,this.bcobrofichexp);

					// The chapter field is shown only for issued invoices.
					abc.OcultarCapitulo = this.Tipo != ETipo.Emitidas;
					if (abc.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						// The dialog returns either one Concepto (Conceptos empty) or a list. The
						// list is inserted in order, so line numbers increase one by one.
						if (abc.Conceptos.Count == 0)
						{
							concepto = abc.Concepto;
							InsertarNuevoConcepto(concepto);
						}
						else
						{
							conceptosTmp = abc.Conceptos;
							foreach (Concepto conc in conceptosTmp)
							{
								InsertarNuevoConcepto(conc);
							}
						}
						// For "save and continue", the flag is cleared and Altas runs again with
						// no argument. This reopens the dialog with freshly computed defaults, and
						// each round adds a nested call until the user cancels or saves without
						// continuing.
						if (abc.grabarYSeguir)
						{
							abc.grabarYSeguir = false;
							Altas();//Hacemos la recursión
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// The number is assigned before the concept is added, so Count still holds only the
		/// existing lines: with three lines, the new one gets 4.
		/// </summary>
		public void InsertarNuevoConcepto(Concepto concepto)
		{
			this.AsignarNumeroDeConcepto(concepto);
			AuxFacturacion.OpcionesDeFacturacionRecibida(instancia, numEmpresa, configuracion, concepto, ejercicio, configuracion_contable);
			añadirConceptoaPanel(concepto);
		}
		/// <summary>
		/// NUEVO tells EliminarConcepto that the line was never stored, so removing it queues no
		/// database deletion.
		/// </summary>
		public void añadirConceptoaPanel(Concepto c)
		{
			c.estado = Concepto.estadoConcepto.NUEVO;
			this.AñadirConcepto(c);
			// If the last applied properties changed the discount, they are re-applied to the
			// panel; otherwise only this concept's totals are recalculated.
			if (this.UltimasPropiedades != null && UltimasPropiedades.DctoCambiado)
				this.CambiarPropiedades(this.UltimasPropiedades);
			else
				c.recalcularTotales(configuracion, configuracion_contable, cliente, c, esPrevision);
		}

		/// <summary>
		/// Borra todos los conceptos que estén en el panel
		/// </summary>
		public void EliminarTodosConceptos(bool eliminarCuentas)
		{
			// The loop runs backwards because EliminarConcepto removes items from conceptos; going
			// forward would skip every other item.
			for (int i = conceptos.Count - 1; i >= 0; i--)
				this.EliminarConcepto(conceptos[i], eliminarCuentas);
		}

		/// <summary>
		/// Elimina el concepto pasado de la factura
		/// </summary>
		public void EliminarConcepto(Concepto concepto, bool eliminarCuentas = false)
		{
			// The concept is removed before renumbering, so only the remaining lines with higher
			// numbers move down.
			this.conceptos.Remove(concepto);
			RenumerarConceptos(concepto);
			// Only stored concepts of an existing invoice need follow-up; new ones are simply
			// dropped.
			if (!this.esNuevaFactura && concepto.estado != Concepto.estadoConcepto.NUEVO)
			{
				segexp cualt = null;
				segcli cualtcli = null;

				// A forecast queues the line as a lineprevcobros. In the general accounts view,
				// the client account is deleted at once, and -1 or DateTime.MinValue is sent when
				// a key is missing.
				if (esPrevision)
					ConceptosBorradosLineaPrev.Add(concepto.ToLineprevcobros());

				else if (GeneralCuentas)
				{
					//Estamos realizando las cuentas del general de cuentas. Se elimina la cuenta de clientes.

					ServicioFacturacion.eliminarCuentaCliente(instancia, numEmpresa, concepto.icodcli ?? -1,
						concepto.linea ?? -1, concepto.fecha ?? DateTime.MinValue);

				}
				else
				{
					ICuenta cuenta = concepto.ToICuenta(configuracion, configuracion_contable, cliente);

					// When the account points to a history entry by date and line, that entry's
					// billing fields are cleared so it counts as unbilled again. The case-file
					// lookup uses factura.inumexprelacionado and the client lookup uses
					// cliente.icodcli.
					if (cuenta.FechaSeg != null && cuenta.LineaSeg != null)
					{
						if (this.esExpediente)
						{
							cualt = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, factura.inumexprelacionado.Value, iyear, (DateTime)cuenta.FechaSeg, (int)cuenta.LineaSeg);
							if (cualt != null)
							{
								cualt.facturado = null;
								cualt.fechacuentas = null;
								cualt.numfactura = null;
								cualt.yearfact = null;
								cualt.subusufact = null;
								cualt.serie = null;
								cualt.origenfact = null;
							}
							Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, cualt, null);
						}
						else
						{
							cualtcli = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, cliente.icodcli,
								(DateTime)cuenta.FechaSeg, (int)cuenta.LineaSeg);
							if (cualtcli != null)
							{
								cualtcli.facturado = null;
								cualtcli.fechacuentas = null;
								cualtcli.numfactura = null;
								cualtcli.yearfact = null;
								cualtcli.subusufact = null;
								cualtcli.serie = null;
								cualtcli.origenfact = null;
								Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, cualtcli, null, false, false);
							}
						}
					}
					// The account is rebuilt with ToICuenta and queued together with the flag that
					// says whether it must also be removed from the accounts.
					ConceptosBorrados.Add(concepto.ToICuenta(configuracion, configuracion_contable, cliente), eliminarCuentas);
				}
			}
			// These warnings do not stop the deletion, which has already happened. A fee marked as
			// an expense that has a received invoice, or an expense with a payment forecast,
			// reminds the user to remove that related record by hand.
			if (concepto.stipo == "HONORARIO" && concepto.honogasto == 1 && concepto.idFactRec > 0)
			{
				MessageBox.Show("Recuerda que ya se ha generado una factura al Proveedor. Si eliminas el gasto recuerda eliminar la Factura Recibida", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				if (concepto.stipo == "GASTO" && concepto.tipoPrevPain != null && concepto.fechaPrevPain != null && concepto.lineaPrevPain != null)
				{
                    MessageBox.Show("Recuerda que ya se ha generado el asiento de suplido al proveedor. Si eliminas el suplido recuerda eliminar el pago en Previsiones de Pago", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
			}
		}

		/// <summary>
		/// Permite eliminar un concepto mediante un control
		/// </summary>
		public void Bajas()
		{
			// Nothing happens when no row is selected.
			if (grid.SelectedRows.Count != 0)
			{
				bool plural = grid.SelectedRows.Count > 1;
				string textoCuentasConcepto = GeneralCuentas
					? (plural ? "las cuentas seleccionadas" : "la cuenta seleccionada")
					: (plural ? "los conceptos seleccionados" : "el concepto seleccionado");

				frmMessageBoxAuxiliar frm = new frmMessageBoxAuxiliar("Atención",
					String.Format("¿Estás seguro de que deseas eliminar {0}?", textoCuentasConcepto), SystemIcons.Question, MessageBoxButtons.OKCancel);
				// The "remove from accounts" checkbox appears only for stored invoices outside
				// forecasts and the general accounts view. Its state becomes eliminarCuentas.
				if (!esNuevaFactura && !esPrevision && !GeneralCuentas) frm.TextoCheck = "Eliminar el concepto de las cuentas";
				if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// In multi-select mode every concept in ConceptosSeleccionados is removed;
					// otherwise only the one from getConceptoSeleccionado.
					if (MultiSeleccion)
					{
						foreach (var concepto in ConceptosSeleccionados)
							EliminarConcepto(concepto, frm.CheckSeleccionado());

						//recalculamos la provision
						if (esExpediente && ConceptosSeleccionados.Exists(c => c.stipo == "PROVISION" || c.stipo == "VARIOS"))
						{
							// The case-file summary is recalculated when any removed concept is
							// PROVISION or VARIOS, using global configuration entry 32.
							Modelo.Factorias.Servicios.ServicioExpedientesResumen.RecalcularExpedientesresumen(instancia, GestorContextoSinCache.ObtenerConfiguracionesGlobales(instancia, 32), numEmpresa, codigo, iyear);
						}

					}
					else
					{
						var Concepto = getConceptoSeleccionado();
						EliminarConcepto(Concepto, frm.CheckSeleccionado());

						//recalculamos la provision
						if (esExpediente && (Concepto.stipo == "PROVISION" || Concepto.stipo == "VARIOS"))
						{
							Modelo.Factorias.Servicios.ServicioExpedientesResumen.RecalcularExpedientesresumen(instancia, GestorContextoSinCache.ObtenerConfiguracionesGlobales(instancia, 32), numEmpresa, codigo, iyear);
						}
					}
				}
			}
		}

        /// <summary>
        /// Copies the invoice identity onto the account. tipoprof is taken from the invoice only
        /// for a proforma; otherwise the account keeps its own value. Type 2 fills the budget
        /// fields, and any other value fills the invoice fields.
        /// </summary>
        private void ValoresFactura(cuencli cuenta, IFactura factura)
		{
			if (cuenta != null && factura != null)
			{
				if (factura is proforma) cuenta.tipoprof = ((proforma)factura).tipoprof;
				cuenta.subusu = factura.codsubusu;
				cuenta.facturado = string.Empty;

				if (cuenta.tipoprof == 2)
				{
					cuenta.inumfactpresu = factura.inumfactura;
					cuenta.yearfactpresu = factura.yearfact;
					cuenta.codsubpresu = factura.codsubusu;
				}
				else
				{
					cuenta.inumfactura = factura.inumfactura;
					cuenta.yearfact = factura.yearfact;
					cuenta.codsubusu = factura.codsubusu;
				}

				if (factura.origen == "cli")
				{
					if (factura is facturas)
					{
						// A null inumexp becomes -1 and a null serie becomes "". Invoices not from
						// "cli" get icodcli -1.
						cuenta.icodcli = (int)(((facturas)factura).inumexp ?? -1);
						cuenta.serie = ((facturas)factura).serie ?? "";
					}
					else if (factura is proforma)
					{
						cuenta.icodcli = ((proforma)factura).inumexp;
					}
				}
				else
					cuenta.icodcli = -1;
			}
		}

		/// <summary>
		/// Obtiene la cuenta antigua del concepto pasado
		/// </summary>
		/// <param name="concepto">Concepto</param>
		/// <returns>La cuenta antigua del concepto</returns>
		private cuencli ObtenerOldCuenta(Concepto concepto, IFactura factura)
		{
			// In the general accounts view each concept can belong to a different client, so the
			// client is looked up per concept. ObtenerCliente throws if that client is not found.
			clientes cli = cliente;
			if (this.GeneralCuentas) cli = this.ObtenerCliente(concepto);
			cuencli cuentOld = (cuencli)(concepto.ToICuenta(configuracion, configuracion_contable, cli));

			this.ValoresFactura(cuentOld, factura);
			return cuentOld;
		}

		/// <summary>
		/// Indica si se pueden modificar conceptos
		/// </summary>
		private void ComprobarModificar()
		{
			// A null or 0 siModCue blocks editing. A true accesobotones means the invoice is
			// locked, and the message depends on whether it was calculated by totals, is a
			// proforma, or is a paid invoice.
			if ((operador.siModCue ?? 0) == 0)
			{
				MessageBoxHelper.ShowInfo("No tienes permiso para modificar conceptos.");
			}
			else if (accesobotones)
			{
                //Modificamos los conceptos de una factura generada a través de totales                


                if (factura.bcalculoportotal == 1 && !PermitirModificarFacturaPorTotales) 
				    MessageBoxHelper.ShowInfo(String.Format(COBROS_FACTURADOS, "modificar los", factura.GetType().Name.Replace("s", "")));                
				else
				{
				    if (factura is proforma)
					    MessageBoxHelper.ShowInfo(PROFORMA_TRASPASADA);
				    else
					    MessageBoxHelper.ShowInfo(FACTURA_COBRADA);
				}

			}
			else
			{
				// Modificar runs only after the general-accounts check for unbilled accounts and
				// the previous-balance check both pass.
				if (GeneralCuentas && !SonCuentasNoFacturadas()) return;
				if (EsSaldoEnPrevias(true)) return;
				this.Modificar();
			}
		}

		/// <summary>
		/// Indica si el concepto seleccionado pertenece a saldo previas
		/// </summary>
		/// <returns>TRUE, si es saldo en previas</returns>
		private bool EsSaldoEnPrevias(bool modificar)
		{
			// The modificar flag only changes the wording of the message.
			if (GeneralCuentas && bsaldoprevias)
			{
				string tipo = modificar ? "modificar" : "eliminar";
				MessageBoxHelper.ShowInfo("Debes " + tipo + " el concepto desde las previas.");
				return true;
			}
			return false;
		}

		/// <summary>
		/// Asigna un número al concepto dependiendo del número
		/// de conceptos existentes
		/// </summary>
		private void AsignarNumeroDeConcepto(Concepto concepto)
		{
			// A null list counts as empty, so the first concept gets 1.
			if (VerNumerosLinea)
				concepto.numero = (conceptos?.Count ?? 0) + 1;
		}

		/// <summary>
		/// Actualiza los números de los conceptos posteriores
		/// con uno menos
		/// </summary>
		/// <param name="concepto">Concepto eliminado</param>
		private void RenumerarConceptos(Concepto concepto)
		{
			// Removing number 2 from 1,2,3,4 leaves 1,3,4, which becomes 1,2,3.
			// ModificarNumeroConcepto also marks stored concepts as modified.
			if (!this.VerNumerosLinea || concepto.numero == null) return;
			foreach (var tmpConcepto in this.conceptos)
			{
				if (tmpConcepto.numero != null && tmpConcepto.numero > concepto.numero)
				{
					Concepto c = tmpConcepto;
					this.ModificarNumeroConcepto(c, (int)tmpConcepto.numero - 1);
				}
			}
		}

		/// <summary>
		/// Obtiene el mayor número entre los conceptos del panel
		/// </summary>
		/// <returns>El número máximo existente entre lo conceptos del panel</returns>
		private int ObtenerMaxNumeroConcepto()
		{
			// Starts at 1, so an empty panel, or one where no line is numbered, returns 1.
			var max = 1;
			foreach (var con in this.conceptos)
			{
				max = Math.Max(max, con.numero ?? 0);
			}
			return max;
		}

		/// <summary>
		/// Reordena los conceptos del panel por su número
		/// </summary>
		private void ReordenarConceptosPorNumero()
		{
			if (this.VerNumerosLinea && (this.conceptos?.Count ?? 0) >= 2)
			{
				// Unnumbered concepts sort last because they are treated as int.MaxValue. The
				// deferred query keeps a reference to the old list, so replacing the field does
				// not change what it reads.
				var conceptosOrdenados = this.conceptos.OrderBy(c => c.numero ?? int.MaxValue);
				// The handler is detached from the old list and attached to the new one, and
				// AsociarTabla rebinds the grid to the new list.
				this.conceptos.ListChanged -= this.conceptos_ListChanged;
				this.conceptos = new SortedBindingList<Concepto>();
				for (int i = 0; i < conceptosOrdenados.ToList().Count; i++)
				{
					this.conceptos.Add(conceptosOrdenados.ElementAt(i));

				}
				this.conceptos.ListChanged += this.conceptos_ListChanged;
				this.AsociarTabla();
			}
		}

		/// <summary>
		/// Incrementa/decrementa el número del concepto en la posición seleccionada
		/// </summary>
		private void IncrementarNumeroConcepto(int incremento)
		{
            // A locked invoice cannot be reordered.
            if (accesobotones)
            {
                MostrarMensajeNoAccesobotones("ordenar");
                return;
            }
            var concepto1 = PrimerConceptoSeleccionado;
            if (concepto1 == null) return;


            var maxNumero = this.ObtenerMaxNumeroConcepto();
			// An unnumbered concept gets the current maximum number.
			if (concepto1.numero == null)
			{
				this.ModificarNumeroConcepto(concepto1, maxNumero);
			}
			else
			{
				var numeroConcepto1 = concepto1.numero ?? 1;
				var numeroNuevoConcepto = numeroConcepto1 + incremento;
				// With numbers 1 to 4, moving 4 by +1 gives 5, which is above the maximum, so
				// nothing changes. Moving 2 by -1 gives 1, and the two concepts swap. If no
				// concept has the target number, concept2 stays null and ModificarNumeroConcepto
				// ignores it.
				if (numeroNuevoConcepto == 0 || numeroNuevoConcepto > maxNumero) return;
				Concepto concepto2 = null;
				foreach (var tmpConcepto in this.conceptos)
				{
					if (tmpConcepto.numero == numeroNuevoConcepto)
					{
						concepto2 = tmpConcepto;
						break;
					}
				}
				this.ModificarNumeroConcepto(concepto1, numeroNuevoConcepto);
				this.ModificarNumeroConcepto(concepto2, numeroConcepto1);
				ConceptoModificado();

				// The selection moves with the row that was moved.
				SeleccionarFilaNumero(numeroNuevoConcepto);
			}
		}

		/// <summary>
		/// Modifica el número del concepto pasado. Si es un concepto que está en base de datos
		/// se copia la cuenta antigua pero no se actualiza el campo lineCuenta en la base de datos.
		/// Si el concepto es nuevo, a parte de modificar el numero, no es necesario guardar la cuenta antigua.
		/// </summary>
		private void ModificarNumeroConcepto(Concepto concepto, int nuevoNumero)
		{
			if (concepto == null) return;
			concepto.numero = nuevoNumero;
			// Only the first change to a stored concept captures its prior account; later changes
			// keep that first snapshot.
			if (concepto.estado == Concepto.estadoConcepto.PERSISTIDO && concepto.old_cuencli == null)
			{
				clientes cli = GeneralCuentas ? ObtenerCliente(concepto) : cliente;
				cuencli cuent = (cuencli)(concepto.ToICuenta(configuracion, configuracion_contable, cli));
				concepto.estado = Concepto.estadoConcepto.MODIFICADO;
				concepto.old_cuencli = cuent;

			}
		}

		/// <summary>
		/// Busca el cliente del concepto pasado
		/// </summary>
		/// <param name="concepto">Concepto</param>
		/// <returns>El cliente del concepto</returns>
		private clientes ObtenerCliente(Concepto concepto)
		{
			// A null icodcli is looked up as -1. A client that is not found throws instead of
			// returning null.
			var cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa,
				concepto.icodcli ?? -1, false);
			if (cli == null) throw new Exception(String.Format("Cliente {0} no encontrado", concepto.icodcli ?? -11));
			return cli;
		}

		/// <summary>
		/// Comprobar si es aplicable la opción de modificar el diario
		/// </summary>
		private bool ComprobarDiario(cuencli cuenta)
		{
			// Applies only to Pendiente or Saldos, and only to GASTO or PROVISION accounts already
			// in the journal; every other case returns true with no prompt. It returns false if
			// the user cancels frmEliminarFactura or declines the warning.
			if (this.Tipo == ETipo.Pendiente || this.Tipo == ETipo.Saldos)
				if ((cuenta.stipo == "GASTO" || cuenta.stipo == "PROVISION") && ServicioFacturacion.estaEnDiario(cuenta))
				{
					frmEliminarFactura frm = new frmEliminarFactura(this.contexto, frmEliminarFactura.ETipo.Facturas);
					if (frm.ShowDialog() == DialogResult.OK)
					{
						_ModificarDiario = frm.ModificarDiario;
						string mensaje = "";
						// EsDiarioModificable is checked only when the user chose to change the
						// journal, and its reason text is lowercased into the prompt.
						if ((_ModificarDiario) && !(Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa, cuenta.dfecha.Year, cuenta.dfecha, out mensaje)))
						{
							mensaje = "No se puede modificar el diario porque " + mensaje.ToLower();
							if (MessageBox.Show(mensaje + "¿Deseas modificar el registro de todos modos?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
							{
								return false;
							}
						}
					}
					else
						return false;
				}
			return true;
		}
		#endregion
	}
}
