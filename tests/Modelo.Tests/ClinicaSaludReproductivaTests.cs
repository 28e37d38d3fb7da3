/*
 * Runs one patient through create, update and delete against a SQL Server fixture bound to port
 * 1433. The same GridView is refilled after each step, so what it shows matches what the database
 * now holds.
 */
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Xunit;

namespace Modelo.Tests
{
    public class ClinicaSaludReproductivaTests
    {
        [Fact]
        public void PacienteCreadoActualizadoYBorradoSeVeEnElGrid()
        {
            // The stand-in as ConexionBD's connection string names it: localhost,1433 with its own login.
            using (new ServidorSqlFixture(1433, "sa:<password>"))
            {
                var pacientes = new Nuevo_Paciente();
                var grid = new GridView();

                Assert.Equal(1, pacientes.crear("Ana", "Garcia", "Lopez", "1990-05-14", "F", "600111222", "ana@ejemplo.es"));
                pacientes.grid_Paciente_Nuevo(grid);
                // The grid's data source is a DataTable. Its single row supplies the Id_Paciente
                // that the update and delete below use.
                DataRow fila = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single();
                Assert.Equal(new[] { "Ana", "Garcia", "Lopez" }, grid.Rows.Cast<GridViewRow>().Single().Cells.Cast<TableCell>().Skip(1).Take(3).Select(c => c.Text));

                int id = (int)fila["Id_Paciente"];
                Assert.Equal(1, pacientes.actualizar(id, "Ana Maria", "Garcia", "Lopez", "1990-05-14", "F", "600333444", "ana@ejemplo.es"));
                pacientes.grid_Paciente_Nuevo(grid);
                // Cell 1 holds the first name and cell 6 the phone, so both changed fields are
                // checked on the one remaining row.
                Assert.Equal(new[] { "Ana Maria", "600333444" }, grid.Rows.Cast<GridViewRow>().Single().Cells.Cast<TableCell>().Where((c, i) => i == 1 || i == 6).Select(c => c.Text));

                Assert.Equal(1, pacientes.borrar(id));
                pacientes.grid_Paciente_Nuevo(grid);
                Assert.Empty(grid.Rows.Cast<GridViewRow>());
            }
        }
    }
}
