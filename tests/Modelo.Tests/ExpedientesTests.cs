/*
 * Integration tests for case files (expedien) and the rows attached to them, run through the
 * static services against the company database of ClientesTests.Empresa. Each test creates its own
 * client and case with CrearExpediente, which HistorialTests also calls. It then writes through
 * one service method and reads back through another, so each assertion checks a round trip.
 * Several tests check that a change keyed by case, year or line reaches only its own row and
 * leaves the neighbouring rows as they were.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Putting these tests in the "SqlServer" collection with the other classes makes xUnit run
    /// them one after another instead of in parallel on the shared database.
    /// </summary>
    [Collection("SqlServer")]
    public class ExpedientesTests
    {
        /// <summary>
        /// Taken from ClientesTests so that the clients those helpers create and the cases made
        /// here live in the same company database.
        /// </summary>
        private const int Empresa = ClientesTests.Empresa;

        /// <summary>
        /// Creates a 2024 case with the given case number for the given client and returns the
        /// value that the other services take as inumexp. Callers pass that value on, and the
        /// number given here is only used for lookups by number and year, as ExisteExpediente does.
        /// </summary>
        public static int CrearExpediente(int icodcli, int numero)
        {
            // Only these fields are set; the state and the registration date are left for the
            // service to fill in, and the first test checks those defaults.
            var expediente = new expedien { iyear = 2024, expediente = numero, codcliente = icodcli, itipoexp = 1, itipoasunto = 1, codproce = 1, descripcion = "Reclamación de cantidad" };
            return ServicioExpedientes.crearExpediente(null, Empresa, expediente);
        }

        [Fact]
        public void ExpedienteCreadoSeEncuentraConSuClienteYSusValoresPorDefecto()
        {
            int icodcli = ClientesTests.CrearCliente("ELENA VIDAL");

            int inumexp = CrearExpediente(icodcli, 57);

            // Assert.Single also proves that the client has exactly one case, the one just made.
            DataRow expediente = Assert.Single(ServicioExpedientes.obtenerExpedientesCliente(null, Empresa, icodcli).Rows.Cast<DataRow>());
            Assert.Equal(inumexp, Convert.ToInt32(expediente["inumexp"]));
            Assert.Equal("Reclamación de cantidad", expediente["descripcion"]);
            // Neither the state nor the date was set in CrearExpediente, so "Abierto" and 1
            // January 2024 are the values the creation supplies; the date matches the first day of
            // the case's iyear.
            Assert.Equal("Abierto", expediente["estado"]);
            Assert.Equal(new DateTime(2024, 1, 1), expediente["dfechaalta"]);
            // The lookup goes by case number and year, not by inumexp: number 57 exists in 2024
            // but not in 2023.
            Assert.True(ServicioExpedientes.ExisteExpediente(null, Empresa, 57, 2024, null));
            Assert.False(ServicioExpedientes.ExisteExpediente(null, Empresa, 57, 2023, null));
        }

        [Fact]
        public void ModificarUnaFaseQueNoEsPrincipalNoLeQuitaLaMarcaALaPrincipal()
        {
            int inumexp = CrearExpediente(ClientesTests.CrearCliente("MARTA REY"), 71);
            // The first phase created is expected to become the principal one (principal = 1), and
            // the second is not.
            int primera = ServicioFases.crearSegfase(null, Empresa, new segfase { inumexp = inumexp, iyear = 2024, fase = "Demanda" });
            int segunda = ServicioFases.crearSegfase(null, Empresa, new segfase { inumexp = inumexp, iyear = 2024, fase = "Juicio" });

            segfase fase = ServicioFases.buscarSegfase(null, Empresa, segunda);
            // Only the state of the second phase changes, so any change to the first phase's mark
            // would come from saving the second.
            fase.estado = "Pendiente";
            ServicioFases.actualizarSegfase(null, Empresa, fase);

            Assert.Equal(1, ServicioFases.buscarSegfase(null, Empresa, primera).principal);
            Assert.Equal(0, ServicioFases.buscarSegfase(null, Empresa, segunda).principal);
            // The case's faseproc follows its principal phase, so it must still read "Demanda" and
            // not the name of the phase just saved.
            Assert.Equal("Demanda", ServicioExpedientes.buscarExpediente(null, Empresa, inumexp, 2024, true).faseproc);
        }

        [Fact]
        public void ClienteDelExpedienteGuardadoDeNuevoConservaSusTiposDeBonificacion()
        {
            int inumexp = CrearExpediente(ClientesTests.CrearCliente("FELIPE ROMAN"), 58);
            int icodcli = ClientesTests.CrearCliente("GLORIA SANZ");
            // Adds a second client to a case that already belongs to another client; the relation
            // row (exclipro) is then found by case, year and client code.
            ServicioExpedientes.anhadirClienteAExpediente(null, Empresa, inumexp, 2024, icodcli);
            exclipro relacion = ServicioExpedientes.buscarExcliproPorCodCliente(null, Empresa, inumexp, 2024, icodcli);
            relacion.tipoimparticionbonif = "Presencial";
            relacion.tipoactividadbonif = "Curso";
            relacion.tipotutoriabonif = "Tutor interno";
            ServicioExpedientes.actualizarExclipro(null, Empresa, relacion);

            // Reloads the relation and saves it again with only responsable changed. The three
            // bonus types must come back from the load, or this second save would clear them.
            exclipro cargada = ServicioExpedientes.buscarExcliproPorCodCliente(null, Empresa, inumexp, 2024, icodcli);
            cargada.responsable = "Dirección";
            ServicioExpedientes.actualizarExclipro(null, Empresa, cargada);

            exclipro guardada = ServicioExpedientes.buscarExcliproPorCodCliente(null, Empresa, inumexp, 2024, icodcli);
            Assert.Equal("Dirección", guardada.responsable);
            Assert.Equal("Presencial", guardada.tipoimparticionbonif);
            Assert.Equal("Curso", guardada.tipoactividadbonif);
            Assert.Equal("Tutor interno", guardada.tipotutoriabonif);
        }

        [Fact]
        public void LaReferenciaDelPeritoCambiadaEnUnExpedienteNoCambiaLaDelMismoNumeroDeOtroAno()
        {
            int inumexp = CrearExpediente(ClientesTests.CrearCliente("RAQUEL OTERO"), 59);
            // The same inumexp and expert code 7 are added under 2024 and under 2023, so the two
            // rows differ only by year.
            ServicioFicherosPersonales.anhadirPeritoAExpediente(null, Empresa, inumexp, 2024, 7, "P-24");
            ServicioFicherosPersonales.anhadirPeritoAExpediente(null, Empresa, inumexp, 2023, 7, "P-23");

            ServicioExpedientes.actualizarExpperitos(null, Empresa, inumexp, 2024, 7, "P-24 bis");

            // Reads the reference straight from expperitos by inumexp and year, bypassing the
            // services, so the check does not depend on the update's own read path.
            Func<int, object> referencia = iyear => FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(null, Empresa),
                "SELECT numreferencia FROM expperitos WHERE inumexp = @inumexp AND iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", iyear) });
            Assert.Equal("P-24 bis", referencia(2024));
            Assert.Equal("P-23", referencia(2023));
        }

        /// <summary>
        /// An empty subclass, so the generic read below must build and fill a type other than
        /// expperDX itself.
        /// </summary>
        public class ExpperD1DelExpediente : expperDX { }

        /// <summary>
        /// A case's record of the first personal file, read as a type derived from expperDX, comes back with its
        /// values.
        /// </summary>
        [Fact]
        public void RelacionDelFicheroPersonalLeidaComoTipoDerivadoTraeSusValores()
        {
            int inumexp = CrearExpediente(ClientesTests.CrearCliente("HUGO PARDO"), 463);
            // The last argument (1) selects the personal file to use, and the same value is passed
            // to the read; the returned line is the key the read uses.
            int linea = Modelo.Factorias.FactoriaDAOs.FicherosPersonalesDAO.crearExpperDX(null, Empresa, new expperDX { INumExp = inumexp, IYear = 2024, Codigo = 5, estado1 = "Citado" }, 1);

            ExpperD1DelExpediente relacion = Modelo.Factorias.FactoriaDAOs.FicherosPersonalesDAO.obtenerExpperDX<ExpperD1DelExpediente>(null, Empresa, inumexp, 2024, linea, 1);

            Assert.Equal(5, relacion.Codigo);
            Assert.Equal("Citado", relacion.estado1);
        }

        /// <summary>
        /// A course's places taken count its students whose course state takes a place ("Ocupa Plaza" in the
        /// states list) and not the others.
        /// </summary>
        [Fact]
        public void PlazasOcupadasDelCursoCuentanLosAlumnosEnUnEstadoQueOcupaPlaza()
        {
            // Registers the two course states with their selec2 flag: "Matriculado" with 1 and
            // "Interesado" with 0.
            ServicioComun.crearComboValores(null, "expalumnos", "estadocurso", "Matriculado", selec2: 1);
            ServicioComun.crearComboValores(null, "expalumnos", "estadocurso", "Interesado", selec2: 0);
            int inumexp = CrearExpediente(ClientesTests.CrearCliente("ACADEMIA SOL"), 464);
            // The first student is added with no estadocurso and the second as "Interesado". The
            // expected count of 1 leaves out the student whose state has selec2 0.
            ServicioExpedientes.anhadirAlumnoAExpediente(null, Empresa, new expalumnos { inumexp = inumexp, iyear = 2024, icodcli = ClientesTests.CrearCliente("IRENE PAZ") }, null);
            ServicioExpedientes.anhadirAlumnoAExpediente(null, Empresa, new expalumnos { inumexp = inumexp, iyear = 2024, icodcli = ClientesTests.CrearCliente("LUIS MORA"), estadocurso = "Interesado" }, null);

            Assert.Equal(1, ServicioExpedientes.PlazasOcupadasCurso(null, Empresa, inumexp, 2024));
        }
    }
}
