/*
 * Editor block for a table in the test-form editor. The grid is kept as a list of
 * pruebastablacelda records, where row 0 holds column headers, column 0 holds row headers and cell
 * (0,0) is never stored; row and column counts are derived from the highest indices. Every change
 * (adding a row or column, removing a header, editing a label or type) updates that list, and then
 * PintarTabla rebuilds all cell controls from it. On Load the list is taken from PruebasControl,
 * or created, and shared with it.
 */
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPruebasForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.FormulariosPruebas.ControlesEdicion
{
    /// <summary>
    /// Bloque de tabla del editor de formularios de pruebas: título, cabeceras de filas y columnas
    /// y tipo de cada celda. La fila 0 y la columna 0 son las cabeceras.
    /// </summary>
    public class pnlControlTabla : UserControl, IPnlControlPrueba
    {
        public int Numero { get; set; }
        public pruebascontrolesformulario PruebasControl { get; set; }

        public string TituloPorDefecto { get => "Nueva Tabla" + (Numero > 1 ? Numero.ToString() : null); }

        private pnlTituloControl pnlTitulo;
        private FlowLayoutPanel pnlBotones;
        private Button btnAñadirFila;
        private Button btnAñadirColumna;
        private TableLayoutPanel tabla;

        /// <summary>
        /// Null until Load runs; it is the same list instance as PruebasControl.celdas when one is
        /// set, so edits reach the entity directly.
        /// </summary>
        private List<pruebastablacelda> celdas;

        public pnlControlTabla()
        {
            InitializeComponent();
        }

        public string ObtenerTitulo()
        {
            String titulo = pnlTitulo.Titulo;
            if (Cadenas.strVacio(titulo)) titulo = TituloPorDefecto;
            return titulo;
        }

        public ServicioPruebasForms.TipoControlPrueba ObtenerTipoControlPrueba()
        {
            return ServicioPruebasForms.TipoControlPrueba.TABLA;
        }

        public ServicioPruebasForms.TipoCampoPrueba ObtenerSubtipoControlPrueba()
        {
            return ServicioPruebasForms.TipoCampoPrueba.Texto;
        }

        public void IncluirDatosAdicionalesControl(pruebascontrolesformulario pruebascontrol)
        {
            pruebascontrol.celdas = celdas;
        }

        /// <summary>
        /// Counts come from the highest index plus one, e.g. cells up to fila 2 give 3 rows; an
        /// empty list still counts as 1.
        /// </summary>
        private int Filas => celdas.Count == 0 ? 1 : celdas.Max(c => c.fila) + 1;
        private int Columnas => celdas.Count == 0 ? 1 : celdas.Max(c => c.columna) + 1;

        private pruebastablacelda ObtenerCelda(int fila, int col)
        {
            pruebastablacelda celda = celdas.FirstOrDefault(c => c.fila == fila && c.columna == col);
            // Missing cells are created on demand and added to the list; body cells default to
            // Texto and header cells to Vacio.
            if (celda == null)
            {
                celda = new pruebastablacelda { fila = fila, columna = col, tipo = (fila > 0 && col > 0) ? (int)ServicioPruebasForms.TipoCeldaTabla.Texto : (int)ServicioPruebasForms.TipoCeldaTabla.Vacio };
                celdas.Add(celda);
            }
            return celda;
        }

        private void PintarTabla()
        {
            tabla.SuspendLayout();
            // The old cell controls are disposed before clearing, since Clear only detaches them.
            foreach (Control control in tabla.Controls.Cast<Control>().ToList())
                control.Dispose();
            tabla.Controls.Clear();
            tabla.ColumnStyles.Clear();
            tabla.RowStyles.Clear();

            int filas = Filas, columnas = Columnas;
            tabla.ColumnCount = columnas;
            tabla.RowCount = filas;
            for (int col = 0; col < columnas; col++)
                tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columnas));
            for (int fila = 0; fila < filas; fila++)
                tabla.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));

            for (int fila = 0; fila < filas; fila++)
            {
                for (int col = 0; col < columnas; col++)
                {
                    // The corner cell gets a control with no backing record.
                    pruebastablacelda celda = (fila == 0 && col == 0) ? null : ObtenerCelda(fila, col);
                    celdaTablaEdicion control = new celdaTablaEdicion(fila, col, celda);
                    control.Etiqueta = celda?.etiqueta;
                    control.Dock = DockStyle.Fill;
                    control.CambioEtiqueta += CambioEtiqueta;
                    control.CambioSeleccion += CambioSeleccion;
                    control.EliminacionCelda += EliminacionCelda;
                    tabla.Controls.Add(control, col, fila);
                }
            }
            // Each row is a fixed 40 px, so the block grows with the rows, e.g. 3 rows make the
            // table 120 px tall.
            tabla.Height = filas * 40;
            Height = pnlTitulo.Height + pnlBotones.Height + tabla.Height + 10;
            tabla.ResumeLayout(true);
        }

        private void CambioEtiqueta(int fila, int col, string etiqueta)
        {
            ObtenerCelda(fila, col).etiqueta = etiqueta;
        }

        private void CambioSeleccion(int fila, int col, ServicioPruebasForms.TipoCeldaTabla tipoSel)
        {
            ObtenerCelda(fila, col).tipo = (int)tipoSel;
        }

        /// <summary>
        /// Quitar una cabecera de columna quita la columna entera, y una de fila la fila entera; las
        /// siguientes se desplazan.
        /// </summary>
        private void EliminacionCelda(int fila, int col)
        {
            // Removing needs more than two columns (or rows), so at least one header and one body
            // column (or row) always remain; any other cell returns without a repaint.
            if (fila == 0 && col > 0 && Columnas > 2)
            {
                celdas.RemoveAll(c => c.columna == col);
                // Later indices shift down by one, e.g. removing column 1 of 4 leaves columns 1
                // and 2 holding the old 2 and 3.
                celdas.Where(c => c.columna > col).ToList().ForEach(c => c.columna--);
            }
            else if (col == 0 && fila > 0 && Filas > 2)
            {
                celdas.RemoveAll(c => c.fila == fila);
                celdas.Where(c => c.fila > fila).ToList().ForEach(c => c.fila--);
            }
            else return;
            PintarTabla();
        }

        private void btnAñadirFila_Click(object sender, EventArgs e)
        {
            // The new row index is the current count; creating its cells for every existing column
            // makes Filas grow by one before the repaint.
            int fila = Filas;
            for (int col = 0; col < Columnas; col++)
                if (col > 0 || fila > 0) ObtenerCelda(fila, col);
            PintarTabla();
        }

        private void btnAñadirColumna_Click(object sender, EventArgs e)
        {
            int col = Columnas;
            for (int fila = 0; fila < Filas; fila++)
                ObtenerCelda(fila, col);
            PintarTabla();
        }

        private void pnlControlTabla_Load(object sender, EventArgs e)
        {
            pnlTitulo.Titulo = PruebasControl?.titulo ?? TituloPorDefecto;
            pnlTitulo.ControlPadre = this;

            celdas = PruebasControl?.celdas ?? new List<pruebastablacelda>();
            // When the entity had no cell list, the new one is assigned back so both refer to the
            // same instance.
            if (PruebasControl != null)
                PruebasControl.celdas = celdas;
            // A fresh table starts as 2 x 2: one column header, one row header and one body cell.
            if (celdas.Count == 0)
            {
                ObtenerCelda(0, 1);
                ObtenerCelda(1, 0);
                ObtenerCelda(1, 1);
            }
            PintarTabla();
        }

        private void InitializeComponent()
        {
            this.pnlTitulo = new Comun.FormulariosPruebas.ControlesEdicion.pnlTituloControl();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAñadirFila = new System.Windows.Forms.Button();
            this.btnAñadirColumna = new System.Windows.Forms.Button();
            this.tabla = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitulo
            // 
            this.pnlTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(0, 0);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(740, 56);
            this.pnlTitulo.TabIndex = 0;
            this.pnlTitulo.Titulo = "";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAñadirFila);
            this.pnlBotones.Controls.Add(this.btnAñadirColumna);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Padding = new System.Windows.Forms.Padding(17, 0, 0, 0);
            this.pnlBotones.Size = new System.Drawing.Size(740, 32);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnAñadirFila
            // 
            this.btnAñadirFila.Name = "btnAñadirFila";
            this.btnAñadirFila.Size = new System.Drawing.Size(110, 26);
            this.btnAñadirFila.TabIndex = 0;
            this.btnAñadirFila.Text = "Añadir fila";
            this.btnAñadirFila.Click += new System.EventHandler(this.btnAñadirFila_Click);
            // 
            // btnAñadirColumna
            // 
            this.btnAñadirColumna.Name = "btnAñadirColumna";
            this.btnAñadirColumna.Size = new System.Drawing.Size(110, 26);
            this.btnAñadirColumna.TabIndex = 1;
            this.btnAñadirColumna.Text = "Añadir columna";
            this.btnAñadirColumna.Click += new System.EventHandler(this.btnAñadirColumna_Click);
            // 
            // tabla
            // 
            this.tabla.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tabla.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabla.Name = "tabla";
            this.tabla.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.tabla.TabIndex = 2;
            // 
            // pnlControlTabla
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabla);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlTitulo);
            this.Name = "pnlControlTabla";
            this.Size = new System.Drawing.Size(740, 170);
            this.Load += new System.EventHandler(this.pnlControlTabla_Load);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
