using Modelo.Odontogramas.Auxiliar;

namespace Modelo.Odontogramas.Piezas
{
    /// <summary>
    /// Links one chart cell to its graphic tooth and to the crown area or root it covers.
    /// </summary>
    public class SeccionOdont
    {
        public int Cuadrante { get; set; }     //Piezas: 1..8 ;Corona: 1..4 ;Raiz: 1..4    // el 0 es para indicar que esta vacio su valor
        public PiezaGrafica Pieza { get; set; }
        public PiezaGrafica Pieza2 { get; set; }   //cuando la corona es partida mostramos ambas piezas
        public PiezaArea? Area { get; set; }      //arriba
        public PiezaRaiz? Raiz { get; set; }    //Abajo
    }
}
