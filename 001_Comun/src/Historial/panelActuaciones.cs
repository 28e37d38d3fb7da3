/*
 * User control showing a read-only grid of actuations fetched from the history service for a bono,
 * a medication line or a client's related actuations. Each load method stores the context, builds
 * the columns once, and hands the table to MostrarDatos. MostrarDatos binds it, marks data as
 * loaded and reapplies the text filter. The filter box narrows rows through the table's
 * DefaultView, and moving the selection copies the row's notas column into the notes box. A "No
 * existen datos" label takes the grid's place when a loaded table shows no rows.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Rejilla de solo lectura con las actuaciones de un bono o de una medicación del cliente.
    /// Las notas de la actuación seleccionada se ven debajo cuando NotasVisibles.
    /// </summary>
    public class panelActuaciones : UserControl
    {
        /// <summary>
        /// Only the control background and the empty-data label colour change with the style; the
        /// grid keeps its white background.
        /// </summary>
        public enum EEstilo
        {
            Claro,
            Oscuro
        }

        private ContextoUsu contexto;
        private GarraNix gridActuaciones;
        private TextBox txtFiltro;
        private TextBox txtNotas;
        private Label lblNoExistenDatos;
        private DataTable _datos;
        /// <summary>
        /// Guards CrearRejilla so the columns are added once, however many times the panel is
        /// initialised or reloaded.
        /// </summary>
        private bool _rejillaInicializada = false;

        /// <summary>
        /// Set only by MostrarDatos. While it is false the empty-data label stays hidden, so a
        /// panel never loaded shows a blank grid rather than the label.
        /// </summary>
        [DefaultValue(false)]
        public bool DatosCargados { get; set; }

        private EEstilo _estilo = EEstilo.Claro;
        [DefaultValue(EEstilo.Claro)]
        public EEstilo Estilo
        {
            get { return _estilo; }
            // Writes to lblNoExistenDatos, which the constructor creates first, so the setter
            // works from the designer or from code.
            set
            {
                _estilo = value;
                switch (_estilo)
                {
                    case EEstilo.Oscuro:
                        BackColor = Color.FromArgb(64, 64, 64);
                        lblNoExistenDatos.ForeColor = Color.White;
                        break;
                    case EEstilo.Claro:
                    default:
                        BackColor = Color.White;
                        lblNoExistenDatos.ForeColor = Color.DimGray;
                        break;
                }
            }
        }

        /// <summary>
        /// Hiding the box does not clear its text, so a filter typed earlier stays applied.
        /// </summary>
        [DefaultValue(true)]
        public bool FiltrosVisibles
        {
            get { return txtFiltro.Visible; }
            set { txtFiltro.Visible = value; }
        }

        private bool _mostrarEtiquetaNoExistenDatos = true;
        [DefaultValue(true)]
        public bool MostrarEtiquetaNoExistenDatos
        {
            get { return _mostrarEtiquetaNoExistenDatos; }
            set
            {
                // The label is recomputed at once so the change shows without a reload.
                _mostrarEtiquetaNoExistenDatos = value;
                MostrarEtiqueta();
            }
        }

        [DefaultValue(true)]
        public bool NotasVisibles
        {
            get { return txtNotas.Visible; }
            set { txtNotas.Visible = value; }
        }

        /// <summary>
        /// Controls added later are docked first, so the filter box takes the top and the notes box
        /// the bottom before the grid and label share the rest. Both of those are Fill, so
        /// MostrarEtiqueta decides which one is in front.
        /// </summary>
        public panelActuaciones()
        {
            gridActuaciones = new GarraNix();
            txtFiltro = new TextBox();
            txtNotas = new TextBox();
            lblNoExistenDatos = new Label();
            SuspendLayout();

            gridActuaciones.AllowUserToAddRows = false;
            gridActuaciones.AllowUserToDeleteRows = false;
            gridActuaciones.ReadOnly = true;
            gridActuaciones.RowHeadersVisible = false;
            gridActuaciones.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridActuaciones.BackgroundColor = Color.White;
            gridActuaciones.BorderStyle = BorderStyle.None;
            gridActuaciones.Dock = DockStyle.Fill;
            gridActuaciones.Name = "gridActuaciones";
            gridActuaciones.SelectionChanged += gridActuaciones_SelectionChanged;

            txtFiltro.Dock = DockStyle.Top;
            txtFiltro.Name = "txtFiltro";
            txtFiltro.TextChanged += txtFiltro_TextChanged;

            txtNotas.Dock = DockStyle.Bottom;
            txtNotas.Multiline = true;
            txtNotas.ReadOnly = true;
            txtNotas.ScrollBars = ScrollBars.Vertical;
            txtNotas.Height = 60;
            txtNotas.Name = "txtNotas";

            lblNoExistenDatos.AutoSize = false;
            lblNoExistenDatos.Dock = DockStyle.Fill;
            lblNoExistenDatos.TextAlign = ContentAlignment.MiddleCenter;
            lblNoExistenDatos.Text = "No existen datos";
            lblNoExistenDatos.Name = "lblNoExistenDatos";
            lblNoExistenDatos.Visible = false;

            Controls.Add(lblNoExistenDatos);
            Controls.Add(gridActuaciones);
            Controls.Add(txtNotas);
            Controls.Add(txtFiltro);
            Name = "panelActuaciones";
            Size = new Size(800, 240);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Lets the columns exist before any data is loaded; calling it again keeps the existing
        /// columns.
        /// </summary>
        public void Inicializar(ContextoUsu contexto)
        {
            this.contexto = contexto;
            CrearRejilla();
        }

        private void CrearRejilla()
        {
            if (_rejillaInicializada)
                return;

            gridActuaciones.ClaveRegistro = @"Comun\Historial\panelActuaciones";
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // Columns bind by field name, so every table passed to MostrarDatos must use these
            // names for the cells to fill.
            columnas.Add(new ColumnaGridFecha("Fecha", "dfechaact", 80, true));
            columnas.Add(new ColumnaGridTexto("Actuación", "sactuacion", 250));
            columnas.Add(new ColumnaGridTexto("Usuario", "usuario", 100));
            columnas.Add(new ColumnaGridTexto("Hora Inicio", "horainiact", 70));
            columnas.Add(new ColumnaGridTexto("Hora Final", "horafinact", 70));
            columnas.Add(new ColumnaGridTexto("Tiempo", "tiempo", 60));
            columnas.Add(new ColumnaGridFecha("Fecha Realización", "fecharealizacion", 80, false));
            gridActuaciones.añadirColumnas(columnas);
            gridActuaciones.NombreColumnaPrincipal = "sactuacion";
            gridActuaciones.AutoAdjustColumnsWidthToGridWidth = true;
            _rejillaInicializada = true;
        }

        /// <summary>
        /// Each loader replaces the stored context, builds the columns if needed and replaces the
        /// whole data source.
        /// </summary>
        public void cargarDatosHistorialBonos(ContextoUsu contexto, int idbono)
        {
            this.contexto = contexto;
            CrearRejilla();
            MostrarDatos(ServicioHistorial.obtenerActuacionesDeBono(contexto.instancia, contexto.numEmpresa, idbono));
        }

        public void cargarDatosHistorialMedicacion(ContextoUsu contexto, int icodcli, int linea)
        {
            this.contexto = contexto;
            CrearRejilla();
            MostrarDatos(ServicioHistorial.obtenerActuacionesMedicacion(contexto.instancia, contexto.numEmpresa, icodcli, linea, false));
        }

        public void cargarDatosHistorialRelacionado(ContextoUsu contexto, int icodcli)
        {
            this.contexto = contexto;
            CrearRejilla();
            MostrarDatos(ServicioHistorial.obtenerActuacionesRelacionadas(contexto.instancia, contexto.numEmpresa, icodcli));
        }

        /// <summary>
        /// DatosCargados is set before AplicarFiltro because the label check inside it needs to see
        /// that data has arrived.
        /// </summary>
        private void MostrarDatos(DataTable datos)
        {
            _datos = datos;
            gridActuaciones.DataSource = _datos;
            DatosCargados = true;
            AplicarFiltro();
        }

        private void MostrarEtiqueta()
        {
            // Counts grid rows after filtering, so a filter that matches nothing also shows the
            // label, not only an empty table.
            bool sinDatos = _datos == null || gridActuaciones.Rows.Count == 0;
            lblNoExistenDatos.Visible = _mostrarEtiquetaNoExistenDatos && sinDatos && DatosCargados;
            if (lblNoExistenDatos.Visible) lblNoExistenDatos.BringToFront();
            else gridActuaciones.BringToFront();
        }

        private void AplicarFiltro()
        {
            // Before any load there is no table, so typing in the filter box does nothing.
            if (_datos == null) return;
            // The typed text is passed through EscaparLike before it goes into the LIKE
            // expression. For example, "ana" gives sactuacion LIKE '%ana%' OR usuario LIKE
            // '%ana%', and an empty box clears the filter.
            string texto = Comun.Seleccion.frmSeleccionRejilla.EscaparLike(txtFiltro.Text);
            _datos.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" : $"sactuacion LIKE '%{texto}%' OR usuario LIKE '%{texto}%'";
            MostrarEtiqueta();
        }

        private void txtFiltro_TextChanged(object sender, EventArgs e)
        {
            AplicarFiltro();
        }

        private void gridActuaciones_SelectionChanged(object sender, EventArgs e)
        {
            // Cleared first, so the box stays empty when there is no current row or the table has
            // no notas column.
            txtNotas.Text = "";
            // Convert.ToString turns a DBNull note into an empty string.
            if (gridActuaciones.CurrentRow?.DataBoundItem is DataRowView fila && fila.Row.Table.Columns.Contains("notas"))
                txtNotas.Text = Convert.ToString(fila["notas"]);
        }
    }
}
