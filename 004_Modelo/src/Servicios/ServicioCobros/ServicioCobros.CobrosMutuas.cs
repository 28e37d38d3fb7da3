/*
 * Service-layer operations for invoice payments (fracobro), returned or unpaid payments
 * (fradevol), mutual-insurer payments (controlmutua), and the links between payment forecasts
 * (prevcobros) and student records. Most methods pass their arguments to cobrosDao or a DAO from
 * FactoriaDAOs, write the full exception to LogManager, and throw a new exception that carries
 * only a short Spanish message. The heavier methods coordinate several steps. Deleting a payment
 * removes its customer account line, adjusts customer and invoice totals and then deletes the
 * payment row, all inside one transaction scope. Updating a payment writes the new date and amount
 * to the forecast, then to the account line, then to the payment row, and finds each of them by
 * the payment's date from before the change.
 */
using System;
using Modelo;
using System.Collections.Generic;
using Modelo.Entidades;
using Modelo.DAOs.CobrosDao;
using Modelo.DAOs.Factorias;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Tuplas;
using Modelo.DAOs.CuentasDao;
using Modelo.Servicios.ServicioContabilidad;
using System.Linq;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        /// <summary>
        /// Returns the DAO's answer on whether the student record identified by inumexp, iyear and
        /// lineaexpAlum still has pending payments. If the DAO fails, the full exception goes to
        /// the log and the caller gets a new System.Exception with only a generic message. The
        /// original exception is not attached as the inner exception, so its type and details
        /// appear only in the log.
        /// </summary>
        public bool TieneCobrosPendientesAAlumnos(string instancia, int numEmpresa,
            int inumexp, int iyear, int lineaexpAlum)
        {
            try
            {
                return cobrosDao.TieneCobrosPendientesAAlumnos(instancia, numEmpresa, inumexp, iyear, lineaexpAlum);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al comprobar los cobros pendientes del alumno");
            }
        }

        /// <summary>
        /// Removes a student's pending payments from every forecast that holds them. For each
        /// forecast id the DAO returns, the forecast's lines are loaded. If every line belongs to
        /// this student, or the forecast has no lines, the whole forecast is deleted. Otherwise
        /// only the student's own lines are deleted, and the lines of other students keep the
        /// forecast in place.
        /// </summary>
        public void EliminarCobrosPendientesAAlumnos(string instancia, int numEmpresa,
            int inumexp, int iyear, int lineaexpAlum)
        {
            try
            {
                // The DAO returns forecast ids rather than line ids. When the list is empty the
                // loop never runs and the method returns without changing anything.
                List<int> listaIdsprevcobros = cobrosDao.ObtenerClavesCobrosPendientesAAlumnos(instancia,
                    numEmpresa, inumexp, iyear, lineaexpAlum);

                foreach (int idprevcobros in listaIdsprevcobros)
                {
                    // Line loading and the deletions below go through the ServicioCobros instance
                    // held by the service factory, not through the this reference.
                    List<Entidades.lineprevcobros> listaLineasPrev = Factorias.Servicios.ServicioCobros.obtenerListaLineasPrevisionCobro(
                       instancia, numEmpresa,
                       idprevcobros);

                    // The null and empty tests short-circuit before All runs, and All on an empty
                    // sequence would be true anyway, so a forecast with no lines is always deleted
                    // whole. Example: the student is (5, 2023, 1) and the lines are (5,2023,1) and
                    // (5,2023,1); all of them match, so the forecast is deleted. If a third line
                    // (7,2023,1) is added, only the first two lines are deleted.
                    bool eliminarPrevision = listaLineasPrev == null || listaLineasPrev.Count == 0 ||
                        listaLineasPrev.All(item => item.inumexpalum == inumexp &&
                            item.iyearexpalum == iyear && item.ilineaexpalum == lineaexpAlum);

                    if (eliminarPrevision) //Si todas las lineas son del alumno, eliminamos la prevision entera
                    {
                        // Deleting the whole forecast takes its lines with it, so the per-line
                        // loop runs only in the mixed case.
                        Factorias.Servicios.ServicioCobros.eliminarPrevisionCobro(instancia, numEmpresa, idprevcobros);
                    }
                    else //en caso contrario solo eliminamos las lineas que son de él
                    {
                        // listaLineasPrev cannot be null here, because a null list makes
                        // eliminarPrevision true and sends control to the branch above.
                        foreach (lineprevcobros linea in listaLineasPrev)
                        {
                            if (linea.inumexpalum == inumexp && linea.iyearexpalum == iyear && linea.ilineaexpalum == lineaexpAlum)
                            {
                                // A line is deleted only when all three parts of the student key
                                // match the arguments. A line that matches on two parts, for
                                // example the same number and year but a different line, is kept.
                                Factorias.Servicios.ServicioCobros.eliminarLineaPrevisionCobro(instancia, numEmpresa, linea.id);
                            }
                        }
                    }
                }
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                // Lookup failures and deletion failures all end here with the same message.
                // Deletions completed in earlier iterations are not undone by this method.
                throw new System.Exception("Error al comprobar los cobros del alumno");
            }
        }

        /// <summary>
        /// Copies the student links of forecast idprevcobros onto forecast idprevcobroscopia. The
        /// DAO returns one row per linked student, and each row's three-part key is read by column
        /// name and passed to AsociarCobroConExpalumnos. That method skips a link that already
        /// exists and a student that no longer exists.
        /// </summary>
        public void AsociarPrevcobrosExpAlumnos(string instancia, int numEmpresa,
            int idprevcobros, int idprevcobroscopia)
        {
            try
            {
                System.Data.DataTable tabla = cobrosDao.ObtenerPrevcobrosExpalumnosDePrevision(
                    instancia, numEmpresa, idprevcobros);

                foreach (System.Data.DataRow fila in tabla.Rows)
                {
                    // Convert.ToInt32 throws on a DBNull column value. In that case the row ends
                    // up in the catch below, and the generic error is thrown instead of the link
                    // being created.
                    int inumexpalum = Convert.ToInt32(fila["inumexpalum"]);
                    int iyearexpalum = Convert.ToInt32(fila["iyearexpalum"]);
                    int ilineaexpalum = Convert.ToInt32(fila["ilineaexpalum"]);

                    // The target is always the copy, idprevcobroscopia. The source forecast
                    // idprevcobros is only read.
                    AsociarCobroConExpalumnos(instancia, numEmpresa, idprevcobroscopia,
                        inumexpalum, iyearexpalum, ilineaexpalum);
                }
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordError("AsociarPrevcobrosExpAlumnos", excepcion);
                throw new System.Exception("Error al comprobar los alumnos del cobro");
            }
        }

        /// <summary>
        /// Links a forecast to a single student record in three guarded steps. If the link already
        /// exists, the method does nothing. If buscarExpalumnos finds no student, it also does
        /// nothing. Otherwise the forecast's existing links are cleared through the DAO and the new
        /// link is created. There is no try/catch, so DAO exceptions reach the caller unchanged;
        /// AsociarPrevcobrosExpAlumnos catches them in its own handler.
        /// </summary>
        public void AsociarCobroConExpalumnos(string instancia, int numEmpresa,
            int idprevcobros, int inumexpalum, int iyearexpalum, int ilineaexpalum)
        {
            //Si existe la asociación retornamos
            if (cobrosDao.ExistePrevcobrosExpalumnos(instancia, numEmpresa,
                idprevcobros, inumexpalum, iyearexpalum, ilineaexpalum))
            {
                // Returning before the clearing step means that re-linking a student who is
                // already linked leaves every link on the forecast untouched.
                return;
            }

            //Si el alumno no existe no realizamos la asociación
            expalumnos exp = Factorias.Servicios.ServicioExpedientes.buscarExpalumnos(instancia, numEmpresa,
                inumexpalum, iyearexpalum, ilineaexpalum);
            // The student check comes before the clearing call, so an unknown student key never
            // causes the forecast's current links to be removed.
            if (exp == null) return;

            //Si no existe la asociación, desasociamos todas las asociaciones del cobro
            cobrosDao.DesasociarPrevcobrosExpalumnos(instancia, numEmpresa, idprevcobros);

            //Creamos la asociación
            cobrosDao.CrearPrevcobrosExpalumnos(instancia, numEmpresa,
                idprevcobros, inumexpalum, iyearexpalum, ilineaexpalum);
        }

        /// <summary>
        /// Creates the link directly, with none of the existence or student checks that
        /// AsociarCobroConExpalumnos performs, and without clearing earlier links. On failure it
        /// logs under the method's name and rethrows the caught exception object itself, instead of
        /// replacing it with a generic message.
        /// </summary>
        public void CrearPrevcobrosExpalumnos(string instancia, int numEmpresa,
            int idprevcobros, int inumexpalum, int iyearexpalum, int ilineaexpalum)
        {
            try
            {
                cobrosDao.CrearPrevcobrosExpalumnos(instancia, numEmpresa,
                    idprevcobros, inumexpalum, iyearexpalum, ilineaexpalum);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordError("CrearPrevcobrosExpalumnos", excepcion);
                throw excepcion;
            }
        }

        /// <summary>
        /// Metodo para crear un cobro.
        /// </summary>
        /// <param name="cobro">entidad fracobro</param>
        /// <returns>l? indica el asiento que se ha generado en el cobro</returns>
        public int crearCobro(string instancia, int numEmpresa, fracobro cobro)
        {
            // Uses FactoriaDAOs.CobrosDAO rather than the cobrosDao field. The int the DAO returns
            // is passed back unchanged.
            try
            {
                return FactoriaDAOs.CobrosDAO.crearCobro(instancia, numEmpresa, cobro);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al crear un cobro");
            }
        }

        /// <summary>
        /// Metodo para buscar un cobro.
        /// </summary>
        /// <returns>fracobro</returns>
        public fracobro buscarCobro(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime? fecha, int? asiento, int? linea, string serie)
        {
            // The nullable fecha, asiento and linea are forwarded exactly as given, and this layer
            // does not interpret their null values. eliminarCobro treats a null result as "no such
            // payment".
            try
            {
                return FactoriaDAOs.CobrosDAO.buscarCobro(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fecha, asiento, linea, serie);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al buscar un cobro");
            }
        }

        /// <summary>
        /// Metodo para buscar un cobro.
        /// </summary>
        public fracobro buscarCobro(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fecha, int linea, string serie)
        {
            // Always passes null as the asiento. BuscarCobroAPartirDePrevisionDeCobro uses this
            // overload when the forecast has no asientocobro.
            try
            {
                return FactoriaDAOs.CobrosDAO.buscarCobro(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fecha, null, linea, serie);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al buscar un cobro");
            }
        }

        /// <summary>
        /// Retorna el cobro que coincide con los datos del parámetro prevision.
        /// Un cobro en el trabado se identifica de manera única por (inumfactura, yearfact, codsubusu, serie, 
        /// linea, fecha) o bien (inumfactura, yearfact, codsubusu, serie, fecha, asiento, linea). Si estos campos
        /// son null la prevision que llega como parámetro no tiene cobro asociado.
        /// </summary>
        public fracobro BuscarCobroAPartirDePrevisionDeCobro(string instancia, int numEmpresa,
            prevcobros prevision)
        {
            // Returns null as soon as any of the five required forecast fields is empty: year,
            // invoice number, sub-user, payment date or payment line. serie is forwarded even when
            // it is null. Example: yearfact 2023, inumfactura 10, subusufact 1, lineacobro 2, a
            // date set and asientocobro null, so the eight-argument overload is chosen.
            try
            {
                //Si la prevision no tiene cobro asociado retornamos null
                if (!prevision.yearfact.HasValue || !prevision.inumfactura.HasValue || !prevision.subusufact.HasValue ||
                    !prevision.fechacobro.HasValue || !prevision.lineacobro.HasValue) return null;

                //Si el asiento de cobro es null, no debemos comparar por asiento
                if (!prevision.asientocobro.HasValue)
                    return buscarCobro(instancia, numEmpresa,
                        prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value,
                        prevision.fechacobro.Value, prevision.lineacobro.Value, prevision.serie);

                // With asientocobro present, this nine-argument call binds to the overload with
                // nullable parameters, so the asiento becomes part of the match.
                return buscarCobro(instancia, numEmpresa,
                    prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value,
                    prevision.fechacobro.Value, prevision.asientocobro.Value, prevision.lineacobro.Value,
                    prevision.serie);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordError("Error al buscar fracobro", excepcion);
                throw new System.Exception("Error al buscar un cobro");
            }
        }

        /// <summary>
        /// Método auxiliar de eliminar cobro que hace el trabajo real de borrar
        /// </summary>
        /// <param name="cobro"> Cobro a eliminar</param>
        public void auxEliminarCobro(string instancia, int numEmpresa, fracobro cobro, ServicioContabilidad.ServicioContabilidad.ModificarDiario modificarDiario = Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario)
        {
            // All steps below share one transaction scope for the instance and company. Complete
            // at the end is reached only when every step has succeeded; any exception leaves the
            // scope without calling Complete and propagates to the caller, because this method has
            // no catch.
            using (MNTransactionScope tr = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
            {
                // Diario is upgraded to DiarioValidado only when the ledger for the payment's
                // accounting year and date is editable. Otherwise the journal entry is left
                // untouched and the message in msg is discarded. A null accounting year also
                // leaves the journal entry untouched.
                string msg = "";
                if (Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.Diario == modificarDiario && cobro.yearconta.HasValue && Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa, cobro.yearconta.Value, cobro.fecha, out msg))
                    modificarDiario = Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.DiarioValidado;

                // The journal entry is removed only in DiarioValidado mode, only when the payment
                // has an accounting year, and only when its diario flag is 'S'. With the default
                // NoDiario none of these conditions can start, so callers that pass NoDiario never
                // touch the journal.
                if (modificarDiario == Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.DiarioValidado && cobro.yearconta != null && cobro.diario != null && cobro.diario.Value == 'S')
                    FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, cobro.asiento, cobro.yearconta.Value, true);

                // The customer account line is matched by the full payment key, including date and
                // asiento. The customer totals are adjusted while the line still exists, and only
                // then is the line deleted; the order of these two calls must be kept.
                cuencli cuencli = cuentasClientesDao.obtenerCuentaDeCobro(instancia, numEmpresa, cobro.inumfactura,
                    cobro.yearfact, cobro.linea, cobro.codsubusu, cobro.serie, cobro.fecha, cobro.asiento, true);
                if (cuencli != null)
                {
                    Factorias.Servicios.ServicioFacturacion.actualizarTotalesCliente(instancia, numEmpresa, cuencli, true, false);
                    cuentasClientesDao.Delete(instancia, numEmpresa, cuencli.icodcli, cuencli.dfecha, cuencli.linea);
                }
                // The invoice's collected totals are adjusted from this payment before its row is
                // deleted, so the payment data is still available when the totals call runs.
                Factorias.Servicios.ServicioFacturacion.actualizarTotalesCobroFactura(instancia, numEmpresa, cobro.inumfactura,
                    cobro.yearfact, cobro.codsubusu, cobro.serie, cobro, true);
                // The payment row is deleted last, after the journal entry, the account line and
                // the totals have been handled.
                cobrosDao.eliminarCobro(instancia, numEmpresa, cobro.yearfact, cobro.inumfactura,
                    cobro.codsubusu, cobro.fecha, cobro.asiento, cobro.linea, cobro.serie);
                // TransactionUtils.Create can return null. In that case there is no scope to
                // complete, and the steps above were not run under this scope.
                if (tr != null) tr.Complete();
            }
        }

        /// <summary>
        /// Método auxiliar de eliminar cobro que hace el trabajo real de borrar
        /// </summary>
        /// <param name="cobro"> Cobro a eliminar</param>
        public void auxEliminarCobroExpediente(string instancia, int numEmpresa, fracobro cobro)
        {
            // The expediente account line matched by the payment key is deleted, and then the
            // payment row. Unlike auxEliminarCobro, this method does no journal or totals work,
            // opens no transaction scope and has no try/catch.
            cuenexpe cuenexpe = cuentasExpedientesDao.obtenerCuentaDeCobro(instancia, numEmpresa, cobro.inumfactura,
                cobro.yearfact, cobro.linea, cobro.codsubusu, cobro.serie, cobro.fecha, cobro.asiento);
            if (cuenexpe != null)
            {
                cuentasExpedientesDao.Delete(instancia, numEmpresa, cuenexpe.inumexp, cuenexpe.iyear,
                    cuenexpe.dfecha, cuenexpe.linea);
            }
            cobrosDao.eliminarCobro(instancia, numEmpresa, cobro.yearfact, cobro.inumfactura,
                cobro.codsubusu, cobro.fecha, cobro.asiento, cobro.linea, cobro.serie);
        }

        /// <summary>
        /// Metodo para eliminar un cobro.
        /// </summary>
        public void eliminarCobro(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime? fecha, int? asiento, int? linea, string serie)
        {
            // This check runs before anything else. Both this refusal and the journal refusal
            // below are thrown outside the try, so callers get those specific messages instead of
            // the generic "Error al eliminar un cobro".
            if (cobroPerteneceARecibo(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, linea, fecha))
                throw new System.Exception("No se puede eliminar un cobro asociado a un recibo");

            // When no payment matches the key, the method returns without deleting anything and
            // without raising an error.
            fracobro cobro = buscarCobro(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fecha, asiento, linea, serie);
            if (cobro != null)
            {
                // diario is compared with 'S'. A payment with any other value, or with no value,
                // passes this check and can be deleted.
                if (cobro.diario == 'S') throw new System.Exception("No se pueden eliminar cobros que estén en el diario");
                try 
                 { 
                    // Obtenemos la prevision cobro asociada al cobro (si existe) 
                    prevcobros prevCobro = buscarPrevisionCobroAPartirDeCobro(instancia, numEmpresa, 
                        cobro.inumfactura, cobro.yearfact, cobro.codsubusu, cobro.serie, cobro.linea, cobro.fecha);

                    //Si esta prevision existe actualizamos:
                    // -Estado de la actuacion
                    // -Seguimiento del expediente 
                    // -Fecha contacto del cliente 
                    if (prevCobro != null) 
                    { 
                        // The forecast is reset to not collected before the payment is removed.
                        // Both are identified by the key values of the payment that was found, not
                        // by the method's nullable arguments.
                        marcarPrevisionComoNoCobrada(instancia, numEmpresa, prevCobro, true); 
                    }
                    
                    // NoDiario is passed explicitly. Payments flagged 'S' were already rejected
                    // above, so the journal is never modified on this path.
                    auxEliminarCobro(instancia, numEmpresa, cobro, Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario);
                }
                catch (System.Exception excepcion)
                {
                    LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                    throw new System.Exception("Error al eliminar un cobro");
                }
            }
        }

        /// <summary>
        /// Metodo para actualizar un cobro.
        /// </summary>
        public void actualizarCobro(string instancia, int numEmpresa, DateTime old_fecha, fracobro cobro)
        {
            // The forecast is looked up by old_fecha because it still holds the payment date from
            // before the change. A clone is taken before fechacobro and total are overwritten, so
            // actualizarPrevisionCobro receives both the previous state and the new state. The
            // order of steps is forecast, then account line, then payment row, and each is located
            // by old_fecha.
            try
            {
                // Actualizamos el importe del cobro de la previsión
                prevcobros prevision = buscarPrevisionCobroAPartirDeCobro(instancia, numEmpresa,
                    cobro.inumfactura, cobro.yearfact, cobro.codsubusu, cobro.serie, cobro.linea, old_fecha);

                // A payment without a forecast skips this block, but its account line and payment
                // row are still updated.
                if (prevision != null)
                {
                    // Antes de realizar la modificación, guardamos el estado actual de la previsión 
                    // para reflejar los cambios en la auditoría
                    prevcobros prevcobrosCopia = (prevcobros)ObjectClone.Clone(prevision);
                    prevision.fechacobro = cobro.fecha;
                    prevision.total = cobro.importecobro;

                    actualizarPrevisionCobro(instancia, numEmpresa, prevision, prevcobrosCopia, null,
                        Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario,
                        true, false, true);
                }

                //Actualizamos la cuenta
                actualizarCuentaDeCobro(instancia, numEmpresa, old_fecha, cobro);


                //Finalmente actualizamos el cobro
                FactoriaDAOs.CobrosDAO.actualizarCobro(instancia, numEmpresa, old_fecha, cobro);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al actualizar un cobro");
            }
        }

        /// <summary>
        /// Behaves like the overload above, except that the caller supplies the forecast, so no
        /// lookup is made. The object passed in is changed in place: its fechacobro and total take
        /// the payment's new values, and the caller sees those changes.
        /// </summary>
        public void actualizarCobro(string instancia, int numEmpresa, DateTime old_fecha, fracobro cobro, prevcobros prevision)
        {
            try
            {
                // Antes de realizar la modificación, guardamos el estado actual de la previsión 
                // para reflejar los cambios en la auditoría
                prevcobros prevcobrosCopia = (prevcobros)ObjectClone.Clone(prevision);
                prevision.fechacobro = cobro.fecha;
                prevision.total = cobro.importecobro;

                actualizarPrevisionCobro(instancia, numEmpresa, prevision, prevcobrosCopia, null,
                    Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario,
                    true, false, true);
                
                //Actualizamos la cuenta
                actualizarCuentaDeCobro(instancia, numEmpresa, old_fecha, cobro);

                //Finalmente actualizamos el cobro
                FactoriaDAOs.CobrosDAO.actualizarCobro(instancia, numEmpresa, old_fecha, cobro);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al actualizar un cobro");
            }
        }

        /// <summary>
        /// The payment's account line, found by its date before the change (old_fecha), takes the
        /// new amount and date; a payment with no account line leaves nothing to update.
        /// </summary>
        private void actualizarCuentaDeCobro(string instancia, int numEmpresa, DateTime old_fecha, fracobro cobro)
        {
            // Searching with old_fecha matters because the account line still has the date from
            // before the change; a search with cobro.fecha would not find it.
            cuencli cuencli = FactoriaDAOs.CuentasClientes.obtenerCuentaDeCobro(instancia, numEmpresa, cobro.inumfactura,
                cobro.yearfact, cobro.linea, cobro.codsubusu, cobro.serie, old_fecha, cobro.asiento, true);
            if (cuencli != null)
            {
                // The clone keeps the values from before the change and is passed to
                // actualizarCuentaCliente together with the modified line.
                cuencli cuencliCopia = (cuencli)ObjectClone.Clone(cuencli);
                // fentradas is the amount multiplied by 166.386, and fentradaseuro is the amount
                // itself. A missing amount counts as 0 in both. Example: importecobro 10.00 gives
                // fentradas 1663.86 and fentradaseuro 10.00.
                cuencli.fentradas = (cobro.importecobro ?? 0) * new decimal(166.386);
                cuencli.fentradaseuro = cobro.importecobro ?? 0;
                cuencli.dfecha = cobro.fecha;

                Factorias.Servicios.ServicioFacturacion.actualizarCuentaCliente(instancia, numEmpresa, cuencli, cuencliCopia);
            }
        }

        public System.Data.DataTable ObtenerListaCobrosFactura(string instancia, int numEmpresa, int yearfact,
            int inumfactura, int codsubusu, string serie)
        {
            // Passed straight through with no try/catch, so DAO exceptions reach the caller
            // unchanged.
            return FactoriaDAOs.FacturasDAO.ObtenerListaCobrosFactura(instancia, numEmpresa, yearfact,
                inumfactura, codsubusu, serie);
        }

        /// <summary>
        /// Obtenemos la cuenta del cobro
        /// </summary>
        public cuencli obtenerCuentaDeCobro(string instancia, int numEmpresa, fracobro cobro, bool basiento = true)
        {
            // basiento defaults to true, which is the same value auxEliminarCobro and
            // actualizarCuentaDeCobro pass when they look up the account line.
            return FactoriaDAOs.CuentasClientes.obtenerCuentaDeCobro(instancia, numEmpresa, cobro.inumfactura, 
                    cobro.yearfact, cobro.linea, cobro.codsubusu, cobro.serie, cobro.fecha, cobro.asiento, basiento);
        }

        /// <summary>
        /// Obtenemos la cuenta del impagado
        /// </summary>
        public cuencli obtenerCuentaDeImpagado(string instancia, int numEmpresa, fradevol devolucion)
        {
            // The return's asientodev stands in the asiento position of the lookup key.
            return FactoriaDAOs.CuentasClientes.obtenerCuentaDeImpagado(instancia, numEmpresa, devolucion.inumfactura, devolucion.yearfact,
                devolucion.linea, devolucion.codsubusu, devolucion.serie, devolucion.fecha, devolucion.asientodev);
        }

        /// <summary>
        /// Obtenemos la cuenta del cobro
        /// </summary>
        public cuenexpe obtenerCuentaDeCobroExpediente(string instancia, int numEmpresa, fradevol devolucion)
        {
            // Looks up the expediente account line using the return's key, with asientodev in the
            // asiento position. No fracobro is involved.
            return FactoriaDAOs.CuentasExpedientes.obtenerCuentaDeCobro(instancia, numEmpresa, devolucion.inumfactura, 
                    devolucion.yearfact, devolucion.linea, devolucion.codsubusu, devolucion.serie, devolucion.fecha, devolucion.asientodev);
        }

        /// <summary>
        /// Obtenemos la cuenta del impagado
        /// </summary>
        public cuenexpe obtenerCuentaDeImpagadoExpediente(string instancia, int numEmpresa, fradevol devolucion)
        {
            return FactoriaDAOs.CuentasExpedientes.obtenerCuentaDeImpagado(instancia, numEmpresa, devolucion.inumfactura, 
                devolucion.yearfact, devolucion.linea, devolucion.codsubusu, devolucion.serie, devolucion.fecha, devolucion.asientodev);
        }

        /// <summary>
        /// Lists the expediente account lines for inumexp and iyear, with no try/catch.
        /// </summary>
        public System.Data.DataTable obtenerListaCuentasExpedientes(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            return FactoriaDAOs.CuentasExpedientes.obtenerListaCuentas(instancia, numEmpresa, inumexp, iyear);
        }

        public bool cobroPerteneceARecibo(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int? lineacobro, DateTime? fechacobro)
        {
            try
            {
                // lineacobro and fechacobro are nullable and are forwarded as given. eliminarCobro
                // passes its own nullable arguments through unchanged.
                return FactoriaDAOs.CobrosDAO.cobroPerteneceARecibo(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, lineacobro, fechacobro);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al comprobar si un cobro está asociado a un recibo");
            }
        }

        /// <summary>
        /// Metodo para saber si el cobro existe.
        /// </summary>
        /// <returns>bool</returns>
        public bool existeFracobro(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fecha, int asiento, int linea, string serie)
        {
            try
            {
                // Unlike buscarCobro, every key part here is required, including asiento and
                // linea.
                return FactoriaDAOs.CobrosDAO.existeFracobro(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fecha, asiento, linea, serie);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al comprobar si existe fracobro");

            }
        }

        /// <summary>
        /// Devuelve una nueva instancia de la cabecera de fracobro 
        /// </summary>
        private fracobro ClonarCabeceraFraCobro(fracobro fracobro)
        {
            // Only the four invoice-key fields are copied. Every other field keeps the default
            // value of a new fracobro, and the result shares no state with the source apart from
            // the serie string reference.
            fracobro cabFraCobro = new fracobro();

            cabFraCobro.yearfact = fracobro.yearfact;
            cabFraCobro.inumfactura = fracobro.inumfactura;
            cabFraCobro.codsubusu = fracobro.codsubusu;
            cabFraCobro.serie = fracobro.serie;

            return cabFraCobro;
        }

        /// <summary>
        /// Metodo para crear un fradevol.
        /// </summary>
        /// <param name="fradevol">entidad fradevol</param>
        /// <returns>l? indica el asiento que se ha generado en el fradevol</returns>
        public int crearFradevol(string instancia, int numEmpresa, fradevol fradevol)
        {
            try
            {
                // The int returned by the DAO is passed back unchanged, and failures are replaced
                // by the generic message.
                return cobrosDao.crearFradevol(instancia, numEmpresa, fradevol);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al crear fradevol");
            }
        }

        /// <summary>
        /// Metodo para actualizar un fradevol.
        /// </summary>
        public void actualizarFradevol(string instancia, int numEmpresa, fradevol fradevol)
        {
            try
            {
                // This overload identifies the row by the key values already inside fradevol, so
                // it cannot change those key fields.
                cobrosDao.actualizarFradevol(instancia, numEmpresa, fradevol);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al actualizar fradevol");
            }
        }

        /// <summary>
        /// Método para actualizar la clave de fradevol
        /// </summary>
        public void actualizarFradevol(string instancia, int numEmpresa, int old_inumfactura, int old_yearfact, 
            int old_codsubusu, string old_serie, DateTime old_fecha, int old_asientodev, int old_linea, fradevol fradevol)
        {
            try
            {
                // The row is located by the old_ values and overwritten from fradevol. This lets
                // the key fields change, including date, asientodev and line.
                cobrosDao.actualizarFradevol(instancia, numEmpresa, old_inumfactura, old_yearfact, old_codsubusu, 
                                             old_serie, old_fecha, old_asientodev, old_linea, fradevol);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al actualizar fradevol");
            }
        }

        /// <summary>
        /// Metodo para eliminar un fradevol.
        /// </summary>
        public void eliminarFradevol(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fecha, int asientodev, int linea, string serie)
        {
            try
            {
                // Only the fradevol row is deleted through the DAO. Account lines for the return
                // are not touched by this method.
                cobrosDao.eliminarFradevol(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fecha, asientodev, linea, serie);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al eliminar fradevol");
            }
        }

        /// <summary>
        /// Metodo para buscar un fradevol.
        /// </summary>
        public fradevol buscarFradevol(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fecha, int asientodev, int linea, string serie)
        {
            try
            {
                // All nine key parts are required to identify a single return.
                return cobrosDao.buscarFradevol(instancia, numEmpresa, yearfact, inumfactura, codsubusu, fecha, asientodev, linea, serie);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al buscar fradevol");
            }
        }

        /// <summary>
        /// Metodo para buscar un fradevol.
        /// </summary>
        public fradevol buscarFradevolDeFracobro(string instancia, int numEmpresa, int yearfact, int inumfactura,
            int codsubusu, string serie, DateTime fechacobimp, int lineacobimp, int? asientocobimp)
        {
            try
            {
                // asientocobimp is nullable and is forwarded as given, so the payment can be
                // identified without its asiento.
                return cobrosDao.buscarFradevolDeFracobro(instancia, numEmpresa, yearfact, inumfactura, 
                    codsubusu, serie, fechacobimp, lineacobimp, asientocobimp);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al buscar fradevol de fracobro");
            }
        }

        /// <summary>
        /// Devuelve los impagados de una factura
        /// </summary>
        public System.Data.DataTable obtenerImpagadosFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
        {
            try
            {
                // The result is the DAO's DataTable for the invoice key, with the usual
                // log-and-rethrow on failure.
                return cobrosDao.obtenerImpagadosFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al obtener los impagados de una factura");
            }

        }

        /// <summary>
        /// Metodo para crear un cobro.
        /// </summary>
        /// <param name="cobro">entidad controlmutua</param>
        /// <returns>l? indica el id que se ha generado en el cobro mutua</returns>
        public int crearCobroMutua(string instancia, int numEmpresa, controlmutua cobro)
        {
            try
            {
                // The id the DAO generates for the new controlmutua row is returned unchanged.
                return cobrosDao.crearCobroMutua(instancia, numEmpresa, cobro);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al crear un cobro a mutua");
            }
        }

        /// <summary>
        /// Metodo para actualizar un cobro mutua.
        /// </summary>
        /// <param name="cobro">entidad controlmutua</param>
        public void actualizarCobroMutua(string instancia, int numEmpresa, controlmutua cobro)
        {
            try
            {
                // The controlmutua entity is passed whole to the DAO, which identifies the row
                // from it.
                cobrosDao.actualizarCobroMutua(instancia, numEmpresa, cobro);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al actualizar un cobro a mutua");
            }
        }

        /// <summary>
        /// Metodo para buscar un cobro a mutua.
        /// </summary>
        public System.Data.DataTable buscarCobroMutua(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Returns a DataTable for the given id, while buscarControlMutua returns the
                // entity for the same id.
                return cobrosDao.buscarCobroMutua(instancia, numEmpresa, id);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al buscar un cobro a mutua");
            }
        }

        /// <summary>
        /// Metodo para buscar un cobro.
        /// </summary>
        /// <returns>controlmutua</returns>
        public controlmutua buscarControlMutua(string instancia, int numEmpresa, int id)
        {
            try
            {
                return cobrosDao.buscarControlMutua(instancia, numEmpresa, id);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al buscar un cobro a mutua");
            }
        }

        /// <summary>
        /// Devuelve los cobros a mutua
        /// </summary>
        public System.Data.DataTable obtenerCobrosMutua(string instancia, int numEmpresa)
        {
            try
            {
                // Returns every mutual-insurer payment for the company, with no filter.
                return cobrosDao.obtenerCobrosMutua(instancia, numEmpresa);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al buscar obtener cobros a mutua");
            }
        }

        /// <summary>
        /// Metodo para eliminar un cobro mutua.
        /// </summary>
        public void eliminarCobroMutua(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int linefact)
        {
            try
            {
                // Removes the mutual-insurer payment of a single invoice line, linefact.
                cobrosDao.eliminarCobroMutua(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, linefact);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al eliminar un cobro a mutua");
            }
        }

        /// <summary>
        /// Metodo para eliminar los cobros de una mutua en una factura.
        /// </summary>
        public void eliminarCobrosMutuaFactura(string instancia, int numEmpresa, int icodmutua, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            try
            {
                // Removes all payments of mutual insurer icodmutua on the invoice, whatever their
                // line.
                cobrosDao.eliminarCobrosMutuaFactura(instancia, numEmpresa, icodmutua, inumfactura, yearfact, codsubusu, serie);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al eliminar los cobros de una mutua en una factura");
            }
        }

        /// <summary>
        /// Metodo para obtener las formas de pago
        /// </summary>
        public List<string> obtenerFormasPago(string instancia)
        {
            try
            {
                // The values are read from the column named formacobro in the table of the same
                // name. This call takes no company number, only the instance.
                return FactoriaDAOs.ComunDAO.obtenerComboValores(instancia, "formacobro", "formacobro",false);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al obtener las formas de pago");
            }
        }

        /// <summary>
        /// Deja una previsión de un alumno de desasignarle la actuación del Expedientes
        /// </summary>
        public void actualizaractuacionhistorial(string instancia, int numEmpresa, int idprevcobros, int icodcli)
        {
            try
            {
                // A single DAO call that takes both the forecast id and the customer code.
                cobrosDao.actualizaractuacionhistorial(instancia, numEmpresa, idprevcobros, icodcli);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al desvincular un cobro de una actuación");
            }
        }

        /// <summary>
        /// Deja una previsión de cobro de desasignarle la actuación del Expedientes
        /// </summary>
        public void ActualizarActuacionHistorial(string instancia, int numEmpresa, int idprevcobros)
        {
            try
            {
                // Each row of the forecast's line table supplies an "id" that is passed to
                // ActualizarSegExp. An empty table does nothing. An exception on one row stops the
                // loop, leaving earlier rows already updated, and ends in the generic error.
                System.Data.DataTable tabla = obtenerLineasPrevisionCobro(instancia, numEmpresa, idprevcobros);
                foreach (System.Data.DataRow fila in tabla.Rows)
                {
                    int id = Convert.ToInt32(fila["id"]);
                    cobrosDao.ActualizarSegExp(instancia, numEmpresa, id);
                }
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al desvincular las líneas de cobro de las actuaciones");
            }
        }

        public void eliminaractuacionhistorial(string instancia, int numEmpresa, int idprevcobros)
        {
            try
            {
                // Works on the whole forecast id in one DAO call, not line by line as
                // ActualizarActuacionHistorial does.
                cobrosDao.eliminaractuacionhistorial(instancia, numEmpresa, idprevcobros);
            }
            catch (System.Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new System.Exception("Error al desvincular un cobro de una actuación");
            }
        }
    }
}
