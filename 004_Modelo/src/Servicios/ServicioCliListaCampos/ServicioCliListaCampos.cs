/*
 * Thin pass-through service for client list field definitions: each method forwards the instance,
 * company number and its other arguments unchanged to one DAO and returns whatever the DAO
 * returns.
 */
using Modelo.Factorias;
using Modelo.Entidades;
using System.Data;
using System.Collections.Generic;
using System;
namespace Modelo.Servicios.ServicioCliListaCampos
{
    /// <summary>
    /// Servicio de campos de listas de clientes.
    /// </summary>
    public class ServicioCliListaCampos
    {
        /// <summary>
        /// The DAO is created with the service, so every call on one service instance shares it.
        /// </summary>
        DAOs.CliListaCamposDao.CliListaCamposDao CliListaCamposDao = new DAOs.CliListaCamposDao.CliListaCamposDao();

        public void actualizarClilistacampos(string instancia, int numEmpresa, Modelo.Entidades.clilistacampos clilistacampos)
        {
            CliListaCamposDao.actualizarClilistacampos(instancia, numEmpresa, clilistacampos);
        }

        /// <summary>
        /// The lookup is keyed by tipobd and campo together; what comes back when nothing matches
        /// is decided by the DAO.
        /// </summary>
        public Modelo.Entidades.clilistacampos buscarClilistacampos(string instancia, int numEmpresa, int tipobd, string campo)
        {
            return CliListaCamposDao.buscarClilistacampos(instancia, numEmpresa, tipobd, campo);
        }

        public int crearClilistacampos(string instancia, int numEmpresa, Modelo.Entidades.clilistacampos clilistacampos)
        {
            return CliListaCamposDao.crearClilistacampos(instancia, numEmpresa, clilistacampos);
        }
    }
}
