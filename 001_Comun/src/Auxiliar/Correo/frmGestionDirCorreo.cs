/*
 * Manages the e-mail addresses of one ficha, identified by instancia, numEmpresa, codigo and tipo.
 * It lists them in a grid and lets the user add, edit, delete or mark one as principal. Client
 * fichas go through ServicioClientes and use the row's "linea" column, while every other tipo goes
 * through ServicioDiremail and uses "id". Each action that changes data reloads the whole table
 * through CargarDatos, so tabla and the grid always show what the service last returned. If
 * txtIniTecleado is set before the form is shown, the form opens the new-address editor as soon as
 * it appears.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles;
using Controles.IxraLix;
using Modelo.Entidades;
using Modelo.Servicios.ServicioCorreo;
using MNStyle = Controles.IxraLix;

namespace Comun.Auxiliar.Correo
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Direcciones de correo de una ficha (cliente, contacto, abogado...): alta, modificación, baja y
    /// dirección principal. Al cerrar, tabla tiene las direcciones de la ficha.
    /// </summary>
    public class frmGestionDirCorreo : MNStyle.LorreVik
    {
        /// <summary>
        /// The four values identifying the ficha are fixed at construction and passed unchanged to
        /// every service call and every edit dialog.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        private int codigo;
        private ServicioDiremail.TipoCorreo tipo;

        /// <summary>
        /// Replaced by a new table on every reload, so a caller holding a reference from before a
        /// change sees old data; read it after the form closes.
        /// </summary>
        public DataTable tabla { get; private set; }
        /// <summary>
        /// Must be set before the form is shown, since it is only read in the Shown handler.
        /// </summary>
        public string txtIniTecleado { get; set; }

        private DataGridView gridCorreos;
        private Panel pnlInferior;
        private DaltaVia_WinForms btnNuevo;
        private DaltaVia_WinForms btnModificar;
        private DaltaVia_WinForms btnEliminar;
        private DaltaVia_WinForms btnPrincipal;
        private DaltaVia_WinForms btnCerrar;
        private System.ComponentModel.IContainer components = null;

        public frmGestionDirCorreo(string instancia, int numEmpresa, int codigo, ServicioDiremail.TipoCorreo tipo)
        {
            // InitializeComponent must run before CargarDatos, because CargarDatos binds
            // gridCorreos and would hit a null grid otherwise.
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.codigo = codigo;
            this.tipo = tipo;
            CargarDatos();
        }

        public frmGestionDirCorreo(string instancia, int numEmpresa, int codigo, object entidad, ServicioDiremail.TipoCorreo tipo)
            : this(instancia, numEmpresa, codigo, tipo)
        {
        }

        /// <summary>
        /// Chooses the service for every operation: CLIENTE uses ServicioClientes, and any other
        /// tipo uses ServicioDiremail with tipo cast to int.
        /// </summary>
        private bool EsCliente => tipo == ServicioDiremail.TipoCorreo.CLIENTE;

        private void CargarDatos()
        {
            tabla = EsCliente ? ServicioClientes.obtenerDireccionesCorreo(instancia, numEmpresa, codigo)
                              : ServicioDiremail.ObtenerListaDiremail(instancia, numEmpresa, (int)tipo, codigo);
            // Binding a new table resets the current row, so any selection is lost after each
            // reload.
            gridCorreos.DataSource = tabla;
            // Only email, estado and principal are shown; the other columns stay bound but hidden,
            // so "linea" and "id" are still on each row for Eliminar and HacerPrincipal.
            foreach (DataGridViewColumn columna in gridCorreos.Columns)
                columna.Visible = columna.DataPropertyName == "email" || columna.DataPropertyName == "estado" || columna.DataPropertyName == "principal";
        }

        /// <summary>
        /// Null when the grid has no current row or the row is not backed by a DataRowView; every
        /// action checks for null and does nothing in that case.
        /// </summary>
        private DataRow FilaSeleccionada => gridCorreos.CurrentRow?.DataBoundItem is DataRowView vista ? vista.Row : null;

        private void Nuevo(string textoInicial)
        {
            // The first address of the ficha becomes its principal one.
            using (var frm = new frmEditarEmail(instancia, numEmpresa, codigo, tipo, textoInicial, tabla == null || tabla.Rows.Count == 0))
            {
                // Only an OK result reloads the table, so cancelling the editor leaves tabla as it
                // was.
                if (frm.ShowDialog(this) == DialogResult.OK) CargarDatos();
            }
        }

        private void Modificar()
        {
            DataRow fila = FilaSeleccionada;
            if (fila == null) return;
            // Unlike Nuevo, this opens the editor without an initial text and then fills it from
            // the selected row.
            using (var frm = new frmEditarEmail(instancia, numEmpresa, codigo, tipo))
            {
                // The selected row is turned into the entity type that matches the service,
                // diremailcli for clients and diremail otherwise.
                if (EsCliente) frm.cargarDatos(diremailcli.GetDiremailcliFromDataRow(fila));
                else frm.cargarDatos(diremail.FromDataRow(fila));
                if (frm.ShowDialog(this) == DialogResult.OK) CargarDatos();
            }
        }

        private void Eliminar()
        {
            DataRow fila = FilaSeleccionada;
            // Nothing is deleted and nothing is reloaded when no row is selected or the user
            // declines the confirmation.
            if (fila == null || !MessageBoxHelper.Confirm("¿Desea eliminar la dirección de correo seleccionada?")) return;
            // A client address is deleted by its linea within the client codigo, while other
            // addresses are deleted by their id alone.
            if (EsCliente) ServicioClientes.borrarDireccionCorreo(instancia, numEmpresa, codigo, Convert.ToInt32(fila["linea"]));
            else ServicioDiremail.EliminarDiremail(instancia, numEmpresa, Convert.ToInt32(fila["id"]));
            CargarDatos();
        }

        private void HacerPrincipal()
        {
            DataRow fila = FilaSeleccionada;
            if (fila == null) return;
            // The client path needs only the linea; the other path sends the whole row converted
            // to diremail.
            if (EsCliente) ServicioClientes.hacerDireccionCorreoPrincipal(instancia, numEmpresa, codigo, Convert.ToInt32(fila["linea"]));
            else ServicioDiremail.HacerDiremailPrincipal(instancia, numEmpresa, diremail.FromDataRow(fila));
            CargarDatos();
        }

        /// <summary>
        /// Runs after the form is visible, so the editor opened by Nuevo appears as a modal child
        /// over this list.
        /// </summary>
        private void frmGestionDirCorreo_Shown(object sender, EventArgs e)
        {
            // A key typed on the ficha's mail field opens the new address with that text.
            if (!string.IsNullOrEmpty(txtIniTecleado)) Nuevo(txtIniTecleado);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All buttons share one style and sit at y = 8 with a size of 90 by 40; x places them 96
        /// px apart (10, 106, 202, 298).
        /// </summary>
        private DaltaVia_WinForms CrearBoton(string nombre, string texto, int x, EventHandler click)
        {
            var boton = new DaltaVia_WinForms();
            boton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            boton.BackColor = Color.FromArgb(102, 102, 102);
            boton.FlatAppearance.BorderSize = 0;
            boton.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            boton.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            boton.FlatStyle = FlatStyle.Flat;
            boton.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            boton.ForeColor = Color.White;
            boton.Location = new Point(x, 8);
            boton.Name = nombre;
            boton.Size = new Size(90, 40);
            boton.Text = texto;
            boton.UseVisualStyleBackColor = true;
            boton.Click += click;
            return boton;
        }

        /// <summary>
        /// btnCerrar is both the CancelButton and returns DialogResult.Cancel, so Esc and the
        /// button close the form the same way. The double-click handler checks RowIndex &gt;= 0 so
        /// that a click on the column header does not start an edit.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridCorreos = new DataGridView();
            this.pnlInferior = new Panel();
            this.btnNuevo = CrearBoton("btnNuevo", "&Nuevo", 10, (s, e) => Nuevo(""));
            this.btnModificar = CrearBoton("btnModificar", "&Modificar", 106, (s, e) => Modificar());
            this.btnEliminar = CrearBoton("btnEliminar", "&Eliminar", 202, (s, e) => Eliminar());
            this.btnPrincipal = CrearBoton("btnPrincipal", "&Principal", 298, (s, e) => HacerPrincipal());
            this.btnCerrar = CrearBoton("btnCerrar", "&Cerrar", 481, (s, e) => Close());
            this.btnCerrar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCerrar.DialogResult = DialogResult.Cancel;
            ((System.ComponentModel.ISupportInitialize)(this.gridCorreos)).BeginInit();
            this.pnlInferior.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridCorreos
            // 
            this.gridCorreos.AllowUserToAddRows = false;
            this.gridCorreos.AllowUserToDeleteRows = false;
            this.gridCorreos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridCorreos.BackgroundColor = SystemColors.Window;
            this.gridCorreos.Dock = DockStyle.Fill;
            this.gridCorreos.MultiSelect = false;
            this.gridCorreos.Name = "gridCorreos";
            this.gridCorreos.ReadOnly = true;
            this.gridCorreos.RowHeadersVisible = false;
            this.gridCorreos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridCorreos.TabIndex = 0;
            this.gridCorreos.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Modificar(); };
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnNuevo);
            this.pnlInferior.Controls.Add(this.btnModificar);
            this.pnlInferior.Controls.Add(this.btnEliminar);
            this.pnlInferior.Controls.Add(this.btnPrincipal);
            this.pnlInferior.Controls.Add(this.btnCerrar);
            this.pnlInferior.Dock = DockStyle.Bottom;
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new Size(581, 55);
            this.pnlInferior.TabIndex = 1;
            // 
            // frmGestionDirCorreo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCerrar;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(601, 300);
            this.Controls.Add(this.gridCorreos);
            this.Controls.Add(this.pnlInferior);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGestionDirCorreo";
            this.Padding = new Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Direcciones de Correo Electrónico";
            this.Shown += new EventHandler(this.frmGestionDirCorreo_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridCorreos)).EndInit();
            this.pnlInferior.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
