namespace Comun.Seleccion
{
    /// <summary> Fichas entre las que se buscan los contactos a seleccionar </summary>
    public enum ModoSeleccionContactos
    {
        Todos,
        SoloFichaCliente,
        SoloFichaExpediente,
        SoloFichaContrario,
        SoloFichaAbogado,
        SoloFichaColaboradores,
        SoloFichaOrganismo,
        SoloFichaProcurador,
        SoloFichaPerito,
        SoloFichaBanco,
        SoloFichaPersoX
    }

    /// <summary> Ficha a la que pertenecen los contactos que se muestran </summary>
    public enum ModoVisualizacionContactos
    {
        Cliente,
        Expediente,
        ActuacionCliente,
        ActuacionExpediente,
        Contrario,
        Abogado,
        Colaborador,
        Organismo,
        Procurador,
        Perito,
        Banco,
        Notaría,
        Juzgado,
        GenericoFicheros
    }
}
