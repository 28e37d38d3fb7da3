// Namespaces that GestorDorneTec names in using directives and whose types it does not use.
namespace Modelo.DAOs.Interfaces { }
namespace Modelo.DAOs.Mysql { }
namespace Modelo.InformesPlantilla.Utilidades { }

namespace Modelo.Auxiliar.DorneTec
{
    /// <summary>
    /// Tipo de la consulta (consulta.tipoconsulta).
    /// </summary>
    public enum TipoConsulta
    {
        Seguimiento = 9
    }

    /// <summary>
    /// Gestor de consultas (consulta.idtipogestor): el control del historial es el gestor 1.
    /// </summary>
    public enum TipoGestor
    {
        Expedientes = 1
    }

    /// <summary>
    /// Orden de la consulta (consulta.tipoOrden), los valores de System.Data.SqlClient.SortOrder.
    /// </summary>
    public enum TipoOrden
    {
        Descendente = (int)System.Data.SqlClient.SortOrder.Descending
    }

    /// <summary>
    /// Periodo de fechas de la consulta (consulta.periodo), tras los de consulta.TipoPeriodo.
    /// </summary>
    public enum PeridoFechas
    {
        Todos = 16
    }

    /// <summary>
    /// Columnas (gestorcolumna) del control del historial que llevan las consultas de DorneTec.
    /// </summary>
    public enum ColumnasControlHistorial
    {
        LegalSier,
        CodCli,
        NombreCli,
        RefCiaMasiva,
        NumExpediente,
        Codusu,
        FechaAccion,
        Actuacion,
        Origen,
        Importe,
        Saldo
    }
}
