namespace Modelo.Entidades
{
    /// <summary>
    /// Value offered in a user editable combo, keyed by the table and field it fills.
    /// </summary>
    public class combovaloresusu
    {
        public int id { get; set; }
        /// <summary>
        /// tabla asociada
        /// </summary>
        public string tabla { get; set; }
        /// <summary>
        /// campo de la tabla asociada
        /// </summary>
        public string campo { get; set; }
        /// <summary>
        /// texto del combo
        /// </summary>
        public string valor { get; set; }
        /// <summary>
        /// informa de si es un combo bloqueado (solo se puede elegir un elemento de la lista ) o desbloqueado (puedes poner cualquier cosa)
        /// </summary>
        public bool? bloqueado { get; set; }

        /// <summary>
        /// 0 cuando es el que pone el cliente, 1 cuando es el que está en las plantillas.
        /// </summary>
        public string tipo { get; set; }
    }
}
