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

        TiempoTranscurrido,

        /// <summary>
        /// Other names for Date and Text (6 and 0); new column types go before these two, since a member
        /// placed after them would be numbered on from Text.
        /// </summary>
        Fecha = Date,

        Texto = Text

    }
}
