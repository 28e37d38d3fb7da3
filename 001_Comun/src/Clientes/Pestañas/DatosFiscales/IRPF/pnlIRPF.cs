/*
 * Grid tab of the client's IRPF entries, with a numeric irfp column and a text type column. It
 * plugs into pnlListaDatoFiscal through the overrides below. Each data override forwards to the
 * matching ServicioDatosFiscales IRPF call with the instance, company, client code _codigo and the
 * Contrario flag. Entries are located by fecha and linea.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Controles.Grid;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosFiscales.IRPF
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Pestaña "IRPF" de los datos fiscales de la ficha.
    /// </summary>
    public class pnlIRPF : pnlListaDatoFiscal
    {
        protected override string Titulo { get { return "IRPF"; } }

        /// <summary>
        /// The field names must match the columns of the DataTable returned by Obtener.
        /// </summary>
        protected override List<IColumnaGrid> ColumnasDatos()
        {
            return new List<IColumnaGrid>
            {
                new ColumnaGridNumero("IRPF", "irfp", 100),
                new ColumnaGridTexto("Tipo", "tipo", 80),
            };
        }

        /// <summary>
        /// Each pair is a label and the cliirpf property that the edit form fills.
        /// </summary>
        protected override List<CampoDatoFiscal> CamposEdicion()
        {
            return new List<CampoDatoFiscal>
            {
                new CampoDatoFiscal("IRPF", "Irfp"),
                new CampoDatoFiscal("Tipo", "tipo"),
            };
        }

        protected override DataTable Obtener()
        {
            return ServicioDatosFiscales.obtenerListaIRPF(_instancia, _numEmpresa, _codigo, Contrario);
        }

        /// <summary>
        /// A new entry carries only the client code and the date.
        /// </summary>
        protected override object Nuevo(DateTime fecha)
        {
            return new cliirpf { icodcli = _codigo, fecha = fecha };
        }

        protected override object Buscar(DateTime fecha, int linea)
        {
            return ServicioDatosFiscales.buscarIRPF(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }

        protected override void Crear(object elemento)
        {
            ServicioDatosFiscales.crearIRPF(_instancia, _numEmpresa, (cliirpf)elemento, Contrario);
        }

        /// <summary>
        /// Receives the previous date of the entry together with the edited cliirpf.
        /// </summary>
        protected override void Actualizar(DateTime fechaAnterior, object elemento)
        {
            ServicioDatosFiscales.actualizarIRPF(_instancia, _numEmpresa, fechaAnterior, (cliirpf)elemento, Contrario);
        }

        /// <summary>
        /// Deletes by client, date and line.
        /// </summary>
        protected override void Borrar(DateTime fecha, int linea)
        {
            ServicioDatosFiscales.borrarIRPF(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }
    }
}
