using System;
using Modelo.Entidades;
using Modelo.Servicios.ServicioTurnos;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class TurnosTests
    {
        private const int Empresa = ClientesTests.Empresa;

        private static Turno NuevoTurno(int icodcli, int horaIni, int horaFin)
        {
            // The time fields of the shift screen carry the date 30/12/1899.
            var cero = new DateTime(1899, 12, 30);
            return new Turno { icodCli = icodcli, descripcion = "Mañana", horaIni = cero.AddHours(horaIni), horaFin = cero.AddHours(horaFin), disponibilidad = true };
        }

        /// <summary>
        /// For an existing 9-13 shift, one of the same worker that starts before it and ends inside it (8-12) or
        /// starts inside it and ends after it (10-14) is refused as a clash, while 13-15 is saved.
        /// </summary>
        [Fact]
        public void UnTurnoQueSeSolapaEnParteConOtroNoSeGuarda()
        {
            int icodcli = ClientesTests.CrearCliente("PAULA MESA");
            var dia = new DateTime(2024, 9, 2);
            ServicioTurnos.crear(null, Empresa, NuevoTurno(icodcli, 9, 13), dia, "", null);

            Assert.Throws<ExcepcionTurnosSolapados>(() => ServicioTurnos.crear(null, Empresa, NuevoTurno(icodcli, 8, 12), dia, "", null));
            Assert.Throws<ExcepcionTurnosSolapados>(() => ServicioTurnos.crear(null, Empresa, NuevoTurno(icodcli, 10, 14), dia, "", null));
            ServicioTurnos.crear(null, Empresa, NuevoTurno(icodcli, 13, 15), dia, "", null);
            Assert.Equal(2, ServicioTurnos.obtenerTurnos(null, Empresa, dia, icodcli).Count);
        }

        /// <summary>
        /// The shifts asked for no worker in particular (working hours off) are those of every worker.
        /// </summary>
        [Fact]
        public void LosTurnosSinTrabajadorSonLosDeTodos()
        {
            int icodcli = ClientesTests.CrearCliente("ROSA VEGA");
            var dia = new DateTime(2024, 9, 9);
            ServicioTurnos.crear(null, Empresa, NuevoTurno(icodcli, 16, 20), dia, "", null);

            Assert.Contains(ServicioTurnos.obtenerListaHorarioLaboral(null, Empresa, false), h => h.fecha == dia && h.horainicio.Value.Hour == 16);
        }
    }
}
