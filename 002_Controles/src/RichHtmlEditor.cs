/*
 * A WinForms user control that edits formatted text in a RichTextBox, or plain text in a hidden
 * TextBox, and turns the rich content into HTML on demand. The HabilitarHtml flag picks which of
 * the two boxes is shown and read, and most properties branch on it. Formatting buttons, menu
 * items and keyboard shortcuts all share one set of handlers that change the editor's current
 * selection. Selection changes call ActualizarValoresBarra to keep the toggle buttons in step.
 * Images go into the text as bracketed markers or pasted bitmaps, and the Texto getter turns the
 * markers into img tags while filling the public imagenes list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Modelo;
using Conversores = Modelo.Conversores;

namespace Controles
{
    public partial class RichHtmlEditor : UserControl
    {
        /// <summary>
        /// Shared by every instance; used as the editor's starting font and to reset the selection
        /// when HTML mode is switched off.
        /// </summary>
        private static System.Drawing.Font defecto = new System.Drawing.Font(FontFamily.GenericSansSerif, 10);

        /// <summary>
        /// Makes the "Párrafo" menu item alternate: true means the next click indents, false means
        /// it outdents.
        /// </summary>
        bool primerClickSangria = true;

        #region Eventos y propiedades

        /// <summary>
        /// True while TextoRtf or TextoPlano assign text, so the TextChanged handlers skip enabling
        /// undo and raising change events for those programmatic loads.
        /// </summary>
        bool inicializandoCampos;
        /// <summary>
        /// Toggled by the pencil icon; the toolbar panel and extra menu only show when this is
        /// true, or when the icon is hidden.
        /// </summary>
        bool verHerramientas = false;
        /// <summary>
        /// Backing field for HabilitarHtml; true means the RichTextBox is the live surface, false
        /// means txtPlano is.
        /// </summary>
        bool habilitarHtml = true;
        /// <summary>
        /// Pixels added to or removed from SelectionIndent per indent click.
        /// </summary>
        int indent = 10;
        /// <summary>
        /// Full paths of the images found the last time Texto was read; cleared and refilled on
        /// each read.
        /// </summary>
        public List<string> imagenes = new List<string>();

        /// <summary>
        /// Governs whether the control will consume tab keystrokes, or send them on for normal processing
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool AceptarTabulaciones
        {
            // Forwards straight to the RichTextBox, so it has no effect on txtPlano in plain mode.
            get { return editor.AcceptsTab; }
            set { editor.AcceptsTab = value; }
        }

        /// <summary>
        /// Gets or sets the Text for the control, with any RTF tags.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public string TextoRtf
        {
            // In HTML mode the editor's RTF is passed through ParsearRTFUnicode before it is
            // returned; in plain mode the TextBox text is returned as is.
            get
            {
                if (habilitarHtml)
                    return Conversores.RtfToText.ParsearRTFUnicode(editor.Rtf);
                else
                    return txtPlano.Text;
            }
            set
            {
                // The flag is set before the assignment and cleared after it, so the TextChanged
                // events raised by this set are ignored.
                inicializandoCampos = true;
                if (habilitarHtml)
                    editor.Rtf = Conversores.RtfToText.ParsearRTFUnicode(value);
                else
                    txtPlano.Text = value;
                inicializandoCampos = false;
            }
        }

        /// <summary>
        /// Gets or sets the plain text for the control, removes any RTF tags.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public string TextoPlano
        {
            // editor.Text returns the characters without any RTF formatting.
            get
            {
                if (habilitarHtml)
                    return this.editor.Text;
                else
                    return this.txtPlano.Text;
            }
            set
            {
                inicializandoCampos = true;
                if (habilitarHtml)
                    editor.Text = value;
                else
                    txtPlano.Text = value;
                inicializandoCampos = false;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value, that determines if HTML can be inserted
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool HabilitarHtml
        {
            get { return habilitarHtml; }
            set
            {
                // The old value is kept so that only a real change, off to on or on to off, moves
                // content between the two boxes; setting the same value does nothing.
                bool habilitarHtmlAnterior = habilitarHtml;
                habilitarHtml = value;

                if (habilitarHtml && !habilitarHtmlAnterior)//Si hay que habilitar html
                {
                    editor.Visible = true;
                    txtPlano.Visible = false;
                    // Only plain text is copied across, so the editor comes back with no
                    // formatting from before.
                    editor.Text = txtPlano.Text;
                    ActualizarValoresBarra();
                    // Hiding one box and showing the other affects its permissions, so the stored
                    // ReadOnly value is applied again to the now visible box.
                    ReadOnly = _ReadOnly;//Volvemos a establecer el ReadOnly (Ya que al ocultar el campo de texto se actualizan los permisos)
                }
                else if (!habilitarHtml & habilitarHtmlAnterior)//Si hay que deshabilitar html
                {
                    imagenes.Clear();
                    // SelectAll is needed so SelectedText covers the whole document, and so the
                    // font, alignment and color resets below apply to all of it.
                    editor.SelectAll();
                    // RichTextBox separates lines with "\n" alone, while a multiline TextBox needs
                    // CR LF to break lines.
                    string texto = editor.SelectedText.Replace("\n", Environment.NewLine);
                    int indice = -1, indiceFin = -1;
                    // Image markers cannot be shown in plain text, so each "[imagen=...]" is cut
                    // out including its closing bracket, e.g. "Hola [imagen=a.png] fin" becomes
                    // "Hola  fin".
                    while ((indice = texto.IndexOf("[imagen=")) >= 0)
                    {
                        indiceFin = texto.IndexOf("]", indice);
                        // A marker with no closing bracket ends the loop; otherwise IndexOf would
                        // keep finding the same start and never finish.
                        if (indiceFin > 0)
                        {
                            texto = texto.Remove(indice, indiceFin - indice + 1);
                        }
                        else
                            break;
                    }
                    // Same removal for "[imgURL=...]" markers that came from the external image
                    // dialog.
                    while ((indice = texto.IndexOf("[imgURL=")) >= 0)
                    {
                        indiceFin = texto.IndexOf("]", indice);
                        if (indiceFin > 0)
                        {
                            texto = texto.Remove(indice, indiceFin - indice + 1);
                        }
                        else
                            break;
                    }
                    txtPlano.Text = texto;
                    editor.Visible = false;
                    txtPlano.Visible = true;

                    // Clears formatting left in the hidden editor so switching back later starts
                    // with the default font, left alignment and black text.
                    editor.SelectionFont = defecto;
                    editor.SelectionAlignment = HorizontalAlignment.Left;
                    editor.SelectionColor = Color.Black;
                    ReadOnly = _ReadOnly;//Volvemos a establecer el ReadOnly (Ya que al ocultar el campo de texto se actualizan los permisos)
                }
            }
        }

        /// <summary>
        /// Used by ControlTabulacion_Click as the step for SelectionIndent; no range check is done
        /// here.
        /// </summary>
        [System.ComponentModel.Category("Settings")]
        [System.ComponentModel.Description("Indica el número de caracteres usados al tabular")]
        /// <summary>
        /// Número de caracteres usados al tabular
        /// </summary>
        public int INDENT
        {
            get { return indent; }
            set { indent = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy; it is only filled after Texto has been read.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        /// <summary>
        /// Lista con las imágenes que aparecerán en el resultado de la conversión a Html
        /// </summary>
        public List<string> obtenerImagenesConversion
        {
            get { return imagenes; }
            // Empty setter, so assignments through it are dropped.
            private set { }//Para que nunca se llame a set
        }

        /// <summary>
        /// Backing value kept even while the other box is hidden, so HabilitarHtml can apply it
        /// again after a switch.
        /// </summary>
        bool _ReadOnly = false;
        [System.ComponentModel.DefaultValue(false)]
        /// <summary>
        /// Solo lectura para el campo de texto. Si se crea en modo edición este parámetro es readonly
        /// </summary>
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                _ReadOnly = value;
                // In HTML mode, read-only also hides the toolbar by setting
                // MostrarBarraHerramientas to the opposite value.
                if (habilitarHtml)
                {
                    editor.ReadOnly = value;
                    MostrarBarraHerramientas = !value;
                }
                else
                {
                    txtPlano.ReadOnly = value;
                    // A read-only TextBox paints a grey background; white is forced back here.
                    txtPlano.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el color de fondo del TextBox que contiene el campo de texto enriquecido.
        /// </summary>
        public Color TextBoxBackColor
        {
            // Reads and writes whichever box is active, so a color set in one mode is not carried
            // over to the other.
            get 
            {
                if (habilitarHtml)
                    return editor.BackColor; 
                else
                    return txtPlano.BackColor; 
            }
            set 
            {
                if (habilitarHtml)
                    editor.BackColor = value; 
                else
                    txtPlano.BackColor = value;
            }
        }

        bool _MostrarBarraHerramientas = true;
        [System.ComponentModel.DefaultValue(true)]
        /// <summary>
        /// Propiedad que define si se va a mostrar la barra de herramientas del editor o no. Esta propiedad es ReadOnly
        /// </summary>
        public bool MostrarBarraHerramientas
        {
            get { return _MostrarBarraHerramientas; }
            set 
            {
                // In plain mode the flag is forced to false, so the toolbar cannot be shown there.
                if (habilitarHtml)
                    _MostrarBarraHerramientas = value;
                else
                    _MostrarBarraHerramientas = false;

                // The panel shows only when the flag is on and either the user has opened the
                // tools or the icon is hidden; e.g. with the defaults (flag true, verHerramientas
                // false, icon shown) the panel is hidden until the icon is clicked.
                panelHerramientas.Visible = _MostrarBarraHerramientas && (verHerramientas || !OcultarIconoMostrarHerramientas);

                // The icon shows only when it is not hidden and the toolbar itself is allowed.
                btnMostrarBarra.Visible = !OcultarIconoMostrarHerramientas && MostrarBarraHerramientas;
            }
        }

        bool _MostrarBarraHerramientas2 = false;
        [System.ComponentModel.DefaultValue(false)]
        /// <summary>
        /// Propiedad que define si se va a mostrar la barra de herramientas2 del editor o no. Esta propiedad es ReadOnly
        /// </summary>
        public bool MostrarBarraHerramientasExtra
        {
            get { return _MostrarBarraHerramientas2; }
            set 
            {
                // The extra menu bar is likewise forced off in plain mode.
                if (habilitarHtml)
                    _MostrarBarraHerramientas2 = value;
                else
                    _MostrarBarraHerramientas2 = false;

                // Unlike the main toolbar, this one needs verHerramientas to be true even when the
                // icon is hidden.
                barraHerramientas2.Visible = _MostrarBarraHerramientas2 && verHerramientas;
            }
        }

        bool _OcultarIconoMostrarHerramientas = false;
        [System.ComponentModel.DefaultValue(false)]
        /// <summary>
        /// Propiedad que determina si se tiene que ocultar el icono que muestra las herramientas o no. Esta propiedad se puede alterar siempre.
        /// Si la altera oculta el icono, si no, lo muestra
        /// </summary>
        public bool OcultarIconoMostrarHerramientas
        {
            get { return _OcultarIconoMostrarHerramientas; }
            set 
            {
                // Hiding the icon also counts as "show more" in ConfigurarHerramientas, so every
                // toolbar item becomes visible without a click.
                _OcultarIconoMostrarHerramientas = value;
                btnMostrarBarra.Visible = !_OcultarIconoMostrarHerramientas;
                ConfigurarHerramientas();
            }
        }

        /// <summary>
        /// Only two real values exist; every alias equals Original except SinBordes, which equals
        /// Minimalista, so the setter below treats SinBordes as Minimalista.
        /// </summary>
        public enum Estilo {Original, Minimalista, winform = Original, Completo = Original, Normal = Original, SinBordes = Minimalista, Clasico = Original, Basico = Original};
        Estilo _estilo = Estilo.Original;
        /// <summary>
        /// Propiedad que determina el estilo del editor de texto, originales o minimalista
        /// </summary>
        public Estilo estilo
        {
            get { return _estilo; }
            set
            {
                // Minimalista removes the borders of both boxes and whitens both bars; any other
                // value gives 3D borders and the system control color.
                if (value == Estilo.Minimalista)
                {
                    editor.BorderStyle = txtPlano.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    barraHerramientas.BackColor = Color.White;
                    barraHerramientas2.BackColor = Color.White;
                }
                else
                {
                    editor.BorderStyle = txtPlano.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    barraHerramientas.BackColor = SystemColors.Control;
                    barraHerramientas2.BackColor = SystemColors.Control;
                }
                _estilo = value;
            }
        }

        /// <summary>
        /// Propiedad que determina, si mientras se está en el modo "html" si las imágenes formarán 
        /// parte del texto html o se insertaran como "enlaces" que llevan a la imagen
        /// </summary>
        bool imagenesComoLinks = false;
        /// <summary>
        /// The setter shows the external image button, but ConfigurarHerramientas hides that button
        /// again each time it runs.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ImagenesComoLinks
        {
            get { return imagenesComoLinks; }
            set 
            { 
                imagenesComoLinks = value;
                btnInsertarLink.Visible = imagenesComoLinks;
            }
        }

        public string Texto
        {
            // Reading this property also rebuilds imagenes as a side effect, so read it before
            // obtenerImagenesConversion.
            get 
            {
                if (habilitarHtml)
                {
                    imagenes.Clear();
                    string texto = "";
                    // For empty RTF the result is an empty string and imagenes stays empty.
                    if (!string.IsNullOrEmpty(editor.Rtf))
                    {
                        texto = convertirAHtml(editor.Rtf);
                        // Passing false keeps only file names in the img tags, while imagenes
                        // receives the full paths.
                        texto = cambiarFormatoImagenes(texto, false, imagenes);
                    }
                    
                    return texto;
                }
                else
                {
                    imagenes.Clear();
                    return txtPlano.Text;
                }
            }
            // Private setter; in HTML mode it does nothing, in plain mode it writes txtPlano.
            private set
            {//Para que nunca se llame a set
                if (habilitarHtml)
                {
                }
                else
                    txtPlano.Text = value;
            }
        }

        #endregion

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public RichHtmlEditor()
        {
            // The designer setup must run first, because every line below uses the controls it
            // creates.
            InitializeComponent();

            #region Inicializar las propiedades del objeto editor de texto enriquecido

            editor.Visible = true;
            editor.Location = new Point(0, 25);
            editor.Dock = DockStyle.Fill;
            editor.Font = defecto;
            editor.HideSelection = false;
            // Together with the DragEnter handler below, this lets the editor accept dragged files
            // with the copy effect.
            editor.AllowDrop = true;

            // Keeps the toggle buttons in sync each time the caret or selection moves.
            editor.SelectionChanged += new EventHandler(editor_SelectionChanged);
            editor.DragEnter += new DragEventHandler(editor_DragEnter);
            // A second TextChanged subscription; with the designer's editor_TextChanged, each edit
            // raises both ContenidoCambiado and TextoModificado.
            editor.TextChanged += editor_ModifiedChanged;

            pnlEditor.Controls.Add(editor);

            #endregion

            // Runs the setter so the link button visibility matches the default.
            ImagenesComoLinks = false;

            // Applies the starting show/hide state of the toolbars.
            ConfigurarHerramientas();
        }

        public void posicionarCursorInicio()
        {
            // Both boxes are moved so the caret is right whichever one is visible.
            editor.Select(0, 0);
            txtPlano.Select(0, 0);
        }

        public void posicionarCursorFinal()
        {
            // TextLength with zero length puts the caret after the last character.
            editor.Select(editor.TextLength, 0);
            txtPlano.Select(txtPlano.TextLength, 0);
        }

        #region Metodos que hacen el trabajo

        /// <summary>
        /// Reads the state of the current selection and reflects it on the toolbar and the Formato
        /// menu copies of each button.
        /// </summary>
        public void ActualizarValoresBarra()
        {
            // Get the font of the selection or insertion point.
            Font f;
            // SelectionFont is null when the selection mixes fonts, so the control's font is used
            // in that case.
            if (editor.SelectionFont != null)
                f = editor.SelectionFont;
            else
                f = editor.Font;

            btnNegrita.Checked = btnNegrita2.Checked = f.Bold;
            btnCursiva.Checked = btnCursiva2.Checked = f.Italic;
            btnSubrayado.Checked = btnSubrayado2.Checked = f.Underline;
            // Strikethrough has no menu copy, so only the toolbar button is set.
            btnTachado.Checked = f.Strikeout;

            //Viñetas
            btnLista.Checked = btnLista2.Checked = editor.SelectionBullet;

            //Alineación
            btnIzquierda.Checked = btnIzquierda2.Checked = editor.SelectionAlignment == HorizontalAlignment.Left;
            // Only one of the three alignment checks can be true, as each compares against a
            // different value.
            btnCentrado.Checked = btnCentrado2.Checked = editor.SelectionAlignment == HorizontalAlignment.Center;
            btnDerecha.Checked = btnDerecha2.Checked = editor.SelectionAlignment == HorizontalAlignment.Right;

            // Cut and copy are enabled only with a non-empty selection; paste is handled
            // elsewhere.
            bool hayTexto = editor.SelectedText.Length > 0;
            btnCortar.Enabled = btnCortar2.Enabled = mnuCortar.Enabled = hayTexto;
            btnCopiar.Enabled = copiarToolStripMenuItem.Enabled = mnuCopiar.Enabled = hayTexto;
        }

        /// <summary>
        /// Inserta texto al final del campo. En el caso de estar en modo html, se establece como múltiples líneas
        /// </summary>
        /// <param name="texto">Texto a Añadir como nuevas líneas</param>
        public void insertarTextoRtf(string texto)
        {
            // Replaces the current selection, or inserts at the caret when nothing is selected.
            if (habilitarHtml)
            {
                try
                {
                    // SelectedRtf throws ArgumentException for text that is not valid RTF; that
                    // case falls back to pasting it as plain text.
                    editor.SelectedRtf = texto;
                }
                catch (ArgumentException)
                {
                    insertarTexto(texto);
                }
            }
            else
                txtPlano.SelectedText = texto;
        }

        /// <summary>
        /// Inserta texto al final del campo. En el caso de estar en modo html, se establece como múltiples líneas
        /// </summary>
        /// <param name="texto">Texto a Añadir como nuevas líneas</param>
        public void insertarTexto(string texto)
        {
            if (habilitarHtml)
            {
                // The clipboard contents are saved first because the text is routed through the
                // clipboard so Paste inserts it at the caret.
                IDataObject dataobject = Clipboard.GetDataObject();
                // A busy clipboard throws ExternalException; it is ignored, and Paste then inserts
                // whatever the clipboard held.
                try { Clipboard.SetText(texto); }
                catch (System.Runtime.InteropServices.ExternalException) { }//No se puede copiar el texto al cortapepeles, es independiente
                editor.Paste();
                // Puts the user's earlier clipboard contents back after the paste.
                try { Clipboard.SetDataObject(dataobject); }//Reginstro el dataobject al que se tenia antes que estuviera el contenido de texto
                catch (System.Runtime.InteropServices.ExternalException) { }
            }
            else
                txtPlano.SelectedText = texto;
        }

        public void MostrarOcultarHerramientas()
        {
            // Each call flips the state, so two calls return to the start.
            verHerramientas = !verHerramientas;
            ConfigurarHerramientas();
        }

        private void ConfigurarHerramientas()
        {
            // Items are shown when the user opened the tools, or always when the icon is hidden.
            bool mostrarMas = verHerramientas || OcultarIconoMostrarHerramientas;

            foreach (ToolStripItem h in barraHerramientas.Items)
                h.Visible = mostrarMas;
        
            // These four items stay hidden whatever mostrarMas says, overriding ImagenesComoLinks.
            toolStripSeparator6.Visible = tstxtZoomFactor.Visible = false;
            btnInsertarLink.Visible = btnImagen.Visible = false;
            
            // Assigning each property to itself reruns its setter so panel, icon and menu
            // visibility follow the new verHerramientas value.
            MostrarBarraHerramientas = MostrarBarraHerramientas;
            MostrarBarraHerramientasExtra = MostrarBarraHerramientasExtra;
        }
        #endregion

        /// <summary>
        /// Método que convierte el RTF escrito en el campo de texto a HTML
        /// </summary>
        public static string convertirAHtml(string rtf)
        {
            // The outer try returns the input unchanged when the RTF structure cannot be
            // interpreted.
            try
            {
                Itenso.Rtf.IRtfDocument doc;
                try
                {                
                    // Itenso.Rtf parses the RTF into a document model.
                    doc = Itenso.Rtf.Support.RtfInterpreterTool.BuildDoc(rtf );
                }
                catch (Itenso.Rtf.RtfException)
                {
                    // If parsing fails, the RTF is loaded into a temporary RichTextBox and read
                    // back, so the second parse gets RTF written by that control.
                    RichTextBox aux = new RichTextBox();
                    aux.Rtf = rtf;
                    doc = Itenso.Rtf.Support.RtfInterpreterTool.BuildDoc(aux.Rtf );
                }
                

                System.Text.StringBuilder texto = new System.Text.StringBuilder();
                Itenso.Rtf.Converter.Html.RtfHtmlConverter htmlConverter = new Itenso.Rtf.Converter.Html.RtfHtmlConverter(doc);
                // Normal spaces are used rather than non-breaking ones, so the output wraps like
                // ordinary text.
                htmlConverter.Settings.UseNonBreakingSpaces = false;
                Itenso.Rtf.Converter.Html.RtfHtmlCssStyle _CSS_paragraph = new Itenso.Rtf.Converter.Html.RtfHtmlCssStyle("p");
                // A zero-margin rule for p keeps paragraphs as tight as the editor shows them.
                _CSS_paragraph.Properties.Add("margin", "0px");
                htmlConverter.Settings.Styles.Add(_CSS_paragraph);

                string respuesta = htmlConverter.Convert();
                int indice = -1, indiceFin = -1;
                // Each "[imgURL=...]" marker becomes an img tag; the converter has HTML-encoded
                // the text, so the address is decoded and "&nbsp;" turned back into spaces, e.g.
                // "[imgURL=a.png]" becomes an img tag with src "a.png".
                while ((indice = respuesta.IndexOf("[imgURL=")) >= 0)
                {
                    indiceFin = respuesta.IndexOf("]", indice);
                    // A marker with no closing bracket stops the loop and is left as it is.
                    if (indiceFin > 0)
                    {
                        string enlace = System.Web.HttpUtility.HtmlDecode(respuesta.Substring(indice + 8, indiceFin - (indice + 8)).Replace("&nbsp;", " "));
                        respuesta = respuesta.Remove(indice, indiceFin - indice + 1).Insert(indice, "<img src=\"" + enlace + "\">");
                    }
                    else
                        break;
                }

                return respuesta;
            }
            catch (Itenso.Rtf.RtfStructureException)
            {
                return rtf;
            }
        }

        // Habilitar la conversión de un fichero a HTML
        public static string cambiarFormatoImagenes(string texto, bool mantenerRuta, List<string> imagenes)
        {
            // Converts "[imagen=...]" markers to img tags and collects the names found.
            int indice = -1, indiceFin = -1;
            while ((indice = texto.IndexOf("[imagen=")) >= 0)
            {
                indiceFin = texto.IndexOf("]", indice);
                if (indiceFin > 0)
                {
                    // The 8 skipped characters are the length of "[imagen=".
                    string nombreImagen = texto.Substring(indice + 8, indiceFin - (indice + 8));
                    nombreImagen = System.Web.HttpUtility.HtmlDecode(nombreImagen.Replace("&nbsp;", " "));
                    // Replace changes every identical marker at once, so a repeated image is added
                    // to the list only once; e.g. with mantenerRuta false,
                    // "[imagen=C:\fotos\a.png]" becomes an img tag with src "a.png" and the list
                    // gets "C:\fotos\a.png".
                    texto = texto.Replace(texto.Substring(indice, indiceFin - indice + 1), "<img src=\"" +
                        (mantenerRuta ? nombreImagen 
                        : System.IO.Path.GetFileName(nombreImagen))//Perderá la ruta para la conversión
                        + "\">");     	
                    // A null list is allowed; then only the text is converted.
                    if (imagenes != null)
                        imagenes.Add(nombreImagen);
                }
                else
                    break;
            }
            return texto;
        }

        // Habilitar la inserción de imágenes almacenadas en el propio fichero
        private void insertarImagen(string nombre)
        {
            // In link mode the image is kept as a "[imagen=path]" marker in the text, later turned
            // into an img tag by cambiarFormatoImagenes.
            if (ImagenesComoLinks)
            {
                // Size in whole KB by integer division; e.g. 120000 bytes gives 117, which is over
                // 50 and asks for confirmation.
                long tamaño = (new FileInfo(nombre)).Length / 1024;
                if (tamaño > 50 && MessageBox.Show("La imagen seleccionada tiene un tamaño de " + tamaño +
                    "KB. Las imágenes pesadas provocan lentitud en el envío y recepción de correos electrónicos. ¿Está seguro de que desea añadirla como adjunto?", "Atención",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    return;
                // The marker replaces the current selection.
                editor.SelectedText = "[imagen=" + nombre + "]";
            }
            else
            {
                // Otherwise the bitmap itself is embedded: it goes through the clipboard, is
                // pasted, then the old clipboard contents come back.
                IDataObject dataobject = Clipboard.GetDataObject();

                Bitmap image = new Bitmap(nombre);
                try { Clipboard.SetImage(image); }
                catch (System.Runtime.InteropServices.ExternalException) { }//No se puede copiar el texto al cortapepeles, es independiente
                editor.Paste();
                try { Clipboard.SetDataObject(dataobject); }//Reginstro el dataobject al que se tenia antes que estuviera el contenido de texto
                catch (System.Runtime.InteropServices.ExternalException) { }
            }
        }

        private void pegarFichero(IDataObject data)
        {
            // Only file-drop data is handled; any other dropped format is ignored.
            if (data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = data.GetData(DataFormats.FileDrop) as string[];
                // Only the first file is used; the extension is lower-cased so ".PNG" and ".png"
                // both count as images.
                switch (Path.GetExtension(files[0]).ToLower())
                {
                    case ".png":
                    case ".bmp":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                        insertarImagen(files[0]);
                        break;
                    default:
                        // Non-image files are not inserted; their path is raised through
                        // AdjuntoAñadido for the host to handle.
                        ArgumentoAdjunto argumentos = new ArgumentoAdjunto();
                        argumentos.rutaAdjunto = files[0];
                        if (AdjuntoAñadido != null)
                            AdjuntoAñadido(this, argumentos);
                        break;
                }
            }
        }

        /// <summary>
        /// Se encarga de vaciar la memoria donde se almacena la acción de deshacer y vuelve a
        /// establecer el botón de acción deshecha a false
        /// </summary>
        private void deshacerTexto()
        {
            // One undo step; the buttons are disabled until the next edit turns them on again
            // through the TextChanged handlers.
            editor.Undo();
            btnDeshacer.Enabled = mnuDeshacer.Enabled = false;
        }

        #region Botones de la barra de herramientas
        private void btnIzquierda_Click(object sender, EventArgs e)
        {
            // The three alignment handlers only change the paragraph alignment; the button checks
            // are handled by the CheckedChanged handlers below.
            editor.SelectionAlignment = HorizontalAlignment.Left;
        }

        private void btnCentrado_Click(object sender, EventArgs e)
        {
            editor.SelectionAlignment = HorizontalAlignment.Center;
        }

        private void btnDerecha_Click(object sender, EventArgs e)
        {
            editor.SelectionAlignment = HorizontalAlignment.Right;
        }

        private void btnNegrita_Click(object sender, EventArgs e)
        {
            // With a mixed selection SelectionFont is null and the click does nothing.
            if (editor.SelectionFont != null)
            {
                System.Drawing.Font currentFont;
                currentFont = editor.SelectionFont;
                System.Drawing.FontStyle newFontStyle;
                // XOR flips just the bold bit and keeps the others; e.g. Bold|Italic becomes
                // Italic, and Italic becomes Bold|Italic.
                newFontStyle = editor.SelectionFont.Style ^ System.Drawing.FontStyle.Bold;
                editor.SelectionFont = new System.Drawing.Font(currentFont,
                   newFontStyle);
            }
        }

        private void btnCursiva_Click(object sender, EventArgs e)
        {
            if (editor.SelectionFont != null)
            {
                System.Drawing.Font currentFont;
                currentFont = editor.SelectionFont;
                System.Drawing.FontStyle newFontStyle;
                // Same toggle with the italic bit.
                newFontStyle = editor.SelectionFont.Style ^ System.Drawing.FontStyle.Italic;
                editor.SelectionFont = new System.Drawing.Font(currentFont,
                   newFontStyle);
            }
        }

        private void btnSubrayado_Click(object sender, EventArgs e)
        {
            if (editor.SelectionFont != null)
            {
                System.Drawing.Font currentFont;
                currentFont = editor.SelectionFont;
                System.Drawing.FontStyle newFontStyle;
                // Same toggle with the underline bit.
                newFontStyle = editor.SelectionFont.Style ^ System.Drawing.FontStyle.Underline;
                editor.SelectionFont = new System.Drawing.Font(currentFont,
                   newFontStyle);
            }
        }

        private void btnTachado_Click(object sender, EventArgs e)
        {
            if (editor.SelectionFont != null)
            {
                System.Drawing.Font currentFont;
                currentFont = editor.SelectionFont;
                System.Drawing.FontStyle newFontStyle;
                // Same toggle with the strikeout bit.
                newFontStyle = editor.SelectionFont.Style ^ System.Drawing.FontStyle.Strikeout;
                editor.SelectionFont = new System.Drawing.Font(currentFont,
                    newFontStyle);
            }
        }

        /// <summary>
        /// One handler for bullets and indents from toolbar buttons and menu items; the action is
        /// chosen by matching parts of the sender's name, so "btnLista" matches both btnLista and
        /// btnLista2.
        /// </summary>
        private void ControlTabulacion_Click(object sender, EventArgs e)
        {
            try
            {
                string nombreBoton = "";
                if (sender is ToolStripButton)
                    nombreBoton = ((ToolStripButton)sender).Name;
                else if (sender is ToolStripMenuItem)
                {
                    nombreBoton = ((ToolStripMenuItem)sender).Name;
                    // Menu items do not change the toolbar button, so its check is flipped here
                    // before the bullet branch reads it; this flip runs for every menu-item
                    // sender.
                    btnLista.Checked = !btnLista.Checked;
                }
                if (nombreBoton.IndexOf("btnLista") >= 0 || nombreBoton.IndexOf("mnuViñeta") >= 0)
                {
                    // The toolbar button's check state is the bullet on/off value for the
                    // selection.
                    editor.SelectionBullet = btnLista.Checked;
                }
                else if (nombreBoton.IndexOf("btnAumSangria") >= 0 || (nombreBoton.IndexOf("mnuParrafo") >= 0 && primerClickSangria))
                {
                    // The Párrafo item alternates: with INDENT 10, the first click takes
                    // SelectionIndent from 0 to 10 and the next takes it back to 0.
                    editor.SelectionIndent += INDENT;
                    primerClickSangria = false;
                }
                else if (nombreBoton.IndexOf("btnDisSangria") >= 0 ||(nombreBoton.IndexOf("mnuParrafo") >= 0 && !primerClickSangria))
                {
                    editor.SelectionIndent -= INDENT;
                    primerClickSangria = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure while changing bullets or indent is shown in a message box instead
                // of being raised.
                System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), "Error");
            }
        }

        private void btnFuente_Click(object sender, EventArgs e)
        {
            FontDialog fDialog = new FontDialog();

            fDialog.AllowScriptChange = false;

            // The dialog starts from the selection's font, or the control font when the selection
            // mixes fonts.
            if (editor.SelectionFont != null)
                fDialog.Font = editor.SelectionFont;
            else
                fDialog.Font = editor.Font;

            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                // With a mixed selection the new font goes to the whole control instead.
                if (editor.SelectionFont != null)
                    editor.SelectionFont = fDialog.Font;
                else
                    editor.Font = fDialog.Font;
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            MNColorDialog colorDialog = new MNColorDialog();

            // The dialog starts with the color at the selection.
            colorDialog.Color = editor.SelectionColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                editor.SelectionColor = colorDialog.Color;
            }
        }

        private void btnColorFondo_Click(object sender, EventArgs e)
        {
            MNColorDialog colorDialog = new MNColorDialog();

            // Same for the highlight color behind the selection.
            colorDialog.Color = editor.SelectionBackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                editor.SelectionBackColor = colorDialog.Color;
            }
        }

        private void editor_SelectionChanged(object sender, EventArgs e)
        {
            ActualizarValoresBarra();
        }

        private void editor_DragEnter(object sender, DragEventArgs e)
        {
            // Accepting with the copy effect is what allows a drop to happen on the editor.
            e.Effect = DragDropEffects.Copy;
        }

        private void editor_DragDrop(object sender, DragEventArgs e)
        {
            // Hands the dropped data to pegarFichero, which inserts images and reports other files
            // as attachments.
            pegarFichero(e.Data);
        }

        private void btnIzquierda_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the three alignment buttons exclusive: if no other button is checked this one
            // stays checked, otherwise the other two are cleared.
            if (!btnCentrado.Checked && !btnDerecha.Checked)
                btnIzquierda.Checked = true;
            else
            {
                btnCentrado.Checked = false;
                btnDerecha.Checked = false;
            }
        }

        private void btnCentrado_CheckedChanged(object sender, EventArgs e)
        {
            if (!btnIzquierda.Checked && !btnDerecha.Checked)
                btnCentrado.Checked = true;
            else
            {
                btnIzquierda.Checked = false;
                btnDerecha.Checked = false;
            }
        }

        private void btnDerecha_CheckedChanged(object sender, EventArgs e)
        {
            if (!btnCentrado.Checked && !btnIzquierda.Checked)
                btnDerecha.Checked = true;
            else
            {
                btnCentrado.Checked = false;
                btnIzquierda.Checked = false;
            }
        }

        private void txtPlano_TextChanged(object sender, EventArgs e)
        {
            // Ignores changes made through TextoRtf or TextoPlano.
            if (inicializandoCampos)
                return;
            // Undo becomes available after an edit unless the control is read-only.
            btnDeshacer.Enabled = mnuDeshacer.Enabled = !ReadOnly;
            if (ContenidoCambiado != null)
                ContenidoCambiado(this, e);
        }

        protected void editor_ModifiedChanged(object sender, EventArgs e)
        {
            // Same guard as the plain box; this handler is attached to the editor's TextChanged in
            // the constructor.
            if (inicializandoCampos)
                return;
            btnDeshacer.Enabled = mnuDeshacer.Enabled = !ReadOnly;
            if (ContenidoCambiado != null)
                ContenidoCambiado(this, e);
        }

        private void editor_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl combinations without Alt are routed, so AltGr typing (Ctrl+Alt) still
            // reaches the editor.
            if (e.Control && !e.Alt)
            {
                // Handled stops the RichTextBox from also running its own action for these keys;
                // the default case clears it so Ctrl+C and other keys keep the built-in behavior.
                e.Handled = true;//Tenemos en cuenta las funciones que hacemos en el keydown
                switch (e.KeyCode)
                {
                    case Keys.V:
                        // Handlers are called directly with null arguments; none of them reads
                        // sender or e.
                        btnPegar_Click(null, null);
                        break;
                    case Keys.X:
                        btnCortar_Click(null, null);
                        break;
                    case Keys.N:
                        btnNegrita_Click(null, null);
                        break;
                    case Keys.K:
                        btnCursiva_Click(null, null);
                        break;
                    case Keys.S:
                        btnSubrayado_Click(null, null);
                        break;
                    case Keys.Z:
                        mnuDeshacer_Click(null, null);
                        break;
                    case Keys.T:
                        btnTachado_Click(null, null);
                        break;
                    case Keys.A:
                        seleccionarTodoToolStripMenuItem_Click(null, null);
                        break;
                    default:
                        e.Handled = false;
                        break;
                }
            }
        }

        private void btnCortar_Click(object sender, EventArgs e)
        {
            editor.Cut();
        }

        private void btnCopiar_Click(object sender, EventArgs e)
        {
            editor.Copy();
        }

        private void btnPegar_Click(object sender, EventArgs e)
        {
            // Pasting only happens with text on the clipboard, so Ctrl+V and the paste items do
            // not paste images.
            if (Clipboard.ContainsText())
            {
                editor.Paste();//Pega con el formato copiado
            }
        }

        private void btnImagen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The filter matches the extensions pegarFichero treats as images.
            openFileDialog.Filter = "Imágenes (*.gif, *.png, *.bmp, *.jpg, *.jpeg)|*.gif;*.png;*.bmp;*.jpg;*.jpeg";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                insertarImagen(openFileDialog.FileName);
        }

        private void btnInsertarLink_Click(object sender, EventArgs e)
        {
            frmEnlaceImagen frmLink = new frmEnlaceImagen();
            frmLink.ShowDialog();
            // An empty or null URL, e.g. when the dialog is closed, inserts nothing.
            if (!string.IsNullOrEmpty(frmLink.url))
            {
                editor.SelectedText = "[imgURL=" + frmLink.url + "]";
            }
        }

        private void editor_TextChanged(object sender, EventArgs e)
        {
            // Raises TextoModificado, separate from ContenidoCambiado, with empty arguments.
            if (inicializandoCampos)
                return;
            btnDeshacer.Enabled = mnuDeshacer.Enabled = !ReadOnly;
            if (TextoModificado != null)
                TextoModificado(this, System.EventArgs.Empty);
        }

        private void editor_ReadOnlyChanged(object sender, EventArgs e)
        {
            // Only forwarded from the box that is active in the current mode, so the host hears of
            // changes to the visible box alone.
            if (ReadOnlyChanged != null && habilitarHtml)//Si se ha establecido el nuevo campo y hay html habilitado
                ReadOnlyChanged(this, System.EventArgs.Empty);
        }

        private void txtPlano_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (ReadOnlyChanged != null && !habilitarHtml)//Si se ha establecido el nuevo campo y NO hay html habilitado
                ReadOnlyChanged(this, System.EventArgs.Empty);
        }

        #endregion

        #region Menu archivo

        private void guardarComoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfdMenu = new SaveFileDialog())
            {
                // Only RTF is offered; the rich editor's content is saved whatever the mode.
                sfdMenu.Filter = "Formato de texto enriquecido|*.rtf";
                sfdMenu.FilterIndex = 0;
                sfdMenu.OverwritePrompt = true;

                if (sfdMenu.ShowDialog() == DialogResult.OK)
                {
                    // Nombre del fichero seleccionado
                    try
                    {
                        editor.SaveFile(sfdMenu.FileName, RichTextBoxStreamType.RichText);
                    }
                    catch (IOException ex)
                    {
                        // File and path errors are shown to the user instead of being raised.
                        MessageBox.Show("Error guardando el fichero: \n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (ArgumentException ex)
                    {
                        MessageBox.Show("Error guardando el fichero: \n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        #region Zoom

        private void tsbtnZoomIn_Click(object sender, EventArgs e)
        {
            // RichTextBox accepts a zoom between 1/64 and 64; the check leaves room for one 0.2
            // step, e.g. 1.0 becomes 1.2 and the box text shows "120".
            if (editor.ZoomFactor < 63.8f)
            {
                editor.ZoomFactor += 0.2f;
                tstxtZoomFactor.Text = string.Format("{0:F0}", editor.ZoomFactor * 100);
            }
        }

        private void tsbtnZoomOut_Click(object sender, EventArgs e)
        {
            // Stepping down stops above 0.16, which stays above the 1/64 lower bound.
            if (editor.ZoomFactor > 0.36f)
            {
                editor.ZoomFactor -= 0.2f;
                tstxtZoomFactor.Text = string.Format("{0:F0}", editor.ZoomFactor * 100);
            }
        }

        #endregion

        public event EventHandler Cerrar;
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Cerrar != null)
            {
                // Forwards the menu item as sender, unlike Imprimir, which passes the control.
                Cerrar(sender, e);
            }
        }

        #endregion

        #region Menu click derecho

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cut and paste are disabled for read-only editors; on an editable editor
            // ActualizarValoresBarra then sets cut again from the selection.
            mnuPegar.Enabled = mnuCortar.Enabled = !editor.ReadOnly;
            if (editor.ReadOnly)
                return;

            ActualizarValoresBarra();
        }

        private void seleccionarTodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editor.SelectAll();
        }

        private void buscarToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens a non-modal search window that works directly on this editor.
            Seleccion.BusquedaForm busqueda = new Seleccion.BusquedaForm();
            busqueda.RtbInstance = editor;
            busqueda.Show();
        }

        #endregion

        private void mnuDeshacer_Click(object sender, EventArgs e)
        {
            deshacerTexto();
        }

        public event EventHandler Imprimir;
        private void imprimirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Imprimir != null)
            {
                Imprimir(this, System.EventArgs.Empty);
            }
        }

        private void btnDeshacer_Click(object sender, EventArgs e)
        {
            deshacerTexto();
        }

        public event EventHandler ContenidoCambiado;
        public event EventHandler<ArgumentoAdjunto> AdjuntoAñadido;
        public event EventHandler ReadOnlyChanged;
        public event EventHandler TextoModificado;

        private void btnMostrarBarra_Click(object sender, EventArgs e)
        {
            MostrarOcultarHerramientas();
        }
    }

    /// <summary>
    /// Clase que contiene los datos del adjunto que se adjunta al arrastrar y soltar o insertar adjuntos al editor de 
    /// texto enriquecido
    /// </summary>
    public class ArgumentoAdjunto : System.EventArgs
    {
        /// <summary>
        /// Path of the dropped non-image file raised through AdjuntoAñadido.
        /// </summary>
        public string rutaAdjunto { get; set; }
        public ArgumentoAdjunto()
        {
            // Starts as an empty string rather than null.
            rutaAdjunto = "";
        }
    }
}
