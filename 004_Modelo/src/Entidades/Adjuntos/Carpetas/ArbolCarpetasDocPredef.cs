namespace Modelo.Entidades.Adjuntos.Carpetas
{
    /// <summary>
    /// A predefined document folder tree (table ArbolCarpetasDocPredef). origen says what kind of
    /// record it is for; tipo is the case type (or client kind) it applies to, -1 meaning every
    /// type. Its folders are carpetasDoc rows whose idArbolPredef is this id; the root one has no
    /// parent.
    /// </summary>
    public class ArbolCarpetasDocPredef
    {
        public enum Origen
        {
            Expediente = 0,
            Cliente = 1
        }

        public const int TODOS_LOS_TIPOS = -1;

        public int id { get; set; }
        public Origen origen { get; set; }
        public int tipo { get; set; }
    }
}
