/*
 * Fills the concepts grid of a billing panel from several sources: account rows held in _tabla,
 * invoice or proforma lines, received-invoice lines, collection forecasts and opportunity
 * accounts. Each loader builds a new SortedBindingList<Concepto>, stores it in conceptos and calls
 * AsociarTabla to bind it to the grid. CobrosToCuencli and PreviasToCuencli write into _tabla,
 * which CargarCuentas then reads and turns into concepts, optionally with a running balance.
 * CambiarPropiedades pushes header-level discount, VAT and IRPF changes down into existing lines.
 * The event handlers load notes for the selected row, and AñadirConcepto appends new lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios;
using Modelo.Factorias;
using Modelo.Servicios.ServicioFacturacion;
using Controles;
using Controles.IxraLix;
using Comun.Facturas.Clases;
using Modelo.Notas;
using System.Collections.Concurrent;
using Modelo.Contexto;
using Modelo;
using Comun.Facturas.Paneles;
using Modelo.Validacion;

namespace Comun.Facturas.Pestañas {
    using static Modelo.Factorias.Servicios;
    public partial class pnlConceptos : Controles.IxraLix.MNUserControl {

        /// <summary>
        /// Converts the filtered rows of _tabla into concepts. With saldos false, a pure incoming
        /// row takes its incoming amount as price; with saldos true and bveracumsaldo set, each
        /// concept carries the running balance up to its row.
        /// </summary>
        private void CargarCuentas(bool saldos = false) {
            List<ICuenta> cuentas = new List<ICuenta>();
            // Both lookup dictionaries are keyed by the parsed ICuenta object itself, so lookups
            // only work with the same instances, which the list carries into the second loop
            // unchanged.
            Dictionary<ICuenta, int> adjuntosporlinea = new Dictionary<ICuenta, int>();
            Dictionary<ICuenta, Tuple<int, int>> proformasporlinea = new Dictionary<ICuenta, Tuple<int, int>>();
            if (_tabla.Rows.Count > 0) {
                if (MultiSeleccion) {
                    // DataColumnCollection.Add throws on a duplicate name, so the selection column
                    // must not already be in _tabla when this runs.
                    _tabla.Columns.Add(new System.Data.DataColumn
                    {
                        ColumnName = COL_SELECCION,
                        DataType = typeof(System.Boolean),
                        DefaultValue = false
                    });
                }
                _tabla.DefaultView.RowFilter = pnlFiltroMultiple.FiltroSeleccionado;
                _tabla.DefaultView.Sort = "dfecha ASC";
                // ToTable copies the view, so the loop sees only rows passing the selected filter,
                // in ascending date order; the running balance below depends on that order.
                foreach (DataRow row in _tabla.DefaultView.ToTable().Rows) {
                    ICuenta cuenta = ICuenta.parsearFilaCuencli(row);
                    // Rows that have a tipoFinal column, such as those added by CobrosToCuencli,
                    // keep their own label; otherwise the label is built from the previous-type
                    // description, a title-cased "PREVIAS" and the origin, all inside parentheses.
                    if (row.Table.Columns.Contains("tipoFinal")) {
                        cuenta.tipoFinal = row["tipoFinal"] + "";
                    } else {
                        cuenta.tipoFinal = row["descripcionTipoPrevia"] + " (" + "PREVIAS".ToTitleCase() + row["origenPrevia"] + ")";
                    }
                    cuentas.Add(cuenta);
                    if (row.Table.Columns.Contains("adjuntos") && row["adjuntos"] != DBNull.Value) adjuntosporlinea.Add(cuenta, Convert.ToInt32(row["adjuntos"] + ""));
                    // yearproforma is read whenever numproforma is present, so it must be non-null
                    // in those rows, because Convert.ToInt32 cannot convert DBNull.
                    if (row.Table.Columns.Contains("numproforma") && row["numproforma"] != DBNull.Value) proformasporlinea.Add(cuenta, new Tuple<int, int>(Convert.ToInt32(row["numproforma"]), Convert.ToInt32(row["yearproforma"])));
                }
                cuentas.Cast<ICuenta>().ToList();
            }
            BindingList<ICuenta> ConceptosICuenta = new BindingList<ICuenta>(cuentas);

            conceptos = new SortedBindingList<Concepto>();
            conceptos.ListChanged -= conceptos_ListChanged;
            decimal cobroAcumulado = 0;
            foreach (ICuenta cuenta in ConceptosICuenta) {
                Concepto concepto = Concepto.FromICuenta(cuenta, Concepto.estadoConcepto.PERSISTIDO, true);
                if (cuenta is cuencli) {
                    cuencli cobro = (cuencli)cuenta;
                    concepto.inumexp = cobro.inumexprelacionado;
                    concepto.iyear = cobro.iyearrelacionado;
                    // For fees, the base is importeEntrada (null counts as 0) when honogasto
                    // equals 1, otherwise precio. The discount is always taken as a percentage of
                    // precio; then the VAT percentage is added and the IRPF percentage subtracted,
                    // and a null percentage adds nothing. Example: precio 200, descuento 10, iva
                    // 21, irpf 15, honogasto 2 gives 180 + 37.8 - 27 = 190.8.
                    if (concepto.stipo == "HONORARIO") {
                        int? tipoConceptoHonorario = concepto.honogasto;
                        if (tipoConceptoHonorario == null) tipoConceptoHonorario = default(int?);
                        else tipoConceptoHonorario = (int)tipoConceptoHonorario;
                        int aux = 1;
                        decimal precio = ((tipoConceptoHonorario.GetValueOrDefault() == aux) &&
                          tipoConceptoHonorario.HasValue) ? concepto.importeEntrada ?? 0 : concepto.precio;
                        decimal precioAcalcular = precio - ((concepto.precio / 100) * concepto.descuento);
                        concepto.importeventa = precioAcalcular + ((precioAcalcular / 100 * concepto.iva) ?? 0) - ((precioAcalcular / 100 * concepto.irpf) ?? 0);
                    } else {
                        // Other types use precio when it is positive, and fall back to
                        // importeEntrada, or 0.
                        concepto.importeventa = concepto.precio > 0 ? concepto.precio : (concepto.importeEntrada ?? 0);
                    }
                }
                concepto.inumfactura = cuenta.inumfactura;
                concepto.yearfact = cuenta.yearfact;
                concepto.tipoprof = cuenta.tipoprof;
                // Rows without attachment or proforma data get 0 attachments and null proforma
                // number and year.
                concepto.adjuntos = (adjuntosporlinea.ContainsKey(cuenta)) ? adjuntosporlinea[cuenta] : 0;
                concepto.numProforma = (proformasporlinea.ContainsKey(cuenta)) ? proformasporlinea[cuenta].Item1 : (int?)null;
                concepto.yearProforma = (proformasporlinea.ContainsKey(cuenta)) ? proformasporlinea[cuenta].Item2 : (int?)null;
                if (!saldos) {
                    // Only a row with incoming money and no outgoing money has its price replaced
                    // by the incoming amount; mixed or outgoing rows keep the parsed price.
                    if ((cuenta.fentradaseuro ?? 0) != 0 && (cuenta.fsalidaseuro ?? 0) == 0) {
                        concepto.precio = cuenta.fentradaseuro ?? 0;
                    }
                } else {
                    if (configuracion.bveracumsaldo) {
                        // The balance adds incoming minus outgoing amounts in date order. Example:
                        // rows 100/0, 0/30 and 50/0 give balances 100, 70 and 120.
                        cobroAcumulado += ((cuenta.fentradaseuro ?? 0) - (cuenta.fsalidaseuro ?? 0));
                        concepto.acumsaldo = cobroAcumulado;
                    }
                }
                conceptos.Add(concepto);
            }
            // The handler is attached only after the loop, so the adds above do not raise it one
            // by one.
            conceptos.ListChanged += conceptos_ListChanged;
            AsociarTabla();
            // Clears the grid selection so that, in multi-selection mode, no row starts out
            // selected.
            if (MultiSeleccion) grid.ClearSelection();
            CrearIndicadores(true);
            ActualizarEstadoBotones();
        }

        private void CobrosToCuencli()
        {
            // Appends one COBRO row to _tabla for each forecast collection of the current client
            // and year; _tabla must already have every column written below.
            DataTable tabla = ServicioCobros.ObtenerPrevisionesCobro(instancia, numEmpresa, cod, anho, false);
            foreach (DataRow row in tabla.Rows)
            {
                // nuevo concepto
                DataRow nuevo = _tabla.NewRow();

                nuevo["icodcli"] = row["inumexp"];
                nuevo["sdescripcion"] = row["concepto"];
                nuevo["dfecha"] = row["fecha"];
                nuevo["inumexprelacionado"] = row["inumexprelacionado"];
                nuevo["iyearrelacionado"] = row["iyearrelacionado"];
                // These rows are given the line number -1 rather than a stored line number.
                nuevo["linea"] = -1;
                nuevo["subusu"] = row["codsubusu"];
                
                nuevo["fentradaseuro"] = row["total"];
                // Setting tipoFinal makes CargarCuentas keep "COBRO" as the label instead of
                // building one from the previous-type columns.
                nuevo["stipo"] = nuevo["tipoFinal"] = "COBRO";

                _tabla.Rows.Add(nuevo);
            }
        }

        private void PreviasToCuencli(pnlConceptos.TipoSaldo tipo)
        {
            Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.FiltroTipoPrevias filtro;
            // The filter comes from SaldoSeleccionado, not from the parameter; any balance type
            // other than the three previous-type variants throws NotImplementedException.
            switch (SaldoSeleccionado)
            {
                case pnlConceptos.TipoSaldo.Previas:
                    filtro = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.FiltroTipoPrevias.NINGUNO;
                    break;
                case pnlConceptos.TipoSaldo.Previas_Cliente:
                    filtro = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.FiltroTipoPrevias.SALDO_CLIENTE;
                    break;
                case pnlConceptos.TipoSaldo.Previas_Contrario:
                    filtro = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.FiltroTipoPrevias.SALDO_CONTRARIO;
                    break;
                default:
                    throw new NotImplementedException("El tipo seleccionado no es un tipo de previas");
            }
            DataTable todas = null;

            // A positive anho selects the case-file tables, otherwise the client tables. The base
            // table and the tables numbered 1 to 3 are queried with the same filter, and the
            // results are merged into one table.
            todas = Modelo.Factorias.Servicios.ServicioFacturacion.buscarPrevicliDatatable(instancia, numEmpresa, cod, anho > 0 ? TipoPrevia.PreviExp : TipoPrevia.PreviCli, null, filtro, anho);
            todas.Merge(Modelo.Factorias.Servicios.ServicioFacturacion.buscarPrevicliDatatable(instancia, numEmpresa, cod, anho > 0 ? TipoPrevia.PreviExp1 : TipoPrevia.PreviCli1, null, filtro, anho));
            todas.Merge(Modelo.Factorias.Servicios.ServicioFacturacion.buscarPrevicliDatatable(instancia, numEmpresa, cod, anho > 0 ? TipoPrevia.PreviExp2 : TipoPrevia.PreviCli2, null, filtro, anho));
            todas.Merge(Modelo.Factorias.Servicios.ServicioFacturacion.buscarPrevicliDatatable(instancia, numEmpresa, cod, anho > 0 ? TipoPrevia.PreviExp3 : TipoPrevia.PreviCli3, null, filtro, anho));

            // Replaces _tabla entirely, so any rows it held before are dropped.
            _tabla = todas;
        }

        public void CargarConceptos(IFactura factura, bool sepuedemodificar = true) {
            // A null invoice falls back to the parameterless overload, which the other loaders use
            // too.
            if (factura == null) {
                CargarConceptos();
                return;
            }
            esNuevaFactura = false;
            // A null invoice discount becomes 0, and dcto is later used by AñadirConcepto for
            // non-emitted types.
            dcto = factura.dcto ?? 0;
            modificable = sepuedemodificar;
            if (factura is facturas) {
                // An invoice without a case number (-1 after the null fallback) leaves the current
                // client unchanged.
                int inumexp = ((facturas)factura).inumexp ?? -1;
                if (inumexp != -1) this.cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, inumexp, true);
            } else if (factura is proforma) {
                cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, ((proforma)factura).inumexp, true);
                string mensaje;
                // A proforma is editable only when none of its parts have been invoiced, and then
                // only if the configuration allows editing collected or remitted invoices or the
                // service reports the document as modifiable.
                modificable = !Modelo.Factorias.Servicios.ServicioFacturacion.esProformaConPartesFacturadas(instancia, numEmpresa, (proforma)factura, out mensaje);
                modificable = modificable && (configuracion.bEditarFacCobradaRemesada || Modelo.Factorias.Servicios.ServicioFacturacion.esIFacturaModificable(instancia, numEmpresa, factura));
            }
            if (!modificable) {
                MostrarBotonesGrid = true;
                accesobotones = true;
            }
            this.factura = factura;
            BindingList<ICuenta> conceptosICuenta = new BindingList<ICuenta>(
                Modelo.Factorias.Servicios.ServicioFacturacion.obtenerListaCuentas(instancia, numEmpresa, factura, configuracion.verNumerosLineas));

            conceptos = new SortedBindingList<Concepto>();
            // Unlike CargarCuentas, the handler is attached before filling, so each Add raises it.
            conceptos.ListChanged += conceptos_ListChanged;
            foreach (ICuenta cuenta in conceptosICuenta) {
                Concepto concepto = Concepto.FromICuenta(cuenta, Concepto.estadoConcepto.PERSISTIDO, true);
                // Article codes are resolved only for emitted invoices.
                if (Tipo == pnlConceptos.ETipo.Emitidas)
                    ObtenerCodigoArticulo(concepto);
                conceptos.Add(concepto);
            }
            AsociarTabla();
        }

        public void CargarConceptos(contagastos factRecibida) {
            if (factRecibida == null) {
                CargarConceptos();
                return;
            }
            this.factRecibida = factRecibida;
            BindingList<linecontagastos> conceptos = new BindingList<linecontagastos>(
                ServicioFacturacionRecibida.buscarTodasLineasDeContagastos(instancia, numEmpresa, factRecibida.id)
            );
            
            // Received-invoice lines are built into a separate list and assigned at the end; no
            // ListChanged handler is attached here.
            SortedBindingList<Concepto> newconceptos = new SortedBindingList<Concepto>();
            foreach (linecontagastos c in conceptos) {
                newconceptos.Add(Concepto.FromLinecontagastos(c));
            }
            this.conceptos = newconceptos;
            AsociarTabla();
        }

        public bool CargarConceptos(prevcobros cobro, lineprevcobros lineprev = null) {
            // Wraps the optional single line in a list; with no line the list stays empty, and the
            // other overload then fetches every line of the forecast.
            _icodclirelacionado = cobro.icodclirelacionado;
            List<lineprevcobros> listalineprev = new List<lineprevcobros>();
            if (lineprev != null)
                listalineprev.Add(lineprev);
            return CargarConceptos(cobro, listalineprev);
        }

        /// <summary>
        /// Returns true when cobro is null (after loading an empty panel) or when at least one line
        /// was loaded, and false when the forecast has no lines.
        /// </summary>
        public bool CargarConceptos(prevcobros cobro, List<lineprevcobros> listalineprev) {
            esNuevaFactura = false;
            bool prev = false;
            conceptos = new SortedBindingList<Concepto>();
            if (cobro == null) {
                CargarConceptos();
                return true;
            } 
            conceptos.ListChanged += conceptos_ListChanged;

            // Caller-supplied lines win when there is at least one; otherwise lines come from the
            // service by forecast id.
            List<lineprevcobros> prevcobro = (listalineprev != null) && listalineprev.Count > 0 ? listalineprev : ServicioCobros.obtenerListaLineasPrevisionCobro(instancia, numEmpresa, cobro.id);
            if (prevcobro.Count > 0) {
                // Overwrites the total on the caller's cobro object with the sum of the loaded
                // lines.
                cobro.total = prevcobro.Sum(l => l.total);

                foreach (lineprevcobros l in prevcobro) {
                    Concepto concepto = Concepto.FromLineprevcobros(l);
                    // A line is flagged as opportunity-based only when all three opportunity
                    // fields of the forecast have values.
                    concepto.esOportunidad = cobro.icodcliOpor.HasValue && cobro.dfechaOpor.HasValue && cobro.lineaOpor.HasValue;
                    conceptos.Add(concepto);
                }
                prev = true;
            }
            AsociarTabla();

            return prev;
        }

        public void CargarConceptos(prevcobros cobro, List<oporcuentas> cuentas)
        {
            // Replaces the concepts with one per opportunity account, without tax recalculation
            // and without a ListChanged handler.
            SortedBindingList<Concepto> conceptosNuevos = new SortedBindingList<Concepto>();
            foreach (oporcuentas op in cuentas)
            {
                conceptosNuevos.Add(Concepto.FromOporcuentas(op));
            }
            conceptos = conceptosNuevos;
            AsociarTabla();
        }

        public void CargarConceptos(oporcli oportunidad, prevcobros cobro, List<oporcuentas> cuentas)
        {
            SortedBindingList<Concepto> conceptosNuevos = new SortedBindingList<Concepto>();
            foreach (oporcuentas op in cuentas)
            {
                Concepto concepto = Concepto.FromOporcuentas(op);
                // The taxable base is the line's sale amount, and the VAT, surcharge and IRPF
                // settings are taken from the opportunity, not from the line.
                concepto.baseImponible = (double?)concepto.importeventa;
                concepto.ctaiva = oportunidad.ctaiva;
                concepto.iva = (decimal?)oportunidad.poriva;
                concepto.poriva = (decimal?)oportunidad.poriva;
                concepto.porrecargo = (decimal?)oportunidad.porrecargo;
                // Dividing by 100 turns a percentage into a fraction. For example, a base of 1000 with poriva
                // 21 and irpf 15 gives totalIva 210, totalIrpf 150 and precioTotal 1060. A null
                // percentage converts to 0.
                concepto.totalIva = Convert.ToDecimal(concepto.baseImponible * Convert.ToDouble(concepto.poriva / 100));
                concepto.ctairpf = oportunidad.ctairpf;
                // A null IRPF percentage on the opportunity is treated as 0.
                concepto.irpf = (decimal)(oportunidad.porirpf ?? 0);
                concepto.totalIrpf = Convert.ToDecimal(concepto.baseImponible * Convert.ToDouble(concepto.irpf / 100));
                concepto.precioTotal = ((decimal)concepto.baseImponible.Value + concepto.totalIva.Value) - concepto.totalIrpf.Value;
                conceptosNuevos.Add(concepto);
            }
            conceptos = conceptosNuevos;
            AsociarTabla();
        }

        public void ExpedienteCambiado(int inumexp, int iyear, int ilinea) {
            // Only stores the selected case file and line; nothing is reloaded here.
            inumexpalum = inumexp;
            iyearexpalum = iyear;
            ilinealum = ilinea;
        }

        public void AlumnoCambiado(int icodal) {
            icodalum = icodal;
        }

        public void OcultarNotas() {
            splitGridNotas.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Oculto;
        }

        public void CargarDescuento(decimal dcto){
            // Only stores the discount; it takes effect on lines added afterwards through
            // AñadirConcepto.
            this.dcto = dcto;
        }

        //Toco el DGV para hacer modificaciones cuando se cambia una propiedad en el panel de conceptos.
        public void CambiarPropiedades(PropiedadesFactura NuevasPropiedades) {
            // Kept so that quick concepts added later through AñadirConcepto(ConceptoRapido)
            // inherit these properties.
            UltimasPropiedades = NuevasPropiedades;

            if (conceptos == null) 
                return;

            // The foreach casts each account to cuencli, so the list must hold only cuencli items
            // or the loop throws.
            foreach (cuencli concepto in ConceptosICuenta) {
                if ((NuevasPropiedades.dcto != concepto.dcto) || NuevasPropiedades.IvaCambiado || NuevasPropiedades.IrpfCambiado) {
                    // Only line types for which the service allows the invoice discount receive
                    // it; all other types get 0.
                    if(Modelo.Factorias.Servicios.ServicioFacturacion.SeAplicaDescuentoFactura(concepto.stipo))
                        concepto.dcto = NuevasPropiedades.dcto;
                    else
                        concepto.dcto = 0;

                    concepto.subusu = NuevasPropiedades.subusu;
                    if (NuevasPropiedades.IvaCambiado) {
                        concepto.ctaiva = NuevasPropiedades.ctaiva;
                        concepto.iva = NuevasPropiedades.iva;
                        concepto.poriva = NuevasPropiedades.poriva;
                        concepto.porrecargo = NuevasPropiedades.porrecargo;
                    }
                    if (NuevasPropiedades.IrpfCambiado) {
                        concepto.ctairpf = NuevasPropiedades.ctairpf;
                        concepto.irpf = NuevasPropiedades.irpf;
                    }
                }
            }
            // The same rules are applied to the grid concepts, which in addition get their totals
            // recalculated.
            foreach (Concepto concepto in Conceptos) {
                if ((NuevasPropiedades.dcto != concepto.dcto) || NuevasPropiedades.IvaCambiado || NuevasPropiedades.IrpfCambiado) {
                    if (Modelo.Factorias.Servicios.ServicioFacturacion.SeAplicaDescuentoFactura(concepto.stipo))
                        concepto.dcto = NuevasPropiedades.dcto;
                    else
                        concepto.dcto = 0;

                    concepto.icodusu = NuevasPropiedades.subusu;
                    if (NuevasPropiedades.IvaCambiado) {
                        concepto.ctaiva = NuevasPropiedades.ctaiva;
                        concepto.iva = NuevasPropiedades.iva;
                        concepto.poriva = NuevasPropiedades.poriva;
                        concepto.porrecargo = NuevasPropiedades.porrecargo;
                    }
                    if (NuevasPropiedades.IrpfCambiado) {
                        concepto.ctairpf = NuevasPropiedades.ctairpf;
                        concepto.irpf = NuevasPropiedades.irpf;
                    }
                    // Totals are recalculated only when one of the three change flags is set; a
                    // discount mismatch alone, with DctoCambiado false, updates dcto without
                    // recalculating.
                    if (NuevasPropiedades.IvaCambiado || NuevasPropiedades.IrpfCambiado || NuevasPropiedades.DctoCambiado) {
                        concepto.recalcularTotales(configuracion, configuracion_contable, cliente, concepto, esPrevision);
                        // Persisted lines become MODIFICADO and keep a copy of their previous
                        // account; new lines stay NUEVO.
                        if (concepto.estado == Concepto.estadoConcepto.PERSISTIDO) {
                            concepto.estado = Concepto.estadoConcepto.MODIFICADO;
                            concepto.old_cuencli = ObtenerOldCuenta(concepto, factura);
                        }
                    }
                }
            }
            // Raises a Reset notification and repaints, so the grid and its dependent figures
            // reflect the edits made in place.
            ConceptoModificado();
        }

        
        public void Comprobaricodcliconcepto() {
            foreach (Concepto c in Conceptos) {
                // Only lines whose original account belongs to a different client than the current
                // one are rewritten; nothing happens while cliente is null.
                if (c.cuencliorigen != null && cliente != null && c.cuencliorigen.icodcli != cliente.icodcli) {
                    cuencli cuenta = (cuencli)c.ToICuenta(configuracion, configuracion_contable, cliente);
                    if (cuenta != null) {
                        Modelo.Factorias.Servicios.ServicioFacturacion.actualizarCuentaCliente(instancia, numEmpresa, cuenta, c.cuencliorigen);
                        // After the account is written, the line number and client are copied back
                        // so the concept and its original account match the stored record.
                        c.linea = cuenta.linea;
                        c.cuencliorigen.icodcli = cuenta.icodcli;
                        c.cuencliorigen.linea = cuenta.linea;
                    }
                }
            }
        }

        // Eventos de los controles

        private void gridConceptos_SelectionChanged(object sender, EventArgs e) {
            // Notes are loaded only when the panel is not in general-accounts mode, but the
            // buttons are updated in both modes.
            if (! GeneralCuentas) CargarNotas();
            ActualizarEstadoBotones();
        }

        void CargarNotas() {
            if (grid.SelectedRows.Count == 0) return;
            Concepto concepto = getConceptoSeleccionado();
            if (concepto != null) {
                // The note owner depends on the panel kind: received-invoice line, forecast line,
                // or otherwise the account built from the concept with the current client.
                if (esRecibida)
                    pnlNotas.CargarDatos(GestorNotas.obtenerNotasMN(contexto, concepto.ToLinecontagastos()));
                else if (Tipo == ETipo.Prevcobros)
                    pnlNotas.CargarDatos(GestorNotas.obtenerNotasMN(contexto, concepto.ToLineprevcobros()));
                else
                    pnlNotas.CargarDatos(GestorNotas.obtenerNotasMN(contexto, concepto.ToICuenta(configuracion, configuracion_contable, cliente)));
            } else {
                // With no concept to show, the notes panel is cleared by loading an empty list.
                pnlNotas.CargarDatos(new List<NotaMN> { });
            }
        }

        int getLineaSeleccionada() {
            // Returns -1 when no row is selected; otherwise reads the linea cell of the first
            // selected row.
            if (grid.SelectedRows.Count == 0)
                return -1;
            return Convert.ToInt32( grid.SelectedRows[0].Cells["linea"].Value);
        }

        void ConceptoModificado() {
            // Fakes a Reset change so the same handler that reacts to list edits also runs after
            // changes made in place.
            conceptos_ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
            grid.Refresh();
        }

        public void AñadirConcepto(ConceptoRapido nuevo) {
            if (nuevo != null) {
                // The quick concept is turned into an account using the cached VAT and IRPF types
                // and the latest header properties; a blank client is used when none is loaded.
                // The result enters the grid as NUEVO.
                cuencli item = nuevo.ToCuencli(cachetiposiva, cachetiposirpf, configuracion, configuracion_contable, cliente ?? new clientes(), UltimasPropiedades);
                AñadirConcepto(Concepto.FromICuenta(item, Concepto.estadoConcepto.NUEVO, false));
            }
        }

        public void AñadirConcepto(Concepto nuevo) {
            if (nuevo != null) {
                // Emitted invoices get an article code and the invoice discount; other types get
                // the panel discount, and only when it is positive.
                if (Tipo == ETipo.Emitidas) {
                    ObtenerCodigoArticulo(nuevo);
                    AplicarDescuentoFactura(nuevo);
                } else if (dcto > 0) nuevo.dcto = dcto;
                conceptos.Add(nuevo);
                // Selects the last grid row after the add.
                SeleccionarFila(grid.Rows.Count - 1);
            }
        }
    }
}
