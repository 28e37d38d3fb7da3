/*
 * Thirty-three values numbered 0 to 32 purely by declaration order. Descriptions appear only on
 * members whose display text adds accents, spaces or words to the name. Comments split the list
 * into groups, but numbering runs straight across them, so inserting into any group shifts every
 * later member.
 */
using System.ComponentModel;

namespace Modelo.Odontogramas
{
    public enum Accion
    {
        [Description("Apicectomía")] Apicectomia,
        Corona,
        Curetaje,
        Endodoncia,
        [Description("Esquelético")] Esqueletico,
        [Description("Obturación")] Obturaciones,
        Perno,
        Sensibilidad,
        Puente,
        Implante,
        [Description("Radiografía")] Radiografia,
        [Description("Sellador Fisuras")] Sellador,
        [Description("Pieza Incluida")] PiezaIncluida,
        Limpieza,
        Movilidad,
        [Description("Extracción")] Extraccion,
        [Description("Flúor")] Fluor,
        Ortodoncia,
        [Description("Prótesis Inferior")] ProtesisInferior,
        [Description("Prótesis Superior")] ProtesisSuperior,
        [Description("Estético")] Estetico,
        [Description("Cirugía")] Cirugia,

        //ACCIONES DE LA VENTANA ODONTOGRAMA

        [Description("Mover Pieza")] MoverPieza,
        Restaurar,
        [Description("Rotar Pieza")] RotarPieza,
        Deshacer,
        Rehacer,
        CambiarTipo,

        //ACCIONES DE LA VENTANA PERIODONTOGRAMA
        Activar,

        //ACCIONES COMUNES
        Periodoncia,
        [Description("Tratamiento Libre")] TratamientoLibre,
        /// <summary>
        /// Ninguna is 31, not 0; the zero value is Apicectomia, so an unset field reads as that
        /// member.
        /// </summary>
        Ninguna,
        [Description("Raíz Endodoncia")] RaizEndodoncia
    }
}
