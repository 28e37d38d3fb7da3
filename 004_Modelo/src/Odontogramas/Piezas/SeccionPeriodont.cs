/*
 * Carries the result of Pieza.obtenerSeccionPeriodont; Area and Raiz are nullable, so an
 * unresolved area or root stays null.
 */
namespace Modelo.Odontogramas.Piezas {
    public class SeccionPeriodont {
        public int Cuadrante { get; set; }

        public PiezaGraficaPeriodontograma Pieza { get; set; }
        public PiezaGraficaPeriodontograma Pieza2 { get; set; }
        public PiezaArea? Area { get; set; }
        public PiezaRaiz? Raiz { get; set; }

        public SeccionPeriodont() { }
    }
}
