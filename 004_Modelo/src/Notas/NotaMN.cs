/*
 * Holds a note's text, visibility and label, and stores its zero-based index i in Key as "tabNota"
 * plus i+1; GetPosNota turns that Key back into the index.
 */
namespace Modelo.Notas
{
    public class NotaMN
    {
        
        #region Propiedades

        
        public string Texto { get; set; }
        public bool Visible { get; set; }

        public string Etiqueta { get; set; }

        public string Key { get; set; }

        public string Tag { get; set; }

        #endregion
        #region Constructor

        public NotaMN(string textoNota, bool notaVisible, string etiquetaNota, int i = 0)
        {
            Texto = textoNota;
            Visible = notaVisible;
            Etiqueta = etiquetaNota;
            // For example, i = 2 gives "tabNota3".
            Key = "tabNota"+ (i + 1).ToString();
        }
        #endregion Constructor
        public int GetPosNota() 
        {
            // The prefix is removed whatever its case, so "TabNota3" yields 2; leftover text that
            // is not an integer makes Convert.ToInt32 throw.
            int posNota = System.Convert.ToInt32(Key.ToLower().Replace("tabnota", "")) - 1;
            // A key such as "tabNota0" gives -1, which is clamped to 0.
            return (posNota<0)? 0 : posNota;
        }
    }
}
