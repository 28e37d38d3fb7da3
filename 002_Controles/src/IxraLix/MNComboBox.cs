using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Desplegable con borde de color. HideBoxBorder tapa el borde con el color de fondo.
    /// </summary>
    public class MNComboBox : CustomizableComboBox, ICustomizableBorder
    {
        private Color _borderColor = Color.Black;
        private bool _hideBoxBorder = false;

        public MNComboBox()
        {
        }

        public MNComboBox(IContainer container)
        {
            container.Add(this);
        }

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

        [DefaultValue(false)]
        public bool HideBoxBorder
        {
            get { return _hideBoxBorder; }
            set
            {
                _hideBoxBorder = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Clave del registro donde se guarda la última opción elegida.
        /// </summary>
        public string ClaveRegistro { get; set; }

        /// <summary>
        /// El desplegable se ensancha hasta el texto más largo de la lista.
        /// </summary>
        public bool AutoDropDownWidth { get; set; }

        /// <summary>
        /// Muestra como ToolTip el texto del elemento elegido (útil cuando no cabe en el ancho).
        /// </summary>
        [DefaultValue(false)]
        public bool MostrarToolTip { get; set; }

        private ToolTip _toolTip;

        /// <summary>
        /// El usuario ha elegido otro elemento de la lista (no salta al asignar el valor por código).
        /// </summary>
        public event EventHandler OnCambiarSeleccion;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (MostrarToolTip)
            {
                if (_toolTip == null)
                    _toolTip = new ToolTip();
                _toolTip.SetToolTip(this, Text);
            }
        }

        public void AsignarEnumDataSource<T>() where T : struct
        {
            DataSource = Enum.GetValues(typeof(T));
        }

        /// <summary>
        /// Carga como opciones las descripciones de los valores del enumerado (el nombre si no tiene).
        /// </summary>
        public void AsignarEnum<T>() where T : struct
        {
            DataSource = Enum.GetValues(typeof(T)).Cast<Enum>().Select(v => Modelo.Conversores.ExtensionMethods.ToDescription(v)).ToList();
        }

        /// <summary>
        /// Carga como opciones solo los valores dados del enumerado, como AsignarEnum.
        /// </summary>
        public void AsignarValores<T>(params T[] valores) where T : struct
        {
            DataSource = valores.Select(v => Modelo.Conversores.ExtensionMethods.ToDescription((Enum)(object)v)).ToList();
        }

        /// <summary>
        /// Opciones con los valores del diccionario; SelectedValue devuelve la clave.
        /// </summary>
        public void AsignarValoresDiccionario<TClave, TValor>(IDictionary<TClave, TValor> valores)
        {
            DataSource = null;
            DisplayMember = "Value";
            ValueMember = "Key";
            DataSource = valores?.ToList() ?? new List<KeyValuePair<TClave, TValor>>();
        }

        public void SetAsDropDownListWithWhiteBackGround()
        {
            SetAsDropDownListWithWhiteBackGround(Font.Size);
        }

        public void SetAsDropDownListWithWhiteBackGround(float tamañoLetra)
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            FlatStyle = FlatStyle.Flat;
            BackColor = Color.White;
            Font = new Font(Font.FontFamily, tamañoLetra);
        }

        /// <summary>
        /// Selecciona la opción guardada en el registro con ClaveRegistro, si la hay.
        /// </summary>
        public void cargarSeleccionada()
        {
            if (string.IsNullOrEmpty(ClaveRegistro)) return;
            int indice = Modelo.Configuracion.Registro.leerClave(ClaveRegistro, "SelectedIndex", -1);
            if (indice >= 0 && indice < Items.Count) SelectedIndex = indice;
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (!string.IsNullOrEmpty(ClaveRegistro))
                Modelo.Configuracion.Registro.modificarClave(ClaveRegistro, "SelectedIndex", SelectedIndex);
            OnCambiarSeleccion?.Invoke(this, e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            if (AutoDropDownWidth)
            {
                int ancho = Width;
                using (Graphics g = CreateGraphics())
                    foreach (object item in Items)
                        ancho = Math.Max(ancho, (int)g.MeasureString(GetItemText(item), Font).Width + SystemInformation.VerticalScrollBarWidth);
                DropDownWidth = ancho;
            }
            base.OnDropDown(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == BordeControl.WM_PAINT)
                BordeControl.Dibujar(this, HideBoxBorder ? BackColor : _borderColor);
        }
    }
}
