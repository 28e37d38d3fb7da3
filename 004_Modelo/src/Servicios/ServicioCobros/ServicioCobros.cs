using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Auxiliar;
using Modelo.Entidades;
using Modelo.Logs;
using System.Data;
using Modelo.Configuracion;
using System.Management.Instrumentation;
using System.Data.Common;
using Modelo.Servicios.ServicioContabilidad;
using static Modelo.Servicios.ServicioContabilidad.ServicioContabilidad;
using Modelo.Auxiliar.HistorialCampos;
using Modelo.DAOs.DiarioDao;
using Modelo.Tuplas;
using Modelo.Servicios.ServicioMovimientosStock;

namespace Modelo.Servicios.ServicioCobros
{
	public partial class ServicioCobros
	{
		public const string ESTADOIMPAGADO = "Impagado";
		public const string ESTADOVUELTOACOBRAR = "Vuelto a cobrar";
		public const string ESTADOIMPAGADODEFINITIVO = "Perdido definitivo";

		private const int MAX_ITERACIONES_BUSCAR_NUMERO = 100;

		// PREFIJOS DE LOS MENSAJES EN FALLOS DE CRUCES
		public const string PREFIJO_IMPAGADO = "Impagado";
		public const string PREFIJO_IMPAGADO_FACT = "Impagado Fra: ";
		public const string PREFIJO_VUELTO_A_COBRAR = "Volver a pasar al Cobro: ";
		public const string PREFIJO_VUELTO_A_COBRAR_FACT = "Volver a pasar al Cobro Fra: ";
		public const string PREFIJO_RECIBO = "Cobro Recibo: ";

		public int crearPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision, bool generarComisiones = false)
		{
			return this.crearPrevisionCobro(instancia, numEmpresa, prevision, null, generarComisiones, false);
		}

