/*
 * Builds and keeps in step the display layout of an invoice-like screen: which header fields show
 * and in what order, and which totals indicators show, for either an issued document (IFactura) or
 * a received one (contagastos). Each public constructor picks the side and creates the
 * TotalesFactura that the get* methods read. The indicator dictionary is built lazily on first
 * access and then changed in place by SincronizarIndicadores and CargarConfiguracionPorDefecto.
 * Because of that, CargarIndicadores reflects the stored order and visibility only after a sync
 * has run. Layout rows are read and written through ServicioVisualizacion, keyed by instance,
 * company, panel and document type. When nothing is stored yet, defaults are inserted, and any
 * field still missing gets a hidden row; the static SincronizarVisualizacion writes an edited
 * layout back.
 */
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ServicioFacturacion = Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Configuracion
{
    public class VisualizacionFactura
    {
        /// <summary>
        /// The E* texts become each indicator's etiqueta, the label that obtenerCamposDisponibles
        /// returns. The T* texts go in as the first constructor argument. Both sets currently hold
        /// the same strings, so editing only one set makes the two texts differ.
        /// </summary>
        private const string EINDITOTAL = "Total Factura";
        private const string EINDICOBRADO = "Total Cobrado";
        private const string EINDIPENDIENTE = "Total Pendiente";
        private const string EINDIVENCIDO = "Total Vencido";
        private const string EINDIFECHAVENC = "Fecha de Vencimiento";
        private const string EINDIPAGADO = "Total Pagado";
        private const string EINDIBASE = "Total Base Imponible";

        private const string TINDITOTAL = "Total Factura";
        private const string TINDICOBRADO = "Total Cobrado";
        private const string TINDIPENDIENTE = "Total Pendiente";
        private const string TINDIVENCIDO = "Total Vencido";
        private const string TINDIFECHAVENC = "Fecha de Vencimiento";
        private const string TINDIPAGADO = "Total Pagado";
        private const string TINDIBASE = "Total Base Imponible";

        /// <summary>
        /// The keys are the full set of header fields that the instance SincronizarVisualizacion
        /// guarantees a stored row for. Adding a key here makes the next sync insert a hidden row
        /// for it in every layout that lacks one.
        /// </summary>
        public static readonly Dictionary<Visualizacion.IdCamposFactura, int> camposFactura = new Dictionary<Visualizacion.IdCamposFactura, int>
        {
            { Visualizacion.IdCamposFactura.factFecha, 1 },
            { Visualizacion.IdCamposFactura.factSerie, 1 },
            { Visualizacion.IdCamposFactura.factNumero, 1 },
            { Visualizacion.IdCamposFactura.factDescuento, 1 },
            { Visualizacion.IdCamposFactura.factUsuario, 2 },
            { Visualizacion.IdCamposFactura.factNombre, 4 },
            { Visualizacion.IdCamposFactura.factNif, 1 },
            { Visualizacion.IdCamposFactura.factDomicilio, 6 },
            { Visualizacion.IdCamposFactura.factCodPostal, 2 },
            { Visualizacion.IdCamposFactura.factPoblacion, 2 },
            { Visualizacion.IdCamposFactura.factProvincia, 2 },
            { Visualizacion.IdCamposFactura.factIVA, 2 },
            { Visualizacion.IdCamposFactura.factIRPF, 1 },
            { Visualizacion.IdCamposFactura.factRefFactura, 2 },
            { Visualizacion.IdCamposFactura.factRefAbonada, 1 },
            { Visualizacion.IdCamposFactura.factFechaAbonada, 1 },
            { Visualizacion.IdCamposFactura.factNumDoc, 1 },
            { Visualizacion.IdCamposFactura.factDescripcion, 2 },
            { Visualizacion.IdCamposFactura.factConcepto, 2 },
            { Visualizacion.IdCamposFactura.factCentro, 1 },
            { Visualizacion.IdCamposFactura.factColor, 1 },
            { Visualizacion.IdCamposFactura.factDescripOpor, 2 },
            { Visualizacion.IdCamposFactura.factEstado, 1 }
        };

        /// <summary>
        /// The position of each entry becomes its orden when defaults are written, through IndexOf
        /// in CargarConfiguracionPorDefecto, so factFecha gets 0, factSerie 1 and factProvincia 10.
        /// CamposPorDefecto picks this list for issued OFICIAL documents.
        /// </summary>
        private static List<Visualizacion.IdCamposFactura> camposDefectoFactura = new List<Visualizacion.IdCamposFactura>
        {
            Visualizacion.IdCamposFactura.factFecha,
            Visualizacion.IdCamposFactura.factSerie,
            Visualizacion.IdCamposFactura.factNumero,
            Visualizacion.IdCamposFactura.factDescuento,
            Visualizacion.IdCamposFactura.factUsuario,
            Visualizacion.IdCamposFactura.factNombre,
            Visualizacion.IdCamposFactura.factNif,
            Visualizacion.IdCamposFactura.factDomicilio,
            Visualizacion.IdCamposFactura.factCodPostal,
            Visualizacion.IdCamposFactura.factPoblacion,
            Visualizacion.IdCamposFactura.factProvincia
        };

        /// <summary>
        /// Used for issued documents of any ClaseCuenta other than OFICIAL; here factNif gets orden
        /// 2 and factUsuario 5.
        /// </summary>
        private static List<Visualizacion.IdCamposFactura> camposDefectoProforma = new List<Visualizacion.IdCamposFactura>
        {
            Visualizacion.IdCamposFactura.factFecha,
            Visualizacion.IdCamposFactura.factNumero,
            Visualizacion.IdCamposFactura.factNif,
            Visualizacion.IdCamposFactura.factNombre,
            Visualizacion.IdCamposFactura.factDescuento,
            Visualizacion.IdCamposFactura.factUsuario,
        };

        /// <summary>
        /// Used for every received document, whatever its TipoFactura.
        /// </summary>
        private static List<Visualizacion.IdCamposFactura> camposDefectoContagasto = new List<Visualizacion.IdCamposFactura>
        {
            Visualizacion.IdCamposFactura.factFecha,
            Visualizacion.IdCamposFactura.factNumero,
            Visualizacion.IdCamposFactura.factNumDoc,
            Visualizacion.IdCamposFactura.factNombre,
            Visualizacion.IdCamposFactura.factNif,
            Visualizacion.IdCamposFactura.factUsuario,
            Visualizacion.IdCamposFactura.factDescuento,
        };

        /// <summary>
        /// Declaration order differs from numeric order (inumfactura is 700003 but listed before
        /// serie, 700002), so sorting by value does not give the listed order.
        /// </summary>
        public enum CamposFactura
        {
            fecha = 700001,
            inumfactura = 700003,
            serie = 700002,
            nombrecli = 700004,
            nifcli = 700005,
            codsubusu = 700006,
            dcto = 700007,
            domiciliocli = 700008,
            poblacioncli = 700010,
            codpostalcli = 700009,
            provinciacli = 700011,
            iva = 700012,
            irpf = 700013,
            refabonada = 700015,
            fechaabonada = 700016,
            reffactu = 700014,
            concepto = 700019,
            centro = 700020,
            color = 700021,
            descripopor = 700022,
        }

        /// <summary>
        /// These values are cast to Visualizacion.IdCamposFactura and Visualizacion.IdCampos and
        /// compared as ints with stored idCampo values, so a stored row matches an indicator only
        /// when the numbers line up.
        /// </summary>
        public enum IndicadoresFactura
        {
            totaleuro = 701001,
            totalcobros = 701002,
            totalpendiente = 701003,
            saldovencido = 701004,
            fechavencimiento = 701005,
            totalpagos = 701006,
            totalbaseimp = 701007,
        }

        /// <summary>
        /// Stays null until first read through indicadoresFactura. The IndicadorFicha objects in it
        /// are changed in place by the sync methods, so state carries across calls on the same
        /// instance.
        /// </summary>
        private Dictionary<IndicadoresFactura, IndicadorFicha> _indicadores;
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly config configuracion;
        /// <summary>
        /// Assigned in the public constructors' bodies, after the private constructor has run;
        /// every branch between issued and received reads this flag.
        /// </summary>
        private readonly bool esRecibida;
        private readonly TotalesFactura totales;

        /// <summary>
        /// Received documents get three indicators (total, pagado, pendiente) and issued ones get
        /// six (cobrado, pendiente, vencido, total, fecha de vencimiento, base imponible). The keys
        /// chosen here decide which indicators SincronizarIndicadores checks and creates rows for,
        /// so a new indicator has to be added in the matching branch.
        /// </summary>
        private void CargarDiccionarioIndicadores()
        {
            if (esRecibida)
            {
                _indicadores = new Dictionary<IndicadoresFactura, IndicadorFicha>
                {
                    [IndicadoresFactura.totaleuro] = new IndicadorFicha(
                        TINDITOTAL,
                        Visualizacion.Coloreado.Gris,
                        Visualizacion.Unidades.Euros,
                        0,
                        true,
                        etiqueta: EINDITOTAL),
                    [IndicadoresFactura.totalpagos] = new IndicadorFicha(
                        TINDIPAGADO,
                        Visualizacion.Coloreado.Rojo,
                        Visualizacion.Unidades.Euros,
                        1,
                        true,
                        etiqueta: EINDIPAGADO),
                    [IndicadoresFactura.totalpendiente] = new IndicadorFicha(
                        TINDIPENDIENTE,
                        Visualizacion.Coloreado.VariableNegativo,
                        Visualizacion.Unidades.Euros,
                        2,
                        true,
                        etiqueta: EINDIPENDIENTE)
                };
            }
            else
            {
                _indicadores = new Dictionary<IndicadoresFactura, IndicadorFicha>
                {
                    [IndicadoresFactura.totalcobros] = new IndicadorFicha(
                        TINDICOBRADO,
                        Visualizacion.Coloreado.VariablePositivo,
                        Visualizacion.Unidades.Euros,
                        0,
                        true,
                        etiqueta: EINDICOBRADO),
                    [IndicadoresFactura.totalpendiente] = new IndicadorFicha(
                        TINDIPENDIENTE,
                        Visualizacion.Coloreado.VariableNegativo,
                        Visualizacion.Unidades.Euros,
                        1,
                        true,
                        etiqueta: EINDIPENDIENTE),
                    [IndicadoresFactura.saldovencido] = new IndicadorFicha(
                        TINDIVENCIDO,
                        Visualizacion.Coloreado.VariableNegativo,
                        Visualizacion.Unidades.Euros,
                        2,
                        true,
                        etiqueta: EINDIVENCIDO),
                    [IndicadoresFactura.totaleuro] = new IndicadorFicha(
                        TINDITOTAL,
                        Visualizacion.Coloreado.Gris,
                        Visualizacion.Unidades.Euros,
                        3,
                        false,
                        etiqueta: EINDITOTAL),
                    [IndicadoresFactura.fechavencimiento] = new IndicadorFicha(
                        TINDIFECHAVENC,
                        Visualizacion.Coloreado.Gris,
                        Visualizacion.Unidades.Fecha,
                        4,
                        false,
                        etiqueta: EINDIFECHAVENC),
                    [IndicadoresFactura.totalbaseimp] = new IndicadorFicha(
                        TINDIBASE,
                        Visualizacion.Coloreado.Gris,
                        Visualizacion.Unidades.Euros,
                        5,
                        false,
                        etiqueta: EINDIBASE),
                };
            }

        }

        /// <summary>
        /// Loading on first read rather than in the private constructor means the branch sees
        /// esRecibida after the public constructor has set it; loading earlier would always take
        /// the issued branch.
        /// </summary>
        private Dictionary<IndicadoresFactura, IndicadorFicha> indicadoresFactura
        {
            get
            {
                if (_indicadores == null) CargarDiccionarioIndicadores();
                return _indicadores;
            }
        }

        public IFactura Factura { get; private set; }
        public contagastos Contagasto { get; private set; }
        public ServicioFacturacion.ClaseCuenta TipoFactura { get; private set; }

        /// <summary>
        /// Chains to the private constructor for the shared fields, then marks the instance as
        /// issued. Contagasto is left null.
        /// </summary>
        public VisualizacionFactura(string instancia, int numEmpresa, config configuracion, IFactura factura, ServicioFacturacion.ClaseCuenta tipoFactura) : this(instancia, numEmpresa, configuracion, tipoFactura)
        {
            Factura = factura;
            esRecibida = false;
            totales = new TotalesFactura(instancia, numEmpresa, factura);
        }

        /// <summary>
        /// Marks the instance as received and leaves Factura null, which is the condition
        /// GetTotalPagado's assertion checks.
        /// </summary>
        public VisualizacionFactura(string instancia, int numEmpresa, config configuracion, contagastos contagasto, ServicioFacturacion.ClaseCuenta tipoFactura) : this(instancia, numEmpresa, configuracion, tipoFactura)
        {
            Contagasto = contagasto;
            esRecibida = true;
            totales = new TotalesFactura(instancia, numEmpresa, contagasto);
        }

        private VisualizacionFactura(string instancia, int numEmpresa, config configuracion, ServicioFacturacion.ClaseCuenta tipoFactura)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            TipoFactura = tipoFactura;
        }

        /// <summary>
        /// Returns a new dictionary sorted by each indicator's orden as it stands now. Call
        /// SincronizarIndicadores first; otherwise the orden values are the ones the dictionary was
        /// first built with.
        /// </summary>
        public Dictionary<IndicadoresFactura, IndicadorFicha> CargarIndicadores()
        {
            return indicadoresFactura
                .OrderBy(x => x.Value.orden)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Includes every indicator of the current side, hidden or not, mapped to its label.
        /// </summary>
        public Dictionary<IndicadoresFactura, string> obtenerCamposDisponibles()
        {
            return indicadoresFactura.ToDictionary(x => x.Key, x => x.Value.etiqueta);
        }

        /// <summary>
        /// Keeps only visible entries; CargarConfiguracionPorDefecto uses their keys as the default
        /// indicator list when nothing is stored.
        /// </summary>
        private Dictionary<IndicadoresFactura, IndicadorFicha> IndicadoresPorDefecto()
        {
            return indicadoresFactura
                .Where(x => x.Value.visible)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// The TipoFactura value is used both as the int tipobd filter and, through a cast, as
        /// tipoCliente on new rows, so the two enums must share numbers. If no rows exist for the
        /// panel, defaults are written first. Each indicator without a row then gets a hidden row
        /// with orden 0, which ties with the first default row's orden 0. The returned list holds
        /// the stored rows plus any rows created here.
        /// </summary>
        public List<visualizacion> SincronizarIndicadores()
        {
            int tipobd = (int)TipoFactura;
            Visualizacion.IdPaneles panel = esRecibida ? Visualizacion.IdPaneles.IndicadoresFacturaRecibida : Visualizacion.IdPaneles.IndicadoresFacturaEmitida;
            List<visualizacion> campos = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, panel, tipobd, true);
            visualizacion campo = null;
            if (campos.Count == 0) campos = CargarConfiguracionPorDefecto(false);
            foreach (VisualizacionFactura.IndicadoresFactura idCampo in indicadoresFactura.Keys)
            {
                // Matches on the int value because stored idCampo is typed IdCampos while the key
                // is IndicadoresFactura.
                campo = campos.FirstOrDefault(x => (int)x.idCampo == (int)idCampo);
                if (campo == null)
                {
                    campo = new visualizacion();
                    campo.idCampo = (Visualizacion.IdCampos)idCampo;
                    campo.idPanel = esRecibida ? Visualizacion.IdPaneles.IndicadoresFacturaRecibida : Visualizacion.IdPaneles.IndicadoresFacturaEmitida;
                    campo.tipobd = (ServicioClientes.tipoCliente)TipoFactura;
                    campo.orden = 0;
                    campo.visible = false;
                    // The description comes from the indicator value read as an IdCamposFactura.
                    campo.descripcion = ((Visualizacion.IdCamposFactura)idCampo).ToDescription();
                    // The row is inserted immediately and the returned id is kept on the object,
                    // so the returned list carries real ids.
                    campo.id = ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, campo);
                    campos.Add(campo);
                }
                // Copies the stored layout into the shared indicator objects, which is what
                // CargarIndicadores later sorts on.
                indicadoresFactura[idCampo].orden = campo.orden;
                indicadoresFactura[idCampo].visible = campo.visible;
            }

            return campos;
        }
        /// <summary>
        /// Returns the static list itself, so a caller that modifies it changes the defaults for
        /// every instance.
        /// </summary>
        public List<Visualizacion.IdCamposFactura> CamposPorDefecto()
        {
            if(esRecibida) return camposDefectoContagasto;

            return TipoFactura == ServicioFacturacion.ClaseCuenta.OFICIAL
                ? camposDefectoFactura
                : camposDefectoProforma;
        }

        // ---------------- Totales Emitida -------------------
        public decimal getTotalCobrado()
        {
            // Zero comes back when totales is null; the same fallback applies to each getter
            // below.
            return totales?.totalCobrado ?? decimal.Zero;
        }

        public decimal getTotalPendiente()
        {
            return totales?.totalPendiente ?? decimal.Zero;
        }

        public decimal getTotalVencido()
        {
            return totales?.totalVencido ?? decimal.Zero;
        }

        public decimal getTotal()
        {
            return totales?.totalEuro ?? decimal.Zero;
        }

        public decimal getTotBaseImp()
        {
            return totales?.TotalBaseImp ?? decimal.Zero;
        }

        public string getFechaVencimiento()
        {
            // Gives an empty string when there is no date. In the format, day and month are two
            // digits, and the slash is replaced by the current culture's date separator.
            return (totales?.FechaVencimiento.HasValue ?? false) ? totales.FechaVencimiento.Value.ToString("dd/MM/yyyy") : "";
        }

        public decimal GetTotalPagado()
        {
            // Debug.Assert only runs in debug builds; in release an issued document still returns
            // TotalPagado without complaint.
            Debug.Assert(Factura == null, "Se está intentado utilizar el indicador de total pagado en un a factura emitida, debería utilizarse el de total cobrado");
            return totales?.TotalPagado ?? decimal.Zero;
        }

        /// <summary>
        /// Decides whether a header field applies to this side and ClaseCuenta.
        /// CargarConfiguracionPorDefecto uses the result as a field's default visibility. For
        /// example, a received OFICIAL document gets factSerie true, factRefFactura false and
        /// factNumDoc true. Fields not listed are always active.
        /// </summary>
        public bool EsActivo(Visualizacion.IdCamposFactura idCampo)
        {

            switch (idCampo)
            {
                case Visualizacion.IdCamposFactura.factSerie:
                    return TipoFactura == ServicioFacturacion.ClaseCuenta.OFICIAL;
                case Visualizacion.IdCamposFactura.factRefFactura:
                    return !esRecibida;
                case Visualizacion.IdCamposFactura.factNumDoc:
                case Visualizacion.IdCamposFactura.factConcepto:
                case Visualizacion.IdCamposFactura.factCentro:
                    return esRecibida;
                case Visualizacion.IdCamposFactura.factIRPF:
                    // Reads configuracion, so it must be non-null whenever factIRPF is checked.
                    return configuracion.bverfactirpf == 1;
                case Visualizacion.IdCamposFactura.factDescripcion:
                    return TipoFactura == ServicioFacturacion.ClaseCuenta.PRESUPUESTO || TipoFactura == ServicioFacturacion.ClaseCuenta.PARTE_TRABAJO;
                case Visualizacion.IdCamposFactura.factRefAbonada:
                case Visualizacion.IdCamposFactura.factFechaAbonada:
                    return !esRecibida && TipoFactura == ServicioFacturacion.ClaseCuenta.OFICIAL;
                case Visualizacion.IdCamposFactura.factEstado:
                    return TipoFactura == ServicioFacturacion.ClaseCuenta.PRESUPUESTO 
                        || TipoFactura == ServicioFacturacion.ClaseCuenta.ALBARAN 
                        || TipoFactura == ServicioFacturacion.ClaseCuenta.PEDIDO
                        || TipoFactura == ServicioFacturacion.ClaseCuenta.PARTE_TRABAJO;
                default:
                    return true;
            }
        }

        /// <summary>
        /// With campos true it seeds the header panel from CamposPorDefecto; with false it seeds
        /// the indicator panel for the current side from the visible indicators. Each row is
        /// inserted at once with orden equal to its list position and visibility from EsActivo. In
        /// indicator mode it also writes that visibility back into the indicator dictionary.
        /// </summary>
        private List<visualizacion> CargarConfiguracionPorDefecto(bool campos = true)
        {
            // Indicator keys are cast to IdCamposFactura so both modes share one loop; EsActivo
            // then treats them like any other field value.
            List<Visualizacion.IdCamposFactura> camposDisponibles = campos
                ? CamposPorDefecto()
                : IndicadoresPorDefecto().Keys.Select(x => (Visualizacion.IdCamposFactura)x).ToList();

            List<visualizacion> calposDefecto = new List<visualizacion>();

            if (camposDisponibles != null)
            {
                // Header rows always use the single camposFactura panel; only indicators have
                // separate panels for issued and received.
                Visualizacion.IdPaneles idPanel = campos ? Visualizacion.IdPaneles.camposFactura : (esRecibida ? Visualizacion.IdPaneles.IndicadoresFacturaRecibida : Visualizacion.IdPaneles.IndicadoresFacturaEmitida);

                foreach (Visualizacion.IdCamposFactura idCampo in camposDisponibles)
                {
                    visualizacion visualizacion = new visualizacion();
                    visualizacion.idCampo = (Visualizacion.IdCampos)idCampo;
                    visualizacion.idPanel = idPanel;
                    // IndexOf returns the first match, so a repeated entry would share the earlier
                    // position; the default lists hold no repeats.
                    visualizacion.orden = camposDisponibles.IndexOf(idCampo);
                    visualizacion.visible = EsActivo(idCampo);
                    visualizacion.descripcion = idCampo.ToDescription();
                    visualizacion.tipobd = (ServicioClientes.tipoCliente)TipoFactura;
                    visualizacion.id = ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, visualizacion);
                    calposDefecto.Add(visualizacion);

                    // Keeps the in-memory indicators in line with the rows just written, since
                    // SincronizarIndicadores then reads orden and visible from these rows.
                    if (!campos) indicadoresFactura[(IndicadoresFactura)idCampo].visible = visualizacion.visible;
                }
            }

            return calposDefecto;
        }

        /// <summary>
        /// Loads the stored header rows for this document type, seeds them from CamposPorDefecto
        /// when none exist, and then adds a hidden row with orden 0 for any camposFactura key still
        /// missing. The indicator dictionary is not touched.
        /// </summary>
        public Dictionary<Visualizacion.IdCamposFactura, visualizacion> SincronizarVisualizacion()
        {
            int tipobd = (int)TipoFactura;

            List<visualizacion> camposDisponibles = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, Visualizacion.IdPaneles.camposFactura, tipobd, true);
            if (camposDisponibles.Count == 0) camposDisponibles = CargarConfiguracionPorDefecto();
            visualizacion campo;

            foreach (Visualizacion.IdCamposFactura idCampo in camposFactura.Keys)
            {
                campo = camposDisponibles.FirstOrDefault(x => (int)x.idCampo == (int)idCampo);
                if (campo == null)
                {
                    campo = new visualizacion();
                    campo.idCampo = (Visualizacion.IdCampos)idCampo;
                    campo.idPanel = Visualizacion.IdPaneles.camposFactura;
                    campo.tipobd = (ServicioClientes.tipoCliente)TipoFactura;
                    campo.orden = 0;
                    campo.visible = false;
                    campo.descripcion = idCampo.ToDescription();
                    campo.id = ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, campo);
                    camposDisponibles.Add(campo);
                }
            }

            // ToDictionary throws if two stored rows share an idCampo, so duplicate rows for one
            // type make this call fail.
            Dictionary<Visualizacion.IdCamposFactura, visualizacion> visualizacion = camposDisponibles.ToDictionary(x => (Visualizacion.IdCamposFactura)x.idCampo, x => x);

            return visualizacion;
        }

        /// <summary>
        /// Writes an edited layout for one document type. A row whose idCampo already exists is
        /// updated, a new one is inserted, and stored rows missing from the edit are deleted. For
        /// example, stored {fecha, serie, nif} and edited {fecha, nombre} gives fecha updated only
        /// if changed, nombre inserted, and serie and nif deleted. The int keys of the input are
        /// not read; only the values are used.
        /// </summary>
        public static void SincronizarVisualizacion(string instancia, int numEmpresa, int tipo, Dictionary<int, visualizacion> camposDisponibles)
        {
            List<visualizacion> campos = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, Visualizacion.IdPaneles.camposFactura, tipo, true);

            foreach (visualizacion campo in camposDisponibles.Values)
            {
                // Compares idCampo directly, since both sides are visualizacion rows.
                visualizacion visualizacion = campos.FirstOrDefault(x => x.idCampo == campo.idCampo);
                if (visualizacion != null)
                {
                    // Only writes when order or visibility differ, so an unchanged layout causes
                    // no updates.
                    // The update is narrowed to this document type (tipobd), so other types keep their layout.
                    if (visualizacion.orden != campo.orden || campo.visible != visualizacion.visible) ServicioVisualizacion.actualizarVisualizacion(instancia, numEmpresa, campo.idCampo, Visualizacion.IdPaneles.camposFactura, (ServicioClientes.tipoCliente)tipo, campo.visible, campo.orden);
                    // Removing each matched row from the local list leaves only the stored rows
                    // that were absent from the edit, which the final loop deletes.
                    campos.Remove(visualizacion);
                }
                else
                {
                    // The insert uses the edited row's own orden, visibility and description, not
                    // defaults.
                    ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, campo.idCampo, Visualizacion.IdPaneles.camposFactura, (ServicioClientes.tipoCliente)tipo, campo.visible, campo.orden, campo.descripcion);
                }
            }

            // Deletion is by field id and type, so only rows for this document type are removed.
            if (campos.Count > 0)
            {
                foreach (visualizacion visualizacion in campos)
                    ServicioVisualizacion.eliminarVisualizacion(instancia, numEmpresa, (int)visualizacion.idCampo, tipo);
            }
        }
    }
}
