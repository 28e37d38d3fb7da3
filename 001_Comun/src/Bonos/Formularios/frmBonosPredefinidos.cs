/*
 * Lists the company's predefined vouchers in a grid and, when opened for selection, records the id
 * of the one the user picks. The list is fetched in OnLoad, so MostrarDescatalogados must be set
 * before the form is shown for it to take effect. The constructor only stores the context and
 * decides whether the accept button appears.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Contexto;

namespace Comun.Bonos.Formularios
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Lista de bonos predefinidos para elegir uno.
    /// </summary>
    public class frmBonosPredefinidos : frmSeleccionRejilla
    {
        private readonly ContextoUsu contexto;
        /// <summary>
        /// This stays -1 until Elegir runs, and that -1 is what obtenerBonoSeleccionado returns
        /// when nothing was chosen.
        /// </summary>
        private int idSeleccionado = -1;

        /// <summary>
        /// Si se listan también los bonos descatalogados.
        /// </summary>
        public bool MostrarDescatalogados { get; set; } = true;

        public frmBonosPredefinidos(ContextoUsu contexto, bool seleccion)
            : base("Bonos predefinidos", 480, 357, false, new List<IColumnaGrid>
            {
                new ColumnaGridNumero("", "id", 50, false),
                new ColumnaGridTexto("Referencia", "Referencia", 100),
                new ColumnaGridTexto("Descripción", "Descripcion", 250),
                new ColumnaGridMoneda("Importe", "Importe", 90)
            })
        {
            this.contexto = contexto;
            // When seleccion is false, the accept button is hidden and the grid is only for
            // viewing.
            btnAceptar.Visible = seleccion;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            grid.DataSource = ServicioBonos.obtenerListaBonosPredefinidos(((ContextoCom)contexto).instancia, contexto.numEmpresa, MostrarDescatalogados);
        }

        /// <summary>
        /// Id del bono predefinido elegido, o -1 si no se eligió ninguno.
        /// </summary>
        public int obtenerBonoSeleccionado()
        {
            return idSeleccionado;
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // The grid's data source yields bonopredef entities, so the bound item is cast
            // directly to read its id.
            idSeleccionado = ((Modelo.Entidades.bonopredef)fila.DataBoundItem).id;
        }
    }
}
