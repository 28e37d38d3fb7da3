/*
 * Lists and edits rows of the Permisos table. tablaPermisos fills a DataTable with every row for
 * grid_Permisos to bind. crear, actualizar and borrar each open a new ConexionBD, run one
 * parameterized statement, close the connection and return the affected row count. Nombre and
 * Descripcion are passed without an empty-string fallback, and Codigo is passed as an int.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Nuevo_Permiso
    {
        /// <summary>
        /// Every method assigns a fresh ConexionBD here before it opens a connection.
        /// </summary>
        private ConexionBD conectar;

        // Función para obtener todos los registros de la tabla Permisos
        private DataTable tablaPermisos()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            SqlDataAdapter sqldata = new SqlDataAdapter("SELECT * FROM Permisos", conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        // Mostrar en el GridView
        public void grid_Permisos(GridView grid)
        {
            // Each bind triggers a new query, so the grid reflects the table at the moment of the
            // call.
            grid.DataSource = tablaPermisos();
            grid.DataBind();
        }

        // Crear un nuevo registro de permiso
        public int crear(string nombre, string descripcion, int codigo)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("INSERT INTO Permisos (Nombre, Descripcion, Codigo) VALUES (@Nombre, @Descripcion, @Codigo)", conectar.conectar);
            cmd.Parameters.AddWithValue("@Nombre", nombre);
            cmd.Parameters.AddWithValue("@Descripcion", descripcion);
            // codigo is an int, so AddWithValue sends it as an integer parameter.
            cmd.Parameters.AddWithValue("@Codigo", codigo);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        // Actualizar un registro de permiso
        public int actualizar(int Id_Permiso, string nombre, string descripcion, int codigo)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("UPDATE Permisos SET Nombre = @Nombre, Descripcion = @Descripcion, Codigo = @Codigo WHERE Id_Permiso = @Id_Permiso", conectar.conectar);
            // Parameters are matched by name, so the key can be added first. An Id_Permiso with no
            // row gives 0.
            cmd.Parameters.AddWithValue("@Id_Permiso", Id_Permiso);
            cmd.Parameters.AddWithValue("@Nombre", nombre);
            cmd.Parameters.AddWithValue("@Descripcion", descripcion);
            cmd.Parameters.AddWithValue("@Codigo", codigo);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        // Borrar un registro de permiso
        public int borrar(int Id_Permiso)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("DELETE FROM Permisos WHERE Id_Permiso = @Id_Permiso", conectar.conectar);
            // Returns the number of deleted rows, which is 0 when the id is absent.
            cmd.Parameters.AddWithValue("@Id_Permiso", Id_Permiso);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }
    }
}
