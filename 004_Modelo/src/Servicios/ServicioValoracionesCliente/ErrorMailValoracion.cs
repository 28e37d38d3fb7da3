/*
 * Lists error codes for a valoracion mail: NoError at 0, six specific causes at 1 to 6, and Otros
 * set apart at 100.
 */
namespace Modelo.Servicios.ServicioValoracionesCliente
{
    public enum ErrorMailValoracion
    {
        NoError =0,
        RemitenteVacio = 1,
        DestinatarioVacio = 2,
        IDClienteMNNoEstablecido =3,
        PlantillaCorreoNoEstablecida =4,
        CampoSolicitudValoracionNoEstablecido = 5,
        ErrorSincronizacionTablaDirector = 6,
        Otros = 100
    }
}