		public int crearPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision, List<lineprevcobros> lineas, bool generarComisiones = false, bool genearMovStock = false)
		{
			return this.crearPrevisionCobro(instancia, numEmpresa, prevision, lineas, true, false, generarComisiones, genearMovStock);
		}

		public int crearPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision, bool actualizarTotalCuentaProforma, bool modificarconcepto = false, bool generarComisiones = false)
		{
			return this.crearPrevisionCobro(instancia, numEmpresa, prevision, null, actualizarTotalCuentaProforma, modificarconcepto, generarComisiones, false);
		}

		public int crearPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision, List<lineprevcobros> lineas, bool actualizarTotalCuentaProforma, bool modificarconcepto = false, bool generarComisiones = false, bool genearMovStock = false)
		{
			return this.crearPrevisionCobro(instancia, numEmpresa, prevision, lineas, actualizarTotalCuentaProforma, null, modificarconcepto, generarComisiones, genearMovStock);
		}

		/// <summary>
		/// Obtiene un numero de cobro válido para un cobro nuevo en base de datos.
		/// Si el valor no está permitido se buscará el siguiente disponible hasta un máximo de intentos.
		/// El contador de la base de datos no será modificado.
		/// </summary>
		/// <param name="configuracion"> La clase de configuración de la base de datos </param>
		/// <param name="formapago">Usado para considerar el caso de recibo de múltiples facturas</param>
		/// <param name="balcobrar">si se desea obtener el número de cobro aunque se haya marcado en la configuración que se recardcen automáticamente, útil en impagados y vueltos a cobrar</param>
		public int? obtenerNumCobro(string instancia, int numEmpresa, config configuracion, string formapago, bool balcobrar = false)
		{
			// A null result leaves the new payment without a number, and crearPrevisionCobro then
			// skips the counter update.
			if (!configuracion.bvernumcobro) return null; // No gestiona el número de cobro

			// balcobrar bypasses automatic numbering so that unpaid and re-collected payments can
			// still get a number.
			if (!balcobrar && configuracion.basignarnumcobrado) return null; // Se recarga automáticamente.

			// With separate numbering per collection, payments whose method is a receipt never get
			// a collection number, whatever the counter holds.
			if (configuracion.bcontindividualcobro)
				if (Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(formapago)) return null; // Los cobros con forma pago recibo no llevan número de cobro

			// Obtenemos el último número
			int numero = Factorias.Servicios.ServicioConfigContadores.ObtenerContadorConfigContadores(instancia, numEmpresa, "inumcobro");

			// Bucle para comprobar que no esté usado en ningún otro cobro
			int i = 0;
			// Moves past numbers already used by other payments. After
			// MAX_ITERACIONES_BUSCAR_NUMERO increments the last candidate is returned without
			// being checked. Example: counter 50 with 50, 51 and 52 taken returns 53.
			while (i < MAX_ITERACIONES_BUSCAR_NUMERO && ExisteNumCobro(instancia, numEmpresa, numero, -1, false))
			{
				i++;

				numero++;
			}

			// Devolvemos el numero siguiente
			return numero;
		}

		/// <summary>
		/// Fills defaults before insertion. A preset inumcobro is kept as given, and the number is
		/// only looked up when it is null.
		/// </summary>
		private void asignarDatosNuevaPrevision(string instancia, int numEmpresa, prevcobros prevision)
		{
			// Valores por defecto de prevision
			if (prevision.unidades == null) prevision.unidades = 1;

			// Obtenemos el número de cobro
			if (prevision.inumcobro == null)
			{
				config configuracion = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa);
				// May return null, in which case the payment is stored without a number.
				prevision.inumcobro = obtenerNumCobro(instancia, numEmpresa, configuracion, prevision.formapago);
			}
		}

		public bool ExisteNumCobro(string instancia, int numEmpresa, int inumcobro, int idcobro, bool bmodif)
		{
			return cobrosDao.ExisteNumCobro(instancia, numEmpresa, inumcobro, idcobro, bmodif);
		}

		private void asignarDatosNuevaLineaPrevision(lineprevcobros lineprev)
		{
			// Valores por defecto de prevision
			if (lineprev.unidades == null) lineprev.unidades = 1;
		}

		/// <summary>
		/// Main creation path; the other overloads all end here. The order matters: defaults and
		/// number first, then collection data, then the insert, then the counter, receipt, proforma
		/// total and lines that need prevision.id. No transaction scope is opened here, so a
		/// failure part-way leaves the steps already done in place.
		/// </summary>
		public int crearPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision, List<lineprevcobros> lineas, bool actualizarTotalCuentaProforma, recibos recibo, bool modificarconcepto = false, bool generarComisiones = false, bool genearMovStock = false)
		{
			try
			{
				this.asignarDatosNuevaPrevision(instancia, numEmpresa, prevision);

				if (prevision.cobrado.GetValueOrDefault() == 1)
				{
					// Runs before the insert so that the stored row already carries the collected
					// data. The date falls back to today and the amount to zero.
					this.cobrarPrevision(instancia, numEmpresa, prevision, prevision.fechacobro ?? DateTime.Today, prevision.concepto, prevision.total ?? 0, prevision.ctacobrado, "", "", false, true, false, true, false);
				}

				// The generated id is written back to the prevision before lines, receipts and
				// commissions use it.
				prevision.id = cobrosDao.crearPrevisionCobro(instancia, numEmpresa, prevision);

				// Actualizamos el control de actuaciones automaticas
				if (prevision.inumexp != null)
				{
					new Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, null, prevision.codsubusu ?? 0, Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.Cobro).CrearActuacionAutomatica(prevision.inumexp.Value, null, null, null);
				}

				// Actualizamos los contadores
				if (prevision.inumcobro != null && prevision.inumcobro > 0)
				{
					// The stored counter becomes the used number plus one, so the next lookup
					// starts after it. Numbers of zero or below leave the counter unchanged.
					Factorias.Servicios.ServicioConfigContadores.ActualizarContadorConfigContadores(instancia, numEmpresa, "inumcobro", (int)prevision.inumcobro + 1);
				}

				//Si la forma de cobro es recibo
				if (Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevision.formapago))
				{
					// Generamos el movimiento en la tabla de recibos
					Factorias.Servicios.ServicioRecibos.crearReciboDePrevision(instancia, numEmpresa, recibo, prevision, modificarconcepto);
				}

				if (actualizarTotalCuentaProforma) ActualizarTotacuentaProforma(instancia, numEmpresa, prevision, false);

				if (lineas != null)
				{
					config configuracion = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa);
					foreach (lineprevcobros lineaprev in lineas)
					{
						this.asignarDatosNuevaLineaPrevision(lineaprev);
						// Each line is tied to the header id assigned above, so lines can only be
						// created after the header insert.
						lineaprev.idprevcobros = prevision.id;
						int idLineaPrevicion = cobrosDao.crearLineaPrevisionCobro(instancia, numEmpresa, lineaprev);

						// Se actualizan los SegCli a dentera en función de las lineas de prevision de cobro.
						if (lineaprev.idSegCliDer != null && lineaprev.idSegCliDer > 0 && idLineaPrevicion > 0)
						{
							Factorias.Servicios.ServicioSegCliDer.crearLinePrevSegclider(instancia, numEmpresa, Convert.ToInt32(lineaprev.idSegCliDer), idLineaPrevicion);
						}

						// Se actualizan los SegOdont a odontología en función de las lineas de prevision de cobro.

						if (lineaprev.idsegodont != null && lineaprev.idsegodont > 0 && idLineaPrevicion > 0)
						{
							Factorias.Servicios.ServicioCobrosTratamientos.cobrarTratamiento(instancia, numEmpresa, (int)lineaprev.idsegodont, idLineaPrevicion);
						}
						// Se genera el movimiento al hacer una previsión desde articulos/tickets, etc
						if (configuracion.bverArticulos == 1 && genearMovStock == true)
						{
							if (lineaprev.bhonoarticulo == 1)
							{
								if (lineaprev.bmovstock == 1)
								{
									Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeLineCobro(instancia, numEmpresa, lineaprev, idLineaPrevicion, prevision.inumexp ?? -1);
								}
							}
						}
					}
				}

				// Commissions are generated only for payments stored as collected, and only after
				// they have a positive id.
				if (generarComisiones && prevision.cobrado == 1 && prevision.id > 0) Factorias.Servicios.ServicioComisiones.GenerarComisionesCobro(instancia, numEmpresa, prevision);

				return prevision.id;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear un cobro");
			}
		}

		public prevcobros buscarPrevisionCobro(string instancia, int numEmpresa, int id, bool throwIfNotExists = true)
		{
			try
			{
				return cobrosDao.buscarPrevisionCobro(instancia, numEmpresa, id, throwIfNotExists);
			}
			catch (InstanceNotFoundException e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new InstanceNotFoundException("Cobro no encontrado");
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar un cobro");
			}
		}

		public prevcobros buscarPrevisionCobroAPartirDeCobro(string instancia, int numEmpresa, int inumfactura, int yearfact, int subusufact, string serie, int lineacobro, DateTime fechacobro, char? diariocobro)
		{
			try
			{
				return cobrosDao.buscarPrevisionCobroAPartirDeCobro(instancia, numEmpresa, inumfactura, yearfact, subusufact, serie, lineacobro, fechacobro, diariocobro);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar un cobro");
			}
		}

		public prevcobros buscarPrevisionCobroAPartirDeFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int subusufact, string serie)
		{
			try
			{
				return cobrosDao.buscarPrevisionCobroAPartirFactura(instancia, numEmpresa, inumfactura, yearfact, subusufact, serie);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar un cobro por factura");
			}
		}

		public prevcobros buscarPrevisionCobroAPartirDeCobro(string instancia, int numEmpresa, int inumfactura, int yearfact, int subusufact, string serie, int lineacobro, DateTime fechacobro)
		{
			return buscarPrevisionCobroAPartirDeCobro(instancia, numEmpresa, inumfactura, yearfact, subusufact, serie, lineacobro, fechacobro, null);
		}

		public void eliminarPrevisionCobro(string instancia, int numEmpresa, int id)
		{
			// An id that no longer exists is ignored instead of raising an error.
			prevcobros prevision = cobrosDao.buscarPrevisionCobro(instancia, numEmpresa, id, false);
			if (prevision != null) this.eliminarPrevisionCobro(instancia, numEmpresa, prevision);
		}

		/// <summary>
		/// Throws instead of returning false, so the true result only means that every check
		/// passed. Remitted receipts, collected invoices and unpaid invoices all block deletion.
		/// </summary>
		public bool comprobarPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision)
		{
			// Si la previsión está utilizada en un recibo remesado no se puede eliminar
			if (previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevision.id)) throw new Exception("La previsión pertenece a un recibo remesado. Para eliminar el recibo debe de dar de baja la remesa.");

			// Si la factura ha sido marcada como cobrada no dejamos eliminarla
			if (prevision.factura == 1 && prevision.cobrado == 1) throw new Exception("La previsión pertenece a un cobro de la factura " + prevision.inumfactura + "/" + prevision.yearfact + ". Debe eliminar la marca de cobrado.");

			// Si la factura ha sido marcada como impagada no dejamos eliminarla
			if (prevision.factura == 1 && prevision.impagado == 1) throw new Exception("La previsión pertenece a un impagado de la factura " + prevision.inumfactura + "/" + prevision.yearfact + ". Debe eliminar el impagado.");

			return true;
		}

		public void eliminarPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision, ModificarDiario modificarDiario = ModificarDiario.NoDiario)
		{
			// Comprobamos que podamos eliminar el cobro
			this.comprobarPrevisionCobro(instancia, numEmpresa, prevision);

			try
			{
				using (Modelo.DAOs.Factorias.MNTransactionScope transactionScope = DAOs.Factorias.TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
				{
					// Actualizamos el control de actuaciones automaticas
					if (prevision.origen == "cli" && prevision.inumexp != null)
					{
						actualizaractuacionhistorial(instancia, numEmpresa, prevision.id, prevision.inumexp.Value);
					}

					if (prevision.inumexprelacionado != null && prevision.inumexprelacionado > 0)
					{
						ActualizarActuacionHistorial(instancia, numEmpresa, prevision.id);
					}

					// Si en el cobro se incluyeron artículos y estos a su vez estaban marcados para que muevan el stock
					// lo devolvemos al stock de la tienda o podemos en el negativo
					DataTable lineasPrevisionCobro = obtenerLineasPrevisionCobro(instancia, numEmpresa, prevision.id);

					foreach (DataRow lineaPrevision in lineasPrevisionCobro.Rows)
					{
						if (Convert.ToString(lineaPrevision["tipo"]) == "HONORARIO")
						{
							if (lineaPrevision["bhonoarticulo"] != DBNull.Value && Convert.ToInt32(lineaPrevision["bhonoarticulo"]) == 1)
							{
								if (lineaPrevision["bmovstock"] != DBNull.Value && Convert.ToInt16(lineaPrevision["bmovstock"]) == 1)
								{
									// Ticket payments put the units straight back into stock;
									// other payments remove the stock movements recorded for the
									// line, if any exist.
									if(prevision.numticket != null)
									this.ServicioMovimientosStock.aumentarStock(instancia, numEmpresa, Convert.ToInt32(lineaPrevision["idarticulo"]), Convert.ToDouble(lineaPrevision["unidades"]));
									else
									{
										if(Factorias.Servicios.ServicioMovimientosStock.existeMovimientoStrockLineCobro(instancia, numEmpresa, Convert.ToInt32(lineaPrevision["id"])))
										   Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientosStockLineCobro(instancia, numEmpresa, Convert.ToInt32(lineaPrevision["id"]));
									}
								}
							}
						}

					}

					// Movemos los devoltero a las parciales hermanas de asiento
					ActualizarCobrosParciales(instancia, numEmpresa, prevision.id);

					// Ledger entries are removed only when the caller asks for validated-journal
					// handling, and only if both the entry number and its year are known.
					if (modificarDiario == ModificarDiario.DiarioValidado)
					{
						// Si la eliminamos teniendo un asiento asociado en la contabilidad lo eliminamos

						if (estaCobroEnDiario(prevision) && prevision.asientocobro != null && prevision.yearcontacobro != null)
						{
							Factorias.FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, prevision.asientocobro.Value, prevision.yearcontacobro.Value, true);
						}

						if (estaImpagadoEnDiario(prevision) && prevision.asientoimpagado != null && prevision.yearcontaimpagado != null)
						{
							Factorias.FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, prevision.asientoimpagado.Value, prevision.yearcontaimpagado.Value, true);
						}
					}

					// Deleted before the vuelto-a-cobrar recalculation below, because that step
					// counts the remaining payments that point to the original.
					cobrosDao.eliminarPrevisionCobro(instancia, numEmpresa, prevision.id);

					// Si el cobro era de Vuelto a cobrar actualizamos el estado del cobrado
					if (prevision.idalcobro > 0)
					{
						// An idalcobro above zero means this payment re-collected an earlier
						// unpaid one, whose state may need to go back to unpaid.
						recalcularEstadoVueltoACobrar(instancia, numEmpresa, prevision.idalcobro.Value);
					}

					// Si el cobro eliminado está en Remesa por Recibo se borra a su vez dicha remesa de la tabla relación
					if (previsionCobroPerteneceAReciboSinRemesar(instancia, numEmpresa, prevision.id))
					{
						Factorias.Servicios.ServicioRecibos.eliminarReciboDePrevision(instancia, numEmpresa, prevision.id);
					}

					// Si la previsión de cobro se ha hecho con prevision total, hacemos un restado del total de la 
					// cuenta proforma en caso de que la previsión sea una proforma.
					ActualizarTotacuentaProforma(instancia, numEmpresa, prevision, true);

					// The scope may be null; the null-conditional call keeps that case from
					// throwing.
					transactionScope?.Complete();
				}
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar un cobro");
			}
		}

		/// <summary>
		/// Copies header fields only. id, the collection number and the collected and unpaid state
		/// are not copied, so a copy saved through crearPrevisionCobro gets a new number. The extra
		/// block also sets the collected account, billing flag and sub-user.
		/// </summary>
		public prevcobros clonarCabeceraPrevision(prevcobros prevcobroorigen, bool camposExtraCopiaPrevision = false)
		{
			try
			{
				prevcobros prevision = new prevcobros();

				prevision.fecha = prevcobroorigen.fecha;
				prevision.ctacajban = prevcobroorigen.ctacajban;
				prevision.ctacliente = prevcobroorigen.ctacliente;
				prevision.ctaingreso = prevcobroorigen.ctaingreso;
				prevision.concepto = prevcobroorigen.concepto;
				prevision.formapago = prevcobroorigen.formapago;
				prevision.baseimp = prevcobroorigen.baseimp;
				prevision.iva = prevcobroorigen.iva;
				prevision.irpf = prevcobroorigen.irpf;
				prevision.total = prevcobroorigen.total;
				prevision.inumexp = prevcobroorigen.inumexp;
				prevision.iyear = prevcobroorigen.iyear;
				prevision.origen = prevcobroorigen.origen;
				prevision.nombrecli = prevcobroorigen.nombrecli;
				prevision.notas = prevcobroorigen.notas;
				prevision.ctaiva = prevcobroorigen.ctaiva;
				prevision.ctairpf = prevcobroorigen.ctairpf;
				prevision.unidades = prevcobroorigen.unidades;
				prevision.fpreciounitario = prevcobroorigen.fpreciounitario;
				prevision.porrecargo = prevcobroorigen.porrecargo;
				prevision.poriva = prevcobroorigen.poriva;
				prevision.porirpf = prevcobroorigen.porirpf;
				prevision.icodcliOpor = prevcobroorigen.icodcliOpor;
				prevision.dfechaOpor = prevcobroorigen.dfechaOpor;
				prevision.lineaOpor = prevcobroorigen.lineaOpor;
				prevision.idcentros = prevcobroorigen.idcentros;
				prevision.inumexprelacionado = prevcobroorigen.inumexprelacionado;
				prevision.iyearrelacionado = prevcobroorigen.iyearrelacionado;
				prevision.icodclirelacionado = prevcobroorigen.icodclirelacionado;

				prevision.campo1 = prevcobroorigen.campo1;
				prevision.campo2 = prevcobroorigen.campo2;
				prevision.campo3 = prevcobroorigen.campo3;
				prevision.campo4 = prevcobroorigen.campo4;
				prevision.campo5 = prevcobroorigen.campo5;
				prevision.campo6 = prevcobroorigen.campo6;
				prevision.campo7 = prevcobroorigen.campo7;
				prevision.campo8 = prevcobroorigen.campo8;

				prevision.campofecha1 = prevcobroorigen.campofecha1;
				prevision.campofecha2 = prevcobroorigen.campofecha2;
				prevision.campofecha3 = prevcobroorigen.campofecha3;
				prevision.campofecha4 = prevcobroorigen.campofecha4;

				if (camposExtraCopiaPrevision)
				{
					prevision.facturar = prevcobroorigen.facturar;
					prevision.ctacliente = prevcobroorigen.ctacliente;
					prevision.ctacobrado = prevcobroorigen.ctacobrado;
					prevision.ctaingreso = prevcobroorigen.ctaingreso;
					prevision.codsubusu = prevcobroorigen.codsubusu;
				}

				return prevision;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al clonar la cabecera de la previsión");
			}
		}

		/// <summary>
		/// Returns true only when the invoice's payment method matches none of its payments and has
		/// been replaced by the method of the first payment. An invoice without payments is left
		/// unchanged.
		/// </summary>
		public bool actualizarFormaCobro(string instancia, int numEmpresa, IFactura factura, bool persistir = false)
		{
			// Obtenemos la forma de cobro de las previsiones de la factura
			DataTable previsiones = obtenerPrevisionesCobro(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura is facturas ? ((facturas)factura).serie : null, factura is proforma ? ((proforma)factura).tipoprof : (int?)null);
			// Single quotes are doubled because DataTable.Select parses the filter as an
			// expression. A null method is compared as an empty string.
			if (previsiones.Rows.Count > 0 && previsiones.Select("formapago = '" + (factura.formapago ?? "").Replace("'", "''") + "'").Length == 0)
			{
				factura.formapago = Convert.ToString(previsiones.Rows[0]["formapago"]);
				if (persistir)
				{
					// Anything that is not a facturas is cast to proforma.
					if (factura is facturas)
						Factorias.Servicios.ServicioFacturacion.actualizarFactura(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, ((facturas)factura).serie, (facturas)factura);
					else
						Factorias.Servicios.ServicioFacturacion.actualizarProforma(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, ((proforma)factura).tipoprof, (proforma)factura);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the original payment to unpaid only when no other payment still re-collects it.
		/// It also clears the linked invoice return record so both stay in step.
		/// </summary>
		private void recalcularEstadoVueltoACobrar(string instancia, int numEmpresa, int idalcobro)
		{
			// Vemos si hay más cobros con idalcobro
			DataTable cobros = DAOs.GenericDao.GetDataTable(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
				new DAOs.Auxiliar.SqlQuery("SELECT id FROM prevcobros WHERE idalcobro = @idalcobro"
				, new DAOs.Factorias.Parametro(DbType.Int32, "idalcobro", idalcobro)));

			if (cobros.Rows.Count == 0)
			{
				// Actualizamos las informaciones de un cobro
				prevcobros prevision = buscarPrevisionCobro(instancia, numEmpresa, idalcobro, false);

				// Comprobamos que el cobro sigue en estado Vuelto a cobrar
				if (prevision != null && prevision.tipoimpago == ESTADOVUELTOACOBRAR)
				{
					prevision.tipoimpago = ESTADOIMPAGADO;
					prevision.fechaalcobro = null;
					prevision.conceptoalcobro = null;
					prevision.observacionesalcobro = null;
					prevision.importealcobro = null;
					prevision.alcobro = 0;
					cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);

					// Si el cobro forma parte de una factura debemos de actualizar su apunte de impagado
					if (prevision.inumfactura != null && prevision.subusufact != null && prevision.lineaimpagado != null && prevision.fechaimpagado != null)
					{
						fradevol fradevol = buscarFradevol(instancia, numEmpresa, prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value, prevision.fechaimpagado.Value, prevision.asientoimpagado ?? 0, prevision.lineaimpagado.Value, prevision.serie);
						if (fradevol != null)
						{
							fradevol.tipoimpago = ESTADOIMPAGADO;
							fradevol.alcobro = 0;
							fradevol.fechacobimp = null;
							fradevol.asientocobimp = null;
							fradevol.conceptocobimp = null;
							fradevol.observacionescobimp = null;
							fradevol.importecobimp = null;
							fradevol.ctacobrardenuevo = null;
							fradevol.lineacobimp = null;

							actualizarFradevol(instancia, numEmpresa, fradevol);
						}
					}
				}
			}
		}

		public bool tienePrevisionCobroBloqueadas(string instancia, int numEmpresa, int inumexp)
		{
			try
			{
				return cobrosDao.tienePrevisionCobroBloqueadas(instancia, numEmpresa, inumexp);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener las previsiones de cobro bloqueadas");
			}
		}

		public bool tienePrevisionCobroBloqueadasExpedientes(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			try
			{
				return cobrosDao.tienePrevisionCobroBloqueadasExpedientes(instancia, numEmpresa, inumexp, iyear);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener las previsiones de cobro bloqueadas");
			}
		}
	}
}
