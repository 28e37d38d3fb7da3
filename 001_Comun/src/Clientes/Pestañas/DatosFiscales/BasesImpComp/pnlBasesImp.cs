/*
 * Grid tab of the client's tax bases to offset, with one numeric column, baseimp. It plugs into
 * pnlListaDatoFiscal through the overrides below. Each data override forwards to the matching
 * ServicioDatosFiscales call with the instance, company, client code _codigo and the Contrario
 * flag. Entries are located by fecha and linea.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Controles.Grid;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosFiscales.BasesImpComp
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Pestaña "Bases imponibles a compensar" de los datos fiscales de la ficha.
    /// </summary>
    public class pnlBasesImp : pnlListaDatoFiscal
    {
        protected override string Titulo { get { return "Bases imponibles a compensar"; } }

        /// <summary>
        /// The field name must match the baseimp column of the DataTable returned by Obtener.
        /// </summary>
        protected override List<IColumnaGrid> ColumnasDatos()
        {
            return new List<IColumnaGrid>
            {
                new ColumnaGridNumero("Base imponible", "baseimp", 100),
            };
        }

        /// <summary>
        /// Label and clibase property that the edit form fills.
        /// </summary>
        protected override List<CampoDatoFiscal> CamposEdicion()
        {
            return new List<CampoDatoFiscal>
            {
                new CampoDatoFiscal("Base imponible", "baseimp"),
            };
        }

        protected override DataTable Obtener()
        {
            return ServicioDatosFiscales.obtenerListaBaseImp(_instancia, _numEmpresa, _codigo, Contrario);
        }

        /// <summary>
        /// A new entry carries only the client code and the date; every other field keeps its
        /// default.
        /// </summary>
        protected override object Nuevo(DateTime fecha)
        {
            return new clibase { icodcli = _codigo, fecha = fecha };
        }

        protected override object Buscar(DateTime fecha, int linea)
        {
            return ServicioDatosFiscales.buscarBaseImp(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }

        protected override void Crear(object elemento)
        {
            ServicioDatosFiscales.crearBaseImp(_instancia, _numEmpresa, (clibase)elemento, Contrario);
        }

        /// <summary>
        /// Receives the date the entry had before editing, together with the edited clibase.
        /// </summary>
        protected override void Actualizar(DateTime fechaAnterior, object elemento)
        {
            ServicioDatosFiscales.actualizarBaseImp(_instancia, _numEmpresa, fechaAnterior, (clibase)elemento, Contrario);
        }

        /// <summary>
        /// Deletes by client, date and line, without loading the entry first.
        /// </summary>
        protected override void Borrar(DateTime fecha, int linea)
        {
            ServicioDatosFiscales.borrarBaseImp(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }
    }
}
