/*
 * Integration tests for invoicing: client invoice totals and lines, rejected creations and
 * deletions, collections and previsiones, pro-forma and delivery-note transfers, received-invoice
 * counters, average stock cost and invoice header layouts. Most tests insert the minimal rows a
 * service reads straight into the company database with FactoriaConexionSqlServer, then call one
 * service or DAO method. They check the object it filled in, its return value or message, or the
 * rows it left behind. Invoices are keyed by year, number, user (codsubusu) and serie; for client
 * invoices the client code goes in inumexp with iyear 0. Tests that touch the 2024 journal call
 * Diario2024 first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioFacturacion;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// The shared collection keeps these tests from running in parallel with the other classes that
    /// write to the same database.
    /// </summary>
    [Collection("SqlServer")]
    public class FacturacionTests
    {
        private const int Empresa = ClientesTests.Empresa;

        [Fact]
        public void FacturaDeUnClienteSumaSusLineasConDescuentoIvaEIrpf()
        {
            int icodcli = ClientesTests.CrearCliente("IRENE SOTO");
            var dia = new DateTime(2024, 6, 3);
            // A client invoice: the client code goes in inumexp and iyear is 0, with yearfact,
            // inumfactura, codsubusu and serie forming the key that is later used to read the
            // invoice back.
            var factura = new facturas { inumexp = icodcli, iyear = 0, yearfact = 2024, inumfactura = 1, codsubusu = 1, serie = "A", fecha = dia, nombrecli = "IRENE SOTO" };
            // One fee (HONORARIO) of 100 with a 10% discount, 21% VAT and 15% IRPF, and one
            // expense (GASTO) of 50 with no taxes. The fee also has a foreign amount of 110 at
            // rate 1.1.
            var lineas = new List<cuencli>
            {
                new cuencli { icodcli = icodcli, dfecha = dia, linea = 1, stipo = ServicioFacturacion.HONORARIO, sdescripcion = "Honorarios", fsalidaseuro = 100m, fsalidasext = 110m, fcambio = 1.1m, ctaiva = "47700021", iva = 21m, irpf = 15m, dcto = 10m, unidades = 1 },
                new cuencli { icodcli = icodcli, dfecha = dia, linea = 2, stipo = ServicioFacturacion.GASTO, sdescripcion = "Tasa judicial", fsalidaseuro = 50m, unidades = 1 }
            };
            // The account rows are first written to cuencli with only their key, type and amount,
            // so that the invoice takes existing client-account lines rather than new ones.
            foreach (cuencli cuenta in lineas)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(null, Empresa), "INSERT INTO cuencli (icodcli, dfecha, linea, stipo, fsalidaseuro) VALUES (@icodcli, @dfecha, @linea, @stipo, @fsalidaseuro)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.DateTime, "dfecha", dia), new Parametro(DbType.Int32, "linea", cuenta.linea),
                        new Parametro(DbType.String, "stipo", cuenta.stipo), new Parametro(DbType.Decimal, "fsalidaseuro", cuenta.fsalidaseuro) });

            Assert.Equal(ModelResult.OK, ServicioFacturacion.crearFacturaCliente(null, Empresa, factura, lineas, true));

            // Worked totals: the fee's base is 100 − 10% = 90; VAT is 21% of 90 = 18.9, and IRPF
            // is 15% of 90 = 13.5. The fee line totals 90 + 18.9 − 13.5 = 95.4, and adding the 50
            // expense gives 145.4. The expense is counted as suplidos and the fee as derechos.
            Assert.Equal(50m, factura.totalsuplidoseuro);
            Assert.Equal(100m, factura.totalderechoseuro);
            Assert.Equal(10m, factura.TotalDctoEuro);
            Assert.Equal(18.9m, factura.TotalIvaEuro);
            Assert.Equal(13.5m, factura.TotalIrpfeuro);
            Assert.Equal(145.4m, factura.TotalEuro);
            List<linefact> guardadas = ServicioFacturacion.obtenerLineasAsociadasAFactura(null, Empresa, 2024, 1, 1, "A");
            // Ordered by lineacuentas so that the fee line (95.4) comes before the expense line
            // (50), whatever order the lines are read in.
            Assert.Equal(new decimal?[] { 95.4m, 50m }, guardadas.OrderBy(l => l.lineacuentas).Select(l => l.TotalEuro));
            linefact honorarios = Modelo.Factorias.FactoriaDAOs.FacturasDAO.buscarLineaFactura(null, Empresa, 2024, 1, 1, dia, 1, "A");
            // The expected foreign VAT and IRPF, 23.1 and 16.5, are 21% and 15% of the full 110
            // foreign amount.
            Assert.Equal(110m, honorarios.salidaext);
            Assert.Equal(23.1m, honorarios.totalivaext);
            Assert.Equal(16.5m, honorarios.totalirpfext);
        }

        [Fact]
        public void FacturaSinClienteOConNumeroRepetidoSeRechaza()
        {
            // A header with no client set is rejected with an exception before anything is
            // written.
            Exception sinCliente = Assert.Throws<Exception>(() => ServicioFacturacion.crearFacturaCliente(null, Empresa, new facturas { yearfact = 2024, inumfactura = 7, codsubusu = 1, serie = "B" }, null, true));
            Assert.Equal("La factura no tiene un cliente asignado", sinCliente.Message);

            int icodcli = ClientesTests.CrearCliente("JAVIER MORA");
            Func<facturas> nueva = () => new facturas { inumexp = icodcli, yearfact = 2024, inumfactura = 8, codsubusu = 1, serie = "B", fecha = new DateTime(2024, 6, 4) };
            // The factory builds two identical headers. The first is saved, and the second, with
            // the same year, number, user and serie, is reported as PRIMARY_KEY_VIOLATION instead
            // of throwing.
            Assert.Equal(ModelResult.OK, ServicioFacturacion.crearFacturaCliente(null, Empresa, nueva(), null, true));
            Assert.Equal(ModelResult.PRIMARY_KEY_VIOLATION, ServicioFacturacion.crearFacturaCliente(null, Empresa, nueva(), null, true));
        }

        [Fact]
        public void DescuentosSeEncadenanYLaBaseSeDeduceDelTotalConIvaEIrpf()
        {
            // Discounts chain rather than add: 20% then 10% leaves 0.8 × 0.9 = 0.72 of the price,
            // a total discount of 28%.
            Assert.Equal(28m, ServicioFacturacion.calcularDescuentoLinea(20m, 10m));
            // The reverse of the first test's line: 100 less 10% is 90, and 90 × (1 + 0.21 − 0.15)
            // = 95.4. The second call applies two chained 10% discounts: 100 × 0.9 × 0.9 = 81, and
            // 81 × 1.06 = 85.86.
            Assert.Equal(100m, decimal.Round(ServicioFacturacion.ObtenerBaseImpPorTotales(95.4m, 21m, 15m, 10m), 2));
            Assert.Equal(100m, decimal.Round(ServicioFacturacion.ObtenerBaseImpPorTotales(85.86m, 21m, 15m, 10m, 10m), 2));
        }

        /// <summary>
        /// Saving a changed header layout for one document type (albarán) leaves the same field's row of another type
        /// (pedido) as it was.
        /// </summary>
        [Fact]
        public void GuardarLaCabeceraDeUnTipoDeDocumentoNoCambiaLaDeOtroTipo()
        {
            // The invoice-field id is cast to the general field-id enum that the layout services
            // take.
            var campo = (Visualizacion.IdCampos)Visualizacion.IdCamposFactura.factSerie;
            int albaran = (int)ClaseCuenta.ALBARAN, pedido = (int)ClaseCuenta.PEDIDO;
            // The same field is inserted for both document types, with order 1 and visible, so any
            // later difference comes from the save. The type is cast to tipoCliente only to fit
            // insertarVisualizacion's parameter.
            foreach (int tipo in new[] { albaran, pedido })
                ServicioVisualizacion.insertarVisualizacion(null, Empresa, campo, Visualizacion.IdPaneles.camposFactura, (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)tipo, true, 1, "Serie");
            // Finds the single layout row of the field for one document type in the invoice-fields
            // panel.
            Func<int, visualizacion> fila = tipo => ServicioVisualizacion.buscarVisualizacion(null, Empresa, Visualizacion.IdPaneles.camposFactura, tipo).Single(v => v.idCampo == campo);

            visualizacion cambiada = fila(albaran);
            cambiada.orden = 5;
            cambiada.visible = false;
            // Only the delivery-note layout is synchronised, with the changed row keyed by the
            // field id.
            VisualizacionFactura.SincronizarVisualizacion(null, Empresa, albaran, new Dictionary<int, visualizacion> { { (int)campo, cambiada } });

            Assert.Equal(5, fila(albaran).orden);
            Assert.Equal(false, fila(albaran).visible);
            Assert.Equal(1, fila(pedido).orden);
            Assert.Equal(true, fila(pedido).visible);
        }

        [Fact]
        public void UnDañoCreadoSeEncuentraYSeActualizaPorElIdQueDevuelve()
        {
            // Both damages hang on the same invoice (2024/31/1, tipoprof 0), so only the id
            // returned by crearDaño tells them apart.
            int primero = ServicioFacturacion.crearDaño(null, Empresa, new daños { actividad = "Fontanería", trabajosrealizar = "Cambiar tubería", yearfact = 2024, inumfactura = 31, codsubusu = 1, tipoprof = 0 });
            var daño = new daños { actividad = "Pintura", trabajosrealizar = "Pintar salón", yearfact = 2024, inumfactura = 31, codsubusu = 1, tipoprof = 0 };
            int segundo = ServicioFacturacion.crearDaño(null, Empresa, daño);

            Assert.NotEqual(primero, segundo);
            Assert.Equal("Pintura", ServicioFacturacion.buscarDaño(null, Empresa, segundo).actividad);
            daño.trabajosrealizar = "Pintar salón y cocina";
            // The update is made on the same object that was created, so the test relies on
            // crearDaño setting the new id on it. The first damage's text must stay unchanged.
            ServicioFacturacion.actualizarDaño(null, Empresa, daño);
            Assert.Equal("Pintar salón y cocina", ServicioFacturacion.buscarDaño(null, Empresa, segundo).trabajosrealizar);
            Assert.Equal("Cambiar tubería", ServicioFacturacion.buscarDaño(null, Empresa, primero).trabajosrealizar);
        }

        /// <summary>
        /// Clearing the collection date of a collected previsión removes its invoice's payment row. The previsión's
        /// due date and own user differ from the payment's date and the invoice's user.
        /// </summary>
        [Fact]
        public void QuitarLaFechaDeCobroDeUnaPrevisionBorraElCobroDeSuFactura()
        {
            int icodcli = ClientesTests.CrearCliente("ROSA PRIETO");
            var factura = new facturas { inumexp = icodcli, iyear = 0, yearfact = 2024, inumfactura = 41, codsubusu = 1, serie = "D", fecha = new DateTime(2024, 6, 3), nombrecli = "ROSA PRIETO" };
            Assert.Equal(ModelResult.OK, ServicioFacturacion.crearFacturaCliente(null, Empresa, factura, null, true));
            var diaCobro = new DateTime(2024, 6, 20);
            // The collection (fracobro) is dated 20 June and belongs to invoice user 1. crearCobro
            // is expected to set its linea, which the previsión and the final lookup both use.
            var cobro = new fracobro { yearfact = 2024, inumfactura = 41, codsubusu = 1, serie = "D", fecha = diaCobro, asiento = 0, importecobro = 100m };
            FactoriaDAOs.CobrosDAO.crearCobro(null, Empresa, cobro);
            // The previsión is dated 10 June and has its own user, 2. It points at the invoice
            // through yearfact, inumfactura, subusufact and serie, and at the collection through
            // fechacobro and lineacobro. The collection can therefore only be found through those
            // fields, not through the previsión's own date and user.
            var antes = new prevcobros { fecha = new DateTime(2024, 6, 10), codsubusu = 2, total = 100m, factura = 1, yearfact = 2024, inumfactura = 41, subusufact = 1, serie = "D",
                cobrado = 1, fechacobro = diaCobro, lineacobro = cobro.linea, inumexp = icodcli, iyear = 0, origen = "cli" };
            antes.id = FactoriaDAOs.CobrosDAO.crearPrevisionCobro(null, Empresa, antes);
            // The clone keeps the old state: the update is given the new previsión and the old
            // one, and it needs the old fechacobro to know which collection to remove.
            prevcobros despues = ObjectClone.Clone(antes);
            despues.fechacobro = null;

            ServicioCobros.actualizarPrevisionCobro(null, Empresa, despues, antes, comprobarRemesa: false);

            // The lookup uses the collection's own key, 20 June, asiento 0 and its line, with null
            // meaning the row is gone.
            Assert.Null(FactoriaDAOs.CobrosDAO.buscarFracobro(null, Empresa, 2024, 41, 1, diaCobro, 0, cobro.linea, "D"));
        }

        [Fact]
        public void ContadorDeFacturasRecibidasSigueAlMayorNumero()
        {
            // Two received invoices numbered "9" and "10" are stored as text in contagastos for
            // the current year and this invoice class.
            ClaseCuenta clase = ClaseCuenta.PARTE_TRABAJO;
            foreach (string numero in new[] { "9", "10" })
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(null, Empresa), "INSERT INTO contagastos (ejercicio, fecha, numfactura, TipoGasto, tipofact) VALUES (@ejercicio, @fecha, @numfactura, 0, @tipofact)",
                    new List<Parametro> { new Parametro(DbType.Int32, "ejercicio", DateTime.Today.Year), new Parametro(DbType.DateTime, "fecha", DateTime.Today),
                        new Parametro(DbType.String, "numfactura", numero), new Parametro(DbType.Int32, "tipofact", (int)clase) });

            // As text "9" sorts after "10", so the expected 11 shows that the counter follows the
            // numeric maximum.
            Assert.Equal(11, ServicioFacturacionRecibida.obtenerContadorContagastos(null, Empresa, clase));
        }

        [Fact]
        public void ModificarElImporteDeUnaPreviaCuentaSoloElImporteNuevoEnLosTotalesDelCliente()
        {
            int icodcli = ClientesTests.CrearCliente("SARA GIL");
            var previa = new previcli { icodcli = icodcli, dfecha = new DateTime(2024, 6, 5), sdescripcion = "Provisión de fondos", fentradaseuro = 100m, fsalidaseuro = 0m };
            // crearPrevicli is expected to fill in previa.linea, which the lookup below uses
            // together with the client and date.
            ServicioFacturacion.crearPrevicli(null, Empresa, ServicioComun.obtenerConfiguracionEmpresa(null, Empresa), previa);

            Iprevicli guardada = ServicioFacturacion.buscarPrevicli(null, Empresa, icodcli, previa.dfecha, previa.linea, TipoPrevia.PreviCli);
            guardada.fentradaseuro = 150m;
            ServicioFacturacion.actualizarPrevicli(null, Empresa, guardada);

            clientes cliente = ServicioClientes.buscarCliente(null, Empresa, icodcli);
            // The entry was 100 and became 150. The client's totals must show 150, not 250, so the
            // old amount is replaced rather than added to.
            Assert.Equal(150m, cliente.totprevias);
            Assert.Equal(150m, cliente.TotEntPrevias);
        }

        /// <summary>
        /// Deleting an invoice's stock movements recomputes the article's average cost (PUMP) from the movements
        /// that remain: the units the invoice booked in no longer count.
        /// </summary>
        [Fact]
        public void BorrarLosMovimientosDeStockDeUnaFacturaRecalculaElPumpSinEllos()
        {
            // Starting the article at PUMP 0 means any later value comes from the movements.
            var articulo = new articulos { descripcion = "Tóner", stockR = 10, PUMP = 0m };
            Modelo.Factorias.FactoriaDAOs.ArticulosDAO.Create(null, Empresa, articulo);
            // Two entries of 10 units, at 5 and 15, give an average of (10 × 5 + 10 × 15) / 20 =
            // 10. Only the second entry is tied to invoice 41/2024/1/S.
            ServicioMovimientosStock.crearMovimientoStock(null, Empresa, new movstock { idarticulo = articulo.id, fecha = new DateTime(2024, 5, 2), tipo = "Entrada", unidades = 10, precioUni = 5m });
            ServicioMovimientosStock.crearMovimientoStock(null, Empresa, new movstock { idarticulo = articulo.id, fecha = new DateTime(2024, 5, 9), tipo = "Entrada", unidades = 10, precioUni = 15m,
                numfactura = "41", yearfact = 2024, codsubusufact = 1, OrFactProf = 1, serie = "S" });

            ServicioMovimientosStock.eliminarMovimientosStockFactura(null, Empresa, 41, 2024, 1, "S");

            // Once the invoice's movement is gone, only the 10 units at 5 remain, so the average
            // becomes 5 instead of staying at 10.
            Assert.Equal(5m, Modelo.Factorias.FactoriaDAOs.ArticulosDAO.Find(null, Empresa, articulo.id).PUMP);
        }

        /// <summary>
        /// Converting a client's pro-formas in bulk reports each pro-forma by its number: with two refused (paid by
        /// receipt) the message names both, not only the last one checked.
        /// </summary>
        [Fact]
        public void TraspasarProformasEnBloqueInformaDeCadaUna()
        {
            int icodcli = ClientesTests.CrearCliente("LUIS PAZ");
            // Two pro-formas, 61 and 62, for the same client, both set to be paid by receipt
            // (F_COBRO_RECIBO); crearProforma reports success with true.
            foreach (int numero in new[] { 61, 62 })
                Assert.True(FactoriaDAOs.ProformasDAO.crearProforma(null, Empresa, new proforma(ClaseCuenta.PROFORMA) { inumexp = icodcli, iyear = 0, yearfact = 2024, inumfactura = numero, codsubusu = 1,
                    fecha = new DateTime(2024, 6, 6), origen = "cli", formapago = ServicioFacturacion.F_COBRO_RECIBO, nombrecli = "LUIS PAZ" }));
            int traspasadas = 0;

            // The pro-forma passed carries only the client name and no number. The expected result
            // is a message that names each refused pro-forma, with traspasadas, passed by ref,
            // left at 0 because none was transferred.
            string mensaje = ServicioFacturacion.traspasarProformaAIFactura(null, Empresa, new proforma(ClaseCuenta.PROFORMA) { nombrecli = "LUIS PAZ" }, new facturas { yearfact = 2024, inumfactura = 71, codsubusu = 1, serie = "F" },
                false, true, false, new config(), 2024, ref traspasadas);

            Assert.Contains("Num61", mensaje);
            Assert.Contains("Num62", mensaje);
            Assert.Equal(0, traspasadas);
        }

        /// <summary>
        /// A received-invoice series counter read, given a new number and saved keeps that number.
        /// </summary>
        [Fact]
        public void ContadorDeUnaSerieDeFacturasRecibidasGuardadoConservaElNumeroNuevo()
        {
            ServicioFacturacionRecibida.crearContadorSeries(null, Empresa, "REC-B", 3);
            // The series is found by its text among all the series, and its id is what the counter
            // lookup and update take.
            int id = ServicioFacturacionRecibida.obtenerSeries(null, Empresa).Rows.Cast<DataRow>().Where(f => (string)f["serie"] == "REC-B").Select(f => Convert.ToInt32(f["id"])).Single();
            ContFRecSerie contador = ServicioFacturacionRecibida.buscarContOporSerie(null, Empresa, id);
            contador.contador = 9;

            ServicioFacturacionRecibida.actualizarContador(null, Empresa, contador);

            Assert.Equal(9, ServicioFacturacionRecibida.buscarContOporSerie(null, Empresa, id).contador);
        }

        /// <summary>
        /// The journal of 2024, which the schema does not ship: the invoice deletion removes entries from it and a
        /// pro-forma transfer looks the new number up in it.
        /// </summary>
        private static string Diario2024()
        {
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, Empresa);
            if (FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '2024diario'").Rows.Count == 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "CREATE TABLE [2024diario] (asiento int, numfactura int, serie nvarchar(10), tipofact nvarchar(1), codsubusu int)");
            return empresa;
        }

        /// <summary>
        /// A line with no foreign-currency amount added after one that has it leaves the invoice's foreign-currency
        /// total as it was.
        /// </summary>
        [Fact]
        public void UnaLineaSinImporteEnDivisaConservaElTotalEnDivisaDeLasAnteriores()
        {
            int icodcli = ClientesTests.CrearCliente("PABLO RIOS");
            var dia = new DateTime(2024, 6, 10);
            var factura = new facturas { inumexp = icodcli, iyear = 0, yearfact = 2024, inumfactura = 73, codsubusu = 1, serie = "H", fecha = dia, nombrecli = "PABLO RIOS" };
            // The first expense has 55 in foreign currency, while the second has none (fsalidasext
            // left unset).
            var lineas = new List<cuencli>
            {
                new cuencli { icodcli = icodcli, dfecha = dia, linea = 1, stipo = ServicioFacturacion.GASTO, sdescripcion = "Tasa judicial", fsalidaseuro = 50m, fsalidasext = 55m, fcambio = 1.1m, unidades = 1 },
                new cuencli { icodcli = icodcli, dfecha = dia, linea = 2, stipo = ServicioFacturacion.GASTO, sdescripcion = "Copias", fsalidaseuro = 20m, unidades = 1 }
            };
            foreach (cuencli cuenta in lineas)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(null, Empresa), "INSERT INTO cuencli (icodcli, dfecha, linea, stipo, fsalidaseuro) VALUES (@icodcli, @dfecha, @linea, @stipo, @fsalidaseuro)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.DateTime, "dfecha", dia), new Parametro(DbType.Int32, "linea", cuenta.linea),
                        new Parametro(DbType.String, "stipo", cuenta.stipo), new Parametro(DbType.Decimal, "fsalidaseuro", cuenta.fsalidaseuro) });

            Assert.Equal(ModelResult.OK, ServicioFacturacion.crearFacturaCliente(null, Empresa, factura, lineas, true));

            // The euro total adds both lines (50 + 20 = 70), but the foreign total must stay at
            // the first line's 55, and not drop to 0 or take the second line's empty value.
            Assert.Equal(70m, factura.totalsuplidoseuro);
            Assert.Equal(55m, factura.totalsuplidosext);
        }

        /// <summary>
        /// Deleting an invoice that has a returned payment is refused before its loose collections are removed.
        /// </summary>
        [Fact]
        public void BorrarUnaFacturaConDevolucionesSeRechazaSinQuitarSusCobros()
        {
            int icodcli = ClientesTests.CrearCliente("TERESA LUNA");
            var dia = new DateTime(2024, 6, 12);
            Assert.Equal(ModelResult.OK, ServicioFacturacion.crearFacturaCliente(null, Empresa, new facturas { inumexp = icodcli, iyear = 0, yearfact = 2024, inumfactura = 74, codsubusu = 1, serie = "L", fecha = dia, nombrecli = "TERESA LUNA" }, null, true));
            var cobro = new fracobro { yearfact = 2024, inumfactura = 74, codsubusu = 1, serie = "L", fecha = dia, asiento = 0, importecobro = 60m };
            FactoriaDAOs.CobrosDAO.crearCobro(null, Empresa, cobro);
            // A return (fradevol) of the full 60 collected is recorded against the same invoice.
            ServicioCobros.crearFradevol(null, Empresa, new fradevol { yearfact = 2024, inumfactura = 74, codsubusu = 1, serie = "L", fecha = dia, asientodev = 0, importe = 60 });

            // The two final true arguments are passed as given. The deletion must throw before it
            // reaches the loose collections, so the fracobro row is still found afterwards.
            Exception rechazo = Assert.Throws<Exception>(() => ServicioFacturacion.eliminarFactura(null, Empresa, 74, 2024, 1, "L", true, true));

            Assert.Equal("No se pueden eliminar facturas que tengan devoluciones asociadas.", rechazo.Message);
            Assert.NotNull(FactoriaDAOs.CobrosDAO.buscarFracobro(null, Empresa, 2024, 74, 1, dia, 0, cobro.linea, "L"));
        }

        /// <summary>
        /// Deleting a posted invoice together with its journal entry, when it has a returned payment, is refused
        /// before the entry is removed.
        /// </summary>
        [Fact]
        public void BorrarUnaFacturaContabilizadaConDevolucionesSeRechazaSinQuitarSuAsiento()
        {
            string empresa = Diario2024();
            int icodcli = ClientesTests.CrearCliente("ALBA SANZ");
            var dia = new DateTime(2024, 6, 13);
            // A posted invoice: diario "S", entry 9075 in 2024. The matching journal row is
            // inserted by hand, with 'V' in tipofact, so the deletion has an entry to remove.
            Assert.Equal(ModelResult.OK, ServicioFacturacion.crearFacturaCliente(null, Empresa, new facturas { inumexp = icodcli, iyear = 0, yearfact = 2024, inumfactura = 75, codsubusu = 1, serie = "L", fecha = dia, fechaconta = dia,
                nombrecli = "ALBA SANZ", diario = "S", asiefact = 9075, yearcontafac = 2024 }, null, true));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO [2024diario] (asiento, numfactura, serie, tipofact, codsubusu) VALUES (9075, 75, 'L', 'V', 1)");
            ServicioCobros.crearFradevol(null, Empresa, new fradevol { yearfact = 2024, inumfactura = 75, codsubusu = 1, serie = "L", fecha = dia, asientodev = 0, importe = 30 });

            // This call passes a third true beside the previous test's arguments, and the expected
            // outcome is the same refusal. The journal entry's row count must still be 1.
            Exception rechazo = Assert.Throws<Exception>(() => ServicioFacturacion.eliminarFactura(null, Empresa, 75, 2024, 1, "L", true, true, true));

            Assert.Equal("No se pueden eliminar facturas que tengan devoluciones asociadas.", rechazo.Message);
            Assert.Equal(1, Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT COUNT(*) FROM [2024diario] WHERE asiento = 9075")));
        }

        /// <summary>
        /// Adding a previa to a case file that is not there reports that the file could not be updated, rather than
        /// returning the new previa's id.
        /// </summary>
        [Fact]
        public void UnaPreviaDeUnExpedienteQueNoExisteNoSeDaPorAnadida()
        {
            // No case 9053 is created in this test, so the case update that comes with adding the
            // previa has no row to change.
            var previa = new previexp { inumexp = 9053, iyear = 2024, dfecha = new DateTime(2024, 6, 14), sdescripcion = "Provisión de fondos", fentradaseuro = 40m };

            // ThrowsAny accepts any exception type; only the message is checked, for the table
            // name expedien.
            Exception error = Assert.ThrowsAny<Exception>(() => ServicioFacturacion.anhadirPreviaAExpediente(null, Empresa, ServicioComun.obtenerConfiguracionEmpresa(null, Empresa), 9053, 2024, previa));

            Assert.Contains("expedien", error.Message);
        }

        /// <summary>
        /// With kits on, a delivery note (albarán) whose kit has no built units left is still transferred to an
        /// invoice one by one: only pro-formas wait for kits.
        /// </summary>
        [Fact]
        public void UnAlbaranConKitsSeTraspasaAunqueNoQuedenKitsFabricados()
        {
            string empresa = Diario2024();
            int icodcli = ClientesTests.CrearCliente("NURIA VEGA");
            var dia = new DateTime(2024, 6, 11);
            // A delivery note (ALBARAN class) for the client, with no serie of its own; the serie
            // K comes from the target invoice below.
            var albaran = new proforma(ClaseCuenta.ALBARAN) { inumexp = icodcli, iyear = 0, yearfact = 2024, inumfactura = 72, codsubusu = 1, fecha = dia, origen = "cli", nombrecli = "NURIA VEGA" };
            Assert.True(FactoriaDAOs.ProformasDAO.crearProforma(null, Empresa, albaran));
            // A kit account row (idkit 72, one unit) and a KIT line on the delivery note, linked
            // by lineacuentas 1, are inserted directly; no built units of that kit are recorded
            // anywhere.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO cuenexpe (inumexp, icodcli, iyear, dfecha, linea, idkit, idalmacen, unidades) VALUES (0, @icodcli, 0, @dia, 1, 72, 0, 1)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.DateTime, "dia", dia) });
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO lineprof (yearfact, inumfactura, codsubusu, tipoprof, fechaconcep, linea, tipo, descripcion, Origen, inumexpexho, iyear, lineacuentas) VALUES (2024, 72, 1, 3, @dia, 1, 'KIT', 'Kit', 'cli', @icodcli, 0, 1)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.DateTime, "dia", dia) });
            int traspasadas = 0;

            // bverkits = 1 turns kits on; Diario2024 was called first because the transfer looks
            // the new number up in the 2024 journal.
            string mensaje = ServicioFacturacion.traspasarProformaAIFactura(null, Empresa, albaran, new facturas { yearfact = 2024, inumfactura = 72, codsubusu = 1, serie = "K" },
                false, false, false, new config { bverkits = 1 }, 2024, ref traspasadas);

            // An empty message and one transfer mean the delivery note went through despite its
            // kit having no built units.
            Assert.Equal("", mensaje);
            Assert.Equal(1, traspasadas);
        }

        /// <summary>
        /// Deleting the account entry of an invoice line by the line itself finds the entry of that day even when the
        /// line's concept date carries a time of day.
        /// </summary>
        [Fact]
        public void LaCuentaDeUnaLineaDeFacturaConHoraSeBorraPorLaLinea()
        {
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, Empresa);
            int icodcli = ClientesTests.CrearCliente("OSCAR LEON");
            var dia = new DateTime(2024, 6, 17);
            // The account row is stored at midnight of 17 June, tied to invoice 97/2024/1/H.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO cuencli (icodcli, dfecha, linea, sdescripcion, inumfactura, yearfact, codsubusu, serie) VALUES (@icodcli, @dia, 1, 'Honorarios', 97, 2024, 1, 'H')",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.DateTime, "dia", dia) });

            // The line's concept date is 10:30 on the same day, so the deletion only finds the row
            // if it compares by day rather than by exact time.
            FactoriaDAOs.CuentasClientes.Delete(null, Empresa, new linefact { inumexpexho = icodcli, fechaconcep = dia.AddHours(10.5), inumfactura = 97, yearfact = 2024, codsubusu = 1, serie = "H", descripcion = "Honorarios" });

            Assert.Equal(0, Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT COUNT(*) FROM cuencli WHERE icodcli = @icodcli",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli) })));
        }
    }
}
