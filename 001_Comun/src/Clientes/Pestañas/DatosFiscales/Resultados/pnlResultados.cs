/*
 * Grid tab of the client's results, with a single numeric resultado column. It plugs into
 * pnlListaDatoFiscal through the overrides below. Each data override forwards to the matching
 * ServicioDatosFiscales Resultado call with the instance, company, client code _codigo and the
 * Contrario flag. Entries are located by fecha and linea.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Controles.Grid;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosFiscales.Resultados
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Pestaña "Resultados" de los datos fiscales de la ficha.
    /// </summary>
    public class pnlResultados : pnlListaDatoFiscal
    {
        protected override string Titulo { get { return "Resultados"; } }

        /// <summary>
        /// The field name must match the resultado column of the DataTable returned by Obtener.
        /// </summary>
        protected override List<IColumnaGrid> ColumnasDatos()
        {
            return new List<IColumnaGrid>
            {
                new ColumnaGridNumero("Resultado", "resultado", 100),
            };
        }

        /// <summary>
        /// Label and cliresult property that the edit form fills.
        /// </summary>
        protected override List<CampoDatoFiscal> CamposEdicion()
        {
            return new List<CampoDatoFiscal>
            {
                new CampoDatoFiscal("Resultado", "resultado"),
            };
        }

        protected override DataTable Obtener()
        {
            return ServicioDatosFiscales.obtenerListaResultado(_instancia, _numEmpresa, _codigo, Contrario);
        }

        /// <summary>
        /// A new entry carries only the client code and the date.
        /// </summary>
        protected override object Nuevo(DateTime fecha)
        {
            return new cliresult { icodcli = _codigo, fecha = fecha };
        }

        protected override object Buscar(DateTime fecha, int linea)
        {
            return ServicioDatosFiscales.buscarResultado(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }

        protected override void Crear(object elemento)
        {
            ServicioDatosFiscales.crearResultado(_instancia, _numEmpresa, (cliresult)elemento, Contrario);
        }

        /// <summary>
        /// Receives the previous date of the entry together with the edited cliresult.
        /// </summary>
        protected override void Actualizar(DateTime fechaAnterior, object elemento)
        {
            ServicioDatosFiscales.actualizarResultado(_instancia, _numEmpresa, fechaAnterior, (cliresult)elemento, Contrario);
        }

        /// <summary>
        /// Deletes by client, date and line.
        /// </summary>
        protected override void Borrar(DateTime fecha, int linea)
        {
            ServicioDatosFiscales.borrarResultado(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }
    }
}
