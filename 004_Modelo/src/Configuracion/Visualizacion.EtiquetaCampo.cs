namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        public static partial class VisualizacionFicha
        {
            /// <summary>
            /// Cambia la etiqueta del campo en la definición de los datos generales de la ficha
            /// (datosGenerales), para que los paneles que se creen después la muestren ya cambiada.
            /// La etiqueta guardada (etiexcel) la actualiza quien llama.
            /// </summary>
            public static void modificarEtiquetaCampo(CamposFicha campo, string etiqueta)
            {
                Modelo.Entidades.CampoFicha definicion;
                if (datosGenerales.TryGetValue(campo, out definicion) && definicion != null)
                    definicion.etiqueta = etiqueta;
            }
        }
    }
}
