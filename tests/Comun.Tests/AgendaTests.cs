using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Oportunidades;
using Controles;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// A new appointment made in the agenda: after the program's own login, the agenda's new-appointment handler
    /// (SchedulerControlPanel.CrearCita, quick entry by default) opens the quick-entry window for the selected slot
    /// and user; the user writes the description and presses Alta; the agenda's own load finds the appointment.
    /// </summary>
    [Collection("SqlServer")]
    public class AgendaTests
    {
        private const string DESCRIPCION = "Reunión con NURIA BLANCO";
        private readonly int codope;

        public AgendaTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            codope = ServicioOperador.buscarOperador(null, LoginTests.OPERADOR, false).CodOpe;
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            // With no client or case file chosen, the appointment goes to the practice's own record, client 0, for the operator's user.
            if (FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT icodsubusu FROM subusu WHERE icodsubusu = @icodsubusu",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodsubusu", codope) }, null).Rows.Count == 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO subusu (icodsubusu, nombre) VALUES (@icodsubusu, @nombre)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodsubusu", codope), new Parametro(DbType.String, "nombre", LoginTests.OPERADOR) });
        }

        [Fact]
        public void UnaCitaNuevaDeLaAgendaSeGuardaYLaAgendaLaCarga()
        {
            var conductor = new Conductor();
            var inicio = new DateTime(2025, 3, 4, 10, 0, 0);
            bool enviado = false;
            bool abierta = false;
            bool rellenada = false;
            Form agenda = null;
            List<IActuacion> creadas = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => agenda = new Form { Text = "Agenda" }), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f == agenda && !abierta)
                {
                    abierta = true;
                    // As SchedulerControlPanel.CrearCita calls it for a quick entry in the selected slot and user column.
                    f.BeginInvoke(new Action(() =>
                    {
                        // What the call throws is kept: under Mono an exception of a BeginInvoke callback reaches no handler.
                        try
                        {
                            creadas = AuxActuaciones.CrearActuacionesRapida(f, null, AppContext.AppContext.numEmpresa, inicio, inicio.AddMinutes(45), false, true,
                                AppContext.AppContext.Codusu, pnlActuacionRapida.TipoAlta.Normal, false, false, false, null, null, false, crearyactualmostarAppointment: true);
                        }
                        catch (Exception e)
                        {
                            conductor.Errores.Add(e);
                        }
                        f.Close();
                    }));
                }
                else if (f.Text == "Actuación rápida" && !rellenada)
                {
                    rellenada = true;
                    Conductor.Control<MNCampo>(f, "mncDescripcion").Valor = DESCRIPCION;
                    conductor.Pulsar(f, "btnAlta");
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            segcli cita = Assert.IsType<segcli>(Assert.Single(creadas));

            segcli guardada = ServicioHistorial.buscarActuacionCliente(null, 1, 0, cita.dfechaact, cita.linea, false);
            Assert.Equal(DESCRIPCION, guardada.sactuacion);
            Assert.Equal(inicio.Date, guardada.dfechaact);
            Assert.Equal((short)1, guardada.agenda);
            Assert.Equal((short)0, guardada.acturealizada);
            Assert.Equal(codope, guardada.subusu);
            Assert.Equal(45 * 60, guardada.tiempo);

            DataRow fila = Assert.Single(ServicioHistorial.ObtenerActuacionesAgendadas(null, 1, new[] { codope }, inicio.Date, inicio.Date).Rows.Cast<DataRow>());
            Assert.Equal(DESCRIPCION, fila["sactuacion"]);
            Assert.Equal(inicio.TimeOfDay, Convert.ToDateTime(fila["horainiact"]).TimeOfDay);
            Assert.Equal(inicio.AddMinutes(45).TimeOfDay, Convert.ToDateTime(fila["horafinact"]).TimeOfDay);
        }
    }
}
