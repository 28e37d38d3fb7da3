/*
 * Creates the same sales opportunity, shown as a "campaign", for every customer code handed in by
 * the caller. On load it builds an empty oporcli template and an empty concept list bound to the
 * grid, and wires events on the embedded sales panel. The user fills the panel, picks a user or
 * predefined item and edits concepts, which drive the panel totals. Aceptar validates, asks for
 * confirmation, copies the panel into the template and runs a ProgressForm whose worker saves one
 * opportunity per customer, with its user link and a copy of each concept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Comun.Historial;
using Controles.IxraLix;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Notas;
using Modelo.Servicios.ServicioArticulos;
using TipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad;

namespace Comun.Oportunidades
{
    public partial class frmOportunidadesBloque : LorreVik
    {
        #region Propiedades, Variables y Constantes
             
        //Contexto
        private Modelo.Contexto.ContextoUsu contexto;
        private string instancia => contexto.instancia;
        private int numEmpresa => contexto.numEmpresa;
        private Operador operador => contexto.operador;
        private config configuracion => contexto.configuracion;

        /// <summary>
        /// Customer codes from the caller; one opportunity is created per entry, and its Count
        /// appears in the confirmation message.
        /// </summary>
        private List<Int32> icodclis = null;
        /// <summary>
        /// Single template shared by the whole form: the panel, the user picker, the predefined
        /// picker and the notes all write into it, and it is what gets saved for every customer.
        /// </summary>
        private oporcli oportunidad = null;
        /// <summary>
        /// Bound as the grid's DataSource, so adding or removing items here updates the grid
        /// directly.
        /// </summary>
        private BindingList<oporcuentas> conceptos = null;

        private bool esModuloVentas;
        #endregion

        #region Constructor

        public frmOportunidadesBloque(Modelo.Contexto.ContextoUsu contexto, List<Int32> icodclis, bool esModuloVentas)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.icodclis = icodclis;
            this.esModuloVentas = esModuloVentas;
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Returns null when the data is valid, otherwise the warning text to show. The hour is
        /// checked only when a close date is set (not DateTime.MinValue) and the hour box is not
        /// empty.
        /// </summary>
        private string validarDatos()
        {
            if (String.IsNullOrEmpty(pnlVentas1.txtOportunidad.Text)) return "No se puede dejar la descripción en blanco";
            else if (pnlVentas1.dtFechaCierre.DateTime != DateTime.MinValue && !string.IsNullOrEmpty(pnlVentas1.txtHoraCierre.Text) && !Modelo.Conversores.Fechas.validarHora(pnlVentas1.txtHoraCierre.Text)) return "La hora introducida no tiene el formato correcto";
            else return null;
        }

        /// <summary>
        /// Copies the panel fields into the template. icodusu and icodpro are not read from the
        /// panel; they are filled earlier by the user and predefined-item pickers.
        /// </summary>
        private void GuardarDatos()
        {
            oportunidad.estado = pnlVentas1.cbxEstado.Text;
            oportunidad.probabilidad = Comun.Auxiliar.ManualBindings.obtenerDouble(pnlVentas1.txtProbabilidad);
            oportunidad.oportunidad = pnlVentas1.txtOportunidad.Text;
            oportunidad.dfecha = pnlVentas1.dtFechaAlta.DateTime.Date;
            oportunidad.CampoFecha1 = Comun.Auxiliar.ManualBindings.obtenerFecha(pnlVentas1.dtFechaVisita);
            oportunidad.fechacierre = Comun.Auxiliar.ManualBindings.obtenerFecha(pnlVentas1.dtFechaCierre);
            oportunidad.dcto = Comun.Auxiliar.ManualBindings.obtenerDecimal(pnlVentas1.txtDcto);
            oportunidad.prevision = Comun.Auxiliar.ManualBindings.obtenerDouble(pnlVentas1.txtImportetarifa);
            oportunidad.importecierre  = Comun.Auxiliar.ManualBindings.obtenerDecimal(pnlVentas1.txtImporteTotal);
            oportunidad.fechapresupuesto  = Comun.Auxiliar.ManualBindings.obtenerFecha(pnlVentas1.dtPresupuesto); 
            oportunidad.fechaseguimiento  = Comun.Auxiliar.ManualBindings.obtenerFecha(pnlVentas1.dtFechaSeguimiento);
            oportunidad.proximopaso  = pnlVentas1.txtProximoPaso.Text;
            oportunidad.fechavencimiento  = Comun.Auxiliar.ManualBindings.obtenerFecha(pnlVentas1.dtFechaVencimiento);
            oportunidad.proximovencimiento  = pnlVentas1.txtProximoVencimiento.Text;
            oportunidad.competencia  = pnlVentas1.txtCompetencia.Text;
            oportunidad.hora = Comun.Auxiliar.ManualBindings.obtenerHora(pnlVentas1.txtHoraCierre);

            // Notes typed in the notes tab are stored on the template here, so they travel with it
            // to every customer.
            GestorNotas.guardarNotasMN(oportunidad, panelNotas1.NotasPanel);
        }

        private void CrearRejillaConceptos()
        {
            panelConceptos.CrearRejilla(gridConceptos, true, configuracion, true, false);
            gridConceptos.DataSource = conceptos;
        }

        /// <summary>
        /// Runs from Load, so the panel's child controls exist before their events are wired. A new
        /// oporcli and concept list are created each time, so nothing carries over from an earlier
        /// use.
        /// </summary>
        private void Inicializar()
        {
            oportunidad = new oporcli();
            conceptos = new BindingList<oporcuentas>();

            pnlVentas1.btnUsuario.Click += new EventHandler(this.btnUsuarios_Click);
            pnlVentas1.btnSeleccionarPredefinida.Click += new EventHandler(this.btnPredefinidas_Click);
            pnlVentas1.txtImportetarifa.TextChanged += new EventHandler(this.txtImportetarifa_TextChanged);
            pnlVentas1.txtDcto.Leave += txtDcto_Leave;
            pnlVentas1.txtImporteTotal.Leave += txtImporteTotal_Leave;
            pnlVentas1.dtFechaAlta.DateTime = DateTime.Today;
            pnlVentas1.cbxEstado.Text = "Abierta";

            CrearRejillaConceptos();

            // Notes are loaded for the freshly created, unsaved template, and the panel is then
            // opened for writing.
            panelNotas1.CargarDatos(GestorNotas.obtenerNotasMN(contexto, oportunidad));
            panelNotas1.ModoEscritura = true;
        }

        /// <summary>
        /// ProgressForm takes a single Argument, so the customer list, template and concepts travel
        /// packed in an object array. If the progress dialog does not end with OK, its error is
        /// shown and this form stays open; on success the form closes with DialogResult OK.
        /// </summary>
        private void CrearOportunidades(List<int> icodclis, oporcli datos, BindingList<oporcuentas> conceptos)
        {
            object[] pars = new object[] { icodclis, datos, conceptos };
            ProgressForm frmProgreso = new ProgressForm("Creando Campaña...");
            frmProgreso.DoWork += AsyncCrearOportunidades;
            frmProgreso.Argument = pars;
            if (frmProgreso.ShowDialog(this) != DialogResult.OK)
            {
                frmProgreso.ShowErrorMessage();
                return;
            }
            MessageBox.Show("Se ha generado correctamente la Campaña en bloque de los registros seleccionados", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Worker body run by ProgressForm. The same datos object is saved once per customer, with
        /// only icodcli changed before each save.
        /// </summary>
        private void AsyncCrearOportunidades(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
        {
            object[] pars = (object[])e.Argument;
            List<Int32> icodclis = (List<Int32>)pars[0];
            oporcli datos = (oporcli)pars[1];
            BindingList<oporcuentas> conceptos = (BindingList<oporcuentas>)pars[2];

            int i = 0;
            foreach (int icodcli in icodclis)
            {
                // The status text shows the 1-based position against the total, for example
                // "Creando campaña 3/10".
                sender.SetProgress(++i / icodclis.Count, String.Format("Creando campaña {0}/{1}", i, icodclis.Count));
                datos.icodcli = icodcli;
                Modelo.Factorias.Servicios.ServicioOportunidades.crearOportunidad(instancia, numEmpresa, datos, true, configuracion);
                // oportunidad is the same object passed in as datos by btnAceptar_Click, so this
                // reads the icodopor held on that shared object after crearOportunidad returns.
                int icodopor = oportunidad.icodopor;

                //Se guarda el usuario.
                if ((oportunidad.icodusu ?? -1) > 0)
                    Modelo.Factorias.Servicios.ServicioOportunidades.crearUsuarioOportunidad(instancia, numEmpresa, icodopor, oportunidad.icodusu.Value);

                //Si hemos seleccionado conceptos los guardamos.
                if (conceptos != null)
                {
                    // The same concept objects are reused for every customer; icodopor and icodcli
                    // are overwritten before each save, so after the loop they hold the last
                    // customer's values.
                    foreach (oporcuentas concepto in conceptos)
                    {
                        concepto.icodopor = icodopor;
                        concepto.icodcli = icodcli;
                        Modelo.Factorias.Servicios.ServicioOportunidades.crearConceptoOportunidad(instancia, numEmpresa, concepto);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null unless exactly one row is selected; the grid has MultiSelect off, so this
        /// is the normal single selection.
        /// </summary>
        private oporcuentas getConceptoSeleccionado()
        {
            if (gridConceptos.SelectedRows.Count != 1) return null;
            return (oporcuentas)gridConceptos.SelectedRows[0].DataBoundItem;
        }

        /// <summary>
        /// Recomputes the panel totals from the concepts. LINQ Sum over nullable values skips nulls
        /// and gives 0 for an empty list. The total is written last because setting the tariff
        /// fires txtImportetarifa_TextChanged, which overwrites the total with the tariff.
        /// </summary>
        private void ActualizarTotales()
        {
            double? total = conceptos.Sum(x => x.prevision);
            decimal? totalactu = conceptos.Sum(x => x.importecierre);
            pnlVentas1.txtImportetarifa.DoubleValueNullable = total;
            pnlVentas1.txtImporteTotal.DecimalValueNullable = totalactu;
        }
        #endregion

        #region Eventos

        private void frmOportunidadesBloque_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            //comprobar datos
            string mensaje = validarDatos();
            if (!String.IsNullOrEmpty(mensaje))
            {
                MessageBox.Show(mensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Confirms the number of customers affected before anything is saved; cancelling
            // leaves the form untouched.
            string mensaje2 = String.Format("ATENCIÓN: Se va a generar la Campaña en bloque a los {0} registros seleccionados. ¿Desea continuar con el proceso?", icodclis.Count);
            if (MessageBox.Show(mensaje2, "Confirmación", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;

            // GuardarDatos must run before CrearOportunidades so the template holds the panel
            // values when it is saved.
            GuardarDatos();
            CrearOportunidades(icodclis, oportunidad, conceptos);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The chosen user code goes into the template; it is later linked to each created
        /// opportunity and passed to the concept editor on new concepts.
        /// </summary>
        protected void btnUsuarios_Click(object sender, EventArgs args)
        {
            frmUsuarios frmUsuario = new frmUsuarios(instancia, numEmpresa, null, false, false, null, false, "", true, false, false, true, false, false, false, false, false);
            if (frmUsuario.ShowDialog() == DialogResult.OK)
            {
                oportunidad.icodusu = frmUsuario.CodigoUsuario;
                pnlVentas1.txtUsuario.Text = frmUsuario.NombreUsuario;
            }
        }

        /// <summary>
        /// Only the first selected item is used. The price is applied only when present, and
        /// setting the tariff resets the discount to 0 through txtImportetarifa_TextChanged.
        /// </summary>
        protected void btnPredefinidas_Click(object sender, EventArgs args)
        {
            var frm = new frmSeleccionItemPredefinido(contexto, esModuloVentas, TipoOportunidad.Ventas);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                var items = frm.RowItemsSeleccionados;
                pnlVentas1.txtOportunidad.Text = items[0]["nombre"].getNullableString();
                var importe = items[0]["precio"].getNullableDecimal();
                if (importe != null) pnlVentas1.txtImportetarifa.DecimalValue = (decimal)importe;
                oportunidad.icodpro = items[0]["icodproducto"].getNullableInt();
            }
        }

        /// <summary>
        /// The new-concept editor receives the current user and the panel discount; the returned
        /// concept is appended and the totals recalculated.
        /// </summary>
        private void btnAltaConcepto_Click(object sender, EventArgs e)
        {
            frmEditarConceptoActu frm = new frmEditarConceptoActu(contexto, oportunidad.icodusu, -1, -1, pnlVentas1.txtDcto.DecimalValue, true);
            var resultado = frm.ShowDialog();
            if (resultado == DialogResult.OK)
            {
                conceptos.Add(frm.getOporcuentas());
                ActualizarTotales();
            }
        }

        /// <summary>
        /// Removing from the bound list removes the row from the grid as well.
        /// </summary>
        private void btnBajaConcepto_Click(object sender, EventArgs e)
        {
            if (gridConceptos.SelectedRows.Count != 1) return;
            if (MessageBox.Show("¿Quieres eliminar el elemento seleccionado?", "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            oporcuentas concepto = getConceptoSeleccionado();
            conceptos.Remove(concepto);
            ActualizarTotales();
        }

        private void btnModificarConcepto_Click(object sender, EventArgs e)
        {
            EditarConcepto();
        }

        /// <summary>
        /// Does nothing unless exactly one row is selected. On OK the grid is repainted and the
        /// totals recalculated from the list.
        /// </summary>
        private void EditarConcepto()
        {
            if (gridConceptos.SelectedRows.Count != 1) return;
            oporcuentas concepto = getConceptoSeleccionado();

            frmEditarConceptoActu frm = new frmEditarConceptoActu(contexto, concepto, true, TipoOportunidad.Ventas);
            var resultado = frm.ShowDialog();
            if (resultado == DialogResult.OK)
            {
                concepto = frm.getOporcuentas();
                gridConceptos.Refresh();
                ActualizarTotales();
            }
        }

        /// <summary>
        /// A new tariff resets the discount to 0, so the total becomes equal to the tariff.
        /// </summary>
        private void txtImportetarifa_TextChanged(object sender, EventArgs e)
        {
            pnlVentas1.txtDcto.DecimalValue = 0;
            pnlVentas1.txtImporteTotal.DecimalValue = pnlVentas1.txtImportetarifa.DecimalValue;
        }

        /// <summary>
        /// Total = tariff minus the discount percentage. Example: tariff 200, discount 15 gives 200
        /// - 200 * 0.15 = 170.
        /// </summary>
        private void txtDcto_Leave(object sender, EventArgs e)
        {
            pnlVentas1.txtImporteTotal.DecimalValue = pnlVentas1.txtImportetarifa.DecimalValue - (pnlVentas1.txtImportetarifa.DecimalValue * (pnlVentas1.txtDcto.DecimalValue / 100));
        }

        /// <summary>
        /// Derives the discount percentage back from an edited total, the inverse of txtDcto_Leave.
        /// Example: tariff 200, total 150 gives 100 * 50 / 200 = 25. A zero tariff returns early to
        /// avoid dividing by zero.
        /// </summary>
        private void txtImporteTotal_Leave(object sender, EventArgs e)
        {
            if (pnlVentas1.txtImportetarifa.DecimalValue == 0) return;
            pnlVentas1.txtDcto.DecimalValue = 100 * (pnlVentas1.txtImportetarifa.DecimalValue - pnlVentas1.txtImporteTotal.DecimalValue) / pnlVentas1.txtImportetarifa.DecimalValue;
        }

        /// <summary>
        /// Cells in columns whose name starts with "notas", in any case, hold RTF and are shown as
        /// plain text; null and DBNull values are left as they are.
        /// </summary>
        private void gridConceptos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && gridConceptos.Columns[e.ColumnIndex].Name.ToLower().StartsWith("notas")
                && e.Value != null && !(e.Value is DBNull))
            {
                e.Value = RtfToText.convertirRtfToText(e.Value.ToString());
            }

            // The stored account-type value is replaced by the text returned from getTipoCuenta
            // for display only.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && gridConceptos.Columns[e.ColumnIndex].Name.ToLower() == "tipocuenta")
            {
                e.Value = Modelo.Factorias.Servicios.ServicioOportunidades.getTipoCuenta(e.Value.ToString());
            }
        }

        /// <summary>
        /// Header double-clicks (row -1) are ignored. In the movstockarticulo column a double-click
        /// toggles the stock flag; anywhere else it opens the concept editor.
        /// </summary>
        private void gridConceptos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            if (e.ColumnIndex >= 0 && gridConceptos.Columns[e.ColumnIndex].Name == "movstockarticulo") CambiarMarcaMovStock(e.RowIndex);
            else EditarConcepto();
        }

        /// <summary>
        /// Only concepts of type ARTICULOS are changed. With MarcarTodos false the flag toggles
        /// between 1 and 0; with MarcarTodos true it is set to 1, and a concept already at 1 is
        /// left alone.
        /// </summary>
        private void CambiarMarcaMovStock(int RowIndex, bool MarcarTodos = false)
        {
            var concepto = gridConceptos.Rows[RowIndex].DataBoundItem as oporcuentas;
            if (concepto == null) return;

            if (Modelo.Factorias.Servicios.ServicioOportunidades.getTipoCuenta(concepto) != Modelo.Servicios.ServicioFacturacion.TipoCuenta.ARTICULOS) return;
            if (MarcarTodos && concepto.bmovstock == 1) return;

            concepto.bmovstock = (MarcarTodos || concepto.bmovstock != 1) ? (short)1 : (short)0;
        }

        /// <summary>
        /// Marks every article concept in the grid for stock movement, then repaints so the new
        /// flags show; an empty grid returns early.
        /// </summary>
        private void mnuMarcarMovStockBloque_Click(object sender, EventArgs e)
        {
            if (conceptos == null || gridConceptos.Rows.Count == 0) return;

            for (var i = 0; i < gridConceptos.Rows.Count; i++)
            {
                CambiarMarcaMovStock(i, true);
            }

            gridConceptos.Refresh();
        }
        #endregion
    }
}
