/*
 * Shows the requests to create a numbered company that belong to one company record, and lets the
 * user file a new one. When the form loads, the grid columns are built and then filled from the
 * service's request list for empresa.id. Refrescar reloads that same list. The new-request button
 * first gets the next number from CalcularSiguienteEmpresa, then asks the user to confirm, saves a
 * request in Solicitado state and reloads the grid. The empresa passed to the constructor is the
 * only shared state, and every query dereferences it.
 */
using Modelo.Conversores;
using ModeloCloudClienteServidor.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.CloudClienteServidor.Interno
{
    public class frmCreacionUsu : Controles.IxraLix.LorreVik
    {
        private System.Windows.Forms.Panel pnlContenido;
        private Controles.IxraLix.GarraNix grid;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Controles.IxraLix.DaltaVia_WinForms btnNueva;
        private Controles.IxraLix.DaltaVia_WinForms btnRefrescar;

        /// <summary>
        /// Set only by the constructor. Its id keys every listing, the database-name prefix and
        /// each new request.
        /// </summary>
        private empresas empresa = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmCreacionUsu(empresas empresa)
        {
            // Running the layout before empresa is stored is harmless, because data is only read
            // in the Load handler.
            InitializeComponent();

            this.empresa = empresa;
        }

        void Inicializar()
        {
            CrearRejilla();

            CargarDatos();
        }

        void CrearRejilla()
        {
            // Replaces the designer's placeholder registry key with one specific to this grid,
            // before the columns are added and reordered.
            grid.ClaveRegistro = @"Comun\CloudClienteServidor\frmCreacionUsu\grid";

            var columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridTexto("id", "id", 35));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("idEmpresa", "idEmpresa", 50));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Núm. Usu", "numEmpresa", 50));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "nombre", 100));
            columnas.Add(new Controles.Grid.ColumnaGridFechaHora("F. Solicitado", "fechaSolicitud"));
            columnas.Add(new Controles.Grid.ColumnaGridFechaHora("F. Finalizado", "fechaFinalizacion"));
            // Keys are cast to short because the estado column holds shorts, as the Field<short>
            // read in CalcularSiguienteEmpresa shows. Each stored value then maps to its enum
            // description.
            Dictionary<object, string> diccionarioEstado = new Dictionary<object, string>();
            foreach (creacionusu.EEstado e in Enum.GetValues(typeof(creacionusu.EEstado)))
                diccionarioEstado.Add((short)e, e.ToDescription());
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Estado", "estado", 60, diccionarioEstado, string.Empty));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Log", "log", 150));

            grid.añadirColumnas(columnas);

            grid.ReordenarColumnasRegistro();
        }

        void CargarDatos()
        {
            var dt = ModeloCloudClienteServidor.Servicios.ServicioCreacionusu.ObtenerListadoCreacionUsu(empresa.id);
            grid.DataSource = dt;
        }

        int CalcularSiguienteEmpresa()
        {
            var dt = ModeloCloudClienteServidor.Servicios.ServicioCreacionusu.ObtenerListadoCreacionUsu(empresa.id);
            // Any row still Solicitado or EnCurso blocks a new request, so at most one request is
            // open at a time.
            if (dt.AsEnumerable().Where(x => new List<short>() { (short)creacionusu.EEstado.Solicitado, (short)creacionusu.EEstado.EnCurso }.Contains(x.Field<short>("estado"))).Count() > 0)
            {
                MessageBox.Show("No se puede solicitar la creación de una nueva empresa hasta que haya finalizado la anterior", 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }

            var dt2 = ModeloCloudClienteServidor.Servicios.ServicioCreacionusu.ObtenerListadoDirector(empresa.id);
            // The next number is the highest icodprocu in the Director listing plus one: a maximum
            // of 7 gives 8. An empty listing makes Max throw InvalidOperationException.
            var maximo = dt2.AsEnumerable().Select(x => x.Field<int>("icodprocu")).Max();
            var siguiente = maximo + 1;

            var instancia = Modelo.CloudClienteServidor.AuxCloudClienteServidor.ToInstancia(empresa.id);
            // The name is the instance prefix, the literal text and the number, so for 8 it ends
            // in advAboUsu8. Single quotes are doubled so the name stays one SQL string literal.
            var basedatos = $"{instancia}advAboUsu{siguiente}";
            var sql = $"select name from sys.databases where name = '{ basedatos.Replace("'", "''") }'";
            var dtEmpresa = Modelo.DAOs.GenericDao.GetDataTable(ModeloCloudClienteServidor.Configuracion.Configuracion.ConnectionEmpresas, sql);
            // A database already using that name makes the number unusable. This returns -1 after
            // warning, the same as the earlier check.
            if (dtEmpresa.Rows.Count > 0)
            {
                MessageBox.Show($"No se puede crear la empresa {siguiente} porque la base de datos '{basedatos}' ya existe. Consulta con programación", 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }

            return siguiente;
        }

        private void frmCreacionUsu_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        private void btnNueva_Click(object sender, EventArgs e)
        {
            int siguienteEmpresa = CalcularSiguienteEmpresa();
            // Both refusals have already shown their message, so the click ends silently.
            if (siguienteEmpresa < 1)
                return;

            if (MessageBox.Show($"¿Quieres solicitar la creación de la empresa {siguienteEmpresa}?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            // fechaFinalizacion and log are left unset here, and estado starts at Solicitado. That
            // state is what the open-request check in CalcularSiguienteEmpresa counts.
            var o = new creacionusu()
            {
                idEmpresa = empresa.id,
                numEmpresa = siguienteEmpresa,
                nombre = $"Empresa {siguienteEmpresa}",
                fechaSolicitud = DateTime.Now,
                estado = (short)creacionusu.EEstado.Solicitado
            };
            ModeloCloudClienteServidor.Servicios.ServicioCreacionusu.crearCreacionusu(o);

            MessageBox.Show("En unos minutos la empresa estará disponible. Pulsa en Refrescar para ver el estado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Reloads the grid so the new Solicitado row appears at once.
            CargarDatos();
        }

        private void btnRefrescar_Click(object sender, EventArgs e)
        {
            CargarDatos();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. It wires the three button handlers and the Load handler that calls
        /// Inicializar.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            pnlContenido = new System.Windows.Forms.Panel();
            grid = new Controles.IxraLix.GarraNix();
            pnlBotones = new System.Windows.Forms.Panel();
            btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            btnNueva = new Controles.IxraLix.DaltaVia_WinForms();
            btnRefrescar = new Controles.IxraLix.DaltaVia_WinForms();
            pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            pnlBotones.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // pnlContenido
            // 
            pnlContenido.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlContenido.BackColor = System.Drawing.Color.White;
            pnlContenido.Controls.Add(grid);
            pnlContenido.Location = new System.Drawing.Point(13, 13);
            pnlContenido.Name = "pnlContenido";
            pnlContenido.Size = new System.Drawing.Size(574, 192);
            pnlContenido.TabIndex = 1;
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            grid.AutoAdjustColumnsWidthToGridWidth = false;
            grid.BackgroundColor = System.Drawing.Color.White;
            grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            grid.ClaveRegistro = @"devenv\Form\garraNix1";
            grid.Columnas = null;
            grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.No;
            grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            grid.Location = new System.Drawing.Point(0, 0);
            grid.MultiSelect = false;
            grid.Name = "grid";
            grid.NombreColumnaPrincipal = "";
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            grid.RowsDefaultCellStyle = dataGridViewCellStyle3;
            grid.RowTemplate.Height = 30;
            grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new System.Drawing.Size(574, 192);
            grid.StandardTab = true;
            grid.TabIndex = 0;
            // 
            // pnlBotones
            // 
            pnlBotones.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Controls.Add(flowLayoutPanel1);
            pnlBotones.Location = new System.Drawing.Point(13, 211);
            pnlBotones.Name = "pnlBotones";
            pnlBotones.Size = new System.Drawing.Size(574, 50);
            pnlBotones.TabIndex = 2;
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnCancelar.FlatAppearance.BorderSize = 0;
            btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnCancelar.ForeColor = System.Drawing.Color.White;
            btnCancelar.Location = new System.Drawing.Point(484, 5);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(90, 40);
            btnCancelar.TabIndex = 1;
            btnCancelar.Text = "&Salir";
            btnCancelar.UseVisualStyleBackColor = false;
            btnCancelar.Click += btnCancelar_Click;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel1.Controls.Add(btnNueva);
            flowLayoutPanel1.Controls.Add(btnRefrescar);
            flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(453, 50);
            flowLayoutPanel1.TabIndex = 0;
            // 
            // btnNueva
            // 
            btnNueva.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnNueva.FlatAppearance.BorderSize = 0;
            btnNueva.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnNueva.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            btnNueva.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnNueva.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnNueva.ForeColor = System.Drawing.Color.White;
            btnNueva.Location = new System.Drawing.Point(0, 5);
            btnNueva.Margin = new Padding(0, 5, 5, 5);
            btnNueva.Name = "btnNueva";
            btnNueva.Size = new System.Drawing.Size(90, 40);
            btnNueva.TabIndex = 1;
            btnNueva.Text = "Solicitar &nueva empresa";
            btnNueva.UseVisualStyleBackColor = false;
            btnNueva.Click += btnNueva_Click;
            // 
            // btnRefrescar
            // 
            btnRefrescar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnRefrescar.FlatAppearance.BorderSize = 0;
            btnRefrescar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnRefrescar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            btnRefrescar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRefrescar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnRefrescar.ForeColor = System.Drawing.Color.White;
            btnRefrescar.Location = new System.Drawing.Point(95, 5);
            btnRefrescar.Margin = new Padding(0, 5, 5, 5);
            btnRefrescar.Name = "btnRefrescar";
            btnRefrescar.Size = new System.Drawing.Size(90, 40);
            btnRefrescar.TabIndex = 2;
            btnRefrescar.Text = "&Refrescar";
            btnRefrescar.UseVisualStyleBackColor = false;
            btnRefrescar.Click += btnRefrescar_Click;
            // 
            // frmCreacionUsu
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(599, 270);
            Controls.Add(pnlBotones);
            Controls.Add(pnlContenido);
            Name = "frmCreacionUsu";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Creación de empresas";
            Load += new System.EventHandler(frmCreacionUsu_Load);
            pnlContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            pnlBotones.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
