/*
 * Cuentas anuales tab. It supplies pnlListaDatoSocial with two text columns, loading, deletion and
 * the edit dialog, passing instance, company, client code and Contrario to every
 * ServicioDatosSociales call. Creating and updating happen inside frmModificarCuentasAnuales.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;

namespace Comun.Clientes.Pestañas.DatosSociales.CuentasAnuales
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Cuentas anuales de la sociedad (pestaña "Cuentas anuales" de los datos sociales). La clave de cada registro es línea y fecha (TieneDosPK).
    /// </summary>
    public class pnlCuentasAnuales : pnlListaDatoSocial
    {
        protected override string ClaveRegistro { get { return @"Comun\DatosSociales\cuentasanuales"; } }

        protected override List<IColumnaGrid> ColumnasDatos()
        {
            return new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Cuentas", "cuentas", 250),
                new ColumnaGridTexto("Presentado", "presentado", 100)
            };
        }

        protected override DataTable Obtener()
        {
            return ServicioDatosSociales.obtenerCuentas(_instancia, _numEmpresa, _codigo, Contrario);
        }

        protected override void Borrar(DateTime fecha, int linea)
        {
            ServicioDatosSociales.borrarCuenta(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }

        /// <summary>
        /// A null line opens the dialog as a new record; otherwise line and date select the stored
        /// one.
        /// </summary>
        protected override Form CrearFormulario(int? linea, DateTime? fecha)
        {
            return new frmModificarCuentasAnuales(_instancia, _numEmpresa, _codigo, linea, fecha, Contrario);
        }

        /// <summary>
        /// Returns the key as it stands on the dialog's Elemento after saving, so a changed date is
        /// already reflected.
        /// </summary>
        protected override void LeerClave(Form formulario, out int linea, out DateTime fecha)
        {
            linea = ((frmModificarCuentasAnuales)formulario).Elemento.linea;
            fecha = ((frmModificarCuentasAnuales)formulario).Elemento.fecha;
        }
    }
}
