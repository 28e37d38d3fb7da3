/*
 * Selection dialog on frmSeleccionRejilla that lists the test forms of one ClaseFormulario. Each
 * form's reference, description and type appear in a grid bound to the pruebasformulario list from
 * ServicioPruebasForms.
 */
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClaseFormulario = Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.ClaseFormulario;

namespace Comun.FormulariosPruebas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de un formulario de pruebas predefinido de una clase. idSeleccionado queda con el
    /// elegido si se acepta.
    /// </summary>
    public class frmSelFormPrueba : frmSeleccionRejilla
    {
        public int? idSeleccionado { get; private set; }

        public frmSelFormPrueba(ContextoUsu contexto, ClaseFormulario clase)
            : base("Formularios de pruebas", 584, 361, false, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Referencia", "referencia", 120),
                new ColumnaGridTexto("Descripción", "descripcion", 300),
                new ColumnaGridTexto("Tipo", "tipo", 140)
            })
        {
            grid.DataSource = ServicioPruebasForms.ObtenerListaFormularios(contexto, clase);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // Rows are bound to pruebasformulario objects, so the cast holds. idSeleccionado stays
            // null unless Elegir runs for a row.
            idSeleccionado = ((pruebasformulario)fila.DataBoundItem).id;
        }
    }
}
