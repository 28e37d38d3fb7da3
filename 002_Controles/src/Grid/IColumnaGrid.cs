/*
 * Describes grid columns as settings objects that can build either a WinForms column for an
 * ExtendedDataGridView or a DevExpress GridColumn. Each subclass fills the shared properties in
 * its constructors and implements the two crearColumnaRejilla factories by delegating to AuxGrids.
 * The public crearColumna methods call the factory and then apply visibility, editability and
 * format from those properties. Derived currency, percent, number, hour and date-time types only
 * fix a format string or width and reuse their parent's factories. The DevExpress path passes
 * fewer settings, so tooltip, own formatting, equivalences and the formatting function reach only
 * WinForms columns.
 */
using Controles.IxraLix;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Controles.Grid
{
    public abstract class IColumnaGrid
    {
        protected abstract DataGridViewColumn crearColumnaRejilla(ExtendedDataGridView grid);
        protected abstract GridColumn crearColumnaRejilla(GridView grid);
        public object Cabecera { get; set; }
        public string Campo { get; set; }
        public bool Visible { get; set; }
        public bool SoloLectura { get; set; }
        public int Ancho { get; set; }
        public string Formato { get; set; }
        /// <summary>
        /// Passed to AuxGrids.hacerEditable only on the WinForms path and only when the column is
        /// editable. Text constructors that take no limit leave it at 0.
        /// </summary>
        public int maxCaracteres { get; set; }
        public string ToolTip { get; set; }
        /// <summary>
        /// El campo en la base de datos no es un campo de la tabla por defecto del programa si no que es personal
        /// </summary>
        public bool EsPersoCampo { get; set; }
        /// <summary>
        /// permite implementar el evento CellFormatting para formar a tu gusto el contenido de las celdas
        /// </summary>
        public bool AplicarFormatoPropio { get; set; }
        /// <summary>
        /// permite asignarle una función personalizada a la columna para sacar aquellos datos que no se obtienen de una consulta, p.e:
        /// columna.funcionFormatting = (columnaGrid, fila) =>
        /// {
        ///     return fila["totalPrevisto" + tipo] + fila["totalPercibido" + tipo]; //no se obtiene de la consulta totalPrevisto+Percibido...
        /// }
        /// </summary>
        public Func<DataRowView, object, bool, bool, object> funcionFormatting { get; set; }
        /// <summary>
        /// Builds the WinForms column through the subclass factory, then applies the shared
        /// settings in this order: hide, make editable with the character limit, tooltip, format
        /// and own cell formatting. An editable text-box column also goes through
        /// AuxGrids.AnadirIconoMasTexto with the column's Index.
        /// </summary>
        public DataGridViewColumn crearColumna(ExtendedDataGridView grid)
        {
            DataGridViewColumn columna = crearColumnaRejilla(grid);

            if (!Visible) AuxGrids.hacerInvisible(columna);

            if (!SoloLectura)
            {
                AuxGrids.hacerEditable(columna, maxCaracteres);
                if (columna is DataGridViewTextBoxColumn)
                    AuxGrids.AnadirIconoMasTexto(grid, columna.Index);
            }
            if (!string.IsNullOrEmpty(ToolTip)) columna.HeaderCell.ToolTipText = ToolTip;
            if (!string.IsNullOrEmpty(Formato)) AuxGrids.ponerFormato(columna, Formato);
            // No constructor sets AplicarFormatoPropio, so it has to be set before crearColumna.
            // Every call made with it true adds one more CellFormatting subscription to the same
            // grid.
            if (AplicarFormatoPropio)
                grid.CellFormatting += new DataGridViewCellFormattingEventHandler(AuxGrids.ColumnaFecha_CellFormatting);
            return columna;
        }
        /// <summary>
        /// DevExpress counterpart: only visibility, editability without a character limit, and the
        /// format string are applied.
        /// </summary>
        public GridColumn crearColumna(GridView grid)
        {
            GridColumn columna = crearColumnaRejilla(grid);

            if (!Visible) AuxGrids.hacerInvisible(columna);

            if (!SoloLectura) AuxGrids.hacerEditable(columna);
            if (!string.IsNullOrEmpty(Formato)) AuxGrids.ponerFormato(columna, Formato);
            return columna;
        }
    }
    public class ColumnaGridTexto : IColumnaGrid
    {
        /// <summary>
        /// With three arguments this overload is chosen, giving a visible, read-only column with no
        /// format.
        /// </summary>
        public ColumnaGridTexto(string cabecera, string enlace, int tamaño) : this(cabecera, enlace, tamaño, true) { }
        public ColumnaGridTexto(string cabecera, string enlace, int ancho, bool visible = true) : this(cabecera, enlace, ancho, visible, true, null) { }
        /// <summary>
        /// The cast truncates the float width, so 75.9 becomes 75.
        /// </summary>
        public ColumnaGridTexto(string cabecera, string enlace, float ancho, bool visible) : this(cabecera, enlace, (int)ancho, visible) { }
        /// <summary>
        /// Equivalencias and ValorDefecto are stored only for the WinForms factory. The column is
        /// visible and read-only.
        /// </summary>
        public ColumnaGridTexto(string cabecera, string campo, int ancho,
                                Dictionary<object, string> equivalencias, string valorDefecto = null)
            : this(cabecera, campo, ancho, true, true, null)
        { Equivalencias = equivalencias; ValorDefecto = valorDefecto; }

        public ColumnaGridTexto(string cabecera, string campo, int ancho, bool visible, bool soloLectura) : this(cabecera, campo, ancho, visible, soloLectura, null) { }
        public ColumnaGridTexto(string cabecera, string campo, int ancho, bool visible, bool soloLectura, string formato) : this(cabecera, campo, ancho, visible, soloLectura, formato, 0, null, false) { }
        /// <summary>
        /// Main constructor that the other text overloads chain to. A null header becomes an empty
        /// string, so the factories' Cabecera.ToString() calls get a value.
        /// </summary>
        public ColumnaGridTexto(string cabecera, string campo, int ancho, bool visible, bool soloLectura, string formato, int maxCaracteres, Func<DataRowView, object, bool, bool, object> functionFormatting = null, bool esPersoCampo = false)
        {
            Cabecera = cabecera ?? "";
            Campo = campo;
            Ancho = ancho;
            Visible = visible;
            SoloLectura = soloLectura;
            Formato = formato;
            this.maxCaracteres = maxCaracteres;
            this.funcionFormatting = functionFormatting;
            this.EsPersoCampo = esPersoCampo;
        }
        /// <summary>
        /// Set only by the equivalences constructor. In every other case it is null when passed to
        /// AuxGrids.crearColumnaTexto.
        /// </summary>
        private Dictionary<object, string> Equivalencias;
        private string ValorDefecto;
        protected override DataGridViewColumn crearColumnaRejilla(ExtendedDataGridView grid)
        {
            // The width is passed as a string, so 75 becomes "75".
            return AuxGrids.crearColumnaTexto(grid, Cabecera.ToString(), Campo, Ancho.ToString(), Equivalencias, ValorDefecto, funcionFormatting, EsPersoCampo);
        }
        protected override GridColumn crearColumnaRejilla(GridView grid)
        {
            return AuxGrids.crearColumnaTexto(grid, Cabecera.ToString(), Campo, Ancho.ToString());
        }
    }
    /// <summary>
    /// Read-only currency column with format "c2", which shows two decimals in the current
    /// culture's currency style. The two-argument form uses a width of 75.
    /// </summary>
    public class ColumnaGridMoneda : ColumnaGridTexto
    {
        public ColumnaGridMoneda(string cabecera, string campo, int ancho, bool visible = true)
                                                 : base(cabecera, campo, ancho, visible, true, "c2") { }
        public ColumnaGridMoneda(string cabecera, string campo) : this(cabecera, campo, 75) { }
    }
    public class ColumnaGridPorcentaje : ColumnaGridTexto
    {
        /// <summary>
        /// The escaped percent sign is a literal, so values are not multiplied by 100: 12.5 shows
        /// as "12.50 %".
        /// </summary>
        public ColumnaGridPorcentaje(string cabecera, string campo, int ancho, bool visible = true)
                                                    : base(cabecera, campo, ancho, visible, true, "#0.00 \\%") { }
    }
    public class ColumnaGridNumero : ColumnaGridTexto
    {
        /// <summary>
        /// Shows group separators and up to two optional decimals. With comma grouping, 1234.5
        /// shows as "1,234.5" and 1234 as "1,234".
        /// </summary>
        public ColumnaGridNumero(string cabecera, string campo, int ancho, bool visible = true)
                                                    : base(cabecera, campo, ancho, visible, true, "#,##0.##") { }
        public ColumnaGridNumero(string cabecera, string campo) : this(cabecera, campo, 75) { }
    }
    /// <summary>
    /// Date column whose constructors default to width 70 and read-only. Formato stays null unless
    /// a subclass sets it.
    /// </summary>
    public class ColumnaGridFecha : IColumnaGrid
    {
        public ColumnaGridFecha(string cabecera, string campo) : this(cabecera, campo, true) { }
        public ColumnaGridFecha(string cabecera, string campo, int ancho, bool visible) : this(cabecera, campo, ancho, visible, true, null, false) { }
        public ColumnaGridFecha(string cabecera, string campo, bool visible) : this(cabecera, campo, 70, visible, true, null, false) { }
        public ColumnaGridFecha(string cabecera, string campo, int ancho) : this(cabecera, campo, ancho, true) { }
        public ColumnaGridFecha(string cabecera, string campo, bool visible, bool soloLectura) : this(cabecera, campo, 70, visible, soloLectura, null, false) { }
        public ColumnaGridFecha(string cabecera, string campo, int ancho, bool visible, bool soloLectura, Func<DataRowView, object, bool, bool, object> funcionFormatting = null, bool esPersoCampo = false)
        {
            Cabecera = cabecera ?? "";
            Campo = campo;
            Ancho = ancho;
            Visible = visible;
            SoloLectura = soloLectura;
            this.funcionFormatting = funcionFormatting;
            this.EsPersoCampo = esPersoCampo;

        }
        protected override DataGridViewColumn crearColumnaRejilla(ExtendedDataGridView grid)
        {
            // Editability is passed as !SoloLectura. AplicarFormatoPropio is also passed here, on
            // top of the CellFormatting subscription made by crearColumna.
            return AuxGrids.crearColumnaFecha(grid, Cabecera.ToString(), Campo, !SoloLectura, this.AplicarFormatoPropio, funcionFormatting, EsPersoCampo);
        }

        protected override GridColumn crearColumnaRejilla(GridView grid)
        {
            return AuxGrids.crearColumnaFecha(grid, Cabecera.ToString(), Campo);
        }
    }
    /// <summary>
    /// Time column with a fixed width of 70. It takes no format, formatting function or
    /// custom-field flag.
    /// </summary>
    public class ColumnaGridTiempo : IColumnaGrid
    {
        public ColumnaGridTiempo(string cabecera, string campo) : this(cabecera, campo, true) { }

        public ColumnaGridTiempo(string cabecera, string campo, bool visible) : this(cabecera, campo, visible, true) { }

        public ColumnaGridTiempo(string cabecera, string campo, bool visible, bool soloLectura)
        {
            Cabecera = cabecera.ToString();
            Campo = campo;
            Ancho = 70;
            Visible = visible;
            SoloLectura = soloLectura;
        }

        protected override DataGridViewColumn crearColumnaRejilla(ExtendedDataGridView grid)
        {
            return AuxGrids.crearColumnaTiempo(grid, Cabecera.ToString(), Campo, Ancho.ToString());
        }

        protected override GridColumn crearColumnaRejilla(GridView grid)
        {
            return AuxGrids.crearColumnaTiempo(grid, Cabecera.ToString(), Campo, Ancho.ToString());
        }
    }
    /// <summary>
    /// Reuses the date column and only sets Formato after the base constructor, so crearColumna
    /// applies "HH:mm" to show hours and minutes.
    /// </summary>
    public class ColumnaGridHora : ColumnaGridFecha
    {
        public ColumnaGridHora(string cabecera, string campo, bool visible = true)
            : base(cabecera, campo, visible)
        {
            this.Formato = "HH:mm";
        }
    }
    /// <summary>
    /// Date column shown as day/month/two-digit year followed by hours:minutes.
    /// </summary>
    public class ColumnaGridFechaHora : ColumnaGridFecha
    {
        public ColumnaGridFechaHora(string cabecera, string campo)
            : this(cabecera, campo, true)
        {
            this.Formato = "dd/MM/yy HH:mm";
        }
        public ColumnaGridFechaHora(string cabecera, string campo, bool visible)
            : base(cabecera, campo, visible)
        {
            this.Formato = "dd/MM/yy HH:mm";
        }
    }
    /// <summary>
    /// Checkbox column whose width defaults to 20. No constructor sets SoloLectura, so it stays
    /// false and crearColumna treats the column as editable.
    /// </summary>
    public class ColumnaGridCheckBox : IColumnaGrid
    {
        public ColumnaGridCheckBox(string cabecera, string campo, bool seleccionable) : this(cabecera, campo, 20, seleccionable) { }
        /// <summary>
        /// Fills in dobleClickSeleccionaTodas false, seleccionarFilasSoloLectura true and visible
        /// true, and sets the last three flags to false.
        /// </summary>
        public ColumnaGridCheckBox(string cabecera, string campo, int ancho, bool seleccionable)
            : this(cabecera, campo, ancho, seleccionable, false, true, true, false, false, false) { }
        public ColumnaGridCheckBox(string cabecera, string campo, int ancho, bool seleccionable, bool dobleClickSeleccionaTodas,
                                   bool seleccionarFilasSoloLectura = true, bool visible = true, bool SincronizarCheckYMultiseleccion = false,
                                   bool Frozen = false, bool PintarTextoYCheck = false)
        {
            Cabecera = cabecera ?? "";
            Campo = campo;
            Ancho = ancho;
            Seleccionable = seleccionable;
            Visible = visible;
            CheckBoxSeleccionaTodas = dobleClickSeleccionaTodas;
            FilasSoloLecturaSeleccionables = seleccionarFilasSoloLectura;
            this.SincronizarCheckYMultiseleccion = SincronizarCheckYMultiseleccion;
            this.Frozen = Frozen;
            this.PintarTextoYCheck = PintarTextoYCheck;
        }
        public bool Seleccionable { get; set; }
        public bool CheckBoxSeleccionaTodas { get; set; }
        public bool SincronizarCheckYMultiseleccion { get; set; }
        public bool FilasSoloLecturaSeleccionables { get; set; }
        public bool Frozen { get; set; }
        public bool PintarTextoYCheck { get; set; }

        protected override DataGridViewColumn crearColumnaRejilla(ExtendedDataGridView grid)
        {
            // Passes the header object itself rather than its string, plus every checkbox option.
            // The trailing true is a fixed argument.
            return AuxGrids.crearColumnaCheckBox(grid, this.Cabecera, this.Campo, this.Seleccionable, this.Ancho, this.CheckBoxSeleccionaTodas, this.FilasSoloLecturaSeleccionables,
                                                 this.SincronizarCheckYMultiseleccion, this.Frozen, this.PintarTextoYCheck, true);
        }
        protected override GridColumn crearColumnaRejilla(GridView grid)
        {
            // The DevExpress path gets only header, field and width, so the checkbox options are
            // not applied there.
            return AuxGrids.crearColumnaCheckBox(grid, Cabecera.ToString(), Campo, Ancho.ToString());
        }
    }
}
