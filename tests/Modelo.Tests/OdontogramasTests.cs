/*
 * Integration tests against SQL Server for the dental-chart and periodontal-chart services,
 * covering undo and redo of tooth moves, an empty treatment-plan query, a history line's notes,
 * predefined treatment concepts and concurrent chart creation. Each test first makes its own
 * patient through ClientesTests.CrearCliente under the shared company Empresa. It then drives the
 * static services brought in by the using static of Modelo.Factorias.Servicios, always passing
 * null as their first argument. The "SqlServer" collection makes xUnit run these tests one after
 * another with the other classes that share that collection.
 */
using System;
using System.Linq;
using Modelo.Entidades;
using Modelo.Odontogramas.Enums;
using Modelo.Servicios.ServicioOdontogramas;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class OdontogramasTests
    {
        /// <summary>
        /// Reuses the company of ClientesTests, so the patients that class creates belong to the
        /// company these charts are saved under.
        /// </summary>
        private const int Empresa = ClientesTests.Empresa;
        /// <summary>
        /// Fixed base time; each later change adds minutes to it, so successive saved
        /// configurations carry increasing times.
        /// </summary>
        private static readonly DateTime Inicio = new DateTime(2024, 6, 3, 10, 0, 0);

        /// <summary>
        /// Moving a tooth, undoing the move and redoing it puts the tooth back where it was moved to.
        /// </summary>
        [Fact]
        public void RehacerTrasDeshacerDevuelveLaPiezaDelOdontogramaASuSitio()
        {
            int id = ServicioOdontogramas.crearNuevoOdontograma(null, Empresa, ClientesTests.CrearCliente("LUCÍA MORA"));
            ServicioOdontogramas.actualizarPiezaConfig(null, Empresa, new odontpieza { idOdontograma = id, pieza = 11, movX = 100, movY = 50, fecha = Inicio });
            // Second move of tooth 11, from movX 100 to 140; undo should step back over this one.
            ServicioOdontogramas.actualizarPiezaConfig(null, Empresa, new odontpieza { idOdontograma = id, pieza = 11, movX = 140, movY = 50, fecha = Inicio.AddMinutes(1) });

            // After one undo the tooth is expected at its first position, 100, checked just below.
            ServicioOdontogramas.Deshacer(null, Empresa, id);
            Assert.Equal(100, ServicioOdontogramas.buscarPiezaConfig(null, Empresa, id, 11).movX);
            // Redo of the undone move, expected to bring movX back to 140.
            ServicioOdontogramas.Rehacer(null, Empresa, id);

            Assert.Equal(140, ServicioOdontogramas.buscarPiezaConfig(null, Empresa, id, 11).movX);
        }

        /// <summary>
        /// Two vertical moves of a tooth, both undone, are both redone in order.
        /// </summary>
        [Fact]
        public void RehacerDosVecesDevuelveLasDosSubidasDeLaPiezaDelPeriodontograma()
        {
            int id = ServicioPeriodontogramas.crearPeriodontograma(null, Empresa, new periodontograma { idPaciente = ClientesTests.CrearCliente("PABLO RUIZ"), fecha = Inicio, descripcion = "Periodontograma" });
            // Saves three configurations of tooth 21 with movY 0, 20 and 40, at Inicio plus 0, 1
            // and 2 minutes.
            for (int i = 0; i < 3; i++)
                ServicioPeriodontogramas.actualizarPiezaConfig(null, Empresa, new periodontpieza { idPeriodontograma = id, pieza = 21, movX = 100, movY = 20 * i, fecha = Inicio.AddMinutes(i) });

            // Two undos step back over the 40 and 20 moves, leaving movY 0.
            ServicioPeriodontogramas.Deshacer(null, Empresa, id);
            ServicioPeriodontogramas.Deshacer(null, Empresa, id);
            Assert.Equal(0, ServicioPeriodontogramas.buscarPiezaConfig(null, Empresa, id, 21).movY);
            // Each redo replays one undone move in order: the first gives 20, the second gives 40.
            ServicioPeriodontogramas.Rehacer(null, Empresa, id);
            Assert.Equal(20, ServicioPeriodontogramas.buscarPiezaConfig(null, Empresa, id, 21).movY);
            ServicioPeriodontogramas.Rehacer(null, Empresa, id);

            Assert.Equal(40, ServicioPeriodontogramas.buscarPiezaConfig(null, Empresa, id, 21).movY);
        }

        /// <summary>
        /// Asking for the treatments still to budget of a plan with none gives an empty list.
        /// </summary>
        [Fact]
        public void PlanDeTratamientoSinTratamientosNoTienePendientesDePresupuestar()
        {
            int id = ServicioOdontogramas.crearNuevoOdontograma(null, Empresa, ClientesTests.CrearCliente("ELENA GIL"));

            // A freshly created chart has no treatment lines, so the plan query for the
            // Odontograma module returns an empty list.
            Assert.Empty(ServicioOdontogramas.ListaPlanTrantamiento(null, Empresa, id, TipoHistorialOdont.PLanTratamiento, ModuloOdontologico.Odontograma, true, true));
        }

        /// <summary>
        /// A treatment line added to a gum chart, with a note, is saved and read back with its note.
        /// </summary>
        [Fact]
        public void LineaDelHistorialDeUnPeriodontogramaSeGuardaConSusNotas()
        {
            int idPeriodontograma = ServicioPeriodontogramas.crearPeriodontograma(null, Empresa, new periodontograma { idPaciente = ClientesTests.CrearCliente("IRENE CANO"), fecha = Inicio, descripcion = "Periodontograma" });

            // The history line is tied to the gum chart through idPeriodontograma, yet it is read
            // back below by its returned id through buscarHistorialOdontograma.
            int id = ServicioOdontogramas.crearHistorialPeriodontograma(null, Empresa, new segodont { idPeriodontograma = idPeriodontograma, fechaAlta = Inicio, diente = 31, concepto = "Raspado", notas = "Sangrado al sondaje", codusu = 1 });

            Assert.Equal("Sangrado al sondaje", ServicioOdontogramas.buscarHistorialOdontograma(null, Empresa, id).notas);
        }

        /// <summary>
        /// A concept line of a predefined treatment is found by its own id, with its treatment.
        /// </summary>
        [Fact]
        public void UnConceptoDeUnaPredefinidaSeEncuentraPorSuId()
        {
            // A first predefined treatment in the same index, so the concept attaches to the
            // second one and not the only one there.
            ServicioOdontogramas.crearPredefinida(null, Empresa, new predodont { indice = 1, orden = 1, descripcion = "Limpieza" });
            int empaste = ServicioOdontogramas.crearPredefinida(null, Empresa, new predodont { indice = 1, orden = 2, descripcion = "Empaste" });
            ServicioOdontogramas.crearConceptoPredefinido(null, Empresa, new predodontconcepto { idpredodont = empaste, descripcion = "Composite", precio = 40m });
            // Single() fails the test unless exactly one concept is listed for that treatment; its
            // idconcepto is used for the lookup.
            int idconcepto = ServicioOdontogramas.obtenerConceptosPredefinidos(null, Empresa, empaste).Single().idconcepto;

            predodontconcepto concepto = ServicioOdontogramas.buscarConceptoPredefinido(null, Empresa, idconcepto);

            // The null-conditional turns a missing concept into an assertion failure rather than a
            // NullReferenceException.
            Assert.Equal("Composite", concepto?.descripcion);
            Assert.Equal(empaste, concepto.idpredodont);
        }

        /// <summary>
        /// Two users creating periodontal charts at the same time each get back the id of the chart they created.
        /// </summary>
        [Fact]
        public void DosUsuariosQueCreanPeriodontogramasALaVezRecibenCadaUnoElSuyo()
        {
            int paciente = ClientesTests.CrearCliente("MARTA SANZ");
            // Collects the descriptions whose chart, read back by the returned id, does not match
            // what was created.
            var ajenos = new System.Collections.Concurrent.ConcurrentBag<string>();
            // Two tasks, users 1 and 2, each create 100 charts for the same patient at once.
            System.Threading.Tasks.Task.WaitAll(Enumerable.Range(1, 2).Select(usuario => System.Threading.Tasks.Task.Run(() =>
            {
                for (int i = 0; i < 100; i++)
                {
                    string descripcion = "Usuario " + usuario + " periodontograma " + i;
                    int id = ServicioPeriodontogramas.crearPeriodontograma(null, Empresa, new periodontograma { idPaciente = paciente, fecha = Inicio, descripcion = descripcion, codusu = usuario });
                    // A chart not found by that id also counts as a mismatch, since its
                    // description reads as null.
                    if (ServicioPeriodontogramas.buscarPeriodontograma(null, Empresa, id)?.descripcion != descripcion)
                        ajenos.Add(descripcion);
                }
            })).ToArray());

            Assert.Empty(ajenos);
        }
    }
}
