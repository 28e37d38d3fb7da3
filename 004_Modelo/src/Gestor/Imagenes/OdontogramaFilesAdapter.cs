/*
 * Adapts the attachments of one odontogram, fetched through the attachments service, to the
 * FilesAdapter contract. listFiles turns each returned row into an ImageData, resolves its
 * absolute path and stores the row's key columns in Keys. updateImageInfo and deleteImageInfo read
 * those keys back, so they expect ImageData built by listFiles or carrying the same keys. Only
 * rows whose tabla is "cliimage" can be changed; any other table throws. getType always returns
 * "0" with no parameters, so addImage never takes its early empty return for this adapter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using static Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos;
using Modelo.Servicios.ServicioAdjuntos;
using Modelo.Configuracion;
using Modelo.Entidades;

namespace Modelo.Gestor.Imagenes
{
    public class OdontogramaFilesAdapter : FilesAdapter
    {
        /// <summary>
        /// Identifies whose attachments listFiles fetches; fixed at construction.
        /// </summary>
        private int idOntograma;
        private ServicioAdjuntos servicio;

        public OdontogramaFilesAdapter(string instancia, int numEmpresa, int idOntograma) : base(instancia, numEmpresa)
        {
            this.idOntograma = idOntograma;
            this.servicio = Factorias.Servicios.ServicioAdjuntos;
        }

        public override List<ImageData> listFiles()
        {
            List<ImageData> resultado = new List<ImageData>();
            DataTable fichas = servicio.obtenerAdjuntosOdontograma(Instancia, NumEmpresa, idOntograma);

            foreach (DataRow row in fichas.Rows)
            {
                ImageData file = new ImageData();
                // A null lineadcto becomes 0 here, while Keys keeps the original null.
                file.Number = FactoriaConexionSqlServer.getNullableInt(row["lineadcto"]) ?? 0;
                // Prefers fechaftp and falls back to fechadcto; if fechadcto is also DBNull the
                // unboxing cast throws InvalidCastException.
                file.Date = FactoriaConexionSqlServer.getNullableDateTime(row["fechaftp"]) ?? (DateTime)row["fechadcto"];
                file.Title = FactoriaConexionSqlServer.getNullableString(row["titulo"]);
                file.Description = FactoriaConexionSqlServer.getNullableString(row["sactuacion"]);
                file.Source = Factorias.Servicios.ServicioAdjuntos.obtenerTipoCarpeta(FactoriaConexionSqlServer.getNullableString(row["origen"]));
                file.tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(row);
                file.RelativePath = FactoriaConexionSqlServer.getNullableString(row["nombrecarta"]);
                // Source and tipoRuta come from the same row and, with nombrecarta, pick the
                // configured directory the relative path is joined to.
                file.AbsolutePath = getAbsolutePath(file.RelativePath, file.Source, file.tipoRuta);

                file.Title2 = FactoriaConexionSqlServer.getNullableString(row["titulo2"]);
                file.Title3 = FactoriaConexionSqlServer.getNullableString(row["titulo3"]);
                file.Title4 = FactoriaConexionSqlServer.getNullableString(row["titulo4"]);
                file.Category1 = FactoriaConexionSqlServer.getNullableString(row["campo1"]);
                file.Category2 = FactoriaConexionSqlServer.getNullableString(row["campo2"]);
                file.Category3 = FactoriaConexionSqlServer.getNullableString(row["campo3"]);
                file.Category4 = FactoriaConexionSqlServer.getNullableString(row["campo4"]);
                file.DocType = FactoriaConexionSqlServer.getNullableString(row["tipodocumento"]);
                file.Fase = FactoriaConexionSqlServer.getNullableString(row["fase"]);
                // A null clasificacion is stored as 0.
                file.Clasification = FactoriaConexionSqlServer.getNullableInt(row["clasificacion"]) ?? 0;

                // These keys locate the record later; update and delete unbox the int and DateTime
                // ones, so a null value there makes the cast throw.
                file.Keys = new Dictionary<string, object>();
                file.Keys.Add("icodcli", (FactoriaConexionSqlServer.getNullableInt(row["icodcli"])));
                file.Keys.Add("lineadcto", (FactoriaConexionSqlServer.getNullableInt(row["lineadcto"])));
                file.Keys.Add("fechadcto", (FactoriaConexionSqlServer.getNullableDateTime(row["fechadcto"])));
                file.Keys.Add("linea", (FactoriaConexionSqlServer.getNullableInt(row["linea"])));
                file.Keys.Add("fechaactuacion", (FactoriaConexionSqlServer.getNullableDateTime(row["fechaactuacion"])));
                file.Keys.Add("tabla", (FactoriaConexionSqlServer.getNullableString(row["tabla"])));


                resultado.Add(file);
            }
            return resultado;
        }

        public override void updateImageInfo(ImageData image)
        {
            // A missing key in Keys throws KeyNotFoundException before the table check is reached.
            string tabla = (string)image.Keys["tabla"];
            int icodcli = (int)image.Keys["icodcli"];
            int lineadcto = (int)image.Keys["lineadcto"];
            DateTime fechadcto = (DateTime)image.Keys["fechadcto"];
            // linea and fechaactuacion are read only for cliimage, where they join the other keys
            // to find the client history record.
            if (tabla == "cliimage")
            {
                int linea = (int)image.Keys["linea"];
                DateTime fechaactuacion = (DateTime)image.Keys["fechaactuacion"];
                // The stored record is looked up first and only the editable fields are
                // overwritten, so other columns keep their saved values; Title is written into
                // descripcion.
                cliimage img = servicio.buscarAdjuntoHistorialClientes(Instancia, NumEmpresa, icodcli, linea, fechaactuacion, lineadcto, fechadcto);
                img.descripcion = image.Title;

                img.titulo2 = image.Title2;
                img.titulo3 = image.Title3;
                img.titulo4 = image.Title4;
                img.fase = image.Fase;
                img.tipodocumento = image.DocType;
                img.campo1 = image.Category1;
                img.campo2 = image.Category2;
                img.campo3 = image.Category3;
                img.campo4 = image.Category4;
                img.fechaFTP = image.Date;
                img.clasificacion = image.Clasification;

                servicio.actualizarAdjuntoHistorialClientes(Instancia, NumEmpresa, img, null);
            }
            else throw new Exception("La tabla " + tabla + " no es editable");
        }

        public override void deleteImageInfo(ImageData image)
        {
            string tabla = (string)image.Keys["tabla"];
            int icodcli = (int)image.Keys["icodcli"];
            int lineadcto = (int)image.Keys["lineadcto"];
            DateTime fechadcto = (DateTime)image.Keys["fechadcto"];
            if (tabla == "cliimage")
            {
                int linea = (int)image.Keys["linea"];
                DateTime fechaactuacion = (DateTime)image.Keys["fechaactuacion"];
                // Argument order differs from the lookup call: fechadcto comes before lineadcto
                // here.
                servicio.borrarAdjuntoHistorialClientes(Instancia, NumEmpresa, icodcli, linea, fechaactuacion, fechadcto, lineadcto);
            }
            else throw new Exception("La tabla " + tabla + " no es editable");
        }

        /// <summary>
        /// Always targets type "0" with an empty parameter dictionary, whatever the image data
        /// holds.
        /// </summary>
        protected override string getType(out Dictionary<string, object> paramenters, ImageData info)
        {
            paramenters = new Dictionary<string, object>();
            return "0";
        }
    }
}
