namespace Modelo.Entidades
{
    public partial class config
    {
        public bool bImprimirAgendaCompacta { get; set; }
    }
}
