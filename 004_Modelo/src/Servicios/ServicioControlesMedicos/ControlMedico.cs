/*
 * Lists eleven medical control kinds, Resultado through SondaVesical, with explicit values 0 to
 * 10.
 */
namespace Modelo.Servicios.ServicioControlesMedicos
{
    public enum ControlMedico
    {
        Resultado = 0, Cantidad =1, Tension =2, PesoTalla = 3, Diuresis = 4, Sintrom = 5, IngestaSolidos = 6,
        Curas =7, Deposiciones = 8, Sonda = 9, SondaVesical =10
    }
}
