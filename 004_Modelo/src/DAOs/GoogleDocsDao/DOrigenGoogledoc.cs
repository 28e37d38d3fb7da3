namespace Modelo.DAOs.GoogleDocsDao
{
    /// <summary>
    /// Valores de googledocs.origen (los de ServicioGoogleDocs.origen): serConta son los de
    /// expediente y año, gestion los de cliente.
    /// </summary>
    public enum DOrigenGoogledoc
    {
        serConta = 1,
        gestion = 5
    }
}
