/*
 * Works on the Expediente table. The private query loads all rows into a DataTable that the public
 * overload binds to a GridView, and crear, actualizar and borrar each send one parameterized
 * statement on a newly opened ConexionBD. crear and actualizar run ExecuteNonQuery and then call
 * CerrarConexion. borrar uses EjecutarYCerrar, whose finally block closes the connection even when
 * the delete throws. Each write returns its affected row count.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Expedientes
    {
        /// <summary>
        /// Every method replaces this before use, so it holds only the latest call's connection.
        /// </summary>
        ConexionBD conectar;
        private DataTable grid_Expediente()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            SqlDataAdapter sqldata = new SqlDataAdapter(string.Format("SELECT * FROM Expediente"), conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        // Función del grid Expediente
        public void grid_Expediente(GridView grid)
        {
            grid.DataSource = grid_Expediente();
            grid.DataBind();
        }

        // Función crear
        public int crear(string Historial_Clinico, int Id_Paciente, int Id_Medico)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("INSERT INTO Expediente(Historial_Clinico,Id_Paciente,Id_Medico) VALUES (@Historial_Clinico,@Id_Paciente,@Id_Medico);", conectar.conectar)
            { Connection = conectar.conectar };
            // A null Historial_Clinico is stored as an empty string, and the two ids are passed
            // without any check.
            cmd.Parameters.AddWithValue("@Historial_Clinico", Historial_Clinico ?? "");
            cmd.Parameters.AddWithValue("@Id_Paciente", Id_Paciente);
            cmd.Parameters.AddWithValue("@Id_Medico", Id_Medico);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        public int actualizar(int Id_Expediente, string Historial_Clinico, int Id_Paciente, int Id_Medico)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("UPDATE Expediente set Historial_Clinico=@Historial_Clinico,Id_Paciente=@Id_Paciente,Id_Medico=@Id_Medico where Id_Expediente= @Id_Expediente;", conectar.conectar)
            { Connection = conectar.conectar };
            // This is bound by name, so its position before the SET values is harmless. If no row
            // has this id, the result is 0.
            cmd.Parameters.AddWithValue("@Id_Expediente", Id_Expediente);
            cmd.Parameters.AddWithValue("@Historial_Clinico", Historial_Clinico ?? "");
            cmd.Parameters.AddWithValue("@Id_Paciente", Id_Paciente);
            cmd.Parameters.AddWithValue("@Id_Medico", Id_Medico);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        public int borrar(int Id_Expediente)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("DELETE FROM Expediente where Id_Expediente= @Id_Expediente;", conectar.conectar)
            { Connection = conectar.conectar };
            cmd.Parameters.AddWithValue("@Id_Expediente", Id_Expediente);
            // Unlike in crear and actualizar, the close here runs even if the delete fails.
            return conectar.EjecutarYCerrar(cmd);
        }
    }
}
