/*
 * Drop-down list of colours filled from a combovalores table through the model services, and drawn
 * by hand as a swatch followed by the name. CargarComboColor remembers the instance, table and
 * editor factory; a double click later uses them to open the editor and reload the list.
 * SelectedValue works with colours instead of items, so a selection can be restored by colour
 * after a reload. WndProc draws the BorderColor border after each WM_PAINT.
 */
using System;
using System.Collections.Generic;
using Modelo.Conversores;
using Modelo.Entidades;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Controles.PopUp
{
    /// <summary>
    /// Desplegable de colores: cada elemento es un ColorInfo que se dibuja como una muestra del
    /// color seguida de su nombre.
    /// </summary>
    public class ColorComboBox : ComboBox, ICustomizableBorder
    {
        /// <summary>
        /// One list entry. Id and Nombre come from the row, and ToString returns Nombre, which is
        /// drawn as the item text.
        /// </summary>
        public class ColorInfo
        {
            public ColorInfo(int id, string nombre, Color color)
            {
                Id = id;
                Nombre = nombre;
                Color = color;
            }

            public int Id { get; set; }
            public string Nombre { get; set; }
            public Color Color { get; set; }

            public override string ToString()
            {
                return Nombre;
            }
        }

        /// <summary>
        /// Elemento elegido.
        /// </summary>
        [Browsable(false)]
        public new ColorInfo SelectedItem
        {
            // Returns null when nothing is selected or the selected item is not a ColorInfo.
            get { return base.SelectedItem as ColorInfo; }
            set { base.SelectedItem = value; }
        }

        private Color _borderColor = Color.Black;

        [Category("Appearance")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        public ColorComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Crea el editor de la lista de colores; se abre con doble clic y al cerrarlo se recarga la lista.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormCreateHandler formulario { get; set; }

        public bool HideBoxBorder { get; set; }

        private string _instancia;
        private string _tabla;

        /// <summary>
        /// Carga los colores de la tabla de combovalores dada (campo = orden, valor = nombre, color =
        /// color Delphi). Con incluirVacio, el primer elemento es "sin color".
        /// </summary>
        public void CargarComboColor(string instancia, string tabla, FormCreateHandler formulario, bool incluirVacio = false, int numEmpresa = 0)
        {
            _instancia = instancia;
            _tabla = tabla;
            this.formulario = formulario;

            List<combovalores> colores = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, tabla);
            // When the table has no rows and is one of the values in Colores.relacionTiposTabla,
            // the colours come from GetColores with the matching key instead.
            if (colores.Count == 0 && Colores.relacionTiposTabla.ContainsValue(tabla))
                colores = Modelo.Factorias.Servicios.ServicioComun.GetColores(instancia, Colores.relacionTiposTabla.First(r => r.Value == tabla).Key);

            // Items is cleared first, so a second call replaces the list instead of appending to
            // it.
            Items.Clear();
            if (incluirVacio)
                Items.Add(new ColorInfo(0, "", Color.Empty));
            // Sorts by campo read as a number. Non-numeric values become int.MaxValue and go last,
            // keeping their relative order because OrderBy is stable.
            foreach (combovalores c in colores.OrderBy(c => { int orden; return int.TryParse(c.campo, out orden) ? orden : int.MaxValue; }))
            {
                int valorColor;
                Color color = int.TryParse(c.color, out valorColor) ? Colores.DelphiIntColorToColor(valorColor, true, true) : Color.Empty;
                Items.Add(new ColorInfo(c.id, c.valor, color));
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // Nothing happens before CargarComboColor has set the factory and the table.
            if (formulario == null || _tabla == null)
                return;

            Color seleccionado = SelectedValue;
            // The factory may return null; then no dialog is shown, but the list is still
            // reloaded.
            using (Form frm = formulario())
                frm?.ShowDialog(this);
            // The empty first item is kept if the current list starts with one, meaning an entry
            // with Color.Empty and an empty name.
            CargarComboColor(_instancia, _tabla, formulario, Items.Count > 0 && ((ColorInfo)Items[0]).Color == Color.Empty && ((ColorInfo)Items[0]).Nombre == "");
            // The selection is restored by colour, so if the edited list no longer has that
            // colour, nothing is selected.
            SelectedValue = seleccionado;
        }

        /// <summary>
        /// Color del elemento seleccionado, o Color.Empty sin selección. Al asignarlo se selecciona
        /// el primer elemento de ese color (comparado por ARGB), o ninguno si no hay.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color SelectedValue
        {
            get
            {
                ColorInfo info = SelectedItem;
                return info == null ? Color.Empty : info.Color;
            }
            set
            {
                // Compares ToArgb values, so named and unnamed colours with the same components
                // match. With duplicates the first item wins; with no match SelectedIndex becomes
                // -1.
                ColorInfo info = Items.OfType<ColorInfo>().FirstOrDefault(c => c.Color.ToArgb() == value.ToArgb());
                SelectedIndex = info == null ? -1 : Items.IndexOf(info);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                ColorInfo info = Items[e.Index] as ColorInfo;
                // The swatch is twice as wide as the item is high: a 16-pixel item gives a 32 by
                // 12 swatch at X+2, with the text starting at X+38.
                Rectangle muestra = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Height * 2, e.Bounds.Height - 4);
                if (info != null)
                {
                    using (SolidBrush brush = new SolidBrush(info.Color))
                        e.Graphics.FillRectangle(brush, muestra);
                    e.Graphics.DrawRectangle(Pens.Gray, muestra);
                }
                using (SolidBrush texto = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, texto, muestra.Right + 4, e.Bounds.Y + 1);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == BordeControl.WM_PAINT)
                BordeControl.Dibujar(this, _borderColor);
        }
    }
}
