namespace Comun.Configuracion
{
    /// <summary>
    /// Pestañas de los contactos; sólo las pestañas personalizadas se configuran aparte.
    /// </summary>
    public class frmConfigPestañasTrat : frmConfigPestañas
    {
        public frmConfigPestañasTrat(GestorPestañas _gestorPes) : base(_gestorPes)
        {
        }
    }
}
