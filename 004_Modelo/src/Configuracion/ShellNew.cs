namespace Modelo.Configuracion
{
    /// <summary>
    /// Tipo de documento que el explorador de Windows ofrece en "Nuevo" para una extensión.
    /// </summary>
    public class ShellNew
    {
        public string Extension { get; private set; }
        /// <summary>
        /// Nombre del programa asociado a la extensión.
        /// </summary>
        public string Nombre { get; private set; }
        /// <summary>
        /// El documento nuevo se crea vacío.
        /// </summary>
        public bool NullFile { get; private set; }
        /// <summary>
        /// Plantilla con la que se crea el documento nuevo, si la tiene.
        /// </summary>
        public string PlantillaNuevoDoc { get; private set; }

        public ShellNew(string extension)
        {
            Extension = extension;
            Nombre = Registro.ObtenerProgramaExtension(extension);
            string plantilla;
            if (Registro.ObtenerArchivoNuevaExtension(extension, out plantilla))
            {
                NullFile = string.IsNullOrEmpty(plantilla);
                PlantillaNuevoDoc = plantilla;
            }
        }
    }
}
