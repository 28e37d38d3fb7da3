/*
 * Lists, inserts, updates and deletes Diagnostico rows, each call on its own newly opened
 * ConexionBD. The private query fills a DataTable for the public GridView overload. The three
 * writes pass their command to EjecutarYCerrar, which returns the affected row count and closes
 * the connection whether or not the command throws.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Diagnosticos
    {
        /// <summary>
        /// Every method resets this to a new ConexionBD, so no connection is reused between calls.
        /// </summary>
        ConexionBD conectar;
        private DataTable grid_Diagnostico()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            SqlDataAdapter sqldata = new SqlDataAdapter(string.Format("SELECT * FROM Diagnostico"), conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        // Función del grid Diagnóstico
        public void grid_Diagnostico(GridView grid)
        {
            grid.DataSource = grid_Diagnostico();
            grid.DataBind();
        }

        // Función crear
        public int crear(string Descripcion, string Fecha, int Id_Expediente)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("INSERT INTO Diagnostico(Descripcion,Fecha,Id_Expediente) VALUES (@Descripcion,@Fecha,@Id_Expediente);", conectar.conectar)
            { Connection = conectar.conectar };
            cmd.Parameters.AddWithValue("@Descripcion", Descripcion ?? "");
            // Fecha is a string, so the text goes to the server unchanged and any date conversion
            // happens there. A null becomes an empty string.
            cmd.Parameters.AddWithValue("@Fecha", Fecha ?? "");
            cmd.Parameters.AddWithValue("@Id_Expediente", Id_Expediente);
            return conectar.EjecutarYCerrar(cmd);
        }

        public int actualizar(int Id_Diagnostico, string Descripcion, string Fecha, int Id_Expediente)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("UPDATE Diagnostico set Descripcion=@Descripcion,Fecha=@Fecha,Id_Expediente=@Id_Expediente where Id_Diagnostico= @Id_Diagnostico;", conectar.conectar)
            { Connection = conectar.conectar };
            // Named binding makes the order of these Add calls irrelevant, and an Id_Diagnostico
            // that matches no row gives 0.
            cmd.Parameters.AddWithValue("@Id_Diagnostico", Id_Diagnostico);
            cmd.Parameters.AddWithValue("@Descripcion", Descripcion ?? "");
            cmd.Parameters.AddWithValue("@Fecha", Fecha ?? "");
            cmd.Parameters.AddWithValue("@Id_Expediente", Id_Expediente);
            return conectar.EjecutarYCerrar(cmd);
        }

        public int borrar(int Id_Diagnostico)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("DELETE FROM Diagnostico where Id_Diagnostico= @Id_Diagnostico;", conectar.conectar)
            { Connection = conectar.conectar };
            // Returns the number of deleted rows, which is 0 when the id is absent.
            cmd.Parameters.AddWithValue("@Id_Diagnostico", Id_Diagnostico);
            return conectar.EjecutarYCerrar(cmd);
        }
    }
}
