/*
 * Split container whose PosicionPanel2 setter turns a position value into an orientation and
 * collapsed panels, and which keeps the splitter distance in the registry under ClaveRegistro.
 * Every SplitterMoved saves two values: a general one and one keyed by the current position.
 * CargarRegistroPosicionSplitter reads either one back, and the cargandoRegistro flag keeps that
 * load from being saved again. Nothing is read or written while ClaveRegistro is empty.
 */
using System;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// SplitContainer del estilo MNStyle: la posición del segundo panel se elige con PosicionPanel2 y la distancia del separador
    /// se guarda en el registro bajo ClaveRegistro.
    /// </summary>
    public class MNSplitContainer : SplitContainer
    {
        private const string CLAVE_DISTANCIA = "SplitterDistance";

        public enum EPosicionPanel2
        {
            Ninguna,
            Abajo,
            Derecha,
            Superior,
            Inferior,
            Oculto,
            Colapsado,
            Expandido,
            Entreambos,
            Panel2,
            /// <summary>
            /// The lowercase names and Expandida are aliases that share the value of the name they
            /// are set to.
            /// </summary>
            abajo = Abajo,
            horizontal = Abajo,
            vertical = Derecha,
            oculto = Oculto,
            Expandida = Expandido
        }

        private EPosicionPanel2 _posicionPanel2 = EPosicionPanel2.Ninguna;
        private bool cargandoRegistro = false;

        public string ClaveRegistro { get; set; }

        public EPosicionPanel2 PosicionPanel2
        {
            get { return _posicionPanel2; }
            set
            {
                _posicionPanel2 = value;
                // Oculto and Colapsado only collapse panel 2, and Panel2 only collapses panel 1;
                // both leave the orientation as it was. Ninguna changes nothing.
                switch (value)
                {
                    case EPosicionPanel2.Abajo:
                    case EPosicionPanel2.Inferior:
                    case EPosicionPanel2.Superior:
                        Orientation = Orientation.Horizontal;
                        Panel1Collapsed = false;
                        Panel2Collapsed = false;
                        break;
                    case EPosicionPanel2.Derecha:
                    case EPosicionPanel2.Entreambos:
                        Orientation = Orientation.Vertical;
                        Panel1Collapsed = false;
                        Panel2Collapsed = false;
                        break;
                    case EPosicionPanel2.Oculto:
                    case EPosicionPanel2.Colapsado:
                        Panel2Collapsed = true;
                        break;
                    case EPosicionPanel2.Expandido:
                        Panel1Collapsed = false;
                        Panel2Collapsed = false;
                        break;
                    case EPosicionPanel2.Panel2:
                        Panel1Collapsed = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Coloca el separador en la distancia guardada en el registro; con porPosicion, en la guardada para la PosicionPanel2 actual.
        /// </summary>
        public void CargarRegistroPosicionSplitter(bool porPosicion = false)
        {
            if (string.IsNullOrEmpty(ClaveRegistro)) return;
            int distancia;
            string nombre = porPosicion ? CLAVE_DISTANCIA + _posicionPanel2 : CLAVE_DISTANCIA;
            // A missing, non-numeric or non-positive value leaves the splitter where it is.
            if (!int.TryParse(Auxiliar.Registro.leerClave(ClaveRegistro, nombre), out distancia) || distancia <= 0) return;
            int total = Orientation == Orientation.Horizontal ? Height : Width;
            // Only distances strictly inside the free range are applied: a height of 300 with both
            // minimum sizes at 25 accepts 26 to 274.
            if (distancia <= Panel1MinSize || distancia >= total - Panel2MinSize) return;
            // Keeps GuardarRegistroPosicionSplitter from writing while the loaded value is
            // applied; the finally block clears the flag even if the assignment throws.
            cargandoRegistro = true;
            try { SplitterDistance = distancia; }
            finally { cargandoRegistro = false; }
        }

        public MNSplitContainer()
        {
            SplitterMoved += GuardarRegistroPosicionSplitter;
        }

        private void GuardarRegistroPosicionSplitter(object sender, SplitterEventArgs e)
        {
            // Created is false before the handle exists, so moves during initialization are not
            // saved.
            if (cargandoRegistro || string.IsNullOrEmpty(ClaveRegistro) || !Created) return;
            Auxiliar.Registro.modificarClave(ClaveRegistro, CLAVE_DISTANCIA, SplitterDistance.ToString());
            // The second key appends the position name; CargarRegistroPosicionSplitter reads it
            // when porPosicion is true.
            Auxiliar.Registro.modificarClave(ClaveRegistro, CLAVE_DISTANCIA + _posicionPanel2, SplitterDistance.ToString());
        }
    }
}
