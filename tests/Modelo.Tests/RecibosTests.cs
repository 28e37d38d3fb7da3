/*
 * Integration tests for collection forecasts and their receipts. One checks that changing a
 * forecast's payment form to "Recibo" gives it a receipt and keeps its centre. The other checks
 * that a pending forecast charged for a related client counts as removable for that client.
 */
using System;
using Modelo.Entidades;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class RecibosTests
    {
        private const int Empresa = ClientesTests.Empresa;

        /// <summary>
        /// Switching a forecast with centre 3 to payment by receipt must create its receipt and
        /// still leave idcentros at 3.
        /// </summary>
        [Fact]
        public void PasarAReciboUnaPrevisionConCentroConservaSuCentro()
        {
            int icodcli = ClientesTests.CrearCliente("LUIS CANO");
            var dia = new DateTime(2024, 6, 12);
            var prevision = new prevcobros { fecha = dia, fechaingreso = dia, total = 80m, concepto = "Cuota de junio", formapago = "Cheque",
                inumexp = icodcli, iyear = 0, origen = "cli", codsubusu = 1, idcentros = 3 };
            // The returned id is stored on the object so the update below targets the same row.
            prevision.id = ServicioCobros.crearPrevisionCobro(null, Empresa, prevision, false);

            // Changing only the payment form to "Recibo" before the update is what should produce
            // the receipt found below.
            prevision.formapago = "Recibo";
            ServicioCobros.actualizarPrevisionCobro(null, Empresa, prevision, null);

            prevcobros guardada = ServicioCobros.buscarPrevisionCobro(null, Empresa, prevision.id);
            Assert.NotNull(ServicioRecibos.buscarReciboDePrevision(null, Empresa, guardada));
            Assert.Equal(3, guardada.idcentros);
        }

        /// <summary>
        /// A pending forecast of a client's charged for a student (the student as its related client) counts as one
        /// of the student's removable forecasts.
        /// </summary>
        [Fact]
        public void PrevisionPendienteConElAlumnoComoClienteRelacionadoEsEliminableDelAlumno()
        {
            int pagador = ClientesTests.CrearCliente("MARTA GIL");
            int alumno = ClientesTests.CrearCliente("PABLO GIL");
            var dia = new DateTime(2024, 6, 12);
            // The forecast belongs to the payer (inumexp); the student appears only as
            // icodclirelacionado.
            ServicioCobros.crearPrevisionCobro(null, Empresa, new prevcobros { fecha = dia, fechaingreso = dia, total = 60m, concepto = "Cuota de julio", formapago = "Cheque",
                inumexp = pagador, iyear = 0, origen = "cli", codsubusu = 1, icodclirelacionado = alumno }, false);

            // The student has no forecast of their own, so a true result can only come from the
            // related-client link.
            Assert.True(ServicioCobros.ClienteConPrevisionesCobroEliminables(null, Empresa, alumno));
        }
    }
}
