/*
 * Handles the Prescripciones table, where each row stores three ids, three dates, Observaciones
 * and Estado. tablaPrescripciones loads all rows into a DataTable that grid_Prescripciones binds
 * to a GridView. crear, actualizar and borrar each open a new ConexionBD, run one parameterized
 * statement with ExecuteNonQuery, close the connection with CerrarConexion and return the affected
 * row count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Nuevo_Prescripcion
    {
        /// <summary>
        /// Every method replaces this with a new ConexionBD before use.
        /// </summary>
        private ConexionBD conectar;

        // Función para obtener todos los registros de la tabla Prescripciones
        private DataTable tablaPrescripciones()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            // The open connection is handed to the adapter, so Fill reads with it and leaves it
            // open for CerrarConexion to close.
            SqlDataAdapter sqldata = new SqlDataAdapter("SELECT * FROM Prescripciones", conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        // Mostrar en el GridView
        public void grid_Prescripciones(GridView grid)
        {
            grid.DataSource = tablaPrescripciones();
            grid.DataBind();
        }

        // Crear un nuevo registro de prescripción
        public int crear(int Id_Expediente, int Id_Medico, int Id_Tratamiento, DateTime Fecha_Prescripcion, DateTime Fecha_Inicio, DateTime Fecha_Fin, string Observaciones, string Estado)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("INSERT INTO Prescripciones (Id_Expediente, Id_Medico, Id_Tratamiento, Fecha_Prescripcion, Fecha_Inicio, Fecha_Fin, Observaciones, Estado) VALUES (@Id_Expediente, @Id_Medico, @Id_Tratamiento, @Fecha_Prescripcion, @Fecha_Inicio, @Fecha_Fin, @Observaciones, @Estado)", conectar.conectar);
            // The three ids are sent as given, and whether they refer to existing rows is left to
            // the database.
            cmd.Parameters.AddWithValue("@Id_Expediente", Id_Expediente);
            cmd.Parameters.AddWithValue("@Id_Medico", Id_Medico);
            cmd.Parameters.AddWithValue("@Id_Tratamiento", Id_Tratamiento);
            // The dates are DateTime values, so AddWithValue sends them as typed dates.
            // Fecha_Inicio and Fecha_Fin are not compared, so an end before the start is passed
            // through as is.
            cmd.Parameters.AddWithValue("@Fecha_Prescripcion", Fecha_Prescripcion);
            cmd.Parameters.AddWithValue("@Fecha_Inicio", Fecha_Inicio);
            cmd.Parameters.AddWithValue("@Fecha_Fin", Fecha_Fin);
            // Observaciones and Estado are passed as given, without the empty-string fallback that
            // several other classes use.
            cmd.Parameters.AddWithValue("@Observaciones", Observaciones);
            cmd.Parameters.AddWithValue("@Estado", Estado);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        // Actualizar un registro de prescripción
        public int actualizar(int Id_Prescripcion, int Id_Expediente, int Id_Medico, int Id_Tratamiento, DateTime Fecha_Prescripcion, DateTime Fecha_Inicio, DateTime Fecha_Fin, string Observaciones, string Estado)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("UPDATE Prescripciones SET Id_Expediente = @Id_Expediente, Id_Medico = @Id_Medico, Id_Tratamiento = @Id_Tratamiento, Fecha_Prescripcion = @Fecha_Prescripcion, Fecha_Inicio = @Fecha_Inicio, Fecha_Fin = @Fecha_Fin, Observaciones = @Observaciones, Estado = @Estado WHERE Id_Prescripcion = @Id_Prescripcion", conectar.conectar);
            // All nine parameters are matched by name, so adding the key first is fine. An
            // Id_Prescripcion with no row returns 0.
            cmd.Parameters.AddWithValue("@Id_Prescripcion", Id_Prescripcion);
            cmd.Parameters.AddWithValue("@Id_Expediente", Id_Expediente);
            cmd.Parameters.AddWithValue("@Id_Medico", Id_Medico);
            cmd.Parameters.AddWithValue("@Id_Tratamiento", Id_Tratamiento);
            cmd.Parameters.AddWithValue("@Fecha_Prescripcion", Fecha_Prescripcion);
            cmd.Parameters.AddWithValue("@Fecha_Inicio", Fecha_Inicio);
            cmd.Parameters.AddWithValue("@Fecha_Fin", Fecha_Fin);
            cmd.Parameters.AddWithValue("@Observaciones", Observaciones);
            cmd.Parameters.AddWithValue("@Estado", Estado);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        // Borrar un registro de prescripción
        public int borrar(int Id_Prescripcion)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("DELETE FROM Prescripciones WHERE Id_Prescripcion = @Id_Prescripcion", conectar.conectar);
            // Returns how many prescriptions were deleted, or 0 when the id does not exist.
            cmd.Parameters.AddWithValue("@Id_Prescripcion", Id_Prescripcion);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }
    }
}
