namespace Modelo.Entidades
{
    /// <summary>
    /// Values follow declaration order from 0.
    /// </summary>
    public enum TipoColumna
    {
        /// <summary>
        /// New column types belong at the end so existing numbers stay fixed.
        /// </summary>
        Text,

        CheckBox,

        Hour,

        Image,

        Values,

        Time,

        Date,

        Mail,

        Money,

        Decimal,

        Age, 

        Color, 

        Nota,

        Adjuntos,

        Documentos,

        Porciento,

        Entero,

        ValorPerfil,

        Links,

        RtfATexto,

        ImagePrincipal,

        TiempoTranscurrido

    }
}
