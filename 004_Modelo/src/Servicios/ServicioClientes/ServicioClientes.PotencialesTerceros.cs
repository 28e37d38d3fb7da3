/*
 * Provides service-level access to the links between client records: patients, potentials, third
 * parties, financiers, providers, pets and the worker tied to a sub-user, plus lookups by field or
 * by code. Most methods pass their arguments to ClientesDao and return its result unchanged. If
 * that call throws, they log the full exception text under instancia through LogManager and
 * rethrow it with throw;. The three cliRelcli methods use FactoriaDAOs.ClientesDAO instead; they
 * log without the instance and throw a new Exception with a fixed message. The methods that add or
 * remove third parties also update the client's codtercero field so that it matches the relation
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Factorias;
using Modelo.DAOs.ClientesDao;

namespace Modelo.Servicios.ServicioClientes
{
    public partial class ServicioClientes
    {
        #region DAOs
        #endregion
        #region MétodosPaciente
        /// <summary>
        /// Returns the DataTable the DAO builds for the client's patients; filtroCentros is passed
        /// through unchanged, and this layer adds only logging, with no filtering or checks of its
        /// own.
        /// </summary>
        public DataTable obtenerPacientesCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerPacientesCliente(instancia, numEmpresa, icodcli, filtroCentros);
            }
            catch (Exception e)
            {
                // The shared catch: the full exception text, stack included, is logged under the
                // instance, then throw; rethrows the same object, so callers still see its
                // original type and stack trace.
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Same pattern as obtenerPacientesCliente, but over the patient-to-patient relation;
        /// borrarPacienteDePaciente removes one such row by its id.
        /// </summary>
        public DataTable obtenerPacientesDePaciente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerPacientesDePaciente(instancia, numEmpresa, icodcli, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Overload without filtroCentros: it passes null, so centre filtering depends on how the
        /// DAO treats a null list.
        /// </summary>
        public DataTable obtenerClientesPaciente(string instancia, int numEmpresa, int icodpacientes)
        {
            return obtenerClientesPaciente(instancia, numEmpresa, icodpacientes, null);
        }
        public DataTable obtenerClientesPaciente(string instancia, int numEmpresa, int icodpacientes, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerClientesPaciente(instancia, numEmpresa, icodpacientes, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Removes a single relation row chosen by id and returns nothing, so the caller learns of
        /// a failure only through an exception.
        /// </summary>
        public void borrarPacienteDeCliente(string instancia, int numEmpresa, int id)
        {
            try
            {
                ClientesDao.borrarPacienteDeCliente(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public void borrarPacienteDePaciente(string instancia, int numEmpresa, int id)
        {
            try
            {
                ClientesDao.borrarPacienteDePaciente(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Returns a clientes entity rather than a DataTable; the parameter is named icodcli here
        /// and in buscarPrimerClienteDePaciente alike, although the latter searches from the
        /// patient side.
        /// </summary>
        public clientes buscarPrimerPacienteDeCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return ClientesDao.buscarPrimerPacienteDeCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public clientes buscarPrimerClienteDePaciente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return ClientesDao.buscarPrimerClienteDePaciente(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion
        #region MétodosPotenciales

        #region MétodosPotencialesAsociado
        /// <summary>
        /// obtenerPotencialesPaciente and obtenerPotencialesCliente make the identical call to
        /// obtenerPotencialesEntidad, so for the same code and filter they return the same rows and
        /// differ only in name.
        /// </summary>
        public DataTable obtenerPotencialesPaciente(string instancia, int numEmpresa, int icodpaciente, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerPotencialesEntidad(instancia, numEmpresa, icodpaciente, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public DataTable obtenerPotencialesCliente(string instancia, int numEmpresa, int icodcliente, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerPotencialesEntidad(instancia, numEmpresa, icodcliente, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion
        #region MétodosFinanciador
        /// <summary>
        /// A client's financiers come from ObtenerFinanciadoresEntidad; the next method goes the
        /// other way, listing the clients of a financier through ObtenerClientesFinanciador.
        /// </summary>
        public DataTable ObtenerFinanciadoresCliente(string instancia, int numEmpresa, int icodcliente, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.ObtenerFinanciadoresEntidad(instancia, numEmpresa, icodcliente, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public DataTable ObtenerClientesFinanciador(string instancia, int numEmpresa, int icodcliente, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.ObtenerClientesFinanciador(instancia, numEmpresa, icodcliente, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Creates a potential link through anhadirPotencialAEntidad with the patient in the entity
        /// position and returns the DAO's int. anhadirClienteAPotencial and
        /// anhadirPotencialAEntidad make the same call; the latter discards the result.
        /// </summary>
        public int anhadirPotencialAPaciente(string instancia, int numEmpresa,int icodcli_paciente,int icodcli_potencial)
        {
            try
            {
                return ClientesDao.anhadirPotencialAEntidad(instancia, numEmpresa ,icodcli_paciente , icodcli_potencial);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// This method, borrarClienteDePotencial and borrarPotencialDeEntidad all end in the same
        /// borrarPotencialDeEntidad call with a row id, so they are interchangeable.
        /// </summary>
        public void borrarPotencialDePaciente(string instancia, int numEmpresa,int id)
        {
            try
            {
                ClientesDao.borrarPotencialDeEntidad(instancia, numEmpresa , id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// obtenerPacientesPotencial and obtenerClientesPotencial run the same DAO query from the
        /// potential's side and differ only in the tipoCliente passed: Paciente here, Cliente in
        /// the next method.
        /// </summary>
        public DataTable obtenerPacientesPotencial(string instancia, int numEmpresa, int icodpotencial, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerEntidadPotencial(instancia, numEmpresa, icodpotencial, tipoCliente.Paciente, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public DataTable obtenerClientesPotencial(string instancia, int numEmpresa, int icodpotencial, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerEntidadPotencial(instancia, numEmpresa, icodpotencial, tipoCliente.Cliente, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Private, and the same call as obtenerPotencialesDeProveedor:
        /// obtenerRelTercerosPotenciales with the final flag false; obtenerTercerosDePotencial
        /// passes true instead.
        /// </summary>
        private DataTable obtenerPotencialesDeTercero(string instancia, int numEmpresa, int icodpotencial, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerRelTercerosPotenciales(instancia, numEmpresa, icodpotencial, filtroCentros, false);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Potential-to-potential links are read through obtenerClientesRelacionados on
        /// FactoriaDAOs.ClientesDAO with tipoCliente.Potencial. On failure the error is logged
        /// without the instance and a new Exception with a fixed message is thrown, so callers
        /// receive neither the original type nor an inner exception.
        /// </summary>
        public DataTable obtenerPotencialesPotencial(string instancia, int numEmpresa, int icodpotencial, List<int> filtroCentros)
        {
            try
            {
                return FactoriaDAOs.ClientesDAO.obtenerClientesRelacionados(instancia, numEmpresa, icodpotencial, filtroCentros, tipoCliente.Potencial);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los potenciales relacionados");
            }
        }
        public void borrarClienteDePotencial(string instancia, int numEmpresa,int id)
        {
            try
            {
                ClientesDao.borrarPotencialDeEntidad(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Deletes one cliRelcli row by id, with the same logging and rethrow style as
        /// obtenerPotencialesPotencial; anhadirPotencialAPotencial creates these rows.
        /// </summary>
        public void borrarPotencialDePotencial(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.ClientesDAO.eliminarClirelcli(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar cliRelcli");
            }
        }
        public int anhadirClienteAPotencial(string instancia, int numEmpresa,int icodcli_cliente,int icodcli_potencial)
        {
            try
            {
                return ClientesDao.anhadirPotencialAEntidad(instancia, numEmpresa, icodcli_cliente, icodcli_potencial);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// The argument order flips: the second code, icodcli_potencialorigen, becomes
        /// icodcliprincipal, and the first, icodcli_potencialadd, becomes icodclirelacionado. For
        /// example, a call with 40 then 12 stores principal 12 and related 40. The int returned is
        /// whatever crearClirelcli gives back.
        /// </summary>
        public int anhadirPotencialAPotencial(string instancia, int numEmpresa, int icodcli_potencialadd, int icodcli_potencialorigen)
        {
            try
            {
                return FactoriaDAOs.ClientesDAO.crearClirelcli(instancia, numEmpresa, new cliRelcli { icodcliprincipal = icodcli_potencialorigen, icodclirelacionado = icodcli_potencialadd });
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear cliRelcli");
            }
        }
        /// <summary>
        /// Same DAO call as anhadirPotencialAPaciente, but void: the int the DAO returns is thrown
        /// away.
        /// </summary>
        public void anhadirPotencialAEntidad(string instancia, int numEmpresa,int icodcli_entidad,int icodcli_potencial)
        {
            try
            {
                ClientesDao.anhadirPotencialAEntidad(instancia, numEmpresa , icodcli_entidad , icodcli_potencial);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public void borrarPotencialDeEntidad(string instancia, int numEmpresa, int id)
        {
            try
            {
                ClientesDao.borrarPotencialDeEntidad(instancia, numEmpresa , id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Financier links are removed by row id; anhadirFinanciadorACliente, further down, creates
        /// them from a pair of client codes.
        /// </summary>
        public void BorrarFinanciadorDeEntidad(string instancia, int numEmpresa, int id)
        {
            try
            {
                ClientesDao.BorrarFinanciadorDeEntidad(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Sets the client's default third party before storing the relation. With inversa false
        /// and codtercero null, 0 or negative, codtercero becomes icodcliAux and is saved with
        /// actualizarCliente. This works because null &gt; 0 is false for a nullable value, so the
        /// negated test is true. With inversa true, the same test and assignment apply to
        /// codcliente instead. An existing positive value is kept.
        /// </summary>
        public int anhadirTerceroACliente(string instancia, int numEmpresa, int icodcli, int icodcliAux, bool inversa = false)
        {
            try
            {
                // If Find yields null, the property access below throws; the catch logs and
                // rethrows it like any other failure.
                var cli = ClientesDao.Find(instancia, numEmpresa, icodcli, true);
                if (!inversa && !(cli.codtercero > 0))
                {
                    cli.codtercero = icodcliAux;
                    actualizarCliente(instancia, numEmpresa, cli);
                }
                else if (inversa && !(cli.codcliente > 0))
                {
                    // icodcliAux becomes the default client of the loaded record.
                    cli.codcliente = icodcliAux;
                    actualizarCliente(instancia, numEmpresa, cli);
                }
                // Reached on every path, whether or not the default field changed. For example, a
                // client with codtercero 7 and icodcliAux 9 keeps 7 as its default but still gains
                // a relation to 9.
                return ClientesDao.anhadirTerceroACliente(instancia, numEmpresa, icodcli, icodcliAux);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public int anhadirTerceroAPotencial(string instancia, int numEmpresa,int icodcli,int icodclitercero)
        {
            try
            {
                // The existence check takes the third party first and the potential second, the
                // reverse of anhadirRelTercerosPotenciales below. A return of -1 means the pair
                // was found and nothing was written.
                if (ClientesDao.ExisteRelTercerosProveedores(instancia, numEmpresa, icodclitercero, icodcli))
                    return -1;

                var cli = ClientesDao.Find(instancia, numEmpresa, icodcli, true);
                // Unlike anhadirTerceroACliente, only null counts as empty here, so a codtercero
                // of 0 is kept rather than replaced.
                if (cli.codtercero == null)
                {
                    cli.codtercero = icodclitercero;
                    actualizarCliente(instancia, numEmpresa, cli);
                }
                // Adds the potential–third-party row with the potential first;
                // anhadirPotencialAProveedor writes rows through the same call.
                return ClientesDao.anhadirRelTercerosPotenciales(instancia, numEmpresa, icodcli, icodclitercero);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Writes the same relation as anhadirTerceroAPotencial, with the provider in the
        /// third-party position. It returns -2 rather than -1 when the pair exists, so callers can
        /// tell the two entry points apart, and it never touches codtercero. Example: provider 30
        /// and potential 55 are checked as (30, 55) and, if absent, added as (55, 30).
        /// </summary>
        public int anhadirPotencialAProveedor(string instancia, int numEmpresa, int icodcliproveedor, int icodclipotencial)
        {
            try
            {
                if (ClientesDao.ExisteRelTercerosProveedores(instancia, numEmpresa, icodcliproveedor, icodclipotencial))
                    return -2;

                return ClientesDao.anhadirRelTercerosPotenciales(instancia, numEmpresa, icodclipotencial, icodcliproveedor);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Third parties of an ordinary client come from their own DAO query; those of a potential
        /// are read by obtenerTercerosDePotencial from the potentials relation instead.
        /// </summary>
        public DataTable obtenerTercerosDeCliente(string instancia,int numEmpresa,int icodcli, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerTercerosDeCliente(instancia, numEmpresa , icodcli, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Reads obtenerRelTercerosPotenciales with the final flag true, whereas
        /// obtenerPotencialesDeProveedor and the private obtenerPotencialesDeTercero pass false.
        /// </summary>
        public DataTable obtenerTercerosDePotencial(string instancia, int numEmpresa,int icodcli, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerRelTercerosPotenciales(instancia, numEmpresa, icodcli, filtroCentros, true);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerPotencialesDeProveedor(string instancia, int numEmpresa, int icodcliProveedor, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerRelTercerosPotenciales(instancia, numEmpresa, icodcliProveedor, filtroCentros, false);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// tipoCliente defaults to Cliente and reaches the DAO as its int value, so the enum's
        /// numeric values must match what the DAO expects.
        /// </summary>
        public DataTable obtenerClientesDeTercero(string instancia, int numEmpresa, int icodclitercero, List<int> filtroCentros, tipoCliente tipoCliente = tipoCliente.Cliente)
        {
            try
            {
                return ClientesDao.obtenerClientesDeTercero(instancia, numEmpresa, icodclitercero, filtroCentros, (int)tipoCliente);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Removes one client–third-party relation by row id, then resets the client's default
        /// third party if it named the one removed.
        /// </summary>
        public void borrarTerceroDeCliente(string instancia, int numEmpresa,int id)
        {
            try
            {
                // The row is read before the delete so its icodcli and icodclitercero are known
                // afterwards. Rows[0] throws if the id matches no row, and the int casts throw if
                // either column holds DBNull; both cases end in the catch.
                DataTable dt = ClientesDao.obtenerCliTercerosPorId(instancia, numEmpresa, id);
                int icodcli = (int)dt.Rows[0]["icodcli"];
                int icodclitercero = (int)dt.Rows[0]["icodclitercero"];
                
                ClientesDao.borrarTerceroDeCliente(instancia, numEmpresa, id);
                
                // Reloaded after the delete so the comparison below works on the record as
                // currently stored.
                clientes cli = ClientesDao.Find(instancia, numEmpresa, icodcli, true);
                // Only a default equal to the removed third party is replaced. For example,
                // codtercero 9 with deleted third party 9 triggers the lookup below, while
                // codtercero 7 leaves the record untouched.
                if (cli.codtercero != null &&  cli.codtercero == icodclitercero)
                {
                    // Called after the delete so the removed link is not returned again; -1 is
                    // treated as none left, and the field is cleared to null.
                    int newid = ClientesDao.obtenerPrimerCliTercerosPorIcodcli(instancia, numEmpresa, icodcli);
                    if (newid != -1)
                        cli.codtercero = newid;
                    else
                        cli.codtercero = null;
                    // Saved through actualizarClientesext, whereas the add methods above save
                    // through actualizarCliente.
                    ClientesDao.actualizarClientesext(instancia, numEmpresa, cli);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Mirror of borrarTerceroDeCliente for potentials: the row comes from the potentials
        /// relation with columns icodcli_potencial and icodcli_tercero, and the replacement default
        /// comes from obtenerPrimerTercerosPotencialesPorIcodcli.
        /// </summary>
        public void borrarTerceroDePotencial(string instancia, int numEmpresa,int id)
        {
            try
            {
                DataTable dt = ClientesDao.obtenerTercerosPotencialesPorId(instancia, numEmpresa, id);
                int icodcli = (int)dt.Rows[0]["icodcli_potencial"];   
                int icodclitercero = (int)dt.Rows[0]["icodcli_tercero"];
                
                ClientesDao.borrarRelTercerosPotenciales(instancia, numEmpresa, id);
                
                clientes cli = ClientesDao.Find(instancia, numEmpresa, icodcli, true);
                if (cli.codtercero != null && cli.codtercero == icodclitercero)
                {
                    int newid = ClientesDao.obtenerPrimerTercerosPotencialesPorIcodcli(instancia, numEmpresa, icodcli);
                    if (newid != -1)
                        cli.codtercero = newid;
                    else
                        cli.codtercero = null;
                    ClientesDao.actualizarClientesext(instancia, numEmpresa, cli);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Deletes a row from the same relation as borrarTerceroDePotencial but leaves the
        /// potential's codtercero as it is, even when it names this provider.
        /// </summary>
        public void borrarPotencialDeProveedor(string instancia, int numEmpresa, int id)
        {
            try
            {
                ClientesDao.borrarRelTercerosPotenciales(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Unlike borrarTerceroDeCliente, which indexes Rows[0] directly, this returns null when
        /// the id finds no row; if there are several rows, only the first is mapped.
        /// </summary>
        public cliterceros ObtenerCliTercerosPorId(string instancia, int numEmpresa, int id)
        {
            try
            {
                var dt = ClientesDao.obtenerCliTercerosPorId(instancia, numEmpresa, id);
                if (dt.Rows.Count > 0)
                    return cliterceros.FromDataRow(dt.Rows[0]);
                return null;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #region MétodosMascota
        /// <summary>
        /// Pet links are created from a client and pet code pair; borrarMascotaDeCliente removes
        /// them by client code plus line number rather than by a single id.
        /// </summary>
        public int anhadirMascotaACliente(string instancia, int numEmpresa,int icodcli,int icodmascota)
        {
            try
            {
                return ClientesDao.anhadirMascotaACliente(instancia, numEmpresa , icodcli , icodmascota);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// As with patients, the overloads without filtroCentros pass null to the full form.
        /// </summary>
        public DataTable obtenerMascotasCliente(string instancia, int numEmpresa,int icodcli)
        {
            return obtenerMascotasCliente(instancia, numEmpresa, icodcli, null);
        }
        public DataTable obtenerMascotasCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerMascotasCliente(instancia, numEmpresa, icodcli, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public DataTable obtenerClientesMascota(string instancia, int numEmpresa, int icodmascotas)
        {
            return obtenerClientesMascota(instancia, numEmpresa, icodmascotas, null);
        }
        public DataTable obtenerClientesMascota(string instancia, int numEmpresa,int icodmascotas, List<int> filtroCentros)
        {
            try
            {
                return ClientesDao.obtenerClientesMascota(instancia, numEmpresa , icodmascotas, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public void borrarMascotaDeCliente(string instancia, int numEmpresa,int icodcli,int linea)
        {
            try
            {
                ClientesDao.borrarMascotaDeCliente(instancia, numEmpresa , icodcli , linea);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Returns the client's first pet as a clientes entity, the same type the patient lookups
        /// return.
        /// </summary>
        public clientes buscarPrimerMascotaDeCliente(string instancia, int numEmpresa,int icodcli)
        {
            try
            {
                return ClientesDao.buscarPrimerMascotaDeCliente(instancia, numEmpresa , icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public clientes buscarPrimerClienteDeMascota(string instancia, int numEmpresa, int icodmascotas)
        {
            try
            {
                return ClientesDao.buscarPrimerClienteDeMascota(instancia, numEmpresa, icodmascotas);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion
        
        /// <summary>
        /// Financier links return the DAO's int on creation; they are removed by row id through
        /// BorrarFinanciadorDeEntidad.
        /// </summary>
        public int anhadirFinanciadorACliente(string instancia, int numEmpresa, int icodcli, int icodclifinanciador)
        {
            try
            {
                return ClientesDao.anhadirFinanciadorACliente(instancia, numEmpresa, icodcli , icodclifinanciador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Maps a sub-user number to the icodcli of its worker record and returns the DAO's int as
        /// is, including whatever value it uses when nothing is found.
        /// </summary>
        public int buscarIcodcliTrabajadorPorSubUsuario(string instancia, int numEmpresa,int subusuario)
        {
            try
            {
                return ClientesDao.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa , subusuario);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Buscar los clientes que tiene asociado un usuario que actúa como proveedor
        /// </summary>
        public DataTable buscarClientesAsociados(string instancia, int numEmpresa, int subusuario, int icodcli, tipoCliente tipoCliente)
        {
            // Overload with no extra columns: camposAñadidos is null and filtroAdicional keeps its
            // null default.
            return buscarClientesAsociados(instancia, numEmpresa, subusuario, icodcli, tipoCliente, null);
        }

        /// <summary>
        /// Buscar los clientes que tiene asociado un usuario que actúa como proveedor
        /// </summary>
        public DataTable buscarClientesAsociados(string instancia, int numEmpresa, int subusuario, int icodcli, tipoCliente tipoCliente, List<string> camposAñadidos, string filtroAdicional = null)
        {
            try
            {
                // camposAñadidos and filtroAdicional are passed to the DAO unchanged; how they
                // shape the query is decided there.
                return ClientesDao.buscarClientesAsociados(instancia, numEmpresa, subusuario, icodcli, tipoCliente, camposAñadidos, filtroAdicional);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Buscar los clientes que tiene asociado un usuario que actúa como proveedor en movil
        /// </summary>
        public DataTable buscarClientesAsociadosMovil(string instancia, int numEmpresa, int subusuario, int icodcli, tipoCliente tipoCliente)
        {
            try
            {
                return ClientesDao.buscarClientesAsociadosMovil(instancia, numEmpresa, subusuario, icodcli, tipoCliente);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Buscar si el cliente está asociado al usuario
        /// </summary>
        public bool buscarClienteAsociado(string instancia, int numEmpresa, int icodclitrab, int icodcli)
        {
            try
            {
                // Returns true when the DAO returns at least one row, whatever the row holds; an
                // empty table gives false.
                var dt = ClientesDao.buscarClienteAsociado(instancia, numEmpresa, icodclitrab, icodcli);
                if (dt.Rows.Count > 0) return true;
                return false;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor)
        {
            return buscarPorCampo(instancia, numEmpresa, tipo, campo, valor, false);
        }

        public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor, bool trim)
        {
            return buscarPorCampo(instancia, numEmpresa, tipo, campo, valor, trim, false, tipoCliente.Todos);
        }

		public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor, bool trim, bool getAllFields, tipoCliente tipoCliente)
		{
            try
            {
                return ClientesDao.buscarPorCampo(instancia, numEmpresa, tipo, campo, valor, trim, getAllFields, tipoCliente);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Delegates the existence check to the DAO without the trim and getAllFields options that
        /// buscarPorCampo offers.
        /// </summary>
        public bool ExisteClientePorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor, tipoCliente tipoCliente)
        {
            try
            {
                return ClientesDao.ExisteClientePorCampo(instancia, numEmpresa, tipo, campo, valor, tipoCliente);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// This method has no try of its own: query failures are logged inside buscarPorCampo, but
        /// a failure in getEntityFromDataRow reaches the caller unlogged. It is the only caller
        /// here that passes getAllFields as true, and it maps each row to a clientes entity. No
        /// rows gives an empty list, never null.
        /// </summary>
        public List<Modelo.Entidades.clientes> buscarPorCampoList(string instancia, int numEmpresa, DbType tipo, string campo, object valor, bool trim, tipoCliente tipoCliente)
        {
            var dt = this.buscarPorCampo(instancia, numEmpresa, tipo, campo, valor, trim, true, tipoCliente);
            var clientes = new List<Modelo.Entidades.clientes>();
            foreach (DataRow row in dt.Rows)
            {
                clientes.Add(ClientesDao.getEntityFromDataRow(row));
            }
            return clientes;
        }

        /// <summary>
        /// Overload without extra columns: camposAñadidos is passed as null.
        /// </summary>
        public DataTable buscarPorIcodcli(string instancia, int numEmpresa, int icodcli)
        {
            return buscarPorIcodcli(instancia, numEmpresa, icodcli, null);
        }
		
		public DataTable buscarPorIcodcli(string instancia, int numEmpresa, int icodcli, List<string> camposAñadidos)
		{
            try
            {
                return ClientesDao.buscarPorIcodcli(instancia, numEmpresa, icodcli, camposAñadidos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// The mobile lookups by icodcli and by sub-user call their own DAO queries instead of
        /// reusing buscarPorIcodcli or buscarClientesAsociados.
        /// </summary>
        public DataTable buscarPorIcodcliMovil(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return ClientesDao.buscarPorIcodcliMovil(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public DataTable buscarPorSubUsuarioMovil(string instancia, int numEmpresa, int subUsuario)
        {
            try
            {
                return ClientesDao.buscarPorSubUsuarioMovil(instancia, numEmpresa, subUsuario);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        #endregion
    }
}
