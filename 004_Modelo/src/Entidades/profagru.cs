namespace Modelo.Entidades {//no cambiar por Modelo.DAOs.Entidades!!!
    /// <summary>
    /// Grouping totals for pro forma documents; it adds nothing to the base.
    /// </summary>
    public class profagru : IAgru
    {
    }
}
