namespace Modelo.PlantillasWord
{
    /// <summary>
    /// Common shape for a template field so both document back ends can be used the same way.
    /// </summary>
    public abstract class CampoWord
    {
        public abstract int indice { get; set; }
        public abstract string nombre { get; set; }
    }

    // Clase de 2 atributos que almacenará el Índice del campo y el nombre del campo a reemplazar en el word
    public class CampoWordDevExpress : CampoWord
    {
        // Constructor de la clase DevExpress
        public CampoWordDevExpress(int indice, string nombre)
        {
            this.indice = indice;
            this.nombre = nombre;
        }

        public override int indice { get; set; }
        public override string nombre { get; set; }
    }
}
