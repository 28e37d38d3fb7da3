namespace Comun.ElmeRel.Elementos
{
    /// <summary> Tipos de elementos de configuración que se guardan y restauran (el valor numérico se guarda en las copias) </summary>
    public enum TipoConfiguracionMN
    {
        Config,
        ComboValoresComun,
        ConfigVisualizacion,
        ComboValoresUsu,
        Visualizacion,
        Configuracion,
        Registro,
        Modulos,
        FiltrosConfigUsu,
        Predefinidas,
        TipoFicheroCli,
        AccesosCarcasa,
        GruposCarcasa,
        ConfigGruposCarcasa,
        ConfigAccesosCarcasa,
        ConfigInicioModulos
    }
}
