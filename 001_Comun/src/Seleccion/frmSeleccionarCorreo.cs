/*
 * Dialog that lists the mails of an actuación from a caller-supplied DataTable and opens the
 * selected ones through EnviarDatos.AbrirCorreo, using each row's id and tipo. The Abrir button,
 * the Enter key and a double-click all run AbrirSeleccionados. Opening mails does not close the
 * form; only Cerrar or Escape close it, with Cancel.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Modelo.Entidades;

namespace Comun.Seleccion
{
    /// <summary> Lista los correos de una actuación; el elegido se abre </summary>
    public class frmSeleccionarCorreo : Controles.IxraLix.LorreVik
    {
        private DataGridView gridCorreos;
        private Button btnAbrir;
        private Button btnCerrar;
        private readonly Operador operador;
        private readonly int numEmpresa;

        /// <param name="correos">Filas con id, tipo, fecha, remitente, destinatario, asunto y adjuntos</param>
        public frmSeleccionarCorreo(Operador operador, int numEmpresa, DataTable correos, bool permitirSeleccionMultiple)
        {
            InitializeComponent();
            this.operador = operador;
            this.numEmpresa = numEmpresa;
            gridCorreos.MultiSelect = permitirSeleccionMultiple;
            gridCorreos.DataSource = correos;
            // Only fecha, remitente, destinatario, asunto and adjuntos stay visible, so id and
            // tipo remain bound but hidden for AbrirSeleccionados to read.
            foreach (DataGridViewColumn columna in gridCorreos.Columns)
                columna.Visible = columna.Name == "fecha" || columna.Name == "remitente" || columna.Name == "destinatario" || columna.Name == "asunto" || columna.Name == "adjuntos";
        }

        /// <summary>
        /// AcceptButton makes Enter open the selection, and CancelButton makes Escape close the
        /// form with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridCorreos = new DataGridView();
            this.btnAbrir = new Button();
            this.btnCerrar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridCorreos)).BeginInit();
            this.SuspendLayout();
            // 
            // gridCorreos
            // 
            this.gridCorreos.AllowUserToAddRows = false;
            this.gridCorreos.AllowUserToDeleteRows = false;
            this.gridCorreos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridCorreos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridCorreos.Location = new Point(12, 12);
            this.gridCorreos.Name = "gridCorreos";
            this.gridCorreos.ReadOnly = true;
            this.gridCorreos.RowHeadersVisible = false;
            this.gridCorreos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridCorreos.Size = new Size(596, 250);
            this.gridCorreos.CellDoubleClick += new DataGridViewCellEventHandler(this.gridCorreos_CellDoubleClick);
            // 
            // btnAbrir
            // 
            this.btnAbrir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAbrir.Location = new Point(452, 272);
            this.btnAbrir.Name = "btnAbrir";
            this.btnAbrir.Size = new Size(75, 25);
            this.btnAbrir.Text = "Abrir";
            this.btnAbrir.Click += new EventHandler(this.btnAbrir_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCerrar.DialogResult = DialogResult.Cancel;
            this.btnCerrar.Location = new Point(533, 272);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new Size(75, 25);
            this.btnCerrar.Text = "Cerrar";
            // 
            // frmSeleccionarCorreo
            // 
            this.AcceptButton = this.btnAbrir;
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new Size(620, 308);
            this.Controls.Add(this.gridCorreos);
            this.Controls.Add(this.btnAbrir);
            this.Controls.Add(this.btnCerrar);
            this.Name = "frmSeleccionarCorreo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Correos de la actuación";
            ((System.ComponentModel.ISupportInitialize)(this.gridCorreos)).EndInit();
            this.ResumeLayout(false);
        }

        private void AbrirSeleccionados()
        {
            // With MultiSelect false this loop runs at most once, and with it true every selected
            // row is opened.
            foreach (DataGridViewRow fila in gridCorreos.SelectedRows)
            {
                // Rows not bound to a DataRowView are skipped rather than throwing.
                DataRowView correo = fila.DataBoundItem as DataRowView;
                if (correo != null)
                    EnviarDatos.AbrirCorreo(operador, numEmpresa, Convert.ToInt32(correo["id"]), Convert.ToInt32(correo["tipo"]));
            }
        }

        private void btnAbrir_Click(object sender, EventArgs e)
        {
            AbrirSeleccionados();
        }

        private void gridCorreos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, so double-clicking a header opens nothing; any
            // other double-click opens every selected row, not just the clicked one.
            if (e.RowIndex >= 0)
                AbrirSeleccionados();
        }
    }
}
