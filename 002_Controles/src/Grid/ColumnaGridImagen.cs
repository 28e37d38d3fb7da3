/*
 * Describes a WinForms grid image column. It maps cell values to pairs of images, a normal one and
 * one for the selected row, with an optional default image and an optional formatting delegate.
 * Every constructor funnels into the one that takes ObjetoCon2Imagenes pairs, converting plain
 * Image dictionaries on the way. RedimensionarImagenes rescales the stored pairs in place.
 * crearColumnaRejilla passes the dictionary, the default and the delegate to
 * AuxGrids.crearColumnaImagen.
 */
using Controles.IxraLix;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Controles.Grid
{
    //Columna Imagen. Recibe por un lado imagen normal y por otro lado imagen cuando esta en fila seleccionada. Ejemplos de cuando enviarla como false es la columna Circulo Color de Material, 
    //donde si enviamos la imagen en fila seleccionada es en blanco para que en esa fila no se vea y nos interesa que sea asi para poderlo usar entre tema oscuro y claro.
    public class ColumnaGridImagen : IColumnaGrid
    {
        /// <summary>
        /// This is null when built through the width-only constructors, and empty when a null Image
        /// dictionary was converted.
        /// </summary>
        private Dictionary<object, ObjetoCon2Imagenes> equivalencias;
        private Image imagenDefecto; //Imagen a mostrar en caso que el valor buscado no aparezca en el diccionario

        /// <summary>
        /// A ready-made delegate for colour-circle columns. It reads the cell value as a nullable
        /// int, converts it to a Color, draws a circle and rescales it to a 20x20 Bitmap. The row,
        /// devolverValorGrid and filaSeleccionada arguments are ignored, so selected rows get the
        /// same circle.
        /// </summary>
        public static readonly Func<DataRowView,object,bool,bool, object> DelegadoColumnaCirculoColor = (fila, valorCelda, devolverValorGrid, filaSeleccionada) =>
        {
            int? Color = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(valorCelda);
            return new Bitmap(Modelo.Conversores.Imagenes.CrearImagenCirculo(Modelo.Conversores.Colores.DelphiIntColorToColor(Color, true, true), true, null), new Size(20,20));
        };

        /// <summary>
        /// Uses a width of 32 when none is given.
        /// </summary>
        public ColumnaGridImagen(string cabecera, string campo, bool visible = true, Func<DataRowView, object, bool, bool, object> resultadoCellFormatting = null) : this(cabecera, campo, 32, visible, resultadoCellFormatting)
        {
        }
        /// <summary>
        /// The cast selects the ObjetoCon2Imagenes overload, because a bare null would match both
        /// dictionary overloads. As a result equivalencias stays null rather than empty.
        /// </summary>
        public ColumnaGridImagen(string cabecera, string campo, int ancho, bool visible = true, Func<DataRowView, object, bool, bool, object> resultadoCellFormatting = null) : this(cabecera, campo, ancho, (Dictionary<object, ObjetoCon2Imagenes>)null, null, visible, resultadoCellFormatting)
        {
        }
        public ColumnaGridImagen(object cabecera, string campo, int ancho, Dictionary<object, Image> equivalencias) : this(cabecera, campo, ancho, equivalencias, null)
        {
        }
        /// <summary>
        /// Plain images are wrapped into pairs by ObtenerDiccionario2Img before they reach the main
        /// constructor.
        /// </summary>
        public ColumnaGridImagen(object cabecera, string campo, int ancho, Dictionary<object, Image> equivalencias, Image imagenDefecto, bool visible = true, Func<DataRowView, object, bool, bool, object> resultadoCellFormatting = null) :
            this(cabecera, campo, ancho, ObtenerDiccionario2Img(equivalencias), imagenDefecto, visible, resultadoCellFormatting)
        {
        }
        public ColumnaGridImagen(object cabecera, string campo, int ancho, Dictionary<object, ObjetoCon2Imagenes> equivalencias, Image imagenDefecto, bool visible = true, Func<DataRowView, object, bool, bool, object> funcionFormatting = null)
        {
            this.Cabecera = cabecera;
            this.Campo = campo;
            this.Ancho = ancho;
            this.Visible = visible;
            this.equivalencias = equivalencias;
            this.imagenDefecto = imagenDefecto; ;
            this.funcionFormatting = funcionFormatting;
        }

        protected override DataGridViewColumn crearColumnaRejilla(ExtendedDataGridView grid)
        {
            // A new pair wrapping imagenDefecto is built on every call, even when imagenDefecto is
            // null, so the builder always receives a non-null default object.
            DataGridViewColumn col = AuxGrids.crearColumnaImagen(grid, Cabecera, Campo, Ancho.ToString(), equivalencias, new ObjetoCon2Imagenes(imagenDefecto), funcionFormatting);
            return col;
        }

        private static Dictionary<object, ObjetoCon2Imagenes> ObtenerDiccionario2Img(Dictionary<object, Image> equivalencias)
        {
            // A null map becomes an empty dictionary. Otherwise the keys are kept and each Image
            // is wrapped with the one-argument constructor, so {1: imgA} becomes {1: pair(imgA)}.
            if (equivalencias == null)
                return new Dictionary<object, ObjetoCon2Imagenes>();
            else
                return equivalencias.ToDictionary(x => x.Key, x => new ObjetoCon2Imagenes(x.Value));
        }

        /// <summary>
        /// Scales both images of every stored pair to exactly nuevoTamaño, ignoring aspect ratio;
        /// for example, 64x48 stretched to 32x32. imagenDefecto is never resized, and nothing
        /// happens when equivalencias is null.
        /// </summary>
        public void RedimensionarImagenes(Size nuevoTamaño)
        {
            if (equivalencias == null)
                return;
            foreach (ObjetoCon2Imagenes elem in equivalencias.Values)
            {
                // Empty slots are skipped, so a pair with only a normal image keeps its
                // selected-row slot null.
                if (elem.imgNormal != null)
                    elem.imgNormal = new Bitmap(elem.imgNormal, nuevoTamaño);
                if (elem.imgFilaSelec != null)
                    elem.imgFilaSelec = new Bitmap(elem.imgFilaSelec, nuevoTamaño);
            }
        }

        protected override DevExpress.XtraGrid.Columns.GridColumn crearColumnaRejilla(DevExpress.XtraGrid.Views.Grid.GridView grid)
        {
            throw new NotImplementedException("Columnas Imagen no implementadas para DevExpress. Revisar clases IColumnaGrid y AuxGrids.");
        }
    }
    
}
