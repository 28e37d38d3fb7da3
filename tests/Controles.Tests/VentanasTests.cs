/*
 * Tests for the forms and containers of Controles: layout saved to and restored from the registry,
 * key and drag handling of LorreVik, button colors, column widths, tab order, menu separators and
 * edit locking. Each test instance gets its own registry subkey under ControlesTests, named by a
 * fresh GUID. A window, tab control or tree built twice within one test therefore shares that key
 * and reads back what the first one stored. Dispose deletes the whole ControlesTests tree after
 * each test. Protected handlers are reached through the Ventana subclass or by reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Controles.Auxiliar;
using Controles.Auxiliar.Extensiones;
using Controles.DragDrop;
using Controles.IxraLix;
using DevExpress.XtraTab;
using Microsoft.Win32;
using Xunit;
using TipoCampo = Modelo.Configuracion.Visualizacion.TipoCampo;

namespace Controles.Tests
{
    // The windows keep their layout under HKCU\Software\PlanJuridicoSQL\<clave> (Mono's file registry here).
    public class VentanasTests : IDisposable
    {
        private readonly string clave = "ControlesTests\\" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // Passing false means no error when no test wrote the key, as happens in the tests
            // that save nothing.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\PlanJuridicoSQL\ControlesTests", false);
        }

        private class Ventana : LorreVik
        {
            /// <summary>
            /// Exposes the protected handlers so tests can send keys and drops without real input.
            /// </summary>
            public void Pulsar(Keys tecla) => OnKeyDown(new KeyEventArgs(tecla));
            /// <summary>
            /// Runs drag-enter and then, as WinForms does, the drop only when enter set an effect
            /// other than None. The effect returned tells whether the window took the data.
            /// </summary>
            public DragDropEffects Arrastrar(IDataObject datos)
            {
                var e = new DragEventArgs(datos, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                OnDragEnter(e);
                if (e.Effect != DragDropEffects.None) OnDragDrop(e);
                return e.Effect;
            }
        }

        private Ventana NuevaVentana()
        {
            return new Ventana
            {
                GuardarEstadoVentana = LorreVik.eGuardarEstado.RegistroWindows,
                ClaveRegistro = clave,
                StartPosition = FormStartPosition.Manual
            };
        }

        [Fact]
        public void LaVentanaRecuperaElTamañoConQueSeCerro()
        {
            using (var v = NuevaVentana())
            {
                v.Show();
                // The window is resized after Show and then closed. No save is called, so closing
                // is what stores the size.
                v.Size = new Size(640, 480);
                v.Close();
            }
            using (var v = NuevaVentana())
            {
                v.Show();
                // A new window with the same key gets 640×480 back on Show.
                Assert.Equal(new Size(640, 480), v.Size);
            }
        }

        [Fact]
        public void LaVentanaPrincipalNoBajaDelTamañoMinimoDeLaAplicacion()
        {
            using (var v = new MNMainForm { MinimumSize = new Size(1200, 500) })
            {
                v.Show();
                // The 500 height is raised to 600 while the 1200 width is kept.
                Assert.Equal(new Size(1200, 600), v.MinimumSize);
            }
        }

        [Fact]
        public void ElFondoDelBotonSigueASuEstiloYASiEstaActivo()
        {
            using (var boton = new DaltaVia_WinForms { Estilo = DaltaVia_WinForms.EEstilo.Claro })
            {
                // BackColor follows both style and Enabled. Claro enabled is grisclaro_188 and
                // Claro disabled is gris_210. Oscuro disabled is grisclaro_188 and Oscuro enabled
                // is grisoscuro_102. Changing either property recomputes it.
                Assert.Equal(DaltaVia_WinForms.grisclaro_188, boton.BackColor);
                boton.Enabled = false;
                Assert.Equal(DaltaVia_WinForms.gris_210, boton.BackColor);
                boton.Estilo = DaltaVia_WinForms.EEstilo.Oscuro;
                Assert.Equal(DaltaVia_WinForms.grisclaro_188, boton.BackColor);
                boton.Enabled = true;
                Assert.Equal(DaltaVia_WinForms.grisoscuro_102, boton.BackColor);
            }
        }

        [Fact]
        public void IntroAceptaSalvoEnTextoEnriquecidoYEscapeCierra()
        {
            using (var v = new Ventana { cerrarConEscape = true })
            {
                var texto = new TextBox();
                var rico = new RichTextBox();
                v.Controls.Add(texto);
                v.Controls.Add(rico);
                int aceptados = 0;
                v.OnAceptar += (s, e) => aceptados++;
                v.Show();

                // Enter raises OnAceptar from a plain TextBox but not from a RichTextBox, so
                // exactly one accept is counted.
                v.ActiveControl = texto;
                v.Pulsar(Keys.Return);
                v.ActiveControl = rico;
                v.Pulsar(Keys.Return);
                Assert.Equal(1, aceptados);

                // With cerrarConEscape set, Escape leaves DialogResult Cancel and hides the
                // window.
                v.Pulsar(Keys.Escape);
                Assert.Equal(DialogResult.Cancel, v.DialogResult);
                Assert.False(v.Visible);
            }
        }

        [Fact]
        public void SoloAceptaLosFicherosArrastradosSiLoPermite()
        {
            // A real file and its folder give the drop one path of each kind.
            string carpeta = Path.Combine(Path.GetTempPath(), "ControlesTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            string fichero = Path.Combine(carpeta, "demanda.pdf");
            File.WriteAllText(fichero, "");
            try
            {
                var datos = new DataObject(DataFormats.FileDrop, new[] { fichero, carpeta });
                using (var v = new Ventana { AceptaCorreos = true })
                {
                    DragAndDropMnEventArgs recibido = null;
                    v.DragAndDropDatosMn += (s, e) => recibido = e;
                    // While only mail is accepted, the file drop gets None and no drop handler
                    // runs.
                    Assert.Equal(DragDropEffects.None, v.Arrastrar(datos));

                    v.AceptaDocumentos = true;
                    // Once documents are accepted the drop is a Copy, and the event splits the
                    // paths: the pdf goes to Files and the folder to Folders.
                    Assert.Equal(DragDropEffects.Copy, v.Arrastrar(datos));
                    Assert.Equal(DragAndDropMnEventArgs.TipoDragAndDrop.Documentos, recibido.Tipo);
                    Assert.Equal(new[] { fichero }, recibido.DatosDocumentos.Files);
                    Assert.Equal(new[] { carpeta }, recibido.DatosDocumentos.Folders);
                }
            }
            finally
            {
                // Removes the temporary folder even when an assertion fails.
                Directory.Delete(carpeta, true);
            }
        }

        private MNTabControl Pestañas(Form form)
        {
            // Both sets of pages use the instance's key, so the second one reads what the first
            // saved.
            var tabs = new MNTabControl { ClaveRegistro = clave, GestionarVisibilidad = true };
            foreach (string nombre in new[] { "datos", "notas", "documentos" })
                tabs.TabPages.Add(new XtraTabPage { Name = nombre, Text = nombre });
            form.Controls.Add(tabs);
            form.Show();
            return tabs;
        }

        [Fact]
        public void LasPestañasRecuperanOrdenVisibilidadYSeleccion()
        {
            using (var form = new Form())
            {
                var tabs = Pestañas(form);
                // Moving the third page to the front gives the order documentos, datos, notas.
                tabs.TabPages.Move(0, tabs.TabPages[2]);
                // Passing through page 0 makes choosing datos, now at index 1, a real change of
                // selection.
                tabs.SelectedTabPage = tabs.TabPages[0];
                tabs.SelectedTabPage = tabs.TabPages[1];
                // This hides notas, which is now at index 2.
                tabs.TabPages[2].PageVisible = false;
                // The tab control is saved explicitly, unlike the window and the tree in the other
                // tests.
                tabs.guardarTabRegistro();
            }
            using (var form = new Form())
            {
                var tabs = Pestañas(form);
                // cargarTabRegistro restores the order, the hidden page and the selection, and
                // leaves the control in the Preparado state.
                tabs.cargarTabRegistro();
                Assert.Equal(new[] { "documentos", "datos", "notas" }, tabs.TabPages.Select(p => p.Name));
                Assert.False(tabs.TabPages[2].PageVisible);
                Assert.Equal("datos", tabs.SelectedTabPage.Name);
                Assert.Equal(MNTabControl.Estados.Preparado, tabs.estado);
            }
        }

        private MNTreeView Arbol(Form form)
        {
            var arbol = new MNTreeView { GuardarEstadoNodos = MNTreeView.eGuardarEstado.RegistroWindows, ClaveRegistro = clave };
            foreach (string nombre in new[] { "clientes", "expedientes" })
                arbol.Nodes.Add(nombre, nombre).Nodes.Add(nombre + "1", nombre + "1");
            form.Controls.Add(arbol);
            form.Show();
            arbol.PerformLayout();
            return arbol;
        }

        [Fact]
        public void ElArbolRecuperaLosNodosPlegadosYElSeleccionado()
        {
            using (var form = new Form())
            {
                var arbol = Arbol(form);
                // With nothing saved yet, a new tree starts with every root expanded.
                Assert.True(arbol.Nodes.Cast<TreeNode>().All(n => n.IsExpanded));
                // The collapse and the selection of expedientes1 are never saved explicitly, yet
                // the second tree reads them back after this form is disposed.
                arbol.Nodes["clientes"].Collapse();
                arbol.SelectedNode = arbol.Nodes["expedientes"].Nodes[0];
            }
            using (var form = new Form())
            {
                var arbol = Arbol(form);
                Assert.False(arbol.Nodes["clientes"].IsExpanded);
                Assert.True(arbol.Nodes["expedientes"].IsExpanded);
                Assert.Equal("expedientes1", arbol.SelectedNode.Name);
            }
        }

        [Fact]
        public void LosCamposSeRepartenElAnchoDelPanelPorColumnas()
        {
            using (var panel = new MNFlowLayoutPanel { NumeroColumnas = 3, AutoAjustarAnchoCampos = true, Padding = new Padding(0) })
            {
                // Spans of 0, 2 and 5 are spread over three columns of 200 px (600 / 3, no
                // padding). Each width is the span's columns minus the 3 + 3 margins. A span of 0
                // counts as 1 column (194), a span of 2 gives 400 − 6 = 394, and a span of 5 is
                // capped at 3 columns, 600 − 6 = 594.
                var campos = new[] { 0, 2, 5 }.Select(n => new MNCampo("Campo", TipoCampo.Texto, false) { ColumnasQueOcupa = n }).ToArray();
                panel.Controls.AddRange(campos);
                // The width is set after the fields are added, and the resize alone spreads the
                // widths.
                panel.Width = 600;
                Assert.Equal(new[] { 194, 394, 594 }, campos.Select(c => c.Width));
                Assert.All(campos, c => Assert.Equal(new[] { 3, 3 }, new[] { c.Margin.Left, c.Margin.Right }));
            }
        }

        [Fact]
        public void LaTabulacionSigueLaPosicionYElFocoVaAlPrimerCampoEditable()
        {
            using (var form = new Form())
            {
                var abajo = new TextBox { Location = new Point(10, 60) };
                var soloLectura = new TextBox { Location = new Point(10, 10), ReadOnly = true, TabIndex = 7 };
                var derecha = new TextBox { Location = new Point(200, 30) };
                var campo = new MNCampo("Nombre", TipoCampo.Texto, false) { Location = new Point(10, 30) };
                form.Controls.AddRange(new Control[] { abajo, soloLectura, derecha, campo });
                form.Show();

                // Editable controls are numbered from 1 by position, top to bottom and then left
                // to right: campo (y 30, x 10), derecha (y 30, x 200), abajo (y 60). The read-only
                // box keeps its 7 even though it is topmost.
                ControlExt.ReordenarIndicesTabulacion(form);
                Assert.Equal(new[] { 1, 2, 3, 7 }, new Control[] { campo, derecha, abajo, soloLectura }.Select(c => c.TabIndex));

                // Focus goes to campo, the first editable control, skipping the read-only box
                // above it.
                Assert.True(form.PosicionarCursorEnPrimerControlEditable());
                Assert.Same(campo, form.ActiveControl);
            }
        }

        [Fact]
        public void ElMenuOcultaLosSeparadoresQueQuedanSolos()
        {
            using (var menu = new ContextMenuStrip())
            {
                // The items are a leading separator, Abrir, sep1, a hidden Borrar, sep2, Imprimir,
                // sep3 and a hidden Enviar.
                menu.Items.Add(new ToolStripSeparator { Name = "inicio" });
                menu.Items.Add("Abrir").Name = "abrir";
                menu.Items.Add(new ToolStripSeparator { Name = "sep1" });
                menu.Items.Add("Borrar").Available = false;
                menu.Items.Add(new ToolStripSeparator { Name = "sep2" });
                menu.Items.Add("Imprimir").Name = "imprimir";
                menu.Items.Add(new ToolStripSeparator { Name = "sep3" });
                menu.Items.Add("Enviar").Available = false;

                menu.OcultarSeparadoresHuerfanos();
                // Three separators go. The leading one goes, sep2 goes because it sits next to
                // sep1 once Borrar is hidden, and sep3 goes because only a hidden item follows it.
                // Only sep1 stays, between the two visible items.
                Assert.Equal(new[] { "abrir", "sep1", "imprimir" }, menu.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Name));
            }
        }

        [Fact]
        public void BloquearEdicionDejaLosCamposDeSoloLecturaYLosContenedoresActivos()
        {
            using (var form = new Form())
            {
                var panel = new Panel();
                var texto = new TextBox();
                var campo = new MNCampo("Nombre", TipoCampo.Texto, false);
                panel.Controls.Add(texto);
                panel.Controls.Add(campo);
                form.Controls.Add(panel);

                // The panel stays enabled and the plain TextBox is disabled. MNCampo stays enabled
                // but turns read-only, right down to its text editor.
                panel.BloquearEdicion(true);
                Assert.True(panel.Enabled);
                Assert.False(texto.Enabled);
                Assert.True(campo.Enabled);
                Assert.True(campo.SoloLectura);
                Assert.True(campo.CampoTexto.Properties.ReadOnly);
            }
        }

        [Fact]
        public void BloquearEdicionDejaDeSoloLecturaElCampoAutocompletadoSinBoton()
        {
            using (var form = new Form())
            {
                var panel = new Panel();
                var campo = new MNCampo("Descripción", TipoCampo.AutoCompletado, false);
                panel.Controls.Add(campo);
                form.Controls.Add(panel);

                // An autocomplete field with no selection button is also made read-only.
                panel.BloquearEdicion(true);
                Assert.True(campo.SoloLectura);
            }
        }

        /// <summary>
        /// A button with the "new" badge in a plain panel (not a flow layout panel) gets no badge, and it paints
        /// without error (it used to throw on every paint).
        /// </summary>
        [Fact]
        public void ElBotonConIconoNuevoEnUnPanelCorrienteSePintaSinError()
        {
            using (var form = new Form())
            using (var imagen = new Bitmap(90, 30))
            using (var g = Graphics.FromImage(imagen))
            {
                var panel = new Panel();
                var boton = new DaltaVia { TieneIconoNuevo = true, Size = new Size(90, 30) };
                panel.Controls.Add(boton);
                form.Controls.Add(panel);

                // OnPaint is protected, so it is invoked by reflection with a Graphics over a
                // bitmap. An exception thrown inside would reach the test wrapped in a
                // TargetInvocationException.
                typeof(Control).GetMethod("OnPaint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(boton, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 90, 30)) });

                // In a plain Panel the badge picture is never created.
                Assert.Null(boton.PctNuevo);
            }
        }
    }
}
