/*
 * Exercises the grid controls end to end inside a real, shown form. Each test builds a DataTable
 * with Clientes, hosts a GarraNix or ScrollableDataGridView through EnVentana, binds it, and reads
 * back rows, selections and formatted cell text. Columns come from an MNDataView subclass, from
 * ColumnaGrid objects or from AuxGrids helpers. The checks read FormattedValue, so they see the
 * text the grid would paint. xUnit builds a new instance per test, so every test gets its own
 * Form, disposed afterwards, and an es-ES thread culture, on which all expected number, currency
 * and date strings depend.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Controles.Auxiliar;
using Controles.Grid;
using Controles.IxraLix;
using Xunit;

namespace Controles.Tests
{
    public class RejillaTests : IDisposable
    {
        /// <summary>
        /// Owns every grid that EnVentana adds, so disposing it in Dispose disposes those grids
        /// too.
        /// </summary>
        private readonly Form form = new Form();

        public RejillaTests()
        {
            // Fixed so formatted values are predictable: for example, 3.456 shown with two
            // decimals becomes "3,46", not "3.46".
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Prepares a grid the way the assertions need and returns it with its own static type.
        /// Turning off the new-row placeholder keeps Rows.Count equal to the bound rows. Full-row
        /// selection makes setting Rows[i].Selected pick the whole record. Adding the grid to a
        /// shown form gives it a BindingContext, without which a DataSource would produce no rows.
        /// </summary>
        private T EnVentana<T>(T grid) where T : DataGridView
        {
            grid.AllowUserToAddRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            form.Controls.Add(grid);
            form.Show();
            return grid;
        }

        private static DataTable Clientes(params string[] nombres)
        {
            var tabla = new DataTable();
            tabla.Columns.Add("id", typeof(int));
            tabla.Columns.Add("nombre", typeof(string));
            tabla.Columns.Add("estado", typeof(int));
            // Ids run from 1 and estado cycles 0, 1, 2, so Ana, Berta and Carlos get ids 1, 2, 3
            // and estado 0, 1, 2. With no names the table is empty but keeps its three columns.
            for (int i = 0; i < nombres.Length; i++) tabla.Rows.Add(i + 1, nombres[i], i % 3);
            return tabla;
        }

        /// <summary>
        /// A view that declares only the id and nombre columns plus an upper-casing formatter on
        /// nombre. Formateos counts the formatter's calls, so a test can tell whether it was
        /// registered more than once.
        /// </summary>
        private class VistaClientes : MNDataView
        {
            public int Formateos;

            public VistaClientes(object datos) : base(datos) { }

            protected override void generateColumns(GarraNix gridView)
            {
                new ColumnaGridTexto("Código", "id", 40).crearColumna(gridView);
                new ColumnaGridTexto("Nombre", "nombre", 120).crearColumna(gridView);
                // The formatter receives the bound DataRowView and returns the text to show, so
                // "Berta" is painted as "BERTA".
                addCellFormatter(gridView, "nombre", fila => { Formateos++; return ((DataRowView)fila)["nombre"].ToString().ToUpper(); });
            }
        }

        /// <summary>
        /// Clearing first leaves exactly one selected row, which is what FiltrarDatosPorSeleccion
        /// and MoverFila then act on.
        /// </summary>
        private static void Seleccionar(DataGridView grid, int fila)
        {
            grid.ClearSelection();
            grid.Rows[fila].Selected = true;
        }

        private static string Celda(DataGridView grid, int fila, string columna)
        {
            // Reads the text as displayed after formatters and column formats have run; a
            // formatted value that is not a string comes back as null.
            return grid.Rows[fila].Cells[columna].FormattedValue as string;
        }

        [Fact]
        public void LaVistaMuestraLasFilasYLaRejillaDevuelveLasSeleccionadas()
        {
            // AutoGenerateColumns is off, so the only columns are those the view creates, in the
            // exact id, nombre order checked below.
            var grid = EnVentana(new GarraNix { AutoGenerateColumns = false });
            new VistaClientes(Clientes("Ana", "Berta", "Carlos")).assignToGridView(grid);

            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal(new[] { "id", "nombre" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName));
            Assert.Equal("BERTA", Celda(grid, 1, "nombre"));

            Seleccionar(grid, 2);
            // Row 2 is Carlos, so the filtered table holds just id 3.
            DataTable seleccion = AuxGrids.FiltrarDatosPorSeleccion(grid);
            Assert.Equal(new object[] { 3 }, seleccion.Rows.Cast<DataRow>().Select(r => r["id"]));
        }

        [Fact]
        public void ReasignarLaVistaNoDuplicaColumnasNiFormateadores()
        {
            var grid = EnVentana(new GarraNix { AutoGenerateColumns = false });
            var vista = new VistaClientes(Clientes("Ana"));
            vista.assignToGridView(grid);
            // Assigning the same view a second time must still leave two columns, not four.
            vista.assignToGridView(grid);
            // Reset after both assignments so only the formatting triggered by Celda below is
            // counted; a second registered formatter would push the count above 1.
            vista.Formateos = 0;
            Assert.Equal(2, grid.Columns.Count);
            Assert.Equal("ANA", Celda(grid, 0, "nombre"));
            Assert.Equal(1, vista.Formateos);
        }

        [Fact]
        public void MoverFilaSubeLaSeleccionadaYLaUltimaNoBaja()
        {
            var tabla = Clientes("Ana", "Berta", "Carlos");
            var grid = EnVentana(new GarraNix { DataSource = tabla });

            Seleccionar(grid, 1);
            // Row 1 is Berta (id 2); moving it up swaps it with Ana in the table itself, giving
            // ids 2, 1, 3.
            grid.MoverFila(true, tabla, "id", null);
            Assert.Equal(new object[] { 2, 1, 3 }, tabla.Rows.Cast<DataRow>().Select(r => r["id"]));

            Seleccionar(grid, 2);
            // Row 2 is now the last row, so moving it down leaves the order unchanged.
            grid.MoverFila(false, tabla, "id", null);
            Assert.Equal(new object[] { 2, 1, 3 }, tabla.Rows.Cast<DataRow>().Select(r => r["id"]));
        }

        [Fact]
        public void LaSeleccionMultipleMantieneVisiblesLasMarcadasYSigueALaSeleccion()
        {
            var tabla = Clientes("Ana", "Berta", "Carlos", "Alicia");
            var grid = EnVentana(new GarraNix { DataSource = tabla });
            // Multiple selection adds a boolean mnsel column to the bound table, which stores the
            // marks; nothing is selected at first.
            grid.GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Multiple);
            Assert.True(grid.MultiSelect);
            Assert.True(tabla.Columns.Contains("mnsel"));
            Assert.Empty(grid.SelectedRows);

            tabla.Rows[2]["mnsel"] = true;
            // The LIKE filter alone would keep only Ana and Alicia. Carlos stays because its mnsel
            // mark is set, and the grid selects the marked row again after rebinding.
            grid.FiltrarYAsignarDataSource(tabla, "nombre LIKE 'A%'", true);
            Assert.Equal(new[] { "Ana", "Carlos", "Alicia" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["nombre"].Value));
            Assert.Equal(new[] { "Carlos" }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["nombre"].Value));

            grid.Rows[0].Selected = true;
            // Selecting a grid row writes the mark back into the matching table row.
            Assert.True((bool)tabla.Rows[0]["mnsel"]);
            // The ids are sorted because the order of the selected rows is not what is being
            // checked.
            Assert.Equal(new object[] { 1, 3 }, AuxGrids.FiltrarDatosPorSeleccion(grid).Rows.Cast<DataRow>().Select(r => r["id"]).OrderBy(i => i));

            grid.GestionarSeleccionMultiple(GarraNix.ETipoSeleccion.Simple);
            Assert.False(grid.MultiSelect);
            // Going back to simple selection hides the mnsel column rather than removing it.
            Assert.False(grid.Columns["mnsel"].Visible);
        }

        [Fact]
        public void LasColumnasMuestranLosValoresConSuFormato()
        {
            var tabla = Clientes("Ana", "Berta", "Carlos");
            // Makes row 2 fall back to the dictionary's default text instead of a mapped value.
            tabla.Rows[2]["estado"] = DBNull.Value;
            tabla.Columns.Add("horas", typeof(double));
            tabla.Columns.Add("saldo", typeof(decimal));
            tabla.Rows[0]["horas"] = 3.456;
            tabla.Rows[1]["horas"] = 3.0;
            tabla.Rows[0]["saldo"] = 1234.5m;
            var grid = EnVentana(new GarraNix { AutoGenerateColumns = false });
            // Values 0 and 1 map to their labels, and a DBNull estado shows "Sin estado".
            new ColumnaGridTexto("Estado", "estado", 60, new Dictionary<object, string> { { 0, "Abierto" }, { 1, "Cerrado" } }, "Sin estado").crearColumna(grid);
            AuxGrids.crearColumnaNumero(grid, "Horas", "horas", "60px");
            AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(grid, "Saldo", "saldo", "80px"));
            grid.DataSource = tabla;

            Assert.Equal(new[] { "Abierto", "Cerrado", "Sin estado" }, Enumerable.Range(0, 3).Select(i => Celda(grid, i, "estado")));
            // Doubles show up to two decimals with the es-ES comma, while a whole 3.0 shows as "3"
            // with no decimals.
            Assert.Equal(new[] { "3,46", "3" }, Enumerable.Range(0, 2).Select(i => Celda(grid, i, "horas")));
            // The currency format gives 1234.5 the es-ES thousands dot, two decimals and the euro
            // sign.
            Assert.Equal("1.234,50 €", Celda(grid, 0, "saldo"));
        }

        [Fact]
        public void AñadirColumnasConservaLaColumnaDeSeleccionYLaRejillaLlenaSuAncho()
        {
            // As the invoice lines' grid: its hidden frozen selection column first, then the listed columns.
            var grid = EnVentana(new GarraNix());
            AuxGrids.crearColumnaCheckBox(grid, "", "mnsel", true, Frozen: true, visible: false);
            // The listed columns are appended after the existing mnsel column instead of replacing
            // it.
            grid.añadirColumnas(new List<IColumnaGrid> { new ColumnaGridTexto("Nombre", "nombre", 100), new ColumnaGridTexto("Estado", "estado", 60) });
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            grid.DataSource = Clientes("Ana");

            // The table's id column does not appear, so only the declared columns exist, with
            // mnsel still first.
            Assert.Equal(new[] { "mnsel", "nombre", "estado" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            Assert.True(grid.AutoAdjustColumnsWidthToGridWidth);
            Assert.Equal("Ana", Celda(grid, 0, "nombre"));
        }

        [Fact]
        public void ElDialogoDeColumnasOrdenaYMuestraLasNoFijas()
        {
            var grid = EnVentana(new GarraNix { AutoGenerateColumns = false });
            foreach (string nombre in new[] { "codigo", "nombre", "estado", "saldo" })
                grid.Columns.Add(nombre, nombre);
            // Frozen columns are left out of the dialog entirely, so codigo appears in neither
            // list.
            grid.Columns["codigo"].Frozen = true;
            grid.Columns["saldo"].Visible = false;

            using (var dialogo = new frmConfigColumnas(grid))
            {
                dialogo.Show();
                Func<string, Control> control = nombre => dialogo.Controls.Find(nombre, true).Single();
                var disponibles = (ListBox)control("lbxDisponibles");
                var visibles = (ListBox)control("lbxSeleccionadas");
                // Hidden columns start in the available list and visible ones in the selected
                // list.
                Assert.Equal(new[] { "saldo" }, disponibles.Items.Cast<DataGridViewColumn>().Select(c => c.Name));
                Assert.Equal(new[] { "nombre", "estado" }, visibles.Items.Cast<DataGridViewColumn>().Select(c => c.Name));

                // Moves saldo to the end of the selected list; btnBajar then moves nombre one
                // place down, past estado.
                disponibles.SelectedIndex = 0;
                ((IButtonControl)control("btnDer")).PerformClick();
                visibles.SelectedIndex = 0;
                ((IButtonControl)control("btnBajar")).PerformClick();
                Assert.Equal(new[] { "estado", "nombre", "saldo" }, visibles.Items.Cast<DataGridViewColumn>().Select(c => c.Name));
                ((IButtonControl)control("btnAceptar")).PerformClick();
            }
            // Mono's DataGridView ignores DisplayIndex assignments, so the new order is checked in the list only.
            Assert.True(grid.Columns["saldo"].Visible);
        }

        [Fact]
        public void LasImagenesDeLaRejillaSoloSeCarganDePngOJpgYQuedanGuardadas()
        {
            // A unique temporary folder keeps these paths apart from any other run, and the
            // finally block removes it.
            string carpeta = Path.Combine(Path.GetTempPath(), "ControlesTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            try
            {
                Func<string, string> ruta = nombre => Path.Combine(carpeta, nombre);
                using (var imagen = new Bitmap(4, 4))
                {
                    imagen.Save(ruta("logo.PNG"), ImageFormat.Png);
                    imagen.Save(ruta("logo.gif"), ImageFormat.Gif);
                }
                File.WriteAllText(ruta("roto.jpg"), "no es una imagen");

                // The upper-case .PNG extension is still accepted.
                Image logo = AuxGrids.GetImagen(ruta("logo.PNG"));
                Assert.Equal(new Size(4, 4), logo.Size);
                // The same path returns the same Image instance, so an image is kept after its
                // first load.
                Assert.Same(logo, AuxGrids.GetImagen(ruta("logo.PNG")));
                // A GIF file, even a valid one, gives null, and so does a missing file.
                Assert.Null(AuxGrids.GetImagen(ruta("logo.gif")));
                Assert.Null(AuxGrids.GetImagen(ruta("falta.png")));
                // A .jpg whose content is not an image still yields a non-null object, cached like
                // the others.
                Image roto = AuxGrids.GetImagen(ruta("roto.jpg"));
                Assert.NotNull(roto);
                Assert.Same(roto, AuxGrids.GetImagen(ruta("roto.jpg")));
            }
            finally
            {
                Directory.Delete(carpeta, true);
            }
        }

        [Fact]
        public void LaFechaConFormatoPropioDiceHoyYAyer()
        {
            var tabla = new DataTable();
            tabla.Columns.Add("fecha", typeof(DateTime));
            // 10.25 hours after midnight is 10:15 today.
            tabla.Rows.Add(DateTime.Today.AddHours(10.25));
            tabla.Rows.Add(DateTime.Today.AddDays(-1).AddHours(9));
            var grid = EnVentana(new GarraNix { AutoGenerateColumns = false });
            new ColumnaGridFecha("Fecha", "fecha") { AplicarFormatoPropio = true }.crearColumna(grid);
            grid.DataSource = tabla;

            // The custom format replaces today's and yesterday's dates with "Hoy" and "Ayer" and
            // writes the hour without a leading zero.
            Assert.Equal(new[] { "Hoy, 10:15", "Ayer, 9:00" }, Enumerable.Range(0, 2).Select(i => Celda(grid, i, "fecha")));
        }

        [Fact]
        public void LaRejillaVaciaMuestraElAviso()
        {
            var grid = EnVentana(new ScrollableDataGridView { TextoSinResultados = "Sin clientes" });
            grid.DataSource = Clientes();
            // Binding an empty table shows exactly one ControlGridVacio overlay inside the grid;
            // binding a table with a row hides it again.
            var aviso = grid.Controls.OfType<ControlGridVacio>().Single();
            Assert.True(aviso.Visible);
            grid.DataSource = Clientes("Ana");
            Assert.False(aviso.Visible);
        }
    }
}
