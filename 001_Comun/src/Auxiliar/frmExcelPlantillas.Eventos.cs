/*
 * Handles the user events of a form that lists saved export templates, and expands proforma tax
 * tokens in a query text into SQL. reemplazarCampoproformas swaps each token for a subquery over
 * the lineprof or cuencli rows of the same proforma. The buttons, list and search box hand their
 * events to form methods such as Exportar, Modificar, Baja, CargarPlantillaSeleccionada and
 * AplicarFiltro. The template list is owner-drawn here, and Enter in the list or the search box
 * presses btnExportar.
 */
using DevExpress.DataAccess.Excel;
using DevExpress.Pdf.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using Microsoft.VisualBasic.Devices;
using Modelo.Entidades;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    public partial class frmExcelplantillas : Controles.IxraLix.LorreVik
    {

        /// <summary>
        /// Returns the query with every occurrence of each of twelve tokens replaced. Each subquery
        /// correlates on inumfactura, yearfact, codsubusu and tipoprof, so the caller's query must
        /// have a table or alias named proforma in scope. Each replacement ends with "as
        /// &lt;token&gt;", and String.Replace does not rescan its own output, so one call expands a
        /// token once; an already expanded query passed in again would have its aliases expanded
        /// too. A query with no tokens comes back unchanged.
        /// </summary>
        private string reemplazarCampoproformas(string cons)
        {
            // Rate columns count the distinct rates: no matching lines gives an empty string, one
            // rate gives that rate through Str(x,5,2), more gives 'VARIOS'. The count guarantees
            // the WHEN 1 subquery returns a single value, and NULL rates count as 0. Example:
            // advance lines at 21 and 21 yield '21.00', lines at 21 and 10 yield 'VARIOS'.
            cons = cons.Replace("p_porivaanticipo", " CASE (select count(distinct(ISNULL(poriva,0))) from lineprof L where l.inumfactura = proforma.inumfactura and l.yearfact=proforma.yearfact and l.codsubusu=proforma.codsubusu and l.tipoprof=proforma.tipoprof and l.tipo='ANTICIPO')" +
                " WHEN 1 THEN Str((select distinct(ISNULL(poriva, 0)) from lineprof L where l.inumfactura = proforma.inumfactura and l.yearfact = proforma.yearfact and l.codsubusu = proforma.codsubusu and l.tipoprof = proforma.tipoprof and l.tipo = 'ANTICIPO'),5,2) " +
                " WHEN 0 THEN ''" +
                " ELSE 'VARIOS' END as p_porivaanticipo ");

            // Same rule over the irpf column of the same lineprof advance lines.
            cons = cons.Replace("p_porirpfanticipo", " CASE (select count(distinct(ISNULL(irpf,0))) from lineprof L where l.inumfactura = proforma.inumfactura and l.yearfact=proforma.yearfact and l.codsubusu=proforma.codsubusu and l.tipoprof=proforma.tipoprof and l.tipo='ANTICIPO')" +
             " WHEN 1 THEN Str((select distinct(ISNULL(irpf, 0)) from lineprof L where l.inumfactura = proforma.inumfactura and l.yearfact = proforma.yearfact and l.codsubusu = proforma.codsubusu and l.tipoprof = proforma.tipoprof and l.tipo = 'ANTICIPO'),5,2) " +
             " WHEN 0 THEN ''" +
             " ELSE 'VARIOS' END as p_porirpfanticipo ");

            // Sums cuencli ANTICIPO rows with facturado = 'S'. The net amount takes the line
            // discount dctolinea off fsalidaseuro, then the general discount dcto off the
            // remainder, and is multiplied by the iva percent; NULLs count as 0, no rows gives 0,
            // and the sum is rounded to 2 decimals. Example: 100 with dctolinea 10 and dcto 5
            // gives 100 - (90*0.05 + 10) = 85.5, and at iva 21 that is 17.955, rounded to 17.96.
            cons = cons.Replace("p_totalivaanticipo", " round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))" +
             " * (0.01 * isnull(iva, 0)))), 0) FROM cuencli where(stipo = 'ANTICIPO') and cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact = proforma.yearfact and cuencli.codsubusu = proforma.codsubusu and cuencli.tipoprof = proforma.tipoprof and cuencli.facturado = 'S'),2) as p_totalivaanticipo ");

            // Same net amount times irpf; unlike the advance rate tokens, the totals read cuencli
            // and count only invoiced rows.
            cons = cons.Replace("p_totalirpfanticipo", " round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))" +
             " * (0.01 * isnull(irpf, 0)))), 0) FROM cuencli where(stipo = 'ANTICIPO') and cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact = proforma.yearfact and cuencli.codsubusu = proforma.codsubusu and cuencli.tipoprof = proforma.tipoprof and cuencli.facturado = 'S'),2) as p_totalirpfanticipo ");


            // The gasto group is cuencli HONORARIO rows with honogasto 1 (NULL taken as 0); the
            // rate uses the same none / one / 'VARIOS' rule and does not filter on facturado.
            cons = cons.Replace("p_porivagasto", " CASE (select count(distinct(ISNULL(poriva,0))) from cuencli where cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact=proforma.yearfact and cuencli.codsubusu=proforma.codsubusu and cuencli.tipoprof=proforma.tipoprof and cuencli.stipo='HONORARIO' and ISNULL(cuencli.honogasto,0) = 1)" +
             " WHEN 1 THEN Str((select distinct(ISNULL(poriva, 0)) from cuencli where cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact=proforma.yearfact and cuencli.codsubusu=proforma.codsubusu and cuencli.tipoprof=proforma.tipoprof and cuencli.stipo='HONORARIO' and ISNULL(cuencli.honogasto,0) = 1),5,2) " +
             " WHEN 0 THEN ''" +
             " ELSE 'VARIOS' END as p_porivagasto ");

            cons = cons.Replace("p_porirpfgasto", " CASE (select count(distinct(ISNULL(irpf,0))) from cuencli where cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact=proforma.yearfact and cuencli.codsubusu=proforma.codsubusu and cuencli.tipoprof=proforma.tipoprof and cuencli.stipo='HONORARIO' and ISNULL(cuencli.honogasto,0) = 1)" +
            " WHEN 1 THEN Str((select distinct(ISNULL(irpf, 0)) from cuencli where cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact=proforma.yearfact and cuencli.codsubusu=proforma.codsubusu and cuencli.tipoprof=proforma.tipoprof and cuencli.stipo='HONORARIO' and ISNULL(cuencli.honogasto,0) = 1),5,2) " +
            " WHEN 0 THEN ''" +
            " ELSE 'VARIOS' END as p_porirpfgasto ");

            // Gasto totals apply the same net-amount formula to invoiced HONORARIO rows with
            // honogasto 1.
            cons = cons.Replace("p_totalivagasto", " round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))" +
            " * (0.01 * isnull(iva, 0)))), 0) FROM cuencli where cuencli.stipo='HONORARIO' and (ISNULL(cuencli.honogasto,0) = 1) and cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact = proforma.yearfact and cuencli.codsubusu = proforma.codsubusu and cuencli.tipoprof = proforma.tipoprof and cuencli.facturado = 'S'),2) as p_totalivagasto ");

            // irpf total over the same invoiced gasto rows.
            cons = cons.Replace("p_totalirpfgasto", "round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))" +
            " * (0.01 * isnull(irpf, 0)))), 0) FROM cuencli where cuencli.stipo='HONORARIO' and (ISNULL(cuencli.honogasto,0) = 1) and cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact = proforma.yearfact and cuencli.codsubusu = proforma.codsubusu and cuencli.tipoprof = proforma.tipoprof and cuencli.facturado = 'S'),2) as p_totalirpfgasto " +
            "");

            // The honorario group needs both honogasto and bhonoarticulo to be 0 or NULL, so it
            // shares no rows with the gasto group.
            cons = cons.Replace("p_porivahonorario", " CASE (select count(distinct(ISNULL(poriva,0))) from cuencli where cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact=proforma.yearfact and cuencli.codsubusu=proforma.codsubusu and cuencli.tipoprof=proforma.tipoprof and cuencli.stipo='HONORARIO' and (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0))" +
              " WHEN 1 THEN Str((select distinct(ISNULL(poriva, 0)) from cuencli where cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact=proforma.yearfact and cuencli.codsubusu=proforma.codsubusu and cuencli.tipoprof=proforma.tipoprof and cuencli.stipo='HONORARIO' and  (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0)),5,2) " +
              " WHEN 0 THEN ''" +
              " ELSE 'VARIOS' END as p_porivahonorario ");

            cons = cons.Replace("p_porirpfhonorario", " CASE (select count(distinct(ISNULL(irpf,0))) from cuencli where cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact=proforma.yearfact and cuencli.codsubusu=proforma.codsubusu and cuencli.tipoprof=proforma.tipoprof and cuencli.stipo='HONORARIO' and  (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0))" +
             " WHEN 1 THEN Str((select distinct(ISNULL(irpf, 0)) from cuencli where cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact=proforma.yearfact and cuencli.codsubusu=proforma.codsubusu and cuencli.tipoprof=proforma.tipoprof and cuencli.stipo='HONORARIO' and  (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0)),5,2) " +
             " WHEN 0 THEN ''" +
             " ELSE 'VARIOS' END as p_porirpfhonorario ");


            // Honorario totals apply the same formula and filter, restricted to invoiced rows.
            cons = cons.Replace("p_totalivahonorario", " round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))" +
             " * (0.01 * isnull(iva, 0)))), 0) FROM cuencli where cuencli.stipo='HONORARIO' and  (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0) and cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact = proforma.yearfact and cuencli.codsubusu = proforma.codsubusu and cuencli.tipoprof = proforma.tipoprof and cuencli.facturado = 'S'),2) as p_totalivahonorario ");


            cons = cons.Replace("p_totalirpfhonorario", " round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))" +
             " * (0.01 * isnull(irpf, 0)))), 0) FROM cuencli where cuencli.stipo='HONORARIO' and  (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0) and cuencli.inumfactura = proforma.inumfactura and cuencli.yearfact = proforma.yearfact and cuencli.codsubusu = proforma.codsubusu and cuencli.tipoprof = proforma.tipoprof and cuencli.facturado = 'S'),2) as p_totalirpfhonorario ");



            return cons;
        }

        private void frmExcelplantillas_Load(object sender, EventArgs e)
        {
            OpcionesVisualizacion();
        }

        #region MÉTODOS EVENTOS CONTROLES

        /// <summary>
        /// The export buttons differ only in the FormatoExportacion value passed to Exportar.
        /// </summary>
        private void btnExportar_Click(object sender, EventArgs e)
        {
            Exportar(FormatoExportacion.Excel);
        }
        private void btnExportarXML_Click(object sender, EventArgs e)
        {
            Exportar(FormatoExportacion.XML);
        }
        private void btnExportarWord_Click(object sender, EventArgs e)
        {
            Exportar(FormatoExportacion.Word);
        }
        private void btnExportarInforme_Click(object sender, EventArgs e)
        {
            Exportar(FormatoExportacion.Report);
        }

        /// <summary>
        /// ListView also raises this when the selection is cleared, leaving SelectedItems empty,
        /// hence the count check. Only the first selected item is loaded, and its Tag must hold a
        /// plantilla or the cast throws.
        /// </summary>
        private void lstplantillas_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (lstplantillas.SelectedItems.Count > 0 && lstplantillas.SelectedItems[0] != null)
            {
                Modelo.Entidades.plantilla plantilla = (Modelo.Entidades.plantilla)lstplantillas.SelectedItems[0].Tag;
                CargarPlantillaSeleccionada(plantilla);
            }
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            Baja();
        }

        /// <summary>
        /// Reloads the template list only when the dialog returns OK, so a cancelled dialog leaves
        /// the list as it was.
        /// </summary>
        private void btnAlta_Click(object sender, EventArgs e)
        {
            var form = new frmExportarExcel(instancia, operador, tabla, tipoExportacion, columnasAll, InfoTablasRelacionadas, Modulo, null, this.nombreTablaCombo, _origen);
            if (form.ShowDialog() == DialogResult.OK)
                cargarDatosplantillas(tabla, null, true);
        }

        /// <summary>
        /// The filter reruns on every text change, including when the box is emptied.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            AplicarFiltro();
        }

        #endregion

        #region MÉTODOS EVENTOS LISTADO PLANTILLAS EXPORTACIÓN

        /// <summary>
        /// Both branches draw the text the same way, in black at the item's position; only the
        /// BackColor assigned differs, (145, 210, 60) when selected and white otherwise.
        /// </summary>
        private void lstplantillas_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Item.Selected == true)
            {
                e.Graphics.DrawString(e.Item.Text, e.Item.Font, Brushes.Black, e.Item.Position);
                e.Item.BackColor = Color.FromArgb(145, 210, 60);
            }
            else
            {
                e.Graphics.DrawString(e.Item.Text, e.Item.Font, Brushes.Black, e.Item.Position);
                e.Item.BackColor = Color.White;
            }
        }
        /// <summary>
        /// The rule at y = 24 and the caption at (4, 5) use fixed coordinates, not offsets from
        /// e.Bounds.
        /// </summary>
        private void lstplantillas_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
            Pen p = new Pen(Color.DimGray, 2);
            p.Alignment = PenAlignment.Left;
            e.Graphics.DrawLine(p, e.Bounds.X - 2, 24, e.Header.Width, 24);
            e.Graphics.DrawString(e.Header.Text, e.Font, Brushes.Black, 4, 5);
        }
        /// <summary>
        /// Double-click runs the same Modificar path as btnModificar.
        /// </summary>
        private void lstplantillas_DoubleClick(object sender, EventArgs e)
        {
            Modificar();
        }
        /// <summary>
        /// Enter presses btnExportar, raising its Click as a mouse click would, and is marked
        /// handled.
        /// </summary>
        private void AuxGlobalKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnExportar.PerformClick();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Down arrow moves focus from the search box into the list so a result can be picked by
        /// keyboard; any other key goes on to the Enter check.
        /// </summary>
        private void txtbusqueda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                this.ActiveControl = lstplantillas;
            else AuxGlobalKeyDown(e);
        }
        private void lstplantillas_KeyDown(object sender, KeyEventArgs e)
        {
            AuxGlobalKeyDown(e);
        }
        /// <summary>
        /// The privacy change runs inside the callback given to MostrarLogin, so it happens only if
        /// the login flow invokes it.
        /// </summary>
        private void mnuNivelPrivacidad_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, (object send, LoggedInEventArgs args) =>
            {
                // Read as a nullable short, so an unset level stays null.
                short? privacidadactual = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracion<short?>(instancia, "privacidad", "Excel");

                var frm = new Comun.Seguridad.frmNivelSeguridad(instancia, privacidadactual);
                // Saves only on OK when the level changed. Comparing as int? makes null equal null
                // but differ from 0: current null and selection null saves nothing, while current
                // 2 and selection null saves 0 because of the ?? 0 below.
                if (frm.ShowDialog() == DialogResult.OK
                    && (int?)frm.nivelSeguridadSeleccionado != (int?)privacidadactual

                    )
                {
                    Modelo.Factorias.Servicios.ServicioComun.guardarConfiguracion<short?>(instancia, "privacidad","Excel", (frm.nivelSeguridadSeleccionado ?? 0), false);
                }

            }, true, operador, null);

        }

        #endregion

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, when disposing is true,
        /// because during finalization managed objects may already be gone; base.Dispose runs in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
