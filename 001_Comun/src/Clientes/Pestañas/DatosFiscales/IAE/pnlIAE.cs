/*
 * Grid tab of the client's IAE entries. It shows the code, type and status as text and the leaving
 * date as a date, and plugs into pnlListaDatoFiscal through the overrides below. Each data
 * override forwards to the matching ServicioDatosFiscales IAE call with the instance, company,
 * client code _codigo and the Contrario flag. Entries are located by fecha and linea.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Controles.Grid;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosFiscales.IAE
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Pestaña "IAE" de los datos fiscales de la ficha.
    /// </summary>
    public class pnlIAE : pnlListaDatoFiscal
    {
        protected override string Titulo { get { return "IAE"; } }

        /// <summary>
        /// The column field names must match the columns of the DataTable returned by Obtener.
        /// </summary>
        protected override List<IColumnaGrid> ColumnasDatos()
        {
            return new List<IColumnaGrid>
            {
                new ColumnaGridTexto("IAE", "iae", 150),
                new ColumnaGridTexto("Tipo", "tipo", 80),
                new ColumnaGridTexto("Estado", "estado", 80),
                new ColumnaGridFecha("Fecha baja", "fechabaja"),
            };
        }

        /// <summary>
        /// Each pair is a label and the cliiae property that the edit form fills.
        /// </summary>
        protected override List<CampoDatoFiscal> CamposEdicion()
        {
            return new List<CampoDatoFiscal>
            {
                new CampoDatoFiscal("IAE", "iae"),
                new CampoDatoFiscal("Tipo", "tipo"),
                new CampoDatoFiscal("Estado", "estado"),
                new CampoDatoFiscal("Fecha baja", "fechaBaja"),
            };
        }

        protected override DataTable Obtener()
        {
            return ServicioDatosFiscales.obtenerListaIAE(_instancia, _numEmpresa, _codigo, Contrario);
        }

        /// <summary>
        /// A new entry carries only the client code and the date.
        /// </summary>
        protected override object Nuevo(DateTime fecha)
        {
            return new cliiae { icodcli = _codigo, fecha = fecha };
        }

        protected override object Buscar(DateTime fecha, int linea)
        {
            return ServicioDatosFiscales.buscarIAE(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }

        protected override void Crear(object elemento)
        {
            ServicioDatosFiscales.crearIAE(_instancia, _numEmpresa, (cliiae)elemento, Contrario);
        }

        /// <summary>
        /// Receives the previous date of the entry together with the edited cliiae.
        /// </summary>
        protected override void Actualizar(DateTime fechaAnterior, object elemento)
        {
            ServicioDatosFiscales.actualizarIAE(_instancia, _numEmpresa, fechaAnterior, (cliiae)elemento, Contrario);
        }

        /// <summary>
        /// Deletes by client, date and line.
        /// </summary>
        protected override void Borrar(DateTime fecha, int linea)
        {
            ServicioDatosFiscales.borrarIAE(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }
    }
}
