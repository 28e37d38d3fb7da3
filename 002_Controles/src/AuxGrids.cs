/*
 * Static helpers that build and configure columns for WinForms DataGridView grids and DevExpress
 * GridView views. Most helpers create the column, add it to the grid, and subscribe lambdas to
 * grid events such as CellFormatting, CellPainting and CellClick; each lambda checks that it is
 * handling that exact column. Displayed values are swapped at formatting time through equivalence
 * dictionaries, optional formatting callbacks, or images loaded from disk and cached. Checkbox
 * columns can keep a per-row selection flag, stored in the bound DataTable's "mnsel" (and "selec")
 * columns, in step with the grid's row selection; the static SelectionChanged handler is detached
 * and reattached around each programmatic change so updates do not re-enter. Static state is
 * shared by every grid: the image cache and the counter that numbers rows copied by
 * FiltrarDatosPorSeleccion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Data;
using DevExpress.Utils;
using Modelo.Auxiliar;
using Controles.Grid;
using Modelo.Conversores;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Web;
using System.Runtime.Remoting.Contexts;
using Modelo.DAOs.Factorias;
using DevExpress.XtraRichEdit.Fields;

namespace Controles
{
    /// <summary>
    /// Every column factory adds its column to the grid before returning it, so the returned column
    /// already belongs to that grid.
    /// </summary>
    public static class AuxGrids
    {
        #region DataGridView

        /// <summary>
        /// Lista de imágenes cacheadas para un control Grid; con la idea de
        /// tener los enlaces a las imágenes ya cargados y no tener que ir
        /// al disco cada vez.
        /// </summary>
        private static Dictionary<string, Image> ColumnaImagenCache;

        /// <summary>
        /// GetImagen loads only files whose lower-cased extension is in this list. The comparison
        /// is exact, so a ".gif" or ".bmp" path gives null.
        /// </summary>
        private static string[] imagenesExt = new string[] { ".png", ".jpg", ".jpeg" };
        /// <summary>
        /// Name of the int column that FiltrarDatosPorSeleccion adds to the copied table to record
        /// the order in which rows were numbered.
        /// </summary>
        private static string COL_ORDEN_SELECCION = "colaux_ordenSeleccion";
        /// <summary>
        /// Counter shared by every call of FiltrarDatosPorSeleccion. Each call resets it to 0, and
        /// the RowChanged handlers attached by those calls read and increment it.
        /// </summary>
        private static int orden = 0;

        /// <summary>
        /// Hace que una columna deje de estar visible.
        /// </summary>
        /// <param name="columna">Columna en la que está el texto que no queremos mostrar</param>
        public static void hacerInvisible(DataGridViewColumn columna)
        {
            columna.Visible = false;
        }

        /// <summary>
        /// Hace visible una columna en el datagridview.
        /// </summary>
        /// <param name="columna"></param>
        public static void hacerVisible(DataGridViewColumn columna)
        {
            columna.Visible = true;
        }

        /// <summary>
        /// Hace la columna del datagridview editable (el texto de las celdas de la columna se puede cambiar)
        /// </summary>
        /// <param name="columna">Columna cuyo contenido queremos poder editar.</param>
        public static void hacerEditable(DataGridViewColumn columna)
        {
            // Passes 0 as the length limit, which the two-argument overload hands to
            // MaxInputLength for text-box columns.
            hacerEditable(columna, 0);
        }

        /// <summary>
        /// Clears ReadOnly on any column type but sets the length limit only on a
        /// DataGridViewTextBoxColumn. For other types the as-cast yields null and the limit is
        /// ignored.
        /// </summary>
        public static void hacerEditable(DataGridViewColumn columna, int maxCaracteres)
        {
            columna.ReadOnly = false;
            DataGridViewTextBoxColumn textColumn = columna as DataGridViewTextBoxColumn;
            if (textColumn != null) textColumn.MaxInputLength = maxCaracteres;
        }

        /// <summary>
        /// Establece el formato de la columna indicada.
        /// </summary>
        /// <param name="columna">Columna en la que está el texto cuyo formato deseamos cambiar.</param>
        /// <param name="formato">Formato que deseamos aplicar.</param>
        public static void ponerFormato(DataGridViewColumn columna, string formato)
        {
            columna.DefaultCellStyle.Format = formato;
        }


        /// <summary>
        /// Establece el formato monetario a la columna indicada.
        /// </summary>
        /// <param name="columna">Columna cuyo formato deseamos cambiar a formato monetario</param>
        public static void ponerFormatoMoneda(DataGridViewColumn columna)
        {
            // "c2" is the standard currency format with two decimals in the current culture, so
            // 1234.5 shows with that culture's currency symbol and two decimals.
            ponerFormato(columna, "c2");
        }

        /// <summary>
        /// Shortest text overload. Both null extras make asignarEquivalencias and asignarFormatting
        /// return without subscribing, so the column shows only its bound value.
        /// </summary>
        public static DataGridViewColumn crearColumnaTexto(DataGridView grid, string Caption, string FieldName, string width)
        {
            return crearColumnaTexto(grid, Caption, FieldName, width, null,null);
        }

        /// <summary>
        /// Crea una columan de tipo texto en un datagridview.
        /// </summary>
        /// <param name="Caption">Texto para la cabecera de la columna</param>
        /// <param name="FieldName">Nombre del campo que se le va a asociar a la columna</param>
        /// <param name="width">Ancho de la columna</param>
        /// <returns></returns>
        public static DataGridViewColumn crearColumnaTexto(DataGridView grid, string Caption, string FieldName,string width,
            Dictionary<object,string> equivalencias,string valorDefecto, Func<DataRowView,object,bool,bool,object> funcionFormatting=null, bool esPersoCampo=false)
        {
            DataGridViewColumn columna = auxCrearColumna(grid,Caption, FieldName, width, new DataGridViewTextBoxCell());
            // Equivalences are subscribed before the formatting callback. For a given cell the
            // equivalence handler therefore runs first, and the callback receives the substituted
            // value as e.Value.
            asignarEquivalencias(grid, columna, equivalencias, valorDefecto);
            asignarFormatting(grid, columna, funcionFormatting, esPersoCampo);
            return columna;
        }

        /// <summary>
        /// Crea una columna del tipo fecha en un datagridview.
        /// </summary>
        /// <param name="grid">Datagridview al que se le añadirá la columna.</param>
        /// <param name="Caption">Texto para la cabecera de la columna</param>
        /// <param name="FieldName">Nombre del campo que se le va a asociar a la columna</param>
        /// <param name="editable"></param>
        /// <param name="aplicarFormatoMn">indica si se aplica el formato personalizado de mnStyle o no</param>
        /// <returns></returns>
        public static DataGridViewColumn crearColumnaFecha(DataGridView grid, string Caption, string FieldName, bool editable = false, bool aplicarFormatoMn = false,
            Func<DataRowView, object, bool, bool, object> funcionFormatting = null, bool esPersoCampo = false)
        {
            DataGridViewColumn columna;
            // A read-only date is a plain 70px text column with the short date format "d". An
            // editable one uses a CalendarColumn with a CalendarCell template, is 120px wide and
            // gets the editing icon in its header.
            if (!editable) {
                columna = crearColumnaTexto(grid,Caption, FieldName, "70px");
                ponerFormato(columna, "d");
            } else {
                DataGridViewColumn calendarColumn = new CalendarColumn();
                establecerPropiedades(grid,Caption, FieldName, "120px", new CalendarCell(), calendarColumn);
                // establecerPropiedades always sets ReadOnly to true, so it has to be cleared
                // after that call for the calendar to be editable.
                calendarColumn.ReadOnly = false;
                grid.Columns.Add(calendarColumn);
                AnadirIconoMasTexto(grid, calendarColumn.Index);
                columna = calendarColumn;
            }
            // The explicit <string> is needed because both arguments are null and T cannot be
            // inferred. With a null dictionary the call subscribes nothing.
            asignarEquivalencias<string>(grid, columna, null, null);
            asignarFormatting(grid, columna, funcionFormatting,esPersoCampo);
            // The flag is stored in Tag so that ColumnaFecha_CellFormatting, if attached to the
            // grid, can read it back with Convert.ToBoolean and apply TostringMnStyle.
            columna.Tag = aplicarFormatoMn;
            return columna;
        }

        public static DataGridViewColumn crearColumnaTiempo(DataGridView grid, string Caption, string FieldName, string width)
        {
            DataGridViewColumn columna = crearColumnaTexto(grid,Caption, FieldName,width);
            // Any value other than null and DBNull is rendered through Metadatos.formatearValor as
            // a time summary; null and DBNull become an empty string.
            grid.CellFormatting += (sender, e) =>
            {
                // The index comparison alone is not enough once columns are removed or inserted.
                // The reference check makes the handler act only while this very column object
                // sits at the event's index.
                if (e.ColumnIndex == columna.Index && object.ReferenceEquals(grid.Columns[e.ColumnIndex],columna))
                {
                    e.Value = (e.Value != DBNull.Value && e.Value != null) ? Modelo.Auxiliar.Metadatos.formatearValor(e.Value, Modelo.Entidades.TipoResumen.Tiempo) : string.Empty;
                }
            };
            return columna;
        }

        public static DataGridViewColumn crearColumnaNumero(DataGridView grid, string Caption, string FieldName, string width)
        {
            // Defaults to a read-only column.
            return crearColumnaNumero(grid, Caption, FieldName, width, false);
        }

        public static DataGridViewColumn crearColumnaNumero(DataGridView grid, string Caption, string FieldName, string width,bool editable)
        {
            DataGridViewColumn result;
            
            // Read-only numbers use the custom format "0.##", which shows at most two decimals and
            // drops trailing zeros: 3.456 becomes "3.46" and 5.0 becomes "5".
            if (!editable) { 
                result = crearColumnaTexto(grid,Caption, FieldName,width);
                ponerFormato(result, "0.##");
            } else {
                // Editable numbers use a NumericColumn with a NumericCell template. ReadOnly is
                // cleared after establecerPropiedades, then the column is added and given the
                // header icon.
                DataGridViewColumn numericColumn = new NumericColumn();
                establecerPropiedades(grid,Caption,FieldName,width,new NumericCell(), numericColumn);
                numericColumn.ReadOnly = false;
                grid.Columns.Add(numericColumn);
                AnadirIconoMasTexto(grid, numericColumn.Index);
                result = numericColumn;
            }
            return result;
        }

        /// <summary>
        /// Like crearColumnaNumero, but the editable branch uses IntegerColumn and IntegerCell. The
        /// read-only branch is the same, including the "0.##" format.
        /// </summary>
        public static DataGridViewColumn crearColumnaNumeroEntero(DataGridView grid, string Caption, string FieldName, string width, bool editable)
        {
            DataGridViewColumn result;

            if (!editable)
            {
                result = crearColumnaTexto(grid, Caption, FieldName, width);
                ponerFormato(result, "0.##");
            }
            else
            {
                DataGridViewColumn numericColumn = new IntegerColumn();
                establecerPropiedades(grid, Caption, FieldName, width, new IntegerCell(), numericColumn);
                numericColumn.ReadOnly = false;
                grid.Columns.Add(numericColumn);
                AnadirIconoMasTexto(grid, numericColumn.Index);
                result = numericColumn;
            }
            return result;
        }

        /// <summary>
        /// Crea una columna de tipo moneda en un datagridview.
        /// </summary>
        /// <param name="grid">Datagridview al que se le añadirá la columna</param>
        /// <param name="Caption">Texto para la cabecera de la columna</param>
        /// <param name="FieldName">Nombre del campo que se le va a asociar a la columna</param>
        /// <param name="width">Ancho de la columna</param>
        /// <returns></returns>
        public static DataGridViewColumn crearColumnaMoneda(DataGridView grid, string Caption, string FieldName, string width)
        {
            // A plain text column with the currency format, with no equivalences or formatting
            // callback.
            DataGridViewColumn columna = crearColumnaTexto(grid, Caption, FieldName, width);
            ponerFormatoMoneda(columna);
            return columna;
        }

        public static DataGridViewColumn crearColumnaImagen(DataGridView grid, object cabecera, string FieldName)
        {
            // With five arguments only the overload taking a Dictionary<object, Image> matches, so
            // this yields an 18px image column with no value mapping.
            return crearColumnaImagen(grid, cabecera, FieldName,null,null);
        }

        /// <summary>
        /// Wraps each image of the dictionary in an ObjetoCon2Imagenes and keeps the keys. A null
        /// dictionary stays null, so asignarEquivalencias will subscribe nothing.
        /// </summary>
        private static Dictionary<object, ObjetoCon2Imagenes> ObtenerDiccionario2Img(Dictionary<object, Image> equivalencias)
        {
            if (equivalencias == null) return null;
            else return equivalencias.ToDictionary(x=>x.Key,x=>new ObjetoCon2Imagenes(x.Value));
        }

        /// <summary>
        /// Crea una columna de imagen con un conjunto de equivalencias para sus celdas.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="cabecera"></param>
        /// <param name="FieldName"></param>
        /// <param name="equivalencias"></param>
        /// <param name="imagenDefecto"></param>
        /// <returns></returns>
        public static DataGridViewColumn crearColumnaImagen(DataGridView grid, object cabecera, string FieldName, Dictionary<object, Image> equivalencias, Image imagenDefecto)
        {
            // The width is fixed at 18px, and the default image is wrapped even when it is null.
            return crearColumnaImagen(grid, cabecera, FieldName, "18px", ObtenerDiccionario2Img(equivalencias), new ObjetoCon2Imagenes(imagenDefecto),null);
        }

        /// <summary>
        /// Crea una columna de tipo imagen.
        /// </summary>
        /// <param name="grid">Datagridview al que se le añadirá la columna.</param>
        /// <param name="cabecera">Imagen o string que se mostrará en la cabecera dela columna.</param>
        /// <param name="FieldName">Nombre del campo que se le va a asociar a la columna.</param>
        /// <param name="width">Ancho de la columna.</param>
        /// <param name="equivalencias">Diccionario con las imágenes que se asociarán a las celdas de la columna.</param>
        /// <param name="imagenDefecto">Imagen que se mostrará por defecto en caso de que no se encuentre la imagen indicada.</param>
        /// <returns></returns>
        public static DataGridViewColumn crearColumnaImagen(DataGridView grid, object cabecera, string FieldName, 
            string width, Dictionary<object,ObjetoCon2Imagenes> equivalencias, ObjetoCon2Imagenes imagenDefecto,Func<DataRowView,object,bool,bool,object> funcionFormatting=null)
        {
            // auxcrearColumnaImagen adds the column. The equivalences then pick, per cell, the
            // normal or the selected-row image, and the optional callback runs after them on the
            // same CellFormatting event.
            DataGridViewColumn columna = auxcrearColumnaImagen(grid, cabecera, FieldName, width);
            asignarEquivalencias(grid, columna, equivalencias, imagenDefecto);
            asignarFormatting(grid, columna, funcionFormatting);
            return columna;
        }

        /// <summary>
        /// Valid means inside the table's DefaultView, that is, after its filter. With 3 visible
        /// rows, indexes 0 to 2 pass and 3 fails; a null table always fails.
        /// </summary>
        public static bool esRowIndexValido(System.Data.DataTable tabla,int RowIndex) {
            return tabla != null && RowIndex >= 0 && RowIndex < tabla.DefaultView.Count;
        }

        public static bool esRowIndexValido(DataGridView grid,int RowIndex) {
            // Negative indexes and a null DataSource fail. A DataTable source defers to the view
            // check, and any other non-null source accepts every non-negative index.
            if (RowIndex < 0 || grid.DataSource == null) return false;
            else if (grid.DataSource is DataTable) return esRowIndexValido((DataTable)grid.DataSource, RowIndex);
            else return true;
        }

        /// <summary>
        /// Replaces the cell value with the dictionary entry for the raw value, or with
        /// valorDefecto when the value is null or not a key. For example, with key 2 mapped to
        /// "Closed", a 2 shows "Closed" and a 7 shows the default. Header rows and indexes outside
        /// the bound view are left untouched.
        /// </summary>
        private static void asignarEquivalencias<T>(DataGridView grid, DataGridViewColumn columna, IDictionary<object, T> equivalencias,T valorDefecto)
        {
            if (equivalencias != null) {
                grid.CellFormatting += (sender, e) => {
                    if (e.RowIndex != -1 && e.ColumnIndex == columna.Index && object.ReferenceEquals(grid.Columns[e.ColumnIndex], columna) && esRowIndexValido(grid,e.RowIndex)) {
                        // The selection state is passed along so that ObjetoCon2Imagenes values
                        // resolve to their selected-row image; any other value is returned
                        // unchanged.
                        bool filaSeleccionada= grid.Rows[e.RowIndex].Selected;
                        if (e.Value != null && equivalencias.ContainsKey(e.Value)) e.Value = getValorEquivalencia(filaSeleccionada,equivalencias[e.Value]);
                        else e.Value = getValorEquivalencia(filaSeleccionada,valorDefecto);
                    }
                };
            }
        }

        /// <summary>
        /// Runs the caller's function on each cell of this column and displays its return value.
        /// The function receives the bound DataRowView, the current value, true, and whether the
        /// row is selected.
        /// </summary>
        private static void asignarFormatting(DataGridView grid, DataGridViewColumn columna, Func<DataRowView, object, bool, bool, object> funcionFormatting = null, bool esPersoCampo=false)
        {
            if (funcionFormatting != null) {
                grid.CellFormatting += (sender, e) => {
                    if (e.RowIndex != -1 && e.ColumnIndex == columna.Index && object.ReferenceEquals(grid.Columns[e.ColumnIndex], columna) && esRowIndexValido(grid,e.RowIndex)) {
                        bool filaSeleccionada = grid.Rows[e.RowIndex].Selected;
                        // With esPersoCampo the function receives the column name instead of the
                        // cell value. Any substitution made by an earlier equivalence handler is
                        // lost at this point.
                        if (esPersoCampo) e.Value = columna.Name;
                        // The cast requires rows bound to a DataRowView, as with a DataTable
                        // source; any other bound type throws InvalidCastException here.
                        e.Value = funcionFormatting((DataRowView)grid.Rows[e.RowIndex].DataBoundItem, e.Value, true, filaSeleccionada);
                    }
                };
            }
        }

        /// <summary>
        /// Añade sobre la cabecera del datagridview, en la columna indicada, una imagen junto al título de la columna.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="columna"></param>
        public static void AnadirIconoMasTexto(DataGridView grid, int columna)
        {
            // The handler captures the numeric index, not the column, so it paints whichever
            // column occupies that position when the header is drawn. Each call subscribes one
            // more handler.
            Image img = Properties.Resources.edicionCampoRejilla;
            grid.CellPainting += (sender, e) =>
            {
                if (e.ColumnIndex == columna && e.RowIndex == -1)
                {
                    // The header background is cleared and the whole cell painted before the icon
                    // is drawn over it. e.Handled then stops the grid from painting the header
                    // again on top.
                    e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), e.CellBounds);
                    int Y;
                    // The sender must be a ScrollableDataGridView or an GarraNix; any other grid
                    // type makes the cast throw.
                    if (((Control.ControlAccessibleObject)((Control)sender).AccessibilityObject).Owner is ScrollableDataGridView)
                    {
                        ScrollableDataGridView vistaDeRejilla = ((Controles.Grid.ScrollableDataGridView)sender);
                        // The icon's top is a fifth of the first column's header height, so a 25
                        // px header gives Y = 5. The same Y is used for every column.
                        Y = vistaDeRejilla.Columns[0].HeaderCell.Size.Height / 5;
                    }
                    else
                    {
                        GarraNix grid1 = ((GarraNix)sender);
                        Y = grid1.Columns[0].HeaderCell.Size.Height / 5;
                    }
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                    if (!string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        if (img != null)
                        {
                            SizeF widthText = e.Graphics.MeasureString(e.Value.ToString(), e.CellStyle.Font);
                            // The icon starts 5 px past the caption's measured width, rounded up.
                            // A cell at X 100 with a caption 40.3 px wide puts it at X 146.
                            Point p = new Point(e.CellBounds.Location.X + (int)Math.Ceiling(widthText.Width) + 5, Y);
                                                             
                            // The icon is drawn only if it ends more than 2 px inside the right
                            // edge. With X 146 and a 16 px icon the cell's right edge must exceed
                            // 164; otherwise only the caption shows.
                            if (p.X + img.Width +2 < e.CellBounds.Right) e.Graphics.DrawImage(img, p);
                        }
                        
                    }
                    e.Handled = true;
                }
            };
        }

        /// <summary>
        /// For an ObjetoCon2Imagenes, returns imgFilaSelec when the row is selected and imgNormal
        /// otherwise. Any other value, null included, is returned as it is.
        /// </summary>
        private static object getValorEquivalencia<T>(bool filaSeleccionada,T valor) {
            if (valor is ObjetoCon2Imagenes) {
                var conversion = valor as ObjetoCon2Imagenes;
                return filaSeleccionada ? conversion.imgFilaSelec : conversion.imgNormal;
            }
            else return valor;
        }

        public static Image GetImagen(string ruta)
        {
            // Returns the image for a path from the shared cache, loading and caching it on first
            // use.
            Image img = null;
            // The cache is created lazily and keyed by the path string exactly as passed, so the
            // same file reached through two spellings is loaded twice.
            if (ColumnaImagenCache == null) ColumnaImagenCache = new Dictionary<string, Image>();

            if (ColumnaImagenCache.ContainsKey(ruta))
            {
                img = ColumnaImagenCache[ruta];
            }
            else
            {
                // A missing file or an extension outside imagenesExt gives null and is not cached,
                // so every later call checks the disk again. The extension is compared after
                // lower-casing, so "A.PNG" passes.
                if (System.IO.File.Exists(ruta) && imagenesExt.Contains(System.IO.Path.GetExtension(ruta.ToLower())))
                {//Comprobamos que sea un archivo válido al menos (antes de cargarlo estaba en un try para evitar errores por ficheros corruptos).
                    try
                    {
                        img = Image.FromFile(ruta);
                    }
                    catch
                    {
                        // A file that exists but fails to load is replaced by the exclamation
                        // resource. That resource is cached under the path, so the file is not
                        // read again.
                        img = Properties.Resources.Exclamación;
                    }
                    if (img != null) ColumnaImagenCache[ruta] = img;
                }

            }

            return img;
        }

        /// <summary>
        /// Crea una columna de tipo imagen con un conjunto de equivalencias para sus celdas. 
        /// </summary>
        /// <param name="grid">Datagridview al que se le añadirá la columna.</param>
        /// <param name="cabecera">Imagen o string que se mostrará en la cabecera dela columna.</param>
        /// <param name="FieldName">Nombre del campo que se le va a asociar a la columna.</param>
        /// <param name="width">Ancho de la columna.</param>
        /// <param name="equivalenciasRuta">Diccionario con las rutas de las imágenes que se asociarán a las celdas de la columna.</param>
        /// <param name="imagenDefecto">Imagen que se mostrará por defecto en caso de que no se encuentre la imagen indicada.</param>
        /// <returns></returns>
        public static DataGridViewColumn crearColumnaImagen(DataGridView grid, object cabecera, string FieldName, 
            string width, Dictionary<object,string> equivalenciasRuta, Image imagenDefecto, Func<DataRowView,object,bool,bool,object> resultadoCellFormatting=null)
        {
            // Unlike the other image overloads, this one maps values to file paths and loads the
            // images through GetImagen at formatting time. It does not check the row against the
            // bound view.
            DataGridViewColumn columna = auxcrearColumnaImagen(grid, cabecera, FieldName, width);

            if (equivalenciasRuta != null) {
                grid.CellFormatting += (sender, e) => {
                    if (e.RowIndex != -1 && e.ColumnIndex == columna.Index && object.ReferenceEquals(grid.Columns[e.ColumnIndex], columna))
                    {
                        // The value falls back to imagenDefecto when it is null, is not a key, or
                        // its path yields no image. The early return keeps a loaded image from
                        // being overwritten by that fallback.
                        if (e.Value != null && equivalenciasRuta.ContainsKey(e.Value))
                        {
                            string ruta = equivalenciasRuta[e.Value];
                            Image img = GetImagen(ruta);
                            if (img != null)
                            {
                                e.Value = img;
                                return;
                            }
                        }

                        e.Value = imagenDefecto;
                    }
                };
            }
            // The optional callback is subscribed after the path handler, so it receives the
            // resolved image as its value.
            asignarFormatting(grid, columna, resultadoCellFormatting);
            return columna;
        }

        
        /// <summary>
        /// Image columns are read-only, not resizable and fixed at the parsed width. NullValue null
        /// makes empty cells draw no placeholder image.
        /// </summary>
        private static DataGridViewColumn auxcrearColumnaImagen(DataGridView grid, object cabecera, string FieldName, string width)
        {
            DataGridViewImageColumn columna = new DataGridViewImageColumn();
            columna.Name = FieldName;
            columna.DataPropertyName = FieldName;
            columna.Visible = true;
            columna.ReadOnly = true;
            columna.Width = parseWidth(width);
            columna.Resizable = DataGridViewTriState.False;
            columna.DefaultCellStyle.NullValue = null;
            columna.SortMode = DataGridViewColumnSortMode.Automatic;
            columna.ImageLayout = DataGridViewImageCellLayout.Normal;
            columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            grid.Columns.Add(columna);
            // The header is set up after the column is added, so an image header's painting
            // handler can match the column by its index.
            añadirCabeceraAColumna(grid, columna, cabecera);
            return columna;
        }

        /// <summary>
        /// SI el checkbox seleccionable = true y además la propiedad  SincronizarCheckYMultiseleccion = true, se sincronizará 
        /// el estado de los checks con las filas seleccionadas tanto al marcar/desmarcar un check como si se hace lo propio 
        /// resaltando en azul las filas que toque.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="cabecera"></param>
        /// <param name="fieldName"></param>
        /// <param name="seleccionable"></param>
        /// <param name="ancho"></param>
        /// <param name="checkboxSeleccionaTodas"></param>
        /// <returns></returns>
        public static DataGridViewColumn crearColumnaCheckBox(ExtendedDataGridView grid, object cabecera, string fieldName,
            bool seleccionable, int ancho, bool checkboxSeleccionaTodas)
        {
            // Calls the full overload with seleccionarFilaSoloLectura true and synchronization,
            // freezing and header text off. The compiler picks this overload for six arguments
            // over the defaulted one because it needs no optional parameters.
            return crearColumnaCheckBox(grid,cabecera,fieldName,seleccionable,ancho,checkboxSeleccionaTodas,true,false,false,false,true);
        }

        public static DataGridViewColumn crearColumnaCheckBox(ExtendedDataGridView grid, object cabecera, string fieldName,
            bool seleccionable, int ancho){
            // Same as the six-argument overload, without a select-all header.
            return crearColumnaCheckBox(grid,cabecera,fieldName,seleccionable,ancho,false);
        }

        public static DataGridViewColumn crearColumnaCheckBox(ExtendedDataGridView grid, object cabecera, string fieldName,
            bool seleccionable)
        {
            // Default width of 20 px.
            return crearColumnaCheckBox(grid, cabecera, fieldName, seleccionable, 20);
        }

        public static DataGridViewColumn crearColumnaLink(DataGridView grid, object cabecera, string fieldName,string width)
        {
            DataGridViewLinkColumn columna = new DataGridViewLinkColumn();
            // cabecera + "" turns any header object into its string form, with null giving an
            // empty string, so link columns never get an image header.
            establecerPropiedades(grid, cabecera + "", fieldName, width, new DataGridViewLinkCell(), columna);

            grid.Columns.Add(columna);
            return columna;
        }

        /// <summary>
        /// Crea una columna de tipo check box.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="cabecera"></param>
        /// <param name="fieldName"></param>
        /// <param name="seleccionable"></param>
        /// <param name="ancho"></param>
        /// <param name="checkboxSeleccionaTodas"></param>
        /// <param name="seleccionarFilaSoloLectura"></param>
        /// <param name="SincronizarCheckYMultiseleccion"></param>
        /// 
        /// <returns></returns>
        public static DataGridViewColumn crearColumnaCheckBox(ExtendedDataGridView grid, object cabecera, string fieldName,
            bool seleccionable, int ancho = 20, bool checkboxSeleccionaTodas = false, bool seleccionarFilaSoloLectura = true,
            bool SincronizarCheckYMultiseleccion = false, bool Frozen = false, bool MostrarTextoYCheck = false, bool visible=true)
        {

            // Builds the checkbox column and wires up to three behaviours: clicking toggles the
            // check, the header checkbox sets every row, and the check can be kept equal to the
            // row selection.
            DataGridViewCheckBoxColumn columna = new DataGridViewCheckBoxColumn();
            columna.Name = fieldName;
            columna.DataPropertyName = fieldName;
            columna.Visible = visible;
            columna.Width = ancho;
            columna.Resizable = DataGridViewTriState.False;
            columna.ReadOnly = SincronizarCheckYMultiseleccion; //De este modo nos manejamos mejor con el cambio de selección de filas.
            columna.HeaderText = "";
            columna.Frozen = Frozen;
            // A frozen column is inserted at position 0, which shifts the index of every column
            // already in the grid.
            if (Frozen) grid.Columns.Insert(0, columna);
            else grid.Columns.Add(columna);

            // Plain toggling applies only without synchronization. In synchronized mode the grid's
            // OnCheckBoxColumnClicked handler changes the value instead.
            if(seleccionable && !SincronizarCheckYMultiseleccion){
                grid.CellClick += (sender, e) =>{
                    if (e.RowIndex != -1 && e.ColumnIndex == columna.Index)
                    {
                        DataGridViewRow row = grid.Rows[e.RowIndex];
                        // DoCheckBoxClick decides whether read-only cells or rows can be toggled.
                        DoCheckBoxClick(row,columna.Name, seleccionarFilaSoloLectura);
                    }
                };
        
            }

            if(checkboxSeleccionaTodas){
                // The header cell gets its own checkbox. Clicking it writes every row's selection
                // flag and then raises the grid's select-all event with the new state.
                DatagridViewCheckBoxHeaderCell cbHeader = new DatagridViewCheckBoxHeaderCell();
                cbHeader.TextoYCheck = MostrarTextoYCheck;
                columna.HeaderCell = cbHeader;

                cbHeader.OnCheckBoxClicked +=(s) =>{
                    SeleccionarTodo(grid,columna.Index, s,SincronizarCheckYMultiseleccion);
                    grid.LanzarEventoSeleccionarTodo(s);
                };

                // After a new data source the header shows checked only if the grid has rows and
                // the first ten rows at most all have their flag set; an empty grid shows it
                // unchecked. The flag is read from the bound data, not from the cells.
                grid.DataSourceChanged += (s, e) => {
                    bool todaSeleccionado = grid.Rows.Count > 0;
                    for (int i = 0; i < Math.Min(10, grid.Rows.Count); i++)
                    {
                        if (!GetSelValue(grid.Rows[i])) {
                            todaSeleccionado = false; break;
                        }
                    }
                    cbHeader.Checked = todaSeleccionado;
                };
            }

            if (SincronizarCheckYMultiseleccion)
            {
                grid.CheckBoxColumn = columna;
                grid.MultiSelect = true;
                // The -= before each += keeps a single subscription of each static handler when
                // several synchronized columns are created on the same grid.
                grid.OnCheckBoxColumnClicked -= grid_SincronizarCheckYMultiseleccion_OnCheckBoxColumnClicked;
                grid.OnCheckBoxColumnClicked += grid_SincronizarCheckYMultiseleccion_OnCheckBoxColumnClicked;

                grid.SelectionChanged -= grid_SincronizarCheckYMultiseleccion_SelectionChanged;
                grid.SelectionChanged += grid_SincronizarCheckYMultiseleccion_SelectionChanged;

            }

            añadirCabeceraAColumna(grid, columna, cabecera);
            return columna;
        }

        /// <summary>
        /// Handles a click on the checkbox column in synchronized mode: it inverts the row's stored
        /// selection flag and makes the row's selection match it.
        /// </summary>
        static void grid_SincronizarCheckYMultiseleccion_OnCheckBoxColumnClicked(object sender, int RowIndex)
        {
            ExtendedDataGridView grid = sender as ExtendedDataGridView;
          
            // Does nothing unless the sender is an ExtendedDataGridView with a checkbox column in
            // multiselect mode and the click was on a data row.
            if (grid?.CheckBoxColumn == null || !grid.MultiSelect || RowIndex == -1) return;

            DataGridViewRow row = grid.Rows[RowIndex];
            DataRowView rowView = row.DataBoundItem as DataRowView;
            DataGridViewCell checkCell = row.Cells[grid.CheckBoxColumn.Index];

            // The new value comes from the stored flag, not from the cell. A row without an
            // "mnsel" column reads false, so it gets selected while SetSelValue writes nothing.
            bool value = !GetSelValue(rowView);
            // LanzarEventoDeshabilitarSeleccion is raised with false before the change and with
            // true after it, so the update is bracketed between the two.
            grid.LanzarEventoDeshabilitarSeleccion(false);

            //Quitamos el evento para que no se nos vaya de las manos el evento que sincroniza el check de la columna con las filas seleccionadas.
            grid.SelectionChanged -= grid_SincronizarCheckYMultiseleccion_SelectionChanged; 
            SetSelValue(rowView, value);
            // Only this row's Selected changes; other selected rows keep their state.
            if(checkCell.RowIndex>=0) grid.Rows[RowIndex].Selected = value;
            grid.SelectionChanged += grid_SincronizarCheckYMultiseleccion_SelectionChanged;
            grid.LanzarEventoDeshabilitarSeleccion(true);
        }

        /// <summary>
        /// After any selection change, rebuilds every row's flag from the row selection.
        /// </summary>
        private static void grid_SincronizarCheckYMultiseleccion_SelectionChanged(object sender, EventArgs e)
        {
            SincronizarCheckYMultiseleccion(sender as ExtendedDataGridView);
        }

        /// <summary>
        /// With inverso false the row's Selected value is copied into the flag. With true the flag
        /// is copied into the selection, and Selected is written only when it differs.
        /// </summary>
        private static void auxSincronizarCheckYMultiseleccion(ExtendedDataGridView grid,int index,bool inverso)
        {
            DataGridViewRow row = grid.Rows[index];
            DataRowView rowView = row.DataBoundItem as DataRowView;

            if (!inverso) SetSelValue(rowView, row.Selected);
            else {  
                bool valorFila = GetSelValue(rowView);
                if (valorFila != row.Selected) row.Selected = GetSelValue(rowView);
            }
        }

        public static void SincronizarCheckYMultiseleccion(ExtendedDataGridView grid, bool inverso = false)
        {
            // Returns early when the grid has no checkbox column, is not in multiselect mode, or
            // reports Refreshing.
            if (grid?.CheckBoxColumn == null) return;

            if (!grid.MultiSelect || grid.Refreshing) return;
            // GarraNix.AñadirColumnaSeleccionMultipleDataTable receives the data source as a
            // DataTable (null for any other type) before any flag is read or written.
            GarraNix.AñadirColumnaSeleccionMultipleDataTable(grid.DataSource as DataTable);

            // The handler is detached for the loop so that setting Selected in inverse mode does
            // not start a nested resync. Rows are walked from the last to the first.
            grid.SelectionChanged -= grid_SincronizarCheckYMultiseleccion_SelectionChanged;
            for (int i = grid.Rows.Count - 1; i >= 0; i--) auxSincronizarCheckYMultiseleccion(grid, i, inverso);
            grid.SelectionChanged += grid_SincronizarCheckYMultiseleccion_SelectionChanged;
        }

        /// <summary>
        /// Reads the flag of a grid row's bound item. A row that is unbound or not bound to a
        /// DataRowView reads false.
        /// </summary>
        private static bool GetSelValue(DataGridViewRow row){
            return GetSelValue(row.DataBoundItem as DataRowView);
        }

        /// <summary>
        /// True only when the row and its table exist and the table has an "mnsel" column; any null
        /// along the chain gives false.
        /// </summary>
        private static bool TieneColumnaSelMultiple(DataRowView row) {
            return row?.Row?.Table?.Columns.Contains("mnsel") == true;
        }

        private static bool TieneColumnaSelMultipleSelec(DataRowView row) {
            return row?.Row?.Table?.Columns.Contains("selec") == true;
        }

        /// <summary>
        /// "mnsel" must exist, and when "selec" also exists its value wins. Null or DBNull read as
        /// false, so "mnsel" true with "selec" DBNull gives false.
        /// </summary>
        public static bool GetSelValue(DataRowView row)
        {
            if (!TieneColumnaSelMultiple(row)) return false;

            object valor = row["mnsel"];
            if (TieneColumnaSelMultipleSelec(row)) valor = row["selec"];
            return valor != null && valor != DBNull.Value && Convert.ToBoolean(valor);
        }

        /// <summary>
        /// Writes both columns when they exist, so they stay equal. A table without "mnsel" is left
        /// untouched even if it has "selec".
        /// </summary>
        private static void SetSelValue(DataRowView row, bool valor)
        {
            if (!TieneColumnaSelMultiple(row)) return;
            row.Row["mnsel"] = valor;
            if (TieneColumnaSelMultipleSelec(row)) row.Row["selec"] = valor;
        }

        /// <summary>
        /// Sets the flag of every row in the DataTable's DefaultView, so rows hidden by its filter
        /// keep their flag. When synchronization is on, it then selects or clears all grid rows.
        /// </summary>
        public static void SeleccionarTodo(DataGridView grid,int indice, bool valor = true, bool SincronizarCheckYMultiseleccion = true,bool selectHeader=false)
        {
            if (grid.Rows.Count > 0 )
            {
                //Quitamos el evento para que no se nos vaya de las manos el evento que sincroniza el check de la columna con las filas seleccionadas.
                grid.SelectionChanged -= grid_SincronizarCheckYMultiseleccion_SelectionChanged;

                // The data source must be a DataTable; otherwise the as-cast gives null and this
                // line throws.
                List<DataRowView> rows = (grid.DataSource as DataTable).DefaultView.Cast<DataRowView>().ToList();
                for (int i = 0; i < rows.Count; i++) SetSelValue(rows[i], valor);

                if (SincronizarCheckYMultiseleccion)
                {
                    if (valor) grid.SelectAll();
                    else grid.ClearSelection();

                    grid.SelectionChanged += grid_SincronizarCheckYMultiseleccion_SelectionChanged;
                }

                // With selectHeader, the header cell, which must be a
                // DatagridViewCheckBoxHeaderCell, is marked checked whatever valor is.
                if(selectHeader)((DatagridViewCheckBoxHeaderCell)grid.Columns[indice].HeaderCell).Checked = true;
            }
        }

        /// <summary>
        /// Lógica que determina que es posible marcar un check de una celda o desmarcarlo.
        /// </summary>
        /// <param name="fila"></param>
        /// <param name="columnName"></param>
        /// <param name="seleccionarFilaSoloLectura">Si está a false no será posible cambiar el valor de un check a no que la fila sea editable.</param>
        public static void DoCheckBoxClick(DataGridViewRow fila, string columnName, bool seleccionarFilaSoloLectura)
        {
            // The cell is found by column name, and a cell that is not a checkbox cell is ignored.
            DataGridViewCheckBoxCell checkCell = fila.Cells[columnName] as DataGridViewCheckBoxCell;
            if (checkCell != null)
            {
                // With seleccionarFilaSoloLectura false, the toggle is blocked only when both the
                // cell and the row are read-only.
                if (seleccionarFilaSoloLectura || (!checkCell.ReadOnly || !fila.ReadOnly))
                {
                    // DBNull and null both read as unchecked, so the first click on an empty cell
                    // checks it.
                    bool seleccionado = (checkCell.Value != DBNull.Value && Convert.ToBoolean(checkCell.Value));
                    checkCell.Value = !seleccionado;
                }
            }
        }

        public static DataGridViewColumn crearColumnaComboBox(DataGridView grid, string Caption, string FieldName, string width
            , bool editarTexto, List<string> valores, Enum valoresEnum, int maxCaracteres, ComboValoresBBDD parametrosBBDD, Dictionary<object, string> ValoresDic)
        {
            // The column type is chosen in priority order: a non-empty ValoresDic, then
            // valoresEnum, then parametrosBBDD, else the plain list. For example, an enum passed
            // together with a list of strings uses the enum.
            ComboBoxColumn columna = new ComboBoxColumn(maxCaracteres);
            columna.valores = valores;
            columna.valoresEnum = valoresEnum;
            columna.parametrosBBDD = parametrosBBDD;
            columna.ValoresDic = ValoresDic;

            if (columna.ValoresDic != null && columna.ValoresDic.Count > 0) columna.Tipo = ComboBoxColumn.TipoColumna.ValoresDic;
            else if (columna.valoresEnum != null) columna.Tipo = ComboBoxColumn.TipoColumna.valoresEnum;
            else if (columna.parametrosBBDD != null) columna.Tipo = ComboBoxColumn.TipoColumna.ParametroBBDD;
            else columna.Tipo = ComboBoxColumn.TipoColumna.valores;
            

            // editarTexto only chooses the cell template: ComboBoxCellEditable or ComboBoxCell.
            if (editarTexto)
            {
                establecerPropiedades(grid, Caption, FieldName, width, new ComboBoxCellEditable(), columna);
            }
            else
            {
                establecerPropiedades(grid, Caption, FieldName, width, new ComboBoxCell(), columna);
            }
            // Any non-null ValoresDic, even an empty one, also maps the displayed values with an
            // empty default, so values missing from it show as empty text. The handler reads
            // columna.Index when it fires, so subscribing before Add works.
            if (ValoresDic != null) asignarEquivalencias(grid, columna, ValoresDic,"");
            grid.Columns.Add(columna);
            // Combo columns get the editing icon in their header whatever their type or
            // editarTexto.
            AnadirIconoMasTexto(grid,columna.Index);

            return columna;
        }
        
        /// <summary>
        /// Crea una columna de tipo comboBox no editable.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="caption"></param>
        /// <param name="fieldName"></param>
        /// <param name="width"></param>
        /// <param name="valores"></param>
        public static DataGridViewColumn crearColumnaComboBoxNoEditable(DataGridView grid, string caption, string fieldName, int width, List<object> valores)
        {
            DataGridViewComboBoxColumn columna = new DataGridViewComboBoxColumn();
            columna.DataPropertyName = fieldName;
            columna.HeaderText = caption;
            columna.DropDownWidth = 160;
            columna.Width = width;
            columna.FlatStyle = FlatStyle.System;
            // DisplayStyle Nothing draws the cell without a drop-down button.
            columna.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            columna.AutoComplete = true;

            // Each value is wrapped in an EncapsulatedComboBoxDataColumnItem, and the list binds
            // through that type's Value and Tag properties.
            List<EncapsulatedComboBoxDataColumnItem> valoresDeOpcion = 
                (from x in valores select new EncapsulatedComboBoxDataColumnItem(x)).ToList();
            columna.DataSource = valoresDeOpcion;
            columna.ValueMember = "Value";
            columna.DisplayMember = "Tag";

            grid.Columns.Add(columna);

            return columna;
        }

        /// <summary>
        /// Sets the properties most column types share: the header, Name and DataPropertyName both
        /// equal to FieldName, visible, read-only, automatic sorting and the cell template.
        /// </summary>
        private static void establecerPropiedades(DataGridView grid, string Caption, string FieldName, string width, DataGridViewCell cell, DataGridViewColumn columna)
        {
            columna.HeaderText = Caption;
            columna.Name = FieldName;
            columna.DataPropertyName = FieldName;

            columna.Visible = true;
            columna.ReadOnly = true;
            columna.SortMode = DataGridViewColumnSortMode.Automatic;

            // The width is the larger of the requested width and the caption's rendered width plus
            // 8 px: "70px" with a caption 90 px wide gives 98.
            columna.Width = Math.Max(parseWidth(width), TextRenderer.MeasureText(Caption, grid.Font).Width + 8);

            columna.CellTemplate = cell;
        }

        private static void añadirCabeceraAColumna(DataGridView grid,DataGridViewColumn columna, object cabecera)
        {
            // A string becomes the header text and an Image is painted through CellPainting. Any
            // other object, null included, leaves the header unchanged.
            if (cabecera is string) columna.HeaderText = (string)cabecera;
            else
            {
                Image cabeceraImage = cabecera as Image;
                if (cabeceraImage != null)
                {
                    grid.CellPainting += (sender, e) =>
                    {
                        if (e.RowIndex == -1 && e.ColumnIndex == columna.Index
                            && object.ReferenceEquals(grid.Columns[e.ColumnIndex], columna))
                        {
                            Rectangle r = e.CellBounds;
                            // The image is drawn into the header shrunk by 3 px on each side and 4
                            // px at top and bottom, so an 18x24 header gives a 12x16 image area,
                            // scaled to fit.
                            r.Inflate(new Size(-3, -4));
                            // ContentForeground is left out of the painted parts, so the header
                            // text is not drawn under the image.
                            e.Paint(e.CellBounds,
                               DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);
                            e.Graphics.DrawImage(cabeceraImage, r);
                            e.Handled = true;
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Añade al datagridview una columna genérica de tipo texto, la cual se retorna.
        /// El campo visible es true y el readonly es true.
        /// </summary>
        /// <param name="Caption">Texto para la cabecera de la columna</param>
        /// <param name="FieldName">Nombre del campo que se le va a asociar a la columna</param>
        /// <param name="width">Ancho de la columna</param>
        /// <returns></returns>
        private static DataGridViewColumn auxCrearColumna(DataGridView grid, string Caption, string FieldName, string width
            ,DataGridViewCell cell)
        {
            // Always creates a DataGridViewTextBoxColumn; the given cell only becomes its
            // template.
            DataGridViewColumn columna = new DataGridViewTextBoxColumn();
            establecerPropiedades(grid, Caption, FieldName, width, cell, columna);
            grid.Columns.Add(columna);

            return columna;
        }

        private static int parseWidth(string width){
            // "70px" and "70" both give 70. Any other text makes Convert.ToInt32 throw
            // FormatException, and a null width throws on Replace.
            return Convert.ToInt32(width.Replace("px", ""));
        }

        /// <summary>
        /// Evento para el cell formatting de un datagridview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ColumnaFecha_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Meant to be attached to a grid's CellFormatting. It reads the raw cell value, not
            // e.Value, and reformats DateTime values only in columns whose Tag converts to true,
            // as crearColumnaFecha sets it; a null Tag converts to false.
            DataGridView grid = (DataGridView)sender;
            if (grid[e.ColumnIndex, e.RowIndex].Value is DateTime 
                && Convert.ToBoolean(grid.Columns[e.ColumnIndex].Tag))
            {
                DateTime tmp = (DateTime)grid[e.ColumnIndex, e.RowIndex].Value;

                e.Value = tmp.TostringMnStyle();
            }

        }

        public static DataTable FiltrarDatosPorSeleccion(DataGridView grid,bool mantenerOrden=false) {
            DataTable tabla = grid.DataSource as DataTable;
            // The copy has the source DataTable's schema but no rows, and it is filled only with
            // the grid's selected rows.
            DataTable resultado = tabla.Clone();
            // The order column is added only if the schema lacks it. Its default of 0 marks a row
            // as not yet numbered.
            if (mantenerOrden && resultado != null && !resultado.Columns.Contains(COL_ORDEN_SELECCION)) resultado.Columns.Add(new DataColumn(COL_ORDEN_SELECCION,typeof(int)){ DefaultValue = 0});

            orden = 0;
            // From here on, mantenerOrden is true only if the order column is present in the
            // result.
            mantenerOrden= mantenerOrden && resultado != null && resultado.Columns.Contains(COL_ORDEN_SELECCION);
            if (mantenerOrden) resultado.RowChanged += (object sender, DataRowChangeEventArgs args)=> {
                // A row whose order value is 0 or null takes the current counter value, and the
                // counter is incremented, so rows numbered later carry higher values. A row with a
                // non-zero value keeps it.
                if (FactoriaConexionSqlServer.getNullableInt(args.Row[COL_ORDEN_SELECCION]).GetValueOrDefault() == 0) args.Row[COL_ORDEN_SELECCION] = orden++;
            };

            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                    // Every selected row must be bound to a DataRowView, whose DataRow is imported
                    // with its values.
                    resultado.ImportRow((row.DataBoundItem as DataRowView).Row);
            }

            // The descending sort lists the rows numbered last first in the returned table's view;
            // the table's own row order does not change.
            if (mantenerOrden) resultado.DefaultView.Sort = COL_ORDEN_SELECCION+" Desc ";
            return resultado;
        }

        /// <summary>
        /// Items bound to a grid set up by CrearColumnaSelMultiple must implement this, because its
        /// click handler casts each DataBoundItem to it.
        /// </summary>
        public interface ISeleccionable {
            bool Seleccion { get; set; }
        }

        public static ColumnaGridCheckBox CrearColumnaSelMultiple<T>(GarraNix grid, string columnaSeleccion
            , Action<bool> onHeaderCheck, Action<DataGridViewCellEventArgs> onClickCheck) where T : ISeleccionable
        {
            ColumnaGridCheckBox cb = new ColumnaGridCheckBox("",columnaSeleccion,20,true,false,true,true,false,true,false);
            DatagridViewCheckBoxHeaderCell cbHeader = new DatagridViewCheckBoxHeaderCell();
            cbHeader.TextoYCheck = false;
            DataGridViewColumn col = cb.crearColumna(grid);
            col.HeaderCell = cbHeader;

            // allchecked is true when at least one row is unchecked, and it is the value written
            // to every row. Clicking the header therefore checks all rows if any was unchecked,
            // and clears all of them when every row was checked.
            cbHeader.OnCheckBoxClicked += (s) => {
                DataGridViewColumn column = grid.Columns[columnaSeleccion];
                bool allchecked = grid.Rows.Cast<DataGridViewRow>()
                    .FirstOrDefault(c => !Convert.ToBoolean(c.Cells[columnaSeleccion].Value)) !=null;

                // onHeaderCheck receives the new value before any row changes.
                onHeaderCheck?.Invoke(allchecked);

                for(int r=0;r<grid.Rows.Count;r++)
                {
                    // Each row's selection and checkbox both take the new value, and the header
                    // cell's Value is set to it after the loop.
                    grid.Rows[r].Selected= allchecked;
                    ((DataGridViewCheckBoxCell)grid.Rows[r].Cells[column.Index]).Value = allchecked;
                }
                column.HeaderCell.Value = allchecked;
            };

            // A click on the checkbox column makes each row's selection match its checkbox. A
            // click on any other column selects only the clicked row and sets Seleccion true on
            // its item and false on every other item.
            grid.CellClick += (s, e) => {
                if (e.RowIndex == -1) return;
                DataGridViewColumn column = grid.Columns[columnaSeleccion];
                if (e.ColumnIndex == grid.Columns[columnaSeleccion].Index)
                {
                    foreach (DataGridViewRow oRow in grid.Rows)
                    {
                        bool newValue = Convert.ToBoolean(grid.Rows[oRow.Index].Cells[e.ColumnIndex].Value);
                        if (newValue != grid.Rows[oRow.Index].Selected) grid.Rows[oRow.Index].Selected = newValue;
                    }
                    int selectedCount = grid.Rows.Cast<DataGridViewRow>().Where(x => x.Selected).Count();
                    // The header counts as checked only when every row is selected; an empty grid
                    // also gives true, since 0 equals 0.
                    bool allSelected = selectedCount == grid.Rows.Count;

                    DatagridViewCheckBoxHeaderCell headerCell = (DatagridViewCheckBoxHeaderCell)grid.Columns[columnaSeleccion].HeaderCell;
                    // The header is changed and repainted only when its state differs, which
                    // avoids a redraw on every click.
                    if (headerCell.Checked != allSelected)
                    {
                        headerCell.Checked = allSelected;
                        grid.InvalidateCell(grid.Columns[columnaSeleccion].HeaderCell);
                    }//fin if
                    if (onClickCheck != null) onClickCheck(e);
                }
                else
                {
                    foreach (DataGridViewRow oRow in grid.Rows)
                    {
                        ((ISeleccionable)(oRow.DataBoundItem)).Seleccion = (oRow.Index == e.RowIndex);
                        oRow.Selected = (oRow.Index == e.RowIndex);
                        // UpdateCellValue makes the grid refresh the checkbox cell so it shows the
                        // item's new Seleccion value.
                        grid.UpdateCellValue(column.Index, oRow.Index);
                    }
                }//fin if
            };
            return cb;
        }

        #endregion

        #region DataGridView DevExpress
        public static void hacerInvisible(GridColumn columna)
        {
            columna.Visible = false;
        }

        public static void hacerEditable(GridColumn columna)
        {
            columna.OptionsColumn.ReadOnly = false;
        }

        public static void ponerFormato(GridColumn columna, string formato)
        {
            columna.DisplayFormat.FormatString = formato;
            columna.DisplayFormat.FormatType = FormatType.Custom;
        }

        /// <summary>
        /// Uses the same width rule as the DataGridView columns, measured with the header
        /// appearance font. The caption is centred and the column is read-only and added to the
        /// view.
        /// </summary>
        private static GridColumn auxCrearColumna(GridView grid, string Caption, string FieldName, string width)
        {
            GridColumn columna = new GridColumn();
            columna.AppearanceHeader.Options.UseTextOptions = true;
            columna.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            columna.Caption = Caption;
            columna.FieldName = FieldName;
            columna.Name = FieldName;
            columna.Visible = true;
            columna.OptionsColumn.ReadOnly = true;
            columna.Width = Math.Max(parseWidth(width), TextRenderer.MeasureText(Caption, columna.AppearanceHeader.Font).Width + 8);
            grid.Columns.Add(columna);


            return columna;
        }

        public static GridColumn crearColumnaTexto(GridView grid, string Caption, string FieldName, string width)
        {
            GridColumn columna = auxCrearColumna(grid, Caption, FieldName, width);
            return columna;
        }

        public static GridColumn crearColumnaFecha(GridView grid, string Caption, string FieldName)
        {
            GridColumn columna = crearColumnaTexto(grid, Caption, FieldName, "70px");
            // Unlike ponerFormato, the date column uses FormatType.DateTime with "d" for the short
            // date.
            columna.DisplayFormat.FormatString = "d";
            columna.DisplayFormat.FormatType = FormatType.DateTime;
            return columna;
        }

        public static GridColumn crearColumnaCheckBox(GridView grid, string Caption, string FieldName, string width)
        {
            GridColumn columna = auxCrearColumna(grid, Caption, FieldName, width);
            // The display text is "Sí" when the value is 1 and empty otherwise. The unboxing cast
            // requires a short, so an int or bool value throws InvalidCastException. The handler
            // matches by FieldName, so it covers every column of the view bound to that field.
            grid.CustomColumnDisplayText += (sender, e) => {
                if (e.Column.FieldName == FieldName && e.Value != DBNull.Value) e.DisplayText = (short)e.Value == 1 ? "Sí" : "";
            };
            return columna;
        }

        public static GridColumn crearColumnaTiempo(GridView grid, string Caption, string FieldName,string width)
        {
            GridColumn columna = crearColumnaTexto(grid, Caption, FieldName, width);
            grid.CustomColumnDisplayText += (sender, e) => {
                if (e.Column.FieldName == FieldName)
                {
                    // Renders the value through Metadatos.formatearValor as a time summary; null
                    // and DBNull show as empty.
                    e.DisplayText = (e.Value != DBNull.Value && e.Value != null) ? Metadatos.formatearValor(e.Value, Modelo.Entidades.TipoResumen.Tiempo) : string.Empty;
                }
            };
            return columna;
        }
     
        #endregion

        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            // DoubleBuffered is a protected property of Control, so it is set through reflection.
            // The lookup on the runtime type needs the NonPublic and Instance flags to find it.
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                  BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }

        public static DataRow DataRows(this DataGridView self, int index)
        {
            // Returns the DataRow behind a grid row. If the row is not bound to a DataRowView, the
            // as-cast gives null and .Row throws NullReferenceException.
            return (self.Rows[index].DataBoundItem as DataRowView).Row;
        }
    }
}
