/*
 * Tests for agenda events, for clearing finished actions off the agenda, and for task-list styles.
 * Each test writes through the services or DAOs, or with raw SQL, against company `Empresa`'s
 * database. It then reads the result back through the same services or with plain queries. The
 * class shares the "SqlServer" collection with the other database test classes, and xUnit does not
 * run tests of one collection in parallel.
 */
using System;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class AgendaTests
    {
        /// <summary>
        /// Reuses the company number from ClientesTests, so every database test class addresses the
        /// same company database.
        /// </summary>
        private const int Empresa = ClientesTests.Empresa;

        [Fact]
        public void CitaDeUnUsuarioChocaConOtraQueSeSolapaEnSuAgenda()
        {
            // A fixed start makes the exact start, end and reminder values comparable below.
            var inicio = new DateTime(2024, 5, 6, 10, 0, 0);

            // Books a half-hour appointment from 10:00 to 10:30. The queries below expect it on
            // user "3"'s agenda and not on user "4"'s.
            string eventid = ServicioAgenda.crearCitaLlamada(null, Empresa, inicio, inicio.AddMinutes(30), new DateTime(2024, 5, 1), 3,
                false, "Traer la escritura", "Cita con HUGO PRIETO", "Despacho 2", 4, false, (decimal?)null);

            // The 10:15–10:45 window overlaps 10:00–10:30, so exactly one row must come back.
            // Assert.Single fails on none or on several.
            DataRow cita = Assert.Single(ServicioAgenda.obtenerEventosUsuario(null, Empresa, inicio.AddMinutes(15), inicio.AddMinutes(45), "3").Rows.Cast<DataRow>());
            Assert.Equal(eventid, cita["eventid"]);
            Assert.Equal("Cita con HUGO PRIETO", cita["subject"]);
            Assert.Equal(inicio, cita["startdatetime"]);
            Assert.Equal(inicio.AddMinutes(30), cita["enddatetime"]);
            Assert.Equal("Cita/Llamada", cita["eventtypename"]);
            // The same window for user "4" must be empty, so events are filtered by their user and
            // not only by time.
            Assert.Empty(ServicioAgenda.obtenerEventosUsuario(null, Empresa, inicio.AddMinutes(15), inicio.AddMinutes(45), "4").Rows);
            // 10:31 starts after the 10:30 end, so a window that does not overlap must find
            // nothing.
            Assert.Empty(ServicioAgenda.obtenerEventosUsuario(null, Empresa, inicio.AddMinutes(31), inicio.AddMinutes(60), "3").Rows);
            // As the appointment editor reads it back before showing or saving it again.
            Assert.Equal(inicio.AddMinutes(-30), ServicioAgenda.obtenerEvento(null, Empresa, eventid).reminderdate);
        }

        /// <summary>
        /// For a named instance, a user's finished case and client actions up to a date are taken off the agenda
        /// of the instance's company database.
        /// </summary>
        [Fact]
        public void LasActuacionesRealizadasDeUnaInstanciaConNombreSeQuitanDeLaAgenda()
        {
            // Connection string of company `Empresa` under the instance named "despacho", where
            // the DAOs below must act.
            string empresa = ObtenerConfiguracion.getConexionEmpresa("despacho", Empresa);
            // The rows are marked as on the agenda and done, for user 3, and dated 6 May, before
            // the 31 May cutoff used below.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO segexp (inumexp, iyear, dfechaact, linea, agenda, acturealizada, subusu) VALUES (1, 2024, '20240506', 1, 1, 1, 3)");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO segcli (icodcli, dfechaact, linea, agenda, acturealizada, subusu) VALUES (1, '20240506', 1, 1, 1, 3)");

            Modelo.Factorias.FactoriaDAOs.HistorialExpedientesDAO.EliminarAgendaRzdAnterioresAFecha("despacho", Empresa, new[] { 3 }, new DateTime(2024, 5, 31));
            Modelo.Factorias.FactoriaDAOs.HistorialClientesDAO.EliminarAgendaRzdAnterioresAFecha("despacho", Empresa, new[] { 3 }, new DateTime(2024, 5, 31));

            // The SELECTs have no WHERE, so they read whichever row comes first. They expect
            // `agenda` reset from 1 to 0.
            Assert.Equal(0, Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT agenda FROM segexp")));
            Assert.Equal(0, Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT agenda FROM segcli")));
        }

        /// <summary>
        /// Two users of one task list each give a task a style: each sees the task once, with the style they gave it.
        /// </summary>
        [Fact]
        public void CadaUsuarioDeUnaListaDeTareasVeLaTareaUnaVezConSuEstilo()
        {
            int idLista = ServicioGestorTareas.crearListaTareas(null, Empresa, new gestorlistatareas { nombre = "Pendientes" }, 3, null);
            int idTarea = ServicioGestorTareas.crearTarea(null, Empresa, new gestortarea { origen = "cli", orden = 1 }, idLista);
            // Both styles point at the same task and list. Only the user and `negrita` differ, so
            // a join on styles could return the task twice.
            ServicioGestorTareas.crearEstilo(null, Empresa, new gestortareaestilo { usuario = 3, idTarea = idTarea, idLista = idLista, negrita = true });
            ServicioGestorTareas.crearEstilo(null, Empresa, new gestortareaestilo { usuario = 4, idTarea = idTarea, idLista = idLista, negrita = false });

            // Read for user 4. Assert.Single checks that the other user's style does not add a
            // second row.
            DataRow tarea = Assert.Single(ServicioGestorTareas.obtenerTareas(null, Empresa, idLista, 4, false, "I").Rows.Cast<DataRow>());

            // User 4 gave `negrita = false`, so a true value here would mean user 3's style was
            // taken.
            Assert.False(Convert.ToBoolean(tarea["negrita"]));
        }
    }
}
