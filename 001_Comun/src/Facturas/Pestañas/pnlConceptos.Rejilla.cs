/*
 * Builds and wires the concepts grid of pnlConceptos for two modes: the general accounts listing
 * (GeneralCuentas) and the concept lines of a single document. CrearRejilla picks the columns from
 * Tipo and the configuracion flags and attaches CellFormatting handlers that compute the shown
 * values. It then marks the grid as built and calls OpcionesVisualizacion, which sets button and
 * panel visibility and loads the filter panel. In the accounts listing a checkbox column drives
 * multiple selection. That column keeps each Concepto.seleccion, the grid's row selection and the
 * header checkbox in step, and refreshes the buttons through ActualizarEstadoBotones. The
 * rejillaInicializada and FiltroInicializado flags make a second call return at once, so columns,
 * filters and handlers are set up once.
 */
using Controles.Grid;
using Modelo.Conversores;
using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;
using Modelo.Servicios;
using Comun.Facturas.Clases;
using static Comun.Auxiliar.Disenho;
using Modelo.Servicios.ServicioFacturacion;
using Comun.Properties;
using Comun.Auxiliar;
using Comun.Configuracion;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlConceptos : Controles.IxraLix.MNUserControl
    {
        /// <summary>
        /// Creates the multiple-selection checkbox column and swaps its header for a checkbox
        /// header cell. It also hooks grid.CellClick, so each call adds another click handler;
        /// CrearRejilla calls it only while rejillaInicializada is false.
        /// </summary>
        private ColumnaGridCheckBox CrearColumnaSelMultiple()
        {
            ColumnaGridCheckBox columna = new ColumnaGridCheckBox("", COL_SELECCION, 20, true, false, true, MultiSeleccion, false, true);
            DatagridViewCheckBoxHeaderCell ch = new DatagridViewCheckBoxHeaderCell();
            ch.TextoYCheck = false;
            // The state argument is ignored; the new value is worked out from the rows instead.
            ch.OnCheckBoxClicked += state =>
            {
                var col = grid.Columns[COL_SELECCION];
                // all is true when at least one row is unchecked, so a header click checks every
                // row, and it clears them all only when every row is already checked. Example: 3
                // rows with 2 checked gives true and all 3 become checked; 3 of 3 checked gives
                // false. An empty grid gives false.
                var all = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(fila => !Convert.ToBoolean(fila.Cells[COL_SELECCION].Value)) != null;
                foreach (var concepto in conceptos) concepto.seleccion = all; // para el gridAdjuntos que usa la prop "seleccion"
                // Each row gets both the grid selection and the checkbox value, so highlighted
                // rows and checkboxes agree after the header click.
                for (int row = 0; row < grid.Rows.Count;row++)
                { // el que realmente funciona para seleccionar multiple es "selected"?? o sea la seleccion en el grid no es "la prop de seleccion" del concepto jaja
                    grid.Rows[row].Selected = all; 
                    ((DataGridViewCheckBoxCell)grid.Rows[row].Cells[col.Index]).Value = all;
                }
                // The header takes the same value so its checkbox shows the new state.
                col.HeaderCell.Value = all;
            };
            // crearColumna builds the grid column from the wrapper; its header is replaced
            // afterwards, and the method returns the wrapper, not the grid column.
            var c = columna.crearColumna(grid);
            c.HeaderCell = ch;
            grid.CellClick += (s, e) =>
            {
                // Clicks on the header row (RowIndex -1), and every click while MultiSeleccion is
                // off, are left to the grid; the single-row branch below is skipped too.
                if (!MultiSeleccion || e.RowIndex == -1) return; // no seleccionar varias filas

                DataGridViewColumn col = grid.Columns[COL_SELECCION];        
                // A click in the checkbox column copies each row's checkbox value into its
                // Concepto and into the row's Selected state, so the checkboxes decide the
                // selection.
                if (e.ColumnIndex == grid.Columns[COL_SELECCION].Index)
                {
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        Concepto conc = grid.Rows[row.Index].DataBoundItem as Concepto;
                        var sel = Convert.ToBoolean(grid.Rows[row.Index].Cells[e.ColumnIndex].Value);
                        conc.seleccion = sel; // para el gridAdjuntos que usa la prop "seleccion"
                        if (sel != grid.Rows[row.Index].Selected) grid.Rows[row.Index].Selected = sel; // el que realmente selecciona multiple
                    }

                    // The header is checked only when every row is selected. Example: 4 of 4
                    // selected gives true, 3 of 4 gives false.
                    int numSelected = grid.Rows.Cast<DataGridViewRow>().Where(x => x.Selected).Count();
                    var newVal = numSelected == grid.Rows.Count;
                    DatagridViewCheckBoxHeaderCell hch = (DatagridViewCheckBoxHeaderCell)grid.Columns[COL_SELECCION].HeaderCell;
                    // The header is only changed when its state differs, and InvalidateCell is
                    // needed so the new check mark is drawn.
                    if (Convert.ToBoolean(hch.Checked) != newVal)
                    {
                        hch.Checked = newVal;
                        grid.InvalidateCell(grid.Columns[COL_SELECCION].HeaderCell);
                    }
                    ActualizarEstadoBotones(); // si cambia la seleccion puede cambiar el estado de los botones
                }
                else
                { // ir a la fila sobre la que se hace click seleccionandola
                    // A click in any other column makes the clicked row the only selected one,
                    // both in the grid and in each Concepto.seleccion. UpdateCellValue re-reads
                    // every row's selection cell so the checkboxes show the change.
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        (row.DataBoundItem as Concepto).seleccion = row.Index == e.RowIndex;
                        row.Selected = row.Index == e.RowIndex;
                        grid.UpdateCellValue(col.Index, row.Index);
                    }
                }
            };

            return columna;
        }

        private void ActualizarEstadoBotones()
        { 
            // Does nothing outside the accounts listing or before CrearRejilla has set
            // rejillaInicializada.
            if (!GeneralCuentas || !rejillaInicializada) return;            

            // The count comes from ConceptosSeleccionados in the SeleccionMultiple view and from
            // the grid's selected rows otherwise.
            var unoSeleccionado = TipoVista == ETipoVista.SeleccionMultiple ? ConceptosSeleccionados.Count == 1 : grid.SelectedRows.Count == 1;
            var ningunoSeleccionado = TipoVista == ETipoVista.SeleccionMultiple ? ConceptosSeleccionados.Count == 0 : grid.SelectedRows.Count == 0;
            // Single-concept actions need exactly one selection, while Actuacion, ImprimirPlant
            // and Bajas accept any non-zero count. Example: 2 selected disables Adjuntos,
            // Modificar, Correo, Whatsapp and the diary menu item but enables the other three; 0
            // selected disables all of them.
            btnAdjuntos.Enabled = btnModificar.Enabled = btnCorreo.Enabled = btnWhatsapp.Enabled = unoSeleccionado;
            btnActuacion.Enabled = btnImprimirPlant.Enabled = btnBajas.Enabled = !ningunoSeleccionado;
            EnviarADiarioToolStripMenuItem.Enabled = unoSeleccionado;
        }

        private  void CrearRejilla()
        {
            // Guard so the columns and the CellClick and CellFormatting handlers are created only
            // once per control.
            if (rejillaInicializada) return;            

            // The key includes the Tipo description, so each Tipo uses its own key for the grid.
            grid.ClaveRegistro = $"Comun\\EditarFactura\\gridConceptos{Tipo.ToDescription()}";

            Columnas = new List<IColumnaGrid>();
            if (GeneralCuentas)
            {
                // In the pending list precio is headed Importe, with unit columns and a Facturar
                // image before it; otherwise an Entrada column comes first and precio is headed
                // Salida.
                var esPendientes = Tipo == ETipo.Pendiente;
                // Also attaches the selection column's header and click handlers to the grid.
                var columnaSelMultiple = CrearColumnaSelMultiple();
                Columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
                Columnas.Add(new ColumnaGridTexto("Tipo de Cuenta", "tipoFinal", 80));
                Columnas.Add(new ColumnaGridTexto("Descripción", "descripcion", 250));
                Columnas.Add(new ColumnaGridMoneda("IVA", "iva", 100));
                Columnas.Add(new ColumnaGridMoneda("IRPF", "irpf", 100));
                if (esPendientes)
                {
                    Columnas.Add(new ColumnaGridTexto("Unidades", "unidades", 30, true, true, "N2"));
                    Columnas.Add(new ColumnaGridMoneda("Precio Unidad", "preciounitario"));
                    // Facturar shows the Realizada image for true and NoRealizada for any other
                    // value.
                    Columnas.Add(new ColumnaGridImagen("Facturar", "facturar", 80, new Dictionary<object, Image>() { { true, Properties.Resources.Realizada } }, Properties.Resources.NoRealizada, true,null));
                }
                else
                    Columnas.Add(new ColumnaGridMoneda("Entrada", "importeEntrada"));
                Columnas.Add(new ColumnaGridMoneda(esPendientes ? "Importe" : "Salida", "precio"));
                // Adj. shows no image when the value is 0 or DBNull, and the adjuntos icon
                // otherwise.
                Columnas.Add(new ColumnaGridImagen("Adj.", "adjuntos", 40, new Dictionary<object, Image>() { {0,null },{DBNull.Value,null} }, Resources.adjuntos, true,null));
                if (!esPendientes)
                {
                    // In Saldos the text of this column is set in CellFormatting from the tipoprof
                    // and inumfactura cells of the same row, so those columns must exist.
                    Columnas.Add(new ColumnaGridTexto("Tipo Factura", ROW_TIPOFACTURA, 75));
                    Columnas.Add(new ColumnaGridNumero("Año. Factura", "yearfact", 75));
                    Columnas.Add(new ColumnaGridNumero("Núm. Factura", "inumfactura", 75));
                    Columnas.Add(new ColumnaGridNumero("Serie Factura", "serie", 75));
                    Columnas.Add(new ColumnaGridNumero("", "tipoprof", 30, false));
                }
                // numexpediente gets its text in CellFormatting from the inumexprelacionado and
                // iyearrelacionado cells, so both are added with it.
                if (configuracion.VerExpedientes && !esExpediente)
                {
                    Columnas.Add(new ColumnaGridNumero("Núm. Exp.", "numexpediente", 75));
                    Columnas.Add(new ColumnaGridNumero("Año. Exp.", "iyearrelacionado", 75));
                    Columnas.Add(new ColumnaGridNumero("", "inumexprelacionado", 75, false));
                }
                Columnas.Add(new ColumnaGridTexto("", "subtipo", 30, false));
                if (esPendientes && configuracion.bMostrarRefServSupGast)
                    Columnas.Add(new ColumnaGridTexto("Referencia", "referencia", 75));
                if (configuracion.bverareaconcepto)
                    Columnas.Add(new ColumnaGridTexto("Área", "area", 75));
                if (!esPendientes)
                {
                    Columnas.Add(new ColumnaGridNumero("Año. Proforma", "yearproforma", 75));
                    Columnas.Add(new ColumnaGridNumero("Núm. Proforma", "numproforma", 75));
                }
                else
                {
                    Columnas.Add(new ColumnaGridTexto("Proveedor", "proveedor", 100));
                    Columnas.Add(new ColumnaGridTexto("Notas", "notas", 75));
                }
            }
            else
            {
                if (VerNumerosLinea)
                    Columnas.Add(new ColumnaGridNumero("Número", "numero", 50));
                Columnas.Add(new ColumnaGridNumero("Uds.", "unidades", 30));
                Columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
                Columnas.Add(new ColumnaGridTexto("Tipo", "concepto", 80));
                Columnas.Add(new ColumnaGridTexto("Descripción", "descripcion", 250));
                Columnas.Add(new ColumnaGridMoneda("Precio Uds.", "preciounitario"));
                if (!esPrevision)
                    Columnas.Add(new ColumnaGridMoneda("Importe", "ImporteCalculado")); // en el grid va la prop calculada ya que en los de fra recurrente se calcula el precio total segun la cantidad aplicando precio para los que tiene intervalo
                if (Tipo == ETipo.Emitidas)
                    Columnas.Add(new ColumnaGridNumero("% Dcto", "dcto"));
                Columnas.Add(new ColumnaGridNumero("% Dcto Línea", "descuento"));
                Columnas.Add(new ColumnaGridNumero("% IVA/IGIC", "poriva"));
                Columnas.Add(new ColumnaGridMoneda("Total IVA/IGIC", "totalIva"));
                if (configuracion.bverfactirpf == 1)
                {
                    Columnas.Add(new ColumnaGridNumero("% IRPF", "irpf"));
                    Columnas.Add(new ColumnaGridMoneda("Total IRPF", "totalIrpf"));
                }
                Columnas.Add(new ColumnaGridMoneda("Total", "precioTotal"));
                if (!esRecibida)
                    Columnas.Add(new ColumnaGridTexto("Ud. Medida", "tipounidad", 75));
                if (Tipo == ETipo.Emitidas)
                {
                    if (configuracion.bverArticulos == 1)
                        Columnas.Add(new ColumnaGridTexto("Código Artículo", "codigoArticulo", 100, false));
                    Columnas.Add(new ColumnaGridTexto("Cuenta Contable", "ctaservart", 100, false));
                    VerColumnaPaciente = VerColumnaPaciente || (cliente?.tipobd ?? 0) == 8; // en este tipo de bd mostrar siempre la columna
                    if (iyear <= 0 && configuracion.bverpaciente == 1 && VerColumnaPaciente) // cuentas de paciente no mostrar datos del paciente
                        Columnas.Add(new ColumnaGridTexto("Paciente", "nombrePac", 150));

                    // datos relacionado para mostrar si es para ALBARAN o PRESUPUESTO o PRESUPUESTO CLIENTE
                    verCamposRel = iyear <= 0 && (tipoFacturaRel == ClaseCuenta.ALBARAN || tipoFacturaRel == ClaseCuenta.PROFORMA || tipoFacturaRel == ClaseCuenta.PEDIDO);
                    // verCamposRel is only true when iyear <= 0 and the related type is ALBARAN,
                    // PROFORMA or PEDIDO. In that case the related document's number, year and
                    // type are shown.
                    if (verCamposRel)
                    {                        
                        Columnas.Add(new ColumnaGridNumero("Núm. Doc. Rel.", "inumproformarel", 100));
                        Columnas.Add(new ColumnaGridNumero("Año Doc. Rel.", "yearproformarel", 100));
                        Columnas.Add(new ColumnaGridTexto("Tipo Doc. Rel.", "tipoproftexto", 150));
                    }
                    // The chapter column headers come from BuscarEtiqueta, with Capítulo and
                    // Subcapítulo as the fallback text.
                    Columnas.Add(new ColumnaGridTexto(BuscarEtiqueta("capituloconcepto", "Capítulo"), "capituloconcepto", 75, false));
                    Columnas.Add(new ColumnaGridTexto(BuscarEtiqueta("subcapitulo", "Subcapítulo"), "subcapitulo", 80, false));
                }
            }            

            // These columns are added in both modes, after the mode-specific ones.
            Columnas.Add(new ColumnaGridTexto("", "icodcli", 30, false));
            Columnas.Add(new ColumnaGridTexto("", "linea", 50, false));
            // The running balance column appears only in Saldos and only when bveracumsaldo is on.
            if (Tipo == ETipo.Saldos && configuracion.bveracumsaldo)
                Columnas.Add(new ColumnaGridMoneda("Saldo", "acumsaldo"));

            // The grid receives the full list only now, after every conditional column has been
            // decided.
            grid.añadirColumnas(Columnas);
            grid.NombreColumnaPrincipal = "sdescripcion";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
          
            if (!GeneralCuentas) // grid de conceptos
            {
                grid.CellFormatting += (object sender, DataGridViewCellFormattingEventArgs e) =>
                {                    
                    // esRowIndexValido filters out indexes that do not point at a row before any
                    // cell is read.
                    if (!esRowIndexValido( grid,e.RowIndex)) return;

                    if (grid.Columns[e.ColumnIndex].Name == "concepto")
                    {
                        var concep = grid.Rows[e.RowIndex].DataBoundItem as Concepto;                       
                        // For a Concepto row the type text comes from GetTipoCuentaFinal;
                        // otherwise GetDescripcionTipo is called with null.
                        e.Value = concep != null ? Concepto.GetTipoCuentaFinal(configuracion, concep) : GetDescripcionTipo(concep);
                    }
                    // bhonoarticulo == 1 is checked first and wins over stipo. VARIOS with subtipo
                    // above 0, GASTO, SUPLIDO and PROVISION show ctaProvSupl. Every other case,
                    // including VARIOS with a null, 0 or negative subtipo, shows CtaServArt.
                    // Example: VARIOS, subtipo 3, bhonoarticulo 0 gives ctaProvSupl; the same with
                    // bhonoarticulo 1 gives CtaServArt.
                    if (grid.Columns[e.ColumnIndex].Name == "ctaservart")
                    {
                        var concep = grid.Rows[e.RowIndex].DataBoundItem as Concepto;
                        if (concep.bhonoarticulo == 1)
                        {
                            e.Value = concep.CtaServArt;
                        }else if (concep.stipo == "VARIOS" && concep.subtipo > 0)
                        {
                            e.Value = concep.ctaProvSupl;
                        }
                        else if (concep.stipo == "VARIOS" && (concep.subtipo ?? 0) == 0)
                        {
                            e.Value = concep.CtaServArt;
                        }
                        else if ((concep.stipo == "GASTO" || concep.stipo == "SUPLIDO"))
                        {
                            e.Value = concep.ctaProvSupl;
                        }
                        else if (concep.stipo == "PROVISION")
                        {
                            e.Value = concep.ctaProvSupl;
                        }
                        else if (concep.stipo == "HONORARIO" && concep.honogasto == 1)
                        {
                            e.Value = concep.CtaServArt;
                        }
                        else if (concep.stipo == "ANTICIPO")
                        {
                            e.Value = concep.CtaServArt;

                        }
                        else e.Value = concep.CtaServArt;

                    }
                };
            }
            else // grid del listado de cuentas
            {
                // In Saldos the handler builds the Tipo Factura text and the expediente number.
                if (Tipo == ETipo.Saldos)
                {
                    grid.CellFormatting += (object sender, DataGridViewCellFormattingEventArgs e) =>
                    {
                        if (!esRowIndexValido( grid, e.RowIndex)) return;

                        if (grid.Columns[e.ColumnIndex].Name == ROW_TIPOFACTURA)
                        {
                            // Appending an empty string turns null or DBNull cells into text that
                            // IsNullOrWhiteSpace can test. Example: a blank tipoprof with
                            // inumfactura 125 shows Oficial, and tipoprof 2 shows the description
                            // of ClaseCuenta 2. When both are blank the value is left as it was.
                            var tipoprof = grid.Rows[e.RowIndex].Cells["tipoprof"].Value + "";
                            var num = grid.Rows[e.RowIndex].Cells["inumfactura"].Value + "";
                            if (string.IsNullOrWhiteSpace(tipoprof) && !string.IsNullOrWhiteSpace(num))
                                e.Value = "Oficial";
                            else if (!string.IsNullOrWhiteSpace(tipoprof))
                                e.Value = ((ClaseCuenta)Convert.ToInt32(tipoprof)).ToDescription();
                        }
                        else if (grid.Columns[e.ColumnIndex].Name == "numexpediente")
                            CargarNumeroExpediente(e);
                    };
                }
                else if (Tipo == ETipo.Pendiente)
                {
                    // In the pending list the handler fills the expediente number and turns the
                    // notas into plain text.
                    grid.CellFormatting += (sender, e1) =>
                    {
                        if (!esRowIndexValido(grid, e1.RowIndex)) return;

                        if (grid.Columns[e1.ColumnIndex].Name == "numexpediente") CargarNumeroExpediente(e1);                        
                        if (grid.Columns[e1.ColumnIndex].Name == "notas") CargarNotasGrid(e1);
                    };                    
                }
                // Visibility of the selection column follows MultiSeleccion.
                grid.Columns[COL_SELECCION].Visible = MultiSeleccion;
            }
            // The flag is set before OpcionesVisualizacion and the key capture setup run, and
            // ActualizarEstadoBotones only acts once it is set.
            rejillaInicializada = true;

            OpcionesVisualizacion();
            
            ConfigurarPanelCapturaKeys();
        }

        private void ConfigurarPanelCapturaKeys()
        {
            // Key capture is skipped when accesobotones is set or when article capture is off in
            // configuracion.
            if (accesobotones ) return;
            if (!configuracion.CapturaArticulosActivada)
                return;

            // grid.Focus gives the grid the keyboard, so typed input reaches these handlers.
            // Strings accepted by pnlCapturaKeys1 go to CrearConceptoArticulo.
            grid.KeyDown += grid_KeyDown;
            grid.KeyPress += grid_KeyPress;
            grid.Focus();
            pnlCapturaKeys1.Intervalo = 5000;
            pnlCapturaKeys1.StringAceptado += CrearConceptoArticulo;
        }

        /// <summary>
        /// Resolves a row's expediente text through cacheExpediente, so repeated CellFormatting
        /// calls for the same number and year query ServicioExpedientes only once.
        /// </summary>
        private void CargarNumeroExpediente(DataGridViewCellFormattingEventArgs e)
        {
            if (grid.Columns[e.ColumnIndex].Name == "numexpediente")
            {
                var inumexp = grid.Rows[e.RowIndex].Cells["inumexprelacionado"].Value + "";
                var iyearexp = grid.Rows[e.RowIndex].Cells["iyearrelacionado"].Value + "";
                if (!string.IsNullOrWhiteSpace(inumexp))
                {
                    expedien expediente=null;
                    // The key joins number and year with a colon, e.g. 15 and 24 give 15:24. A
                    // null lookup result is cached too, so the same pair is not searched again.
                    // With a number but an empty year nothing is searched and the cell shows null.
                    // Both values must be integer text, or Convert.ToInt32 throws.
                    string key = inumexp + ":" + iyearexp;
                    if (cacheExpediente.ContainsKey(key))
                        expediente = cacheExpediente[key];
                    else if (!string.IsNullOrEmpty(inumexp) && !string.IsNullOrEmpty(iyearexp))
                    {
                        int inume = Convert.ToInt32(inumexp);
                        int iyearfra = Convert.ToInt32(iyearexp);
                        expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inume, iyearfra, true);
                        cacheExpediente.Add(key, expediente);
                    }
                    e.Value = expediente?.expediente;
                }
           }
        }

        /// <summary>
        /// Converts the cell value from RTF to plain text when it is neither null nor DBNull; other
        /// values are left unchanged.
        /// </summary>
        private void CargarNotasGrid(DataGridViewCellFormattingEventArgs e)
        {
            if ((e.RowIndex >= 0 && e.ColumnIndex >= 0) && e.Value != null && ((e.Value is System.DBNull) == false))
                e.Value = RtfToText.convertirRtfToText(e.Value.ToString());
        }

        private void OpcionesVisualizacion()
        {
            // The listing toolbar buttons are visible only when GeneralCuentas is true.
            btnExcel.Visible = btnOpciones.Visible=btnImprimirPlant.Visible = btnAdjuntos.Visible = btnActuacion.Visible = btnCorreo.Visible = btnModificar.Visible=btnBajas.Visible= btnAltas.Visible=GeneralCuentas;
            btnFacturar.Visible = Tipo == ETipo.Pendiente;
            pnlTipoSaldos.Visible = Tipo == ETipo.Saldos;
            // The line number up/down buttons need VerNumerosLinea and operador.siModCue == 1.
            this.btnNumeroDown.Visible = this.btnNumeroUp.Visible = VerNumerosLinea && operador.siModCue == 1;
            // The notes panel is collapsed in the accounts listing and shown for document lines.
            splitGridNotas.Panel2Collapsed = GeneralCuentas;
            pnlIndicadoresPie.Visible = GeneralCuentas;
            btnImportarActu.Visible = !esperiodica;
            mnuImportarActuaciones.Visible = !esperiodica;

            irAToolStripMenuItem.Visible = mnuAsientoDiario.Visible = configuracion.bverContPGC == 1;

            // Called after every visibility above has been set; it gets the button style, both
            // button panels and the image panel width.
            Auxiliar.Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid,pnlBotonesGridImagen.Width);

            // Filters are loaded last; CargarPanelFiltros itself decides whether anything is done.
            CargarPanelFiltros();
        }

        private void CargarPanelFiltros()
        {
            // Runs once, and only when the search box is shown in the accounts listing.
            if (FiltroInicializado || !MostrarBuscador || !GeneralCuentas) return;
            // The key differs between expedientes and clients and for each Tipo.
            pnlFiltroMultiple.ClaveRegistro = $"{DOMINIO_REG}{(esExpediente ? "Expedientes" : "Clientes")}\\{Tipo}\\pnlFiltro";

            List<Auxiliar.FiltroDataTable> filtros1 = new List<Auxiliar.FiltroDataTable>();
            // The guard makes GeneralCuentas true here, so this filter always uses tipoFinal.
            filtros1.Add(new Auxiliar.FiltroDataTable("Tipo de Cuenta", new List<string> { GeneralCuentas?"tipoFinal":"stipo" }, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Texto, Auxiliar.eModoFiltro.Empieza));
            filtros1.Add(new Auxiliar.FiltroDataTable("Descripción", new List<string> { "sdescripcion" }, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Texto, Auxiliar.eModoFiltro.Empieza));
            // The Referencia and Área filters are only offered in the pending list, with the same
            // configuracion flags that control those columns.
            if (this.configuracion.bMostrarRefServSupGast && this.Tipo == ETipo.Pendiente)
                filtros1.Add(new Auxiliar.FiltroDataTable("Referencia", new List<string> { "referencia" }, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Texto, Auxiliar.eModoFiltro.Empieza));
            if (this.configuracion.bverareaconcepto && this.Tipo == ETipo.Pendiente)
                filtros1.Add(new Auxiliar.FiltroDataTable("Área", new List<string> { "area" }, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Texto, Auxiliar.eModoFiltro.Empieza));
            pnlFiltroMultiple.FiltrosBuscar = filtros1;

            List<Auxiliar.FiltroDataTable> filtros2 = new List<Auxiliar.FiltroDataTable>();
            filtros2.Add(new Auxiliar.FiltroDataTable("Fecha Alta", "dfecha"));
            pnlFiltroMultiple.FiltrosFecha = filtros2;

            // Called after both filter lists are assigned, so it works with the final set of
            // filters.
            pnlFiltroMultiple.CargarFiltroRegistro();

            FiltroInicializado = true;
        }
    }
}
