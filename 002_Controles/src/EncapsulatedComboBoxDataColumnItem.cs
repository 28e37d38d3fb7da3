namespace Controles
{
    /// <summary>
    /// Opción de una columna desplegable: Value es el valor guardado y Tag el texto que se
    /// muestra.
    /// </summary>
    public class EncapsulatedComboBoxDataColumnItem
    {
        public EncapsulatedComboBoxDataColumnItem(object valor)
        {
            Value = valor;
            Tag = valor == null ? string.Empty : valor.ToString();
        }

        public object Value { get; set; }
        public string Tag { get; set; }
    }
}
