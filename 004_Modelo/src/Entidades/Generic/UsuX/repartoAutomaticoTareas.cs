namespace Modelo.Entidades.Generic.UsuX
{
    /// <summary>
    /// Regla de reparto automático de tareas: tipos y etapas (entre comillas, separados por comas) de
    /// las tareas que se reparten, trabajadores por orden (códigos separados por '|') y el máximo de
    /// tareas que cada uno puede tener en las etapas de límite.
    /// </summary>
    public class repartoAutomaticoTareas
    {
        public int id { get; set; }
        public string tipos { get; set; }
        public string etapas { get; set; }
        public string etapasMaxTareas { get; set; }
        public short? numMaxTareas { get; set; }
        public string usuarios { get; set; }
    }
}
