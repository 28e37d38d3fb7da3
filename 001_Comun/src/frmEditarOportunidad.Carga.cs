/*
 * Fills the opportunity edit form from its `oporcli` record, loads each tab's panel only when the
 * user selects that tab, and collects the edited values back into the entity before saving.
 * `CargarDatos` and `CargarDatosOportunidadEnBloque` fill the form. `CargarPestañaSeleccionada`
 * maps the selected tab's `Tag` to a panel loader. `RecogerDatos` runs the reverse path: it
 * gathers from the panels, derives the VAT and IRPF rates, computes totals and writes the result
 * back into `Oportunidad`. `MostrarOcultarElementos` and `PersonalizarPorModuloControl` remove
 * tabs according to the opportunity type and operator rights. Later code tests for those tabs with
 * `TabPages.Contains`, so which tabs exist decides what gets loaded and saved.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioOportunidades;
using Controles;
using Comun;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Historial;
using Comun.Seleccion;
using Comun.Adjuntos;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Facturacion;
using Comun.Oportunidades.Pestañas;
using AppContext = Comun.AppContext.AppContext;
using Modelo.Servicios.ServicioFacturacion;
using Comun.Oportunidades;
using Comun.Proyectos;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraPrintingLinks;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarOportunidad : MNMultipleForm
    {
        /// <summary>
        /// Writes the economic figures both into the `pnlDatos` fields and into its displayed
        /// values, in pairs. The discount is written only when the forecast is positive. The
        /// forecast is shown rounded to two decimals before being turned into text, so 75.456 is
        /// displayed as 75.46 while the field keeps the full value as a double.
        /// </summary>
        private void GuardarValoresEconomico(decimal previsionTotal, decimal dcto, decimal unidadTotal, decimal importeTotal)
        {
            if (previsionTotal > 0)
            {
                pnlDatos.EstablecerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.dcto, dcto);
                pnlDatos.dcto = dcto;
            }

            pnlDatos.ImportePrevisto = Convert.ToDouble(previsionTotal);
            pnlDatos.EstablecerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.ImportePrevisto, Math.Round(previsionTotal,2).ToString());
            pnlDatos.unidades = unidadTotal;
            pnlDatos.EstablecerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.unidades, unidadTotal);
            pnlDatos.importecierre = importeTotal;
            pnlDatos.EstablecerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.Importe, importeTotal);
        }
        private void EstablecerAltura_Event(object sender, EventArgs args)
        {
            EstablecerAltura();
        }

        /// <summary>
        /// Recomputes the summary from the task history totals, but only for a single opportunity,
        /// not one edited in bulk. The forecast is the unit price: an amount of 300 over 4 units
        /// gives 75. Zero units leaves the forecast at 0 rather than dividing by zero. The discount
        /// passed on is always 0, so `GuardarValoresEconomico` stores it only when the forecast is
        /// positive.
        /// </summary>
        private void RecalcularEconomico_Event(object sender, EventArgs args)
        {
            if(!_esOportunidadEnBloque) {
                decimal importeTotal = ServicioOportunidades.ObtenerImporteHistorialTarea(_instancia, _numEmpresa, icodopor);
                decimal unidadTotal = ServicioOportunidades.ObtenerUnidadesHistorialTarea(_instancia, _numEmpresa, icodopor);
                decimal dcto = 0m;
                decimal previsionTotal = 0m;
                if (unidadTotal != 0)
                    previsionTotal = importeTotal / unidadTotal;
                
                RecalcularResumen(dcto, Convert.ToDouble(importeTotal), unidadTotal, Convert.ToDouble(previsionTotal));
                GuardarValoresEconomico(previsionTotal, dcto, unidadTotal, importeTotal);

            }
        }

        /// <summary>
        /// Reads the selected tab's `Tag` as an integer and casts it to the `pestañas` enum. A
        /// missing tab or a missing tag yields `Ninguna`. A tag that `Convert.ToInt32` cannot parse
        /// throws.
        /// </summary>
        private pestañas PestañaSeleccionada
        {
            get
            {
                XtraTabPage tab = tabDatos.SelectedTabPage;

                if (tab == null || tab.Tag == null)
                    return pestañas.Ninguna;

                return (pestañas)Convert.ToInt32(tab.Tag);
            }
        }

        /// <summary>
        /// Shows the amounts panels only while the Conceptos tab is selected. The
        /// `pestañaConcepSelect` flag makes the footer shrink once when entering that tab and grow
        /// back once when leaving it. Without the flag, reselecting Conceptos would keep shrinking
        /// `pnlPie` by `panel3.Height`.
        /// </summary>
        private void VisualizacionPanelResumen()
        {

            if (PestañaSeleccionada == pestañas.Conceptos)
            {
                //Mostrar panel importes
                panel3.Visible = true;
                panelResumen.Visible = true;
                if (!pestañaConcepSelect)
                {
                    pnlPie.Height -= panel3.Height;
                }
                pestañaConcepSelect = true;
            }
            else
            {
                if (pestañaConcepSelect)
                {
                    panel3.Visible = false;
                    panelResumen.Visible = false;
                    pnlPie.Height += panel3.Height;
                    pestañaConcepSelect = false;
                }
            }

        }

        /// <summary>
        /// Loads a tab's panel on demand each time the tab is selected, and does nothing until the
        /// form has been initialised. The summary panel's visibility is updated first, then the
        /// loader for the selected tab runs. `Ninguna` and unlisted values fall through without
        /// loading anything.
        /// </summary>
        private void CargarPestañaSeleccionada()
        {

            if (!inicializado)
                return;


            pestañas pestanyaSel = PestañaSeleccionada;

            VisualizacionPanelResumen();

            switch (pestanyaSel)
            {
                case pestañas.Actuacion:
                    CargarActuaciones();
                    break;

                case pestañas.Conceptos:

                    //mostrar importes basados en conceptos
                    CargarConceptosOportunidad(true);
                    break;

                case pestañas.Contactos:
                    pnlPestañaContactos.CargarDatos(contexto, false, Oportunidad.icodcli);
                    break;
                case pestañas.Facturas:
                    panelFacturas.Inicializar(contexto, ejercicio, Oportunidad.icodcli,
                        Oportunidad.dfecha, Oportunidad.linea);
                    break;
                case pestañas.Previsiones:
                    panelPrevisiones.MostrarBotonesGrid = false;
                    panelPrevisiones.CargarDatos(contexto, Oportunidad);
                    break;
                case pestañas.Usuarios:
                    // When a sales panel exists, the users panel is initialised with its third
                    // flag set to true. The user it resolves is then copied into the sales panel's
                    // user box, which is why the copy must come after `Inicializar`.
                    if (panelVentas != null)
                    {
                        pnlPestañaUsuarios.Inicializar(Oportunidad.icodopor, true, true);
                        panelVentas.txtUsuario.Text = pnlPestañaUsuarios.usuario;

                    }
                    else
                        pnlPestañaUsuarios.Inicializar(Oportunidad.icodopor, true, false);
                    break;

                case pestañas.FormaCobro:
                    CargarPestañaFormaCobro(Oportunidad, true);
                    break;

                case pestañas.Documentos:
                    pnlPestañaDocumentacion.RecargarSiempre = true;
                    pnlPestañaDocumentacion.CargarDatos(contexto, Oportunidad.icodopor, AdjuntosAuxiliar.TipoAdjunto.Oportunidades);
                    pnlPestañaDocumentacion.codCliSubDirectorio = Oportunidad.icodcli;
                    break;
                case pestañas.OporRelacionadas:
                    pnlPestañaOporRelacionadas.CargarDatos(contexto, ejercicio, Comun.AppContext.AppContext.Codusu, Oportunidad.icodcli, icodopor);
                    break;

                case pestañas.Perfil:
                    pnlPestañaPerfil.CargarDatos(_instancia, _numEmpresa, _configuracion, Oportunidad.icodcli, _operador, false);
                    break;
                case pestañas.HistorialCliente:
                    pnlListaActuacionesCliente.OrdenPanelFiltrosInverso = false;
                    pnlListaActuacionesCliente.MostrarFiltros = pnlListaActuaciones.EMostrarFiltros.Siempre;
                    pnlListaActuacionesCliente.LimiteActuacionesMostrar = Comun.AppContext.AppContext.LimiteActuacionesMostrar;
                    pnlListaActuacionesCliente.MostrarOpcionesVistaPanel = false;
                    pnlListaActuacionesCliente.CargarDatos(contexto, Oportunidad.icodcli);
                    break;
                case pestañas.Oportunidades:
                    pnlPestañaOportunidades.CargarDatos(contexto, Comun.AppContext.AppContext.ejercicio, Comun.AppContext.AppContext.Codusu, Oportunidad.icodcli);
                    break;
                case pestañas.Tareas:
                    pnlPestanaOporcli.moduloOrigen = moduloOrigen;
                    pnlPestanaOporcli.CargarDatos(contexto, Comun.AppContext.AppContext.ejercicio, Comun.AppContext.AppContext.Codusu, Oportunidad.icodcli);
                    break;
                case pestañas.DatosActualizacion:
                    ctlDatosActualizacion1.cargarDatosActualizacion(_instancia, _numEmpresa, Oportunidad.icodcli);
                    break;
                case pestañas.Proveedores:
                    {
                        this.pnlPestañaProveedores.HabilitarEdicion = true;
                        this.pnlPestañaProveedores.CargarDatosOpor(this.contexto, this.icodopor, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor, false);
                        break;
                    }
                case pestañas.Terceros:
                    {
                        this.pnlPestañaTerceros.HabilitarEdicion = true;
                        this.pnlPestañaTerceros.CargarDatosOpor(this.contexto, this.icodopor, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero, false);

                        break;
                    }
                case pestañas.ResumenEconomico:
                    pnlPestañaResumenEconomico.Inicializar(contexto, Oportunidad.icodcli, false, 0, 0);
                    break;
                case pestañas.SaldosRecobros:
                    // The recovery type is read from the service once per tab load. The same value
                    // is used both to initialise the panel and, through its description text, to
                    // store the balance.
                    Modelo.Servicios.ServicioFacturacion.TipoPrevia tipoRecobros = ServicioOportunidades.ObtenerTipoPreviaRecobros(contexto.instancia, contexto.numEmpresa);

                    pnlSaldosRecobros.Inicializar(contexto, Oportunidad.icodcli, tipoRecobros, 0,
                        Oportunidad.icodopor, true);

                    // On every change in the balances panel, the data panel recalculates its
                    // recovery balances and the stored opportunity summary is updated for the same
                    // type and opportunity.
                    pnlSaldosRecobros.OnCambios += (sender, e) =>
                    {
                        pnlDatos.recalcularSaldosRecobros();
                        ServicioOporResumen.ActualizarSaldoRecobros(contexto, tipoRecobros.ToDescription(), Oportunidad.icodopor);
                    };
                    break;
                case pestañas.Recursos:
                    {
                        this.pnlPestanaRecursos.HabilitarEdicion = true;
                        this.pnlPestanaRecursos.CargarDatosOpor(this.contexto, this.icodopor, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador, false);
                        break;
                    }
                    
                case pestañas.OtrosIntervinientes:
                    {
                        this.pnlOtrosIntervinientes.CargarDatos(contexto, this.icodopor);
                        break;
                    }
            }

            // Enum values above `Personalizada` are user-defined tabs. Their number is handed
            // unchanged to the custom tab manager so it can select the matching page.
            int pag = Convert.ToInt32(pestanyaSel);

            if (pag > Convert.ToInt32(pestañas.Personalizada))
                gestorPestañas.persoPesManager.SeleccionarPestaña(pag);

        }

        /// <summary>
        /// Returns exactly what `TengoPermiso` returns for this operator and client, called with
        /// its last argument set to true.
        /// </summary>
        private static bool TienePermisos(string _instancia, int _numEmpresa, Operador _operador, clientes cliente)
        {
            if (!Comun.Seguridad.AuxNivelesPrivacidad.TengoPermiso(_instancia, _numEmpresa, _operador, cliente, true))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the form from `Oportunidad`. In bulk mode the fields are cleared first. The method
        /// then stops when there is no opportunity code, so a new record, or bulk editing with a
        /// code of 0, gets no data from the entity. Nullable amounts default to 0 before
        /// formatting.
        /// </summary>
        private void CargarDatos()
        {
            if (_esOportunidadEnBloque)
                CargarDatosOportunidadEnBloque();

            if (icodopor == 0)
                return;

            oporcli opor = Oportunidad;

            txtResumenTotal.Text = ManualBindings.FormatearPrecio(opor.ftotalventa) ?? "";

            // Each editor shows the next-numbered field: `notas` holds `notas1`, `notas1` holds
            // `notas2`, and so on. `RecogerDatos` writes back with the same offset, so both
            // mappings must change together. An empty RTF note is replaced by
            // `NotasFuentePersonalizada` from `AppContext`.
            ManualBindings.asignarNota(notas, RtfToText.esRtfVacio(opor.notas1) ? AppContext.AppContext.NotasFuentePersonalizada : opor.notas1);
            ManualBindings.asignarNota(notas1, RtfToText.esRtfVacio(opor.notas2) ? AppContext.AppContext.NotasFuentePersonalizada : opor.notas2);
            ManualBindings.asignarNota(notas2, RtfToText.esRtfVacio(opor.notas3) ? AppContext.AppContext.NotasFuentePersonalizada : opor.notas3);
            ManualBindings.asignarNota(notas3, RtfToText.esRtfVacio(opor.notas4) ? AppContext.AppContext.NotasFuentePersonalizada : opor.notas4);
            ManualBindings.asignarNota(notas4, RtfToText.esRtfVacio(opor.notas5) ? AppContext.AppContext.NotasFuentePersonalizada : opor.notas5);
            ManualBindings.asignarNota(notas5, RtfToText.esRtfVacio(opor.notas6) ? AppContext.AppContext.NotasFuentePersonalizada : opor.notas6);

            txtUnidadesResumen.Text = formatearUnidades(opor.unidades ?? 0);
            txtImporteVentaResumen.Text = Convert.ToString(opor.importecierre ?? 0);
            txtImportePrevistoResumen.DoubleValueNullable = opor.prevision ?? 0d;
            txtDctoResumen.Text = Convert.ToString(opor.dcto ?? 0);
            // The total discount is the forecast minus the closing amount. For example, a forecast
            // of 120 and a closing amount of 100 show 20.
            txtTotalDctoResumen.DoubleValueNullable = Convert.ToDouble(opor.prevision ?? 0d) - Convert.ToDouble(opor.importecierre ?? 0);
            txtResumenTotal.Text = ManualBindings.FormatearPrecio(opor.ftotalventa ?? 0) ?? "";

            //Campos CtaIVA AND CtaIRPF

            if (!string.IsNullOrEmpty(opor.ctaiva))
            {
                ctaIVA.Cuenta = opor.ctaiva;
                iva = true;

                // The VAT combo is loaded only when WelleToCRM is on and the opportunity already
                // has a VAT account.
                if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                    CargarComboIva(opor);
            }

            if (!string.IsNullOrEmpty(opor.ctairpf))
            {
                ctaIRPF.Cuenta = opor.ctairpf;
                irpf = true;
            }

            // A positive `icodpro` is kept in `icodoporpredef`, and `RecogerDatos` copies it back
            // onto the entity when saving.
            if (opor.icodpro != null && opor.icodpro > 0)
                icodoporpredef = opor.icodpro.Value;

            // The extra data panels are filled only when their tab is still present and
            // WelleToCRM is off; RecogerDatos reads them back under the same conditions.
            if (!Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM && tabDatos.Contains(this.tabOtrosDatos))
            {
                if (pnlPestañaOtrosDatosOportunidades != null)
                    pnlPestañaOtrosDatosOportunidades.Inicializar(contexto, Oportunidad.icodopor, esModuloVentas, pnlDatos.ComboValores);

                if (pnlPestañaOtrosDatosOportunidades2 != null)
                    pnlPestañaOtrosDatosOportunidades2.Inicializar(contexto, Oportunidad.icodopor, esModuloVentas, pnlDatos.ComboValores);
            }

            ColocarDatosCliente();
            CargarContactos();

            // With WelleToCRM on, the update-data panel is filled here at load time. Otherwise
            // `MostrarOcultarElementos` removes its tab.
            if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                ctlDatosActualizacion1.cargarDatosActualizacion(_instancia, _numEmpresa, Oportunidad.icodcli);

            // Concepts are loaded with `false` during the initial fill.
            CargarConceptosOportunidad(false);

        }

        /// <summary>
        /// Bulk editing has no single opportunity to read. The payment tab is prepared without an
        /// entity and with payment editing turned off, and all six note editors are set to an empty
        /// text.
        /// </summary>
        private void CargarDatosOportunidadEnBloque()
        {
            CargarPestañaFormaCobro(null, false);

            ManualBindings.asignarNota(notas, "");
            ManualBindings.asignarNota(notas1, "");
            ManualBindings.asignarNota(notas2, "");
            ManualBindings.asignarNota(notas3, "");
            ManualBindings.asignarNota(notas4, "");
            ManualBindings.asignarNota(notas5, "");
        }

        /// <summary>
        /// Does nothing when the payment tab has been removed, as `PersonalizarPorModuloControl`
        /// does for tasks, orders and recoveries. The amount, VAT and IRPF are passed as delegates,
        /// so the panel reads the current `Importe` value and rates whenever it needs them, not the
        /// values at load time. The panel loads data for `Oportunidad.icodopor`.
        /// </summary>
        private void CargarPestañaFormaCobro(oporcli oportunidad, bool mostrarEdicionCobros)
        {
            if (tabDatos.TabPages.Contains(tabFormaCobro))
            {
                pnlPestañaFormaCobro.NuevaOportunidad = NuevaOportunidad;
                pnlPestañaFormaCobro.mostrarConcepto = false;
                pnlPestañaFormaCobro.mostrarFechaResto = false;
                pnlPestañaFormaCobro.mostrarEdicionCobros = mostrarEdicionCobros;
                pnlPestañaFormaCobro.CargarDatos(contexto, Oportunidad.icodopor, () =>
                    Convert.ToDecimal(pnlDatos.ObtenerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.Importe)), () => obtenerPorcentajeIVA(),
                    () => obtenerPorcentajeIRPF());
            }
        }

        private void CargarComboIva(oporcli oportunidad)
        {
        }

        /// <summary>
        /// Returns null when there is no user code or when the code is zero or negative. Otherwise
        /// it returns the name from the user service.
        /// </summary>
        private string CargarNombreUsuario(int? icodusu)
        {
            string nombre = null;

            if (icodusu != null && icodusu.Value > 0)
            {
                nombre = ServicioUsuarios.obtenerNombreUsuario(_instancia, _numEmpresa, icodusu.Value);
            }

            return nombre;
        }

        /// <summary>
        /// Collects the edited values into an entity and stores it in `Oportunidad`. For an
        /// existing opportunity (`icodopor &gt; 0`), the argument is replaced by the loaded entity
        /// so the edits apply to it. A new opportunity uses the object the caller passes in. The
        /// steps are ordered: panel data first, then notes, extra data, payment, tax rates, totals,
        /// then the code, type and creation fields.
        /// </summary>
        private oporcli RecogerDatos(oporcli oportunidad)
        {
            if (icodopor > 0)
                oportunidad = Oportunidad;

            pnlDatos.GuardarDatos(oportunidad);

            oportunidad.notas1 = notas.TextoRtf;
            oportunidad.notas2 = notas1.TextoRtf;
            oportunidad.notas3 = notas2.TextoRtf;
            oportunidad.notas4 = notas3.TextoRtf;
            oportunidad.notas5 = notas4.TextoRtf;
            oportunidad.notas6 = notas5.TextoRtf;

            // The extra data panels are read back only while their tab exists. With WelleToCRM on,
            // `customMNpanel` is read instead.
            if (tabDatos.Contains(tabOtrosDatos))
            {
                if (!Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                {
                    pnlPestañaOtrosDatosOportunidades.GuardarDatos(oportunidad);
                    pnlPestañaOtrosDatosOportunidades2.GuardarDatos(oportunidad);
                }
                else
                    customMNpanel.GuardarDatos(oportunidad);
            }
            

            // If the payment tab was never opened, its panel is loaded now, with editing enabled,
            // before its data is saved.
            if (!pnlPestañaFormaCobro._datosformacobrocargados)
                CargarPestañaFormaCobro(oportunidad,true);

            // Orders keep the payment method set before the payment panel saved its data. The
            // panel's value is overwritten by the earlier one.
            string valorformapago = oportunidad.formapago;
            pnlPestañaFormaCobro.GuardarDatosFormaCobro(oportunidad);

            if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Pedido)
                oportunidad.formapago = valorformapago;

            oportunidad.ctaiva = ctaIVA.Cuenta;
            oportunidad.ctairpf = ctaIRPF.Cuenta;

            if (string.IsNullOrEmpty(ctaIVA.Cuenta))
            {
                // Without a VAT account the VAT and surcharge rates are reset to 0.
                oportunidad.poriva = 0;
                oportunidad.porrecargo = 0;
            }
            else
            {
                // The service returns a pair: element 0 is stored as the VAT rate and element 1 as
                // the surcharge rate.
                decimal[] razones = Modelo.Facturacion.Auxiliar.obtenerPorcientoIva(_instancia, _numEmpresa, ctaIVA.Cuenta);
                oportunidad.poriva = Convert.ToDouble(razones[0]);
                oportunidad.porrecargo = Convert.ToDouble(razones[1]);
            }

            // Unlike VAT, which falls back to 0, a missing IRPF account leaves the rate null.
            if (string.IsNullOrEmpty(ctaIRPF.Cuenta))
                oportunidad.porirpf = null;
            else
                oportunidad.porirpf = Convert.ToDouble(Modelo.Facturacion.Auxiliar.obtenerPorcientoIrpf(_instancia, _numEmpresa, ctaIRPF.Cuenta));

            // Totals are computed only after the VAT, surcharge and IRPF rates are set on the
            // entity, so this call must stay after them.
            ServicioOportunidades.CalcularTotales(oportunidad);

            //Si se ha creado desde facturacion o desde programa externo
            if (icodoporpredef > 0)
                oportunidad.icodpro = icodoporpredef;

            oportunidad.tipooportunidad = (int)tipoOportunidad;

            // The creation date and time are stamped only on new opportunities. Existing ones keep
            // their stored values.
            if (NuevaOportunidad)
            {
                oportunidad.fechacreacion = DateTime.Today;

                oportunidad.horacreacion = Fechas.obtenerHoraEnDateTime(DateTime.Now);
            }

            Oportunidad = oportunidad;

            return oportunidad;
        }

        /// <summary>
        /// Sets the six notes tab captions from the `EtiquetasIni` labels for the current
        /// opportunity type. A type without a case throws. For tasks, the other participants tab
        /// keeps its designer text unless a non-empty label is configured.
        /// </summary>
        private void PonerEtiquetas()
        {
            DataTable etiquetasExcel = pnlDatos.CacheEtiexcel ??
                                       ServicioComun.obtenerCamposEtiquetaExcel(_instancia,
                                           ServicioOportunidades.tablaCombovalores(tipoOportunidad));

            switch (tipoOportunidad)
            {
                case ServicioOportunidades.TipoOportunidad.Oportunidad:

                    tabNotas.Text = AppContext.AppContext.EtiquetasIni.oporNotas;
                    tabNotas2.Text = AppContext.AppContext.EtiquetasIni.oporNotas1;
                    tabNotas3.Text = AppContext.AppContext.EtiquetasIni.oporNotas2;
                    tabNotas4.Text = AppContext.AppContext.EtiquetasIni.oporNotas3;
                    tabNotas5.Text = AppContext.AppContext.EtiquetasIni.oporNotas4;
                    tabNotas6.Text = AppContext.AppContext.EtiquetasIni.oporNotas5;
                    break;

                case ServicioOportunidades.TipoOportunidad.Tarea:

                    tabNotas.Text = AppContext.AppContext.EtiquetasIni.tareasNotas;
                    tabNotas2.Text = AppContext.AppContext.EtiquetasIni.tareasNotas1;
                    tabNotas3.Text = AppContext.AppContext.EtiquetasIni.tareasNotas2;
                    tabNotas4.Text = AppContext.AppContext.EtiquetasIni.tareasNotas3;
                    tabNotas5.Text = AppContext.AppContext.EtiquetasIni.tareasNotas4;
                    tabNotas6.Text = AppContext.AppContext.EtiquetasIni.tareasNotas5;

                    if (!string.IsNullOrEmpty(AppContext.AppContext.EtiquetasIni.tareasIntervinientes))
                        tabOtrosIntervinientes.Text = AppContext.AppContext.EtiquetasIni.tareasIntervinientes;

                    break;

                case ServicioOportunidades.TipoOportunidad.Pedido:

                    tabNotas.Text = AppContext.AppContext.EtiquetasIni.pedidosNotas;
                    tabNotas2.Text = AppContext.AppContext.EtiquetasIni.pedidosNotas1;
                    tabNotas3.Text = AppContext.AppContext.EtiquetasIni.pedidosNotas2;
                    tabNotas4.Text = AppContext.AppContext.EtiquetasIni.pedidosNotas3;
                    tabNotas5.Text = AppContext.AppContext.EtiquetasIni.pedidosNotas4;
                    tabNotas6.Text = AppContext.AppContext.EtiquetasIni.pedidosNotas5;
                    break;

                case ServicioOportunidades.TipoOportunidad.Recobros:

                    tabNotas.Text = AppContext.AppContext.EtiquetasIni.recobrosNotas;
                    tabNotas2.Text = AppContext.AppContext.EtiquetasIni.recobrosNotas1;
                    tabNotas3.Text = AppContext.AppContext.EtiquetasIni.recobrosNotas2;
                    tabNotas4.Text = AppContext.AppContext.EtiquetasIni.recobrosNotas3;
                    tabNotas5.Text = AppContext.AppContext.EtiquetasIni.recobrosNotas4;
                    tabNotas6.Text = AppContext.AppContext.EtiquetasIni.recobrosNotas5;
                    break;
                default:
                    throw new Exception("Funcionalidad no implementada.");
            }

            mnuConfiguracion.Text = "Configuraciones Iniciales";
        }

        /// <summary>
        /// Hides every control passed in. A null array or a null entry is skipped instead of
        /// throwing.
        /// </summary>
        public static void Ocultar(params Control[] ctrls)
        {

            if (ctrls != null)
            {
                foreach (Control ctrl in ctrls)
                    if (ctrl != null)
                        ctrl.Visible = false;
            }
        }

        /// <summary>
        /// Removes the page from the tab control instead of hiding it, so later `TabPages.Contains`
        /// checks treat the tab as absent. The check makes repeated calls for the same page
        /// harmless.
        /// </summary>
        private void ocultarPestaña(DevExpress.XtraTab.XtraTabPage page)
        {
            if (tabDatos.TabPages.Contains(page))
                tabDatos.TabPages.Remove(page);
        }

        /// <summary>
        /// Adjusts the form for the configuration and the operator. With WelleToCRM on, the second
        /// notes editor becomes read-only. With it off, the update-data tab is removed.
        /// </summary>
        private void MostrarOcultarElementos()
        {
            if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                notas1.ReadOnly = true;

            if (!Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                ocultarPestaña(tabDatosActualizacion);

            // Unless `bverconceptopor` equals 1, including when it is null, the first tab page by
            // index is hidden.
            if (_configuracion.bverconceptopor == null || _configuracion.bverconceptopor != 1)
                tabDatos.TabPages[0].Visible = false;

            // The accounting account fields stay editable only when the operator's
            // `bModifDatContOpor` equals 1. Null or any other value makes both fields read-only.
            ctaIVA.ReadOnly = (_operador.bModifDatContOpor == null || _operador.bModifDatContOpor != 1);

            ctaIRPF.ReadOnly = (_operador.bModifDatContOpor == null || _operador.bModifDatContOpor != 1);

            PersonalizarPorModuloControl();
        }

        /// <summary>
        /// Returns true, meaning hide the forecasts tab, for a new opportunity or when the payment
        /// service reports no collection forecasts for this client, date and line. Otherwise it
        /// returns false. The service is queried before the new-opportunity check.
        /// </summary>
        private bool ocultarPestanaCobros() {
            bool esOporConPrevision = ServicioCobros.esOportunidadConPrevisionesCobro(_instancia, _numEmpresa,
                    Oportunidad.icodcli, Oportunidad.dfecha, Oportunidad.linea);

            if (NuevaOportunidad)
            {
                return true;
            }

            else {
                if (!esOporConPrevision) 
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Removes the tabs that do not apply to the opportunity type. Orders lose the most tabs.
        /// Plain opportunities lose only the recovery balances tab, plus the forecasts tab when
        /// `ocultarPestanaCobros` says so. Any type not listed keeps every tab.
        /// </summary>
        private void PersonalizarPorModuloControl()
        {
            switch (tipoOportunidad)
            {
                case ServicioOportunidades.TipoOportunidad.Tarea:
                    ocultarPestaña(tabContactos);
                    ocultarPestaña(tabOtrosDatos);
                    ocultarPestaña(tabOtrosDatos2);
                    ocultarPestaña(tabContable);
                    ocultarPestaña(tabFormaCobro);
                    ocultarPestaña(tabFacturas);
                    ocultarPestaña(tabPrevisiones);
                    if (ocultarTabConceptos)
                        ocultarPestaña(tabConceptos);
                    ocultarPestaña(tabSaldosRecobros);

                    
                    break;
                case ServicioOportunidades.TipoOportunidad.Pedido:
                    ocultarPestaña(tabUsuarios);
                    ocultarPestaña(tabContactos);
                    ocultarPestaña(tabOtrosDatos);
                    ocultarPestaña(tabOtrosDatos2);
                    ocultarPestaña(tabActuacionCliente);
                    ocultarPestaña(tabContable);
                    ocultarPestaña(tabFormaCobro);
                    ocultarPestaña(tabDatosActualizacion);
                    ocultarPestaña(tabTerceros);
                    ocultarPestaña(tabPrevisiones);
                    ocultarPestaña(tabOporRelacionadas);
                    ocultarPestaña(tabPerfil);
                    ocultarPestaña(tabOportunidades);
                    ocultarPestaña(tabAtencionCliente);
                    ocultarPestaña(tabProveedores);
                    ocultarPestaña(tabResumenEconomico);
                    ocultarPestaña(tabSaldosRecobros);
                    ocultarPestaña(tabFacturas);
                    break;
                case ServicioOportunidades.TipoOportunidad.Oportunidad:
                    ocultarPestaña(tabSaldosRecobros);
                    if (ocultarPestanaCobros())
                        ocultarPestaña(tabPrevisiones);
                    break;

                case ServicioOportunidades.TipoOportunidad.Recobros:
                    ocultarPestaña(tabContactos);
                    ocultarPestaña(tabOtrosDatos);
                    ocultarPestaña(tabOtrosDatos2);
                    ocultarPestaña(tabContable);
                    ocultarPestaña(tabFormaCobro);
                    ocultarPestaña(tabFacturas);

                    ocultarPestaña(tabPrevisiones);
                    ocultarPestaña(tabConceptos);
                    break;
                default:
                    break;
            }

            // In bulk mode the header is hidden, and the splitter moves up by the header's height
            // to reclaim its space.
            if (_esOportunidadEnBloque)
            {
                pnlCabecera.Visible = false;
                mnSplitContainer.SplitterDistance -= pnlCabecera.Height;
            }
        }
    }
}
