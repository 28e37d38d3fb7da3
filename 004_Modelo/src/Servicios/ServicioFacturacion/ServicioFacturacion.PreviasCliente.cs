/*
 * Keeps a client's previcli, previcli1, previcli2 and previcli3 entries in line with running
 * totals stored on the client and on a related case file. Create, update and delete each run
 * inside a transaction scope and change the stored entry through PreviCliXDAO. They then pass
 * signed amounts to ActualizarSaldo, which adds them to the totals of the series picked by the
 * entry's runtime class name and asks for the stored balances to be recomputed. Update and delete
 * undo an entry's old effect by passing it to ActualizarSaldo with negated amounts. The remaining
 * methods are lookups that log any failure and rethrow it with a generic message.
 */
using Modelo.Auxiliar.HistorialCampos;
using Modelo.Conversores;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Tuplas;
using System;
using System.Data;
using System.Transactions;
using static Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux;
using static Modelo.DAOs.PreviCliXDao.PreviCliXDaoSqlServer;
using static Modelo.Factorias.FactoriaDAOs;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Adds one entry's amounts to its series totals on the client and, when the entry names a
        /// related case file, on that case file too, then saves both and triggers the balance
        /// recomputations. Callers reverse an entry by passing it with negated amounts. Returns the
        /// automatic-action type of the series. A class name that matches no case leaves every
        /// total untouched and still returns Previas.
        /// </summary>
        private TipoActuaciAuto ActualizarSaldo(String instancia, int numEmpresa, Iprevicli previcli)
        {
            TipoActuaciAuto tipoCrearActuacionAutomatica = TipoActuaciAuto.Previas;
            decimal? saldo = null;
            clientes cliente = ClientesDAO.Find(instancia, numEmpresa, previcli.icodcli, true);
            expedien expediente = null;
            // The case file is loaded only when both the number and the year of the relation are
            // set; otherwise no case-file totals change.
            if (previcli.inumexprelacionado != null && previcli.iyearrelacionado != null) expediente = ExpedientesDAO.Find(instancia, numEmpresa, previcli.inumexprelacionado.Value, previcli.iyearrelacionado.Value, true);

            // Missing amounts count as zero, so saldo is never null. Example: entradas 100 and
            // salidas 30 give saldo 70, and a client totprevias of 200 becomes 270.
            decimal? fentradaseuro = previcli.fentradaseuro != null ? previcli.fentradaseuro : 0;
            decimal? fsalidaseuro = previcli.fsalidaseuro != null ? previcli.fsalidaseuro : 0;
            saldo = fentradaseuro - fsalidaseuro;
            // The series is chosen by the concrete class name, so an entry class reaches its
            // totals only if it is named exactly previcli, previcli1, previcli2 or previcli3.
            switch (previcli.GetType().Name)
            {
                case "previcli":
                    tipoCrearActuacionAutomatica = TipoActuaciAuto.Previas;
                    //Actualizar tabla clientes
                    cliente.totprevias = (cliente.totprevias != null ? cliente.totprevias : 0) + saldo;
                    // The gross totals add the raw amounts, not the net saldo, so a reversal
                    // lowers them by the negated figures.
                    cliente.TotEntPrevias = (cliente.TotEntPrevias != null ? cliente.TotEntPrevias : 0) + (previcli.fentradaseuro != null ? previcli.fentradaseuro : 0);
                    cliente.TotSalPrevias = (cliente.TotSalPrevias != null ? cliente.TotSalPrevias : 0) + (previcli.fsalidaseuro != null ? previcli.fsalidaseuro : 0);

                    //Actualizar tabla expedientes
                    if (expediente != null)
                    {
                        expediente.totprevias = (expediente.totprevias != null ? expediente.totprevias : 0) + saldo;
                        expediente.TotEntPrevias = (expediente.TotEntPrevias != null ? expediente.TotEntPrevias : 0) + (previcli.fentradaseuro != null ? previcli.fentradaseuro : 0);
                        expediente.TotSalPrevias = (expediente.TotSalPrevias != null ? expediente.TotSalPrevias : 0) + (previcli.fsalidaseuro != null ? previcli.fsalidaseuro : 0);
                    }
                    break;
                case "previcli1":
                    tipoCrearActuacionAutomatica = TipoActuaciAuto.Previas1;
                    //Actualizar tabla clientes
                    cliente.totprevias1 = (cliente.totprevias1 != null ? cliente.totprevias1 : 0) + saldo;
                    cliente.TotEntPrevias1 = (cliente.TotEntPrevias1 != null ? cliente.TotEntPrevias1 : 0) + (previcli.fentradaseuro != null ? previcli.fentradaseuro : 0);
                    cliente.TotSalPrevias1 = (cliente.TotSalPrevias1 != null ? cliente.TotSalPrevias1 : 0) + (previcli.fsalidaseuro != null ? previcli.fsalidaseuro : 0);

                    //Actualizar tabla expedientes
                    if (expediente != null)
                    {
                        expediente.totprevias1 = (expediente.totprevias1 != null ? expediente.totprevias1 : 0) + saldo;
                        expediente.TotEntPrevias1 = (expediente.TotEntPrevias1 != null ? expediente.TotEntPrevias1 : 0) + (previcli.fentradaseuro != null ? previcli.fentradaseuro : 0);
                        expediente.TotSalPrevias1 = (expediente.TotSalPrevias1 != null ? expediente.TotSalPrevias1 : 0) + (previcli.fsalidaseuro != null ? previcli.fsalidaseuro : 0);
                    }
                    break;
                case "previcli2":
                    tipoCrearActuacionAutomatica = TipoActuaciAuto.Previas2;
                    //Actualizar tabla clientes
                    cliente.totprevias2 = (cliente.totprevias2 != null ? cliente.totprevias2 : 0) + saldo;
                    cliente.TotEntPrevias2 = (cliente.TotEntPrevias2 != null ? cliente.TotEntPrevias2 : 0) + (previcli.fentradaseuro != null ? previcli.fentradaseuro : 0);
                    cliente.TotSalPrevias2 = (cliente.TotSalPrevias2 != null ? cliente.TotSalPrevias2 : 0) + (previcli.fsalidaseuro != null ? previcli.fsalidaseuro : 0);

                    //Actualizar tabla expedientes
                    if (expediente != null)
                    {
                        expediente.totprevias2 = (expediente.totprevias2 != null ? expediente.totprevias2 : 0) + saldo;
                        expediente.TotEntPrevias2 = (expediente.TotEntPrevias2 != null ? expediente.TotEntPrevias2 : 0) + (previcli.fentradaseuro != null ? previcli.fentradaseuro : 0);
                        expediente.TotSalPrevias2 = (expediente.TotSalPrevias2 != null ? expediente.TotSalPrevias2 : 0) + (previcli.fsalidaseuro != null ? previcli.fsalidaseuro : 0);
                    }
                    break;
                case "previcli3":
                    tipoCrearActuacionAutomatica = TipoActuaciAuto.Previas3;
                    //Actualizar tabla clientes
                    cliente.totprevias3 = (cliente.totprevias3 != null ? cliente.totprevias3 : 0) + saldo;
                    cliente.TotEntPrevias3 = (cliente.TotEntPrevias3 != null ? cliente.TotEntPrevias3 : 0) + (previcli.fentradaseuro != null ? previcli.fentradaseuro : 0);
                    cliente.TotSalPrevias3 = (cliente.TotSalPrevias3 != null ? cliente.TotSalPrevias3 : 0) + (previcli.fsalidaseuro != null ? previcli.fsalidaseuro : 0);

                    //Actualizar tabla expedientes
                    if (expediente != null)
                    {
                        expediente.totprevias3 = (expediente.totprevias3 != null ? expediente.totprevias3 : 0) + saldo;
                        expediente.TotEntPrevias3 = (expediente.TotEntPrevias3 != null ? expediente.TotEntPrevias3 : 0) + (previcli.fentradaseuro != null ? previcli.fentradaseuro : 0);
                        expediente.TotSalPrevias3 = (expediente.TotSalPrevias3 != null ? expediente.TotSalPrevias3 : 0) + (previcli.fsalidaseuro != null ? previcli.fsalidaseuro : 0);
                    }
                    break;
            }

            // The save comes after every field for the series has changed, and the recomputation
            // calls run only after their entity is saved.
            ClientesDAO.Update(instancia, numEmpresa, cliente);
            actualizarSaldoPreviasCli(instancia, numEmpresa, cliente.icodcli);
            if (expediente != null)
            {
                ExpedientesDAO.Update(instancia, numEmpresa, expediente);
                // Passes the class name, the same key the switch used, so the recomputation
                // targets the matching series.
                actualizarSaldoPreviasDeExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, previcli.GetType().Name);
            }

            return tipoCrearActuacionAutomatica;
        }

        /// <summary>
        /// Creates an entry inside one transaction. It numbers the entry, stores it, adds it to the
        /// totals and, when the condition below holds, records an automatic action. Any failure is
        /// logged in full and replaced by a generic exception naming the class. Complete is then
        /// never reached, so the scope is disposed without completing.
        /// </summary>
        public void crearPrevicli(String instancia, int numEmpresa, config configuracion, Iprevicli previcli)
        {
            String nombreClase = previcli.GetType().Name;
            try
            {
                // The null-conditional Complete lets TransactionUtils.Create return null, in which
                // case the steps run without a scope.
                using (var transactionScope = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
                {
                    // The line number is looked up for this client, date and class name and set
                    // before the insert, so the stored row carries it.
                    previcli.linea = PreviCliXDAO.obtenerlineaPrevicli(instancia, numEmpresa, previcli.icodcli, previcli.dfecha, nombreClase);

                    PreviCliXDAO.crearPrevicli(instancia, numEmpresa, previcli);
                    //Actualizar totales entradas,salidas en saldo.
                    var tipoActuacionAutomatica = ActualizarSaldo(instancia, numEmpresa, previcli);
                    //Actuacion automatica de las previas
                    if (tipoActuacionAutomatica != TipoActuaciAuto.Previas || ((previcli)(object)previcli).icodOpor == null)
                    {
                        var actuacionAutomatica = new ActuaciAutomaticaAux(instancia, numEmpresa, configuracion, previcli.subusu ?? 0, tipoActuacionAutomatica);
                        // principal is true only when entradas is positive. A null counts as zero,
                        // so an entry with only salidas gives false.
                        var principal = (previcli.fentradaseuro ?? 0) > 0 ? true : false;
                        actuacionAutomatica.CrearActuacionAutomatica((int)previcli.icodcli, null, principal: principal);
                    }
                    //Fin actuacion automatica de las previas
                    transactionScope?.Complete();
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                // The original exception is not kept as the inner exception; its details survive
                // only in the log.
                throw new Exception(String.Format("Error al crear {0}", nombreClase));
            }
        }

        /// <summary>
        /// Maps a class name back to the TipoPrevia whose ToDescription equals it, checking each
        /// enum value in turn. An unknown name throws ArgumentException carrying the name. This
        /// ties the enum descriptions to the entry class names.
        /// </summary>
        private static TipoPrevia TipoPreviaDeClase(string nombreClase)
        {
            foreach (TipoPrevia tipo in Enum.GetValues(typeof(TipoPrevia)))
                if (tipo.ToDescription() == nombreClase) return tipo;
            throw new ArgumentException(nombreClase);
        }

        /// <summary>
        /// Replaces an entry and corrects the totals by the difference between its old and new
        /// amounts.
        /// </summary>
        public void actualizarPrevicli(String instancia, int numEmpresa, Iprevicli previcli)
        {
            String nombreClase = previcli.GetType().Name;
            try
            {
                using (var transactionScope = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
                {
                    // The stored version must be read before the DAO update overwrites it; reading
                    // it afterwards would reverse the new amounts instead of the old ones.
                    var anterior = buscarPrevicli(instancia, numEmpresa, previcli.icodcli, previcli.dfecha, previcli.linea, TipoPreviaDeClase(nombreClase));

                    PreviCliXDAO.actualizarPrevicli(instancia, numEmpresa, previcli);

                    // Negating the old amounts turns ActualizarSaldo into a subtraction. Example:
                    // with old entradas 100 and new 150, the reversal adds -100 and the next call
                    // adds +150, a net +50. The reversal uses the old entry's related case file,
                    // so moving an entry to another case file takes its amounts off the former
                    // one.
                    anterior.fentradaseuro = (anterior.fentradaseuro != null ? anterior.fentradaseuro : 0) * -1;
                    anterior.fsalidaseuro = (anterior.fsalidaseuro != null ? anterior.fsalidaseuro : 0) * -1;
                    ActualizarSaldo(instancia, numEmpresa, anterior);
                    //Actualizar totales entradas,salidas en saldo.
                    ActualizarSaldo(instancia, numEmpresa, previcli);

                    // The client balance is recomputed once more after both passes.
                    actualizarSaldoPreviasCli(instancia, numEmpresa, previcli.icodcli);
                    // The case file is recomputed only when the incoming entry names one. A case
                    // file that the entry previously pointed to is recomputed by the reversal above.
                    if (previcli.inumexprelacionado != null && previcli.iyearrelacionado != null)
                        actualizarSaldoPreviasDeExpediente(instancia, numEmpresa, previcli.inumexprelacionado.Value, previcli.iyearrelacionado.Value, previcli.GetType().Name);
                    transactionScope?.Complete();
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception(String.Format("Error al actualizar {0}", nombreClase));
            }
        }

        /// <summary>
        /// Deletes an entry after first removing its amounts from the totals. The case file
        /// recomputed at the end is the one given by inumexp and iyear, not the one stored on the
        /// entry; the reversal already handles the stored one.
        /// </summary>
        public void eliminarPrevicli(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea, TipoPrevia tipoPrevia, int? inumexp = null, int? iyear = null)
        {
            // Sign multiplier used to negate the stored amounts.
            int value = -1;
            try
            {
                using (var transactionScope = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
                {
                    //Actualizar totales entradas,salidas en saldo.
                    var previcli = buscarPrevicli(instancia, numEmpresa, icodcli, dfecha, linea, tipoPrevia);
                    // The entry is fetched and reversed before the delete, since the reversal
                    // needs its stored amounts. For example, entradas 80 becomes -80.
                    previcli.fentradaseuro = (previcli.fentradaseuro != null ? previcli.fentradaseuro : 0) * value;
                    previcli.fsalidaseuro = (previcli.fsalidaseuro != null ? previcli.fsalidaseuro : 0) * value;
                    ActualizarSaldo(instancia, numEmpresa, previcli);

                    PreviCliXDAO.eliminarPrevicli(instancia, numEmpresa, icodcli, dfecha, linea, tipoPrevia, inumexp, iyear);

                    actualizarSaldoPreviasCli(instancia, numEmpresa, icodcli);
                    // Lifted comparisons with a null inumexp or iyear yield false, so the
                    // recomputation runs only when both are positive.
                    if (inumexp > 0 && iyear > 0)
                        actualizarSaldoPreviasDeExpediente(instancia, numEmpresa, inumexp.Value, iyear.Value, tipoPrevia.ToDescription());
                    transactionScope?.Complete();
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                // The message names the series through the enum description.
                throw new Exception(String.Format("Error al eliminar {0}", tipoPrevia.ToDescription()));
            }
        }

        /// <summary>
        /// Returns the matching entries as a DataTable. Note the DAO's parameter order: icodOpor
        /// and tipoFiltro come before tipoPrevia.
        /// </summary>
        public DataTable buscarPrevicliDatatable(
            String instancia,
            int numEmpresa,
            int codigo,
            TipoPrevia tipoPrevia,
            int? icodOpor = default(int?),
            FiltroTipoPrevias tipoFiltro = FiltroTipoPrevias.NINGUNO,
            int? iyear = null)
        {
            try
            {
                return PreviCliXDAO.buscarPrevicliDatatable(instancia, numEmpresa, codigo, icodOpor, tipoFiltro,
                                                            tipoPrevia, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception(String.Format("Error al buscar {0}", tipoPrevia.ToDescription()));
            }
        }

        /// <summary>
        /// Loads one entry by client, date, line and series. Its concrete class later decides which
        /// totals ActualizarSaldo changes.
        /// </summary>
        public Iprevicli buscarPrevicli(String instancia, int numEmpresa, int codigo, DateTime dfecha, int linea,
            TipoPrevia tipoPrevia, int? iyear = null)
        {
            try
            {
                return PreviCliXDAO.buscarPrevicli(instancia, numEmpresa, codigo, dfecha, linea, tipoPrevia, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception(String.Format("Error al buscar {0}", tipoPrevia.ToDescription()));
            }
        }

        /// <summary>
        /// Exposes the line-number lookup that crearPrevicli uses, with tabla being a class name
        /// there. fecha and icodcli are swapped in the DAO call to match its parameter order.
        /// </summary>
        public int obtenerLineaPrevicli(String instancia, int numEmpresa, DateTime fecha, int icodcli, string tabla)
        {
            try
            {
                return PreviCliXDAO.obtenerlineaPrevicli(instancia, numEmpresa, icodcli, fecha, tabla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception(String.Format("Error al obtener linea de {0}", tabla));
            }
        }

        /// <summary>
        /// Reads the recobros balances for one icodOpor. A failure is logged and surfaces with a
        /// fixed message.
        /// </summary>
        public saldosRecobrosDTO obtenerSaldosRecobros(String instancia, int numEmpresa, int icodOpor)
        {
            try
            {
                return PreviCliXDAO.obtenerSaldosRecobros(instancia, numEmpresa, icodOpor);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar saldos de recobros");
            }
        }
    }
}
