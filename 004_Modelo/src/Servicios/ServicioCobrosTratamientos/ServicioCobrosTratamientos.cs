/*
 * Provides the service layer for recording and checking payments against treatments. Most methods
 * forward to `Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer`, passing `instancia` and
 * `numEmpresa` unchanged. On failure they log the full exception and throw a new `Exception` with
 * a fixed message. A second group computes amounts: totals already paid read from single-row query
 * results, and a treatment's outstanding balance. Another group builds records from a treatment
 * (`segodont`): an unsaved billing line (`cuencli`) with IVA and IRPF rates, a history action
 * (`segcli`) that stands for the payment, and the link rows that tie a treatment to a payment, a
 * mutual payment or an invoice line. `crearActuacionCobroTratamiento` needs a fixed order: it
 * creates the action first, then the link using the action's `linea`, then updates the action with
 * the invoice fields.
 */
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioCobrosTratamientos
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using Modelo.Entidades;
    using Modelo.Factorias;
    using Logs;

    /// <summary>
    /// Holds no fields, so every method depends only on its arguments and on the factory-provided
    /// DAO and services. Some creation helpers call
    /// `Factorias.Servicios.ServicioCobrosTratamientos` rather than `this`, so they go through
    /// whatever instance the factory exposes.
    /// </summary>
    public class ServicioCobrosTratamientos
    {

        /// <summary>
        /// Returns the int the DAO returns for the new row. Any exception is logged with
        /// `ToString()` and replaced by a plain `Exception` without an inner exception, so the
        /// stack trace is kept only in the log.
        /// </summary>
        public int crearCobrostratamientos(string instancia, int numEmpresa, Modelo.Entidades.cobrosTratamientos cobrosTratamientos)
        {
            try
            {
                return Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.crearCobrostratamientos(instancia, numEmpresa, cobrosTratamientos);
            }
            catch (Exception e)
            {
                // The log call comes before the throw because the rethrown exception carries only
                // the fixed message text.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear cobrosTratamientos");
            }
        }

        /// <summary>
        /// Updates the given entity through the DAO and uses the same log-and-rethrow wrapping as
        /// creation.
        /// </summary>
        public void actualizarCobrostratamientos(string instancia, int numEmpresa, Modelo.Entidades.cobrosTratamientos cobrosTratamientos)
        {
            try
            {
                Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.actualizarCobrostratamientos(instancia, numEmpresa, cobrosTratamientos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar cobrosTratamientos");
            }
        }

        /// <summary>
        /// Deletes by the integer `id`. Any DAO failure surfaces as a generic "Error al eliminar"
        /// exception.
        /// </summary>
        public void eliminarCobrostratamientos(string instancia, int numEmpresa, int id)
        {
            try
            {
                Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.eliminarCobrostratamientos(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar cobrosTratamientos");
            }
        }

        /// <summary>
        /// Returns whatever entity the DAO returns for the `id`, with no extra checks here.
        /// </summary>
        public Modelo.Entidades.cobrosTratamientos buscarCobrostratamientos(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.buscarCobrostratamientos(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cobrosTratamientos");
            }
        }

        /// <summary>
        /// Passes the client code and odontogram id through and hands back the DAO's `DataTable`
        /// without inspecting it.
        /// </summary>
        public DataTable ObtenerTratamientosCliente(string instancia, int numEmpresa, int iCodCli, int idOdontograma)
        {
            try
            {
                return Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.ObtenerTratamientosCliente(instancia, numEmpresa, iCodCli, idOdontograma);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ObtenerTratamientosCliente");
            }
        }

        /// <summary>
        /// Returns the DAO's `DataTable` unchanged. Its failure message is the same text as
        /// `ObtenerTratamientosCliente`'s, so only the logged exception shows which method failed.
        /// </summary>
        public DataTable devolverCobradoCliente(string instancia, int numEmpresa, int idOdontograma)
        {
            try
            {
                return Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.devolverCobradoCliente(instancia, numEmpresa, idOdontograma);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ObtenerTratamientosCliente");
            }
        }

        /// <summary>
        /// Reads the `totalcobrado` column from the first row of the DAO result for the treatment
        /// identified by client, date and line. The DAO takes `fecha` before `linea`, the reverse
        /// of this method's parameter order.
        /// </summary>
        public decimal ComprobarTratamiento(string instancia, int numEmpresa, int icodcli, int linea, DateTime fecha)
        {
            decimal retorno = 0;
            try
            {
                DataTable dt = Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.Devolvertratamiento(instancia, numEmpresa, icodcli, fecha, linea);
                if (dt != null && dt.Rows.Count > 0)
                {
                    object o = dt.Rows[0]["totalcobrado"];
                    // The value must be a boxed `decimal`. `DBNull`, a missing row or any other
                    // numeric type leaves `retorno` at 0, so "nothing paid" and "unreadable value"
                    // both return 0.
                    if (o != null && o is decimal)
                    {
                        retorno = Convert.ToDecimal(o);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ObtenerTratamientosCliente");
            }
            return retorno;
        }

        /// <summary>
        /// Returns the client's total paid from the `totalcobrado` column of the first row, or 0
        /// when the table is null or empty or the value is not a boxed `decimal`.
        /// </summary>
        public decimal DevolverTotalCobradoCliente(string instancia, int numEmpresa, int iCodCli)
        {
            decimal retorno = 0;
            try
            {
                DataTable dt = Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.DevolverTotalCobradoCliente(instancia, numEmpresa, iCodCli);
                if (dt != null && dt.Rows.Count > 0)
                {
                    object o = dt.Rows[0]["totalcobrado"];
                    if (o != null && o is decimal)
                    {
                        retorno = Convert.ToDecimal(o);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar DevolverTotalCobradoCliente");
            }
            return retorno;
        }

        /// <summary>
        /// Same pattern as `DevolverTotalCobradoCliente`, but this query's `totalcobrado` is
        /// accepted only as a boxed `double`, which is then converted to `decimal`.
        /// </summary>
        public decimal DevolverTotalCobradoMutua(string instancia, int numEmpresa, int iCodCli)
        {
            decimal retorno = 0;
            try
            {
                DataTable dt = Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.DevolverTotalCobradoMutua(instancia, numEmpresa, iCodCli);
                if (dt != null && dt.Rows.Count > 0)
                {
                    object o = dt.Rows[0]["totalcobrado"];
                    // A `decimal` or `DBNull` value here fails the `is double` test, so the method
                    // returns 0.
                    if (o != null && o is double)
                    {
                        retorno = Convert.ToDecimal(o);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar DevolverTotalCobradoMutua");
            }
            return retorno;
        }

        /// <summary>
        /// Reads `totaltratamiento` rather than `totalcobrado`. It requires a boxed `decimal` and
        /// returns 0 otherwise.
        /// </summary>
        public decimal DevolverTotalTratamientosCliente(string instancia, int numEmpresa, int iCodCli)
        {
            decimal retorno = 0;
            try
            {
                DataTable dt = Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.DevolverTotalTratamientosCliente(instancia, numEmpresa, iCodCli);
                if (dt != null && dt.Rows.Count > 0)
                {
                    object o = dt.Rows[0]["totaltratamiento"];
                    if (o != null && o is decimal)
                    {
                        retorno = Convert.ToDecimal(o);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar DevolverTotalTratamientosCliente");
            }
            return retorno;
        }

        /// <summary>
        /// Returns the outstanding amount of a treatment, or -1 when its linked history action is
        /// marked not billable. When `importe` is null or 0, the result is the initial value 0 and
        /// no payment query runs. `dfechaact` and `linea` must have values: `.Value` on a null
        /// throws inside the first try and surfaces as "ComprobarTratamiento 1".
        /// </summary>
        public decimal ComprobarTratamiento(string instancia, int numEmpresa, int iCodCli, Modelo.Entidades.segodont dont)
        {
            decimal retorno = dont.importe ?? 0;
            double cobrado = 0;
            try
            {
                //comprobamos que el tratamiento no esté vinculado con una actuación no facturable
                var dtVenga = Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, iCodCli, dont.dfechaact.Value, dont.linea.Value, true, false);
                // A null `facturable` does not compare equal to 0, so only an explicit 0 yields
                // -1. A null `dtVenga` throws and is rewrapped by the catch below.
                if ((int?)dtVenga.facturable == 0) return -1;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ComprobarTratamiento 1");
            }
            try
            {
                //Realizamos la consulta de total cobrado si el tratamiento tiene importes
                if (dont.importe != null && dont.importe != 0)
                {
                    // Payments are looked up by the treatment's `id`. Only a boxed `double` in the
                    // `total` column counts, and anything else leaves `cobrado` at 0.
                    DataTable dtCobrado = Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.ComprobarTratamiento(instancia, numEmpresa, dont.id);
                    if (dtCobrado != null && dtCobrado.Rows.Count > 0)
                    {
                        object o = dtCobrado.Rows[0]["total"];
                        if (o != null && o is double)
                        {
                            cobrado = Convert.ToDouble(o);
                        }
                    }

                    // Applies the budget-wide discount percentage, treated as 0 when null, to the
                    // treatment amount before subtracting payments.
                    decimal precioSinDto = dont.importe.Value * (1 - ((dont.dctoGeneralPresupuesto ?? 0) / 100));
                    // For example, `precioSinDto` 90 with 30 already paid gives 60. If payments
                    // exceed the discounted price, the result is negative.
                    retorno = precioSinDto - (decimal)cobrado;
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ComprobarTratamiento 2");
            }

            return retorno;
        }

        /// <summary>
        /// Builds a fee billing line for the treatment and returns it without calling any create
        /// method in this code. It returns null unless the treatment's `icodcli`, `dfechaact` and
        /// `linea` are all set. The client code and sales account come from `paciente`, not from
        /// `dont`.
        /// </summary>
        public Modelo.Entidades.cuencli getcuentafromTratamiento(string instancia, int numEmpresa
                        , Modelo.Entidades.config configuracion
                        , Modelo.Entidades.segodont dont
                        , decimal precio, Modelo.Entidades.clientes paciente)
        {
            try
            {
                if (dont.icodcli != null && dont.dfechaact != null && dont.linea != null)
                {
                    // The line is billable, dated today without a time part, and keeps a reference
                    // back to the originating treatment in `segodontorigen`.
                    var c = new cuencli();
                    c.sdescripcion = dont.descripcion;
                    c.icodcli = paciente.icodcli;
                    c.facturar = 1;
                    c.dfecha = DateTime.Now.Date;
                    Factorias.Servicios.ServicioFacturacion.setTipoCuenta(Modelo.Servicios.ServicioFacturacion.TipoCuenta.HONORARIO, c);
                    c.CtaServArt = paciente.ctaventas;
                    c.subusu = dont.codusu;
                    c.notas = dont.notas;
                    c.clasecuenta = 0;
                    c.segodontorigen = dont;

                    //En caso de que tenga cuenta iva el paciente cogemos la misma
                    int ultimoEjAbierto = Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
                    var confContable = Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ultimoEjAbierto);
                    string ctaivapaciente = null;
                    // The patient's own IVA account takes precedence. Only when it is null or
                    // empty is the default from the accounting configuration used, which must then
                    // be non-null.
                    if (!string.IsNullOrEmpty(paciente.ctaiva))
                    {
                        ctaivapaciente = paciente.ctaiva;
                    } else {
                        ctaivapaciente = confContable.iva;
                    }
                    if (!string.IsNullOrEmpty(ctaivapaciente))
                    {
                        c.ctaiva = ctaivapaciente;
                        var tiva = Factorias.Servicios.ServicioFacturacion.obtenerTipoIva(instancia, numEmpresa, ultimoEjAbierto, ctaivapaciente);
                        if (tiva != null)
                        {
                            // `totiva` fills `c.iva` and the `iva` column fills `c.poriva`. Null
                            // values become 0.
                            c.iva = Convert.ToDecimal(tiva.Field<double?>("totiva").GetValueOrDefault(0));
                            c.poriva = Convert.ToDecimal(tiva.Field<double?>("iva").GetValueOrDefault(0));
                            // The surcharge percentage is set only when the tax type has its
                            // `recargo` flag set. Otherwise `porrecargo` keeps its default.
                            var recargo = tiva.Field<bool?>("recargo") ?? false;
                            if (recargo)
                            {
                                c.porrecargo = Convert.ToDecimal(tiva.Field<double?>("recequ").GetValueOrDefault(0));
                            }
                        }
                    }
                    // IRPF has no configuration fallback. Without a patient IRPF account,
                    // `ctairpf` and `irpf` stay unset and count as 0 below.
                    var cuentairpf = paciente.ctairpf;
                    if (!string.IsNullOrEmpty(cuentairpf))
                    {
                        c.ctairpf = cuentairpf;
                        var tirpf = Factorias.Servicios.ServicioFacturacion.obtenerTipoIrpf(instancia, numEmpresa, ultimoEjAbierto, cuentairpf);
                        if (tirpf != null)
                        {
                            c.irpf = Convert.ToDecimal(tirpf.Field<double?>("irpf").GetValueOrDefault(0));
                        }
                    }
                    decimal basesin = precio;
                    // Null units count as 1. Zero units would make the division at 297 throw,
                    // which surfaces as the generic account-creation error.
                    decimal unidades = (decimal)(dont.unidades ?? 1);
                    decimal baseconperdidas = 0;

                    decimal dctolinea = Factorias.Servicios.ServicioFacturacion.calcularDescuentoLinea(dont.descuento ?? 0, dont.dctoGeneralPresupuesto ?? 0);
                    // `precio` is treated as a total: the taxable base is derived from it using
                    // the IVA and IRPF rates just set and the combined line discount.
                    decimal basesinpartir = Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(basesin, c.iva ?? 0, c.irpf ?? 0, dctolinea, 0);
                    decimal iva = Math.Round(basesinpartir * ((c.iva ?? 0) / 100), 2);
                    decimal irpf = Math.Round(basesinpartir * ((c.irpf ?? 0) / 100), 2);

                    baseconperdidas = Math.Round(basesinpartir, 2);
                    c.dctolinea = dctolinea;
                    // `totalportotales` keeps the price as passed in, while `fsalidaseuro` holds
                    // the derived base rounded to 2 decimals.
                    c.totalportotales = basesin;
                    // For example, a base of 121.00 over 3 units gives 40.333…, rounded to 40.33.
                    // Unit price times units (120.99) can therefore differ from `fsalidaseuro` by
                    // rounding.
                    decimal precionumerico = Math.Round((baseconperdidas / unidades), 2);

                    c.unidades = (double)unidades;
                    c.fpreciounitario = precionumerico;
                    c.fsalidaseuro = Math.Round(baseconperdidas, 2);
                    c.fentradaseuro = 0;
                    return c;
                }
                return null;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear la cuenta de un tratamiento");
            }
        }

        /// <summary>
        /// Convenience overload that records the action with no notes.
        /// </summary>
        public segcli cobrarsegCli(string instancia, int numEmpresa, Modelo.Entidades.segodont dont, DateTime fecha, int? prevcobros, int? idlineprevcobros, decimal precio, int icodcli)
        {
            return cobrarsegCli(instancia, numEmpresa, dont, fecha, prevcobros, idlineprevcobros, precio, icodcli, null);
        }
        /// <summary>
        /// Creates and persists a billable, already-performed "Tratamiento" history action that
        /// carries the amount paid, and returns the same object. Without a treatment it records
        /// "Entrega A Cuenta" timed now. There is no try/catch, so persistence errors propagate as
        /// thrown.
        /// </summary>
        public segcli cobrarsegCli(string instancia, int numEmpresa, Modelo.Entidades.segodont dont, DateTime fecha, int? prevcobros, int? idlineprevcobros, decimal precio, int icodcli, string notas)
        {
            var s = new segcli();
            s.notas = notas;
            s.dfechanotificacion = fecha;
            s.dfechaact = fecha;
            s.facturable = 1;
            s.icodcli = icodcli;
            s.idprevcobros = prevcobros;
            s.idlineprevcobros = idlineprevcobros;
            s.tipo = "Tratamiento";
            s.saldotratamiento = true;
            s.acturealizada = 1;
            s.fecharealizacion = fecha;
            s.cobrotratamiento = precio;
            s.bcobrotratamiento = true;
            s.saldotratamiento = true;
            s.tipoactu = null;
            if (dont != null)
            {
                s.horainiact = dont.horaInicio;
                s.horafinact = dont.horaFinal;
                // `tiempo` must have a value whenever a treatment is given, or `.Value` throws.
                s.tiempo = dont.tiempo.Value;
                s.sactuacion = "Cobro Tratamiento: " + dont.descripcion;
                s.unidad = dont.unidades;
            }
            else
            {
                s.sactuacion = "Entrega A Cuenta";
                s.horainiact = DateTime.Now;
                s.horafinact = DateTime.Now;
            }
            Factorias.Servicios.ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, s);
            return s;
        }

        /// <summary>
        /// Links the treatment, keyed by client, date and line, to the payment action on line
        /// `lineaCobro`. The payment side uses the treatment's client and the date part of `fecha`
        /// only.
        /// </summary>
        public cobrosTratamientos cobrarTratamiento(string instancia, int numEmpresa, Modelo.Entidades.segodont dont, DateTime fecha, int lineaCobro)
        {
            var c = new cobrosTratamientos();
            c.icodcliTratamiento = dont.icodcli;
            c.dfechaactTratamiento = dont.dfechaact;
            c.lineaTratamiento = dont.linea;
            c.dfechaactCobro = fecha.Date;
            c.icodcliCobro = dont.icodcli;
            c.lineaCobro = lineaCobro;
            Factorias.Servicios.ServicioCobrosTratamientos.crearCobrostratamientos(instancia, numEmpresa, c);
            return c;
        }

        /// <summary>
        /// Delegates to the id-based overload using the treatment's `id`.
        /// </summary>
        public TratamientosCobros cobrarTratamiento(string instancia, int numEmpresa, Modelo.Entidades.segodont dont, int lineaCobro)
        {
            return cobrarTratamiento(instancia, numEmpresa, dont.id, lineaCobro);
        }
        /// <summary>
        /// Creates a link row that ties a treatment id to a payment line (`idlineprevcobro`) and
        /// returns the entity that was passed to creation.
        /// </summary>
        public TratamientosCobros cobrarTratamiento(string instancia, int numEmpresa, int idsegodont, int lineaCobro)
        {
            var tc = new TratamientosCobros();
            tc.idsegodont = idsegodont;
            tc.idlineprevcobro = lineaCobro;
            Factorias.Servicios.ServicioCobrosTratamientos.crearTratamientoscobros(instancia, numEmpresa, tc);
            return tc;
        }
        /// <summary>
        /// Same link row as `cobrarTratamiento`, but it fills `idcobroMutua` instead of the payment
        /// line.
        /// </summary>
        public TratamientosCobros cobrarTratamientoMutua(string instancia, int numEmpresa, Modelo.Entidades.segodont dont, int idcobroMutua)
        {
            var tc = new TratamientosCobros();
            tc.idsegodont = dont.id;
            tc.idcobroMutua = idcobroMutua;
            Factorias.Servicios.ServicioCobrosTratamientos.crearTratamientoscobros(instancia, numEmpresa, tc);
            return tc;
        }

        /// <summary>
        /// Records a treatment payment that has already been invoiced. The action's client comes
        /// from `cuenta`, and no prior payment identifiers are set.
        /// </summary>
        public segcli crearActuacionCobroTratamiento(string instancia, int numEmpresa, Modelo.Entidades.segodont dont, DateTime fecha, decimal precio, Modelo.Entidades.cuencli cuenta)
        {
            var cli = cobrarsegCli(instancia, numEmpresa, dont, fecha, null, null, precio, cuenta.icodcli);
            if (cli != null)
            {

                // The link uses `cli.linea` as it stands after `cobrarsegCli` persisted the
                // action, so this step must follow creation.
                this.cobrarTratamiento(instancia, numEmpresa, dont, fecha, cli.linea);

                // Copies the invoice's date, line, number, user, year and series onto the action,
                // then saves it with a separate update call.
                cli.fechacuentas = cuenta.dfecha;
                cli.facturado = cuenta.linea;
                cli.numfactura = cuenta.inumfactura;
                cli.subusufact = cuenta.codsubusu;
                cli.yearfact = cuenta.yearfact;
                cli.serie = cuenta.serie;
                cli.origenfact = "O";
                Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, cli, null, false, false, null);
            }

            return cli;
        }

        /// <summary>
        /// Links a treatment to an account line keyed by client, date and line. Unlike
        /// `cobrarTratamiento`, `fecha` is stored exactly as given, including any time part. Errors
        /// come from `crearTratamientosfacturas`, which has already logged them.
        /// </summary>
        public void cobrarTratamientoFactura(string instancia, int numEmpresa, int idsegodont, int icodcli, int linea, DateTime fecha) {

            var tf = new TratamientosFacturas();
            tf.idsegodont = idsegodont;
            tf.cuenta_icodcli = icodcli;
            tf.cuenta_dfecha = fecha;
            tf.cuenta_linea = linea;
            Factorias.Servicios.ServicioCobrosTratamientos.crearTratamientosfacturas(instancia, numEmpresa, tf);
        }

        /// <summary>
        /// Returns the DAO's state string for a treatment looked up by its `id`.
        /// </summary>
        public string obtenerEstadoTratamientoOdontograma(string instancia, int numEmpresa, int idsegodont)
        {
            try
            {
                return Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.obtenerEstadoTratamientoOdontograma(instancia, numEmpresa, idsegodont);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el estado del tratamiento");
            }
        }

        /// <summary>
        /// Same state lookup as above, but keyed by client, action date and line instead of the
        /// treatment id.
        /// </summary>
        public string obtenerEstadoTratamiento(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.obtenerEstadoTratamiento(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el estado del tratamiento");
            }
        }
        /// <summary>
        /// Creates a treatment-payment link and returns the int the DAO produces. Failures are
        /// logged and rethrown with a generic message.
        /// </summary>
        public int crearTratamientoscobros(string instancia, int numEmpresa, Modelo.Entidades.TratamientosCobros TratamientosCobros)
        {
            try
            {
                return Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.crearTratamientoscobros(instancia, numEmpresa, TratamientosCobros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear TratamientosCobros");
            }
        }

        /// <summary>
        /// Updates a treatment-payment link through the DAO.
        /// </summary>
        public void actualizarTratamientoscobros(string instancia, int numEmpresa, Modelo.Entidades.TratamientosCobros TratamientosCobros)
        {
            try
            {
                Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.actualizarTratamientoscobros(instancia, numEmpresa, TratamientosCobros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar TratamientosCobros");
            }
        }

        /// <summary>
        /// Deletes a treatment-payment link by its integer `id`.
        /// </summary>
        public void eliminarTratamientoscobros(string instancia, int numEmpresa, int id)
        {
            try
            {
                Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.eliminarTratamientoscobros(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar TratamientosCobros");
            }
        }

        /// <summary>
        /// Returns the treatment-payment link the DAO finds for `id`.
        /// </summary>
        public Modelo.Entidades.TratamientosCobros buscarTratamientoscobros(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.buscarTratamientoscobros(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar TratamientosCobros");
            }
        }

        /// <summary>
        /// Creates a treatment-invoice link and returns the DAO's int result.
        /// </summary>
        public int crearTratamientosfacturas(string instancia, int numEmpresa, Modelo.Entidades.TratamientosFacturas TratamientosFacturas)
        {
            try
            {
                return Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.crearTratamientosfacturas(instancia, numEmpresa, TratamientosFacturas);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear TratamientosFacturas");
            }
        }

        /// <summary>
        /// Updates a treatment-invoice link through the DAO, with the same log-and-rethrow
        /// wrapping.
        /// </summary>
        public void actualizarTratamientosfacturas(string instancia, int numEmpresa, Modelo.Entidades.TratamientosFacturas TratamientosFacturas)
        {
            try
            {
                Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.actualizarTratamientosfacturas(instancia, numEmpresa, TratamientosFacturas);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar TratamientosFacturas");
            }
        }

        /// <summary>
        /// Deletes a treatment-invoice link by `id`.
        /// </summary>
        public void eliminarTratamientosfacturas(string instancia, int numEmpresa, int id)
        {
            try
            {
                Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.eliminarTratamientosfacturas(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar TratamientosFacturas");
            }
        }

        /// <summary>
        /// Returns the treatment-invoice link the DAO finds for `id`.
        /// </summary>
        public Modelo.Entidades.TratamientosFacturas buscarTratamientosfacturas(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.buscarTratamientosfacturas(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar TratamientosFacturas");
            }
        }

    }
}
