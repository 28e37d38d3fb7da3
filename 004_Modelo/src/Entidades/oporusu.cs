namespace Modelo.Entidades
{
    /// <summary>
    /// Row de la tabla de Oportunidades Operarios de TDS.
    /// </summary>
    public class oporusu
    {
        /// <summary>Código de la oportunidad</summary>
        public int icodopor { get; set; }
        /// <summary>Código del operador</summary>
        public int icodsubusu { get; set; }
	    /// <summary>Comisión del operador en la oportunidad</summary>
        public float? porcentaje { get; set; }
        
    }
}
