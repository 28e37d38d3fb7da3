using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comun.Facturas;
using Comun.Facturas.Pestañas;
using Comun.Historial;
using Controles;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Tests;
using Xunit;
using ClaseCuenta = Modelo.Servicios.ServicioFacturacion.ClaseCuenta;

namespace Comun.Tests
{
    /// <summary>
    /// A new invoice for a client, as the client's invoice list opens it (pnlFacturas.Altas): the operator logs in,
    /// the invoice form opens for the client, a concept line is added through the lines' own Alta and concept
    /// editor, and the form's Aceptar stores the invoice with its total.
    /// </summary>
    [Collection("SqlServer")]
    public class FacturasTests
    {
        private readonly string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
        private readonly int icodcli;

        public FacturasTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            icodcli = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(icodcli), 0) + 1 FROM clientes"));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, snifcli, tipobd) VALUES (@icodcli, @snombrecli, @snifcli, @tipobd)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.String, "snombrecli", "MARTA GIL"),
                    new Parametro(DbType.String, "snifcli", "12345678Z"), new Parametro(DbType.Int32, "tipobd", 0) });

            // A company keeps one set of ledger tables per fiscal year and the schema ships 2024's; the invoice's
            // accounting date is today, so the company also gets this year's, made from 2024's.
            string año = DateTime.Today.Year.ToString();
            string esquema = typeof(FacturasTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "EsquemaSql").Value;
            if (año != "2024" && FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name",
                    new List<Parametro> { new Parametro(DbType.String, "name", año + "cueconta") }).Rows.Count == 0)
                foreach (string tabla in new[] { "cueconta", "cuentas" })
                    FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, File.ReadAllText(Path.Combine(esquema, "advAboUsu", "2024" + tabla + ".sql")).Replace("2024", año));
        }

        [Fact]
        public void UnaFacturaNuevaDeUnClienteConUnConceptoSeGuardaConSuTotal()
        {
            var conductor = new Conductor();
            var principal = new Form();
            bool enviado = false, abierta = false, alta = false, concepto = false, aceptada = false;
            DialogResult resultado = DialogResult.None;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f == principal && !abierta)
                {
                    abierta = true;
                    f.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            using (var factura = frmEditarFactura.CrearFormAltaFactura(AppContext.AppContext.ContextoUsu, AppContext.AppContext.ejercicio, ClaseCuenta.OFICIAL, false,
                                icodcli, string.Empty, true, true, false, null, -1, -1, null, false, null))
                                resultado = factura.ShowDialog();
                        }
                        catch (Exception e)
                        {
                            conductor.Errores.Add(e);
                        }
                        f.Close();
                    }));
                }
                else if (f is frmEditarConceptoActu linea && !concepto)
                {
                    concepto = true;
                    ((MNCampo)Conductor.Control<Control>(linea, "pnlDes").Controls["txtDescripcion"]).CampoAutoCompletado.Text = "Honorarios";
                    Conductor.Control<MNCampo>(linea, "txtImporte").CampoNumeroNoEntero.Text = "100";
                    conductor.Pulsar(linea, "btnAceptar");
                }
                else if (f is frmEditarFactura factura && f.Enabled)
                {
                    if (!alta)
                    {
                        alta = true;
                        // On an invoice the lines' Alta is the form's Alt+Ins (frmEditarFactura_KeyDown); under Xvfb with no
                        // window manager Mono has no active window to send keys to, so the step calls what that key calls.
                        // Mono drops what a BeginInvoke callback throws, so it is kept here.
                        pnlConceptos lineas = Conductor.Control<pnlConceptos>(factura, "pnlConceptos");
                        factura.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                lineas.Altas(null);
                            }
                            catch (Exception e)
                            {
                                conductor.Errores.Add(e);
                            }
                        }));
                    }
                    else if (concepto && !aceptada)
                    {
                        aceptada = true;
                        ((DateTimePicker)Conductor.Control<Control>(factura, "pnlDatosFactura").Controls.Find("txtFecha", true).Single()).Value = new DateTime(2024, 6, 3);
                        conductor.Pulsar(factura, "btnAceptar");
                    }
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.Equal(DialogResult.OK, resultado);
            DataRow guardada = Assert.Single(FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT nombrecli, nifcli, TotalEuro FROM facturas WHERE inumexp = @inumexp",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", icodcli) }).Rows.Cast<DataRow>());
            Assert.Equal("MARTA GIL", guardada["nombrecli"]);
            Assert.Equal("12345678Z", guardada["nifcli"]);
            Assert.Equal(100m, guardada["TotalEuro"]);
        }
    }
}
