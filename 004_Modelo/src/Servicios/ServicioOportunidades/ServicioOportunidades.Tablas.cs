namespace Modelo.Servicios.ServicioOportunidades
{
    public partial class ServicioOportunidades
    {
        /// <summary>
        /// Tabla de combovalores de los tipos de cada clase de oportunidad: tareas en oporcliserv,
        /// pedidos en oporclipedido y el resto en oporcli.
        /// </summary>
        public static string tablaCombovalores(TipoOportunidad tipo)
        {
            switch (tipo)
            {
                case TipoOportunidad.Tareas:
                    return "oporcliserv";
                case TipoOportunidad.Pedidos:
                    return "oporclipedido";
                default:
                    return "oporcli";
            }
        }
    }
}
