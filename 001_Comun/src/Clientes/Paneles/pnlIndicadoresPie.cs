/*
 * Shows a row of MNIndicador controls inside the designer's scrolling MNPanel, and finds each one
 * again by its control name. AñadirIndicador creates an indicator, or reuses the one that already
 * has that name when CheckNombre is true. ActualizarValor then writes the indicator's value and
 * runs personalizar again. Vaciar disposes every indicator when CheckNombre is false and only
 * hides them when it is true, so a later AñadirIndicador can reuse them. Direccion and
 * OrientacionHorizontal are read only when an indicator is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Clientes.Paneles
{
    using Controles.IxraLix;

    public partial class pnlIndicadoresPie : UserControl
    {
        /// <summary>
        /// Dirección del layout
        /// </summary>
        public enum EDireccion
        {
            DerechaAIzquierda,
            IzquierdaADerecha
        }
        
        private const int ALTO_ESTILO_H = 35;
        private const int ALTO_ESTILO_V = 46;

        private EDireccion _Direccion = EDireccion.DerechaAIzquierda;
        public bool _OrientacionHorizontal { get; set; } = true;
        private bool _MostrarBordes = true;

        public pnlIndicadoresPie()
        {
            InitializeComponent();
        }

        [DefaultValue(EDireccion.DerechaAIzquierda)]
        public EDireccion Direccion
        {
            get { return _Direccion; }
            // The new direction applies only to indicators added or reused afterwards, because
            // AñadirIndicador chooses the dock side.
            set { _Direccion = value; }
        }

        public bool OrientacionHorizontal
        {
            get {
                return _OrientacionHorizontal;
            }
            set {
                // Only a real change resizes the control, and the width stays the same: true to
                // false goes from 35 to 46 pixels high. Indicators already added keep the
                // orientation they were given.
                if (value != _OrientacionHorizontal)
                {
                    _OrientacionHorizontal = value;
                    this.Size = new Size(this.Width, _OrientacionHorizontal ? ALTO_ESTILO_H : ALTO_ESTILO_V);
                }
            }
        }

        public Color BorderColor {
            get => pnlContenido.BorderColor;
        }

        [DefaultValue(true)]
        public bool MostrarBordes
        {
            get { return _MostrarBordes; }
            set
            {
                _MostrarBordes = value;
                pnlContenido.OcultarBorde = !value;
            }
        }

        public bool TieneScrollHorizontal
        {
            get => pnlContenido.HorizontalScroll.Visible;           
        }

        [DefaultValue(true)]
        public bool CheckNombre // se utiliza para controlar si comprobamos el nombre al añadir un indicador
        {
            get;
            set;
        } = true;

        public void AñadirIndicador(string nombre, string etiqueta, Modelo.Configuracion.Visualizacion.Unidades unidades = Modelo.Configuracion.Visualizacion.Unidades.Porcentual, 
            MNIndicador.Signo signo = MNIndicador.Signo.Por_Defecto,bool aplicarOffset = true, bool reutilizar = false)
        {
            MNIndicador indicador = null;
            bool vnuevo = true;

            // When CheckNombre is false there is no lookup, so a repeated name adds a second
            // control with the same Name, and ActualizarValor finds only the first one.
            if (CheckNombre)
                indicador = pnlContenido.Controls.OfType<MNIndicador>().FirstOrDefault(x => x.Name == nombre);
            
            // Si el indicador existe reutilizamos el control actual
            if (indicador == null)
                indicador = new MNIndicador();
            else
                vnuevo = false;

            indicador.NombresInline = aplicarOffset;
            // A reused indicator always gets its sign overwritten, even back to Por_Defecto. A new
            // one keeps its own default unless a sign is passed.
            if (signo != MNIndicador.Signo.Por_Defecto || !vnuevo)
                indicador.SignoCalculo = signo;
            indicador.OrientacionHorizontal = OrientacionHorizontal;

            indicador.BackColor = Color.Transparent;
            indicador.Name = nombre;
            indicador.Etiqueta = etiqueta;
            indicador.Size = new Size(195, 30);
            indicador.Padding = new Padding(0, 9, 0, 9);
            indicador.unidades = unidades;
            indicador.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.ClaseSiNegXxxVerdRoji;
            indicador.Dock = Direccion == EDireccion.DerechaAIzquierda ? DockStyle.Right : DockStyle.Left;
            indicador.FuenteValor = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);            
            indicador.personalizar();
            // Si no existe el control lo añadimos ahora 
            if (vnuevo)            
                pnlContenido.Controls.Add(indicador);// Añadimos el nuevo control al panel
            else
                indicador.Visible = true;
            
            // Bringing it to the front of the z-order makes it dock after the others. With
            // DerechaAIzquierda, successive calls therefore line up from the right edge toward the
            // left in call order.
            indicador.BringToFront();
        }

        public void Vaciar()
        {
            if (!CheckNombre)
            {
                // The controls are copied to a list first because Clear empties the collection.
                // Each one is disposed only after it has been removed from the panel.
                var vcontroles = pnlContenido.Controls.Cast<Control>().ToList();
                pnlContenido.Controls.Clear();
                foreach (Control ctrl in vcontroles)
                    ctrl.Dispose();
            }
            else
            {
                // Hidden indicators stay in the panel under their names, so CountIndicadores still
                // counts them.
                foreach (Control ctrl in pnlContenido.Controls)
                {
                    ctrl.Visible = false;
                }
            }
        }

        public int CountIndicadores()
        {
            return pnlContenido.Controls.Count;
        }

        public void ActualizarValor(string nombre, Object valor)
        {
            // The lookup by name runs whether or not CheckNombre is set. An unknown name throws
            // instead of adding a new indicator.
            MNIndicador vindicador = pnlContenido.Controls.OfType<MNIndicador>().FirstOrDefault(x => x.Name == nombre);
            if (vindicador == null)
                throw new ArgumentException("El nombre del indicador no existe");
            
            // Concatenating with an empty string gives the object's ToString text, and a null
            // value becomes an empty string.
            vindicador.Valor = valor + "";
            vindicador.personalizar();
        }

        public void SetEnableLayout(bool enable = true)
        {
            // Each call with false should be matched by a call with true. The panel lays itself
            // out again only when its suspensions are resumed.
            if (enable)
                pnlContenido.ResumeLayout();
            else
                pnlContenido.SuspendLayout();
        }
    }
}
