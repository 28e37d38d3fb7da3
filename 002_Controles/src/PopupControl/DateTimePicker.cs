namespace PopupControl
{
    /// <summary>
    /// Selector de fecha y hora con el calendario desplegable.
    /// </summary>
    public class DateTimePicker : System.Windows.Forms.DateTimePicker
    {
    }
}
