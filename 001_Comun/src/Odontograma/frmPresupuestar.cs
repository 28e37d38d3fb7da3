/*
 * Lists the odontogram's treatment history entries that are not yet invoiced in a multi-select
 * grid and returns the chosen ones as entities. The four-argument constructor fills a DataTable
 * and a dictionary keyed by id in the same loop, so every grid row has a matching entity. The
 * five-argument constructor builds on it and only adds a preselection. Elegir turns the selected
 * rows back into entities through that dictionary and stores them in ListadoActuaciones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Odontogramas.Enums;
using Modelo.Servicios.ServicioOdontogramas;

namespace Comun.Odontograma
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Tratamientos del odontograma sin facturar; con Cobro, Aceptar devuelve en
    /// ListadoActuaciones los seleccionados para cobrarlos.
    /// </summary>
    public class frmPresupuestar : frmSeleccionRejilla
    {
        private const string COL_ID = "id";

        /// <summary>
        /// Backs the grid; its column names are the same strings passed to the grid columns in the
        /// base constructor call.
        /// </summary>
        private readonly DataTable tabla = new DataTable();
        /// <summary>
        /// Maps each listed row's id to its entity, so Elegir can return entities rather than rows.
        /// </summary>
        private readonly Dictionary<int, segodont> tratamientos = new Dictionary<int, segodont>();

        public bool Cobro { get; set; }
        public List<segodont> ListadoActuaciones { get; private set; } = new List<segodont>();

        public frmPresupuestar(ContextoUsu contexto, odontograma odontograma, bool presupuesto, segodont tratamiento)
            : this(contexto, odontograma, contexto.numEmpresa, presupuesto)
        {
            if (tratamiento == null)
                return;
            // ClearSelection runs first so that only the row whose id equals tratamiento.id ends
            // up selected; if no row matches, nothing is selected.
            grid.ClearSelection();
            foreach (DataGridViewRow fila in grid.Rows)
            {
                if (Convert.ToInt32(((DataRowView)fila.DataBoundItem)[COL_ID]) == tratamiento.id)
                    fila.Selected = true;
            }
        }

        public frmPresupuestar(ContextoUsu contexto, odontograma odontograma, int numEmpresa, bool presupuesto)
            : base("Tratamientos", 620, 420, false, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Id", COL_ID, 40, false),
                new ColumnaGridFecha("Fecha", "fechaAlta", 80, true),
                new ColumnaGridTexto("Diente", "diente", 50),
                new ColumnaGridTexto("Tratamiento", "concepto", 330),
                new ColumnaGridMoneda("Importe", "importe", 80)
            })
        {
            grid.MultiSelect = true;
            tabla.Columns.Add(COL_ID, typeof(int));
            tabla.Columns.Add("fechaAlta", typeof(DateTime));
            tabla.Columns.Add("diente", typeof(int));
            tabla.Columns.Add("concepto", typeof(string));
            tabla.Columns.Add("importe", typeof(decimal));
            foreach (segodont dont in ServicioOdontogramas.obtenerListaHistorial(contexto.instancia, numEmpresa, odontograma.id, TipoHistorialOdont.Tratamiento, ModuloOdontologico.Odontograma))
            {
                // A null facturado counts as 0, meaning not invoiced; any non-zero value keeps the
                // entry out of both the table and the dictionary.
                if ((dont.facturado ?? 0) != 0)
                    continue;
                tratamientos[dont.id] = dont;
                // A null importe is stored as DBNull because a DataRow column does not take a null
                // reference.
                tabla.Rows.Add(dont.id, dont.fechaAlta, dont.diente, dont.concepto, (object)dont.importe ?? DBNull.Value);
            }
            grid.DataSource = tabla.DefaultView;
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // Ignores the row passed in and takes every selected row, reading its id from the
            // bound DataRowView; for example, rows with ids 7 and 12 selected give a list of those
            // two entities, in SelectedRows order.
            ListadoActuaciones = grid.SelectedRows.Cast<DataGridViewRow>()
                .Select(f => tratamientos[Convert.ToInt32(((DataRowView)f.DataBoundItem)[COL_ID])])
                .ToList();
        }
    }
}
