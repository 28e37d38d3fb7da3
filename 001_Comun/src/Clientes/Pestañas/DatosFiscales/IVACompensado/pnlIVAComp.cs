/*
 * Grid tab of the client's offset IVA entries, with a single numeric iva column. It plugs into
 * pnlListaDatoFiscal through the overrides below. Each data override forwards to the matching
 * ServicioDatosFiscales IVAComp call with the instance, company, client code _codigo and the
 * Contrario flag. Entries are located by fecha and linea.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Controles.Grid;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosFiscales.IVACompensado
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Pestaña "IVA compensado" de los datos fiscales de la ficha.
    /// </summary>
    public class pnlIVAComp : pnlListaDatoFiscal
    {
        protected override string Titulo { get { return "IVA compensado"; } }

        /// <summary>
        /// The field name must match the iva column of the DataTable returned by Obtener.
        /// </summary>
        protected override List<IColumnaGrid> ColumnasDatos()
        {
            return new List<IColumnaGrid>
            {
                new ColumnaGridNumero("IVA", "iva", 100),
            };
        }

        /// <summary>
        /// Label and cliivaco property that the edit form fills.
        /// </summary>
        protected override List<CampoDatoFiscal> CamposEdicion()
        {
            return new List<CampoDatoFiscal>
            {
                new CampoDatoFiscal("IVA", "iva"),
            };
        }

        protected override DataTable Obtener()
        {
            return ServicioDatosFiscales.obtenerListaIVAComp(_instancia, _numEmpresa, _codigo, Contrario);
        }

        /// <summary>
        /// A new entry carries only the client code and the date.
        /// </summary>
        protected override object Nuevo(DateTime fecha)
        {
            return new cliivaco { icodcli = _codigo, fecha = fecha };
        }

        protected override object Buscar(DateTime fecha, int linea)
        {
            return ServicioDatosFiscales.buscarIVAComp(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }

        protected override void Crear(object elemento)
        {
            ServicioDatosFiscales.crearIVAComp(_instancia, _numEmpresa, (cliivaco)elemento, Contrario);
        }

        /// <summary>
        /// Receives the previous date of the entry together with the edited cliivaco.
        /// </summary>
        protected override void Actualizar(DateTime fechaAnterior, object elemento)
        {
            ServicioDatosFiscales.actualizarIVAComp(_instancia, _numEmpresa, fechaAnterior, (cliivaco)elemento, Contrario);
        }

        /// <summary>
        /// Deletes by client, date and line.
        /// </summary>
        protected override void Borrar(DateTime fecha, int linea)
        {
            ServicioDatosFiscales.borrarIVAComp(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }
    }
}
