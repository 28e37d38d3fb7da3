/*
 * Lists table kinds with implicit values: ttCliente is 0 and each later member adds one, so
 * ttPerso1 is 18 and ttHistorial is 35. Inserting a member shifts every value after it.
 */
namespace Modelo.Servicios.ServicioPermisos
{
    public enum TipoTabla
    {
        ttCliente = 0, ttPotencial,ttTercero, ttAlumno, ttPaciente, ttMutua, ttProveedor, ttMascota,ttCompania,ttTrabajador,
        ttContrario, ttAbogado, ttProcurador, ttColaborador, ttOrganismo,ttContacto,ttJuzgado,ttBanco, ttPerso1,ttPerso2,
        ttPerso3,ttPerso4, ttPerso5, ttPerso6, ttPerso7, ttPerso8, ttPerso9, ttPerso10, ttVoluntario, ttFinanciador, ttTerceraEdad,
        ttPerito, ttTaller, ttAsegurado, ttExpediente, ttHistorial
    }
}
