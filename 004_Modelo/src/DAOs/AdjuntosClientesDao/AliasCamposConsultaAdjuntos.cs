/*
 * Each property names one output column for one attachment origin. The prefix before the
 * underscore is the origin. Every property starts from one of the shared constants, so all origins
 * report the same column names until a caller overrides a single property. Overriding one origin's
 * property does not affect the others. The class holds only names, with no logic, so a caller sets
 * the properties it needs before the query text is built.
 */
namespace Modelo.DAOs.AdjuntosClientesDao
{
    /// <summary>
    /// Nombres de columna de obtenerConsultaSQLAdjuntos cuando no se estandarizan los campos, por
    /// origen de los adjuntos. Por defecto son los nombres clásicos (fecha, Linea2, lineaactu,
    /// dfechaactuacion, nombre); con campos estandarizados no se usan.
    /// </summary>
    public class AliasCamposConsultaAdjuntos
    {
        /// <summary>
        /// These constants are the single source of the default aliases. Changing one changes the
        /// default of every property initialised from it, while setting a property on an instance
        /// changes only that origin.
        /// </summary>
        public const string FECHAACTUACION = "dfechaactuacion";
        public const string LINEA = "lineaactu";
        public const string FECHADCTO = "fecha";
        public const string LINEADCTO = "Linea2";
        public const string NOMBRECARTA = "nombre";
        public const string IDADJUNTO = "idAdjunto";

        /// <summary>
        /// The cliadjun origin exposes only a document-date alias here, so it carries no action
        /// date, line or letter-name column of its own.
        /// </summary>
        public string cliadjun_fechadcto { get; set; } = FECHADCTO;

        public string cliimagedcto_fechaactuacion { get; set; } = FECHAACTUACION;
        public string cliimagedcto_lineaactu { get; set; } = LINEA;
        public string cliimagedcto_fechadcto { get; set; } = FECHADCTO;
        public string cliimagedcto_lineadcto { get; set; } = LINEADCTO;

        public string expadjun_fechaactuacion { get; set; } = FECHAACTUACION;
        public string expadjun_lineaactu { get; set; } = LINEA;
        public string expadjun_fechadcto { get; set; } = FECHADCTO;
        public string expadjun_lineadcto { get; set; } = LINEADCTO;
        /// <summary>
        /// Within this class, IDADJUNTO is the default of this property alone; every other origin
        /// uses only the five classic names.
        /// </summary>
        public string expadjun_idadjun { get; set; } = IDADJUNTO;

        public string expimagedcto_fechaactuacion { get; set; } = FECHAACTUACION;
        public string expimagedcto_linea { get; set; } = LINEA;
        public string expimagedcto_fechadcto { get; set; } = FECHADCTO;
        public string expimagedcto_lineadcto { get; set; } = LINEADCTO;

        public string opor_fechaactuacion { get; set; } = FECHAACTUACION;
        public string opor_linea { get; set; } = LINEA;
        public string opor_fechadcto { get; set; } = FECHADCTO;
        public string opor_lineadcto { get; set; } = LINEADCTO;
        public string opor_nombrecarta { get; set; } = NOMBRECARTA;

        public string clioblig_fechaactuacion { get; set; } = FECHAACTUACION;
        public string clioblig_linea { get; set; } = LINEA;
        public string clioblig_fechadcto { get; set; } = FECHADCTO;
        public string clioblig_lineadcto { get; set; } = LINEADCTO;
        public string clioblig_nombrecarta { get; set; } = NOMBRECARTA;

        /// <summary>
        /// The clivto origin has no action-date or action-line alias. It exposes only the document
        /// date, its id column and the letter name.
        /// </summary>
        public string clivto_fechadcto { get; set; } = FECHADCTO;
        public string clivto_idadjunto { get; set; } = LINEADCTO;
        public string clivto_nombrecarta { get; set; } = NOMBRECARTA;

        /// <summary>
        /// The property is called fecha but defaults to FECHADCTO, the same document-date alias the
        /// other origins use.
        /// </summary>
        public string socieadjunto_fecha { get; set; } = FECHADCTO;
        public string socieadjunto_nombrecarta { get; set; } = NOMBRECARTA;

        public string documentos_fechaactuacion { get; set; } = FECHAACTUACION;
        public string documentos_fechadcto { get; set; } = FECHADCTO;
        public string documentos_lineadcto { get; set; } = LINEADCTO;
        public string documentos_nombrecarta { get; set; } = NOMBRECARTA;
    }
}
