/*
 * Checks which predefined action tabs are hidden for a patient through the insurers linked to that
 * patient. The test builds a three-level tree: a class, one type under it and two groups under the
 * type. It links the patient to two insurers and hides groups per insurer. It then reads the
 * hidden list twice to see how hiding spreads from groups up to their type and class.
 */
using System.Collections.Generic;
using Modelo.Entidades;
using Modelo.Servicios.ServicioHistorial;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class PestanasActuMutuaTests
    {
        private const int Empresa = ClientesTests.Empresa;

        /// <summary>
        /// Creates a predefined tab at the given level under padre, with 0 for a top-level class,
        /// and returns its id for use as the next level's padre.
        /// </summary>
        private static int CrearPredefinida(int padre, string nombre, ServicioHistorial.NivelActuaciPestana nivel)
        {
            return ServicioHistorial.crearTipoActuacionPredefinida(null, new actuaciPestana { padre = padre, snombre = nombre }, nivel);
        }

        /// <summary>
        /// A patient's insurers hide one of the two groups of a type, and the type (and its class) stay
        /// offered, even when both insurers hide that group; once the other group is hidden too, the type and
        /// its class are hidden.
        /// </summary>
        [Fact]
        public void ElTipoSeOcultaSoloCuandoLasMutuasDelPacienteOcultanTodosSusGrupos()
        {
            int clase = CrearPredefinida(0, "Rehabilitación", ServicioHistorial.NivelActuaciPestana.Clase);
            int tipo = CrearPredefinida(clase, "Fisioterapia", ServicioHistorial.NivelActuaciPestana.Tipo);
            int masaje = CrearPredefinida(tipo, "Masaje", ServicioHistorial.NivelActuaciPestana.Grupo);
            int electro = CrearPredefinida(tipo, "Electroterapia", ServicioHistorial.NivelActuaciPestana.Grupo);
            int paciente = ClientesTests.CrearCliente("MARTA GIL");
            int mutua1 = ClientesTests.CrearCliente("MUTUA NORTE");
            int mutua2 = ClientesTests.CrearCliente("MUTUA SUR");
            ServicioClientes.crearMutuasDeUnPac(null, Empresa, new mutuasDeUnPac { icodpaciente = paciente, icodmutua = mutua1 });
            ServicioClientes.crearMutuasDeUnPac(null, Empresa, new mutuasDeUnPac { icodpaciente = paciente, icodmutua = mutua2 });
            // Both insurers hide the first group, but the second group is still shown, so its type
            // and class must stay visible.
            ServicioPestanasActuMutua.asociarPestanaPredefAMutua(null, Empresa, masaje, mutua1);
            ServicioPestanasActuMutua.asociarPestanaPredefAMutua(null, Empresa, masaje, mutua2);

            List<int> ocultas = ServicioPestanasActuMutua.obtenerPestanasOcultasActuMutuaCliente(null, Empresa, paciente);

            Assert.Contains(masaje, ocultas);
            Assert.DoesNotContain(tipo, ocultas);
            Assert.DoesNotContain(clase, ocultas);

            // Only one insurer hides the second group, and that is enough. Once each group is
            // hidden by some insurer of the patient, the type and then its class are hidden too.
            ServicioPestanasActuMutua.asociarPestanaPredefAMutua(null, Empresa, electro, mutua1);
            ocultas = ServicioPestanasActuMutua.obtenerPestanasOcultasActuMutuaCliente(null, Empresa, paciente);

            Assert.Contains(tipo, ocultas);
            Assert.Contains(clase, ocultas);
        }
    }
}
