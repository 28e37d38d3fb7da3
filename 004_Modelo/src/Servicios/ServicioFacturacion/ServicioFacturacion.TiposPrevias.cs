/*
 * Passes calls about previas balances and previas types on to DAOs taken from
 * Factorias.FactoriaDAOs, with one shared error pattern. Each method hands its arguments straight
 * to the DAO, logs the full text of any exception as an error, and throws a new exception with a
 * fixed Spanish message. That new exception does not wrap the original, so the details survive
 * only in the log. Before updating or deleting a type, the code asks the DAO whether that id is a
 * fixed type and refuses the change if it is.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {

        /// <summary>
        /// Private helper that recomputes the previas balance of a single client, chosen by
        /// icodcli, within one company and instance.
        /// </summary>
        private void actualizarSaldoPreviasCli(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                Factorias.FactoriaDAOs.PreviCliXDAO.actualizarSaldoPreviasCli(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                // The original exception is not attached here, so callers get only this message
                // and must read the log for the cause.
                throw new Exception("Error al actualizar saldo previas cliente");
            }
        }


        /// <summary>
        /// Recomputes previas balances for one case file, identified by number and year; tabla goes
        /// unchanged to the DAO, which decides how to use it.
        /// </summary>
        private void actualizarSaldoPreviasDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string tabla)
        {
            try
            {
                Factorias.FactoriaDAOs.PreviCliXDAO.actualizarSaldoPreviasDeExpediente(instancia, numEmpresa, inumexp, iyear, tabla);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar saldo previas expediente");
            }
        }

        public void crearTipoprevias(string instancia, Entidades.tipoPrevias tipoPrevias)
            {
                try
                {
                    Factorias.FactoriaDAOs.TipoPreviasDaoSqlServer.crearTipoprevias(instancia, tipoPrevias);
                }
                catch (Exception ex)
                {
                    Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                    throw new Exception("Error al crear tipoPrevias");
                }
            }

            public void actualizarTipoprevias(string instancia, Entidades.tipoPrevias tipoPrevias)
            {
                try
                {
                    // This refusal is thrown inside the try block, so the catch below logs it and
                    // replaces it: the caller receives "Error al actualizar tipoPrevias", not the
                    // fixed-type message.
                    if (Factorias.FactoriaDAOs.TipoPreviasDaoSqlServer.esTipoFijo(instancia, tipoPrevias.id))
                        throw new Exception("No se puede modificar un tipo de previa fijo");
                    Factorias.FactoriaDAOs.TipoPreviasDaoSqlServer.actualizarTipoprevias(instancia, tipoPrevias);
                }
                catch (Exception ex)
                {
                    Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                    throw new Exception("Error al actualizar tipoPrevias");
                }
            }

            public void eliminarTipoprevias(string instancia, int id)
            {
                try
                {
                    // Deletion goes through the same fixed-type check, and a refusal is likewise
                    // logged and turned into the generic deletion error.
                    if (Factorias.FactoriaDAOs.TipoPreviasDaoSqlServer.esTipoFijo(instancia, id))
                        throw new Exception("No se puede modificar un tipo de previa fijo");
                    Factorias.FactoriaDAOs.TipoPreviasDaoSqlServer.eliminarTipoprevias(instancia, id);
                }
                catch (Exception ex)
                {
                    Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                    throw new Exception("Error al eliminar tipoPrevias");
                }
            }

            public Entidades.tipoPrevias buscarTipoprevias(string instancia, int id)
            {
                try
                {
                    // Returns whatever the DAO returns for this id; only exceptions are changed on
                    // the way out.
                    return Factorias.FactoriaDAOs.TipoPreviasDaoSqlServer.buscarTipoprevias(instancia, id);
                }
                catch (Exception ex)
                {
                    Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                    throw new Exception("Error al buscar tipoPrevias");
                }
            }

            public List<Entidades.tipoPrevias> buscarTodosTipoprevias(string instancia)
            {
                try
                {
                    return Factorias.FactoriaDAOs.TipoPreviasDaoSqlServer.buscarTodosTipoprevias(instancia);
                }
                catch (Exception ex)
                {
                    Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                    throw new Exception("Error al buscar todos los tipoPrevias");
                }
            }
        }
    }
