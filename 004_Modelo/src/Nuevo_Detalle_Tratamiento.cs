/*
 * Manages rows of Detalles_Tratamiento. The private query loads every row into a DataTable, which
 * the public overload of the same name binds to a GridView. crear, actualizar and borrar each open
 * a new ConexionBD, run one parameterized statement and then close it with CerrarConexion. Each
 * write returns the affected row count, which is 0 when an update or delete matches no id.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Nuevo_Detalle_Tratamiento
    {
        /// <summary>
        /// Holds the connection wrapper of the most recent call, since every method assigns a new
        /// one first.
        /// </summary>
        private ConexionBD conectar;

        // Obtener la lista de detalles de tratamiento
        private DataTable grid_Detalles_Tratamiento()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            SqlDataAdapter sqldata = new SqlDataAdapter("SELECT * FROM Detalles_Tratamiento", conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        // Mostrar en el GridView
        public void grid_Detalles_Tratamiento(GridView grid)
        {
            // Overload resolution picks the private parameterless method, which queries the
            // database again on every bind.
            grid.DataSource = grid_Detalles_Tratamiento();
            grid.DataBind();
        }

        // Crear un nuevo detalle de tratamiento
        public int crear(int Id_Tratamiento, string Frecuencia, string Duracion_Dias, string Instrucciones_Especificas)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            // The two literals are joined with + into one statement. The space at the end of the
            // first part keeps the column list and VALUES apart.
            SqlCommand cmd = new SqlCommand(
                "INSERT INTO Detalles_Tratamiento (Id_Tratamiento, Frecuencia, Duracion_Dias, Instrucciones_Especificas) " +
                "VALUES (@Id_Tratamiento, @Frecuencia, @Duracion_Dias, @Instrucciones_Especificas);",
                conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Tratamiento", Id_Tratamiento);
            cmd.Parameters.AddWithValue("@Frecuencia", Frecuencia ?? "");
            // Duracion_Dias is a string here, so a null is sent as an empty string like the other
            // text fields, and any numeric conversion is left to the server.
            cmd.Parameters.AddWithValue("@Duracion_Dias", Duracion_Dias ?? "");
            cmd.Parameters.AddWithValue("@Instrucciones_Especificas", Instrucciones_Especificas ?? "");
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        // Actualizar un detalle de tratamiento
        public int actualizar(int Id_Detalle_Tratamiento, int Id_Tratamiento, string Frecuencia, string Duracion_Dias, string Instrucciones_Especificas)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand(
                "UPDATE Detalles_Tratamiento SET Id_Tratamiento=@Id_Tratamiento, Frecuencia=@Frecuencia, Duracion_Dias=@Duracion_Dias, Instrucciones_Especificas=@Instrucciones_Especificas " +
                "WHERE Id_Detalle_Tratamiento=@Id_Detalle_Tratamiento;",
                conectar.conectar);
            // This is bound by name, so adding it before the SET values does not change the
            // result.
            cmd.Parameters.AddWithValue("@Id_Detalle_Tratamiento", Id_Detalle_Tratamiento);
            cmd.Parameters.AddWithValue("@Id_Tratamiento", Id_Tratamiento);
            cmd.Parameters.AddWithValue("@Frecuencia", Frecuencia ?? "");
            cmd.Parameters.AddWithValue("@Duracion_Dias", Duracion_Dias ?? "");
            cmd.Parameters.AddWithValue("@Instrucciones_Especificas", Instrucciones_Especificas ?? "");
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        // Borrar un detalle de tratamiento
        public int borrar(int Id_Detalle_Tratamiento)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand(
                "DELETE FROM Detalles_Tratamiento WHERE Id_Detalle_Tratamiento = @Id_Detalle_Tratamiento;",
                conectar.conectar);
            // Deleting an id that no row has returns 0.
            cmd.Parameters.AddWithValue("@Id_Detalle_Tratamiento", Id_Detalle_Tratamiento);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }
    }
}
