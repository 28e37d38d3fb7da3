/*
 * Integration tests for the action history: case-file and client actions, students enrolled on an
 * action's day, actions created from templates, the services of an action marked for charging, and
 * the next send date of automatic reports. Cases come from ExpedientesTests.CrearExpediente and
 * clients from ClientesTests.CrearCliente, and all tests use the same company database. Each test
 * reads back what it wrote through a second service call or a DAO lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Entidades;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Shares the "SqlServer" collection so that xUnit runs it one at a time with the other
    /// database test classes.
    /// </summary>
    [Collection("SqlServer")]
    public class HistorialTests
    {
        private const int Empresa = ClientesTests.Empresa;

        [Fact]
        public void ActuacionDeUnExpedienteSeGuardaEnSuDiaYLinea()
        {
            int inumexp = ExpedientesTests.CrearExpediente(ClientesTests.CrearCliente("FÉLIX ROCA"), 58);
            // An earlier action on 1 March, so that the case already has one action before the one
            // under test.
            ServicioHistorial.crearActuacionExpediente(null, Empresa, new segexp { inumexp = inumexp, iyear = 2024, dfechaact = new DateTime(2024, 3, 1), sactuacion = "Encargo" }, false);
            // The action is on a different day (5 March) and carries a time of day, and tiempo is
            // set to 5400 to check that it is stored.
            var actuacion = new segexp { inumexp = inumexp, iyear = 2024, dfechaact = new DateTime(2024, 3, 5, 17, 30, 0), sactuacion = "Presentación de la demanda", tiempo = 5400 };

            int linea = ServicioHistorial.crearActuacionExpediente(null, Empresa, actuacion, false);

            Assert.Equal(1, linea);
            // The id is written back onto the object and differs from the line number, so the
            // lookup below reads it by id.
            Assert.NotEqual(1, actuacion.id);
            segexp guardada = ServicioHistorial.buscarActuacionExpediente(null, Empresa, actuacion.id);
            Assert.Equal("Presentación de la demanda", guardada.sactuacion);
            Assert.Equal(inumexp, guardada.inumexp);
            // Only the date part of 17:30 on 5 March is kept.
            Assert.Equal(new DateTime(2024, 3, 5), guardada.dfechaact);
            Assert.Equal(1, guardada.linea);
            Assert.Equal(5400, guardada.tiempo);
        }

        [Fact]
        public void MatriculadosDeOtroTipoCuentaSoloLosDeLaActuacionDeEseDia()
        {
            var dao = Modelo.Factorias.FactoriaDAOs.SegexpAlumnosDaoSqlServer;
            int inumexp = ExpedientesTests.CrearExpediente(ClientesTests.CrearCliente("NURIA VIDAL"), 63);
            var lunes = new DateTime(2024, 5, 6);
            var martes = new DateTime(2024, 5, 7);
            foreach (var dia in new[] { lunes, lunes, martes })
                dao.crearISegexpclientes(null, Empresa, new segexpClientes { inumexp = inumexp, iyear = 2024, dfechaact = dia, linea = 1, icodcli = ClientesTests.CrearCliente("ALUMNO " + dia.Day), confirmado = 0 });

            // The count goes by the action's day and line, giving 2 for Monday and 1 for Tuesday.
            Assert.Equal(2, ServicioHistorial.MatriculadosOtroTipo(null, Empresa, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno, inumexp, 2024, 1, lunes));
            Assert.Equal(1, ServicioHistorial.MatriculadosOtroTipo(null, Empresa, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno, inumexp, 2024, 1, martes));
        }

        /// <summary>
        /// The client file's history of its case files: the actions of the case files that have the client among
        /// their clients (exclipro), with their notes and each one's case file; another client's case file stays out.
        /// </summary>
        [Fact]
        public void ElHistorialDeExpedientesDelClienteTraeLasActuacionesDeSusExpedientes()
        {
            int icodcli = ClientesTests.CrearCliente("IRENE SOLER");
            int suyo = ExpedientesTests.CrearExpediente(icodcli, 61);
            // The client is both the owner of its case and added as a client of it through
            // exclipro. The other client's case gets an action on the next day that must not
            // appear.
            ServicioExpedientes.anhadirClienteAExpediente(null, Empresa, new exclipro { inumexp = suyo, iyear = 2024, icodcli = icodcli });
            int ajeno = ExpedientesTests.CrearExpediente(ClientesTests.CrearCliente("OTRO CLIENTE"), 62);
            ServicioHistorial.crearActuacionExpediente(null, Empresa, new segexp { inumexp = suyo, iyear = 2024, dfechaact = new DateTime(2024, 4, 2), sactuacion = "Vista", notas = "Sala 3" }, false);
            ServicioHistorial.crearActuacionExpediente(null, Empresa, new segexp { inumexp = ajeno, iyear = 2024, dfechaact = new DateTime(2024, 4, 3), sactuacion = "Ajena" }, false);

            // Assert.Single also checks that the other case's action is left out. The remaining
            // arguments are passed as neutral values: empty lists, nulls, an empty string, 0 and
            // false.
            DataRow actuacion = Assert.Single(ServicioHistorial.obtenerActuacionesExpedienteDeCliente(null, Empresa, icodcli, new List<int>(), false, false, new List<int>(), null, null,
                Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden.Descendente, "", 0, ServicioComun.obtenerConfiguracionEmpresa(null, Empresa), false).Rows.Cast<DataRow>());
            Assert.Equal("Vista", actuacion["sactuacion"]);
            Assert.Equal("Sala 3", actuacion["notas"]);
            // codigo holds the case's inumexp and expediente holds its number (61).
            Assert.Equal(suyo, Convert.ToInt32(actuacion["codigo"]));
            Assert.Equal(61, Convert.ToInt32(actuacion["expediente"]));
        }

        /// <summary>
        /// Changing the day of a client's action that belongs to a project still brings the project's entry for
        /// that action up to date.
        /// </summary>
        [Fact]
        public void CambiarDeDiaUnaActuacionDeProyectoActualizaSuEntradaEnElProyecto()
        {
            const int proyecto = 77;
            var actuacion = new segcli { icodcli = ClientesTests.CrearCliente("ROSA PASTOR"), dfechaact = new DateTime(2024, 7, 1), sactuacion = "Reunión inicial", idproyecto = proyecto };
            // crearActuacionCliente returns the new line, which is set on the object so that the
            // update below finds the same action.
            actuacion.linea = ServicioHistorial.crearActuacionCliente(null, Empresa, actuacion);

            actuacion.sactuacion = "Reunión de seguimiento";
            // The action keeps its date of 1 July, and the update is given 8 July as a second
            // date. The project must still end up with a single entry, now showing the new
            // description.
            ServicioHistorial.actualizarActuacionCliente(null, Empresa, actuacion, new DateTime(2024, 7, 8));

            DataRow entrada = Assert.Single(ServicioProyectos.obtenerActuaciones(null, Empresa, proyecto).Rows.Cast<DataRow>());
            Assert.Equal("Reunión de seguimiento", entrada["descripcion"]);
        }

        /// <summary>
        /// Creating a case file's action from a template for a day other than today dates the action that the
        /// template links the given number of days after that day.
        /// </summary>
        [Fact]
        public void LaActuacionEnlazadaDeUnaPredefinidaSeFechaDesdeElDiaDeLaActuacion()
        {
            int inumexp = ExpedientesTests.CrearExpediente(ClientesTests.CrearCliente("PABLO IBÁÑEZ"), 64);
            // Inserts template 9101 ("Recurso") directly, so that template 9100 has a target to
            // link to; 9101 itself links nothing.
            Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, Empresa),
                "INSERT INTO actuaci (indice, Orden, descripcion, diasfechaact, codigo, conactuenlace, actuenaltas) VALUES (0, 'Z', 'Recurso', 0, 9101, 0, 0)",
                new List<Modelo.DAOs.Factorias.Parametro>());
            // Template 9100 links to 9101 (conactuenlace 1, actuenlace 9101) with diasfechaact 5.
            var predefinida = new actuaci { indice = 0, Orden = "Z", descripcion = "Sentencia", codigo = 9100, diasfechaact = 5, conactuenlace = 1, actuenlace = 9101, actuenaltas = 1 };

            // The call returns a task, and .Result waits for it. Item2 maps each template to the
            // ids of the actions created from it.
            var creadas = ServicioHistorial.CrearActuacionesDesdePredefinidas(null, null, Empresa, ServicioComun.obtenerConfiguracionEmpresa(null, Empresa),
                inumexp, 2024, new DateTime(2024, 3, 4), new List<actuaci> { predefinida }, 1, esExpediente: true).Result.Item2;

            List<int> ids = Assert.Single(creadas.Values);
            // The single entry holds two ids: the action from template 9100 first, then the linked
            // one.
            Assert.Equal(2, ids.Count);
            segexp enlazada = ServicioHistorial.buscarActuacionExpediente(null, Empresa, ids[1]);
            Assert.Equal("Recurso", enlazada.sactuacion);
            // The linked action is dated from the action's day and not from today: 4 March + 5
            // days = 9 March.
            Assert.Equal(new DateTime(2024, 3, 9), enlazada.dfechaact);
        }

        /// <summary>
        /// The services of a case file's action that are marked for charging, as the payment of an agenda
        /// appointment and the invoice's concepts take them; an unmarked service stays out.
        /// </summary>
        [Fact]
        public void LosServiciosConMarcaDeCobroDeUnaActuacionDeExpedienteSonSoloLosMarcados()
        {
            int inumexp = ExpedientesTests.CrearExpediente(ClientesTests.CrearCliente("MARTA GIL"), 65);
            var dia = new DateTime(2024, 3, 7);
            ServicioSegCliDer.crearSegclider(null, Empresa, new segclider { inumexp = inumexp, iyear = 2024, dfechaactexp = dia, lineaexp = 1, descripcion = "Consulta", facturar = true });
            ServicioSegCliDer.crearSegclider(null, Empresa, new segclider { inumexp = inumexp, iyear = 2024, dfechaactexp = dia, lineaexp = 1, descripcion = "Copias", facturar = false });

            DataTable servicios = ServicioSegCliDer.getServiciosActuacionMarcaCobro(null, Empresa, inumexp, 2024, dia, 1);

            Assert.Equal("Consulta", Assert.Single(servicios.Rows.Cast<DataRow>())["descripcion"]);
        }

        /// <summary>
        /// An automatic report sent every week on two weekdays, once today's send is past, is next sent on the
        /// other ticked day, two days on, not on today's weekday a week later.
        /// </summary>
        [Fact]
        public void UnInformeSemanalDeDosDiasSeEnviaDespuesEnElOtroDia()
        {
            DateTime hoy = DateTime.Today;
            // Ticks today's weekday and the weekday two days on; for example, a Monday run ticks
            // Monday and Wednesday.
            Func<DayOfWeek, bool> marcado = d => d == hoy.DayOfWeek || d == hoy.AddDays(2).DayOfWeek;
            // The start and end dates, 30 days back and 60 ahead, put today well inside the
            // report's range. hora is today at midnight, so today's send time has already passed
            // when the test runs.
            var informe = new informesauto { fechainicio = hoy.AddDays(-30), fechafin = hoy.AddDays(60), hora = hoy, frecuencia = (int)informesauto.Enfrecuencia.semanal, repetircada = 1,
                lunes = marcado(DayOfWeek.Monday), martes = marcado(DayOfWeek.Tuesday), miercoles = marcado(DayOfWeek.Wednesday), jueves = marcado(DayOfWeek.Thursday),
                viernes = marcado(DayOfWeek.Friday), sabado = marcado(DayOfWeek.Saturday), domingo = marcado(DayOfWeek.Sunday) };

            // The next send falls on the other ticked day, two days from today, not on today's
            // weekday a week later.
            Assert.Equal(hoy.AddDays(2), ServicioInformesAuto.obtenerFechaProximoEnvio(null, informe));
        }
    }
}
