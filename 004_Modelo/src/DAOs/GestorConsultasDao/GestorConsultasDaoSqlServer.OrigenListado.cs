namespace Modelo.DAOs.GestorConsultasDao
{
    public partial class GestorConsultasDaoSqlServer
    {
        /// <summary>
        /// Desde dónde se pide un listado o una exportación.
        /// </summary>
        public enum OrigenListado
        {
            Ninguno,
            Agenda,
            Gestor,
            Imprimir,
            Informe,
            Listado,
            ListadosPersonalizados,
            Personalizado,
            Plantilla,
            FILTRADO,
            NINGUNO = Ninguno
        }
    }
}
