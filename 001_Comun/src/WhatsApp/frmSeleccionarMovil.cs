/*
 * A dialog that lists the mobile numbers found in a contacts table and returns the one the user
 * picks. The constructor only stores the client code and the table. Loading the form builds the
 * grid columns, filters the contacts once and binds the result. When a row is selected, its check
 * box is ticked. Accept or a double-click copies that row's number into MovilSeleccionado and
 * closes with OK. ExistenDatosSeleccionables can be read before the form is shown; it runs the
 * same one-time filtering that Load later reuses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Plantillas;
using Comun.AppContext;

namespace Comun.WhatsApp
{
    public class frmSeleccionarMovil : LorreVik
    {
        #region Nombre de columnas
        /// <summary>
        /// These names are used both as grid column names and as columns of datosFiltrados. SEL
        /// exists only in the grid, as the check-box column.
        /// </summary>
        private const string SEL = "sel";
        private const string NOMBRE = "nombre";
        private const string MOVIL = "movil";
        #endregion

        #region Campos
        private int icodcli;
        private DataTable datosFiltrados;
        private DataTable contactos;

        /// <summary>
        /// datosCargados makes CargarDatosFiltrados run once. datosSeleccionables is only set while
        /// that first run happens.
        /// </summary>
        private bool datosCargados;
        private bool datosSeleccionables;
        #endregion

        #region Controles
        private Panel pnlBotones;
        private Panel pnlGrid;
        private GarraNix gridDatos;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private Panel pnlCentral;
        private IContainer components = null;
        #endregion

        #region Propiedades públicas
        /// <summary>
        /// This stays null unless Seleccionar runs while a row is selected.
        /// </summary>
        public string MovilSeleccionado { get; private set; }

        public bool ExistenDatosSeleccionables
        {
            get { return ExistenDatosParaSeleccionar(); }
        }
        #endregion

        /// <summary>
        /// Every contacts row must have a "nombre" column. Rows with a usable phone number also
        /// need "codigo" and "tipo" columns.
        /// </summary>
        public frmSeleccionarMovil(int icodcli, DataTable contactos)
        {
            InitializeComponent();
            this.icodcli = icodcli;
            this.contactos = contactos;
        }

        private void CrearRejilla()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridCheckBox(string.Empty, SEL, false));
            columnas.Add(new ColumnaGridTexto("Nombre", NOMBRE, 100));
            columnas.Add(new ColumnaGridTexto("Número Móvil", MOVIL, 100));
            gridDatos.añadirColumnas(columnas);
            gridDatos.NombreColumnaPrincipal = NOMBRE;
            gridDatos.AutoAdjustColumnsWidthToGridWidth = true;
        }

        /// <summary>
        /// Indica si existen contactos filtrados para poder ser seleccionados.
        /// en caso de que estos contacos sean únicamente el que tiene abierto
        /// la ventana este método indicará qeu no existen.
        /// 
        /// Si el método CargarDatosFiltrados ya ha sido llamado, no se 
        /// pasará a recalcular los contactos de nuevo y se devolvera el mismo valor.
        /// </summary>
        /// <returns>True si existen datos seleccionables, false en caso contrario</returns>
        private bool ExistenDatosParaSeleccionar()
        {
            CargarDatosFiltrados();
            return datosSeleccionables;
        }

        /// <summary>
        /// Realiza un filtraje de los datos de contacto, elimina
        /// aquellos que no tienen número de móvil.
        /// Al mismo tiempo deja una fila por cada móvil que tiene un cliente.
        /// 
        /// Si este métdo es llamado más de una vez no se recalcula de nuevo
        /// los datos sino que se devuelve lo mismo.
        /// </summary>
        private void CargarDatosFiltrados()
        {
            if (datosCargados)
                return;

            datosFiltrados = new DataTable();
            datosFiltrados.Columns.Add(NOMBRE);
            datosFiltrados.Columns.Add(MOVIL);

            foreach (DataRow fila in contactos.Rows)
            {
                // One contact row can produce up to four grid rows, one for each phone column
                // holding a usable number. No check is made for repeated numbers, so the same
                // number in two columns shows up twice.
                string nombre = System.Convert.ToString(fila[NOMBRE]);
                IncluirSiEsMovilValido(datosFiltrados, fila, "telefono1", nombre);
                IncluirSiEsMovilValido(datosFiltrados, fila, "telefono2", nombre);
                IncluirSiEsMovilValido(datosFiltrados, fila, "telefono3", nombre);
                IncluirSiEsMovilValido(datosFiltrados, fila, MOVIL, nombre);
            }

            datosCargados = true;
        }

        private void IncluirSiEsMovilValido(DataTable datos, DataRow fila, string columna, string nombre)
        {
            // Phone columns missing from the table are skipped. A table with only some of
            // telefono1, telefono2, telefono3 and movil still works.
            if (!fila.Table.Columns.Contains(columna))
                return;

            string telefono = System.Convert.ToString(fila[columna]);
            if (!string.IsNullOrEmpty(telefono))
            {
                // Only numbers for which FormatearTelefono returns a non-empty string are kept.
                // The grid shows the formatted value, not the raw one.
                telefono = AuxWhatsapp.FormatearTelefono(telefono);
                if (!string.IsNullOrEmpty(telefono))
                {
                    int codigo = System.Convert.ToInt32(fila["codigo"]);
                    int tipo = System.Convert.ToInt32(fila["tipo"]);
                    
                    // Once this becomes true it stays true. For example, with icodcli 15, a table
                    // holding only the row codigo 15, tipo 0 adds that row's numbers to the grid,
                    // but datosSeleccionables stays false.
                    if (!datosSeleccionables)
                        datosSeleccionables = codigo != icodcli || tipo != 0;

                    DataRow nuevaFila = datos.NewRow();
                    nuevaFila[NOMBRE] = nombre;
                    nuevaFila[MOVIL] = telefono;
                    datos.Rows.Add(nuevaFila);
                }
            }
        }

        private void AsignarDatos()
        {
            gridDatos.FiltrarYAsignarDataSource(datosFiltrados, autoAdjustColumnsWidthToGridWidth: true);
        }

        /// <summary>
        /// The columns must exist before AsignarDatos binds the filtered table.
        /// </summary>
        private void Inicializar()
        {
            CrearRejilla();
            CargarDatosFiltrados();
            AsignarDatos();
        }

        /// <summary>
        /// MultiSelect is false, so only the first selected row can exist.
        /// </summary>
        private string NumeroSeleccionado()
        {
            if (gridDatos.SelectedRows.Count == 0)
                return null;

            return System.Convert.ToString(gridDatos.SelectedRows[0].Cells[MOVIL].Value);
        }

        private void Seleccionar()
        {
            // Setting DialogResult to None keeps the dialog open when Accept is pressed with
            // nothing selected.
            if (gridDatos.SelectedRows.Count == 0)
                DialogResult = DialogResult.None;
            else
            {
                MovilSeleccionado = NumeroSeleccionado();
                Cerrar(DialogResult.OK);
            }
        }

        #region Eventos Control
        private void frmSeleccionarMovil_Load(object sender, EventArgs e)
        {
            Inicializar();
            
            // When AppContext.AppContext.BotoneraArriba is set, the Accept and Cancel buttons are
            // placed in a bar at the top instead of the bottom panel.
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(pnlCentral, new Control[] { btnAceptar, btnCancelar }, pnlBotones: new Panel[] { pnlBotones });
        }
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Seleccionar();
        }
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        #region Eventos Rejilla
        private void gridDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header, so a double-click there selects nothing.
            if (e.RowIndex != -1)
                Seleccionar();
        }

        /// <summary>
        /// The SEL check box mirrors the single selection. Every row is cleared first, then only
        /// the selected row is marked with 1.
        /// </summary>
        private void gridDatos_SelectionChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow fila in gridDatos.Rows)
                fila.Cells[SEL].Value = 0;
            
            if (gridDatos.SelectedRows.Count > 0)
                gridDatos.SelectedRows[0].Cells[SEL].Value = 1;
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
        /// AcceptButton sends Enter to btnAceptar_Click and so to Seleccionar. btnCancelar has
        /// DialogResult.Cancel and is also the CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloAlterno = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCabecera = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloFilas = new DataGridViewCellStyle();
            this.pnlBotones = new Panel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.pnlGrid = new Panel();
            this.gridDatos = new GarraNix();
            this.pnlCentral = new Panel();
            this.pnlBotones.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((ISupportInitialize)this.gridDatos).BeginInit();
            this.pnlCentral.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Location = new Point(0, 311);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(484, 50);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(245, 5);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(149, 5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridDatos);
            this.pnlGrid.Dock = DockStyle.Fill;
            this.pnlGrid.Location = new Point(10, 10);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new Size(464, 291);
            this.pnlGrid.TabIndex = 1;
            // 
            // gridDatos
            // 
            this.gridDatos.AllowUserToAddRows = false;
            this.gridDatos.AllowUserToDeleteRows = false;
            this.gridDatos.AllowUserToOrderColumns = true;
            this.gridDatos.AllowUserToResizeRows = false;
            estiloAlterno.BackColor = Color.White;
            estiloAlterno.ForeColor = SystemColors.ControlText;
            estiloAlterno.SelectionBackColor = Color.FromArgb(145, 210, 60);
            estiloAlterno.SelectionForeColor = Color.Black;
            this.gridDatos.AlternatingRowsDefaultCellStyle = estiloAlterno;
            this.gridDatos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridDatos.BackgroundColor = Color.White;
            this.gridDatos.BorderStyle = BorderStyle.None;
            this.gridDatos.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridDatos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridDatos.Columnas = null;
            this.gridDatos.ColumnasPersonalizables = default(GarraNix.ePersonalizacionColumnas);
            this.gridDatos.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Custom;
            estiloCabecera.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecera.BackColor = SystemColors.Control;
            estiloCabecera.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            estiloCabecera.ForeColor = SystemColors.WindowText;
            estiloCabecera.SelectionBackColor = SystemColors.Highlight;
            estiloCabecera.SelectionForeColor = SystemColors.HighlightText;
            estiloCabecera.WrapMode = DataGridViewTriState.False;
            this.gridDatos.ColumnHeadersDefaultCellStyle = estiloCabecera;
            this.gridDatos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDatos.Dock = DockStyle.Fill;
            this.gridDatos.GridColor = Color.FromArgb(225, 225, 225);
            this.gridDatos.Location = new Point(0, 0);
            this.gridDatos.MultiSelect = false;
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.NombreColumnaPrincipal = "";
            this.gridDatos.ReadOnly = true;
            this.gridDatos.RowHeadersVisible = false;
            estiloFilas.BackColor = Color.White;
            estiloFilas.ForeColor = SystemColors.ControlText;
            estiloFilas.SelectionBackColor = Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = Color.Black;
            this.gridDatos.RowsDefaultCellStyle = estiloFilas;
            this.gridDatos.RowTemplate.Height = 30;
            this.gridDatos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridDatos.Size = new Size(464, 291);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 0;
            this.gridDatos.CellDoubleClick += new DataGridViewCellEventHandler(this.gridDatos_CellDoubleClick);
            this.gridDatos.SelectionChanged += new EventHandler(this.gridDatos_SelectionChanged);
            // 
            // pnlCentral
            // 
            this.pnlCentral.BackColor = Color.White;
            this.pnlCentral.Controls.Add(this.pnlGrid);
            this.pnlCentral.Dock = DockStyle.Fill;
            this.pnlCentral.Location = new Point(0, 0);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Padding = new Padding(10);
            this.pnlCentral.Size = new Size(484, 311);
            this.pnlCentral.TabIndex = 0;
            // 
            // frmSeleccionarMovil
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(484, 361);
            this.Controls.Add(this.pnlCentral);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarMovil";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Móviles";
            this.Load += new EventHandler(this.frmSeleccionarMovil_Load);
            this.pnlBotones.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((ISupportInitialize)this.gridDatos).EndInit();
            this.pnlCentral.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
