/*
 * Lists the company's predefined shifts in a grid that can be filtered, and turns the chosen row
 * into a full shift object. The constructor loads every shift once into a DataTable and binds the
 * grid to that table's default view. Filtrar then only changes the view's RowFilter and never
 * queries again. Elegir reads the id from the chosen row and fetches the shift by that id into
 * ObjectSeleccionado.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;

namespace Comun.Clientes.Pestañas.HorarioLaboral
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de un turno predefinido de la empresa; ObjectSeleccionado es el TurnoPredefinido elegido.
    /// </summary>
    public class frmSeleccionTurnosPredef : frmSeleccionRejilla
    {
        private const string COL_ID = "id";
        private const string COL_REFERENCIA = "referencia";
        private const string COL_DESCRIPCION = "descripcion";

        /// <summary>
        /// Filled once in the constructor. Its DefaultView is both what the grid shows and what
        /// Filtrar narrows, so filtering needs no reload.
        /// </summary>
        private readonly DataTable datos;

        /// <summary>
        /// Columna por la que se identifica el turno elegido.
        /// </summary>
        public string ClavePrincipal { get; set; } = COL_DESCRIPCION;

        /// <summary>
        /// Stays null until Elegir runs for a row.
        /// </summary>
        public object ObjectSeleccionado { get; private set; }

        public frmSeleccionTurnosPredef()
            : base("Turnos predefinidos", 500, 400, true, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Id", COL_ID, 50, false),
                new ColumnaGridTexto("Ref.", COL_REFERENCIA, 80),
                new ColumnaGridTexto("Descripción", COL_DESCRIPCION, 250),
                new ColumnaGridHora("Hora Inicio", "horaIni"),
                new ColumnaGridHora("Hora Fin", "horaFin")
            })
        {
            datos = ServicioTurnosPredefinidos.obtenerTablaTurnosPredefinidos(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa);
            grid.DataSource = datos.DefaultView;
        }

        protected override void Filtrar(object sender, EventArgs e)
        {
            string texto = EscaparLike(txtFiltro.Text);
            // An empty escaped text clears the filter and shows every row. Otherwise a row is kept
            // when referencia or descripcion contains the text: "abc" gives "referencia LIKE
            // '%abc%' OR descripcion LIKE '%abc%'".
            datos.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" :
                string.Format("{0} LIKE '%{2}%' OR {1} LIKE '%{2}%'", COL_REFERENCIA, COL_DESCRIPCION, texto);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            DataRowView row = (DataRowView)fila.DataBoundItem;
            // Only the id column of the grid row is used. The object handed back comes from the
            // service, not from the grid's columns.
            ObjectSeleccionado = ServicioTurnosPredefinidos.obtener(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, Convert.ToInt32(row[COL_ID]));
        }
    }
}
