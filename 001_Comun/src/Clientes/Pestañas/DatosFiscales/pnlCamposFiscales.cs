using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosFiscales
{
    /// <summary>
    /// Panel de campos de texto de la ficha (clientes) en los datos fiscales: cada campo es una
    /// etiqueta y una caja de texto ligadas a una propiedad string del cliente. CargarDatos las rellena
    /// y GuardarDatos las vuelve a escribir en el cliente que se va a grabar.
    /// </summary>
    public class pnlCamposFiscales : UserControl
    {
        private readonly List<KeyValuePair<PropertyInfo, TextBox>> _campos = new List<KeyValuePair<PropertyInfo, TextBox>>();
        private bool _readOnly;

        protected pnlCamposFiscales()
        {
            BackColor = Color.White;
            AutoScroll = true;
        }

        /// <summary>
        /// Añade un campo (etiqueta y propiedad string de clientes); multilínea ocupa cuatro filas.
        /// </summary>
        protected void AñadirCampo(string etiqueta, string propiedad, bool multilinea = false)
        {
            PropertyInfo prop = typeof(clientes).GetProperty(propiedad);
            if (prop == null || prop.PropertyType != typeof(string)) return;
            int y = 12;
            foreach (KeyValuePair<PropertyInfo, TextBox> c in _campos)
                y = System.Math.Max(y, c.Value.Bottom + 10);
            Controls.Add(new Label { Text = etiqueta, AutoSize = true, Location = new Point(12, y + 3) });
            TextBox txt = new TextBox
            {
                Location = new Point(170, y),
                Width = 420,
                Multiline = multilinea,
                Height = multilinea ? 80 : 22,
                ScrollBars = multilinea ? ScrollBars.Vertical : ScrollBars.None,
                Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right,
                ReadOnly = _readOnly
            };
            Controls.Add(txt);
            _campos.Add(new KeyValuePair<PropertyInfo, TextBox>(prop, txt));
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                foreach (KeyValuePair<PropertyInfo, TextBox> c in _campos)
                    c.Value.ReadOnly = value;
            }
        }

        public void CargarDatos(clientes cliente)
        {
            foreach (KeyValuePair<PropertyInfo, TextBox> c in _campos)
                c.Value.Text = cliente == null ? "" : (string)c.Key.GetValue(cliente, null) ?? "";
        }

        public void GuardarDatos(clientes cliente)
        {
            if (cliente == null) return;
            foreach (KeyValuePair<PropertyInfo, TextBox> c in _campos)
                c.Key.SetValue(cliente, c.Value.Text, null);
        }
    }

    /// <summary>
    /// Pestaña "General" de los datos fiscales: régimen fiscal y contingencias fiscales de la ficha.
    /// (El riesgo fiscal y la quiebra tienen sus propias pestañas de notas.)
    /// </summary>
    public class pnlDatosFiscalesGenerales : pnlCamposFiscales
    {
        public pnlDatosFiscalesGenerales()
        {
            Name = "pnlDatosFiscalesGenerales";
            AñadirCampo("Régimen fiscal", "regimenfiscal");
            AñadirCampo("Contingencias fiscales", "contingenciafiscal", true);
        }

        public void CargarDatos(string instancia, int numEmpresa, clientes cliente)
        {
            CargarDatos(cliente);
        }
    }
}
