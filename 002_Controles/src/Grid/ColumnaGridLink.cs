using Controles.IxraLix;
using System;
using System.Windows.Forms;

namespace Controles.Grid
{
    //Esta columna está basada en la propiedad Link del ExtendedDataGridView. En vez de enviar la url a ir 
    //desde un campo de la tabla, enviaremos en el campo de la tabla el objeto que queramos y la funcion que
    //queremos que realice cuando se haga click (por ejemplo que se abra una imagen, una nota, etc)
    public class ColumnaGridLink : IColumnaGrid
    {
        /// <summary>
        /// The column is always created visible. The bound field should hold the object that the
        /// click action receives, not a URL.
        /// </summary>
        public ColumnaGridLink(object cabecera, string campo, int ancho)
        {
            this.Cabecera = cabecera;
            this.Campo = campo;
            this.Ancho = ancho;
            this.Visible = true;
        }

        protected override DataGridViewColumn crearColumnaRejilla(ExtendedDataGridView grid)
        {
            DataGridViewColumn col = AuxGrids.crearColumnaLink(grid, Cabecera, Campo, Ancho.ToString());
            return col;
        }

        protected override DevExpress.XtraGrid.Columns.GridColumn crearColumnaRejilla(DevExpress.XtraGrid.Views.Grid.GridView grid)
        {
            throw new NotImplementedException("Columnas Link no implementadas para DevExpress. Revisar clases IColumnaGrid y AuxGrids.");
        }
    }
}
