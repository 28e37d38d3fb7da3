/*
 * Builds insurer collection records (`controlmutua`) and saves them. Records come from a client's
 * actuation, optionally split into one per billable concept (`segclider`), or from a voucher
 * (`bonos`). Records built from an actuation start pending and unsaved;
 * `CobrarCobrosMutuaDeActuacion` stores them in one transaction and writes each new id back to its
 * actuation or concept row. The voucher path builds and saves an already-collected record in a
 * single call. `DatosDivisionCobro` only carries values and holds no logic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Comun.Auxiliar;
using Comun.Facturas.Forms;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;
using Comun.AppContext;

namespace Comun.Facturas.Clases
{
	public class AuxCobrosMutua
	{
		private readonly string _instancia;
		private readonly int _numEmpresa;
		private readonly Operador _operador;
		private readonly config _configuracion;

		public AuxCobrosMutua(string instancia, int numEmpresa, Operador operador, config configuracion)
		{
			_instancia = instancia;
			_numEmpresa = numEmpresa;
			_operador = operador;
			// A null configuration falls back to the application-wide one in `AppContext`.
			_configuracion = configuracion ?? AppContext.AppContext.configuracion;
		}

		/// <summary>
		/// Returns an unsaved record marked pending (`cobrado` 0, `cobrar` 1), filled from the
		/// actuation and its client. When a concept is passed, its description, units, amount,
		/// article and accounts replace the actuation's values.
		/// </summary>
		public controlmutua ObtenerCobroMutuaDeActuacion(clientes mutua, segcli actuacion, segclider conceptoDeActuacion = null)
		{
			controlmutua cobroMutua = new controlmutua();
			cobroMutua.dfecha = actuacion.dfechaact;

			var cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, actuacion.icodcli, true);
			cobroMutua.snombrecli = cliente.snombrecli;
			cobroMutua.cobrado = 0;
			cobroMutua.cobrar = 1;
			cobroMutua.codsubusu = actuacion.subusu;
			cobroMutua.snombremutua = mutua.snombrecli;
			cobroMutua.sactuacion = actuacion.sactuacion;
			cobroMutua.numvolante = actuacion.numvolante;
			cobroMutua.lineaact = actuacion.linea;
			cobroMutua.icodcli = actuacion.icodcli;
			cobroMutua.icodmutua = mutua.icodcli;
			cobroMutua.dfechaact = actuacion.dfechaact;
			cobroMutua.facturar = actuacion.facturable;
			// A null unit count on the actuation becomes 1.
			cobroMutua.unidades = (decimal)(actuacion.unidad ?? 1);
			cobroMutua.fimporte = actuacion.precio;
			cobroMutua.subusu = actuacion.subusu;

			if (conceptoDeActuacion != null)
			{
				cobroMutua.sactuacion = conceptoDeActuacion.descripcion;
				cobroMutua.unidades = conceptoDeActuacion.unidades ?? 1;
				if ((conceptoDeActuacion.dcto ?? 0) != 0)
				{
                    // The discount is a percentage; for example, amount 50 with `dcto` 10 gives 50
                    // × 0.9 = 45, passed through `redondearEuros`. A null concept amount counts as
                    // 0.
                    cobroMutua.fimporte = Modelo.Conversores.Contabilidad.redondearEuros((conceptoDeActuacion.fimporte ?? 0) * (1 - (conceptoDeActuacion.dcto / 100)));
				}
                else
                    cobroMutua.fimporte = Convert.ToDecimal(conceptoDeActuacion.fimporte);

                // The article is copied only when the concept is flagged with `bhonoarticulo` = 1
                // and the article lookup finds it; a missing article id is looked up as -1.
                if (conceptoDeActuacion.bhonoarticulo == 1 && Modelo.Factorias.Servicios.ServicioArticulos.buscarArticulo(_instancia, _numEmpresa, conceptoDeActuacion.idarticulo ?? -1) != null)
                    cobroMutua.idarticulo = conceptoDeActuacion.idarticulo;

				cobroMutua.ctaingreso = conceptoDeActuacion.ctaingreso;
				cobroMutua.ctaiva = conceptoDeActuacion.ctaiva;
				cobroMutua.ctairpf = conceptoDeActuacion.ctairpf;
			}
			return cobroMutua;
		}

		/// <summary>
		/// Builds one pending record per concept row that the service returns for this actuation's
		/// key (client, date, line). Each concept is reloaded by its id before
		/// `ObtenerCobroMutuaDeActuacion` is called for it.
		/// </summary>
		public Dictionary<segclider, controlmutua> ObtenerCobrosDeConceptosActuacion(clientes mutua, segcli actuacion)
		{
			var dictConceptoCobro = new Dictionary<segclider, controlmutua>();
			DataTable tablaDt = Modelo.Factorias.Servicios.ServicioSegCliDer.getServiciosActuacionMarcaCobro(_instancia, _numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea);
			foreach (DataRow fila in tablaDt.Rows)
			{
				int id = Convert.ToInt32(fila["id"]);
				segclider conceptoActu = Modelo.Factorias.Servicios.ServicioSegCliDer.buscarSegclider(_instancia, _numEmpresa, id);

				dictConceptoCobro.Add(conceptoActu, ObtenerCobroMutuaDeActuacion(mutua, actuacion, conceptoActu));
			}
			return dictConceptoCobro;
		}

		/// <summary>
		/// Saves the actuation's record first, then each concept record, and stores every new id
		/// into its object and into the matching history or concept row. `Complete` is reached only
		/// if every step succeeds; any exception is logged and shown to the user, and the method
		/// returns false.
		/// </summary>
		public bool CobrarCobrosMutuaDeActuacion(segcli actuacion, controlmutua cobroActuacion, Dictionary<segclider, controlmutua> cobrosConceptosActu = null)
		{
			using (var trans = Modelo.DAOs.Factorias.TransactionUtils.Create(new Modelo.Tuplas.TuplaBD(_instancia, _numEmpresa)))
			{
				try
				{
					cobroActuacion.id = Modelo.Factorias.Servicios.ServicioCobros.crearCobroMutua(_instancia, _numEmpresa, cobroActuacion);
					// The record must be created first, because its new id is what gets linked to
					// the actuation's history row.
					Modelo.Factorias.Servicios.ServicioHistorial.ActualizarIdCobroMutuaActuacionCliente(_instancia, _numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea, cobroActuacion.id);

					// A null or empty concept dictionary skips the concept records, so only the
					// actuation's own record is saved.
					if ((cobrosConceptosActu?.Count ?? 0) > 0)
					{
						foreach (var cone in cobrosConceptosActu.Keys)
						{
							var cobroActu = cobrosConceptosActu[cone];
							cobroActu.id = Modelo.Factorias.Servicios.ServicioCobros.crearCobroMutua(_instancia, _numEmpresa, cobroActu);
							Modelo.Factorias.Servicios.ServicioSegCliDer.ActualizarIdCobroMutuaSegclider(_instancia, _numEmpresa, cone.id, cobroActu.id);
						}
					}
					trans.Complete();
				}
				catch (Exception ex)
				{
					Modelo.Logs.LogManager.RecordError("Error al cobrar controlmutua", ex);
					MessageBoxHelper.ShowError("Se ha producido un error al generar el cobro a Aseguradora.");
					return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Returns false without saving anything when the insurer id matches no client. Otherwise
        /// it saves a record for one unit at the voucher amount, already collected on
        /// `datosCobro.fecha`; the id returned by `crearCobroMutua` is not kept.
        /// </summary>
        public bool CrearCobroMutuaDeBono(clientes cliente, int icodclimutua, bonos bono, Modelo.Servicios.ServicioBonos.datosbonocobro datosCobro)
        {
            var mutua = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, icodclimutua);
            if (mutua != null)
            {
                controlmutua cobroMutua = new controlmutua();
                cobroMutua.dfecha = datosCobro.fecha;

                cobroMutua.snombrecli = cliente.snombrecli;
                cobroMutua.cobrado = 0;
                cobroMutua.cobrar = 1;
                cobroMutua.subusu = cliente.CodSubUSu;
                cobroMutua.snombremutua = mutua.snombrecli;
                cobroMutua.sactuacion = bono.Descripcion;
                cobroMutua.icodcli = cliente.icodcli;
                cobroMutua.icodmutua = mutua.icodcli;
                cobroMutua.facturar = 1;
                cobroMutua.unidades = 1;
                cobroMutua.fimporte = datosCobro.importe;
                // This overrides the pending value set above, so voucher records are stored as
                // already collected.
                cobroMutua.cobrado = 1;
                cobroMutua.dfechacobro = datosCobro.fecha;
                cobroMutua.idBonos = bono.id;

                Modelo.Factorias.Servicios.ServicioCobros.crearCobroMutua(_instancia, _numEmpresa, cobroMutua);
                return true;
            }
            return false;
        }
	}

    /// <summary>
    /// Holds values for a collection operation, with several fields in pairs of a current value and
    /// a `Nuevo` counterpart (`fAltaCobro`, `conceptoCobro`, `formapago`).
    /// </summary>
    public class DatosDivisionCobro
    {
        public decimal importeCobro { get; set; }
        public decimal fcambio { get; set; }
        public string scontpar1 { get; set; }
        public string observaciones { get; set; }
        public string documento { get; set; }
        public int codsubusu { get; set; }
        public bool usuarioSeleccionable { get; set; }
        public DateTime fAltaCobro { get; set; }
        public DateTime fAltaCobroNuevo { get; set; }
        
        public string conceptoCobro { get; set; }
        public string conceptoCobroNuevo { get; set; }
        public DateTime fechaCobro { get; set; }
        public DateTime fechaVenci { get; set; }
        public string formapago { get; set; }
        public string formapagoNuevo { get; set; }
        public bool generarDocumento { get; set; }

    }
}
