/*
 * Lets the user edit a case file's recoveries directly in a grid, with Alta and Baja buttons above
 * it. CargarDatos stores the context and case keys, builds the columns once and binds the
 * DataTable returned by ServicioExpedientes. Alta inserts an empty recovery dated today and
 * reloads. Baja asks for confirmation and deletes by fecha and linea. Each finished cell edit is
 * committed to its row and sent to actualizarRecobros with both the current and the original row
 * values. AcceptChanges then makes the saved values the new baseline for the next edit.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Recobros del expediente (tabla recobros). Las filas se editan en la rejilla: fecha,
    /// concepto y salida se guardan al terminar la edición de la celda.
    /// </summary>
    public class pnlPestañaRecobros : UserControl
    {
        public enum EstiloBotones { SoloTexto = 0, SoloImagen = 1 };

        private string instancia;
        private int numEmpresa;
        private Operador operador;
        private int inumexp;
        private int iyear;
        /// <summary>
        /// The table bound to the grid. AcceptChanges is called on it after each update so that its
        /// Original versions match what was last saved.
        /// </summary>
        private DataTable datos;
        /// <summary>
        /// Guards CrearRejilla so that calling CargarDatos again does not add the columns a second
        /// time.
        /// </summary>
        private bool rejillaCreada = false;

        private GarraNix grid;
        private FlowLayoutPanel pnlBotones;
        private Button btnAlta;
        private Button btnBaja;

        /// <summary>
        /// The setter writes to btnAlta and btnBaja, which exist from the constructor on. With
        /// SoloImagen the text is cleared and the resource images are shown; with SoloTexto the
        /// text is restored and the images are removed.
        /// </summary>
        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloTexto;
        [DefaultValue(EstiloBotones.SoloTexto)]
        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                _estiloBotonesGrid = value;
                bool soloImagen = value == EstiloBotones.SoloImagen;
                btnAlta.Text = soloImagen ? "" : "Alta";
                btnBaja.Text = soloImagen ? "" : "Baja";
                btnAlta.Image = soloImagen ? Properties.Resources.btn_altas : null;
                btnBaja.Image = soloImagen ? Properties.Resources.btn_bajas : null;
            }
        }

        public pnlPestañaRecobros()
        {
            grid = new GarraNix();
            pnlBotones = new FlowLayoutPanel();
            btnAlta = new Button();
            btnBaja = new Button();
            SuspendLayout();

            btnAlta.Text = "Alta";
            btnAlta.AutoSize = true;
            btnAlta.Click += (s, e) => Alta();
            btnBaja.Text = "Baja";
            btnBaja.AutoSize = true;
            btnBaja.Click += (s, e) => Baja();

            pnlBotones.Dock = DockStyle.Top;
            pnlBotones.AutoSize = true;
            pnlBotones.Controls.Add(btnAlta);
            pnlBotones.Controls.Add(btnBaja);

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.BackgroundColor = Color.White;
            grid.BorderStyle = BorderStyle.None;
            grid.CellEndEdit += grid_CellEndEdit;

            // The Fill grid is added before the Top button panel, so the panel takes its strip and
            // the grid fills the remaining space.
            Controls.Add(grid);
            Controls.Add(pnlBotones);
            Name = "pnlPestañaRecobros";
            ResumeLayout(false);
            PerformLayout();
        }

        public void CargarDatos(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.inumexp = inumexp;
            this.iyear = iyear;

            CrearRejilla();
            CargarTabla();
        }

        private void CrearRejilla()
        {
            // Returns early on repeat calls, so the columns, registry key and main column are set
            // up only on the first load.
            if (rejillaCreada) return;
            grid.ClaveRegistro = "Comun\\EditarExpediente\\gridRecobros";
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridFecha("Fecha", "fecha", 80, true, false));
            columnas.Add(new ColumnaGridTexto("Concepto", "concepto", 300, true, false));
            // Salida is explicitly made editable, alongside fecha and concepto, matching the three
            // fields saved on cell edit.
            columnas.Add(new ColumnaGridMoneda("Salida", "salida", 90) { SoloLectura = false });
            columnas.Add(new ColumnaGridTexto("", "linea", 30, false));
            grid.añadirColumnas(columnas);
            grid.NombreColumnaPrincipal = "concepto";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaCreada = true;
        }

        private void CargarTabla()
        {
            // Each load replaces datos with a fresh table, which drops any uncommitted edits in
            // the old one.
            datos = ServicioExpedientes.obtenerRecobrosExpediente(instancia, numEmpresa, inumexp, iyear);
            grid.DataSource = datos;
        }

        /// <summary>
        /// Null when there is no current row or its bound item is not a DataRowView. Every caller
        /// checks for this.
        /// </summary>
        private DataRowView FilaSeleccionada => grid.CurrentRow?.DataBoundItem as DataRowView;

        /// <summary>
        /// Builds the entity from one row version. For example, if salida goes from 10.00 to 12.50,
        /// Current carries 12.50 and Original carries 10.00. A DBNull salida becomes null instead
        /// of failing in Convert.ToDecimal.
        /// </summary>
        private recobros CrearRecobro(DataRowView fila, DataRowVersion version)
        {
            return new recobros()
            {
                inumexp = inumexp,
                iyear = iyear,
                fecha = Convert.ToDateTime(fila.Row["fecha", version]),
                linea = Convert.ToInt32(fila.Row["linea", version]),
                concepto = Convert.ToString(fila.Row["concepto", version]),
                salida = fila.Row["salida", version] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(fila.Row["salida", version])
            };
        }

        private void Alta()
        {
            // Only the case keys, today's date and an empty concept are set. The reload afterwards
            // brings back the stored row, including its linea.
            ServicioExpedientes.crearRecobros(instancia, numEmpresa, new recobros() { inumexp = inumexp, iyear = iyear, fecha = DateTime.Today, concepto = "" });
            CargarTabla();
        }

        private void Baja()
        {
            DataRowView fila = FilaSeleccionada;
            if (fila == null) return;
            if (!Comun.Auxiliar.MessageBoxHelper.Confirm("¿Estás seguro de que deseas eliminar el elemento seleccionado?")) return;
            // fecha and linea from the selected row, together with the case keys, identify the
            // recovery to delete.
            ServicioExpedientes.eliminarRecobros(instancia, numEmpresa, inumexp, iyear, Convert.ToDateTime(fila["fecha"]), Convert.ToInt32(fila["linea"]));
            CargarTabla();
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataRowView fila = FilaSeleccionada;
            if (fila == null) return;
            // EndEdit pushes the pending DataRowView edit into the DataRow. Without it, RowState
            // would not yet show Modified.
            fila.EndEdit();
            // Ending an edit without changing any value leaves the row unchanged, so no update is
            // sent.
            if (fila.Row.RowState != DataRowState.Modified) return;
            ServicioExpedientes.actualizarRecobros(instancia, numEmpresa, CrearRecobro(fila, DataRowVersion.Current), CrearRecobro(fila, DataRowVersion.Original));
            // After this, Original equals the saved values, so the next edit of the same row is
            // compared against what is now stored.
            datos.AcceptChanges();
        }
    }
}
