/*
 * Lists six template tables, CONSULTA through HISTORIAL, with fixed values 0 to 5.
 */
namespace Modelo.Plantillas
{
    public enum tablaPlantilla
    {
        CONSULTA = 0, CLIENTES= 1, EXPEDIENTES = 2, FACTURAS = 3, EMPRESA = 4, HISTORIAL = 5
    }
}
