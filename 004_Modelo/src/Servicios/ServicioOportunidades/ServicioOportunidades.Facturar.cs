/*
 * Turns an oportunidad, its concepts or a single task into invoice lines (cuencli), and also turns
 * a budget proforma into tasks. CuentaDeOportunidad builds each line from unidades and precio and
 * links it to the oportunidad's client and expediente. It then lets ServicioFacturacion fill the
 * accounting accounts for that client and exercise year. ListaCuentasDeOportunidad and
 * ListaCuentasDeTarea report problems through the out error string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioOportunidades
{
    public partial class ServicioOportunidades
    {
        /// <summary>
        /// Hay alguna factura enlazada con la oportunidad (icodcliopor/dfechaopor/lineaopor).
        /// </summary>
        public bool EsOportunidadConFacturaRelacionada(string instancia, int numEmpresa, oporcli oportunidad)
        {
            // count(*) always yields one row. The match is on the oportunidad's composite key of
            // client code, date and line.
            string sql = "select count(*) from facturas where icodcliopor = @icodcli and dfechaopor = @dfecha and lineaopor = @linea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", oportunidad.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", oportunidad.dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", oportunidad.linea));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return tabla.Rows.Count > 0 && Convert.ToInt32(tabla.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Líneas de factura de los conceptos a facturar de la oportunidad, enlazadas con cada
        /// concepto y con el expediente de la oportunidad; IVA e IRPF del cliente en el ejercicio.
        /// </summary>
        public List<ICuenta> ListaCuentasDeOportunidad(string instancia, int numEmpresa, config configuracion, oporcli oportunidad, ejercici ejercicio, out string error)
        {
            error = "";
            List<ICuenta> cuentas = new List<ICuenta>();
            List<oporcuentas> conceptos = buscarConceptosOportunidad(instancia, numEmpresa, oportunidad.icodopor);
            if (conceptos == null || conceptos.Count == 0)
            {
                error = "La oportunidad no tiene conceptos que facturar.";
                return cuentas;
            }
            foreach (oporcuentas concepto in conceptos)
            {
                // A null facturar counts as billable; only an explicit 0 skips the concept. If
                // every concept is skipped, the result is empty while error stays empty.
                if ((concepto.facturar ?? 1) == 0) continue;
                cuencli cuenta = CuentaDeOportunidad(instancia, numEmpresa, oportunidad, concepto, ejercicio);
                cuenta.stipo = string.IsNullOrEmpty(concepto.tipocuenta) ? "HONORARIO" : concepto.tipocuenta;
                cuenta.dctolinea = concepto.dctolinea;
                // These three fields point the line back to the oporcuentas row it came from.
                cuenta.icodclioporcuen = concepto.icodcli;
                cuenta.dfechaoporcuen = concepto.dfecha;
                cuenta.lineaoporcuen = concepto.linea;
                cuentas.Add(cuenta);
            }
            return cuentas;
        }

        /// <summary>
        /// Una línea de honorarios por la propia tarea: su texto, unidades y precio (o su previsión).
        /// </summary>
        public List<ICuenta> ListaCuentasDeTarea(string instancia, int numEmpresa, config configuracion, oporcli tarea, ejercici ejercicio, out string error)
        {
            error = "";
            // The task is passed as both the oportunidad and the concept, so its own text,
            // unidades, precio or prevision, and user fill the line.
            cuencli cuenta = CuentaDeOportunidad(instancia, numEmpresa, tarea, tarea, ejercicio);
            // A zero amount is rejected with an error and an empty list; for example, a task with
            // no precio and no prevision gives 0.
            if ((cuenta.fsalidaseuro ?? 0) == 0)
            {
                error = "La tarea no tiene importe que facturar.";
                return new List<ICuenta>();
            }
            cuenta.stipo = "HONORARIO";
            return new List<ICuenta> { cuenta };
        }

        private cuencli CuentaDeOportunidad(string instancia, int numEmpresa, oporcli oportunidad, IOpor concepto, ejercici ejercicio)
        {
            // Missing unidades count as 1, and a missing precio falls back to prevision, then to
            // 0. For example, 2.5 units at 10.01 give 25.025, which Math.Round on decimal rounds
            // half to even, to 25.02.
            decimal unidades = concepto.unidades ?? 1m;
            decimal precio = concepto.precio ?? Convert.ToDecimal(concepto.prevision ?? 0);
            // The line is dated today rather than on the oportunidad date. Its user is the
            // concept's, else the oportunidad's, else 0.
            cuencli cuenta = new cuencli
            {
                icodcli = oportunidad.icodcli,
                dfecha = DateTime.Today,
                sdescripcion = concepto.oportunidad,
                unidades = Convert.ToDouble(unidades),
                fpreciounitario = precio,
                fsalidaseuro = Math.Round(precio * unidades, 2),
                subusu = concepto.icodusu ?? oportunidad.icodusu ?? 0,
                facturar = 1,
                inumexprelacionado = oportunidad.inumexp,
                iyearrelacionado = oportunidad.iyear
            };
            // The client is loaded so the billing service can fill the line's accounting accounts;
            // without an ejercicio, the current year is used.
            clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, oportunidad.icodcli, false);
            Factorias.Servicios.ServicioFacturacion.CubrirCuentasContablesDeCuencli(instancia, numEmpresa, cliente, cuenta, ejercicio?.Ejercici ?? DateTime.Today.Year);
            return cuenta;
        }

        /// <summary>
        /// Una tarea por cada línea del presupuesto (salvo provisiones), con su importe como importe
        /// de cierre y el presupuesto como origen, para llevar lo facturado de cada tarea.
        /// </summary>
        public void enviarProformaATareas(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof, int icodcli, int? inumexp, int? iyear)
        {
            proforma presupuesto = Factorias.Servicios.ServicioFacturacion.obtenerProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
            if (presupuesto == null)
                return;
            // Provision lines are skipped, and every other budget line becomes one Tareas
            // oportunidad for the given client and optional expediente.
            foreach (ICuenta cuenta in Factorias.Servicios.ServicioFacturacion.obtenerListaCuentas(instancia, numEmpresa, presupuesto))
            {
                if (cuenta.stipo == ServicioFacturacion.ServicioFacturacion.PROVISION)
                    continue;
                // Null unidades stay null rather than defaulting to 1, and a null amount gives
                // importecierre 0. A task number is drawn from the counter for every line, and the
                // Origen fields record the source proforma.
                oporcli tarea = new oporcli
                {
                    icodcli = icodcli,
                    dfecha = DateTime.Today,
                    fechacreacion = DateTime.Now,
                    oportunidad = cuenta.sdescripcion,
                    tipooportunidad = (int)TipoOportunidad.Tareas,
                    inumexp = inumexp,
                    iyear = iyear,
                    icodusu = cuenta.subusu,
                    unidades = cuenta.unidades.HasValue ? Convert.ToDecimal(cuenta.unidades.Value) : (decimal?)null,
                    precio = cuenta.fpreciounitario,
                    importecierre = cuenta.fsalidaseuro ?? 0,
                    numtarea = obtenerContadorOporTarea(instancia, numEmpresa, TipoOportunidad.Tareas, null, null),
                    yearfactOrigen = yearfact,
                    inumfacturaOrigen = inumfactura,
                    codsubusuOrigen = codsubusu,
                    tipoprofOrigen = tipoprof
                };
                // Each task is created as the loop reaches it, so an exception partway through
                // leaves the tasks of earlier lines already created.
                crearOportunidad(instancia, numEmpresa, tarea, false, null);
            }
        }
    }
}
