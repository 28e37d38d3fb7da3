namespace Comun.Auxiliar
{
    /// <summary> Origen de los valores de un combo editable (MNComboBoxEditable) </summary>
    public enum TipoComboEditable
    {
        ComboValores,
        ComboValoresRamo,
        Fichero
    }
}
