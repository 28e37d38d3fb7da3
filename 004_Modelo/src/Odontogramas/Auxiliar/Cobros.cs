/*
 * Keeps the budget lines of a dental chart's estimate in step with its treatments and their
 * concepts, and turns a set of treatments into a payment forecast for the patient. Each static
 * method returns an empty string on success, or logs the exception and returns a fixed error text.
 * All line creation goes through crearLinea, which builds a customer account entry and has the
 * billing service turn it into a line of the estimate proforma. The new line's five key fields are
 * copied onto the treatment or concept and saved, and those same fields later locate the line for
 * deletion. Updates delete the line and then create it again, while the instance method cobrar
 * uses the patient and company given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioOdontogramas;

namespace Modelo.Odontogramas.Auxiliar
{
    /// <summary>
    /// Líneas del presupuesto (lineprof) de los tratamientos y de sus conceptos en un odontograma de presupuesto, y cobro
    /// de los tratamientos del paciente con una previsión de cobro.
    /// </summary>
    public class Cobros
    {
        /// <summary>
        /// Context read only by cobrar; the static methods take the instance and company as
        /// arguments instead.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        private int idPaciente;

        public Cobros(string instancia, int numEmpresa, int codusu, int idOdontograma, int idPaciente, TipoHistorialOdont tipoHistorial)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.idPaciente = idPaciente;
        }

        #region Líneas del presupuesto

        /// <summary>
        /// Crea la línea del presupuesto del tratamiento y la enlaza con él. Devuelve "" o el mensaje de error.
        /// </summary>
        public static string crearLineprofDelTratamiento(string instancia, int numEmpresa, odontograma presupuesto, segodont tratamiento, clientes cachecliente = null, config cacheconfig = null)
        {
            // Every failure is logged and reported as the returned text instead of being thrown,
            // including a null .Value while crearLinea reads the estimate keys.
            try
            {
                // El importe del tratamiento ya lleva aplicado su descuento sobre el importe base.
                decimal precio = tratamiento.importeBase ?? tratamiento.importe ?? 0;
                // The discount travels as a line discount only when importeBase is the price. For
                // example, importeBase 100 with descuento 10 gives price 100 and discount 10,
                // while with no importeBase the already discounted importe (say 90) is the price
                // with no discount, so the discount is not applied twice.
                decimal? descuento = tratamiento.importeBase.HasValue ? tratamiento.descuento : null;
                // The description falls back to the concept name when empty, and missing units
                // count as one.
                lineprof linea = crearLinea(instancia, numEmpresa, presupuesto, cachecliente, tratamiento.fechaAlta,
                    string.IsNullOrEmpty(tratamiento.descripcion) ? tratamiento.concepto : tratamiento.descripcion,
                    tratamiento.unidades ?? 1, precio, descuento, tratamiento.tipounidad, tratamiento.codusu);

                // The line's fechaconcep, linea, yearfact, inumfactura and codsubusu identify it;
                // they are stored on the treatment so that eliminarLineprofDelTratamiento can find
                // and remove the line later.
                tratamiento.presufecha = linea.fechaconcep;
                tratamiento.presulinea = linea.linea;
                tratamiento.presuyear = linea.yearfact;
                tratamiento.presunum = linea.inumfactura;
                tratamiento.presucodusu = linea.codsubusu;
                // If this save throws, the line already exists in the estimate but the error text
                // is still returned.
                Factorias.FactoriaDAOs.OdontogramasDAO.actualizarHistorialOdontograma(instancia, numEmpresa, tratamiento);
                return "";
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return "Error al crear la línea del presupuesto del tratamiento.";
            }
        }

        /// <summary>
        /// Vuelve a crear la línea del presupuesto del tratamiento con sus datos actuales.
        /// </summary>
        public static string actualizarLineprofDelTratamiento(string instancia, int numEmpresa, odontograma presupuesto, segodont tratamiento)
        {
            // Deleting first means a failed delete stops the call before a second line is added.
            // The recreate passes no cached customer, so crearLinea looks the patient up again.
            string resultado = eliminarLineprofDelTratamiento(instancia, numEmpresa, presupuesto, tratamiento);
            if (resultado != "")
                return resultado;
            return crearLineprofDelTratamiento(instancia, numEmpresa, presupuesto, tratamiento);
        }

        /// <summary>
        /// Quita la línea propia del tratamiento (sus conceptos llevan las suyas) y deshace el enlace.
        /// </summary>
        public static string desasociarLineprofDelTratamiento(string instancia, int numEmpresa, odontograma presupuesto, segodont tratamiento)
        {
            // The link is cleared only after the line is gone, so a failed delete leaves the
            // treatment still pointing to its line.
            string resultado = eliminarLineprofDelTratamiento(instancia, numEmpresa, presupuesto, tratamiento);
            if (resultado != "")
                return resultado;
            try
            {
                // Clearing all five keys and saving them removes the stored reference to the
                // deleted line.
                tratamiento.presufecha = null;
                tratamiento.presulinea = null;
                tratamiento.presuyear = null;
                tratamiento.presunum = null;
                tratamiento.presucodusu = null;
                Factorias.FactoriaDAOs.OdontogramasDAO.actualizarHistorialOdontograma(instancia, numEmpresa, tratamiento);
                return "";
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return "Error al desasociar el tratamiento de la línea del presupuesto.";
            }
        }

        /// <summary>
        /// Elimina la línea del presupuesto enlazada con el tratamiento, si la tiene.
        /// </summary>
        public static string eliminarLineprofDelTratamiento(string instancia, int numEmpresa, odontograma presupuesto, segodont tratamiento)
        {
            // A treatment that is not Presupuestado has nothing to delete and counts as success.
            // Otherwise all five keys are read with .Value, so a missing key throws and ends in
            // the error text below.
            if (!tratamiento.Presupuestado)
                return "";
            try
            {
                eliminarLinea(instancia, numEmpresa, presupuesto, tratamiento.presuyear.Value, tratamiento.presunum.Value, tratamiento.presucodusu.Value,
                    tratamiento.presufecha.Value, tratamiento.presulinea.Value);
                return "";
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return "Error al eliminar la línea del presupuesto del tratamiento.";
            }
        }

        /// <summary>
        /// Crea la línea del presupuesto del concepto del tratamiento y la enlaza con el concepto.
        /// </summary>
        public static string crearLineprofDelConcepto(string instancia, int numEmpresa, odontograma presupuesto, segodont tratamiento, segodontconcepto concepto)
        {
            try
            {
                // A concept line takes its date from the treatment's fechaAlta and passes a null
                // customer, so crearLinea fetches the patient. Units default to 1, the price is
                // the unit price or else precio, and the user is the concept's or else the
                // treatment's.
                lineprof linea = crearLinea(instancia, numEmpresa, presupuesto, null, tratamiento.fechaAlta,
                    string.IsNullOrEmpty(concepto.descripcion) ? concepto.concepto : concepto.descripcion,
                    Convert.ToDouble(concepto.unidades ?? 1), concepto.precioUnidad ?? concepto.precio, concepto.descuento, concepto.tipounidad,
                    concepto.codusu ?? tratamiento.codusu);

                concepto.presufecha = linea.fechaconcep;
                concepto.presulinea = linea.linea;
                concepto.presuyear = linea.yearfact;
                concepto.presunum = linea.inumfactura;
                concepto.presucodusu = linea.codsubusu;
                // The line is saved through actualizarConcepto rather than the treatment history,
                // since the keys live on the concept.
                Factorias.FactoriaDAOs.OdontogramasDAO.actualizarConcepto(instancia, numEmpresa, concepto);
                return "";
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return "Error al crear la línea del presupuesto del concepto.";
            }
        }

        /// <summary>
        /// Elimina la línea del presupuesto enlazada con el concepto, si la tiene.
        /// </summary>
        public static string eliminarLineprofDelConcepto(string instancia, int numEmpresa, odontograma presupuesto, segodont tratamiento, segodontconcepto concepto)
        {
            // All five keys are needed to locate the line; if any is missing, the concept is
            // treated as having no line and success is returned.
            if (concepto.presuyear == null || concepto.presunum == null || concepto.presucodusu == null || concepto.presufecha == null || concepto.presulinea == null)
                return "";
            try
            {
                eliminarLinea(instancia, numEmpresa, presupuesto, concepto.presuyear.Value, concepto.presunum.Value, concepto.presucodusu.Value,
                    concepto.presufecha.Value, concepto.presulinea.Value);
                return "";
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return "Error al eliminar la línea del presupuesto del concepto.";
            }
        }

        /// <summary>
        /// Elimina la línea del presupuesto enlazada con el concepto guardado con ese id, si la tiene.
        /// </summary>
        public static string eliminarLineprofDelConcepto(string instancia, int numEmpresa, odontograma presupuesto, segodont tratamiento, int idconcepto)
        {
            // An id with no stored concept also counts as success, so nothing is deleted and no
            // error is reported.
            segodontconcepto concepto = Factorias.Servicios.ServicioOdontogramas.buscarConcepto(instancia, numEmpresa, idconcepto);
            if (concepto == null)
                return "";
            return eliminarLineprofDelConcepto(instancia, numEmpresa, presupuesto, tratamiento, concepto);
        }

        /// <summary>
        /// Vuelve a crear la línea del presupuesto del concepto con sus datos actuales.
        /// </summary>
        public static string actualizarLineprofDelConcepto(string instancia, int numEmpresa, odontograma presupuesto, segodont tratamiento, segodontconcepto concepto)
        {
            // The same delete-then-create order as for treatments applies: a failed delete returns
            // before any new line is created.
            string resultado = eliminarLineprofDelConcepto(instancia, numEmpresa, presupuesto, tratamiento, concepto);
            if (resultado != "")
                return resultado;
            return crearLineprofDelConcepto(instancia, numEmpresa, presupuesto, tratamiento, concepto);
        }

        /// <summary>
        /// Crea en el presupuesto del odontograma un honorario del paciente con la línea que le corresponde. El precio es el
        /// de la unidad, sin el descuento, que va como descuento de línea.
        /// </summary>
        private static lineprof crearLinea(string instancia, int numEmpresa, odontograma presupuesto, clientes paciente, DateTime fecha, string descripcion,
            double unidades, decimal precio, decimal? descuento, string tipounidad, int usuario)
        {
            // The estimate proforma is loaded from the chart's yearpresu, inumpresu and
            // codusupresu. If any of these is null, its .Value read throws, and the public callers
            // turn that into their error text.
            proforma presu = Factorias.Servicios.ServicioFacturacion.obtenerProforma(instancia, numEmpresa, presupuesto.yearpresu.Value, presupuesto.inumpresu.Value,
                presupuesto.codusupresu.Value, presupuesto.tipoprofpresu);
            if (paciente == null)
                paciente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, presupuesto.idPaciente, false);

            // The revenue account is the patient's own ctaventas, or else the derechos account of
            // the latest fiscal year available for the current calendar year.
            string ctaServicios = paciente.ctaventas;
            if (string.IsNullOrEmpty(ctaServicios))
            {
                int ejercicio = Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
                ctaServicios = Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio).derechos;
            }

            // The amount is the gross price times the units, before the line discount, which
            // travels separately in dctolinea; for example, 40 per unit and 2.5 units give 100.
            decimal importe = Contabilidad.redondearEuros(precio * (decimal)unidades);
            // The entry is a billable honorarium for the patient that is wholly pending, since
            // pdtfacturar equals the amount and porfacturado is 0. It carries the estimate's tax
            // settings and keys so the service attaches it to that proforma.
            cuencli cuenta = new cuencli()
            {
                linea = 0,
                facturar = 1,
                facturado = "",
                dfecha = fecha.Date,
                stipo = ServicioFacturacion.HONORARIO,
                sdescripcion = descripcion,
                subusu = usuario,
                icodcli = paciente.icodcli,
                cuenrealizada = 0,
                honogasto = 0,
                fsalidas = Generales.pasarEurosAPesetas(importe),
                fsalidaseuro = importe,
                fentradas = 0,
                fentradaseuro = 0,
                unidades = unidades,
                fpreciounitario = precio,
                tipounidad = tipounidad,
                iva = presu.iva ?? 0,
                ctaiva = presu.ctaiva,
                poriva = presu.poriva ?? 0,
                irpf = presu.irpf ?? 0,
                ctairpf = presu.ctairpf,
                dcto = 0,
                dctolinea = descuento ?? 0,
                clasecuenta = 2,
                pdtfacturar = (double)importe,
                porfacturado = 0,
                inumfactpresu = presu.inumfactura,
                yearfactpresu = presu.yearfact,
                codsubpresu = presu.codsubusu,
                tipoprof = presu.tipoprof,
                CtaServArt = ctaServicios
            };
            // The surcharge rate is copied only when the estimate has a non-zero one; otherwise
            // the entry keeps its initial porrecargo.
            if ((presu.porrecargo ?? 0) != 0)
                cuenta.porrecargo = presu.porrecargo;

            // The returned lineprof supplies the keys that the callers store on the treatment or
            // concept.
            return Factorias.Servicios.ServicioFacturacion.crearLineaPresupuestoDesdeCuenta(instancia, numEmpresa, presu, cuenta);
        }

        /// <summary>
        /// The service takes the number before the year. The document type comes from the chart,
        /// not from the stored keys.
        /// </summary>
        private static void eliminarLinea(string instancia, int numEmpresa, odontograma presupuesto, int yearfact, int inumfactura, int codsubusu, DateTime fechaconcep, int linea)
        {
            Factorias.Servicios.ServicioFacturacion.eliminarLineaProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, presupuesto.tipoprofpresu, fechaconcep, linea, true);
        }

        #endregion

        #region Cobro de tratamientos

        /// <summary>
        /// Crea una previsión de cobro del paciente con una línea por tratamiento (el importe del tratamiento con el descuento
        /// general del presupuesto es el total de la línea, impuestos incluidos) y enlaza cada tratamiento con su línea.
        /// Con cobrado, la previsión queda cobrada hoy.
        /// </summary>
        public void cobrar(List<segodont> tratamientos, bool cobrado, string formaCobro, string concepto, int usuario, out prevcobros prevision, string cuenta)
        {
            // Unlike the static methods, nothing here is caught, so any lookup or save failure
            // reaches the caller, possibly after prevision has been assigned.
            clientes paciente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, idPaciente, false);
            config configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            int ejercicio = Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
            cueconta cuentasContables = Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);

            prevision = new prevcobros();
            // The revenue account falls back from the patient's ctaventas to the derechos account,
            // then to one built by construirCuentaContable from the configuration and "705".
            prevision.ctaingreso = paciente.ctaventas;
            if (string.IsNullOrEmpty(prevision.ctaingreso))
                prevision.ctaingreso = !string.IsNullOrEmpty(cuentasContables.derechos) ? cuentasContables.derechos : Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "705");
            // The cash or bank account is the cuenta argument when given, then the patient's
            // ctabancocaja, then contfact, then one built from "570". The same account becomes the
            // collected account.
            prevision.ctacajban = string.IsNullOrEmpty(cuenta) ? paciente.ctabancocaja : cuenta;
            if (string.IsNullOrEmpty(prevision.ctacajban))
                prevision.ctacajban = !string.IsNullOrEmpty(cuentasContables.contfact) ? cuentasContables.contfact : Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "570");
            prevision.ctacobrado = prevision.ctacajban;
            // The customer account falls back to one built from "430", and the tax account falls
            // back to the configured iva account.
            prevision.ctacliente = string.IsNullOrEmpty(paciente.cuencont) ? Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "430") : paciente.cuencont;
            prevision.ctaiva = string.IsNullOrEmpty(paciente.ctaiva) ? cuentasContables.iva : paciente.ctaiva;
            prevision.ctairpf = paciente.ctairpf;
            prevision.inumexp = paciente.icodcli;
            prevision.iyear = 0;
            prevision.origen = "cli";
            prevision.nombrecli = paciente.snombrecli;
            // Without cobrado, fechacobro and cobrado keep their defaults, leaving the forecast
            // pending.
            if (cobrado)
            {
                prevision.fechacobro = DateTime.Today;
                prevision.cobrado = 1;
            }
            prevision.periodica = 0;
            prevision.facturar = 1;
            prevision.bproformarel = 0;
            prevision.fecha = DateTime.Today;
            prevision.fechaingreso = DateTime.Today;
            // The concept is cut to 100 characters; it also labels the lines of treatments that
            // have no description.
            prevision.concepto = Cadenas.truncar(concepto, 100);
            prevision.formapago = formaCobro;
            prevision.codsubusu = usuario;

            decimal porIva = 0, porRecargo = 0, porIrpf = 0;
            // Rates come from the row of the fiscal year's tax table whose numcta is the
            // forecast's tax account. Doubling single quotes keeps an apostrophe in the account
            // from ending the filter's string literal. Only the first match is used, and the
            // surcharge is added only when that row's recargo flag is set.
            DataRow[] filasIva = Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio).Select("numcta = '" + (prevision.ctaiva ?? "").Replace("'", "''") + "'");
            if (filasIva.Length > 0)
            {
                porIva = Convert.ToDecimal(filasIva[0]["iva"]);
                if (Convert.ToBoolean(filasIva[0]["recargo"]))
                    porRecargo = Convert.ToDecimal(filasIva[0]["recequ"]);
            }
            // With no matching row a rate stays 0; for example, a patient without ctairpf gets no
            // retention.
            DataRow[] filasIrpf = Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicio, String.Empty).Select("numcta = '" + (prevision.ctairpf ?? "").Replace("'", "''") + "'");
            if (filasIrpf.Length > 0)
                porIrpf = Convert.ToDecimal(filasIrpf[0]["irpf"]);

            decimal total = 0;
            List<lineprevcobros> lineas = new List<lineprevcobros>();
            foreach (segodont tratamiento in tratamientos)
            {
                // The line total is the treatment amount less the estimate's general discount,
                // taxes included; for example, 200 with 10% gives 180.
                decimal precio = Contabilidad.redondearEuros((tratamiento.importe ?? 0) * (1 - (tratamiento.dctoGeneralPresupuesto ?? 0) / 100));
                // The base is derived backwards from that total, treating VAT plus surcharge as
                // one rate alongside the retention rate.
                decimal baseimp = Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(precio, porIva + porRecargo, porIrpf, 0, 0);

                lineprevcobros linea = new lineprevcobros();
                linea.tipo = ServicioFacturacion.HONORARIO;
                linea.bhonoarticulo = 0;
                linea.fecha = prevision.fecha;
                linea.codsubusu = usuario;
                linea.ctaingreso = prevision.ctaingreso;
                linea.concepto = string.IsNullOrEmpty(tratamiento.descripcion) ? prevision.concepto : tratamiento.descripcion;
                linea.unidades = tratamiento.unidades;
                linea.inumexp = paciente.icodcli;
                linea.iyear = 0;
                linea.origen = "cli";
                linea.yearfact = ejercicio;
                linea.ctaiva = prevision.ctaiva;
                linea.ctairpf = prevision.ctairpf;
                linea.poriva = porIva;
                linea.porrecargo = porRecargo;
                linea.porirpf = porIrpf;
                // The taxes are computed on that base and rounded. baseimp is then recomputed as
                // the total minus tax plus retention, so the line's base, taxes and total agree.
                linea.iva = Contabilidad.redondearEuros(baseimp * (porIva + porRecargo) / 100);
                linea.irpf = Contabilidad.redondearEuros(baseimp * porIrpf / 100);
                linea.baseimp = Contabilidad.redondearEuros(precio - linea.iva + linea.irpf);
                linea.fpreciounitario = linea.baseimp;
                linea.total = precio;
                // idsegodont is what ties each treatment to its forecast line.
                linea.idsegodont = tratamiento.id;
                lineas.Add(linea);
                total += precio;
            }

            // The header holds the sum of the line totals, tax included, in baseimp,
            // fpreciounitario and total. With no treatments all three are 0 and a forecast without
            // lines is still created.
            prevision.baseimp = total;
            prevision.fpreciounitario = total;
            prevision.total = total;
            Factorias.Servicios.ServicioCobros.crearPrevisionCobro(instancia, numEmpresa, prevision, lineas);
        }

        #endregion
    }
}
