/*
 * Adds four Boolean settings with public setters to the partial config class. Each starts false.
 */
namespace Modelo.Entidades
{
    public partial class config
    {
        public bool bImprimirAgendaCompacta { get; set; }
        public bool bMostrarCitasTodoElDia { get; set; }
        public bool bMostrarIconoTipoPlazo { get; set; }
        public bool bMostrarCobroPendienteAgenda { get; set; }
    }
}
