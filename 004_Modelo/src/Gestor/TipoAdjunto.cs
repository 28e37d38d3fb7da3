/*
 * Twenty-five values numbered 0 to 24 purely by declaration order; blank lines have no effect.
 * Inserting a member shifts every later one, for example moving TratamientosMN off 24.
 */
namespace Modelo.Gestor
{
    public enum TipoAdjunto
    {
        ClienteGeneral,
        Cliente,
        ClienteFormularios,
        ClienteFacturas,
        ClienteHistorialDocumentos,
        ClienteHistorialAdjuntos,

        Tratamientos,

        Expediente,
        ExpedienteHistorialDocumentos,
        ExpedienteHistorialAdjuntos,

        /// <summary>
        /// Colaborador is 10 and Colaborador2 is 11; the numeric suffix in the name is not the
        /// value.
        /// </summary>
        Colaborador,
        Colaborador2,
        Colaborador3,
        Colaborador4,

        Contrario,

        Oportunidad,
        OportunidadAdjunto,

        Articulo,

        Obligacion,

        Poder,

        Vencimiento,
        ClienteMN,
        ExpedienteMN,
        FacturasMN,
        TratamientosMN


    }
}
