/*
 * Keeps laboratory result records in Resultados_Laboratorio. It binds them to a GridView and
 * inserts, updates or deletes them by Id_Resultados. Text arguments that arrive as null are stored
 * as empty strings. Each method opens and closes its own ConexionBD, and the write methods return
 * the affected row count.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace Modelo
{
    public class Resultados_Laboratorios
    {
        ConexionBD conectar;

        /// <summary>
        /// This private parameterless overload loads the table. The public overload of the same
        /// name, which takes a GridView, calls it and binds the result.
        /// </summary>
        private DataTable grid_Resultados_Laboratorio()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            // string.Format with no arguments returns the query text unchanged.
            SqlDataAdapter mid_Resultados_Labratorio = new SqlDataAdapter(string.Format("SELECT * FROM Resultados_Laboratorio"), conectar.conectar);
            mid_Resultados_Labratorio.Fill(tabla);

            conectar.CerrarConexion();
            return tabla;
        }

        /// <summary>
        /// Overload resolution picks the private parameterless method here, because no argument is
        /// passed.
        /// </summary>
        public void grid_Resultados_Laboratorio(GridView grid)
        {
            grid.DataSource = grid_Resultados_Laboratorio();
            grid.DataBind();
        }

        public int crear(string Tipo_Estudio, int Id_Paciente, int ID_Laboratorista, string Resultados, string fecha)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("INSERT INTO " +
                "Resultados_Laboratorio(Tipo_Estudio,Id_Paciente,ID_Laboratorista,Resultados,fecha) " +
                "VALUES (@Tipo_Estudio,@Id_Paciente,@ID_Laboratorista,@Resultados,@fecha);",
                conectar.conectar);
            // The ?? operator replaces a null Tipo_Estudio with an empty string, so the column
            // receives "" rather than a null value. Resultados and fecha are handled the same way.
            cmd.Parameters.AddWithValue("@Tipo_Estudio", Tipo_Estudio ?? string.Empty);
            cmd.Parameters.AddWithValue("@Id_Paciente", Id_Paciente);
            cmd.Parameters.AddWithValue("@ID_Laboratorista", ID_Laboratorista);
            cmd.Parameters.AddWithValue("@Resultados", Resultados ?? string.Empty);
            cmd.Parameters.AddWithValue("@fecha", fecha ?? string.Empty);
            // Assigns the same connection that was already passed to the constructor.
            cmd.Connection = conectar.conectar;
            int resultado = cmd.ExecuteNonQuery();

            conectar.CerrarConexion();

            return resultado;
        }

        /// <summary>
        /// Every column except Id_Resultados is overwritten with the arguments, and null text is
        /// stored as empty strings. The method returns 0 when the id matches no row.
        /// </summary>
        public int actualizar(int Id_Resultados, string Tipo_Estudio, int Id_Paciente, int ID_Laboratorista, string Resultados, string fecha)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("UPDATE Resultados_Laboratorio " +
                "set Tipo_Estudio=@Tipo_Estudio,Id_Paciente=@Id_Paciente,ID_Laboratorista=@ID_Laboratorista,Resultados=@Resultados,fecha=@fecha where Id_Resultados= @Id_Resultados;",
                conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Resultados", Id_Resultados);
            cmd.Parameters.AddWithValue("@Tipo_Estudio", Tipo_Estudio ?? string.Empty);
            cmd.Parameters.AddWithValue("@Id_Paciente", Id_Paciente);
            cmd.Parameters.AddWithValue("@ID_Laboratorista", ID_Laboratorista);
            cmd.Parameters.AddWithValue("@Resultados", Resultados ?? string.Empty);
            cmd.Parameters.AddWithValue("@fecha", fecha ?? string.Empty);
            cmd.Connection = conectar.conectar;
            int resultado = cmd.ExecuteNonQuery();

            conectar.CerrarConexion();

            return resultado;
        }

        public int borrar(int Id_Resultados)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            // The id is formatted into the SQL text instead of being passed as a parameter.
            // Because it is an int, 42 gives "... where Id_Resultados= 42;".
            SqlCommand cmd = new SqlCommand(string.Format("DELETE FROM Resultados_Laboratorio where Id_Resultados= {0};",
                Id_Resultados),
                conectar.conectar);
            cmd.Connection = conectar.conectar;
            int resultado = cmd.ExecuteNonQuery();

            conectar.CerrarConexion();

            return resultado;
        }

    }
}
