/*
 * Drives one Microsoft Word instance through COM interop to build mail-merge templates: it holds a
 * single Application and Document pair, and its insertion methods write merge fields at the
 * current selection. Either dispatcher, insertarCamposCombinadosHistorial or
 * insertarCamposCombinadosCuentas, maps a display string to a table builder. Each builder adds a
 * two-row table at the selection and finds it again with findindextabla. It then fills row 2 with
 * merge fields through insertarMacroCampo and row 1 with header text, and finally moves the cursor
 * on. insertarMacroTablas builds the same shape of table from a list of encoded field names.
 * cerrarArchivo and cerrarArchivoDesdeDoc release both references, and the second also ends the
 * Windows Forms application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Logs;

namespace Modelo.Plantillas
{
    /// <summary>
    /// Automatiza todo el proceso de creación de plantillas de Word mediante macros
    /// </summary>
    public class AutomatizarWord
    {
        /// <summary>
        /// Word application driven over COM; the insertion methods dereference it without a null
        /// check, so they need it and _wordDoc to point at a live instance and document.
        /// </summary>
        private Microsoft.Office.Interop.Word.Application _wordApp;
        private Microsoft.Office.Interop.Word.Document _wordDoc;
        /// <summary>
        /// Requested visibility; it starts as true and is pushed to Word by the WordVisible setter
        /// only when an application object exists at that moment.
        /// </summary>
        private bool _wordVisible;
        /// <summary>
        /// File name exposed through NombreArchivo; it starts as an empty string.
        /// </summary>
        private String _nomArchivo;
        /// <summary>
        /// Reset to false by InicializaVariables and by both close methods.
        /// </summary>
        private bool _archivoAbierto;
        /// <summary>
        /// When true, cerrarArchivoDesdeDoc does nothing at all, so neither the references are
        /// cleared nor the application exits.
        /// </summary>
        private bool _bcerrarDesdeAplicacion;

        /// <summary>
        /// Read and written freely by callers; it only affects cerrarArchivoDesdeDoc.
        /// </summary>
        public bool bcerrarDesdeAplicacion
        {
            get { return _bcerrarDesdeAplicacion; }
            set { _bcerrarDesdeAplicacion = value; }
        }

        /// <summary>
        /// Hands out the live COM document, so callers can change it outside the methods of this
        /// class.
        /// </summary>
        public Microsoft.Office.Interop.Word.Document wordDoc
        {
            get { return _wordDoc; }
        }

        public Microsoft.Office.Interop.Word.Application wordApp
        {
            get { return _wordApp; }
        }

        public bool ArchivoAbierto
        {
            get { return _archivoAbierto; }
        }

        public bool WordVisible
        {
            get { return _wordVisible; }
            // Stores the value even when no application exists, so a later Word instance does not
            // pick it up through this setter.
            set
            {
                if (_wordApp != null)
                    _wordApp.Visible = value;
                _wordVisible = value;
            }
        }

        public String NombreArchivo
        {
            get { return _nomArchivo; }
        }

        /// <summary>
        /// Starts with no Word objects; every field takes its default from InicializaVariables.
        /// </summary>
        public AutomatizarWord()
        {
            _wordApp = null;
            _wordDoc = null;

            InicializaVariables();
        }

        /// <summary>
        /// Defaults: visible, no file name, no file open, and closing from the document allowed to
        /// end the application.
        /// </summary>
        private void InicializaVariables()
        {
            _wordVisible = true;
            _nomArchivo = "";
            _archivoAbierto = false;
            _bcerrarDesdeAplicacion = false;
        }

        /// <summary>
        /// Closes the document with its changes saved, quits Word only if no documents remain, then
        /// clears both references. Any COM failure is logged and swallowed. After a failure the
        /// references and ArchivoAbierto keep their earlier values.
        /// </summary>
        public void cerrarArchivo()
        {
            try
            {
                if (_wordDoc != null  && _wordApp != null)
                {
                    // Type.Missing fills the optional by-ref COM parameters of Close and Quit with
                    // Word's defaults.
                    object missing = System.Type.Missing;
                    // wdSaveChanges saves without prompting; for a document that was never saved,
                    // Word may still ask for a file name.
                    object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdSaveChanges;
                    _wordDoc.Close(ref saveChanges, ref missing, ref missing);
                    // Other documents still open in the same instance keep Word running; only the
                    // last close quits it.
                    if (_wordApp.Documents.Count == 0)
                        _wordApp.Quit(ref missing, ref missing, ref missing);
                    _archivoAbierto = false;
                    // Both references are dropped even when Word was left running, so this object
                    // can no longer reach that instance.
                    _wordDoc = null;
                    _wordApp = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.Message);
            }
        }

        /// <summary>
        /// Does not close or save the document. It only forgets the references and then ends the
        /// Windows Forms application, unless bcerrarDesdeAplicacion is set.
        /// </summary>
        public void cerrarArchivoDesdeDoc()
        {
            try
            {
                // The flag lets a close that the application started itself skip this path, so it
                // does not shut the whole program down.
                if (!_bcerrarDesdeAplicacion)
                {
                    // With no document or application loaded, the method returns without calling
                    // Exit.
                    if (_wordDoc != null && _wordApp != null)
                    {
                        _archivoAbierto = false;
                        _wordDoc = null;
                        _wordApp = null;

                        // Application.Exit closes every open form of the process and stops its
                        // message loops.
                        System.Windows.Forms.Application.Exit();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.Message);
            }
        }

        /// <summary>
        /// Inserta en Word campos sencillos
        /// </summary>
        /// <param name="smacro"></param>
        /// <param name="setiqueta"></param>
        /// <returns></returns>
        public bool insertarMacroCampo(string smacro, string setiqueta)
        {
            // Spaces become underscores, so "Fecha Actuación" gives the field text
            // "Fecha_Actuación". A null label throws here, outside the try, so the exception
            // reaches the caller instead of being logged.
            setiqueta = setiqueta.Replace(" ", "_");

            try
            {
                // The field is created with the label as its text, and then the code of the field
                // just added is overwritten with smacro.
                Microsoft.Office.Interop.Word.MailMergeField campo = _wordDoc.MailMerge.Fields.Add(_wordApp.Selection.Range, setiqueta);
                campo.Code.Text = smacro;

                // Returns true whenever Word raises no error. The table builders ignore this
                // result, so a failed field leaves its cell empty while the builder still returns
                // true.
                return true;
            }
            catch (Exception e)
            {
                // Logs the full exception text, including the stack trace, and reports failure
                // with false.
                LogManager.RecordError("Error insertando macro plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Método que ejecuta el tipo de método de inserción de Combinados
        /// </summary>
        /// <param name="scampoSel"></param>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombinadosHistorial(string scampoSel, string stabla)
        {
            try
            {
                // When the cursor is already inside a table, it returns false without inserting
                // anything, so no table is added inside another.
                if ((Boolean)_wordApp.Selection.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable))
                    return false;

                Boolean bret = false;

                // Matching is exact, including accents, spaces and hyphens. "Fecha Actuación -
                // Actuacion" reaches insertarCamposCombiFechaActu, but "Fecha Actuacion -
                // Actuacion" matches no case and leaves bret false.
                switch (scampoSel)
                {
                    case "Actuacion - Notas":
                        bret = insertarCamposCombiActuacionNotas(stabla);
                        break;
                    case "Fecha Actuación - Actuacion":
                        bret = insertarCamposCombiFechaActu(stabla);
                        break;
                    case "Fecha Actuación - Actuacion - Notas":
                        bret = insertarCamposCombiFechaActuNotas(stabla);
                        break;
                    case "Fecha Actuación - Actuacion - Tiempo":
                        bret = insertarCamposCombiFechaActuTiempo(stabla);
                        break;
                    case "Fecha Actuación - Actuacion - Tiempo - Precio":
                        bret = insertarCamposCombiFechaActuTiempoPrecio(stabla);
                        break;
                    case "Fecha - Actuación - Hora Inicio - Hora Fin - Precio":
                        bret = insertarCamposCombiFechaActuHorasPrecio(stabla);
                        break;
                }

                // False either for an unknown option or for a builder that caught its own error;
                // the caller cannot tell the two apart.
                return bret;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando campos combinados plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Método que ejecuta el tipo de método de inserción de Combinados
        /// </summary>
        /// <param name="scampoSel"></param>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombinadosCuentas(string scampoSel, string stabla)
        {
            try
            {
                // Same guard as the historial dispatcher: the selection inside an existing table
                // means nothing is inserted.
                if ((Boolean)_wordApp.Selection.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable))
                    return false;

                Boolean bret = false;

                // Only the three account layouts are recognised; any other string returns false.
                switch (scampoSel)
                {
                    case "Descripción - Entradas - Salidas":
                        bret = insertarCamposCombiDescripcion(stabla);
                        break;
                    case "Fecha - Descripción - Entradas - Salidas":
                        bret = insertarCamposCombiFechaDescripcion(stabla);
                        break;
                    case "Fecha - Descripción - Entradas - Salidas - Notas":
                        bret = insertarCamposCombiFechaDescripNotas(stabla);
                        break;                    
                }

                return bret;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando campos combinados plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Inserta en Word campos tabla de tipo clientes
        /// </summary>
        /// <param name="listaCamposSel"></param>
        /// <returns></returns>
        public bool insertarMacroTablas(List<string> listaCamposSel)
        {
            // This check sits outside the try, so a missing Word application or document throws to
            // the caller instead of being logged.
            if ((Boolean)_wordApp.Selection.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable))
                return false;

            try
            {
                // An empty list inserts nothing and still returns true.
                if (listaCamposSel.Count > 0)
                {
                    Int32 icount = listaCamposSel.Count;
                    String smacro = "";
                    String setiqueta = "";
                    String stitulo = "";
                    String scampo = "";
                    Int32 iindex = -1;

                    _wordDoc.ActiveWindow.View.TableGridlines = true;
                    // Row 1 receives the titles and row 2 the merge fields, with one column per
                    // selected entry.
                    _wordDoc.Tables.Add(_wordApp.Selection.Range, 2, icount);
                    
                    for (Int32 icont = 0; icont <= icount - 1; icont++)
                    {
                        scampo = listaCamposSel[icont];

                        // Each entry is expected as prefix__code_Title. Tracing
                        // "clientes__cli_Nombre Completo": "__" is found at 8, the macro becomes
                        // "clientes__TABLA", the remainder is "cli_Nombre Completo", "_" is found
                        // at 3, the title is "Nombre Completo" and the label is
                        // "cli_Nombre_Completo".
                        iindex = scampo.IndexOf("__");
                        //nombre de la tabla o join
                        smacro = scampo.Substring(0, iindex);
                        // The field code is the text before "__" followed by "__TABLA"; everything
                        // after "__" only supplies the label and title.
                        smacro = scampo.Substring(0, iindex) + "__TABLA";

                        // With no "__" in the entry, iindex is -1 and the earlier Substring
                        // throws. The error is logged and false returned, but the table added
                        // before the loop stays in the document.
                        setiqueta = scampo.Substring(iindex + 2, scampo.Length - (iindex + 2));
                        iindex = setiqueta.IndexOf("_");

                        // When the remainder has no "_", IndexOf gives -1 and the title is the
                        // whole remainder.
                        stitulo = setiqueta.Substring(iindex + 1, setiqueta.Length - (iindex + 1));
                        setiqueta = setiqueta.Replace(" ", "_");

                        // Looks up again, on each pass, the table that holds the current
                        // selection, which was positioned inside the new table.
                        Int32 iindexTabla = findindextabla();

                        // The cell must be selected first, because MailMerge.Fields.Add inserts at
                        // Selection.Range.
                        _wordDoc.Tables[iindexTabla].Cell(2, icont + 1).Select();
                        Microsoft.Office.Interop.Word.MailMergeField campo = _wordDoc.MailMerge.Fields.Add(_wordApp.Selection.Range, setiqueta);
                        campo.Code.Text = smacro;

                        // Header text is written straight into the cell range, so the selection is
                        // not moved for row 1.
                        _wordDoc.Tables[iindexTabla].Cell(1, icont + 1).Range.Text = stitulo;
                    }
                }
                
                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando tablas en plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Inserta el campo Actuacion - Notas
        /// </summary>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombiActuacionNotas(string stabla)
        {
            try
            {
                // Switches on gridline display in the active window so cell boundaries show on
                // screen; it changes the view, not the document.
                _wordDoc.ActiveWindow.View.TableGridlines = true;
                // Two rows by two columns at the cursor: action and notes.
                _wordDoc.Tables.Add(_wordApp.Selection.Range, 2, 2);
                // Returns 0 if the selection is in no table. Tables[0] then throws, and the catch
                // below logs it and returns false.
                Int32 iindexTabla = findindextabla();

                _wordDoc.Tables[iindexTabla].Cell(2, 1).Select();
                // With stabla "hist" the code becomes "hist_sactuacion__TABLA", shown with the
                // label "Historial_Actuación".
                insertarMacroCampo(stabla + "_sactuacion__TABLA", "Historial_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 2).Select();
                insertarMacroCampo(stabla + "_notas__TABLA", "Historial_Notas");

                _wordDoc.Tables[iindexTabla].Cell(1, 1).Range.Text = "Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 2).Range.Text = "Notas";

                // Moves the selection two lines down from the last field cell selected in row 2,
                // then types a paragraph mark at that spot. Every table builder repeats this same
                // tail.
                Object quantity = 2; Object unit = Microsoft.Office.Interop.Word.WdUnits.wdLine; Object extend = System.Type.Missing;
                _wordApp.Selection.MoveDown(ref unit, ref quantity, ref extend);

                _wordApp.Selection.TypeParagraph();

                return true;
            }
            catch (Exception e)
            {
                // The message names the layout, which tells apart the otherwise identical builders
                // in the log.
                LogManager.RecordError("Error insertando campos combinados Actuacion - Notas en plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Inserta el campo Fecha Actuación - Actuacion
        /// </summary>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombiFechaActu(string stabla)
        {
            try
            {
                _wordDoc.ActiveWindow.View.TableGridlines = true;
                // Two columns: the action date comes first, then the action.
                _wordDoc.Tables.Add(_wordApp.Selection.Range, 2, 2);
                Int32 iindexTabla = findindextabla();

                _wordDoc.Tables[iindexTabla].Cell(2, 1).Select();
                // The date column uses the suffix "_dfechaact"; the builders below reuse it for
                // the same column.
                insertarMacroCampo(stabla + "_dfechaact__TABLA", "Historial_Fecha_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 2).Select();
                insertarMacroCampo(stabla + "_sactuacion__TABLA", "Historial_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(1, 1).Range.Text = "Fecha Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 2).Range.Text = "Actuación";

                Object quantity = 2; Object unit = Microsoft.Office.Interop.Word.WdUnits.wdLine; Object extend = System.Type.Missing;
                _wordApp.Selection.MoveDown(ref unit, ref quantity, ref extend);

                _wordApp.Selection.TypeParagraph();

                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando campos combinados Fecha Actuación - Actuacion en plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Inserta el campo Fecha Actuación - Actuacion - Notas
        /// </summary>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombiFechaActuNotas(string stabla)
        {
            try
            {
                _wordDoc.ActiveWindow.View.TableGridlines = true;
                // Three columns: date, action and notes, in that order for both the fields and the
                // headers.
                _wordDoc.Tables.Add(_wordApp.Selection.Range, 2, 3);
                Int32 iindexTabla = findindextabla();

                _wordDoc.Tables[iindexTabla].Cell(2, 1).Select();
                insertarMacroCampo(stabla + "_dfechaact__TABLA", "Historial_Fecha_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 2).Select();
                insertarMacroCampo(stabla + "_sactuacion__TABLA", "Historial_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 3).Select();
                // Same notes suffix as in insertarCamposCombiActuacionNotas, so both layouts refer
                // to the same column.
                insertarMacroCampo(stabla + "_notas__TABLA", "Historial_Notas");

                _wordDoc.Tables[iindexTabla].Cell(1, 1).Range.Text = "Fecha Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 2).Range.Text = "Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 3).Range.Text = "Notas";

                Object quantity = 2; Object unit = Microsoft.Office.Interop.Word.WdUnits.wdLine; Object extend = System.Type.Missing;
                _wordApp.Selection.MoveDown(ref unit, ref quantity, ref extend);

                _wordApp.Selection.TypeParagraph();

                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando campos combinados Fecha Actuación - Actuacion - Notas en plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Inserta el campo Fecha Actuación - Actuacion - Tiempo
        /// </summary>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombiFechaActuTiempo(string stabla)
        {
            try
            {
                _wordDoc.ActiveWindow.View.TableGridlines = true;
                // Three columns: date, action and time.
                _wordDoc.Tables.Add(_wordApp.Selection.Range, 2, 3);
                Int32 iindexTabla = findindextabla();

                _wordDoc.Tables[iindexTabla].Cell(2, 1).Select();
                insertarMacroCampo(stabla + "_dfechaact__TABLA", "Historial_Fecha_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 2).Select();
                insertarMacroCampo(stabla + "_sactuacion__TABLA", "Historial_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 3).Select();
                // The time column is fed from the "_tiempo" suffix and titled "Tiempo".
                insertarMacroCampo(stabla + "_tiempo__TABLA", "Historial_Tiempo");

                _wordDoc.Tables[iindexTabla].Cell(1, 1).Range.Text = "Fecha Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 2).Range.Text = "Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 3).Range.Text = "Tiempo";

                Object quantity = 2; Object unit = Microsoft.Office.Interop.Word.WdUnits.wdLine; Object extend = System.Type.Missing;
                _wordApp.Selection.MoveDown(ref unit, ref quantity, ref extend);

                _wordApp.Selection.TypeParagraph();

                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando campos combinados Fecha Actuación - Actuacion - Tiempo en plantilla." + e.ToString());

                return false;
            }
        }        

        /// <summary>
        /// Inserta el campo Fecha Actuación - Actuacion - Tiempo - Precio
        /// </summary>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombiFechaActuTiempoPrecio(string stabla)
        {
            try
            {
                _wordDoc.ActiveWindow.View.TableGridlines = true;
                // Four columns: the time layout plus a price column at the end.
                _wordDoc.Tables.Add(_wordApp.Selection.Range, 2, 4);
                Int32 iindexTabla = findindextabla();

                _wordDoc.Tables[iindexTabla].Cell(2, 1).Select();
                insertarMacroCampo(stabla + "_dfechaact__TABLA", "Historial_Fecha_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 2).Select();
                insertarMacroCampo(stabla + "_sactuacion__TABLA", "Historial_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 3).Select();
                insertarMacroCampo(stabla + "_tiempo__TABLA", "Historial_Tiempo");

                _wordDoc.Tables[iindexTabla].Cell(2, 4).Select();
                // The price field goes in column 4, matching the "Precio" header written below.
                insertarMacroCampo(stabla + "_precio__TABLA", "Historial_Precio");

                _wordDoc.Tables[iindexTabla].Cell(1, 1).Range.Text = "Fecha Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 2).Range.Text = "Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 3).Range.Text = "Tiempo";
                _wordDoc.Tables[iindexTabla].Cell(1, 4).Range.Text = "Precio";

                Object quantity = 2; Object unit = Microsoft.Office.Interop.Word.WdUnits.wdLine; Object extend = System.Type.Missing;
                _wordApp.Selection.MoveDown(ref unit, ref quantity, ref extend);

                _wordApp.Selection.TypeParagraph();

                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando campos combinados Fecha Actuación - Actuacion - Tiempo - Precio en plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Inserta el campo Fecha - Actuación - Hora Inicio - Hora Fin - Precio
        /// </summary>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombiFechaActuHorasPrecio(string stabla)
        {
            try
            {
                _wordDoc.ActiveWindow.View.TableGridlines = true;
                // Five columns: date, action, start hour, end hour and price.
                _wordDoc.Tables.Add(_wordApp.Selection.Range, 2, 5);
                Int32 iindexTabla = findindextabla();

                _wordDoc.Tables[iindexTabla].Cell(2, 1).Select();
                insertarMacroCampo(stabla + "_dfechaact__TABLA", "Historial_Fecha_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 2).Select();
                insertarMacroCampo(stabla + "_sactuacion__TABLA", "Historial_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 3).Select();
                // The start and end hours come from separate suffixes, "_horainiact" and
                // "_horafinact", in columns 3 and 4.
                insertarMacroCampo(stabla + "_horainiact__TABLA", "Historial_Hora_Inicio_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 4).Select();
                insertarMacroCampo(stabla + "_horafinact__TABLA", "Historial_Hora_Fin_Actuación");

                _wordDoc.Tables[iindexTabla].Cell(2, 5).Select();
                insertarMacroCampo(stabla + "_precio__TABLA", "Historial_Precio");

                _wordDoc.Tables[iindexTabla].Cell(1, 1).Range.Text = "Fecha Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 2).Range.Text = "Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 3).Range.Text = "Hora Inicio Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 4).Range.Text = "Hora Fin Actuación";
                _wordDoc.Tables[iindexTabla].Cell(1, 5).Range.Text = "Precio";

                Object quantity = 2; Object unit = Microsoft.Office.Interop.Word.WdUnits.wdLine; Object extend = System.Type.Missing;
                _wordApp.Selection.MoveDown(ref unit, ref quantity, ref extend);

                _wordApp.Selection.TypeParagraph();

                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando campos combinados Fecha - Actuación - Hora Inicio - Hora Fin - Precio en plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Inserta el campo Descripcion - Entradas - Salidas
        /// </summary>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombiDescripcion(string stabla)
        {
            try
            {
                _wordDoc.ActiveWindow.View.TableGridlines = true;
                // Three columns for the account layout: description, income and outgoings.
                _wordDoc.Tables.Add(_wordApp.Selection.Range, 2, 3);
                Int32 iindexTabla = findindextabla();

                _wordDoc.Tables[iindexTabla].Cell(2, 1).Select();
                insertarMacroCampo(stabla + "_sdescripcion__TABLA", "Cuentas_Descripción");

                _wordDoc.Tables[iindexTabla].Cell(2, 2).Select();
                // Income and outgoings use the "_fentradaseuro" and "_fsalidaseuro" suffixes,
                // under the labels "Cuentas_Entradas" and "Cuentas_Salidas".
                insertarMacroCampo(stabla + "_fentradaseuro__TABLA", "Cuentas_Entradas");

                _wordDoc.Tables[iindexTabla].Cell(2, 3).Select();
                insertarMacroCampo(stabla + "_fsalidaseuro__TABLA", "Cuentas_Salidas");

                _wordDoc.Tables[iindexTabla].Cell(1, 1).Range.Text = "Descripción";
                _wordDoc.Tables[iindexTabla].Cell(1, 2).Range.Text = "Entradas";
                _wordDoc.Tables[iindexTabla].Cell(1, 3).Range.Text = "Salidas";

                Object quantity = 2; Object unit = Microsoft.Office.Interop.Word.WdUnits.wdLine; Object extend = System.Type.Missing;
                _wordApp.Selection.MoveDown(ref unit, ref quantity, ref extend);

                _wordApp.Selection.TypeParagraph();

                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando campos combinados Descripción - Entradas - Salidas en plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Inserta el campo Fecha - Descripcion - Entradas - Salidas
        /// </summary>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombiFechaDescripcion(string stabla)
        {
            try
            {
                _wordDoc.ActiveWindow.View.TableGridlines = true;
                // Four columns: a date column in front of the description layout.
                _wordDoc.Tables.Add(_wordApp.Selection.Range, 2, 4);
                Int32 iindexTabla = findindextabla();

                _wordDoc.Tables[iindexTabla].Cell(2, 1).Select();
                // The account date uses the suffix "_dfecha", not the "_dfechaact" used by the
                // historial tables.
                insertarMacroCampo(stabla + "_dfecha__TABLA", "Cuentas_Fecha");

                _wordDoc.Tables[iindexTabla].Cell(2, 2).Select();
                insertarMacroCampo(stabla + "_sdescripcion__TABLA", "Cuentas_Descripción");

                _wordDoc.Tables[iindexTabla].Cell(2, 3).Select();
                insertarMacroCampo(stabla + "_fentradaseuro__TABLA", "Cuentas_Entradas");

                _wordDoc.Tables[iindexTabla].Cell(2, 4).Select();
                insertarMacroCampo(stabla + "_fsalidaseuro__TABLA", "Cuentas_Salidas");

                _wordDoc.Tables[iindexTabla].Cell(1, 1).Range.Text = "Fecha";
                _wordDoc.Tables[iindexTabla].Cell(1, 2).Range.Text = "Descripción";
                _wordDoc.Tables[iindexTabla].Cell(1, 3).Range.Text = "Entradas";
                _wordDoc.Tables[iindexTabla].Cell(1, 4).Range.Text = "Salidas";

                Object quantity = 2; Object unit = Microsoft.Office.Interop.Word.WdUnits.wdLine; Object extend = System.Type.Missing;
                _wordApp.Selection.MoveDown(ref unit, ref quantity, ref extend);

                _wordApp.Selection.TypeParagraph();

                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando campos combinados Fecha - Descripción - Entradas - Salidas en plantilla." + e.ToString());

                return false;
            }
        }        

        /// <summary>
        /// Inserta el campo Fecha - Descripcion - Entradas - Salidas - Notas
        /// </summary>
        /// <param name="stabla"></param>
        /// <returns></returns>
        public Boolean insertarCamposCombiFechaDescripNotas(string stabla)
        {
            try
            {
                _wordDoc.ActiveWindow.View.TableGridlines = true;
                // Five columns: the dated account layout plus notes at the end.
                _wordDoc.Tables.Add(_wordApp.Selection.Range, 2, 5);
                Int32 iindexTabla = findindextabla();

                _wordDoc.Tables[iindexTabla].Cell(2, 1).Select();
                insertarMacroCampo(stabla + "_dfecha__TABLA", "Cuentas_Fecha");

                _wordDoc.Tables[iindexTabla].Cell(2, 2).Select();
                insertarMacroCampo(stabla + "_sdescripcion__TABLA", "Cuentas_Descripción");

                _wordDoc.Tables[iindexTabla].Cell(2, 3).Select();
                insertarMacroCampo(stabla + "_fentradaseuro__TABLA", "Cuentas_Entradas");

                _wordDoc.Tables[iindexTabla].Cell(2, 4).Select();
                insertarMacroCampo(stabla + "_fsalidaseuro__TABLA", "Cuentas_Salidas");

                _wordDoc.Tables[iindexTabla].Cell(2, 5).Select();
                // The notes label here is "Cuentas_Notas", although the suffix is the same
                // "_notas" used in the historial layouts.
                insertarMacroCampo(stabla + "_notas__TABLA", "Cuentas_Notas");

                _wordDoc.Tables[iindexTabla].Cell(1, 1).Range.Text = "Fecha";
                _wordDoc.Tables[iindexTabla].Cell(1, 2).Range.Text = "Descripción";
                _wordDoc.Tables[iindexTabla].Cell(1, 3).Range.Text = "Entradas";
                _wordDoc.Tables[iindexTabla].Cell(1, 4).Range.Text = "Salidas";
                _wordDoc.Tables[iindexTabla].Cell(1, 5).Range.Text = "Notas";

                Object quantity = 2; Object unit = Microsoft.Office.Interop.Word.WdUnits.wdLine; Object extend = System.Type.Missing;
                _wordApp.Selection.MoveDown(ref unit, ref quantity, ref extend);

                _wordApp.Selection.TypeParagraph();

                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error insertando campos combinados Fecha - Descripción - Entradas - Salidas - Notas en plantilla." + e.ToString());

                return false;
            }
        }

        /// <summary>
        /// Returns the 1-based index of the document table whose range contains the selection, or 0
        /// when none does. Tracing three tables with the cursor in the second: only the check on
        /// table 2 passes, so the result is 2.
        /// </summary>
        private int findindextabla()
        {
            Int32 iindexTabla = 0;

            // The table count is read once before the loop; a later match overwrites an earlier
            // one, so the last matching table wins.
            for (int icont = 1, icount = _wordDoc.Tables.Count; icont <= icount; icont++)
            {
                // InRange is true only when the whole selection lies inside the table's range; a
                // selection that crosses the table's edge matches nothing.
                if (_wordApp.Selection.InRange(_wordDoc.Tables[icont].Range)) iindexTabla = icont;
            }

            return iindexTabla;
        }
    }
}
