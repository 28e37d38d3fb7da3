/*
 * Selects which attachment and document sources a query includes, with one source per value from 0
 * to 30. The sources span clients, expedientes, history, opportunities, mail, links, internal
 * documents and OneDrive.
 */
namespace Modelo.Servicios.ServicioPropiedadesAdjun
{
    public enum IncluyeAdjuntosEnConsulta
    {
        AdjuntosCliente = 0,
        HistorialClienteAdjuntos = 1,
        HistorialClienteDocumentos = 2,
        AdjuntosOportunidades = 3,
        AdjuntosOblicaciones = 4,
        AdjuntosPoderes = 5,
        AdjuntosVencimientos = 6,
        AdjuntosSocial = 7,
        AdjuntosExpedientes = 8,
        HistorialExpedienteAdjuntos = 9,
        HistorialExpedienteDocumentos = 10,
        AdjuntosCorreo = 11,
        AdjuntosLinksCliente = 12,
        AdjuntosDocInterna = 13,
        DocsMN = 14,
        AdjuntosContrario = 15,
        AdjuntosFicheroPerso = 16,
        OportunidadesAdjuntos = 17,
        OportunidadesDocumentos = 18,
        OportunidadesCuentasAdjuntos = 19,
        OportunidadesCuentasDocumentos = 20,
        AdjuntosArticulosCliente = 21,
        Documentos = 22,
        HistorialFaseExpedienteAdjuntos = 23,
        Todo = 24,
        OneDrive = 25,
        AdjuntosExpedientesFacturas = 26,
        AdjuntosExpedientesCuentas = 27,
        AdjuntosExpedientesProformas = 28,
        AdjuntosExpedientesCobros = 29,
        AdjuntosPrevias = 30
    }
}
