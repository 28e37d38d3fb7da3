using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ClaseFormulario = Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.ClaseFormulario;

namespace Comun.FormulariosPruebas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de un formulario de pruebas predefinido de una clase. idSeleccionado queda con el
    /// elegido si se acepta.
    /// </summary>
    public class frmSelFormPrueba : Form
    {
        public int? idSeleccionado { get; private set; }

        private readonly ContextoUsu contexto;
        private readonly ClaseFormulario clase;

        private DataGridView gridFormularios;
        private FlowLayoutPanel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmSelFormPrueba(ContextoUsu contexto, ClaseFormulario clase)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.clase = clase;
        }

        private void frmSelFormPrueba_Load(object sender, EventArgs e)
        {
            List<pruebasformulario> formularios = ServicioPruebasForms.ObtenerListaFormularios(contexto, clase);
            gridFormularios.AutoGenerateColumns = false;
            gridFormularios.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Referencia", DataPropertyName = "referencia", Width = 120 });
            gridFormularios.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Descripción", DataPropertyName = "descripcion", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            gridFormularios.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Tipo", DataPropertyName = "tipo", Width = 140 });
            gridFormularios.DataSource = formularios;
        }

        private void Seleccionar()
        {
            pruebasformulario formulario = gridFormularios.CurrentRow?.DataBoundItem as pruebasformulario;
            if (formulario == null)
                return;
            idSeleccionado = formulario.id;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Seleccionar();
        }

        private void gridFormularios_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                Seleccionar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.gridFormularios = new DataGridView();
            this.pnlBotones = new FlowLayoutPanel();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormularios)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridFormularios
            // 
            this.gridFormularios.AllowUserToAddRows = false;
            this.gridFormularios.AllowUserToDeleteRows = false;
            this.gridFormularios.BackgroundColor = Color.White;
            this.gridFormularios.Dock = DockStyle.Fill;
            this.gridFormularios.MultiSelect = false;
            this.gridFormularios.Name = "gridFormularios";
            this.gridFormularios.ReadOnly = true;
            this.gridFormularios.RowHeadersVisible = false;
            this.gridFormularios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridFormularios.TabIndex = 0;
            this.gridFormularios.CellDoubleClick += new DataGridViewCellEventHandler(this.gridFormularios_CellDoubleClick);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.FlowDirection = FlowDirection.RightToLeft;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(584, 40);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 28);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 28);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmSelFormPrueba
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(584, 361);
            this.Controls.Add(this.gridFormularios);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmSelFormPrueba";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Formularios de pruebas";
            this.Load += new EventHandler(this.frmSelFormPrueba_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridFormularios)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
