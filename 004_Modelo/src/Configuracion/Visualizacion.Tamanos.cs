namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        /// <summary>
        /// Columnas que ocupa un campo en su panel (MNCampo.ColumnasQueOcupa). Todas se recorta al
        /// número de columnas del panel.
        /// </summary>
        public static class TamColum
        {
            public const int Normal = 1;
            public const int Todas = int.MaxValue;
        }

        /// <summary>
        /// Filas que ocupa un campo en su panel (MNCampo.FilasQueOcupa).
        /// </summary>
        public static class TamFila
        {
            public const int Normal = 1;
            public const int Alto = 2;
            public const int Muyalto = 3;
        }
    }
}
