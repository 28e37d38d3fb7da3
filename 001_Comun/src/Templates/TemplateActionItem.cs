/*
 * Describes one pending change to a template section: the kind of action plus whatever geometry,
 * image path, text or format it carries. Id and Action are fixed at construction. The other
 * members are mutable and keep their defaults (0 or null) unless a caller sets them.
 */
namespace Comun.Templates
{
    public enum TemplateAction
    {
        Crear,
        Mover,
        Eliminar,
        AsignarImagen,
        QuitarImagen,
        Focus,
        CambiarTexto,
        CambiarFormato
    }

    /// <summary> Cambio pendiente sobre una sección de la plantilla (Id: clave de la sección) </summary>
    public class TemplateActionItem
    {
        public string Id { get; private set; }
        public TemplateAction Action { get; private set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Path { get; set; }
        public string Text { get; set; }
        public string Format { get; set; }

        public TemplateActionItem(string id, TemplateAction action)
        {
            Id = id;
            Action = action;
        }
    }
}
