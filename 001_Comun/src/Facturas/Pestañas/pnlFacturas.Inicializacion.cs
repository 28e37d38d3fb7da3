/*
 * Builds and fills a list of invoices and related documents. Each public Inicializar overload
 * records where the list comes from and then hands over to auxInicializar, which stores the
 * context and year and calls CargarDatos. CargarDatos builds the filter panel and the grid columns
 * once each, guarded by flags, and loads a DataTable for the current origen into the shared tabla
 * field. Filtrar then binds tabla to the grid with the selected filter and recomputes the footer
 * indicators from the rows that pass the view's RowFilter. The rest of the file sets button and
 * menu visibility and labels, and reads back the selected row, tab or document key.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Servicios;
using Modelo.Servicios.ServicioFacturacion;
using static Modelo.Servicios.ServicioComun.ServicioComun;
using Modelo.Servicios.ServicioComun;
using Comun.AppContext;
using Modelo.DAOs.Factorias;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Servicios.ServicioBancos;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlFacturas : UserControl
    {
        /// <summary>
        /// While rejillaInicializada stays true, later calls return at once, so the column set
        /// reflects origen, tipo, economicoFicha and configuracion as they were on the first call.
        /// </summary>
        void CrearRejilla()
        {
            if (rejillaInicializada) return;
            grid.ClaveRegistro = CLAVEREGISTROGRID;
            grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.COLUMNAS_ORDEN_AMPLIACION;
            List<Controles.Grid.IColumnaGrid> Columnas = new List<Controles.Grid.IColumnaGrid>();
            // Only lists opened from a source document (EOrigen.Facturacion) get the Tipo column
            // bound to stipoprof, placed ahead of the date.
            if (origen == EOrigen.Facturacion) Columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo", "stipoprof", 100));
            Columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha", "fecha", true));
            // The header is built from descripcion. For example, a descripcion of "Factura" gives
            // "Año Factura", and the number column below gives "Núm. Factura".
            Columnas.Add(new Controles.Grid.ColumnaGridTexto(String.Format("Año {0}", descripcion), YEARFACT, 100));
            // Serie and Ref Factura columns are added only for ClaseCuenta.OFICIAL documents.
            if (tipo == ClaseCuenta.OFICIAL)
            {
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Serie", SERIE, 60));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Ref Factura", REFFACTURA, 100));
            }
            Columnas.Add(new Controles.Grid.ColumnaGridTexto(String.Format("Núm. {0}", descripcion), INUMFACTURA, 100));
            Columnas.Add(new Controles.Grid.ColumnaGridMoneda("Total Base Imponible", TOTALBASEIMP, 150, economicoFicha));
            Columnas.Add(new Controles.Grid.ColumnaGridMoneda("IVA", TOTALIVA, 100, economicoFicha));
            Columnas.Add(new Controles.Grid.ColumnaGridMoneda("IRPF", TOTALIRPF, 100, economicoFicha));
            // With economicoFicha set, the header becomes "Total " plus descripcion; otherwise it
            // is plain "Total". This column passes a literal true where its neighbours pass
            // economicoFicha.
            Columnas.Add(new Controles.Grid.ColumnaGridMoneda(String.Format("Total{0}", economicoFicha ? " " + descripcion : ""), TOTAL, 150, true));
            Columnas.Add(new Controles.Grid.ColumnaGridTexto("Forma de Cobro", "formapago", 100, economicoFicha));
            bool soloFactura = !economicoFicha || tipo == ClaseCuenta.OFICIAL; // A las proformas nunca le afecta el cobro
            // soloFactura is false only when economicoFicha is set and tipo is not OFICIAL. The
            // header is "Cobrado" with economicoFicha and "Total Cobrado" without it.
            Columnas.Add(new Controles.Grid.ColumnaGridMoneda(String.Format("{0}Cobrado", economicoFicha ? "" : "Total "), IMPORTECOBRADO, 100, soloFactura));
            // Inside this branch economicoFicha is true, so the ternary yields "" and the header
            // is always "Pendiente".
            if (economicoFicha)
                Columnas.Add(new Controles.Grid.ColumnaGridMoneda(String.Format("{0}Pendiente", economicoFicha? "" : "Total "), TOTALPENDIENTE, 100, soloFactura));
            // Both 0 and DBNull.Value are keyed to a null image, so a numadj that is zero and one
            // that is a database null are treated alike.
            if (origen != EOrigen.Facturacion) 
                Columnas.Add(new Controles.Grid.ColumnaGridImagen("Adj.", "numadj", 40, new Dictionary<object, Image>(){
                    {0, null}, {DBNull.Value, null}}, Comun.Properties.Resources.adjuntos, true));
            if (configuracion.VerExpedientes && origen == EOrigen.Cliente)
            {
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Num. Exp.", "inumexpediente", 150));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Año Exp.", "iyearrelacionado", 150));
            }
            if (origen != EOrigen.Facturacion)
            {
                // The key is boxed as short for OFICIAL and as int otherwise. A boxed short 1 is
                // not equal to a boxed int 1 in a Dictionary<object, Image> lookup, so each key
                // type must match the CLR type of fracobrada in the table that origin loads.
                if(tipo==ClaseCuenta.OFICIAL)
                    Columnas.Add(new Controles.Grid.ColumnaGridImagen("Cobrada", "fracobrada", 60, new Dictionary<object, Image>(){{(short)1, Comun.Properties.Resources.Realizada}}, Comun.Properties.Resources.NoRealizada, !economicoFicha));
                else
                    Columnas.Add(new Controles.Grid.ColumnaGridImagen("Cobrada", "fracobrada", 60, new Dictionary<object, Image>() { { (int)1, Comun.Properties.Resources.Realizada } }, Comun.Properties.Resources.NoRealizada, !economicoFicha));
            }
            Columnas.Add(new Controles.Grid.ColumnaGridTexto("Fecha Cobro", "fechacobro", 75, !economicoFicha));
            Columnas.Add(new Controles.Grid.ColumnaGridTexto("Usuario", "usuario", 150, !economicoFicha));

            // Abono columns appear only for OFICIAL documents outside a source-document list. The
            // accounting date and Diario columns also need bverContPGC equal to 1.
            if (tipo == ClaseCuenta.OFICIAL && origen != EOrigen.Facturacion)
            {
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Ref. Factura Abonada", "refabonada", 125, !economicoFicha));
                Columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Factura Abonada", "fechaabonada", !economicoFicha));
                if (configuracion.bverContPGC == 1)
                {
                    Columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Contabilidad", "fechaconta", false));
                    // Diario is matched against the string "S", not a number or a boolean.
                    Columnas.Add(new Controles.Grid.ColumnaGridImagen("Diario", "diario", 45, new Dictionary<object, Image>() { { "S", Comun.Properties.Resources.Realizada } }, Comun.Properties.Resources.NoRealizada, false));
                }
            }
            // Each tipologia column is added only when its own flag equals 1, and its header comes
            // from EtiquetasIni.
            if (configuracion.bvertipologia1 == 1)
                Columnas.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Tipologia1, "tipologia1", 125, false));
            if (configuracion.bvertipologia2 == 1)
                Columnas.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Tipologia2, "tipologia2", 125, false));
            if(configuracion.bvertipologia3 == 1)
                Columnas.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Tipologia3, "tipologia3", 125, false));

            Columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "nombrecli", 150, !economicoFicha));
            // The tax-id header is taken from EtiquetasIni for this instancia and numEmpresa.
            Columnas.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa), "nifcli", 75, !economicoFicha));
            // Núm. Doc. reads the opposite document's number: a PROFORMA shows inumfacturada and
            // an OFICIAL shows inumprof. Other types get no such column.
            if (tipo == ClaseCuenta.PROFORMA) 
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Núm. Doc.", "inumfacturada", 80, false));
            else if (tipo == ClaseCuenta.OFICIAL) 
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Núm. Doc.", "inumprof", 80, false));
            // Transfer and notes columns are added for proformas, presupuestos, albaranes, pedidos
            // and partes de trabajo, and not for OFICIAL.
            if ((tipo == ClaseCuenta.PROFORMA || tipo == ClaseCuenta.PRESUPUESTO || tipo == ClaseCuenta.ALBARAN
                 || tipo == ClaseCuenta.PEDIDO) || tipo == ClaseCuenta.PARTE_TRABAJO)
            {
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Traspasado a", "traspasadaa", 80, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Notas", "notas", 75));
            } 
            if (configuracion.bvercontroloportunidad)
            {
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Descripcion Opor.", "descripopor", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Etapa Opor.", "etapaopor", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo Opor.", "tipoopor", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Usuario Opor.", "usuopor", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Base Imponible Opor.", "bimponibleopor", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Total Opor.", "totalopor", 125, false));
            }

            if (configuracion.bVerDirEntrega == true)
            {
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Dirección de Entrega", "sDirEntrega", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Población de Entrega", "sPobDirEn", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("C.P. de Entrega", "sCPDirEn", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Provincia de Entrega", "sProvDirEn", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Contacto de Entrega", "sConDirEn", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Tlf Contacto de Entrega", "sTelConDirEn", 125, false));
                Columnas.Add(new Controles.Grid.ColumnaGridTexto("Email Contacto de Entrega", "sEmailConDirEn", 125, false));
            }
            grid.añadirColumnas(Columnas);
            rejillaInicializada = true;
            OpcionesVisualizacion();
        }

        /// <summary>
        /// The filter is built on a later call when MostrarBuscador was false on an earlier one,
        /// because filtroInicializado is set only after a full build.
        /// </summary>
        void CrearFiltro()
        {
            if (filtroInicializado || !MostrarBuscador) return;
            pnlFiltro.Instancia = this.instancia;
            // An enum formats to its name, so tipo OFICIAL gives the key
            // "Comun\OFICIAL\pnlFiltro". This keeps each document type's saved filter separate.
            pnlFiltro.ClaveRegistro = String.Format("Comun\\{0}\\pnlFiltro", tipo);
            List<Comun.Auxiliar.FiltroDataTable> filtros = new List<Auxiliar.FiltroDataTable>();
            filtros.Add(new Auxiliar.FiltroDataTable("Núm. Factura", INUMFACTURA, TipoFiltroRapido.Numero));
            filtros.Add(new Auxiliar.FiltroDataTable("Serie", SERIE));
            filtros.Add(new Auxiliar.FiltroDataTable("Usuario", "usuario"));
            filtros.Add(new Auxiliar.FiltroDataTable("Forma de Cobro", "formapago"));
            filtros.Add(new Auxiliar.FiltroDataTable("Estado Cobro", "estadocobro"));
            // Expediente number and year filters are offered only when esCliente is true.
            if (esCliente)
            {
                filtros.Add(new Auxiliar.FiltroDataTable("Núm. Exp", "inumexprelacionado", TipoFiltroRapido.Numero));
                filtros.Add(new Auxiliar.FiltroDataTable("Año Exp.", "iyearrelacionado", TipoFiltroRapido.Numero));
            }
            if (tipo == ClaseCuenta.OFICIAL)
            {
                filtros.Add(new Auxiliar.FiltroDataTable("Ref Factura", REFFACTURA));
            
            }

            pnlFiltro.FiltrosBuscar = filtros;
            // A new list is created for the date filters, so the list already given to
            // FiltrosBuscar is left untouched.
            filtros = new List<Auxiliar.FiltroDataTable>();
            filtros.Add(new Auxiliar.FiltroDataTable("Fecha Alta", "fecha"));
            pnlFiltro.FiltrosFecha = filtros;
            pnlFiltro.NombreFiltroColor = "icbLabelBD";
            pnlFiltro.CargarFiltroRegistro();
            filtroInicializado = true;
        }
        /// <summary>
        /// DataTable.Compute sums the column over the rows that pass the default view's RowFilter.
        /// The totals therefore follow the current filter: with rows of 100 and 50 and a filter
        /// keeping only the first, the result is 100. The ?? 0 turns a null from
        /// getNullableDecimal, such as when no rows match, into zero.
        /// </summary>
        decimal Compute(string campo)
        {
            return FactoriaConexionSqlServer.getNullableDecimal(tabla.Compute(String.Format("SUM({0})", campo), tabla.DefaultView.RowFilter)) ?? 0;
        }

        /// <summary>
        /// Indicators are created only on the first call. Later calls update values by the same
        /// positional ids, so the set of names is fixed by the state economicoFicha and bverprovsup
        /// had then.
        /// </summary>
        void CrearIndicadores()
        {
            if (!MostrarIndicadores || tabla == null) return;
            decimal totalSum = Compute(TOTAL);
            decimal impCobradoSum = Compute(IMPORTECOBRADO);
            decimal ivaSum = Compute(TOTALIVA);
            decimal irpfSum = Compute(TOTALIRPF);
            decimal honorariosSum = Compute(TOTALHONO);
            decimal provisionesSum = Compute(TOTALPROV);
            decimal suplidosSum = Compute(TOTALSUPL);
            decimal descuentosSum = Compute(TOTALDCTO);
            decimal totalBaseImpSum = Compute(TOTALBASEIMP);

            Dictionary<string, string> indicadores = new Dictionary<string, string>();
            // Número counts the rows in the filtered view, not all rows in tabla.
            indicadores.Add("Número", tabla.DefaultView.Count + "");
            if (economicoFicha)
            {
                // "c2" formats as currency with two decimals in the current culture.
                indicadores.Add("Honorarios", honorariosSum.ToString("c2"));
                indicadores.Add("Descuento", descuentosSum.ToString("c2"));
                indicadores.Add("Base Imp.", totalBaseImpSum.ToString("c2"));
                indicadores.Add("IVA", ivaSum.ToString("c2"));
                indicadores.Add("IRPF", irpfSum.ToString("c2"));
                if (configuracion.bverprovsup == 1)
                {
                    indicadores.Add("Provisiones", provisionesSum.ToString("c2"));
                    indicadores.Add("Suplidos", suplidosSum.ToString("c2"));
                }
                indicadores.Add("Total", totalSum.ToString("c2"));
            }
            indicadores.Add("Cobrado", impCobradoSum.ToString("c2"));
            // Pendiente is derived from the two sums rather than read from a column. For example,
            // a total of 1,210.00 with 500.00 collected shows 710.00.
            indicadores.Add("Pendiente", (totalSum - impCobradoSum).ToString("c2"));
            int i = 1;
            if (!indicadoresInicializados)
            {
                // For Cliente and Expediente the panel height is set to PNL_INDICADORES_V_HEIGHT
                // and the indicators are added with the vertical flag false. Every other origin
                // passes true.
                bool PnlVertical = !(origen == EOrigen.Cliente || origen == EOrigen.Expediente);
                if (!PnlVertical) pnlIndicadores.Height = PNL_INDICADORES_V_HEIGHT;
                foreach (string nombre in indicadores.Keys)
                {
                    // Ids are the indicator's position as text, "1", "2" and so on, in the order
                    // of the dictionary's Keys.
                    pnlIndicadoresPie.AñadirIndicador("" + i, nombre, Unidades.Dinero, Controles.IxraLix.MNIndicador.Signo.NO_APLICABLE, PnlVertical);
                    ++i;
                }
                indicadoresInicializados = true;
            }
            // Keys and Values of a Dictionary enumerate in the same order, so restarting at 1
            // pairs each value with the id given to its name above.
            i = 1;
            foreach (String valor in indicadores.Values)
            {
                pnlIndicadoresPie.ActualizarValor(""+i, valor);
                ++i;
            }
        }
        /// <summary>
        /// Does nothing until tabla is loaded. Indicators are rebuilt after the grid is bound, so
        /// they read the view's RowFilter as it stands after this call.
        /// </summary>
        void Filtrar()
        {
            if (tabla == null) return;
            grid.FiltrarYAsignarDataSource(tabla, pnlFiltro.FiltroSeleccionado, TipoVista == Auxiliar.Disenho.ETipoVista.SeleccionMultiple);
            CrearIndicadores();
            
        }
        /// <summary>
        /// The filter panel and the columns are prepared before the data arrives. An origen not
        /// listed in the switch leaves tabla as it was.
        /// </summary>
        private void CargarDatos(Dictionary<string, object> SeleccionarId = null)
        {
            CrearFiltro();
            CrearRejilla();
            switch (origen)
            {
                case EOrigen.Oportunidad: tabla = ServicioOportunidades.obtenerFacturasRelacionadas(instancia, numEmpresa, icodcli, dfecha, linea); break;
                case EOrigen.Cliente:
                    // The customer branch reads cliente.icodcli rather than the icodcli field.
                    // OFICIAL documents come from the invoice list, and every other tipo from the
                    // proforma list filtered by tipo.
                    if(tipo == ClaseCuenta.OFICIAL)
                        tabla = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaFacturasCliente(instancia, numEmpresa, cliente.icodcli, null, false, true, true);
                    else
                        tabla = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaProformasCliente(instancia, numEmpresa, cliente.icodcli, null, tipo, true);
                    break;
                case EOrigen.Expediente: 
                    if(tipo == ClaseCuenta.OFICIAL)
                        tabla = ServicioFacturacion.ObtenerListaFacturasClienteAsociadasAExpediente(instancia, numEmpresa, inumexp, iyear, null, false, null, true, true); 
                    else
                        tabla = ServicioFacturacion.ObtenerListaProformasClienteAsociadasAExpediente(instancia, numEmpresa, inumexp, iyear, null, tipo, null); 
                    break;
                // Facturacion loads the documents related to the source document identified by
                // year, number, codsubusu, serie and tipoprof. PrevCobros loads that single
                // invoice as a table.
                case EOrigen.Facturacion: tabla = ServicioFacturacion.obtenerDocumentosRelacionados(instancia, numEmpresa, yearFactOrigen, numFactOrigen, codSubUsuOrigen, serieFactOrigen, tipoProfOrigen); break;
                case EOrigen.PrevCobros: tabla = ServicioFacturacion.obtenerFacturaDataTable(instancia, numEmpresa, yearFactOrigen, numFactOrigen, codSubUsuOrigen, serieFactOrigen); break;
            }

            Filtrar();
            // Reselection runs only for a non-empty key dictionary, such as one from
            // CrearDiccionarioId.
            if (SeleccionarId != null && SeleccionarId.Count > 0)
                grid.SeleccionarFila(SeleccionarId);
        }
        /// <summary>
        /// The opportunity overload keys the list by customer code, date and line. It does not set
        /// tipo, so tipo keeps whatever value it already had.
        /// </summary>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int ejercicio
            , int icodcli, DateTime dfecha, int linea)
        {
            this.origen = EOrigen.Oportunidad;
            this.icodcli = icodcli;
            this.dfecha = dfecha;
            this.linea = linea;
            auxInicializar(contexto, ejercicio);
        }
        /// <summary>
        /// esPrevision picks PrevCobros, otherwise Facturacion. tipoprof may be null.
        /// </summary>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int ejercicio
           , int icodcli, int inumfactura, int yearfact, int codsubusu, string serie, int? tipoprof, bool esPrevision = false)
        {
            this.origen = esPrevision ? EOrigen.PrevCobros : EOrigen.Facturacion;
            this.icodcli = icodcli;
            this.tipoProfOrigen = tipoprof;
            this.serieFactOrigen = serie;
            this.numFactOrigen = inumfactura;
            this.yearFactOrigen = yearfact;
            this.codSubUsuOrigen = codsubusu;
            auxInicializar(contexto, ejercicio);
        }
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int ejercicio
           , int icodcli, ClaseCuenta tipo)
        {
            this.origen = EOrigen.Cliente;
            this.icodcli = icodcli;
            this.tipo = tipo;
            auxInicializar(contexto, ejercicio);
        }
        /// <summary>
        /// _cliente is stored before delegating, so it is already set when the customer overload
        /// starts loading.
        /// </summary>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int ejercicio
           , Modelo.Entidades.clientes cliente, ClaseCuenta tipo)
        {
            _cliente = cliente;
            Inicializar(contexto, ejercicio, cliente.icodcli, tipo);
        }
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int ejercicio
          , int inumexp, int iyear, ClaseCuenta tipo)
        {
            this.origen = EOrigen.Expediente;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.tipo = tipo;
            auxInicializar(contexto, ejercicio);
        }
        /// <summary>
        /// Shared tail of every Inicializar overload, so each of them loads data immediately.
        /// </summary>
        void auxInicializar(Modelo.Contexto.ContextoUsu contexto, int ejercicio)
        {
            this.contexto = contexto;
            this.ejercicio = ejercicio;
            CargarDatos();
        }
        void CargarTraspasar()
        {
            // The button shows only for Cliente or Expediente lists of non-OFICIAL documents.
            bool visible = (this.origen == EOrigen.Cliente || this.origen == EOrigen.Expediente) && tipo != ClaseCuenta.OFICIAL;
            btnTraspasar.Visible = visible;
            // Albaranes and proformas become invoices, so the button says Facturar; other
            // types are transferred.
            btnTraspasar.Text = (this.tipo == ClaseCuenta.ALBARAN || this.tipo == ClaseCuenta.PROFORMA) ? "&Facturar" : "&Traspasar";
            // ToList copies the children first because the loop changes pnlBotones.Controls.
            // Re-adding a control that is already a child moves it to the end, so the collection
            // ends up in TabIndex order.
            List<Control> ctrs = pnlBotones.Controls.Cast<Control>().OrderBy(x => x.TabIndex).ToList();
            foreach (Control x in ctrs) pnlBotones.Controls.Add(x);
        }
        private void AjustarVisibilidadBotones()
        {
            // Both panels are hidden when MostrarBotones is false. Otherwise at most one shows,
            // chosen by EstiloBotones.
            this.pnlBotones.Visible = MostrarBotones && EstiloBotones == Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlBotonesImagen.Visible = MostrarBotones && EstiloBotones == Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;
        }

        void OpcionesVisibilidadBotones()
        {
            btnImprimirPlantilla.Visible = economicoFicha;
            btnCorreo.Visible = economicoFicha;
            btnWhatsapp.Visible = economicoFicha;
            btnActuacion.Visible = economicoFicha;
            // Collection is offered only for invoices, proformas and albaranes, since other
            // documents carry no collection.
            btnCobrar.Visible = economicoFicha && (tipo == ClaseCuenta.OFICIAL || tipo == ClaseCuenta.PROFORMA || tipo == ClaseCuenta.ALBARAN);
            // Each assignment chain sets a toolbar item and its menu twin together, so the two
            // stay in step.
            menuCorreoSep.Visible = menuCorreoValoracion.Visible = configuracion.VerValoracionesServicio(operador);
            menuCorreoSep3.Visible = menuCorreoInterno.Visible = configuracion.bVerMensajesInternos;
            // Recalculation entries appear only when economicoFicha is false.
            mnuOpcionesRecalcularIndicadores.Visible = recalcularIndicadoresToolStripMenuItem.Visible = mnuOpcionesMnSep7.Visible = mnSep7.Visible = !economicoFicha;
            // Accounting, abono and diary entries exist only for OFICIAL documents.
            mnuOpcionesEnviarADiario.Visible = EnviarADiarioToolStripMenuItem.Visible = mnuOpcionesFacturaDeAbono.Visible = facturaDeAbonoToolStripMenuItem.Visible
                = mnuOpcionesMnSep3.Visible = mnSep3.Visible = asientoDiarioToolStripMenuItem.Visible = mnuOpcionesIrAsientoDiario.Visible = tipo == ClaseCuenta.OFICIAL;
            // These entries are hidden unconditionally in this method.
            mnuOpcionesDepurar.Visible = depurarToolStripMenuItem.Visible = mnuOpcionesActualizarUsuario.Visible = actualizarUsuarioToolStripMenuItem.Visible
                = mnuOpcionesActualizar.Visible = actualizarToolStripMenuItem.Visible = false;
            mnuOpcionesMenuEnviarTareas.Visible = menuEnviarTareas.Visible = mnuOpcionesMnSeparadorEnviarTareas.Visible
                = mnSeparadorEnviarTareas.Visible = configuracion.bEnviarPresupuestoATarea && tipo == ClaseCuenta.PRESUPUESTO; 
            // Grouping is offered only in customer lists of presupuestos, albaranes, pedidos or
            // partes de trabajo.
            menuOpcionesToolStripMenuItem.Visible = menuOpcionesAgrupar.Visible = esCliente && (tipo == ClaseCuenta.PRESUPUESTO
                || tipo == ClaseCuenta.ALBARAN || tipo == ClaseCuenta.PEDIDO || tipo == ClaseCuenta.PARTE_TRABAJO);
            RelacionarExpedienteToolStripMenuItem.Visible = mnuOpcionesRelacionarExpediente.Visible = esCliente && configuracion.VerExpedientes;
            TraspasarClienteToolStripMenuItem.Visible = mnuOpcionesTraspasarCliente.Visible = esCliente && tipo != ClaseCuenta.OFICIAL;
        }

        void EtiquetasMenuOpciones()
        {
            // The expediente and customer labels come from EtiquetasIni, and each paired menu item
            // copies the same text.
            mnuOpcionesRelacionarExpediente.Text = "Asociar a " + AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false);
            RelacionarExpedienteToolStripMenuItem.Text = mnuOpcionesRelacionarExpediente.Text;
            mnuOpcionesTraspasarCliente.Text = "Traspasar a " + AppContext.AppContext.EtiquetasIni.EtiqClientes(false);
            TraspasarClienteToolStripMenuItem.Text = mnuOpcionesTraspasarCliente.Text;
        }

        /// <summary>
        /// The three common key fields are always added. facturas add their serie and proforma adds
        /// its tipoprof; any other IFactura gets only the three common keys. The keys use the
        /// grid's field names, matching what CargarDatos passes to grid.SeleccionarFila.
        /// </summary>
        Dictionary<string, object> CrearDiccionarioId(IFactura factura)
        {
            Dictionary<string, object> diccionario = new Dictionary<string, object>();
            diccionario.Add(INUMFACTURA, factura.inumfactura);
            diccionario.Add(YEARFACT, factura.yearfact);
            diccionario.Add(CODSUBUSU, factura.codsubusu);

            if (factura is facturas) diccionario.Add(SERIE, ((facturas)factura).serie);
            else if (factura is proforma) diccionario.Add(TIPOPROF, ((proforma)factura).tipoprof);
            return diccionario;
        }

        DataRow getFilaSeleccionada()
        {
            // Returns null when no row is selected. Otherwise it returns the first selected row's
            // DataRow, which requires DataBoundItem to be a DataRowView.
            if (grid.SelectedRows.Count < 1) return null;
            return ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
        }

        EPestañas getPestañaSeleccionada()
        {
            // Any tab other than tabCobros or tabConceptos, including no selection, is reported as
            // Notas.
            DevExpress.XtraTab.XtraTabPage tab = tabPestañas.SelectedTabPage;
            if (tab == tabCobros) return EPestañas.Cobros;
            else if (tab == tabConceptos) return EPestañas.Conceptos;
            else return EPestañas.Notas;
        }
    }
}
