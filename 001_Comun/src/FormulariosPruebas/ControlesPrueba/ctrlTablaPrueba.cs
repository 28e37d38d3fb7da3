/*
 * User control that lays out a test-form table from pruebastablacelda rows in a TableLayoutPanel
 * under a title label. The constructor uses the cells already attached to the control row, or
 * loads them through ServicioPruebasForms when celdas is null. CrearCeldas then sizes the grid
 * from the largest row and column indexes. Row 0 and column 0 become plain header labels. Every
 * other cell gets an input control chosen by its tipo and is wrapped in a celdaTablaPrueba kept in
 * Celdas.
 */
using Controles;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPruebasForms;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.FormulariosPruebas.ControlesPrueba
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Tabla de un formulario de pruebas: cabeceras de filas y columnas y una celda por valor
    /// </summary>
    public class ctrlTablaPrueba : UserControl, ICtrlControlPrueba
    {
        /// <summary>
        /// Pixel height of every table row; it also feeds the control's total height.
        /// </summary>
        private const int ALTO_FILA = 30;

        private readonly ContextoUsu contexto;
        private Label lblTitulo;
        private TableLayoutPanel tabla;

        public pruebascontrolesformulario PruebasControl { get; private set; }

        /// <summary> Celdas de datos de la tabla </summary>
        public List<celdaTablaPrueba> Celdas { get; private set; }

        public ctrlTablaPrueba(ContextoUsu contexto, pruebascontrolesformulario pruebascontrol)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.PruebasControl = pruebascontrol;
            this.Celdas = new List<celdaTablaPrueba>();
            lblTitulo.Text = pruebascontrol.titulo;
            // Only a null list triggers a load by control id. An empty list is used as is and
            // yields an empty table.
            CrearCeldas(pruebascontrol.celdas ?? ServicioPruebasForms.ObtenerCeldasTabla(contexto, pruebascontrol.id));
        }

        public Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba ObtenerTipoControlPrueba()
        {
            return Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.TABLA;
        }

        private void CrearCeldas(List<pruebastablacelda> celdas)
        {
            // Indexes are zero-based, so the counts are max + 1: cells up to fila 3 and columna 2
            // give 4 rows and 3 columns. An index with no cell leaves an empty slot.
            int filas = celdas.Count == 0 ? 0 : celdas.Max(c => c.fila) + 1;
            int columnas = celdas.Count == 0 ? 0 : celdas.Max(c => c.columna) + 1;

            tabla.SuspendLayout();
            tabla.ColumnCount = columnas;
            tabla.RowCount = filas;
            // Every column gets an equal share of the width, e.g. 25% each with 4 columns. With 0
            // columns the loop never runs.
            for (int col = 0; col < columnas; col++)
                tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columnas));
            for (int fila = 0; fila < filas; fila++)
                tabla.RowStyles.Add(new RowStyle(SizeType.Absolute, ALTO_FILA));

            foreach (pruebastablacelda celda in celdas)
            {
                // Header cells show only their etiqueta and are never added to Celdas.
                if (celda.fila == 0 || celda.columna == 0)
                {
                    tabla.Controls.Add(new Label { Text = celda.etiqueta, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, celda.columna, celda.fila);
                    continue;
                }
                celdaTablaPrueba celdaPrueba = new celdaTablaPrueba(celda, CrearControlCelda(celda));
                celdaPrueba.Dock = DockStyle.Fill;
                Celdas.Add(celdaPrueba);
                tabla.Controls.Add(celdaPrueba, celda.columna, celda.fila);
            }
            tabla.Height = filas * ALTO_FILA;
            // Recomputed so the parent gets the whole table. With 4 rows that is 4*30 + 20 (label)
            // + 6 (padding 3+3) = 146 pixels.
            this.Height = lblTitulo.Height + tabla.Height + Padding.Vertical;
            tabla.ResumeLayout(true);
        }

        /// <summary>
        /// Las celdas desplegables ofrecen los valores guardados para esa celda (tabla pruebastablacelda, campo celda + id).
        /// </summary>
        private Control CrearControlCelda(pruebastablacelda celda)
        {
            // A tipo outside the cases below falls to default and gets an empty Label, so that
            // cell takes no input.
            switch ((Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoCeldaTabla)celda.tipo)
            {
                case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoCeldaTabla.Texto:
                    return new TextBox();
                case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoCeldaTabla.Numerico:
                    return new NumericTextBox();
                case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoCeldaTabla.Combo:
                    ComboBox combo = new ComboBox();
                    // Options are the user values stored under table pruebastablacelda and key
                    // "celda" plus the cell id, e.g. key celda12 for cell id 12.
                    combo.Items.AddRange(ServicioComun.obtenerCombovaloresUsu(contexto.instancia, contexto.numEmpresa, "pruebastablacelda", "celda" + celda.id).Select(v => (object)v.valor).ToArray());
                    return combo;
                default:
                    return new Label();
            }
        }

        private void InitializeComponent()
        {
            this.lblTitulo = new Label();
            this.tabla = new TableLayoutPanel();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = DockStyle.Top;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(740, 20);
            this.lblTitulo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabla
            // 
            this.tabla.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tabla.Dock = DockStyle.Top;
            this.tabla.Name = "tabla";
            this.tabla.TabIndex = 0;
            // 
            // ctrlTablaPrueba
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.tabla);
            this.Controls.Add(this.lblTitulo);
            this.Name = "ctrlTablaPrueba";
            this.Padding = new Padding(20, 3, 20, 3);
            this.Size = new Size(740, 80);
            this.ResumeLayout(false);
        }
    }
}
