/*
 * Retenciones tab. It supplies pnlListaDatoSocial with a single description column, loading,
 * deletion and the edit dialog. Every ServicioDatosSociales call gets instance, company, client
 * code and Contrario, and saving is done inside frmModificarRetenciones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;

namespace Comun.Clientes.Pestañas.DatosSociales.Retenciones
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Retenciones de la sociedad (pestaña "Retenciones" de los datos sociales). La clave de cada registro es línea y fecha (TieneDosPK).
    /// </summary>
    public class pnlRetenciones : pnlListaDatoSocial
    {
        protected override string ClaveRegistro { get { return @"Comun\DatosSociales\retenciones"; } }

        protected override List<IColumnaGrid> ColumnasDatos()
        {
            return new List<IColumnaGrid> { new ColumnaGridTexto("Descripción", "descripcion", 300) };
        }

        protected override DataTable Obtener()
        {
            return ServicioDatosSociales.obtenerRetenciones(_instancia, _numEmpresa, _codigo, Contrario);
        }

        protected override void Borrar(DateTime fecha, int linea)
        {
            ServicioDatosSociales.borrarRetencion(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }

        /// <summary>
        /// A null line makes the dialog create a new retention; otherwise line and date pick the
        /// existing one.
        /// </summary>
        protected override Form CrearFormulario(int? linea, DateTime? fecha)
        {
            return new frmModificarRetenciones(_instancia, _numEmpresa, _codigo, linea, fecha, Contrario);
        }

        /// <summary>
        /// Reads the key from the dialog's Elemento after it saved, so a date changed in the dialog
        /// is returned.
        /// </summary>
        protected override void LeerClave(Form formulario, out int linea, out DateTime fecha)
        {
            linea = ((frmModificarRetenciones)formulario).Elemento.linea;
            fecha = ((frmModificarRetenciones)formulario).Elemento.fecha;
        }
    }
}
