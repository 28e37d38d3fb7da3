using Microsoft.Office.Interop.Word;

namespace Modelo.PlantillasWord
{
    // Clase de 2 atributos que almacenará el Índice del campo y el nombre del campo a reemplazar en el word
    public class CampoWordInterop : CampoWord
    {
        /// <summary>
        /// Values are read live from the Word field, so it must stay valid while this object is
        /// used.
        /// </summary>
        private Field campo = null;

        // Constructor de la clase Interop.
        public CampoWordInterop(Field campo)
        {
            this.campo = campo;
        }

        /// <summary>
        /// Index and code text come from the Word field itself and cannot be set here.
        /// </summary>
        public override int indice { get { return campo.Index; } set { throw new System.NotSupportedException(); } }
        public override string nombre { get { return campo.Code.Text; } set { throw new System.NotSupportedException(); } }
    }
}
