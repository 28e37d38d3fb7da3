/*
 * Maintains the Roles table: it binds all roles to a GridView and inserts, updates or deletes a
 * role by Id_Rol. Each call opens and closes its own ConexionBD, and the write calls report the
 * affected row count.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Nuevo_Rol
    {
        ConexionBD conectar;

        /// <summary>
        /// Loads every Roles row into a disconnected DataTable, which stays usable after the
        /// connection is closed.
        /// </summary>
        private DataTable tablaRoles()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM Roles", conectar.conectar);
            adapter.Fill(tabla);

            conectar.CerrarConexion();
            return tabla;
        }

        public void grid_Roles(GridView grid)
        {
            grid.DataSource = tablaRoles();
            grid.DataBind();
        }

        /// <summary>
        /// Id_Rol is left out of the column list, so its value comes from the table definition. The
        /// call normally returns 1 for the inserted row.
        /// </summary>
        public int crear(string nombre, string descripcion)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("INSERT INTO Roles (Nombre, Descripcion) VALUES (@Nombre, @Descripcion)", conectar.conectar);
            cmd.Parameters.AddWithValue("@Nombre", nombre);
            cmd.Parameters.AddWithValue("@Descripcion", descripcion);

            int resultado = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();

            return resultado;
        }

        /// <summary>
        /// Both Nombre and Descripcion are overwritten. An Id_Rol that matches no row changes
        /// nothing and returns 0.
        /// </summary>
        public int actualizar(int Id_Rol, string nombre, string descripcion)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("UPDATE Roles SET Nombre = @Nombre, Descripcion = @Descripcion WHERE Id_Rol = @Id_Rol", conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Rol", Id_Rol);
            cmd.Parameters.AddWithValue("@Nombre", nombre);
            cmd.Parameters.AddWithValue("@Descripcion", descripcion);

            int resultado = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();

            return resultado;
        }

        public int borrar(int Id_Rol)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("DELETE FROM Roles WHERE Id_Rol = @Id_Rol", conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Rol", Id_Rol);

            // Execution is delegated to ConexionBD.EjecutarYCerrar, and its result is returned as
            // is.
            return conectar.EjecutarYCerrar(cmd);
        }
    }
}
