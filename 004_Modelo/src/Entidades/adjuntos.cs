using Modelo.DAOs.Factorias;
using System.Data;

namespace Modelo.Entidades
{
    /// <summary>
    /// Representa un archivo adjunto.
    /// </summary>
    public class adjuntos : propiedadesAdjun
    {
        /// <summary>
        /// Id del archivo adjunto.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Línea del adjunto pertenecientes a una propiedad del anexo.
        /// </summary>
        public int Linea { get; set; }

        /// <summary>
        /// Descripción para mostrar en las listas.
        /// </summary>
        public string Descripcion { get; set; }

        /// <summary>
        /// Enlace del archivo relativo al directorio virtual del portal que lo alberga.
        /// </summary>
        public string Archivo { get; set; }

        /// <summary>
        /// Id único para las imágenes que son introducidas en el cuerpo del mensaje de un email. Si
        /// contiene un valor, indica que el archivo es dicha imagen, y por el mismo motivo ya no es
        /// añadida como archivo adjunto cuando el email es enviado vía SMTP.
        /// </summary>
        public string ContentID { get; set; }

        public bool oculto { get; set; } = false;

        /// <summary>
        /// Convierte el <see cref="DataRow"/> proporcionado a una instancia del objeto <see cref="adjuntos"/>.
        /// </summary>
        /// <param name="fila"><see cref="DataRow"/> a convertir.</param>
        /// <param name="fillPropiedadesAdjun">Indica si hay que rellenar los campos
        /// del <see cref="propiedadesAdjun"/> adquiridas por <see cref="adjuntos"/>.</param>
        public static adjuntos FromDataRow(DataRow fila, bool fillPropiedadesAdjun = true)
        {
            // Id, Linea and idAdjun use Field<int>, which throws when the column holds DBNull, so
            // rows must always carry them; the text columns map DBNull to null instead.
            adjuntos adjun = new adjuntos();

            adjun.Id            = fila.Field<int>("Id");
            adjun.Linea         = fila.Field<int>("Linea");
            adjun.Descripcion   = FactoriaConexionSqlServer.getNullableString(fila["Descripcion"]);
            adjun.Archivo       = FactoriaConexionSqlServer.getNullableString(fila["Archivo"]);
            adjun.ContentID     = FactoriaConexionSqlServer.getNullableString(fila["ContentID"]);
            // A missing or null oculto column value leaves the attachment visible.
            adjun.oculto        = FactoriaConexionSqlServer.getNullableBool(fila["oculto"])??false;
            adjun.idAdjun       = fila.Field<int>("idAdjun");


            // Pass false when the row lacks the inherited property columns or when they are filled
            // separately, to avoid reading columns that are not there.
            if (fillPropiedadesAdjun)
                FillEntityWithDataRow(adjun, fila);

            return adjun;
        }
    }
}
