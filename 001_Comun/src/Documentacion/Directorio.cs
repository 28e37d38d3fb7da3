using System.IO;

namespace Comun.Documentacion
{
    /// <summary>
    /// Directorios de trabajo de la documentación: plantillas, carpeta de la empresa y carpeta del programa.
    /// </summary>
    public class Directorio
    {
        public string Plantillas { get; private set; }
        public string Usu { get; private set; }
        public string Programa { get; private set; }
        public string Adjuntos => Path.Combine(Usu, "Mail", "Adjuntos");

        public Directorio(string plantillas, string usu, string programa)
        {
            Plantillas = plantillas;
            Usu = usu;
            Programa = programa;
        }
    }
}
