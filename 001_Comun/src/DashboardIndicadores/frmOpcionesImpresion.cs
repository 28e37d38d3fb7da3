/*
 * Asks for the export format of the indicator dashboard and whether to include the chart. The
 * caller reads Formato and Grafico after the dialog closes, and both buttons close it through
 * their DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.DashboardIndicadores
{
    /// <summary> Formato de exportación del cuadro de indicadores y si se incluye el gráfico </summary>
    public class frmOpcionesImpresion : Controles.IxraLix.LorreVik
    {
        public enum OpcionesImpresion
        {
            PDF,
            EXCEL,
            WORD
        }

        private RadioButton radPdf;
        private RadioButton radExcel;
        private RadioButton radWord;
        private CheckBox chkGrafico;
        private Button btnAceptar;
        private Button btnCancelar;

        public OpcionesImpresion Formato
        {
            get
            {
                if (radExcel.Checked) return OpcionesImpresion.EXCEL;
                if (radWord.Checked) return OpcionesImpresion.WORD;
                // PDF is the fallback as well as the option checked at start.
                return OpcionesImpresion.PDF;
            }
        }

        /// <summary>
        /// A hidden check box counts as false, even though it starts checked.
        /// </summary>
        public bool Grafico => chkGrafico.Visible && chkGrafico.Checked;

        public frmOpcionesImpresion(bool ocultarGrafico)
        {
            InitializeComponent();
            chkGrafico.Visible = !ocultarGrafico;
        }

        private void InitializeComponent()
        {
            this.radPdf = new RadioButton();
            this.radExcel = new RadioButton();
            this.radWord = new RadioButton();
            this.chkGrafico = new CheckBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // radPdf
            // 
            this.radPdf.Checked = true;
            this.radPdf.Location = new Point(16, 12);
            this.radPdf.Name = "radPdf";
            this.radPdf.Size = new Size(200, 22);
            this.radPdf.Text = "PDF";
            // 
            // radExcel
            // 
            this.radExcel.Location = new Point(16, 36);
            this.radExcel.Name = "radExcel";
            this.radExcel.Size = new Size(200, 22);
            this.radExcel.Text = "Excel";
            // 
            // radWord
            // 
            this.radWord.Location = new Point(16, 60);
            this.radWord.Name = "radWord";
            this.radWord.Size = new Size(200, 22);
            this.radWord.Text = "Word (RTF)";
            // 
            // chkGrafico
            // 
            this.chkGrafico.Checked = true;
            this.chkGrafico.Location = new Point(16, 92);
            this.chkGrafico.Name = "chkGrafico";
            this.chkGrafico.Size = new Size(200, 22);
            this.chkGrafico.Text = "Incluir el gráfico";
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.Location = new Point(62, 126);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(143, 126);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmOpcionesImpresion
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(230, 162);
            this.Controls.Add(this.radPdf);
            this.Controls.Add(this.radExcel);
            this.Controls.Add(this.radWord);
            this.Controls.Add(this.chkGrafico);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpcionesImpresion";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Exportar";
            this.ResumeLayout(false);
        }
    }
}
