/*
 * Collects a date range, a set of user codes and an output format, then builds a
 * VAT-by-operation-type report and writes it to a file. Load calls Inicializar to fill the
 * controls. Aceptar runs GenerarInforme, which packs the inputs and hands them to
 * GenerarInformProgreso under a progress dialog. That method stores the report in the shared field
 * informe, which GenerarInforme then exports. The date and checkbox handlers keep Desde no later
 * than Hasta and stop both checkboxes from being checked at once.
 */
using Comun.Auxiliar;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using GestorConsultas.Auxiliar;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Facturas.Forms.Libros
{
    using static Modelo.Factorias.Servicios;
    public partial class frmLibroIvaOperacion : LorreVik
    {

        private ContextoUsu contexto;
        int ejercicio;

        /// <summary>
        /// Set only by GenerarInformProgreso, so it holds a usable report only after the progress
        /// run has returned OK.
        /// </summary>
        XtraReport informe;

        public frmLibroIvaOperacion(ContextoUsu contexto, int ejercicio)
        {
            this.contexto = contexto;
            this.ejercicio = ejercicio;

            InitializeComponent();
        }


        #region Metodos auxiliares

        /// <summary>
        /// Both dates are set before the DateTimeChanged handlers are attached, so this first
        /// assignment does not trigger the Desde/Hasta correction.
        /// </summary>
        private void Inicializar()
        {
            dtFechaDesde.Valor = dtFechaHasta.Valor = DateTime.Today;
            ((DateEdit)dtFechaDesde.CampoFecha).DateTimeChanged += dtFechaDesde_ValueChanged;
            ((DateEdit)dtFechaHasta.CampoFecha).DateTimeChanged += dtFechaHasta_ValueChanged;

            List<subusu> lista = ServicioUsuarios.obtenerListaUsuarios(contexto.instancia, contexto.numEmpresa);
            // Code 0, named "DESPACHO", is added at the top so it can be picked like any user;
            // because every item is then checked, an untouched form selects all users plus code 0.
            lista.Insert(0, new subusu() { icodsubusu = 0, nombre = "DESPACHO" });
            ((CheckedComboBoxEdit)mnUsuarios.CampoComboSeleccionMultiple).Properties.DisplayMember = "nombre";
            ((CheckedComboBoxEdit)mnUsuarios.CampoComboSeleccionMultiple).Properties.Items.AddRange(lista.ToArray());
            foreach (CheckedListBoxItem campo in ((CheckedComboBoxEdit)mnUsuarios.CampoComboSeleccionMultiple).Properties.Items)
                campo.CheckState = CheckState.Checked;
            mnUsuarios.CampoBoton.Click += mnUsuarios_Click;

            // The list order matters: GenerarInforme picks the format by index, with 0 for Word
            // and 1 for Pdf.
            mnTipoImp.CampoCombo.AsignarDataSource(new List<string> { "Word", "Pdf" });
            mnTipoImp.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
            mnTipoImp.CampoCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads the icodsubusu of each checked item, giving an empty list when nothing is checked.
        /// </summary>
        private List<int> UsuariosSeleccionados()
        {
            return ((CheckedComboBoxEdit)mnUsuarios.CampoComboSeleccionMultiple).Properties.Items.GetCheckedValues()
                .Cast<subusu>().ToList().Select(x => x.icodsubusu).ToList();
        }

        private void SeleccionarUsuarios()
        {
            // The current selection is passed in, and on OK each item is rechecked by whether its
            // code appears in f.listaUsuarios, so any code missing from that list ends up
            // unchecked.
            using (frmUsuarios f = new frmUsuarios(contexto.instancia, contexto.numEmpresa, null, false, true, UsuariosSeleccionados(),
                false, "", true, false, false, true, false, false, false, false, false))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    foreach (CheckedListBoxItem campo in ((CheckedComboBoxEdit)mnUsuarios.CampoComboSeleccionMultiple).Properties.Items)
                        campo.CheckState = f.listaUsuarios.Contains(((subusu)campo.Value).icodsubusu) ? CheckState.Checked : CheckState.Unchecked;
                }
            }

        }

        /// <summary>
        /// Returns true only when the progress run ends OK and the file is written; the caller
        /// closes the form on true.
        /// </summary>
        private bool GenerarInforme()
        {
            DateTime FechaDesde = ((DateEdit)dtFechaDesde.CampoFecha).DateTime;
            DateTime FechaHasta = ((DateEdit)dtFechaHasta.CampoFecha).DateTime;
            List<int> codigosUsuarios = UsuariosSeleccionados();
            // An empty selection is still sent on to the report if the user confirms.
            if (codigosUsuarios.Count == 0)
            {
                if (!MessageBoxHelper.Confirm("Si no se selecciona ningún usuario se mostrarán las facturas de todos. ¿Deseas continuar?"))
                    return false;
            }

            // The order here (from date, to date, user codes) must match the casts in
            // GenerarInformProgreso.
            List<object> parametros = new List<object>() { FechaDesde, FechaHasta, codigosUsuarios };

            // The parametros list reaches GenerarInformProgreso as e.Argument.
            DialogResult resultado = ProgressForm.EjecutarConProgreso(GenerarInformProgreso, parametros, "Generando Informe");

            if (resultado == DialogResult.OK)
            {
                string path = "";
                string extension;
                ExportFormat formatoExportacion;
                // Index 1 gives Pdf with ".pdf"; any other index gives Rtf saved with a ".doc"
                // extension.
                if (mnTipoImp.CampoCombo.SelectedIndex == 1)
                {
                    formatoExportacion = ExportFormat.Pdf;
                    extension = ".pdf";
                }
                else
                {
                    formatoExportacion = ExportFormat.Rtf;
                    extension = ".doc";
                }
                // When not exporting, the path is the temp folder plus a new GUID plus the
                // extension, for example a name ending in "<guid>.pdf"; when exporting, the path
                // stays "".
                if (!chkExportar.Checked)
                    path = Path.GetTempPath() + Guid.NewGuid().ToString() + extension;

                string pathFicheroCreado = ExportTool.ImprimirReporte(informe, false, formatoExportacion, path, false, false);
                // The file written for the temp path is opened with Process.Start.
                if (!chkExportar.Checked)
                    Process.Start(pathFicheroCreado);

                return true;
            }

            return false;
        }

        private void GenerarInformProgreso(ProgressForm progreso, DoWorkEventArgs e)
        {
            // Runs under the progress dialog and reads the packed arguments by position.
            List<object> parametros = (List<object>)e.Argument;
            DateTime fechaDesde = (DateTime)parametros[0];
            DateTime fechaHasta = (DateTime)parametros[1];
            List<int> codUsuarios = (List<int>)parametros[2];

            informe = new ListadoIvaTiposOperacion(contexto, ejercicio, fechaDesde, fechaHasta, codUsuarios);
        }

        #endregion

        #region Eventos

        private void frmLibroIvaOperacion_Load(object sender, EventArgs e)
        {
            Inicializar();
            //quitar la botonera de debajo y mostrarla arriba
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnAceptar, btnCancelar }, null, false, this, new Panel[] { this.pnlBotones });
        }

        /// <summary>
        /// If Desde moves past Hasta, Hasta is set to match. For example, Hasta 10 March and Desde
        /// changed to 15 March makes Hasta 15 March. Hasta's handler is detached during the set so
        /// the change does not bounce back.
        /// </summary>
        private void dtFechaDesde_ValueChanged(object sender, EventArgs e)
        {
            if (((DateEdit)dtFechaDesde.CampoFecha).DateTime > ((DateEdit)dtFechaHasta.CampoFecha).DateTime)
            {
                ((DateEdit)dtFechaHasta.CampoFecha).DateTimeChanged -= dtFechaHasta_ValueChanged;
                ((DateEdit)dtFechaHasta.CampoFecha).DateTime = ((DateEdit)dtFechaDesde.CampoFecha).DateTime;
                ((DateEdit)dtFechaHasta.CampoFecha).DateTimeChanged += dtFechaHasta_ValueChanged;
            }
        }

        /// <summary>
        /// This mirrors the Desde handler: a Hasta earlier than Desde pulls Desde down to Hasta,
        /// with Desde's handler detached during the set.
        /// </summary>
        private void dtFechaHasta_ValueChanged(object sender, EventArgs e)
        {
            if (((DateEdit)dtFechaDesde.CampoFecha).DateTime > ((DateEdit)dtFechaHasta.CampoFecha).DateTime)
            {                
                ((DateEdit)dtFechaDesde.CampoFecha).DateTimeChanged -= dtFechaDesde_ValueChanged;
                ((DateEdit)dtFechaDesde.CampoFecha).DateTime = ((DateEdit)dtFechaHasta.CampoFecha).DateTime;
                ((DateEdit)dtFechaDesde.CampoFecha).DateTimeChanged += dtFechaDesde_ValueChanged;
            }
        }

        private void mnUsuarios_Click(object sender, EventArgs e)
        {
            SeleccionarUsuarios();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (GenerarInforme())
                this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void chkImprimirPantalla_CheckedChanged(object sender, EventArgs e)
        {
            // Checking this box clears chkExportar with that box's handler detached, so the two
            // never end up checked together, though both may be unchecked.
            if (chkImprimirPantalla.Checked)
            {
                if (chkExportar.Checked)
                {
                    chkExportar.CheckedChanged -= chkExportar_CheckedChanged;
                    chkExportar.Checked = false;
                    chkExportar.CheckedChanged += chkExportar_CheckedChanged;
                }
            }
        }

        private void chkExportar_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors chkImprimirPantalla_CheckedChanged, so checking export clears the
            // print-to-screen box without re-entering its handler.
            if (chkExportar.Checked)
            {
                if (chkImprimirPantalla.Checked)
                {
                    chkImprimirPantalla.CheckedChanged -= chkImprimirPantalla_CheckedChanged;
                    chkImprimirPantalla.Checked = false;
                    chkImprimirPantalla.CheckedChanged += chkImprimirPantalla_CheckedChanged;
                }
            }
        }
        #endregion
    }
}
