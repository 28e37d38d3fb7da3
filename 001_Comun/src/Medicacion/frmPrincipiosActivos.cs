/*
 * Selection dialog over the active-ingredient catalogue. The whole table is loaded once in the
 * constructor and bound through its DefaultView, which is then narrowed each time the base dialog
 * calls Filtrar. When the base calls Elegir with the chosen row, that row's description is stored
 * in PActivo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;

namespace Comun.Medicacion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de un principio activo del catálogo (ArtPActivos); PActivo es su descripción.
    /// </summary>
    public class frmPrincipiosActivos : frmSeleccionRejilla
    {
        private const string COL_ID = "id";
        private const string COL_DESCRIPCION = "descripcion";

        private readonly DataTable datos;

        public string PActivo { get; private set; }

        /// <summary>
        /// Texto ya tecleado en el campo; filtra la lista al abrir.
        /// </summary>
        public string txtIniTecleado
        {
            get { return txtFiltro.Text; }
            set
            {
                // Null becomes an empty string; the caret is then moved to the end so typing
                // continues after the preset text.
                txtFiltro.Text = value ?? string.Empty;
                txtFiltro.SelectionStart = txtFiltro.Text.Length;
            }
        }

        public frmPrincipiosActivos(string instancia, int numEmpresa)
            : base("Principios activos", 450, 400, true, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Id", COL_ID, 50, false),
                new ColumnaGridTexto("Principio activo", COL_DESCRIPCION, 350)
            })
        {
            datos = ServicioArticulos.ObtenerPrincipiosActivos(instancia);
            grid.DataSource = datos.DefaultView;
        }

        protected override void Filtrar(object sender, EventArgs e)
        {
            // The text is escaped before it is placed inside the quoted LIKE pattern, so quotes
            // and wildcards in it cannot break the filter.
            string texto = EscaparLike(txtFiltro.Text);
            // Guards against calls made before the constructor assigns datos. Empty text clears
            // the filter; otherwise the text may appear anywhere in the description.
            if (datos != null)
                datos.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" : string.Format("{0} LIKE '%{1}%'", COL_DESCRIPCION, texto);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // Reads the value from the bound DataRowView rather than from a grid cell, so column
            // order and visibility do not matter.
            PActivo = Convert.ToString(((DataRowView)fila.DataBoundItem)[COL_DESCRIPCION]);
        }
    }
}
