/*
 * Shows the users assigned to one bono in an editable grid, with Alta and Baja actions to add or
 * remove them. The host calls inicializar first. It stores the instance, company and bono ids,
 * hooks the host's handler onto both action clicks, and builds the grid columns once. cargarDatos
 * then queries the users through ServicioBonos and binds the resulting table. Adding and removing
 * each write through the service, recompute the commission server-side, and reload the grid.
 * recalcularComision only edits the in-memory table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Entidades;
using System.Data;
using Controles.IxraLix;
using System.ComponentModel;
using Controles.Grid;

namespace Comun.Bonos.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public class pnlPestañaUsuarios : UserControl
    {
        private int numEmpresa = 0;
        /// <summary>
        /// Cache behind dtUsuarios, filled lazily by its getter and replaced on every cargarDatos.
        /// </summary>
        private DataTable _dtUsuarios = null;

        /// <summary>
		/// Id del usuario seleccionado
		/// </summary>
		private int idSeleccionado = 0;

        /// <summary>
        /// Campo clave de la rejilla
        /// </summary>
        private string campoClave = "id";

        /// <summary>
        /// Rejilla inicializada
        /// </summary>
        private bool rejillaInicializada = false;

        /// <summary>
        /// Instancia de la base de datos
        /// </summary>
        private string instancia = null;

        /// <summary>
        /// Bono
        /// </summary>
        private int idBono;

        /// <summary>
        /// Configuración del usuario que está aplicando el bono
        /// </summary>
        private Modelo.Entidades.config _configuracion;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBotonesGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.GarraNix gridUsuarios;

        public DataTable dtUsuarios
        {
            // The first read queries with the stored context, so read this only after inicializar
            // has set instancia, numEmpresa and idBono.
            get
            {
                if (_dtUsuarios == null)
                    _dtUsuarios = ServicioBonos.obtenerUsuariosBono(instancia, numEmpresa, idBono);

                return _dtUsuarios;
            }

            set { _dtUsuarios = value; }
        }

        public pnlPestañaUsuarios()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inicializa el control
        /// </summary>
        /// <param name="numEmpresa"></param>
        public void inicializar(string instancia, int numEmpresa, int idBono, Modelo.Entidades.config configuracion, EventHandler actuUsuarioPrincipal)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.idBono = idBono;
            // These are added after the designer's own Click handlers, so altas or bajas runs
            // before the host handler. Calling inicializar again would subscribe the host handler
            // a second time.
            btnAltas.Click += actuUsuarioPrincipal;
            btnBajas.Click += actuUsuarioPrincipal;
            _configuracion = configuracion;
            // The grid reads _configuracion, so it must be assigned before this call.
            crearRejilla();
        }

        /// <summary>
		/// Carga los datos en mis controles
		/// </summary>
		/// <param name="mantenerFilaSeleccionada"></param>
		public void cargarDatos(bool mantenerFilaSeleccionada = false)
        {
            // Re-queries instead of using the cached getter, so rows saved by altas or bajas
            // appear.
            dtUsuarios = ServicioBonos.obtenerUsuariosBono(instancia, numEmpresa, idBono);
            gridUsuarios.DataSource = dtUsuarios;
            // Reselection needs both the caller's request and an id previously stored by altas.
            if (mantenerFilaSeleccionada && idSeleccionado > 0)
                gridUsuarios.SeleccionarFila(campoClave, idSeleccionado);
        }

        /// <summary>
        /// Recalcular comisión
        /// </summary>
        public void recalcularComision(decimal comision)
        {
            // Splits the amount evenly across rows, e.g. 90 over 3 rows gives 30 each. An empty
            // table skips the loop, so no division by zero occurs. Nothing is saved here.
            foreach (DataRow row in dtUsuarios.Rows)
            {
                row["comision"] = comision / dtUsuarios.Rows.Count;
            }
        }


        #region Rejilla
        /// <summary>
        /// Creamos la rejilla con sus columnas
        /// </summary>
        private void crearRejilla()
        {
            // Prevents duplicate columns if inicializar runs more than once.
            if (rejillaInicializada) return;

            // Asignamos la clave del registro para poder personalizar las columnas en cada pantalla
            this.gridUsuarios.ClaveRegistro = @"Comun\bonos\gridUsuarios";

            // Overrides the designer's ReadOnly = true.
            this.gridUsuarios.ReadOnly = false;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // Hidden key column named by campoClave, used by SeleccionarFila and getIdBonoUsuario.
            columnas.Add(new ColumnaGridNumero("", "id", 100, false));
            columnas.Add(new ColumnaGridTexto("Usuario", "nombre", 200));
            // The Comisión column exists only when the user's configuration allows seeing it.
            if (_configuracion.bverComisionBono)
                columnas.Add(new ColumnaGridNumero("Comisión", "comision", 100, true));

            gridUsuarios.añadirColumnas(columnas);

            rejillaInicializada = true;
        }
        #endregion

        #region Eventos


        /// <summary>
		/// Altas. Abre el formulario para seleccionar personas a insertar
		/// </summary>
		private void altas()
        {
            frmUsuarios frmGrupos = new frmUsuarios(instancia , numEmpresa);
            if (frmGrupos.ShowDialog(this) == DialogResult.OK)
            {
                // Keeps the new row's id so cargarDatos(true) can reselect it. The commission is
                // updated before the reload so the refreshed rows include it.
                this.idSeleccionado = ServicioBonos.altaUsuarioBono(instancia, numEmpresa, idBono, frmGrupos.CodigoUsuario);
                ServicioBonos.actualizarComision(instancia, numEmpresa, idBono, null);
                cargarDatos(true);
            }
        }

        /// <summary>
		/// Da de baja un usuario
		/// </summary>
		private void bajas()
        {
            // MultiSelect is off, so at most one row is selected, and an empty selection exits
            // silently.
            if (gridUsuarios.SelectedRows.Count == 0) return;

            if (MessageBox.Show("¿Desea borrar el usuario seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            // Deletes by the selected row's key value rather than by idBono.
            ServicioBonos.bajaUsuarioBono(instancia, numEmpresa, getIdBonoUsuario());
            ServicioBonos.actualizarComision(instancia, numEmpresa, idBono, null);
            // No reselection because the removed row no longer exists.
            cargarDatos();
        }

        /// <summary>
        /// Obtiene el id del bonoUsuarios seleccionado
        /// </summary>
        /// <returns></returns>
        private int getIdBonoUsuario()
        {
            // Returns -1 when nothing is selected. bajas already guards against that case.
            if (gridUsuarios.SelectedRows.Count == 0)
                return -1;
            else
                return Convert.ToInt32(gridUsuarios.SelectedRows[0].Cells[campoClave].Value);
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            bajas();
        }

        #endregion

        #region Diseñador
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the control and the action panel docks right. The grid's ClaveRegistro
        /// set here is replaced in crearRejilla.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBotonesGrid = new System.Windows.Forms.Panel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.gridUsuarios = new Controles.IxraLix.GarraNix();
            this.pnlBotonesGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsuarios)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(645, 0);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 206);
            this.pnlBotonesGrid.TabIndex = 23;
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(6, 0);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Alta";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(6, 46);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // gridUsuarios
            // 
            this.gridUsuarios.AllowUserToAddRows = false;
            this.gridUsuarios.AllowUserToDeleteRows = false;
            this.gridUsuarios.AllowUserToOrderColumns = true;
            this.gridUsuarios.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridUsuarios.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridUsuarios.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridUsuarios.BackgroundColor = System.Drawing.Color.White;
            this.gridUsuarios.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridUsuarios.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridUsuarios.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridUsuarios.Columnas = null;
            this.gridUsuarios.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridUsuarios.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridUsuarios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridUsuarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUsuarios.Location = new System.Drawing.Point(0, 0);
            this.gridUsuarios.MultiSelect = false;
            this.gridUsuarios.Name = "gridUsuarios";
            this.gridUsuarios.NombreColumnaPrincipal = "";
            this.gridUsuarios.ReadOnly = true;
            this.gridUsuarios.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridUsuarios.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridUsuarios.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridUsuarios.Size = new System.Drawing.Size(645, 206);
            this.gridUsuarios.StandardTab = true;
            this.gridUsuarios.TabIndex = 24;
            // 
            // pnlPestañaUsuarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridUsuarios);
            this.Controls.Add(this.pnlBotonesGrid);
            this.Name = "pnlPestañaUsuarios";
            this.Size = new System.Drawing.Size(744, 206);
            this.pnlBotonesGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUsuarios)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
