/*
 * Builds, fills and acts on this panel's grid of prevcobros rows. CargarPrevisiones first calls
 * CrearFiltro and CrearRejilla, whose flags make them build their columns and filters only once.
 * It then loads a DataTable for the current origen (Oportunidad, Factura, Cliente or Expediente)
 * into the shared previsiones field. Filtrar applies the filter chosen in pnlFiltro to the grid,
 * and CargarTotales sums the rows that filter leaves visible for the footer indicators. The
 * selection helpers turn selected grid rows into ids, or into one record loaded from the service,
 * for the tabs, Alta and Eliminar, and both Alta and Eliminar reload the list when they succeed.
 */
using Comun.Auxiliar;
using Comun.Facturas.Clases;
using Comun.Facturas.Forms;
using Comun.Facturas.Pestañas;
using Comun.Properties;
using Controles.Grid;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioComun;
using Modelo.Contexto;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPrevCobro : MNUserControl
    {        

        private void CrearRejilla()
        {
            
            // Guard so columns are added only once; the flag is set below only after every column
            // has been added to the grid.
            if (rejillaInicializada) return;

            gridDatos.ClaveRegistro = CLAVEREGISTROGRID;

            #region Generar columnas
            List<IColumnaGrid> cols = new List<IColumnaGrid>();
            cols.Add(new ColumnaGridTexto("Tipología Recibo", "tipologiarecibo", 75, false));

            cols.Add(new ColumnaGridTexto("Tipología Recibo 1", "tipologia1", 75, false));
            cols.Add(new ColumnaGridTexto("Tipología Recibo 2", "tipologia2", 75, false));
            cols.Add(new ColumnaGridTexto("Tipología Recibo 3", "tipologia3", 75, false));
            
            cols.Add(new ColumnaGridFecha("Fecha Vencimiento", "fecha"));
            cols.Add(new ColumnaGridTexto("Concepto", "concepto", 150));
            cols.Add(new ColumnaGridMoneda("Total", "total", 75,true));

            // The attachment count column exists only in economicoFicha; a count of 0 or DBNull
            // shows no image, and any other value falls back to the adjuntos image.
            if (economicoFicha)
                cols.Add(new ColumnaGridImagen("Adj.", "numadj", 40, new System.Collections.Generic.Dictionary<object, Image> { { (int)0, null }, { DBNull.Value, null } }, Properties.Resources.adjuntos));

            cols.Add(new ColumnaGridTexto("Forma de Cobro", "formapago", 75));
            
            // The lookup key is a boxed Int16, and a boxed Int32 1 is not Equal to it, so only a
            // short 1 in "cobrado" shows Realizada; every other value gets NoRealizada.
            cols.Add(new ColumnaGridImagen("Cobrado", "cobrado", 60, new System.Collections.Generic.Dictionary<object, Image> { { (Int16)1, Properties.Resources.Realizada } }, Properties.Resources.NoRealizada));
            cols.Add(new ColumnaGridFecha("Fecha Cobro", "fechacobro"));


            // Invoice and remittance columns are shown only when the origin is Cliente or
            // Expediente, or in economicoFicha.
            if (origen == OrigenDatos.Cliente || origen == OrigenDatos.Expediente || economicoFicha)
            {
                cols.Add(new ColumnaGridImagen("Facturar", "facturar", 60, new System.Collections.Generic.Dictionary<object, Image> { { (Int16)1, Properties.Resources.Realizada } }, Properties.Resources.NoRealizada));
                cols.Add(new ColumnaGridTexto("Serie Factura", "serie", 50));
                cols.Add(new ColumnaGridNumero("Núm. Factura", "inumfactura", 50));
                cols.Add(new ColumnaGridTexto("Año Factura", "yearfact", 75));

                // Maps each ClaseCuenta's int value to its description, so the numeric tipoFact
                // column is displayed as text.
                Dictionary<object, string> estados = new Dictionary<object, string>();
                foreach (ClaseCuenta estado in Enum.GetValues(typeof(ClaseCuenta)))
                    estados.Add((int)estado, estado.ToDescription());

                cols.Add(new ColumnaGridTexto("Tipo Factura", "tipoFact", 100, estados, null));

                // The mapping is the reverse of the other image columns: only an Int32 0 shows
                // NoRealizada, and any other value, including one not in the dictionary, shows the
                // default Realizada image.
                cols.Add(new ColumnaGridImagen("Remesado", "estaRemesado", 80, new System.Collections.Generic.Dictionary<object, Image> { { (Int32)0, Properties.Resources.NoRealizada } }, Properties.Resources.Realizada));
                cols.Add(new ColumnaGridFecha("Fecha Remesa", "fechaRemesa"));
                cols.Add(new ColumnaGridTexto("Núm. Remesa", "numeroRemesa", 50));

            }

            cols.Add(new ColumnaGridFecha("Fecha Alta", "fechaingreso", false));
            

            // The collection number column is never added for opportunities, and otherwise only
            // when configuracion.bvernumcobro is set.
            if (!esOportunidad && configuracion.bvernumcobro)
                cols.Add(new ColumnaGridNumero("Núm. Cobro", "inumcobro", 100, false));

            // The header is the PREVCOBROS_ESTADOIMPAGADO constant, the same one the "Imp.
            // Impagado" query filter compares against tipoimpago.
            cols.Add(new ColumnaGridImagen(PREVCOBROS_ESTADOIMPAGADO, "impagado", 75, new System.Collections.Generic.Dictionary<object, Image> { { (Int16)1, Properties.Resources.Realizada } }, Properties.Resources.NoRealizada, false));
            cols.Add(new ColumnaGridMoneda("Importe Impagado", "importeimpagado", 100, false));
            cols.Add(new ColumnaGridFecha("Fecha Impagado", "fechaimpagado", false));

            cols.Add(new ColumnaGridTexto("Usuario", "susuario", 150, false));

            if (origen == OrigenDatos.Cliente || origen == OrigenDatos.Factura)
                cols.Add(new ColumnaGridTexto("Centro", "centro", 150));

            // "Estado Impagado" is added in both branches. This branch also adds Banco and, for
            // the Cliente origin with VerExpedientes, the four expediente columns.
            if (origen == OrigenDatos.Cliente || economicoFicha)
            {
                cols.Add(new ColumnaGridTexto("Estado Impagado", "tipoimpago", 100, false));
                cols.Add(new ColumnaGridTexto("Banco", "banco", 150, false));

                if (configuracion.VerExpedientes && origen == OrigenDatos.Cliente)
                {
                    cols.Add(new ColumnaGridTexto("Num. Exp.", "inumexprelacionado", 150, false));
                    cols.Add(new ColumnaGridTexto("Año Exp.", "iyearrelacionado", 150));
                    cols.Add(new ColumnaGridTexto("Num. Expediente", "numExpediente", 150));
                    cols.Add(new ColumnaGridTexto("Desc. Expediente", "descExpediente", 150));
                }
            }
            else
            {
                cols.Add(new ColumnaGridTexto("Estado Impagado", "tipoimpago", 100, false));
            }

            // The ledger columns compare their value to the string "S", so only that exact text
            // shows Realizada.
            if (configuracion.bverContPGC == 1)
            {
                cols.Add(new ColumnaGridImagen("Diario C.", "diariocobro", 80, new System.Collections.Generic.Dictionary<object, Image> { { "S", Properties.Resources.Realizada } }, Properties.Resources.NoRealizada, false));
                cols.Add(new ColumnaGridImagen("Diario I.", "diarioimpagado", 80, new System.Collections.Generic.Dictionary<object, Image> { { "S", Properties.Resources.Realizada } }, Properties.Resources.NoRealizada, false));
                cols.Add(new ColumnaGridTexto("Cuenta Contable Cliente", "ctacliente", 100, false));
            }

            gridDatos.añadirColumnas(cols);
            gridDatos.NombreColumnaPrincipal = "concepto";
            gridDatos.AutoAdjustColumnsWidthToGridWidth = true;
            #endregion

            rejillaInicializada = true;

            // Runs after the flag is set, so view options and button visibility are applied once,
            // right after the grid is first built.
            OpcionesVisualizacion();
            OpcionesVisibilidadBotones();
        }

        private void CrearFiltro()
        {
            // If MostrarBuscador is false, filtroInicializado stays false, so a later call made
            // once the search box is shown will still build the filter.
            if (filtroInicializado || !MostrarBuscador)
                return;
            this.pnlFiltro.FiltroPersonalizable = false;
            this.pnlFiltro.ClaveRegistro = CLAVEREGISTROFILTRO;

            #region Campos
            List<FiltroDataTable> campos = new List<FiltroDataTable>();
            campos.Add(new FiltroDataTable("Concepto", "concepto"));
            campos.Add(new FiltroDataTable("Forma de Cobro", "formapago"));

            // The invoice number and series search fields are left out when the rows come from one
            // factura.
            if(origen != OrigenDatos.Factura)
            {
                campos.Add(new FiltroDataTable("Núm. Factura", "inumfactura", ServicioComun.TipoFiltroRapido.Numero));
                campos.Add(new FiltroDataTable("Serie", "serie"));
            }

            if (configuracion.bvergestionclases)
            {
                // The course search fields need both bvergestionclases and a loaded cliente whose
                // tipobd is 5.
                if (cliente != null && cliente.tipobd == 5)
                {
                    campos.Add(new FiltroDataTable("Núm. Curso", "numExpediente", ServicioComun.TipoFiltroRapido.Numero));
                    campos.Add(new FiltroDataTable("Desc. Curso", "descExpediente"));
                }

            }

            this.pnlFiltro.FiltrosBuscar = campos;
            #endregion


            #region Fechas
            List<FiltroDataTable> fechas = new List<FiltroDataTable>();
            fechas.Add(new FiltroDataTable("Fecha Alta", "fechaingreso"));
            fechas.Add(new FiltroDataTable("Fecha Vencimiento", "fecha"));
            fechas.Add(new FiltroDataTable("Fecha Cobro", "fechacobro"));
            fechas.Add(new FiltroDataTable("Fecha Impagado", "fechaimpagado"));
            this.pnlFiltro.FiltrosFecha = fechas;
            #endregion

            #region Filtro Consulta
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.FiltrosConsulta = new List<FiltroConsulta>() 
            {
                new FiltroConsulta("Todos", string.Empty),
                new FiltroConsulta("Cobrado", string.Format("{0} = 1 AND IsNull({1}, 0) = 0", "cobrado", "impagado")),
                new FiltroConsulta("No Cobrado", string.Format("IsNull({0}, 0) = 0", "cobrado")),
                new FiltroConsulta("Impagados Todos", string.Format("{0} = 1", "impagado")),
                new FiltroConsulta("Facturar", "Facturar = 1"),
                new FiltroConsulta("No Facturar", "IsNull(Facturar,0) = 0"),
                new FiltroConsulta("Imp. Impagado", string.Format("{0} = 1 AND  ((tipoimpago = '{1}') or (tipoimpago is null) or (tipoimpago = ''))",  "impagado", PREVCOBROS_ESTADOIMPAGADO)),
                new FiltroConsulta("Imp. Vuelto a cobrar", string.Format("{0} = 1 AND tipoimpago = '{1}'",  "impagado", PREVCOBROS_ESTADOVUELTOACOBRAR)),
                new FiltroConsulta("Imp. Perdido", string.Format("{0} = 1 AND tipoimpago = '{1}'",  "impagado", PREVCOBROS_ESTADOIMPAGADODEFINITIVO))
            };

            #endregion

            // Restores the saved filter selection only after the search, date and query lists are
            // set; date checkboxes are not restored.
            this.pnlFiltro.CargarFiltroRegistro(new OpcionesGuardarRegistro { GuardarCheckFechas = false });


            filtroInicializado = true;

        }

        /// <summary>
        /// SeleccionarId of -1 means no row is reselected after the reload.
        /// </summary>
        private void CargarPrevisiones(int SeleccionarId = -1)
        {
            // The filter and grid must exist before Filtrar runs, because Filtrar reads
            // pnlFiltro.FiltroSeleccionado and binds to the grid's columns.
            CrearFiltro();
            CrearRejilla();

            switch (origen)
            {
                case OrigenDatos.Oportunidad:
                    previsiones = ServicioOportunidades.obtenerPrevisionesCobroRelacionadas(instancia, numEmpresa, oportunidad.icodcli, oportunidad.dfecha, oportunidad.linea);

                    break;
                case OrigenDatos.Factura:
                    // A facturas passes its serie with a null tipoprof; anything else is cast to
                    // proforma and passes tipoprof with a null serie, so any other type would
                    // throw InvalidCastException at the cast.
                    if (factura is facturas)
                        previsiones = ServicioCobros.obtenerPrevisionesCobro(instancia, numEmpresa, factura.yearfact, factura.inumfactura,factura.codsubusu, ((facturas)factura).serie, null);
                    else
                        previsiones = ServicioCobros.obtenerPrevisionesCobro(instancia, numEmpresa, factura.yearfact, factura.inumfactura,factura.codsubusu, null, ((proforma)factura).tipoprof);
                    break;

                case OrigenDatos.Cliente:
                    // Returns before Filtrar, so without a cliente the previous previsiones and
                    // grid contents stay as they were.
                    if (cliente == null) return;
                    // esCliente is true only when tipobd is 5 and the program version is Classroom
                    // or Xedu.
                    bool esCliente = cliente.tipobd == 5 && (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.Classroom || Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.Xedu);
                    previsiones = ServicioCobros.obtenerPrevisionesCobroCliente(instancia, numEmpresa, cliente.icodcli, esCliente);
                    break;

                case OrigenDatos.Expediente:
                    if (Expediente == null) return;
                    previsiones = ServicioCobros.obtenerPrevisionesCobroAsociadasAExpediente(instancia,numEmpresa,Expediente.inumexp,Expediente.iyear);
                    break;

            }
            
            // The switch has no default case, so any other origen filters and totals whatever
            // previsiones already holds.
            Filtrar();
            // The row is reselected by its "id" column after filtering, so it is found only if the
            // current filter keeps it visible.
            if (SeleccionarId != -1)
                gridDatos.SeleccionarFila("id", SeleccionarId);

        }


        /// <summary>
        /// Sums campo over previsiones using the grid's current RowFilter, ANDed with filtroExtra
        /// when both are present. For example, RowFilter "cobrado = 1" plus filtroExtra "impagado =
        /// 1" gives "cobrado = 1 AND impagado = 1". With filtrar false, every row is summed.
        /// </summary>
        private decimal Compute(string campo, bool filtrar = true, bool usarFiltroExtra = true, string filtroExtra = "")
        {
            string filtroCompleto="";
            if (usarFiltroExtra)
            {
                if (!string.IsNullOrEmpty(previsiones.DefaultView.RowFilter) && !string.IsNullOrEmpty(filtroExtra))
                    filtroCompleto = previsiones.DefaultView.RowFilter + " AND " + filtroExtra;
                else if (!string.IsNullOrEmpty(filtroExtra))
                    filtroCompleto = filtroExtra;
                else
                    filtroCompleto = previsiones.DefaultView.RowFilter ?? "";
            }
            else
                filtroCompleto = previsiones.DefaultView.RowFilter ?? "";

            // DataTable.Compute returns DBNull when no row matches; a null from the conversion
            // becomes 0, so empty results show 0.
            return FactoriaConexionSqlServer.getNullableDecimal(previsiones.Compute(string.Format("SUM({0})", campo), filtrar ? filtroCompleto : string.Empty)) ?? 0;
        }

        private void Filtrar()
        {
            // Nothing is loaded yet, so there is nothing to bind or total.
            if (previsiones == null) return;            
            // The last argument is true only in the SeleccionMultiple view; totals are recomputed
            // afterwards so they match the rows that remain visible.
            gridDatos.FiltrarYAsignarDataSource(previsiones, pnlFiltro.FiltroSeleccionado, TipoVista == Comun.Auxiliar.Disenho.ETipoVista.SeleccionMultiple);
            CargarTotales();
        }

        private void CargarTotales()
        {
            if (previsiones == null) return;
            
            // This flag is false for the Cliente and Expediente origins and is passed to all five
            // indicators.
            bool ver_Num_Prev_Cli = !(origen == OrigenDatos.Cliente) && !(origen == OrigenDatos.Expediente);

            // The indicators are added only once; later calls only update their values by key "1"
            // to "5".
            if (!indicadoresInicializados)
            {
                pnlIndicadoresPie.AñadirIndicador("1", "Número", Unidades.Numero, MNIndicador.Signo.INVALID, ver_Num_Prev_Cli);
                pnlIndicadoresPie.AñadirIndicador("2", "Total Previsto", Unidades.Numero, MNIndicador.Signo.INVALID, ver_Num_Prev_Cli);
                pnlIndicadoresPie.AñadirIndicador("3", "Total Cobrado", Unidades.Numero, MNIndicador.Signo.INVALID, ver_Num_Prev_Cli);
                pnlIndicadoresPie.AñadirIndicador("4", "Total Pendiente", Unidades.Numero, MNIndicador.Signo.INVALID, ver_Num_Prev_Cli);
                pnlIndicadoresPie.AñadirIndicador("5", "Total Impagado", Unidades.Numero, MNIndicador.Signo.INVALID, ver_Num_Prev_Cli);

                indicadoresInicializados = true;
            }

            decimal totalPrevisto = Compute("total");
            // Unpaid amounts count only rows marked impagado whose alcobro is 0 or null.
            string filtroImpago = "impagado = 1  and isnull(alcobro, 0)= 0";
            decimal totalImpago = Compute("importeimpagado",true, usarFiltroExtra: true, filtroExtra: filtroImpago);
            // A row counts as collected when cobrado = 1 and alcobro and impagado are both 0/null,
            // or when all three are 1. A row with cobrado 1, alcobro 1 and impagado 0 counts in
            // neither case.
            string filtroParaCobro = "((cobrado = 1 and isnull(alcobro, 0) = 0 and isnull(impagado, 0) = 0) or (cobrado = 1 and isnull(alcobro,0) = 1 and isnull(impagado, 0) = 1))";
            decimal totalCobrado = Compute("importecobrado", true, usarFiltroExtra: true, filtroExtra: filtroParaCobro);

            // Pending is planned minus collected, e.g. 1000 - 600 = 400; the unpaid total is not
            // subtracted.
            decimal totalPendiente = totalPrevisto - totalCobrado;

            // The count comes from DefaultView, so only rows passing the current RowFilter are
            // counted.
            pnlIndicadoresPie.ActualizarValor("1", previsiones.DefaultView.Count);
            pnlIndicadoresPie.ActualizarValor("2", totalPrevisto.ToString("c2"));
            pnlIndicadoresPie.ActualizarValor("3", totalCobrado.ToString("c2"));
            pnlIndicadoresPie.ActualizarValor("4", totalPendiente.ToString("c2"));
            pnlIndicadoresPie.ActualizarValor("5", totalImpago.ToString("c2"));
        }

        private EPestañas getPestañaSeleccionada()
        {
            DevExpress.XtraTab.XtraTabPage seleccionada = tabPestañas.SelectedTabPage;

            // Any page other than tabConceptos, including none, is treated as Notas.
            if (seleccionada == tabConceptos) return EPestañas.Conceptos;
            else return EPestañas.Notas;
        }

        private List<int> IdsPrevisionesSeleccionadas()
        {
            List<int> ids = new List<int>();
            for (int i = 0; i < gridDatos.SelectedRows.Count; i++)
                ids.Add(((DataRowView)gridDatos.SelectedRows[i].DataBoundItem).Row.Field<int>("id"));

            return ids;
        }

        /// <summary>
        /// Método que controla que solo haya seleccionada una fila para poder crear los datos de la pestaña correspondiente
        /// </summary>
        private int ObtenerIdPrevSeleccionada()
        {
            List<int> ids = IdsPrevisionesSeleccionadas();
            // Returns -1 both when no row and when several rows are selected.
            return ids.Count == 1 ? ids[0] : -1;
        }

        public prevcobros obtenerPrevSeleccionada()
        {
            int id = ObtenerIdPrevSeleccionada();
            // The record is loaded from the service by id rather than built from the grid row.
            if (id == -1) return null;
            else return ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, id);
        }

        private void CargarDatosPestañaSeleccionada()
        {
            // Tab data is loaded only when the list-plus-tabs option is on and the view is not
            // SoloRejilla.
            if ((!MostrarOpcionListadoMasPestañas || TipoVista == Comun.Auxiliar.Disenho.ETipoVista.SoloRejilla) ) return;

            prevcobros cobro = obtenerPrevSeleccionada();

            // With no selection, cobro?.factura is taken as 0, so the Conceptos tab then depends
            // only on bverpestconcepcobro; a forecast whose factura is non-zero hides the tab.
            tabConceptos.PageVisible = configuracion.bverpestconcepcobro && (cobro?.factura ?? 0) == 0;

            // Both tab panels are hidden unless exactly one row is selected.
            pnlNotas.Visible = pnlConceptos.Visible = cobro != null;
            if (cobro == null) return;


            switch (getPestañaSeleccionada())
            {
                case EPestañas.Notas:
                    pnlNotas.CargarDatos(contexto, cobro); break;

                case EPestañas.Conceptos:
                    // Inicializar runs every time the Conceptos tab is loaded, before the concepts
                    // of the selected forecast are loaded.
                    pnlConceptos.Inicializar(contexto, this.anhoEjercici, pnlConceptos.ETipo.Prevcobros);
                    bool eliminados = pnlConceptos.CargarConceptos(cobro);
                    break;
            }

            

        }

        private void auxCambiarTipoVista(Comun.Auxiliar.Disenho.ETipoVista tipo)
        {
            // Choosing the view already active does nothing, so nothing is saved or reloaded.
            if (TipoVista == tipo) return;

            TipoVista = tipo;
            AjustarVisibilidadPestañas();

            // The chosen view is stored under CLAVEREGISTROBASE; tab data is reloaded only when
            // switching to RejillaYPestañas, and the grid's selection mode is reset last.
            Comun.Auxiliar.Disenho.GuardarTipoVista(CLAVEREGISTROBASE, TipoVista);

            if (tipo == Comun.Auxiliar.Disenho.ETipoVista.RejillaYPestañas)
            {
                CargarDatosPestañaSeleccionada();
            }
            GestionarSeleccionMultiple();
        }

        private void GestionarSeleccionMultiple()
        {
            // Multiple selection is enabled only in SeleccionMultiple; every other view allows one
            // row.
            if (TipoVista == Comun.Auxiliar.Disenho.ETipoVista.SeleccionMultiple)
                gridDatos.GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Multiple, "");
            else
                gridDatos.GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Solo1, "");
        }


        #region Opciones botones panel

        private void Alta(bool esPeriodica)
        {
            DialogResult dr;
            bool factu = false;

            int codigoCliente;
            if (cliente == null)
            {
                // Without a cliente, the client code comes from the expediente found by inumexp
                // and iyear.
                expedien expe = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
                codigoCliente = Convert.ToInt32(expe.codcliente);
            }
            else
                codigoCliente = cliente.icodcli;

            
            clienteaFactu = ServicioClientes.BuscarClienteAFacturar(instancia, numEmpresa, codigoCliente);
            // When a client marked for invoicing exists, the user is asked whether to create the
            // forecast in that client's record; factu becomes true only on Yes.
            if (clienteaFactu != null)
            {
                dr = MessageBox.Show("Este " + tipocli + " tiene un cliente asociado con marca de Facturar." +
                    System.Environment.NewLine + "¿Desea crear el cobro en la ficha del cliente?", "Aviso",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                {
                    factu = true;
                }
            }            
            // The callback keeps formaCobroCambiada true once any created forecast's formapago
            // differs from the invoice's; && binds tighter than ||, so an earlier true is never
            // cleared.
            prevcobros prev = this._gestionCobros.Alta(cliente, (sender, cobro) => this.formaCobroCambiada = this.formaCobroCambiada || this.factura != null && this.factura.formapago != cobro.formapago, factura, esPeriodica, this.inumexp, this.iyear, clifactu: factu);

            if (prev != null)
            {
                // The invoice's payment method is updated only after a forecast was created and
                // its method differed.
                if (factura != null && formaCobroCambiada)
                    Modelo.Factorias.Servicios.ServicioCobros.actualizarFormaCobro(instancia, numEmpresa, factura, true);

                // Reloads the list and selects the newly created forecast by its id.
                CargarPrevisiones(prev.id);
            }


        }

        private void Eliminar()
        {
            // With several rows selected, their DataRows are deleted as one block, and the list is
            // reloaded only if that returns true.
            if (this.gridDatos.SelectedRows.Count > 1)
            {
                List<DataRow> ids = new List<DataRow>();
                foreach (DataGridViewRow dgv in this.gridDatos.SelectedRows)
                {
                    DataRow dr = ((DataRowView)dgv.DataBoundItem).Row;
                    ids.Add(dr);

                }

                AuxCobros ac = new AuxCobros(contexto);
                if (ac.EliminarPrevisionesBloque(ids))
                    CargarPrevisiones();


            }
            else
            {
                // With no row selected, nothing is deleted.
                if (this.gridDatos.SelectedRows.Count == 1)
                {
                    prevcobros prevision = obtenerPrevSeleccionada();
                    if (prevision == null) return;

                    // A forecast linked to a proforma with all link fields set is silently skipped
                    // when this panel shows a proforma.
                    if (prevision.bproformarel == 1 && prevision.yearproformarel.HasValue && prevision.inumproformarel.HasValue
                        && prevision.tipoproformarel.HasValue && prevision.codsubusuproformarel.HasValue && factura is proforma)
                        return;

                    AuxCobros ac = new AuxCobros(contexto);
                    if (ac.Eliminar(prevision))
                    {
                        CargarPrevisiones();
                    }
                }


            }
        }

        #endregion

    }
}
