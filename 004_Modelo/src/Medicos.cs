/*
 * Reads and changes rows of the Medico table. A private query fills a DataTable with every row,
 * and the public overload binds it to a GridView. crear, actualizar and borrar each open a new
 * ConexionBD, run one parameterized statement with ExecuteNonQuery and then close the connection
 * with CerrarConexion. Every write returns the number of rows it affected, so a caller can treat 0
 * as a miss.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Medicos
    {
        /// <summary>
        /// Each method stores its own new ConexionBD here, so the field only reflects the latest
        /// call.
        /// </summary>
        ConexionBD conectar;

        // Función para obtener todos los registros de Medico
        private DataTable grid_Medico()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            // string.Format with no arguments returns the same text, so the query is a fixed
            // SELECT * FROM Medico.
            SqlDataAdapter sqldata = new SqlDataAdapter(string.Format("SELECT * FROM Medico"), conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        // Mostrar en el GridView
        public void grid_Medico(GridView grid)
        {
            // This re-reads the whole table on each call, so the grid shows the current contents
            // of Medico.
            grid.DataSource = grid_Medico();
            grid.DataBind();
        }

        // Crear un nuevo registro
        public int crear(string Nombre, string Apellido_P, string Apellido_M, string Especialidad, string Telefono, string correo, int Id_Resultados)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("INSERT INTO Medico(Nombre,Apellido_P,Apellido_M,Especialidad,Telefono,correo,Id_Resultados) VALUES (@Nombre,@Apellido_P,@Apellido_M,@Especialidad,@Telefono,@correo,@Id_Resultados);", conectar.conectar)
            { Connection = conectar.conectar };
            // All six text fields fall back to an empty string when null. Id_Resultados is an int
            // and is sent as given.
            cmd.Parameters.AddWithValue("@Nombre", Nombre ?? "");
            cmd.Parameters.AddWithValue("@Apellido_P", Apellido_P ?? "");
            cmd.Parameters.AddWithValue("@Apellido_M", Apellido_M ?? "");
            cmd.Parameters.AddWithValue("@Especialidad", Especialidad ?? "");
            cmd.Parameters.AddWithValue("@Telefono", Telefono ?? "");
            cmd.Parameters.AddWithValue("@correo", correo ?? "");
            cmd.Parameters.AddWithValue("@Id_Resultados", Id_Resultados);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        // Actualizar un registro
        public int actualizar(int Id_Medico, string Nombre, string Apellido_P, string Apellido_M, string Especialidad, string Telefono, string correo, int Id_Resultados)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("UPDATE Medico set Nombre=@Nombre,Apellido_P=@Apellido_P,Apellido_M=@Apellido_M,Especialidad=@Especialidad,Telefono=@Telefono,correo=@correo,Id_Resultados=@Id_Resultados where Id_Medico= @Id_Medico;", conectar.conectar)
            { Connection = conectar.conectar };
            // SqlClient matches parameters by name, so @Id_Medico can be added before the SET
            // values. For example, an update with an Id_Medico that no row has returns 0.
            cmd.Parameters.AddWithValue("@Id_Medico", Id_Medico);
            cmd.Parameters.AddWithValue("@Nombre", Nombre ?? "");
            cmd.Parameters.AddWithValue("@Apellido_P", Apellido_P ?? "");
            cmd.Parameters.AddWithValue("@Apellido_M", Apellido_M ?? "");
            cmd.Parameters.AddWithValue("@Especialidad", Especialidad ?? "");
            cmd.Parameters.AddWithValue("@Telefono", Telefono ?? "");
            cmd.Parameters.AddWithValue("@correo", correo ?? "");
            cmd.Parameters.AddWithValue("@Id_Resultados", Id_Resultados);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        // Borrar un registro
        public int borrar(int Id_Medico)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("DELETE FROM Medico where Id_Medico= @Id_Medico;", conectar.conectar)
            { Connection = conectar.conectar };
            // Returns how many Medico rows were deleted, or 0 if none had this id.
            cmd.Parameters.AddWithValue("@Id_Medico", Id_Medico);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }
    }
}
