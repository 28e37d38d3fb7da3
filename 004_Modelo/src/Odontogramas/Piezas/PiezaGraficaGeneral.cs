/*
 * Abstract base for a drawn dental piece: it wraps a Pieza, which only subclasses can assign, and
 * forwards its number, text and disabled flag, while subclasses supply the image, size, margins
 * and preview state.
 */
using Modelo.Odontogramas;
using Modelo.Odontogramas.Piezas;
using System.Drawing;

namespace Modelo.Odontogramas.Piezas {
    public abstract class PiezaGraficaGeneral {
        public Pieza Pieza { get; protected set; }
        /// <summary>
        /// A value of -1 here, or an empty Texto, means no Pieza is assigned; the Texto and
        /// Deshabilitada setters need one.
        /// </summary>
        public int Numero { get { return Pieza == null ? -1 : Pieza.Numero; } }
        public int NumeroAdulto { get { return Pieza == null ? -1 : Pieza.NumeroAdulto; } }

        public string Texto {
            get { return Pieza == null ? "" : Pieza.Texto; }
            set { Pieza.Texto = value; }
        }

        public Point Ubicacion { get; set; }
        public bool Deshabilitada { get { return (Pieza != null) && Pieza.Deshabilitada; } set { Pieza.Deshabilitada = value; } }

        public abstract Bitmap Imagen { get; set; }
        public abstract bool PrevisualizacionActivada { get; set; }
        public abstract void cargarImagenInicial();
        public abstract int MargenVertical { get; }
        public abstract int MargenLateralImagen { get; }
        public abstract int Ancho { get; set; }
        public abstract int Alto { get; set; }
    }
}
