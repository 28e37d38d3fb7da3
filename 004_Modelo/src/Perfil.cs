using Modelo.Entidades;

namespace Modelo
{
    public static class Perfil
    {
        /// <summary>
        /// Tipos de consulta de los gestores (los de consulta.ETipoConsulta): TIPO_HISTORICO las
        /// consultas agrupadas del historial y TIPO_ALERTA las sugerencias.
        /// </summary>
        public enum tipoConsulta
        {
            TIPO_ALERTA = (int)consulta.ETipoConsulta.Sugerencia,
            TIPO_HISTORICO = (int)consulta.ETipoConsulta.AgrupadasHistorial
        }
    }
}
