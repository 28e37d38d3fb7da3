/*
 * Fills in the accounting-books tab on top of the base list panel. The grid gets year, type and
 * book columns after the base's linea and fecha key columns. Loads, deletes and the add or edit
 * form all go through ServicioDatosSociales and frmModificarLibrosCont, using the panel's
 * instance, company and client code. After a save, LeerClave reads the record's key back from the
 * form so the base can reselect it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;

namespace Comun.Clientes.Pestañas.DatosSociales.LibrosCont
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Libros de contabilidad de la sociedad (pestaña "Libros contables" de los datos sociales).
    /// La clave de cada libro es línea y fecha (TieneDosPK), como en los alquileres de los datos fiscales.
    /// </summary>
    public class pnlLibrosCont : pnlListaDatoSocial
    {
        protected override string ClaveRegistro { get { return @"Comun\DatosSociales\libroscont"; } }
        /// <summary>
        /// Passed to CrearRejilla in place of the base's "Fecha"; ClaveRegistro likewise replaces
        /// the type-name default.
        /// </summary>
        protected override string ColumnaOrden { get { return "Libro"; } }

        protected override List<IColumnaGrid> ColumnasDatos()
        {
            return new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Año", "año", 50),
                new ColumnaGridTexto("Tipo", "tipolibro", 100),
                new ColumnaGridTexto("Libro", "libro", 250)
            };
        }

        protected override DataTable Obtener()
        {
            return ServicioDatosSociales.obtenerLibros(_instancia, _numEmpresa, _codigo, Contrario);
        }

        protected override void Borrar(DateTime fecha, int linea)
        {
            ServicioDatosSociales.borrarLibro(_instancia, _numEmpresa, _codigo, fecha, linea, Contrario);
        }

        protected override Form CrearFormulario(int? linea, DateTime? fecha)
        {
            return new frmModificarLibrosCont(_instancia, _numEmpresa, _codigo, linea, fecha, Contrario);
        }

        /// <summary>
        /// The casts hold because CrearFormulario always builds a frmModificarLibrosCont. After an
        /// edit the base keeps only the date read here.
        /// </summary>
        protected override void LeerClave(Form formulario, out int linea, out DateTime fecha)
        {
            linea = ((frmModificarLibrosCont)formulario).Elemento.linea;
            fecha = ((frmModificarLibrosCont)formulario).Elemento.fecha;
        }
    }
}
