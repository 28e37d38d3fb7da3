using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.DocManager;
using Comun.Expedientes;
using Controles;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// A case file edited and saved: the operator logs in, the main window opens, the program's own
    /// AbrirFichasNet.abrirFichaExpediente opens the seeded case file, its description is changed in the field
    /// and the form's Guardar stores it.
    /// </summary>
    [Collection("SqlServer")]
    public class ExpedientesTests
    {
        private const int INUMEXP = 7301;
        private const int IYEAR = 2025;
        private const int ICODCLI = 7301;

        public ExpedientesTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            if (Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, ICODCLI, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, @tipobd)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", ICODCLI), new Parametro(DbType.String, "snombrecli", "Marta Sanz"), new Parametro(DbType.Int32, "tipobd", 0) });
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM expedien WHERE inumexp = @inumexp AND iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) });
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO expedien (inumexp, iyear, expediente, descripcion, codcliente, dfechaalta) VALUES (@inumexp, @iyear, @expediente, @descripcion, @codcliente, @dfechaalta)",
                new List<Parametro>
                {
                    new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR), new Parametro(DbType.Int32, "expediente", 12),
                    new Parametro(DbType.String, "descripcion", "Reclamación de cantidad"), new Parametro(DbType.Int32, "codcliente", ICODCLI),
                    new Parametro(DbType.DateTime, "dfechaalta", new DateTime(2025, 3, 4))
                });
        }

        [Fact]
        public void LaDescripcionCambiadaEnLaFichaSeGuarda()
        {
            var conductor = new Conductor();
            bool enviado = false, abierto = false, guardado = false;
            string cargada = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal && !abierto)
                {
                    abierto = true;
                    f.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            AbrirFichasNet.abrirFichaExpediente(AppContext.AppContext.ContextoUsu, INUMEXP, IYEAR);
                        }
                        catch (Exception e)
                        {
                            conductor.Errores.Add(e);
                        }
                    }));
                }
                else if (f is frmEditarExpediente ficha && ficha.Initialized() && !guardado)
                {
                    guardado = true;
                    Control datos = ficha.Controls.Find("pnlDatosGeneralesExp", true).Single();
                    MNCampo descripcion = (MNCampo)datos.Controls.Find("descripcion", true).Single();
                    cargada = (string)descripcion.Valor;
                    descripcion.Valor = "Reclamación de cantidad y costas";
                    conductor.Pulsar(ficha, "btnGuardar");
                }
                else if (f is frmPrincipal && guardado && !Application.OpenForms.OfType<frmEditarExpediente>().Any())
                    f.BeginInvoke(new Action(f.Close));
            });

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.Equal("Reclamación de cantidad", cargada);
            expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(null, 1, INUMEXP, IYEAR);
            Assert.Equal("Reclamación de cantidad y costas", expediente.descripcion);
            Assert.Equal(ICODCLI, expediente.codcliente);
        }
    }
}
