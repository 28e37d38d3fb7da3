/*
 * Drives RichHtmlEditor, TextStyle, TextEditionToolBar and ActionsHelper. For the note editor it
 * checks that text and bold survive an RTF copy into a second editor, that the toolbar follows its
 * toggle and read-only mode, and how image marks like [imagen=...] are stripped or turned into img
 * tags. Inner controls are found by their names ("editor", "barraHerramientas",
 * "panelHerramientas", "txtPlano"), so renaming them breaks these tests. The image tests start
 * from a bitmap with one red corner pixel and track where that pixel ends up after a queue of
 * actions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.Images.Edition;
using Xunit;
using HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign;

namespace Controles.Tests
{
    public class EditoresTests
    {
        [Fact]
        public void LaNotaGuardadaComoRtfSeRecuperaIgual()
        {
            using (var editor = new RichHtmlEditor())
            using (var otro = new RichHtmlEditor())
            {
                // Mono's RichTextBox reads back a final paragraph mark as "\n"; Windows does not.
                editor.TextoPlano = "Señora Núñez: cita el día 3\nTraer el DNI";
                // Copying TextoRtf into a second editor is the save-and-load path; the plain text,
                // accents included, must come back unchanged.
                otro.TextoRtf = editor.TextoRtf;
                Assert.Equal(editor.TextoPlano, otro.TextoPlano.TrimEnd('\n'));

                // A hand-written RTF document, whose \par paragraph break must read back as "\n".
                otro.TextoRtf = "{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\f0 Señora Núñez\\par Traer el DNI}";
                Assert.Equal("Señora Núñez\nTraer el DNI", otro.TextoPlano.TrimEnd('\n'));
            }
        }

        [Fact]
        public void LaNegritaDeLaBarraSeGuardaEnLaNota()
        {
            using (var form = new Form())
            using (var editor = new RichHtmlEditor { OcultarIconoMostrarHerramientas = true })
            using (var otro = new RichHtmlEditor())
            {
                form.Controls.Add(editor);
                form.Show();
                // The toolbar is opened through its toggle, with the form shown, before Negrita is
                // clicked; characters 5 to 9 are "mundo".
                editor.MostrarOcultarHerramientas();
                editor.TextoPlano = "Hola mundo";
                var rico = (RichTextBox)editor.Controls.Find("editor", true).Single();
                rico.Select(5, 5);
                ((ToolStrip)editor.Controls.Find("barraHerramientas", true).Single()).Items["btnNegrita"].PerformClick();

                // Only the RTF reaches the second editor, so bold on "mundo" and not on "Hola"
                // shows the format is stored in the note.
                otro.TextoRtf = editor.TextoRtf;
                var leido = (RichTextBox)otro.Controls.Find("editor", true).Single();
                leido.Select(5, 5);
                Assert.True(leido.SelectionFont.Bold);
                leido.Select(0, 4);
                Assert.False(leido.SelectionFont.Bold);
            }
        }

        [Fact]
        public void LaBarraDeLaNotaSeAbreConSuBotonYNoEnSoloLectura()
        {
            using (var form = new Form())
            using (var editor = new RichHtmlEditor { OcultarIconoMostrarHerramientas = true })
            {
                form.Controls.Add(editor);
                form.Show();
                // The tools panel starts hidden and opens only through MostrarOcultarHerramientas.
                var barra = editor.Controls.Find("panelHerramientas", true).Single();
                Assert.False(barra.Visible);
                editor.MostrarOcultarHerramientas();
                Assert.True(barra.Visible);

                // Read-only closes the panel and makes the rich editor read-only; after switching
                // to plain text with HabilitarHtml false, txtPlano is read-only as well, and
                // asking for the toolbar still leaves it hidden.
                editor.ReadOnly = true;
                Assert.False(barra.Visible);
                Assert.True(((RichTextBox)editor.Controls.Find("editor", true).Single()).ReadOnly);
                editor.HabilitarHtml = false;
                Assert.True(((TextBox)editor.Controls.Find("txtPlano", true).Single()).ReadOnly);
                editor.MostrarBarraHerramientas = true;
                Assert.False(barra.Visible);
            }
        }

        [Fact]
        public void ElTextoPlanoPierdeLasMarcasDeImagen()
        {
            using (var editor = new RichHtmlEditor())
            {
                // Complete marks, [imagen=...] or [imgURL=...], vanish and leave the spaces around
                // them doubled; the unclosed "[imagen=roto" stays as text. Texto without HTML and
                // TextoPlano with it must agree.
                editor.TextoPlano = "Hola [imagen=C:\\img\\logo.png] y [imgURL=http://web/a.png] fin [imagen=roto";
                editor.HabilitarHtml = false;
                Assert.Equal("Hola  y  fin [imagen=roto", editor.Texto);
                editor.HabilitarHtml = true;
                Assert.Equal("Hola  y  fin [imagen=roto", editor.TextoPlano);
            }
        }

        [Fact]
        public void LasMarcasDeImagenPasanAEtiquetasSinRutaYSeListanUnaVez()
        {
            var imagenes = new List<string>();
            // Each mark becomes an img tag whose src is the bare file name; the &nbsp; in a path
            // becomes a space in both the tag and the list, and the repeated logo path is listed
            // once, in first-seen order.
            string html = RichHtmlEditor.cambiarFormatoImagenes(
                "<p>[imagen=C:\\img\\logo.png] y [imagen=C:\\img\\logo.png] [imagen=C:\\img\\mi&nbsp;firma.png]</p>", false, imagenes);
            Assert.Equal("<p><img src=\"logo.png\"> y <img src=\"logo.png\"> <img src=\"mi firma.png\"></p>", html);
            Assert.Equal(new[] { "C:\\img\\logo.png", "C:\\img\\mi firma.png" }, imagenes);
        }

        [Fact]
        public void ElHtmlDeLaNotaLlevaSusImagenes()
        {
            using (var editor = new RichHtmlEditor())
            {
                editor.TextoPlano = "Ver [imagen=C:\\img\\logo.png]";
                string html = editor.Texto;
                Assert.Contains("<img src=\"logo.png\">", html);
                // obtenerImagenesConversion keeps the full source path of each image the generated
                // HTML refers to.
                Assert.Equal(new[] { "C:\\img\\logo.png" }, editor.obtenerImagenesConversion);
            }
        }

        [Fact]
        public void ElEstiloDeTextoSeGuardaYSeLeeIgual()
        {
            var estilo = new TextStyle
            {
                Bold = true, Underline = true, Size = 14, FontFamily = "Arial", HAlign = HorizontalAlign.Center,
                BackColor = Color.FromArgb(255, 255, 240), ForeColor = Color.Navy
            };
            // Round trip through ToString and Parse; ForeColor is compared by ARGB because Navy is
            // a named color and the parsed one need not be.
            TextStyle leido = TextStyle.Parse(estilo.ToString());
            Assert.Equal(estilo.ToString(), leido.ToString());
            Assert.Equal(Color.Navy.ToArgb(), leido.ForeColor.ToArgb());

            // Parsing a partial string fills the rest with defaults: size 12, Verdana, left
            // alignment.
            TextStyle porDefecto = TextStyle.Parse("Bold:True");
            Assert.True(porDefecto.Bold);
            Assert.Equal(12, porDefecto.Size);
            Assert.Equal("Verdana", porDefecto.FontFamily);
            Assert.Equal(HorizontalAlign.Left, porDefecto.HAlign);
        }

        [Fact]
        public void LaBarraDeTextoMuestraElEstiloSinAvisarDeCambios()
        {
            using (var form = new Form())
            {
                form.Show();
                // GetToolBar must return the same bar for the same form, checked again after Show.
                // Show must set Style without raising FontChanged, and the bar is closed before
                // the form is disposed.
                var barra = TextEditionToolBar.GetToolBar(form);
                int cambios = 0;
                barra.FontChanged += (s, e) => cambios++;
                var estilo = new TextStyle { Italic = true, Size = 10, FontFamily = "Verdana", HAlign = HorizontalAlign.Right, BackColor = Color.White, ForeColor = Color.Black };
                TextEditionToolBar.Show(form, new Point(10, 10), estilo);
                Assert.Equal(estilo.ToString(), TextEditionToolBar.Style.ToString());
                Assert.Equal(0, cambios);
                Assert.Same(barra, TextEditionToolBar.GetToolBar(form));
                TextEditionToolBar.Close();
            }
        }

        /// <summary>
        /// White bitmap whose only red pixel is the top-left one, used to trace where that corner
        /// goes.
        /// </summary>
        private static Bitmap ConPuntoRojo(int ancho, int alto)
        {
            var imagen = new Bitmap(ancho, alto);
            using (var g = Graphics.FromImage(imagen)) g.Clear(Color.White);
            imagen.SetPixel(0, 0, Color.Red);
            return imagen;
        }

        [Fact]
        public void LosGirosSeAcumulanLosVolteosSeAnulanYElRecorteSeEscala()
        {
            var acciones = new ActionsHelper();
            // Three right turns equal one left turn and the two horizontal flips cancel, so the
            // 3×2 image becomes 2×3 with the red corner at (0,2); the crop is queued last.
            foreach (var accion in new[] { ImageAction.RotarDerecha, ImageAction.RotarDerecha, ImageAction.RotarDerecha, ImageAction.EjeHorizontal, ImageAction.EjeHorizontal })
                acciones.addAction(new ActionItem(accion));
            acciones.addAction(new ActionItem(ImageAction.Cortar, new Rectangle(0, 1, 1, 1)));

            Bitmap imagen = ConPuntoRojo(3, 2);
            // Apply takes the bitmap by ref and replaces it, so a fresh one is built before each
            // call. With factor 2 the crop (0,1,1,1) yields a 2×1 image with red at its origin,
            // the bottom row of the turned image.
            acciones.Apply(ref imagen, 2);
            Assert.Equal(new Size(2, 1), imagen.Size);
            Assert.Equal(Color.Red.ToArgb(), imagen.GetPixel(0, 0).ToArgb());

            // Undo drops only the crop, giving back 2×3 with red at (0,2); redo puts the crop
            // back.
            acciones.undoAction();
            imagen = ConPuntoRojo(3, 2);
            acciones.Apply(ref imagen, 2);
            Assert.Equal(new Size(2, 3), imagen.Size);
            Assert.Equal(Color.Red.ToArgb(), imagen.GetPixel(0, 2).ToArgb());

            acciones.redoAction();
            imagen = ConPuntoRojo(3, 2);
            acciones.Apply(ref imagen, 2);
            Assert.Equal(new Size(2, 1), imagen.Size);
        }

        [Fact]
        public void ElUltimoEfectoDeColorSustituyeAlAnterior()
        {
            var acciones = new ActionsHelper();
            acciones.addAction(new ActionItem(ImageAction.Negative));
            acciones.addAction(new ActionItem(ImageAction.Gris));
            Bitmap imagen = ConPuntoRojo(1, 1);
            // Only the last color effect applies: equal channels near 76, about 0.299 × 255, match
            // graying the original red, while graying its negative would give a much lighter value
            // under the usual luma weights.
            acciones.Apply(ref imagen, 0);
            Color gris = imagen.GetPixel(0, 0);
            Assert.InRange(gris.R, 75, 77);
            Assert.Equal(gris.R, gris.G);
            Assert.Equal(gris.R, gris.B);
        }
    }
}
