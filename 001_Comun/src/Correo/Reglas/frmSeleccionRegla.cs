/*
 * Lets the user pick stored mail rules from ServicioCorreo.obtenerReglas and recreates the chosen
 * ones for operator codOperador. An added int column "sel" holds the selection: null or 1 means
 * selected and 0 means not. Double clicks toggle it, and paint handlers draw a matching image.
 * Import walks the rows, asking for a destination folder when the action is 1 and for an account
 * for each condition. frmSeleccionCuenta gets this form as padre, and the account is read back
 * from the public cuenta property. continuarSiguiente, reset per row, makes a cancelled or failed
 * step skip that rule. At the end the parent forms are reloaded and closed.
 */
using Comun.Auxiliar;
using Comun.Correo.Seleccion;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Correo.Reglas
{
    using static Modelo.Factorias.Servicios;

    public class frmSeleccionRegla : Form
    {
        #region Propiedades
        /// <summary>
        /// Header toggle state, starting at 0; the first header double click sets 1 (all selected,
        /// as they start), the second sets 0 (none).
        /// </summary>
        private int marca;
        private string _instancia;
        public int codOperador { get; set; }
        #endregion
        public string cuenta { get; set; }

        private Button btnImportar;
        private Controles.Marco3D marco3D2;
        private Controles.Marco3D marco3D3;
        private Controles.Marco3D marco3D1;
        private DataGridView gridReglas;
        private Button btnCancelar;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewImageColumn sel;
        private DataGridViewTextBoxColumn nombreRegla;
        private System.ComponentModel.IContainer components = null;

        public frmSeleccionRegla(string instancia, int operador)
        {
            this.codOperador = operador;
            InitializeComponent();
            this._instancia = instancia;
        }

        #region Eventos
        /// <summary>
        /// Set per row in RowPrePaint and drawn over that row's first cell in RowPostPaint.
        /// </summary>
        Bitmap imagenSel = null;

        public frmSeleccionOperador padre = null;

        private bool continuarSiguiente = false;

        private void frmSeleccionRegla_Load(object sender, EventArgs e)
        {
            this.gridReglas.AutoGenerateColumns = false;
            var dt = ServicioCorreo.obtenerReglas(_instancia, codOperador);

            // The new column is DBNull in every row, which the code treats as selected, so all
            // rules start selected.
            dt.Columns.Add("sel", typeof(int));
            // With no null image the column shows nothing of its own; the check or cross is drawn
            // in RowPostPaint.
            gridReglas.Columns["sel"].DefaultCellStyle.NullValue = null;

            this.gridReglas.DataSource = dt;

        }

        private void frmSeleccionRegla_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode.ToString() == "I")
            {
                btnImportar_Click(null, null);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                btnImportar_Click(null, null);
                e.Handled = true;
            }
        }
        private void btnImportar_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in gridReglas.Rows)
            {
                continuarSiguiente = false;
                DataRow dr = ((DataRowView)row.DataBoundItem).Row;
                // Same test as the painting code, so what is imported matches what the check
                // images show.
                if ((dr["sel"] == null || dr["sel"] is DBNull) || Convert.ToInt32(dr["sel"]) == 1)
                {
                    var regla = ServicioCorreo.buscarRegla(_instancia, Convert.ToInt32(dr["id"]));

                    var condiciones = ServicioCorreo.obtenerCondicionesRegla(_instancia, regla.id);

                    // A null text means the action can't be described, and the rule is skipped
                    // with a message.
                    var textoAccion = ReglasCorreoHelper.obtenerTextoAccion(_instancia,codOperador,regla.idaccion,regla.idFolder, regla.emails);
                    if (textoAccion == null)
                    {
                        var texto = "No se ha podido importar, la regla está mal definida";
                        MessageBox.Show(texto, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        continue;
                    }
                    // Action 1 needs a folder: the picker is opened in SoloSinAsociar mode, and an
                    // empty choice skips the rule.
                    if (regla.idaccion == 1)
                    {
                        var texto = "La regla <" + regla.nombreRegla + "> tiene como acción <" + textoAccion + ">." + Environment.NewLine + Environment.NewLine +
                            "Especifique una carpeta destino para la regla.";
                        MessageBox.Show(texto, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        frmSeleccionarCarpeta.modoSeleccion modo = frmSeleccionarCarpeta.modoSeleccion.SoloSinAsociar;
                        frmSeleccionarCarpeta f = new frmSeleccionarCarpeta(_instancia,codOperador, modo, false, false, -1, null);

                        f.ShowDialog();
                        if (!String.IsNullOrEmpty(f.carpetaSeleccionada))
                        {
                            regla.idFolder = f.carpetaSeleccionada;
                        }
                        else
                        {
                            MessageBox.Show("La regla <" + regla.nombreRegla + "> no se importará", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            continue;
                        }
                    }

                    // With no idcondicion (null or 0), the rule's own condicion field is handled;
                    // otherwise each loaded condition row is handled in turn.
                    if (regla.idcondicion == null || regla.idcondicion == 0)
                    {
                        tratarCondicion(regla,null);
                    }
                    else foreach (var cond in condiciones)
                        {
                            tratarCondicion(regla,cond);
                        }

                    if (continuarSiguiente)
                        continue;

                    // The rule is assigned to the importing operator and created with the
                    // condition texts just edited.
                    regla.idoperador = codOperador;
                    ServicioCorreo.crearRegla(_instancia, regla, condiciones);
                }

            }
            // Runs after the loop however many rules were imported or skipped: it reloads the
            // grandparent's rules, then closes the parent and this form.
            if (padre != null)
            {
                if (padre.padre != null)
                    padre.padre.recargarReglas();
                padre.Close();
            }
            this.Close();
        }

        private void frmSeleccionRegla_Shown(object sender, EventArgs e)
        {
            gridReglas.Focus();
        }
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the header row (-1) of the sel column is custom-painted. It paints everything
            // except content, then a grayscale check inset 5 by 4 pixels.
            if (e.RowIndex == -1)
            {
                var grid = (DataGridView)sender;

                if (grid.Columns[e.ColumnIndex].Name == "sel")
                {
                    var imagen = Modelo.Conversores.Imagenes.MakeGrayscale(Properties.Resources.check2);

                    var rect = e.CellBounds;
                    rect.Inflate(new System.Drawing.Size(-5, -4));
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                    e.Graphics.DrawImage(imagen, rect); ;

                    e.Handled = true;
                }
            }
        }

        private void grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (imagenSel != null)
            {
                var grid = (DataGridView)sender;
                // Uses column 0 because sel is the first column added to the grid; the image is
                // inset 4 by 3 pixels.
                Rectangle rRow = grid.GetCellDisplayRectangle(0, e.RowIndex, false);
                rRow.Inflate(new System.Drawing.Size(-4, -3));
                e.Graphics.DrawImage(imagenSel, rRow);
            }

        }
        private void grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Any exception here leaves imagenSel as set for the previous row.
            try
            {
                var grid = (DataGridView)sender;
                var row = grid.Rows[e.RowIndex];
                DataRow dr = ((DataRowView)row.DataBoundItem).Row;
                // The direct int unbox works because the column was added as int.
                if ((dr["sel"] == null || dr["sel"] is DBNull) || ((int)dr["sel"]) == 1)
                    imagenSel = Properties.Resources.check2;
                else
                    imagenSel = Properties.Resources.no;

            }
            catch { }
        }
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            var grid = (DataGridView)sender;

            // A row double click flips that row: null or 1 becomes 0, and 0 becomes 1.
            if (e.RowIndex >= 0)
            {
                object v = ((DataRowView)grid.Rows[e.RowIndex].DataBoundItem).Row["sel"];

                if (v == null || v is DBNull || ((int)v)==1)
                { ((DataRowView)grid.Rows[e.RowIndex].DataBoundItem).Row["sel"] = 0; }
                else
                { ((DataRowView)grid.Rows[e.RowIndex].DataBoundItem).Row["sel"] = 1; }
                grid.Invalidate();
            }
            else
            {
                if (e.ColumnIndex == 0)
                {
                    // For example, marca 0 becomes 1 and all rows are selected; the next header
                    // double click gives 0 and all are cleared.
                    marca = (marca + 1) % 2;

                    foreach (DataGridViewRow row in grid.Rows)
                        ((DataRowView)row.DataBoundItem).Row["sel"] = marca;

                    grid.Invalidate();
                }
            }
        }
        void tratarCondicion(reglasmail regla,condicionesreglasmail condicionRegla)
        {
            int idcondicion;
            string textoCondicion;

            // Takes the condition from the condition row or, when none is given, from the rule
            // itself.
            if (condicionRegla != null)
            {
                idcondicion = condicionRegla.idcondicion;
                textoCondicion = condicionRegla.condicion;
            }
            else
            {
                idcondicion = regla.idcondicion.GetValueOrDefault();
                textoCondicion = regla.condicion;
            }
            var textoCondicionExistente = ReglasCorreoHelper.obtenerTextoCondicion(_instancia, codOperador, idcondicion, textoCondicion);
            // A null text means the condition can't be described; continuarSiguiente makes the
            // caller skip the whole rule.
            if (textoCondicionExistente == null)
            {
                var texto = "No se ha podido importar, la regla está mal definida";
                MessageBox.Show(texto, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                continuarSiguiente = true;
                return;
            }
            else
            {
                var texto = "La regla <" + regla.nombreRegla + "> tiene como condicion: " + textoCondicionExistente + "." + Environment.NewLine + Environment.NewLine +
                    "Especifique una cuenta para la regla.";
                MessageBox.Show(texto, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);

                var f = new frmSeleccionCuenta(_instancia, codOperador);
                f.padre = this;
                f.ShowDialog();
                // After frmSeleccionCuenta closes, a non-null cuenta means an account was chosen.
                if (cuenta !=null)
                {
                    try
                    {
                        // When condicionRegla is null this assignment throws, and the catch stores
                        // the account in the rule's own condicion instead.
                        condicionRegla.condicion = cuenta;
                    }
                    catch
                    {
                        regla.condicion = cuenta;
                    }
                    // Cleared so the next condition needs a fresh choice rather than reusing this
                    // one.
                    cuenta = null;
                }
                else
                {
                    MessageBox.Show("La condicion <" + regla.nombreRegla + "> no se importará", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // A cancelled account choice skips the rule through the caller's
                    // continuarSiguiente check.
                    continuarSiguiente = true;
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are added as sel then nombreRegla; the paint and double-click handlers rely on
        /// sel being column 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnImportar = new System.Windows.Forms.Button();
            this.gridReglas = new System.Windows.Forms.DataGridView();
            this.sel = new System.Windows.Forms.DataGridViewImageColumn();
            this.nombreRegla = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.marco3D3 = new Controles.Marco3D();
            this.marco3D1 = new Controles.Marco3D();
            this.marco3D2 = new Controles.Marco3D();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridReglas)).BeginInit();
            this.SuspendLayout();
            // 
            // btnImportar
            // 
            this.btnImportar.Image = Properties.Resources.boton_aceptar_24x24;
            this.btnImportar.Location = new System.Drawing.Point(51, 207);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(100, 34);
            this.btnImportar.TabIndex = 3;
            this.btnImportar.Text = "&Importar";
            this.btnImportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // gridReglas
            // 
            this.gridReglas.AllowUserToAddRows = false;
            this.gridReglas.AllowUserToDeleteRows = false;
            this.gridReglas.AllowUserToResizeRows = false;
            this.gridReglas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridReglas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridReglas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sel,
            this.nombreRegla});
            this.gridReglas.Location = new System.Drawing.Point(13, 13);
            this.gridReglas.MultiSelect = false;
            this.gridReglas.Name = "gridReglas";
            this.gridReglas.ReadOnly = true;
            this.gridReglas.RowHeadersVisible = false;
            this.gridReglas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridReglas.Size = new System.Drawing.Size(330, 169);
            this.gridReglas.StandardTab = true;
            this.gridReglas.TabIndex = 13;
            this.gridReglas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.gridReglas.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.grid_RowPrePaint);
            this.gridReglas.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.grid_RowPostPaint);
            this.gridReglas.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grid_CellPainting);
            // 
            // sel
            // 
            this.sel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.sel.HeaderText = "";
            this.sel.Name = "sel";
            this.sel.ReadOnly = true;
            this.sel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.sel.Width = 20;
            // 
            // nombreRegla
            // 
            this.nombreRegla.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nombreRegla.DataPropertyName = "nombreRegla";
            this.nombreRegla.HeaderText = "Regla";
            this.nombreRegla.Name = "nombreRegla";
            this.nombreRegla.ReadOnly = true;
            // 
            // marco3D3
            // 
            this.marco3D3.Location = new System.Drawing.Point(8, 8);
            this.marco3D3.Name = "marco3D3";
            this.marco3D3.Size = new System.Drawing.Size(340, 180);
            this.marco3D3.Style = Controles.BevelStyle.Raised;
            this.marco3D3.TabIndex = 12;
            this.marco3D3.TabStop = false;
            this.marco3D3.Text = "marco3D3";
            // 
            // marco3D1
            // 
            this.marco3D1.Location = new System.Drawing.Point(3, 3);
            this.marco3D1.Name = "marco3D1";
            this.marco3D1.Size = new System.Drawing.Size(349, 192);
            this.marco3D1.TabIndex = 10;
            this.marco3D1.TabStop = false;
            this.marco3D1.Text = "marco3D1";
            // 
            // marco3D2
            // 
            this.marco3D2.Location = new System.Drawing.Point(3, 201);
            this.marco3D2.Name = "marco3D2";
            this.marco3D2.Size = new System.Drawing.Size(349, 44);
            this.marco3D2.TabIndex = 11;
            this.marco3D2.TabStop = false;
            this.marco3D2.Text = "marco3D2";
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Image = Properties.Resources.Bajas_24x24;
            this.btnCancelar.Location = new System.Drawing.Point(194, 207);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(110, 34);
            this.btnCancelar.TabIndex = 14;
            this.btnCancelar.Text = " &Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Sel";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Width = 40;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "nombreRegla";
            this.dataGridViewTextBoxColumn1.HeaderText = "Regla";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // frmSeleccionRegla
            // 
            this.AcceptButton = this.btnImportar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 249);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.gridReglas);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.marco3D3);
            this.Controls.Add(this.marco3D1);
            this.Controls.Add(this.marco3D2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionRegla";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importar Regla";
            this.Load += new System.EventHandler(this.frmSeleccionRegla_Load);
            this.Shown += new System.EventHandler(this.frmSeleccionRegla_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridReglas)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
