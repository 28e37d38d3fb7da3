/*
 * Writes two attachments for one expediente on the same day through ServicioAdjuntos and reads
 * them back, by id and by expediente, year, line and day. It checks that each new attachment of a
 * day takes the next line number. Like the other database tests it belongs to the SqlServer
 * collection, so it never runs in parallel with them.
 */
using System;
using Modelo.Entidades;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class AdjuntosTests
    {
        private const int Empresa = ClientesTests.Empresa;

        [Fact]
        public void AdjuntoDeUnExpedienteSeGuardaConLineasSucesivasDelDia()
        {
            int inumexp = ExpedientesTests.CrearExpediente(ClientesTests.CrearCliente("GLORIA MARÍN"), 59);
            var dia = new DateTime(2024, 4, 8);

            ServicioAdjuntos.crearAdjuntoExpedientes(null, Empresa, new Expadjun { INumExp = inumexp, IYear = 2024, Fecha = dia, Imagen = @"C:\Docs\demanda.pdf", Descripcion = "Demanda" });
            int id = ServicioAdjuntos.crearAdjuntoExpedientes(null, Empresa, new Expadjun { INumExp = inumexp, IYear = 2024, Fecha = dia, Imagen = @"C:\Docs\poder.pdf", Descripcion = "Poder" });

            Expadjun adjunto = ServicioAdjuntos.buscarAdjuntoExpediente(null, Empresa, id);
            Assert.Equal("Poder", adjunto.Descripcion);
            Assert.Equal(@"C:\Docs\poder.pdf", adjunto.Imagen);
            Assert.Equal(1, adjunto.Linea);
            Assert.Equal("Demanda", ServicioAdjuntos.buscarAdjuntoExpediente(null, Empresa, inumexp, 2024, 0, dia).Descripcion);
        }
    }
}
