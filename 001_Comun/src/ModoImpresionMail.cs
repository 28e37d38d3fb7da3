namespace Comun
{
    /// <summary> Forma de imprimir un correo desde GestorImpresion </summary>
    public enum ModoImpresionMail
    {
        ImpresionRapida,
        ConDialogo,
        ConDialogoYVistaPrevia
    }
}
