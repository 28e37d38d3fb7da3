/*
 * Lists the active-directory users in a two-column grid (login, name) and returns the login of the
 * row chosen. The user list is read once in the constructor into a local DataTable, filtering only
 * changes that table's DefaultView.RowFilter, and Elegir reads the login from the bound row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar.DirectorioActivo;
using Comun.Seleccion;
using Controles.Grid;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Selección de un usuario del directorio activo; LoginSeleccionado es su nombre de inicio de sesión (SamAccountName).
    /// </summary>
    public class frmUsuariosDirectorioActivo : frmSeleccionRejilla
    {
        private const string COL_LOGIN = "login";
        private const string COL_NOMBRE = "nombre";

        /// <summary>
        /// Holds every user from the single load; filtering never reloads it.
        /// </summary>
        private readonly DataTable datos = new DataTable();

        public string LoginSeleccionado { get; private set; }

        public frmUsuariosDirectorioActivo()
            : base("Usuarios del directorio activo", 500, 400, true, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Login", COL_LOGIN, 150),
                new ColumnaGridTexto("Nombre", COL_NOMBRE, 300)
            })
        {
            datos.Columns.Add(COL_LOGIN, typeof(string));
            datos.Columns.Add(COL_NOMBRE, typeof(string));
            foreach (UsuarioDA usuario in AuxDirectorioActivo.ObtenerListaUsuarios())
                datos.Rows.Add(usuario.SamAccountName, usuario.Name);
            // The grid is bound to DefaultView, so a RowFilter set in Filtrar shows up in the grid
            // at once.
            grid.DataSource = datos.DefaultView;
        }

        protected override void Filtrar(object sender, EventArgs e)
        {
            // EscaparLike prepares the typed text for a LIKE pattern. For "ana" the filter becomes
            // "login LIKE '%ana%' OR nombre LIKE '%ana%'", and an empty text sets "" and shows
            // every row.
            string texto = EscaparLike(txtFiltro.Text);
            datos.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" :
                string.Format("{0} LIKE '%{2}%' OR {1} LIKE '%{2}%'", COL_LOGIN, COL_NOMBRE, texto);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // The row's DataBoundItem is a DataRowView from datos.DefaultView, so the login column
            // is read straight from it.
            LoginSeleccionado = Convert.ToString(((DataRowView)fila.DataBoundItem)[COL_LOGIN]);
        }
    }
}
