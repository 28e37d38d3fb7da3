using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;
using Xunit;

namespace Modelo.Tests
{
    public class ConfiguracionTests
    {
        /// <summary>
        /// etiquetas.ini repeats a key in several sections (one per kind of record): a value is read from its own
        /// section, headings and keys ignoring case, and a missing key, section or file gives "".
        /// </summary>
        [Fact]
        public void UnValorDelIniSeLeeDeSuSeccion()
        {
            string ini = Path.GetTempFileName();
            File.WriteAllLines(ini, new[] { "[FormCliPral]", "CliAmpliada=Cliente", "[FormPacientes]", "cliampliada = Paciente " });
            var fichero = new IniFile(ini);

            Assert.Equal("Paciente", fichero.IniReadValue("formpacientes", "CliAmpliada"));
            Assert.Equal("Cliente", fichero.IniReadValue("FormCliPral", "CliAmpliada"));
            Assert.Equal("", fichero.IniReadValue("FormPacientes", "CliPestaña1"));
            Assert.Equal("", fichero.IniReadValue("FormOtros", "CliAmpliada"));
            File.Delete(ini);
            Assert.Equal("", fichero.IniReadValue("FormCliPral", "CliAmpliada"));
        }

        /// <summary>
        /// A new key written to a section that is not the last one in the file is read back from that section.
        /// </summary>
        [Fact]
        public void UnaLlaveNuevaSeEscribeEnSuSeccion()
        {
            string ini = Path.GetTempFileName();
            File.WriteAllLines(ini, new[] { "[FormCliPral]", "CliAmpliada=Cliente", "", "[FormPacientes]", "CliAmpliada=Paciente" });
            var fichero = new IniFile(ini);

            fichero.IniWriteValue("FormCliPral", "CliTitulo", "Datos");

            Assert.Equal("Datos", fichero.IniReadValue("FormCliPral", "CliTitulo"));
            Assert.Equal("", fichero.IniReadValue("FormPacientes", "CliTitulo"));
            Assert.Equal("Paciente", fichero.IniReadValue("FormPacientes", "CliAmpliada"));
            File.Delete(ini);
        }
    }

    [Collection("SqlServer")]
    public class ConfiguracionGuardadaTests
    {
        public ConfiguracionGuardadaTests(ServidorSqlFixture servidor)
        {
        }

        /// <summary>
        /// A label stored for the practice is shown by the labels loaded then, and labels loaded once it is gone show the
        /// default again (the stored one used to overwrite the defaults).
        /// </summary>
        [Fact]
        public void UnaEtiquetaGuardadaNoSustituyeALaDeFabrica()
        {
            string comun = ObtenerConfiguracion.getConexionTablaComun(null);
            string deFabrica = EtiquetasIni.SegNotas[0];
            bool multipleEmpresa = ObtenerConfiguracion.multipleEmpresa;
            var etiqueta = new List<Parametro> { new Parametro(DbType.String, "seccion", EtiquetasCloud.Secciones.FormSegExp), new Parametro(DbType.String, "etiqueta", "SegNotas"), new Parametro(DbType.String, "valor", "Notas del despacho") };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(comun, "INSERT INTO etiquetasini (seccion, etiqueta, valor) VALUES (@seccion, @etiqueta, @valor)", etiqueta);
            try
            {
                ObtenerConfiguracion.multipleEmpresa = true;
                var guardadas = new EtiquetasCloud();
                guardadas.Inicializar(null);
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(comun, "DELETE FROM etiquetasini WHERE seccion = @seccion AND etiqueta = @etiqueta", etiqueta.GetRange(0, 2));
                var sinGuardar = new EtiquetasCloud();
                sinGuardar.Inicializar(null);

                Assert.Equal("Notas del despacho", guardadas.SegNotas[0]);
                Assert.Equal(deFabrica, sinGuardar.SegNotas[0]);
            }
            finally
            {
                ObtenerConfiguracion.multipleEmpresa = multipleEmpresa;
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(comun, "DELETE FROM etiquetasini WHERE seccion = @seccion AND etiqueta = @etiqueta", etiqueta.GetRange(0, 2));
            }
        }

        /// <summary>
        /// The case file's own lawyers' and own procurators' tabs take the identifiers of their own members (they were swapped).
        /// </summary>
        [Fact]
        public void LasPestañasDeAbogadosYProcuradoresPropiosTomanSuIdentificador()
        {
            List<Visualizacion.VisualizacionPestañas> pestañas = VisualizacionPestañaExpedientes.GetInstance(new ContextoUsu(null, ClientesTests.Empresa), forzarBD: true)
                .ObtenerPestañas(new List<Visualizacion.VisualizacionPestañas>
                {
                    new Visualizacion.VisualizacionPestañas("Abogados Propios") { descripcion = "pgAbogadosPropios" },
                    new Visualizacion.VisualizacionPestañas("Procuradores Propios") { descripcion = "pgProcuradoresPropios" }
                });

            Assert.Equal((int)Visualizacion.IdPestañaExpedientes.ABOGPROP, (int)pestañas[0].idCampo);
            Assert.Equal((int)Visualizacion.IdPestañaExpedientes.PROCPRO, (int)pestañas[1].idCampo);
        }

        /// <summary>
        /// A field left out of one document type's header layout (quote) is deleted for that type only: the same field
        /// of another type (work order) keeps its row.
        /// </summary>
        [Fact]
        public void UnCampoQuitadoDeLaCabeceraDeUnTipoSigueEnLaDeOtro()
        {
            var fecha = (Visualizacion.IdCampos)Visualizacion.IdCamposFactura.factFecha;
            var nif = (Visualizacion.IdCampos)Visualizacion.IdCamposFactura.factNif;
            int presupuesto = (int)ClaseCuenta.PRESUPUESTO, parte = (int)ClaseCuenta.PARTE_TRABAJO;
            foreach (int tipo in new[] { presupuesto, parte })
                foreach (var campo in new[] { fecha, nif })
                    Modelo.Factorias.Servicios.ServicioVisualizacion.insertarVisualizacion(null, ClientesTests.Empresa, campo, Visualizacion.IdPaneles.camposFactura, (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)tipo, true, 1, "Cabecera");
            Func<int, List<visualizacion>> filas = tipo => Modelo.Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(null, ClientesTests.Empresa, Visualizacion.IdPaneles.camposFactura, tipo);

            VisualizacionFactura.SincronizarVisualizacion(null, ClientesTests.Empresa, presupuesto, new Dictionary<int, visualizacion> { { (int)fecha, filas(presupuesto).Single(v => v.idCampo == fecha) } });

            Assert.DoesNotContain(filas(presupuesto), v => v.idCampo == nif);
            Assert.Contains(filas(parte), v => v.idCampo == nif);
        }
    }
}
