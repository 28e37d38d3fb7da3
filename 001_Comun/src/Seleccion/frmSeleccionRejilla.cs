/*
 * Base dialog for picking one row from a read-only grid built from the caller's columns, with an
 * optional filter box above it. Subclasses fill the grid, handle Filtrar when the filter text
 * changes, and receive the chosen row in Elegir, after which Aceptar closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;

namespace Comun.Seleccion
{
    /// <summary>
    /// Selección de una fila de una rejilla: caja de filtro opcional, la rejilla, Aceptar y Cancelar.
    /// Aceptar (o doble clic) con una fila elegida llama a Elegir y cierra con OK; sin el botón Aceptar visible
    /// la lista solo se consulta.
    /// </summary>
    public abstract class frmSeleccionRejilla : LorreVik
    {
        protected TextBox txtFiltro;
        protected GarraNix grid;
        protected Button btnAceptar;
        private Button btnCancelar;

        protected frmSeleccionRejilla(string titulo, int ancho, int alto, bool conFiltro, List<IColumnaGrid> columnas)
        {
            InitializeComponent(ancho, alto, conFiltro);
            Text = titulo;
            grid.añadirColumnas(columnas);
            grid.AutoAdjustColumnsWidthToGridWidth = true;
        }

        /// <summary>
        /// El texto con las comillas y los comodines de LIKE escapados para un RowFilter.
        /// </summary>
        public static string EscaparLike(string texto)
        {
            // Brackets are escaped first so the brackets added for % and * are not doubled. For
            // example, "50%" becomes "50[%]" and "O'Neil" becomes "O''Neil"; a null text throws.
            return texto.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
        }

        protected virtual void Filtrar(object sender, EventArgs e) { }

        protected abstract void Elegir(DataGridViewRow fila);

        private void Aceptar(object sender, EventArgs e)
        {
            int fila = grid.GetFilaSeleccionada();
            // A double-click calls this directly, so this visibility check is what stops a hidden
            // Aceptar from choosing a row.
            if (!btnAceptar.Visible || fila < 0) return;
            Elegir(grid.Rows[fila]);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent(int ancho, int alto, bool conFiltro)
        {
            int arriba = conFiltro ? 38 : 12;
            this.grid = new GarraNix();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            if (conFiltro)
            {
                this.txtFiltro = new TextBox();
                this.txtFiltro.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.txtFiltro.Location = new Point(12, 12);
                this.txtFiltro.Name = "txtFiltro";
                this.txtFiltro.Size = new Size(ancho - 24, 20);
                this.txtFiltro.TextChanged += new EventHandler(this.Filtrar);
                this.Controls.Add(this.txtFiltro);
            }
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid.Location = new Point(12, arriba);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(ancho - 24, alto - arriba - 45);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => { if (e.RowIndex >= 0) Aceptar(s, e); });
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(ancho - 168, alto - 37);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.Aceptar);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(ancho - 87, alto - 37);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionRejilla
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(ancho, alto);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
