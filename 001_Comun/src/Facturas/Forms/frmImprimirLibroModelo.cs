/*
 * Collects the settings for a Model 347 book report and produces it as a file: a minimum amount,
 * issued or received invoices, a period, and either all users or one picked user. aceptar turns
 * these into a date range and quarter code through obtenerFechas, queries ServicioFacturacion,
 * builds a LibroMod347 report and exports it through ExportTool. The radio-button handlers keep
 * the dependent controls enabled or disabled. subusu is shared state: the user picker writes it
 * and aceptar reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Facturas.Forms.Libros;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using GestorConsultas.Auxiliar;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmImprimirLibroModelo : Form
    {
        /// <summary>
        /// These labels serve as the export combo items and also as keys of tipoExportacion, so the
        /// two must match exactly or the lookup in aceptar throws.
        /// </summary>
        private const string EXCEL = "Excel";
        private const string WORD = "Word";
        private const string PDF = "PDF";
        /// <summary>
        /// The quarter labels are the combo items and also the switch cases in obtenerFechas, so
        /// renaming one without the other sends it to the default branch.
        /// </summary>
        private const string PRIMER_TRIMESTRE = "Primer Trimestre";
        private const string SEGUNDO_TRIMESTRE = "Segundo Trimestre";
        private const string TERCER_TRIMESTRE = "Tercer Trimestre";
        private const string CUARTO_TRIMESTRE = "Cuarto Trimestre";
        private const string RESUMEN_ANUAL = "Resumen Anual";
        private const string NO_DATOS = "No existen facturas en el periodo seleccionado que cumplan los criterios.";
        private const string NO_DATOS_USUARIO = "No existen facturas para este usuario que cumplan los criterios seleccionados.";

        /// <summary>
        /// Field initializers run once, before the constructor body, so later changes to AppContext
        /// do not reach an open form.
        /// </summary>
        private string _instancia = AppContext.AppContext.instancia;
        private int _numEmpresa = AppContext.AppContext.numEmpresa;
        /// <summary>
        /// If buscarEmpresa returns null, the null-conditional yields a null name, and that null is
        /// handed to the report.
        /// </summary>
        private string _nomEmpresa = ServicioComun.buscarEmpresa(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa)?.snombreprocu;
        private Dictionary<string, ExportFormat> tipoExportacion = new Dictionary<string, ExportFormat>() { { EXCEL, ExportFormat.Xlsx }, { WORD, ExportFormat.Rtf }, { PDF, ExportFormat.Pdf } };
        /// <summary>
        /// Stays null until a user is confirmed in the dialog opened by btnUsuario_Click.
        /// </summary>
        private int? subusu = null;

        public frmImprimirLibroModelo()
        {
            // Must run before Inicializar, which fills and checks controls that are created here.
            InitializeComponent();
            Inicializar();
        }

        private void Inicializar()
        {
            cmbTrimestres.Items.Add(PRIMER_TRIMESTRE);
            cmbTrimestres.Items.Add(SEGUNDO_TRIMESTRE);
            cmbTrimestres.Items.Add(TERCER_TRIMESTRE);
            cmbTrimestres.Items.Add(CUARTO_TRIMESTRE);
            cmbTrimestres.Items.Add(RESUMEN_ANUAL);
            cmbTrimestres.SelectedIndex = 0;

            cmbTipoExportacion.Items.Add(EXCEL);
            cmbTipoExportacion.Items.Add(WORD);
            cmbTipoExportacion.Items.Add(PDF);
            cmbTipoExportacion.SelectedIndex = 0;

            // Setting Checked fires the handlers wired in InitializeComponent, and it unchecks the
            // other radio button in the same panel.
            chkTodos.Checked = true;
            chkFacEmitidas.Checked = true;
            chkImprTrimestre.Checked = true;

            //Carga del titulo
            this.Text = "Declaración Mod. 347";
            // Decimal.TryParse in aceptar uses the current culture, so this text parses as 3005.56
            // only where '.' groups digits and ',' is the decimal separator.
            txtImporte.Text = "3.005,56";

            // Called explicitly so the enabled state is right even if no CheckedChanged fired.
            activarDesactivarUsuario();
            activarDescativarFechas();
        }

        private void activarDesactivarUsuario()
        {
            btnUsuario.Enabled = txtUsuario.Enabled = chkSoloUno.Checked;
        }

        private void activarDescativarFechas()
        {
            // In quarter mode the date fields are disabled and their text is greyed, and the
            // quarter combo is enabled only in that mode.
            mnDtDesde.Enabled = mnDtHasta.Enabled = chkImprFechas.Checked;
            mnDtDesde.CampoFecha.ForeColor = mnDtHasta.CampoFecha.ForeColor = chkImprFechas.Checked ? Color.FromArgb(0, 0, 0) : Color.FromArgb(160, 160, 160);
            cmbTrimestres.Enabled = !chkImprFechas.Checked;
        }

        /// <summary>
        /// trimestre is 0 for explicit dates, 1–4 for a quarter and -1 for the full year. Quarters
        /// always fall in the current year: for example, "Tercer Trimestre" gives 1 Jul to 30 Sep
        /// with trimestre 3.
        /// </summary>
        private void obtenerFechas(out DateTime fechaDesde, out DateTime fechaHasta, out int trimestre)
        {
            if (chkImprFechas.Checked)
            {
                fechaDesde = mnDtDesde.CampoFecha.DateTime;
                fechaHasta = mnDtHasta.CampoFecha.DateTime;
                trimestre = 0;
            }
            else
            {
                switch (cmbTrimestres.SelectedItem.ToString())
                {
                    case PRIMER_TRIMESTRE:
                        fechaDesde = new DateTime(DateTime.Now.Year, 1, 1);
                        fechaHasta = new DateTime(DateTime.Now.Year, 3, 31);
                        trimestre = 1;
                        break;
                    case SEGUNDO_TRIMESTRE:
                        fechaDesde = new DateTime(DateTime.Now.Year, 4, 1);
                        fechaHasta = new DateTime(DateTime.Now.Year, 6, 30);
                        trimestre = 2;
                        break;
                    case TERCER_TRIMESTRE:
                        fechaDesde = new DateTime(DateTime.Now.Year, 7, 1);
                        fechaHasta = new DateTime(DateTime.Now.Year, 9, 30);
                        trimestre = 3;
                        break;
                    case CUARTO_TRIMESTRE:
                        fechaDesde = new DateTime(DateTime.Now.Year, 10, 1);
                        fechaHasta = new DateTime(DateTime.Now.Year, 12, 31);
                        trimestre = 4;
                        break;
                    case RESUMEN_ANUAL:
                        fechaDesde = new DateTime(DateTime.Now.Year, 1, 1);
                        fechaHasta = new DateTime(DateTime.Now.Year, 12, 31);
                        trimestre = -1;
                        break;
                    default:
                        // Only reached for an item that matches no label; it gives today's date
                        // for both ends.
                        fechaHasta = fechaDesde = DateTime.Now.Date;
                        trimestre = 0;
                        break;
                }
            }
        }

        private bool comprobarDatos(DataTable tabla)
        {
            // An empty result shows a message worded for single-user or general mode, and
            // returning false stops aceptar before any report is built.
            if (tabla.Rows.Count == 0)
            {
                MessageBox.Show(chkSoloUno.Checked ? NO_DATOS_USUARIO : NO_DATOS, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        private void aceptar()
        {
            // These initial values are overwritten by obtenerFechas through its out parameters.
            int trimestre = -1;
            DateTime fechaDesde = DateTime.Today;
            DateTime fechaHasta = DateTime.Today;
            decimal importe;
            string archivo = "";

            if (!Decimal.TryParse(txtImporte.Text, out importe))
            {
                MessageBox.Show("Debes introducir un número válido en el cuadro de Cantidad Superior.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // This check reads the date fields whatever period mode is selected.
            if (mnDtDesde.CampoFecha.DateTime > mnDtHasta.CampoFecha.DateTime)
            {
                MessageBox.Show("La fecha \"Desde\" no puede ser posterior a la fecha \"Hasta\".", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            obtenerFechas(out fechaDesde, out fechaHasta, out trimestre);
            DataTable tabla = null;
            // The picked user is used only in single-user mode; otherwise null is passed.
            int? usuario = chkSoloUno.Checked ? subusu : null;

            // Both queries take the same arguments and differ only in issued versus received
            // invoices.
            if (chkFacEmitidas.Checked)
                tabla = ServicioFacturacion.obtenerLibroModelo347Emitida(_instancia, _numEmpresa, fechaDesde, fechaHasta, usuario, importe);
            else
                tabla = ServicioFacturacion.obtenerLibroModelo347Recibida(_instancia, _numEmpresa, fechaDesde, fechaHasta, usuario, importe);

            if (!comprobarDatos(tabla))
                return;

            //Generamos el informe
            XtraReport reporte = new LibroMod347(tabla, _nomEmpresa, fechaDesde, fechaHasta, trimestre);

            //Obtenemos el tipo de archivo seleccionado
            ExportFormat formato = tipoExportacion[cmbTipoExportacion.SelectedItem.ToString()];

            // When no file name comes back, the method returns with the form still open and
            // nothing exported.
            archivo = ExportTool.GetFileName(formato);
            if (string.IsNullOrEmpty(archivo))
                return;

            ExportTool.ImprimirReporte(reporte, false, formato, archivo, true, true);
            // The form closes only after the export call has returned.
            this.Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            aceptar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// CheckedChanged fires on both the button being checked and the one being unchecked, so
        /// each one in the pair just refreshes the shared state.
        /// </summary>
        private void chkImprTrimestre_CheckedChanged(object sender, EventArgs e)
        {
            activarDescativarFechas();
        }

        private void chkImprFechas_CheckedChanged(object sender, EventArgs e)
        {
            activarDescativarFechas();
        }

        /// <summary>
        /// As with the period pair, either user radio button refreshes the user controls.
        /// </summary>
        private void chkTodos_CheckedChanged(object sender, EventArgs e)
        {
            activarDesactivarUsuario();
        }

        private void chkSoloUno_CheckedChanged(object sender, EventArgs e)
        {
            activarDesactivarUsuario();
        }

        private void btnUsuario_Click(object sender, EventArgs e)
        {
            frmUsuarios f = new frmUsuarios(_instancia, _numEmpresa, null, false, false, null, false, "", true, false, false, true, false, false, false, false, false);
            f.StartPosition = FormStartPosition.CenterParent;
            // On OK the visible name is taken from NombreUsuario, and the first entry of
            // listaUsuarios becomes the user filter.
            if (f.ShowDialog() == DialogResult.OK)
            {
                txtUsuario.Text = f.NombreUsuario;
                subusu = f.listaUsuarios[0];
            }
        }
    }
}
