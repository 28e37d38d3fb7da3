/*
 * Service for the stored values of a client's list fields. Reads, inserts and deletes go straight
 * to a DAO that the service creates itself. ActualizarClilistavalores is built on top of those
 * calls: it deletes every value for the client and field, then inserts one new row. After it
 * succeeds, exactly that single value remains for the pair.
 */
using Modelo.Factorias;
using Modelo.Entidades;
using System.Data;
using System.Collections.Generic;
using System;
namespace Modelo.Servicios.ServicioCliListaValores
{
    /// <summary>
    /// Servicio de valores de listas de clientes.
    /// </summary>
    public class ServicioCliListaValores
    {
        DAOs.CliListaValoresDao.CliListaValoresDao CliListaValoresDao = new DAOs.CliListaValoresDao.CliListaValoresDao();

        public System.Collections.Generic.List<Modelo.Entidades.cliListaValores> buscarClilistavalores(string instancia, int numEmpresa, int codcli, string campo)
        {
            return CliListaValoresDao.buscarClilistavalores(instancia, numEmpresa, codcli, campo);
        }

        public int crearClilistavalores(string instancia, int numEmpresa, Modelo.Entidades.cliListaValores clilistavalores)
        {
            return CliListaValoresDao.crearClilistavalores(instancia, numEmpresa, clilistavalores);
        }

        public void eliminarClilistavalores(string instancia, int numEmpresa, int codcli, string campo)
        {
            CliListaValoresDao.eliminarClilistavalores(instancia, numEmpresa, codcli, campo);
        }

        /// <summary>
        /// Sustituye los valores guardados del campo del cliente por el valor indicado
        /// </summary>
        public void ActualizarClilistavalores(string instancia, int numEmpresa, int icodcli, string campo, string valor)
        {
            // The delete comes first and this method does not undo it. If the insert below throws,
            // the field is left with no values at all.
            CliListaValoresDao.eliminarClilistavalores(instancia, numEmpresa, icodcli, campo);
            // The new row carries only the client, field and value. Every other property keeps its
            // default.
            cliListaValores clilistavalores = new cliListaValores();
            clilistavalores.icodcli = icodcli;
            clilistavalores.campo = campo;
            clilistavalores.valor = valor;
            CliListaValoresDao.crearClilistavalores(instancia, numEmpresa, clilistavalores);
        }
    }
}
