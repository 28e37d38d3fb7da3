/*
 * Provides listing and single-row writes for the Antecedentes table. tablaAntecedentes loads all
 * rows into a DataTable that grid_Antecedentes binds to a GridView. crear, actualizar and borrar
 * each open their own ConexionBD, run one parameterized statement and close the connection before
 * returning the affected row count. The string arguments are passed as given, without the
 * empty-string fallback used by several other entity classes, and Fecha_Registro is passed as a
 * DateTime rather than as text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Nuevo_Antecedente
    {
        /// <summary>
        /// Each method gives this a new ConexionBD before use.
        /// </summary>
        private ConexionBD conectar;

        // Función para obtener todos los registros de la tabla Antecedentes
        private DataTable tablaAntecedentes()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            // Because the connection is already open, Fill leaves it open, so the CerrarConexion
            // call below is what closes it.
            SqlDataAdapter sqldata = new SqlDataAdapter("SELECT * FROM Antecedentes", conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        // Mostrar en el GridView
        public void grid_Antecedentes(GridView grid)
        {
            grid.DataSource = tablaAntecedentes();
            grid.DataBind();
        }

        // Crear un nuevo registro de antecedente
        public int crear(int Id_Expediente, string Tipo, string Descripcion, string Gravedad, DateTime Fecha_Registro)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("INSERT INTO Antecedentes (Id_Expediente, Tipo, Descripcion, Gravedad, Fecha_Registro) VALUES (@Id_Expediente, @Tipo, @Descripcion, @Gravedad, @Fecha_Registro)", conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Expediente", Id_Expediente);
            cmd.Parameters.AddWithValue("@Tipo", Tipo);
            cmd.Parameters.AddWithValue("@Descripcion", Descripcion);
            cmd.Parameters.AddWithValue("@Gravedad", Gravedad);
            // AddWithValue infers the SQL type from the DateTime value, so the date reaches the
            // server as a date rather than a string.
            cmd.Parameters.AddWithValue("@Fecha_Registro", Fecha_Registro);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        // Actualizar un registro de antecedente
        public int actualizar(int Id_Antecedente, int Id_Expediente, string Tipo, string Descripcion, string Gravedad, DateTime Fecha_Registro)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("UPDATE Antecedentes SET Id_Expediente = @Id_Expediente, Tipo = @Tipo, Descripcion = @Descripcion, Gravedad = @Gravedad, Fecha_Registro = @Fecha_Registro WHERE Id_Antecedente = @Id_Antecedente", conectar.conectar);
            // Parameters bind by name, so adding the key first is fine. If no Antecedentes row has
            // this id, the update affects 0 rows.
            cmd.Parameters.AddWithValue("@Id_Antecedente", Id_Antecedente);
            cmd.Parameters.AddWithValue("@Id_Expediente", Id_Expediente);
            cmd.Parameters.AddWithValue("@Tipo", Tipo);
            cmd.Parameters.AddWithValue("@Descripcion", Descripcion);
            cmd.Parameters.AddWithValue("@Gravedad", Gravedad);
            cmd.Parameters.AddWithValue("@Fecha_Registro", Fecha_Registro);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        // Borrar un registro de antecedente
        public int borrar(int Id_Antecedente)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("DELETE FROM Antecedentes WHERE Id_Antecedente = @Id_Antecedente", conectar.conectar);
            // The return value is the deleted row count, which is 0 when the id is not present.
            cmd.Parameters.AddWithValue("@Id_Antecedente", Id_Antecedente);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }
    }
}
