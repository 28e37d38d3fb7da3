/*
 * Builds an entity's text description, optionally preceded by a Spanish article. The article is
 * chosen from the entity's Genero, the plural flag and whether the article is definite.
 * GetDescripcion is the extension-method form and only delegates to Get.
 */
namespace Modelo.Auxiliar.Descripciones
{
    public static class Descripcion
    {
        public static string Get(IDescriptible entidad, bool plural = false, Articulo? articulo = null)
        {
            string descripcion = "";

            if (articulo != null)
                descripcion = descripcion + GetStringArticulo(articulo.Value, entidad.Genero, plural) + " ";

            descripcion = descripcion + entidad.Descripcion;

            return descripcion;
        }

        public static string GetDescripcion(
            this IDescriptible entidadDescriptible,
            bool plural = false,
            Articulo? articulo = null)
        {
            return Get(entidadDescriptible, plural, articulo);
        }

        /// <summary>
        /// Any Articulo other than Determinado takes the indefinite branch. Example: Femenino,
        /// indefinite, plural gives "unas", so Get returns "unas " plus the description.
        /// </summary>
        private static string GetStringArticulo(Articulo articulo, Genero genero, bool plural)
        {
            switch (genero)
            {
                case Genero.Femenino:
                    if (articulo == Articulo.Determinado) return plural ? "las" : "la";
                    else return plural ? "unas" : "una";

                case Genero.Masculino:
                    if (articulo == Articulo.Determinado) return plural ? "los" : "el";
                    else return plural ? "unos" : "un";

                case Genero.Neutro:
                    if (articulo == Articulo.Determinado) return plural ? "los" : "lo";
                    else return plural ? "unos" : "un";

                // An unmatched gender gives an empty article, but Get still appends the space, so
                // the result then begins with a blank.
                default:
                    return "";
            }
        }
    }
}
