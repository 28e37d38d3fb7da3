using System.Drawing;

namespace Controles.IxraLix
{
    /// <summary>
    /// Elemento de MNComboBoxImage: una imagen y el valor cuyo texto se muestra a su lado.
    /// </summary>
    public class ComboBoxItemImage
    {
        public ComboBoxItemImage() { }

        public ComboBoxItemImage(object value, Image image)
        {
            Value = value;
            Image = image;
        }

        public object Value { get; set; }
        public Image Image { get; set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }
}
