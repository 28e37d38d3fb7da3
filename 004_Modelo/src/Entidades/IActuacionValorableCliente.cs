/*
 * Pairs emailCliRealizarActuacion, a nullable short, with emailCliRealizarActuacionPlantillaID, a
 * nullable int; both are read-write.
 */
namespace Modelo.Entidades
{
    public interface IActuacionValorableCliente
    {
        short? emailCliRealizarActuacion { get; set; }

        int? emailCliRealizarActuacionPlantillaID { get; set; }

    }
}
