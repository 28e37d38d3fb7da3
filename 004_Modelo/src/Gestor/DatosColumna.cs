/*
 * Value type with four public fields, copied whole on each assignment as with any struct.
 */
namespace Modelo.Gestor
{
    public struct DatosColumna
    {
        public string Campo;
        public string Texto;
        public int Ancho;
        public string Tipo;
    }
}
