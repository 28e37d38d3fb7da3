/*
 * Handles the Laboratorista table. A private SELECT fills a DataTable for the GridView overload,
 * and the three writes each build one parameterized command. All writes go through
 * EjecutarYCerrar, so each one closes its connection whether the statement succeeds or throws, and
 * returns the affected row count.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Laboratoristas
    {
        /// <summary>
        /// Each method assigns a new ConexionBD here before opening it, so nothing carries over
        /// between calls.
        /// </summary>
        private ConexionBD conectar;

        // Obtener la lista de laboratoristas
        private DataTable grid_Laboratorista()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            SqlDataAdapter sqldata = new SqlDataAdapter(string.Format("SELECT * FROM Laboratorista"), conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        // Mostrar en el GridView
        public void grid_Laboratorista(GridView grid)
        {
            // An empty table still binds, which leaves the grid without data rows.
            grid.DataSource = grid_Laboratorista();
            grid.DataBind();
        }

        // Crear un nuevo laboratorista
        public int crear(string Nombre, string Telefono, string Correo)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("INSERT INTO Laboratorista(Nombre,Telefono,Correo) VALUES (@Nombre,@Telefono,@Correo);", conectar.conectar)
            { Connection = conectar.conectar };
            // Null arguments become empty strings before they are sent.
            cmd.Parameters.AddWithValue("@Nombre", Nombre ?? "");
            cmd.Parameters.AddWithValue("@Telefono", Telefono ?? "");
            cmd.Parameters.AddWithValue("@Correo", Correo ?? "");
            return conectar.EjecutarYCerrar(cmd);
        }

        // Actualizar un laboratorista
        public int actualizar(int ID_Laboratorista, string Nombre, string Telefono, string Correo)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("UPDATE Laboratorista set Nombre=@Nombre,Telefono=@Telefono,Correo=@Correo where ID_Laboratorista= @ID_Laboratorista;", conectar.conectar)
            { Connection = conectar.conectar };
            // The key is bound by name, so adding it first does not matter. A missing
            // ID_Laboratorista updates nothing and returns 0.
            cmd.Parameters.AddWithValue("@ID_Laboratorista", ID_Laboratorista);
            cmd.Parameters.AddWithValue("@Nombre", Nombre ?? "");
            cmd.Parameters.AddWithValue("@Telefono", Telefono ?? "");
            cmd.Parameters.AddWithValue("@Correo", Correo ?? "");
            return conectar.EjecutarYCerrar(cmd);
        }

        // Borrar un laboratorista
        public int borrar(int ID_Laboratorista)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("DELETE FROM Laboratorista where ID_Laboratorista= @ID_Laboratorista;", conectar.conectar)
            { Connection = conectar.conectar };
            // The result is the deleted row count, which is 0 when the id does not exist.
            cmd.Parameters.AddWithValue("@ID_Laboratorista", ID_Laboratorista);
            return conectar.EjecutarYCerrar(cmd);
        }
    }
}
