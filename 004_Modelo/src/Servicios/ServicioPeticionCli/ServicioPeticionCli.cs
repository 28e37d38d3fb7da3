/*
 * Turns client service requests (peticioncli) into issued invoices and expense lines, and checks
 * beforehand whether a request or a whole list can be billed. esPeticionFacturable and
 * esListaPeticionFacturable answer whether requests can be billed. getfacturasfromPeticioncli does
 * the billing, choosing a centre flow or a doctor flow by issuer type. Those flows call
 * getfacturafromPeticioncli, which builds an invoice from account lines made by
 * getcuentafromPeticioncli, and getlineagastofromPeticioncli, which records expense lines for
 * workers, titulars or the parent centre. When a step fails, the flows undo the list by deleting
 * stamped invoices through eliminarFacturaPeticion and the expense lines tied to each request id.
 * Most internal calls go through the service factory rather than this instance, and data access
 * goes through the SQL Server DAO factory.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioTipoFactPet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Servicios.ServicioPeticionCli
{
	/// <summary>
	/// Holds no state apart from two fixed name lists. Every public method takes instancia and
	/// numEmpresa and passes them on to the DAO or to the other services, so one pair selects the
	/// data context for a whole operation.
	/// </summary>
	public class ServicioPeticionCli
	{
		private String[] ltipofichero = { "médico", "anestesista", "pediatra", "comadrona", "ayudante" };
		/// <summary>
		/// Worker file types that count as doctors. Matching compares against tipofichero after
		/// ToLower, so entries here must stay lowercase.
		/// </summary>
		private String[] ltfMedico = { "médico" };


		/// <summary>
		/// Passes the request to the SQL Server DAO and returns its int result. On failure the full
		/// exception is logged, then a new exception carrying only a fixed message is thrown, so
		/// callers do not get the original as an inner exception. The update, delete and search
		/// wrappers below follow the same pattern.
		/// </summary>
		public int crearPeticioncli(String instancia, int numEmpresa, peticioncli peticioncli)
		{
			try
			{
				return FactoriaDAOs.PeticionCliDaoSqlServer.crearPeticioncli(instancia, numEmpresa, peticioncli);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear peticioncli");
			}
		}

		/// <summary>
		/// Saves the whole passed object. The billing methods rely on this to store invoice numbers
		/// after stamping or clearing them in memory.
		/// </summary>
		public void actualizarPeticioncli(String instancia, int numEmpresa, peticioncli peticioncli)
		{
			try
			{
				FactoriaDAOs.PeticionCliDaoSqlServer.actualizarPeticioncli(instancia, numEmpresa, peticioncli);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar peticioncli");
			}
		}


		public void eliminarPeticioncli(String instancia, int numEmpresa, int id)
		{
			try
			{
				FactoriaDAOs.PeticionCliDaoSqlServer.eliminarPeticioncli(instancia, numEmpresa, id);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar peticioncli");
			}
		}

		/// <summary>
		/// Undoes one invoice of a request: the titular invoice when bfacturatit is true, otherwise
		/// the main one. The request is reloaded by id, so the stored invoice fields decide what is
		/// deleted, not the caller's copy. The matching year, number and subuser must be set
		/// because .Value is read on them. The invoice is deleted only if it still exists; the
		/// fields are cleared and saved either way, so a missing invoice still unlinks the request.
		/// </summary>
		public void eliminarFacturaPeticion(String instancia, int numEmpresa, int id, bool bfacturatit, bool bcontador)
		{
			peticioncli peticioncli = Factorias.Servicios.ServicioPeticionCli.buscarPeticioncli(instancia, numEmpresa, id);
			if (bfacturatit)
			{
				// Series and year are kept in locals because the fields are nulled before the
				// counter is recomputed.
				String serie = peticioncli.serietit;
				int year = peticioncli.yearfacttit.Value;
				if (Factorias.Servicios.ServicioFacturacion.existeNúmeroFactura(instancia, numEmpresa, peticioncli.yearfacttit.Value, peticioncli.inumfacturatit.Value, peticioncli.subusufacttit.Value, peticioncli.serietit, false))
					Factorias.Servicios.ServicioFacturacion.eliminarFactura(instancia, numEmpresa, peticioncli.inumfacturatit.Value, peticioncli.yearfacttit.Value, peticioncli.subusufacttit.Value, peticioncli.serietit, true, true);
				peticioncli.inumfacturatit = null;
				peticioncli.yearfacttit = null;
				peticioncli.serietit = null;
				peticioncli.subusufacttit = null;
				// Saving the cleared fields frees this side of the request for billing again.
				Factorias.Servicios.ServicioPeticionCli.actualizarPeticioncli(instancia, numEmpresa, peticioncli);
				//actualizar contador
				if (bcontador)
				{
					// Resets the series counter to the highest remaining number plus one. If
					// invoices 1 to 14 remain after deleting 15, the counter becomes 15. With
					// bcontador false the counter is left as it was.
					int imax = Factorias.Servicios.ServicioFacturacion.obtenerMaxFacturaSegunSerie(instancia, numEmpresa, serie, year);
					Factorias.Servicios.ServicioFacturacion.actualizarContadorSegunSerie(instancia, numEmpresa, serie, imax + 1);
				}
			}
			else
			{
				String serie = peticioncli.serie;
				int year = peticioncli.yearfact.Value;
				if (Factorias.Servicios.ServicioFacturacion.existeNúmeroFactura(instancia, numEmpresa, peticioncli.yearfact.Value, peticioncli.inumfactura.Value, peticioncli.subusufact.Value, peticioncli.serie, false))
					Factorias.Servicios.ServicioFacturacion.eliminarFactura(instancia, numEmpresa, peticioncli.inumfactura.Value, peticioncli.yearfact.Value, peticioncli.subusufact.Value, peticioncli.serie, true, true);
				// Unlike the titular branch, this branch also clears facturado, which
				// esPeticionFacturada checks first.
				peticioncli.facturado = null;
				peticioncli.inumfactura = null;
				peticioncli.yearfact = null;
				peticioncli.serie = null;
				peticioncli.subusufact = null;
				Factorias.Servicios.ServicioPeticionCli.actualizarPeticioncli(instancia, numEmpresa, peticioncli);
				if (bcontador)
				{
					int imax = Factorias.Servicios.ServicioFacturacion.obtenerMaxFacturaSegunSerie(instancia, numEmpresa, serie, year);
					Factorias.Servicios.ServicioFacturacion.actualizarContadorSegunSerie(instancia, numEmpresa, serie, imax + 1);
				}
			}
		}

		/// <summary>
		/// Used by eliminarFacturaPeticion and MarcarPeticionParaFacturar to reload a request by id
		/// before changing it.
		/// </summary>
		public peticioncli buscarPeticioncli(String instancia, int numEmpresa, int id)
		{
			try
			{
				return FactoriaDAOs.PeticionCliDaoSqlServer.buscarPeticioncli(instancia, numEmpresa, id);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar peticioncli");
			}
		}


		/// <summary>
		/// Builds one account line for the receiver icodcliR from a request, stores it through
		/// crearCuentaCliente and returns it, so the line already exists before any invoice uses
		/// it. With bdivimporte the amount is halved and the unit price recomputed: importe 100
		/// with 3 units gives 50.00 and 16.67. Without it, the request's own unit price and amount
		/// are copied.
		/// </summary>
		public cuencli getcuentafromPeticioncli(String instancia, int numEmpresa, peticioncli peticioncli, int icodcli, bool bdivimporte)
		{
			// The halving divisor. When an amount is split, each of the two invoices gets one
			// share.
			int ndivisor = 2;
			try
			{
				cuencli cuen = new cuencli();
				cuen.icodcli = icodcli;
				cuen.sdescripcion = peticioncli.sdescripcion;
				cuen.unidades = peticioncli.unidades;
				if (bdivimporte)
				{
					cuen.fsalidaseuro = Math.Round(Convert.ToDecimal(peticioncli.importe / ndivisor), 2);
					// The unit price comes from the rounded half rather than from the request's
					// own unit price.
					cuen.fpreciounitario = Math.Round(Convert.ToDecimal(cuen.fsalidaseuro / Convert.ToDecimal(peticioncli.unidades)), 2);
				}
				else
				{
					cuen.fpreciounitario = peticioncli.fpreciounitario;
					cuen.fsalidaseuro = peticioncli.importe;
				}
				// Marks the line as billable and typed as a fee (HONORARIO) before it is stored.
				cuen.facturar = 1;
				Factorias.Servicios.ServicioFacturacion.setTipoCuenta(ServicioFacturacion.TipoCuenta.HONORARIO, cuen);
				// A missing subuser falls back to 0 and a missing date to today, so the line
				// always has both.
				cuen.subusu = peticioncli.codsubusu.HasValue ? peticioncli.codsubusu.Value : 0;
				cuen.dfecha = peticioncli.dfecha.HasValue ? peticioncli.dfecha.Value : DateTime.Now.Date;
				cuen.ctaiva = peticioncli.ctaiva;
				cuen.poriva = peticioncli.poriva;
				cuen.porrecargo = peticioncli.porrecargo;
				// The combined tax is VAT plus surcharge, each taken as 0 when null; 21 and 5.2
				// give 26.2.
				cuen.iva = (peticioncli.poriva ?? 0) + (peticioncli.porrecargo ?? 0);
				cuen.ctairpf = peticioncli.ctairpf;
				cuen.irpf = peticioncli.porirpf;
				cuen.CtaServArt = peticioncli.CtaServArt;
				cuen.dctolinea = peticioncli.dctolinea;
				cuen.idpeticion = peticioncli.id;
				// Stored for icodcliR as an OFICIAL class line.
				Factorias.Servicios.ServicioFacturacion.crearCuentaCliente(instancia, numEmpresa, cuen.icodcli, ServicioFacturacion.ClaseCuenta.OFICIAL, cuen);
				return cuen;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear la cuenta de una petición");
			}
		}


		/// <summary>
		/// Billing for a centre issuer. It first makes one invoice from icodcliE to icodcliR for
		/// the whole list, then expense lines for requests flagged iempresas or iforfait. Lines
		/// stop at the first failure, and on failure the invoices and lines of every request in the
		/// list are removed. Returns true only when the invoice and all lines were created.
		/// </summary>
		public bool getfacturasCentrofromPeticioncli(String instancia, int numEmpresa, List<peticioncli> listpeticioncli, int icodcliR, config configuracion, int icodcliE, TipoFactPet tipofactpet, DateTime dfechafact, out string mensaje)
		{
			bool bcreadas = false;
			mensaje = null;
			// Full amounts with no halving, stamped in the main invoice fields rather than the
			// titular ones.
			bool bcentro = Factorias.Servicios.ServicioPeticionCli.getfacturafromPeticioncli(instancia, numEmpresa, listpeticioncli, icodcliR, configuracion, icodcliE, false, false, dfechafact, tipofactpet.id, out mensaje);
			if (bcentro)
			{
				bool bcreadasmenos = true;
				foreach (peticioncli peticioncli in listpeticioncli)
				{
					// An inter-company request gets a single line whose worker is the parent: the
					// consultorio when itipoE is 1, otherwise the centro médico. Casting the
					// configured id throws if it is unset; esPeticionFacturableCentro checks this
					// beforehand.
					if ((bool)(peticioncli.iempresas == 1))
					{
						int icodpadre = 0;
						PeticionConfig peticionconfig = Factorias.Servicios.ServicioPeticionConfig.buscarPeticionconfig(instancia, numEmpresa, 1);
						if (tipofactpet.itipoE == 1)
						{
							icodpadre = (int)peticionconfig.icodconsultorio;
						}
						else
						{
							icodpadre = (int)peticionconfig.icodcentromedico;
						}
						bcreadasmenos &= getlineagastofromPeticioncli(instancia, numEmpresa, peticioncli, configuracion, icodcliE, icodpadre, false, false, false, out mensaje);
					}
					else if (peticioncli.iforfait == 1)
					{
						// For forfait requests, the worker behind the request's subuser decides
						// the lines. bdiv splits the amount when a doctor other than the titular
						// did the work, not as assistant, and the issuer type is not 2. btit
						// removes the guard share when a non-doctor worked a guard. bsolotit sends
						// the only line to the titular when the issuer type is 2 and igastosolotit
						// is set.
						int icodtrabajador = Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, (int)peticioncli.codsubusu);
						clientes clitrabajador = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodtrabajador, true);
						bool bmedico = clitrabajador.tipofichero != null ? ltfMedico.Contains(clitrabajador.tipofichero.ToLower()) : false;
						bool bdiv = bmedico && peticioncli.icodtitular != icodtrabajador && peticioncli.iayudante != 1 && tipofactpet.itipoE != 2;
						bool btit = peticioncli.iguardia == 1 && !bmedico;
						bool bsolotit = tipofactpet.itipoE == 2 && peticioncli.igastosolotit == 1;

						// With bsolotit the line goes to the titular with the btitular flag;
						// otherwise it goes to the worker. bdiv and bsolotit exclude each other
						// through itipoE, so the titular never gets two lines.
						if (bsolotit)
						{
							bcreadasmenos &= getlineagastofromPeticioncli(instancia, numEmpresa, peticioncli, configuracion, icodcliE, (int)peticioncli.icodtitular, bdiv, btit, true, out mensaje);
						}
						else
						{
							bcreadasmenos &= getlineagastofromPeticioncli(instancia, numEmpresa, peticioncli, configuracion, icodcliE, (int)icodtrabajador, bdiv, btit, false, out mensaje);
						}

						// A split adds a second half-amount line for the titular, so a request of
						// 200 gives two lines of 100, each also reduced by the guard share when
						// btit applies.
						if (bdiv)
						{
							bcreadasmenos &= getlineagastofromPeticioncli(instancia, numEmpresa, peticioncli, configuracion, icodcliE, (int)peticioncli.icodtitular, bdiv, btit, true, out mensaje);
						}
					}
					// Each call overwrites mensaje, so after a failure it holds the message of the
					// step that failed.
					if (!bcreadasmenos)
						break;
				}
				// The rollback covers every request in the list, not only those already processed.
				// Stamped invoices are deleted with their counters reset, and all expense lines
				// found by request id are removed. The titular invoice is removed only when
				// facturado is also S.
				if (!bcreadasmenos)
				{
					foreach (peticioncli peticioncli in listpeticioncli)
					{
						if (((String)peticioncli.facturado) == "S")
							Factorias.Servicios.ServicioPeticionCli.eliminarFacturaPeticion(instancia, numEmpresa, peticioncli.id, false, true);
						if (peticioncli.inumfacturatit != null)
							if (((String)peticioncli.facturado) == "S")
								Factorias.Servicios.ServicioPeticionCli.eliminarFacturaPeticion(instancia, numEmpresa, peticioncli.id, true, true);
						DataTable lineaspetidtable = Factorias.Servicios.ServicioFacturacionRecibida.buscarLineascontagastosidpeticion(instancia, numEmpresa, peticioncli.id);
						foreach (DataRow lineapetrow in lineaspetidtable.Rows)
						{
							Factorias.Servicios.ServicioFacturacionRecibida.eliminarLinecontagastos(instancia, numEmpresa, (Int32)lineapetrow["idlinea"]);
						}
					}
					// Any detail from the last step is appended after the generic error text.
					if (mensaje == null)
						mensaje = "Error al crear las Facturas";
					else
						mensaje = "Error al crear las Facturas. " + mensaje;
				}
				else
				{
					bcreadas = true;
					mensaje = "Se han creado las facturas correctamente";
				}
			}
			else
			{
				if (mensaje == null)
					mensaje = "Error al crear las Facturas";
				else
					mensaje = "Error al crear las Facturas. " + mensaje;
			}
			return bcreadas;
		}


		/// <summary>
		/// Billing for a doctor issuer, branching on receiver type: patient (4), mutual (5), or any
		/// other type, which gets only expense lines. Returns true when every document for that
		/// branch was created.
		/// </summary>
		public bool getfacturasMedicofromPeticioncli(String instancia, int numEmpresa, List<peticioncli> listpeticioncli, int icodcliR, config configuracion, int icodcliE, TipoFactPet tipofactpet, DateTime dfechafact, out string mensaje)
		{
			bool bcreadas = false;
			mensaje = null;
			if (tipofactpet.itipoR == 4)
			{ // Paciente
				// Only the first request's subuser is used to find the worker.
				// esListaPeticionFacturable checks every patient-doctor request against one
				// subuser.
				peticioncli pet = listpeticioncli.First();
				int icodsubusu = Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, (int)pet.codsubusu);
				// When the titular is not the worker, the amount is split into two halved invoices
				// to the patient. The first is issued by icodcliE and stamped in the titular
				// fields. The second is issued by the worker and stamped in the main fields, and
				// is tried only if the first succeeded.
				if (pet.icodtitular != icodsubusu) // diferente Titular que pagador
				{
					bool bfacttit = Factorias.Servicios.ServicioPeticionCli.getfacturafromPeticioncli(instancia, numEmpresa, listpeticioncli, icodcliR, configuracion, icodcliE, true, true, dfechafact, tipofactpet.id, out mensaje);
					if (bfacttit)
					{
						bcreadas = Factorias.Servicios.ServicioPeticionCli.getfacturafromPeticioncli(instancia, numEmpresa, listpeticioncli, icodcliR, configuracion, (int)icodsubusu, true, false, dfechafact, tipofactpet.id, out mensaje);
					}
				}
				else
				{
					// Worker and titular are the same, so one full invoice is made and stamped in
					// the main fields.
					bcreadas = Factorias.Servicios.ServicioPeticionCli.getfacturafromPeticioncli(instancia, numEmpresa, listpeticioncli, icodcliR, configuracion, icodcliE, false, false, dfechafact, tipofactpet.id, out mensaje);
				}
				if (bcreadas)
					mensaje = "Se han creado las facturas correctamente";
				else
				{
					// Removes whichever invoices were stamped on each request and resets the
					// counters; this branch creates no expense lines.
					foreach (peticioncli peticioncli in listpeticioncli)
					{
						if (((String)peticioncli.facturado) == "S")
							Factorias.Servicios.ServicioPeticionCli.eliminarFacturaPeticion(instancia, numEmpresa, peticioncli.id, false, true);
						if (peticioncli.inumfacturatit != null)
							Factorias.Servicios.ServicioPeticionCli.eliminarFacturaPeticion(instancia, numEmpresa, peticioncli.id, true, true);
					}
					if (mensaje == null)
						mensaje = "Error al crear las Facturas";
					else
						mensaje = "Error al crear las Facturas. " + mensaje;
				}
			}
			else if (tipofactpet.itipoR == 5)
			{ // Mutua
				// For a mutual, one full invoice goes to the mutual. Then, for each forfait
				// request whose titular is not the worker, an expense line and a separate
				// one-request invoice from the parent to the titular are created.
				bool bfact = Factorias.Servicios.ServicioPeticionCli.getfacturafromPeticioncli(instancia, numEmpresa, listpeticioncli, icodcliR, configuracion, icodcliE, false, false, dfechafact, tipofactpet.id, out mensaje);
				if (bfact)
				{
					bool bcrearlinmedico = true;
					foreach(peticioncli petElem in listpeticioncli)
					{
						if (petElem.iforfait == 1)
						{
							int icodsubusu = Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, (int)petElem.codsubusu);
							clientes clisubusu = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodsubusu, true);
							if (petElem.icodtitular != icodsubusu) // diferente Titular a pagador
							{
								PeticionConfig peticionconfig = Factorias.Servicios.ServicioPeticionConfig.buscarPeticionconfig(instancia, numEmpresa, 1);
								int icodcentropadre = (int)peticionconfig.icodcentromedico;
								int icodconsultoriopadre = (int)peticionconfig.icodconsultorio;
								bool bmedico = clisubusu.tipofichero!=null? ltfMedico.Contains(clisubusu.tipofichero.ToLower()):false;
								// bdiv is set for a guard request, but for doctors only when they
								// acted as assistant. btit is set unless the worker was assistant.
								// The calls below pass the parent id as issuer, btit as bdivgasto
								// and bdiv as bmenosguardia.
								bool bdiv = (petElem.iguardia == 1) ? (bmedico ? petElem.iayudante == 1 : true) : false;
								bool btit = petElem.iayudante != 1;
								if (petElem.ifactconsultorio == 1)// consultorio
									bcrearlinmedico &= getlineagastofromPeticioncli(instancia, numEmpresa, petElem, configuracion, icodconsultoriopadre, (int)icodsubusu, btit, bdiv, false, out mensaje);
								else //centro medico
									bcrearlinmedico &= getlineagastofromPeticioncli(instancia, numEmpresa, petElem, configuracion, icodcentropadre, (int)icodsubusu, btit, bdiv, false, out mensaje);
								// The titular invoice covers just this request: the receiver is
								// the titular, the issuer the parent, the amount is halved when
								// btit is set, and it is stamped in the titular fields.
								List<peticioncli> lpet = new List<peticioncli>();
								lpet.Add(petElem);
								if (petElem.ifactconsultorio == 1)// consultorio
									bcrearlinmedico &= Factorias.Servicios.ServicioPeticionCli.getfacturafromPeticioncli(instancia, numEmpresa, lpet, (int)petElem.icodtitular, configuracion, icodconsultoriopadre, btit, true, dfechafact, tipofactpet.id, out mensaje);
								else //centro medico
									bcrearlinmedico &= Factorias.Servicios.ServicioPeticionCli.getfacturafromPeticioncli(instancia, numEmpresa, lpet, (int)petElem.icodtitular, configuracion, icodcentropadre, btit, true, dfechafact, tipofactpet.id, out mensaje);
							}
							// Stops at the first failed line or invoice so the rollback below can
							// run.
							if (!bcrearlinmedico)
								break;
						}
					}
					// Same rollback as the centre flow: stamped invoices and all expense lines by
					// request id are removed for the whole list.
					if (!bcrearlinmedico)
					{
						foreach (peticioncli peticioncli in listpeticioncli)
						{
							if (((String)peticioncli.facturado) == "S")
								Factorias.Servicios.ServicioPeticionCli.eliminarFacturaPeticion(instancia, numEmpresa, peticioncli.id, false, true);
							if (peticioncli.inumfacturatit != null)
								if (((String)peticioncli.facturado) == "S")
									Factorias.Servicios.ServicioPeticionCli.eliminarFacturaPeticion(instancia, numEmpresa, peticioncli.id, true, true);
							DataTable lineaspetidtable = Factorias.Servicios.ServicioFacturacionRecibida.buscarLineascontagastosidpeticion(instancia, numEmpresa, peticioncli.id);
							foreach (DataRow lineapetrow in lineaspetidtable.Rows)
							{
								Factorias.Servicios.ServicioFacturacionRecibida.eliminarLinecontagastos(instancia, numEmpresa, (Int32)lineapetrow["idlinea"]);
							}
						}
						if (mensaje == null)
							mensaje = "Error al crear las Facturas";
						else
							mensaje = "Error al crear las Facturas. " + mensaje;
					}
					else
					{
						bcreadas = true;
						mensaje = "Se han creado las facturas correctamente";
					}
				}
				else
				{
					if (mensaje == null)
						mensaje = "Error al crear las Facturas";
					else
						mensaje = "Error al crear las Facturas. " + mensaje;
				}
			}
			else
			{
				//El Titular ha pedido los servicios
				bcreadas = true;
				// No invoice is made in this branch. Each request with a resolvable worker gets
				// one full expense line for that worker, issued by the parent: the centro médico
				// for receiver type 1, the consultorio otherwise. Requests without a subuser, or
				// whose worker lookup gives -1, are skipped and leave the result true. An empty
				// list also returns true, and mensaje keeps only what the last line call set.
				foreach (peticioncli pet in listpeticioncli)
				{
					if (pet.codsubusu != null)
					{
						int icodtrabajador = Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, (int)pet.codsubusu);
						if (icodtrabajador != -1)
						{
							PeticionConfig peticionconfig = Factorias.Servicios.ServicioPeticionConfig.buscarPeticionconfig(instancia, numEmpresa, 1);
							int? icodpadre = null;
							if (tipofactpet.itipoR == 1)
							{
								icodpadre = (int)peticionconfig.icodcentromedico;
							}
							else
							{
								icodpadre = (int)peticionconfig.icodconsultorio;
							}
							// icodpadre is never null at this point, because the cast above throws
							// on an unconfigured value. The line results decide the returned
							// value.
							if (icodpadre != null)
								bcreadas &= getlineagastofromPeticioncli(instancia, numEmpresa, pet, configuracion, (int)icodpadre, icodtrabajador, false, false, false, out mensaje);
						}
					}
				}
			}
			return bcreadas;
		}


		/// <summary>
		/// Entry point for billing a checked list. Issuer type 3 goes to the doctor flow and any
		/// other type to the centre flow. mensaje carries the outcome text for the user.
		/// </summary>
		public bool getfacturasfromPeticioncli(String instancia, int numEmpresa, List<peticioncli> listpeticioncli, int icodcliR, config configuracion, int icodcliE, TipoFactPet tipofactpet, DateTime dfechafact, out string mensaje)
		{
			bool bcreadas = false;
			mensaje = null;
			if (tipofactpet.itipoE == 3)
			{
				bcreadas = getfacturasMedicofromPeticioncli(instancia, numEmpresa, listpeticioncli, icodcliR, configuracion, icodcliE, tipofactpet, dfechafact, out mensaje);
			}
			else
			{
				bcreadas = getfacturasCentrofromPeticioncli(instancia, numEmpresa, listpeticioncli, icodcliR, configuracion, icodcliE, tipofactpet, dfechafact, out mensaje);
			}
			return bcreadas;
		}


		/// <summary>
		/// Creates one issued invoice for the whole list from icodcliE to icodcliR, using the
		/// counter found for the issuer and idtipofact. It refuses when that series number already
		/// exists. Otherwise it stores one account line per request, fills taxes and accounts from
		/// the receiver's client record with accounting defaults as fallback, and creates the
		/// invoice. On success it advances the counter, creates collection forecasts and stamps
		/// each request, with bfacturatit choosing the titular or main fields. Any exception is
		/// logged and returns false.
		/// </summary>
		public bool getfacturafromPeticioncli(String instancia, int numEmpresa, List<peticioncli> listpeticioncli, int icodcliR, config configuracion, int icodcliE, bool bdivimporte, bool bfacturatit, DateTime dfechafact, int? idtipofact, out string mensaje)
		{
			bool bcreada = false;
			mensaje = null;
			int isubusu = 0;
			// Tracks the lines created so far so the error paths can delete them.
			List<cuencli> lcuenfact = new List<cuencli>();
			try
			{
				contFactSerie cfs = null;
				cfs = Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, icodcliE, idtipofact);
				if (cfs != null)
				{
					// The subuser comes from the last request in the list, or 0. An empty list
					// throws here and ends in the catch with false.
					isubusu = listpeticioncli[listpeticioncli.Count - 1].codsubusu.HasValue ? listpeticioncli[listpeticioncli.Count - 1].codsubusu.Value : 0;
					// The duplicate check uses the invoice date's year and the counter's current
					// number. The message includes the user part only when bAltaFactUsu is false,
					// and the same flag is passed to existeNúmeroFactura.
					if (Factorias.Servicios.ServicioFacturacion.existeNúmeroFactura(instancia, numEmpresa, dfechafact.Year, cfs.contador, isubusu, cfs.serie, configuracion.bAltaFactUsu))
					{
						mensaje = "Ya existe la factura Serie/Número/Año" + (configuracion.bAltaFactUsu ? "" : "/Usuario") + ": " + cfs.serie + "/" + cfs.contador + "/" + dfechafact.Year + (configuracion.bAltaFactUsu ? "" : "/" + isubusu);
					}
					else
					{
						mensaje = "Creando Factura Emitida";
						foreach (peticioncli peticioncli in listpeticioncli)
						{
							// Each call already stores its line, so a later failure has to delete
							// those lines explicitly.
							cuencli cuenfact = Factorias.Servicios.ServicioPeticionCli.getcuentafromPeticioncli(instancia, numEmpresa, peticioncli, icodcliR, bdivimporte);
							lcuenfact.Add(cuenfact);
						}
						// Año del ejercicio disponible menor o igual al actual
						int ejer = Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
						// Accounting defaults come from that fiscal year, not from the year of the
						// invoice date.
						cueconta cueCont = Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejer);
						clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcliR, true);
						facturas fact = new facturas();
						// The invoice takes the counter's current value as its number; the counter
						// itself moves only after creation succeeds.
						fact.inumfactura = cfs.contador;
						fact.serie = cfs.serie;
						fact.fecha = dfechafact;
						fact.fechaconta = fact.fecha;
						fact.yearfact = fact.fecha.Value.Year;
						fact.tipoBs = "C";
						string ctaiva = null;
						// The VAT account is the client's own if set, otherwise the configured
						// default. Rates are read from the tax row, and the surcharge rate is set
						// only when the row marks recargo.
						if (!string.IsNullOrEmpty(cli.ctaiva))
							ctaiva = cli.ctaiva;
						else
							ctaiva = cueCont.iva;
						if (!string.IsNullOrEmpty(ctaiva))
						{
							fact.ctaiva = ctaiva;
							DataRow ivarow = Factorias.Servicios.ServicioFacturacion.obtenerTipoIva(instancia, numEmpresa, ejer, ctaiva);
							if (ivarow != null)
							{

								fact.iva = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(ivarow["totiva"]) ?? 0);
								fact.poriva = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(ivarow["iva"]) ?? 0);
								bool? brec = FactoriaConexionSqlServer.getNullableBool(ivarow["recargo"]);
								bool brecargo = (brec == null) ? false : (bool)brec;
								if (brecargo)
									fact.porrecargo = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(ivarow["recequ"]) ?? 0);
							}
						}
						// IRPF has no default account and applies only when the client has one.
						string ctairpf = cli.ctairpf;
						if (!string.IsNullOrEmpty(ctairpf))
						{
							fact.ctairpf = ctairpf;
							DataRow irpfrow = Factorias.Servicios.ServicioFacturacion.obtenerTipoIrpf(instancia, numEmpresa, ejer, ctairpf);
							if (irpfrow != null)
							{
								fact.irpf = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(irpfrow["irpf"]) ?? 0);
							}
						}
						// The sales account falls back from the client's, to the configured one,
						// to one built from 705. The client account likewise falls back to one
						// built from 430.
						if (!string.IsNullOrEmpty(cli.ctaventas))
							fact.ctahono = cli.ctaventas;
						else if (!string.IsNullOrEmpty(cueCont.derechos))
							fact.ctahono = cueCont.derechos;
						else
							fact.ctahono = Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "705");
						if (!string.IsNullOrEmpty(cli.cuencont))
							fact.cueconcli = cli.cuencont;
						else
							fact.cueconcli = Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "430");
						fact.codsubusu = isubusu;
						// One receipt, with both receipt dates equal to the invoice date.
						fact.numrecibos = 1;
						fact.fechainirecibo = fact.fecha;
						fact.fecharestorecibo = fact.fecha;
						if (!string.IsNullOrEmpty(cli.formapago))
						{
							fact.formapago = cli.formapago;
						}
						else
							fact.formapago = "Transferencia"; // por defecto
						fact.usarplazosfechafija = 1;
						fact.icodEmisor = icodcliE;
						// The lines are passed together with the invoice. On a result other than
						// OK they are deleted here and bcreada stays false.
						ServicioFacturacion.ModelResult resultado = Factorias.Servicios.ServicioFacturacion.crearFacturaCliente(instancia, numEmpresa, icodcliR, fact,
						lcuenfact, true);
						if (resultado != ServicioFacturacion.ModelResult.OK)
						{
							mensaje = "Ha Ocurrido un Error al crear la factura.";
							foreach (cuencli itemcuen in lcuenfact)
								Factorias.Servicios.ServicioFacturacion.eliminarCuentaCliente(instancia, numEmpresa, itemcuen.icodcli, itemcuen.linea, itemcuen.dfecha);
						}
						else
						{
							// The lines now belong to the invoice, so the catch below must not delete them.
							lcuenfact = new List<cuencli>();
							// The counter moves to the number plus one, so invoice 15 leaves the
							// series at 16.
							Factorias.Servicios.ServicioFacturacion.actualizarContadorSegunSerie(instancia, numEmpresa, fact.serie, fact.inumfactura + 1);
							Factorias.Servicios.ServicioCobros.generarPrevisionesCobroNuevaFactura(instancia, numEmpresa, fact);
							// Stamping writes number, series, subuser and year into either the
							// titular or the main fields, and sets facturado to S only for the
							// main ones. eliminarFacturaPeticion later reads these same fields to
							// undo the invoice.
							foreach (peticioncli peticioncli in listpeticioncli)
							{
								if (bfacturatit)
								{
									peticioncli.inumfacturatit = fact.inumfactura;
									peticioncli.serietit = fact.serie;
									peticioncli.subusufacttit = fact.codsubusu;
									peticioncli.yearfacttit = fact.yearfact;
								}
								else
								{
									peticioncli.facturado = "S";
									peticioncli.inumfactura = fact.inumfactura;
									peticioncli.serie = fact.serie;
									peticioncli.subusufact = fact.codsubusu;
									peticioncli.yearfact = fact.yearfact;
								}
								Factorias.Servicios.ServicioPeticionCli.actualizarPeticioncli(instancia, numEmpresa, peticioncli);
							}
							mensaje = "La factura se ha creado correctamente.";
							bcreada = true;
						}
					}
				}
				else
				{
					// Without a counter for the issuer nothing is created, and the issuer's name
					// goes into the message.
					clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcliE, true);
					mensaje = "No se encuentra contador para el Emisor de la Factura:" + cli.snombrecli;
				}

				return bcreada;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				// Each deletion has its own try, so one failure does not stop the rest from being
				// deleted.
				foreach (cuencli itemcuen in lcuenfact)
				{
					try
					{
						Factorias.Servicios.ServicioFacturacion.eliminarCuentaCliente(instancia, numEmpresa, itemcuen.icodcli, itemcuen.linea, itemcuen.dfecha);
					}
					catch (Exception ex)
					{
						LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Maps a party type to the matching request field: 1 and 2 read the worker fields, 3 the
		/// doctor, 4 the patient and 5 the mutual. bemisor picks the issuer (E) field, otherwise
		/// the receiver (R) field. Any other type returns null.
		/// </summary>
		public int? getemisorreceptorfromPeticioncli(String instancia, int numEmpresa, int itipo, peticioncli peticioncli, bool bemisor)
		{
			int? icodcli=null;
			try 
			{
				switch (itipo)
				{
					case 1:
					case 2:
						if (bemisor)
						{
							icodcli = peticioncli.icodtrabajadorE;
						}
						else 
							icodcli = peticioncli.icodtrabajadorR;
						break;
					case 3:
						if (bemisor)
						{
							icodcli = peticioncli.icodmedicoE;
						}
						else 
							icodcli = peticioncli.icodmedicoR;
						break;
					case 4:
						if (bemisor)
						{
							icodcli = peticioncli.icodpacienteE;
						}
						else 
							icodcli = peticioncli.icodpacienteR;
						break;
					case 5:
						if (bemisor)
						{
							icodcli = peticioncli.icodmutuaE;
						}
						else 
							icodcli = peticioncli.icodmutuaR;
						break;
				}
				return icodcli;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar el Receptor/Emisor de una Peticion");
			}
			
		}

		/// <summary>
		/// Returns true when the request is already billed or committed. The checks run in this
		/// order: main invoice marked S, a titular invoice number, an expense id, a titular expense
		/// id, then any expense line linked by id. The message names the first one found and stays
		/// null when none applies.
		/// </summary>
		public bool esPeticionFacturada(String instancia, int numEmpresa, peticioncli peticioncli, out string mensaje)
		{
			bool bcorrecta = false;
			mensaje = null;
			if ((peticioncli.facturado) != "S")
			{
				if (peticioncli.inumfacturatit == null)
				{
					if (peticioncli.idgasto == null)
					{
						if (peticioncli.idgastotit == null)
						{
							//buscar si una petición tiene una linea de gasto asociada.
							if (esPeticionConLineGasto(instancia, numEmpresa, peticioncli))
							{
								bcorrecta = true;
								mensaje = "La petición tiene una línea de Gasto Asociada.";
							}
						}
						else
						{
							bcorrecta = true;
							mensaje = "La Petición tiene un Gasto asociado al titular.";
						}
					}
					else
					{
						bcorrecta = true;
						mensaje = "La Petición tiene un Gasto asociado.";
					}
				}
				else
				{
					bcorrecta = true;
					mensaje = "La Petición tiene una factura creada al titular.";
				}
			}
			else
			{
				bcorrecta = true;
				mensaje = "La Petición ya está Facturada.";
			}
			return bcorrecta;
		}

		/// <summary>
		/// Checks that a doctor-issued request can be billed for receiver type itipoR, putting the
		/// first missing requirement in mensaje. Every type needs a titular, a subuser, and a
		/// worker found for that subuser other than -1.
		/// </summary>
		public bool esPeticionFacturableMedico(String instancia, int numEmpresa, peticioncli peticioncli, int icodcliE, int itipoR, out string mensaje)
		{
			bool bcorrecta = false;
			mensaje = null;
			if (peticioncli.icodtitular != null)
			{
				if (peticioncli.codsubusu != null)
				{
					int? icodtrabajador = Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, (int)peticioncli.codsubusu);
					if (icodtrabajador != null && icodtrabajador != -1)
					{
						clientes clitrabajador = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)icodtrabajador, true);
						// For a patient, a worker counter is needed only when the worker is not
						// the titular, because that case issues a second invoice from the worker.
						if (itipoR == 4)
						{ // Paciente
							if (peticioncli.icodtitular != (int)icodtrabajador)
							{
								contFactSerie cfs = null;
								cfs = Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, (int)icodtrabajador, peticioncli.idtipofact);
								if (cfs != null)
									bcorrecta = true;
								else
									mensaje = "Es necesario Configurar Contador para el Usuario de la Petición";
							}
							else
								bcorrecta = true;
						}
						else if (itipoR == 5)
						{ // mutua
							// For a mutual, only forfait requests with a different titular need
							// more. They need the parent (consultorio when ifactconsultorio is 1,
							// else centro médico) configured, counters for both parent and worker,
							// and a supplier on the worker's counter.
							if (peticioncli.icodtitular != (int)icodtrabajador && (int?)peticioncli.iforfait == 1)
							{
								PeticionConfig peticionconfig = Factorias.Servicios.ServicioPeticionConfig.buscarPeticionconfig(instancia, numEmpresa, 1);
								int? icodpadre = (peticioncli.ifactconsultorio == 1) ? peticionconfig.icodconsultorio : peticionconfig.icodcentromedico;
								if (icodpadre != null)
								{
									contFactSerie cfstrabajadorpadre = Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, (int)icodpadre, peticioncli.idtipofact);
									if (cfstrabajadorpadre != null)
									{
										contFactSerie cfstrabajador = Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, (int)icodtrabajador, peticioncli.idtipofact);
										if (cfstrabajador != null)
										{
											if (cfstrabajador.icodproveedor != null)
												bcorrecta = true;
											else
												mensaje = "Es necesario Configurar un Proveedor para el trabajador asociado a la petición.";
										}
										else
											mensaje = "Es necesario Configurar Contador para el trabajador asociado a la petición.";
									}
									else
										mensaje = "Es necesario Configurar Contador para Centro Médico/Consultorio";
								}
								else
									mensaje = "Para facturar es necesario configurar el trabajador Centro Médico/Consultorio en las configuraciones generales.";
							}
							else
								bcorrecta = true;
						}
						else
						{
							// Other types need the centro médico configured for type 1 and the
							// consultorio for type 2. The worker also needs a counter with a
							// supplier, since these requests produce expense lines.
							PeticionConfig peticionconfig = Factorias.Servicios.ServicioPeticionConfig.buscarPeticionconfig(instancia, numEmpresa, 1);

							if (itipoR == 1 && peticionconfig.icodcentromedico == null)
								mensaje = "Es Necesario Configurar el Trabajador Centro Médico.";
							else
								if (itipoR == 2 && peticionconfig.icodconsultorio == null)
								mensaje = "Es Necesario Configurar el Trabajador Consultorio.";
							else
							{
								contFactSerie cfs = null;
								cfs = Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, (int)icodtrabajador, peticioncli.idtipofact);
								if (cfs != null)
								{
									if (cfs.icodproveedor != null)
										bcorrecta = true;
									else
										mensaje = "Es necesario Configurar un Proveedor para el trabajador asociado a la petición.";
								}
								else
									mensaje = "Es necesario Configurar Contador para el trabajador asociado a la petición.";
							}

						}
					}
					else
						mensaje = "No se localiza al trabajador asociado al usuario de la Petición.";
				}
				else
					mensaje = "La Petición no tiene usuario asociado.";
			}
			else
				mensaje = "La Petición no tiene titular asociado.";
			return bcorrecta;
		}

		/// <summary>
		/// Checks a centre-issued request; iempresas is tested before iforfait, in the same order
		/// as the centre billing flow. Inter-company requests need the parent configured with a
		/// counter and supplier: the consultorio when bcentromedico is true, otherwise the centro
		/// médico. Forfait requests need a worker counter with a supplier and a titular. They also
		/// need a titular counter with a supplier when the titular is someone else and the worker
		/// is not assistant. Any other request passes.
		/// </summary>
		public bool esPeticionFacturableCentro(String instancia, int numEmpresa, peticioncli peticioncli, bool bcentromedico, out string mensaje)
		{
			bool bcorrecta = false;
			mensaje = null;
			if (peticioncli.iempresas == 1)
			{
				int? idpadre = null;
				PeticionConfig peticionconfig = Factorias.Servicios.ServicioPeticionConfig.buscarPeticionconfig(instancia, numEmpresa, 1);
				if (bcentromedico)
				{
					idpadre = peticionconfig.icodconsultorio;
				}
				else
				{
					idpadre = peticionconfig.icodcentromedico;
				}
				if (idpadre != null)
				{
					contFactSerie cfspadre = null;
					cfspadre = Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, (int)idpadre, peticioncli.idtipofact);
					if (cfspadre != null)
					{

						if (cfspadre.icodproveedor != null)
						{
							bcorrecta = true;
						}
						else
							mensaje = "Para Facturar entre empresas es necesario configurar los proveedores asociados a Consultorio y Centro Médico.";
					}
					else
						mensaje = "Para Facturar entre empresas es necesario configurar los contadores para Consultorio y Centro Médico.";

				}
				else
					mensaje = "Para facturar entre empresas es necesario configurar el trabajador Consultorio y Centro Médico.";
			}
			else if (peticioncli.iforfait == 1)
			{
				if (peticioncli.codsubusu != null)
				{
					int? icodsubusu = Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, (int)peticioncli.codsubusu);
					if (icodsubusu != null)
					{
						contFactSerie cfssubusu = null;
						cfssubusu = Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, (int)icodsubusu, peticioncli.idtipofact);
						if (cfssubusu != null)
						{
							if (cfssubusu.icodproveedor != null)
							{
								if (peticioncli.icodtitular!=null)
								{
									clientes clisubusu = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)icodsubusu, true);
									if (peticioncli.icodtitular != (int)icodsubusu && peticioncli.iayudante != 1)
									{
										contFactSerie cfstitular = null;
										cfstitular = Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, (int)peticioncli.icodtitular, peticioncli.idtipofact);
										if (cfstitular != null)
										{
											if (cfstitular.icodproveedor != null)
												bcorrecta = true;
											else
												mensaje = "Petición con marca de forfait no tiene proveedor configurado para el Titular.";
										}
										else
											mensaje = "Petición con marca de forfait. Es necesario Configurar Contador para el Titular.";
									}
									else
										bcorrecta = true;
								}
								else
									mensaje = "Petición con marca de forfait no tiene titular asociado.";
							}
							else
								mensaje = "Petición con marca de forfait no tiene proveedor configurado.";
						}
						else
							mensaje = "Petición con marca de forfait. Es necesario Configurar Contador para el trabajador asociado a la petición.";
					}
					else
						mensaje = "Petición con marca de forfait. No se localiza el trabajador asociado al usuario de la petición.";
				}
				else
					mensaje = "Petición con marca de forfait. No tiene usuario asociado.";
			}
			else
				bcorrecta = true;

			return bcorrecta;
		}

		/// <summary>
		/// Toggles the billing mark: 1 becomes 0, while 0 or null becomes 1. The request is
		/// reloaded by id and saved whole.
		/// </summary>
		public void MarcarPeticionParaFacturar(String instancia, int numEmpresa, int id)
		{
			peticioncli peticionfacturar = Factorias.Servicios.ServicioPeticionCli.buscarPeticioncli(instancia, numEmpresa, id);
			if ((int?)peticionfacturar.facturar == 1)
			{
				peticionfacturar.facturar = 0;
			}
			else
			{
				peticionfacturar.facturar = 1;
			}
			actualizarPeticioncli(instancia, numEmpresa, peticionfacturar);
		}

		/// <summary>
		/// Checks readiness in order: marked realizada, marked to bill, a billing type that exists,
		/// resolvable receiver and issuer, a date, and a counter for the issuer and type. It then
		/// hands off to the doctor check for issuer type 3, or the centre check otherwise. mensaje
		/// holds the first failing requirement.
		/// </summary>
		public bool esPeticionParaFacturar(String instancia, int numEmpresa, peticioncli peticioncli, out string mensaje)
		{
			bool bcorrecta = false;
			mensaje = null;
			if ((int?)peticioncli.realizada == 1)
			{
				if ((int?)peticioncli.facturar == 1)
				{
					if (peticioncli.idtipofact != null)
					{
						TipoFactPet tipofactpet = Factorias.Servicios.ServicioTipoFactPet.buscarTipofactpet(instancia, numEmpresa, (int)peticioncli.idtipofact);
						if (tipofactpet != null)
						{
							int? icodcliR = null;
							int? icodcliE = null;
							if (tipofactpet.itipoR != null)
								icodcliR = Factorias.Servicios.ServicioPeticionCli.getemisorreceptorfromPeticioncli(instancia, numEmpresa, (int)tipofactpet.itipoR, peticioncli, false);
							if (tipofactpet.itipoE != null)
								icodcliE = Factorias.Servicios.ServicioPeticionCli.getemisorreceptorfromPeticioncli(instancia, numEmpresa, (int)tipofactpet.itipoE, peticioncli, true);
							if (icodcliR != null && icodcliE != null)
							{
								if (peticioncli.dfecha != null)
								{
									contFactSerie cfs = null;
									cfs = Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, (int)icodcliE, tipofactpet.id);
									if (cfs != null)
									{
										// Doctor issuers accept only receiver types 1, 2, 4 and 5.
										if ((int)tipofactpet.itipoE == 3) //Medico
										{
											int iftipoR = tipofactpet.itipoR != null ? (int)tipofactpet.itipoR : 0;
											if ((int)tipofactpet.itipoR == 4 || (int)tipofactpet.itipoR == 5 || (int)tipofactpet.itipoR == 1 || (int)tipofactpet.itipoR == 2)
												bcorrecta = esPeticionFacturableMedico(instancia, numEmpresa, peticioncli, (int)icodcliE, iftipoR, out mensaje);
											else mensaje = "El tipo de Factura no es válido.";
										}
										else
											bcorrecta = esPeticionFacturableCentro(instancia, numEmpresa, peticioncli, ((int)tipofactpet.itipoE == 1), out mensaje);
									}
									else
										mensaje = "Es necesario Configurar Contador para el Emisor de la Factura";
								}
								else
									mensaje = "La petición no tiene el campo Fecha cubierto";
							}
							else
								mensaje = "Es necesario Emisor y Receptor de la Factura";
						}
						else
							mensaje = "Para Facturar es necesario que esté seleccionado un tipo de Factura.";
					}
					else
						mensaje = "Para Facturar es necesario que esté seleccionado un tipo de Factura.";
				}
				else
					mensaje = "Para Facturar es necesario marcar para facturar.";
			}
			else
				mensaje = "Para Facturar es necesario marcar como Realizada.";
			return bcorrecta;
		}

		/// <summary>
		/// True only when the request is not already billed and is ready to bill. When it is
		/// billed, false is returned with the reason from esPeticionFacturada.
		/// </summary>
		public bool esPeticionFacturable(String instancia, int numEmpresa, peticioncli peticioncli, out string mensaje)
		{
			bool bcorrecta = false;
			mensaje = null;
			if (!esPeticionFacturada(instancia, numEmpresa, peticioncli, out mensaje))
			{
				bcorrecta = esPeticionParaFacturar(instancia, numEmpresa, peticioncli, out mensaje);
			}
			return bcorrecta;
		}


		/// <summary>
		/// Returns the result for the last request checked and stops at the first mismatch in type,
		/// receiver, issuer or, for patient-doctor, subuser. An empty list gives false. A request
		/// that is not invoiceable sets false and also stops the loop.
		/// </summary>
		public bool esListaPeticionFacturable(String instancia, int numEmpresa, List<peticioncli> listpeticioncli, int idtipofact, int icodcliE, int icodcliR, int icodsubusu, out string mensaje)
		{
			bool bcorrecta = false;
			mensaje = null;
			foreach (peticioncli peticioncli in listpeticioncli)
			{
				if (Factorias.Servicios.ServicioPeticionCli.esPeticionFacturable(instancia, numEmpresa, peticioncli, out mensaje))
				{
					// esPeticionFacturable has already required idtipofact to be set, so this cast
					// holds.
					if ((int)peticioncli.idtipofact == idtipofact)
					{
						TipoFactPet tipofactpet = Factorias.Servicios.ServicioTipoFactPet.buscarTipofactpet(instancia, numEmpresa, (int)peticioncli.idtipofact);
						if ((int)tipofactpet.itipoE == 3 && ((int)tipofactpet.itipoR == 1 || (int)tipofactpet.itipoR == 2))
							bcorrecta = true;//Médico a medico o consultorio no se comprueban los Receptores, todos son iguales
						else
						{
							int? icodcliRlist = null;
							int? icodcliElist = null;
							if (tipofactpet.itipoR != null)
								icodcliRlist = Factorias.Servicios.ServicioPeticionCli.getemisorreceptorfromPeticioncli(instancia, numEmpresa, (int)tipofactpet.itipoR, peticioncli, false);
							// Receivers are compared as nullable ints, so a request that lacks the
							// field never matches a given icodcliR.
							if (icodcliRlist == icodcliR)
							{
								if (tipofactpet.itipoE != null)
									icodcliElist = Factorias.Servicios.ServicioPeticionCli.getemisorreceptorfromPeticioncli(instancia, numEmpresa, (int)tipofactpet.itipoE, peticioncli, true);
								if (icodcliElist == icodcliE)
								{
									if ((int)tipofactpet.itipoE == 3 && (int)tipofactpet.itipoR == 4)
									{ // factura paciente médico
										// A request with a null codsubusu never equals icodsubusu
										// and ends the check.
										if (icodsubusu == peticioncli.codsubusu) //Error todos los subusu deben ser los mismos
										{
											bcorrecta = true;
										}
										else
										{
											bcorrecta = false;
											mensaje = "Todas las peticiones deben tener el mismo Usuario";
											break;
										}
									}
									else
										bcorrecta = true;
								}
								else
								{
									bcorrecta = false;
									mensaje = "Todas las peticiones deben tener el mismo Emisor";
									break;
								}
							}
							else
							{
								bcorrecta = false;
								mensaje = "Todas las peticiones deben tener el mismo Receptor";
								break;
							}
						}

					}
					else
					{
						bcorrecta = false;
						mensaje = "Todas las peticiones deben tener el mismo tipo de Factura";
						break;
					}
				}
				else
				{
					bcorrecta = false;
					break;
				}
			}
			return bcorrecta;
		}

		/// <summary>
		/// Creates one expense line for icodTrabajador. The supplier comes from that worker's
		/// counter for the request's billing type, and icodcliE is recorded as issuer. bdivgasto
		/// halves the amount, bmenosguardia removes the guard share, and btitular flags the line as
		/// the titular's. A worker without a supplier sets a message and returns false. Any
		/// exception is logged and returns false without a message.
		/// </summary>
		public bool getlineagastofromPeticioncli(String instancia, int numEmpresa, peticioncli peticioncli, config configuracion, int icodcliE, int icodTrabajador, bool bdivgasto, bool bmenosguardia, bool btitular, out string mensaje)
		{
			int ndivisor = 2;
			bool bcreada = false;
			mensaje = null;
			try
			{
				contFactSerie cfs = null;
				cfs = Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunIcodcli(instancia, numEmpresa, icodTrabajador, peticioncli.idtipofact);
				if (cfs.icodproveedor != null)
				{
					mensaje = "Creando Linea de Gasto";
					int ejer = Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
					cueconta cueCont = Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejer);
					clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)cfs.icodproveedor, true);
					linecontagastos gasto = new linecontagastos();
					// The request date is required; it is cast here and its year becomes the
					// line's fiscal year.
					gasto.fecha = (DateTime)peticioncli.dfecha;
					gasto.codsubusu = peticioncli.codsubusu;
					gasto.id = -1;
					gasto.idpeticion = peticioncli.id;
					gasto.concepto = peticioncli.sdescripcion;
					gasto.tipo = "GASTO";
					gasto.ejercicio = peticioncli.dfecha.Value.Year;
					// The expense account falls back from the supplier's sales account, to the
					// configured expense account, to one built from 600. VAT uses the supplier's
					// account or the configured received-VAT account, looked up with the 472%
					// filter.
					if (!string.IsNullOrEmpty(cli.ctaventas))
						gasto.ctagasto = cli.ctaventas;
					else if (!string.IsNullOrEmpty(cueCont.frgasto))
						gasto.ctagasto = cueCont.frgasto;
					else
						gasto.ctagasto = Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "600");

					string ctaiva = null;
					if (!string.IsNullOrEmpty(cli.ctaiva))
						ctaiva = cli.ctaiva;
					else
						ctaiva = cueCont.friva;

					if (!string.IsNullOrEmpty(ctaiva))
					{
						gasto.ctaiva = ctaiva;
						DataRow ivarow = Factorias.Servicios.ServicioFacturacion.obtenerTipoIva(instancia, numEmpresa, ejer, ctaiva, "472%");
						if (ivarow != null)
						{
							gasto.poriva = FactoriaConexionSqlServer.getNullableDouble(ivarow["totiva"]) ?? 0;
						}
					}
					string ctairpf = cli.ctairpf;
					if (!string.IsNullOrEmpty(ctairpf))
					{
						gasto.ctairpf = ctairpf;
						DataRow irpfrow = Factorias.Servicios.ServicioFacturacion.obtenerTipoIrpf(instancia, numEmpresa, ejer, ctairpf);
						if (irpfrow != null)
						{

							gasto.porirpf = FactoriaConexionSqlServer.getNullableDouble(irpfrow["irpf"]) ?? 0;
						}
					}
					// Example: importe 200 halved gives 100. With porguardia 25 the base becomes
					// 80, and with 2 units the unit price is 40.
					if (bdivgasto)
						gasto.baseimponible = Math.Round(Convert.ToDouble(peticioncli.importe / ndivisor), 2);
					else
						gasto.baseimponible = Convert.ToDouble(peticioncli.importe);

					if (bmenosguardia)
					{
						PeticionConfig peticionconfig = Factorias.Servicios.ServicioPeticionConfig.buscarPeticionconfig(instancia, numEmpresa, 1);
						decimal dpor = peticionconfig.porguardia != null ? (decimal)peticionconfig.porguardia : 0;
						// The guard share is removed by dividing out the percentage, not by
						// subtracting it: 100 at 25 becomes 80, not 75. A missing porguardia
						// leaves the base unchanged.
						double dquitar = Math.Round(Convert.ToDouble(gasto.baseimponible) / (1 + Convert.ToDouble(dpor / 100)), 2);
						gasto.baseimponible = dquitar;
					}
					gasto.unidades = peticioncli.unidades;
					// The unit price uses the base after halving and guard reduction, before any
					// discount.
					gasto.preciounitario = Math.Round(Convert.ToDouble(gasto.baseimponible / gasto.unidades), 2);
					gasto.dctolinea = peticioncli.dctolinea;

					//Totales Euro
					double ddescuento = (double)gasto.baseimponible * (Convert.ToDouble(gasto.dctolinea == null ? 0 : gasto.dctolinea) / 100);
					double dsindto = (double)gasto.baseimponible - ddescuento;
					double diva = gasto.poriva != null ? (double)gasto.poriva / 100 : 0;
					double iva = dsindto * diva;
					double dconiva = (double)gasto.baseimponible - ddescuento;
					double dirpf = gasto.porirpf != null ? (double)gasto.porirpf / 100 : 0;
					double irpf = dconiva * dirpf;
					double total = ((double)gasto.baseimponible - ddescuento) + iva - irpf;
					gasto.totaldctoeuro = Math.Round((decimal)ddescuento, 2);
					gasto.totalivaeuro = Convert.ToDouble(Math.Round((decimal)iva, 2));
					gasto.totalirpfeuro = Convert.ToDouble(Math.Round((decimal)irpf, 2));
					gasto.totallineaeuro = Convert.ToDouble(Math.Round((decimal)total, 2));

					gasto.generamovstock = 0;
					gasto.icodEmisor = icodcliE;
					gasto.icodproveedor = cli.icodcli;
					gasto.icodtrabajador = icodTrabajador;
					gasto.facturar = 1;
					if (btitular)
						gasto.btitular = 1;
					// Only a positive id from crearLinecontagastos counts as created.
					int ilinea = Factorias.Servicios.ServicioFacturacionRecibida.crearLinecontagastos(instancia, numEmpresa, gasto);
					if (ilinea > 0)
					{
						bcreada = true;
					}
					else
						bcreada = false;
				}
				else
				{
					// The message names the worker whose counter has no supplier.
					clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)icodTrabajador, true);
					mensaje = "En la configuración de contadores el trabajador " + cli.snombrecli + " no tiene proveedor asociado.";
				}
				return bcreada;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				return false;
			}
		}

		/// <summary>
		/// True when at least one expense line is linked to the request id; esPeticionFacturada
		/// runs this as its last check.
		/// </summary>
		public bool esPeticionConLineGasto(String instancia, int numEmpresa, peticioncli peticioncli)
		{
			bool bcontiene = false;
			DataTable lineaspetidtable = Factorias.Servicios.ServicioFacturacionRecibida.buscarLineascontagastosidpeticion(instancia, numEmpresa, peticioncli.id);
			if (lineaspetidtable.Rows.Count > 0)
				bcontiene = true;
			return bcontiene;
		}
	}
}
