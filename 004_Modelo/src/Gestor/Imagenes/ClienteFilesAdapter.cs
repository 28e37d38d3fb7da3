/*
 * Lists, edits and deletes the attachments of a single client through the attachments service,
 * using the instance and company number from the FilesAdapter base. listFiles reads rows drawn
 * from the client attachment table and the client history tables and turns each row into an
 * ImageData. It stores the row's key columns and its source table name in Keys. updateImageInfo
 * and deleteImageInfo read those keys back to find the row again and branch on the table name, so
 * the ImageData they receive must carry the keys that listFiles sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Gestor.Imagenes
{
    public class ClienteFilesAdapter : FilesAdapter
    {
        /// <summary>
        /// Client whose attachments listFiles loads and whose code getType passes on. Update and
        /// delete do not use this field: they take the client code from each image's keys.
        /// </summary>
        private int icodcli;
        Servicios.ServicioAdjuntos.ServicioAdjuntos servicio;

        public ClienteFilesAdapter(String instancia, int numEmpresa, int icodcli) : base(instancia, numEmpresa) {
            this.icodcli = icodcli;
            servicio = Factorias.Servicios.ServicioAdjuntos;
        }

        public override List<ImageData> listFiles()
        {
            List<ImageData> images = new List<ImageData>();
            DataTable tabla = servicio.obtenerAdjuntosClientesAndHistorial(Instancia, NumEmpresa, icodcli);
            foreach (DataRow row in tabla.Rows)
            {
                ImageData image = new ImageData();
                // A null lineadcto becomes 0 here, but the raw value, null included, is what goes
                // into Keys below.
                int? numero = FactoriaConexionSqlServer.getNullableInt(row["lineadcto"]);
                image.Number = numero.HasValue ? numero.Value : 0;
                DateTime? fecha = FactoriaConexionSqlServer.getNullableDateTime(row["fechaftp"]);
                // fechaftp is preferred when present. Otherwise fechadcto is cast directly, so a
                // row with both columns null fails with an invalid cast.
                image.Date = fecha.HasValue? fecha.Value : (DateTime)row["fechadcto"];
                image.Title = FactoriaConexionSqlServer.getNullableString(row["titulo"]);
                image.Description = FactoriaConexionSqlServer.getNullableString(row["sactuacion"]);
                image.Source = Factorias.Servicios.ServicioAdjuntos.obtenerTipoCarpeta(FactoriaConexionSqlServer.getNullableString(row["origen"]));
                image.tipoRuta = Entidades.propiedadesAdjun.tipoRutaFromDataRow(row);
                image.RelativePath = FactoriaConexionSqlServer.getNullableString(row["nombrecarta"]);
                // Must run after RelativePath, Source and tipoRuta are set above, because
                // getAbsolutePath combines all three.
                image.AbsolutePath = getAbsolutePath(image.RelativePath, image.Source, image.tipoRuta);
                image.Title2 = FactoriaConexionSqlServer.getNullableString(row["titulo2"]);
                image.Title3 = FactoriaConexionSqlServer.getNullableString(row["titulo3"]);
                image.Title4 = FactoriaConexionSqlServer.getNullableString(row["titulo4"]);
                image.Category1 = FactoriaConexionSqlServer.getNullableString(row["campo1"]);
                image.Category2 = FactoriaConexionSqlServer.getNullableString(row["campo2"]);
                image.Category3 = FactoriaConexionSqlServer.getNullableString(row["campo3"]);
                image.Category4 = FactoriaConexionSqlServer.getNullableString(row["campo4"]);
                image.DocType = FactoriaConexionSqlServer.getNullableString(row["tipodocumento"]);
                image.Fase = FactoriaConexionSqlServer.getNullableString(row["fase"]);
                image.ElementName = FactoriaConexionSqlServer.getNullableString(row["snombrecli"]);
                int? clasificacion = FactoriaConexionSqlServer.getNullableInt(row["clasificacion"]);
                // A null classification is shown as 0.
                image.Clasification = clasificacion.HasValue ? clasificacion.Value : 0;
                // Keys keep the nullable values as read, so a null here makes the int or DateTime
                // casts in updateImageInfo and deleteImageInfo throw. For cliadjun rows, linea and
                // fechaactuacion are never read, so nulls there do no harm.
                image.Keys = new Dictionary<string, object>();
                image.Keys.Add("icodcli", FactoriaConexionSqlServer.getNullableInt(row["icodcli"]));
                image.Keys.Add("lineadcto", FactoriaConexionSqlServer.getNullableInt(row["lineadcto"]));
                image.Keys.Add("fechadcto", FactoriaConexionSqlServer.getNullableDateTime(row["fechadcto"]));
                image.Keys.Add("linea", FactoriaConexionSqlServer.getNullableInt(row["linea"]));
                image.Keys.Add("fechaactuacion", FactoriaConexionSqlServer.getNullableDateTime(row["fechaactuacion"]));
                // The source table name decides which branch updateImageInfo and deleteImageInfo
                // take. Only cliadjun, cliimage and clidcto are handled.
                image.Keys.Add("tabla", FactoriaConexionSqlServer.getNullableString(row["tabla"]));
                images.Add(image);
            }
            return images;
        }

        /// <summary>
        /// Loads the stored entity by its key, copies the editable fields onto it and saves it
        /// through the service. Title goes into descripcion for cliadjun and cliimage but into
        /// titulo for clidcto, and Date is written to the FTP date field. Any other table name
        /// throws.
        /// </summary>
        public override void updateImageInfo(ImageData image)
        {
            String tabla = (String)image.Keys["tabla"];
            // This local shadows the field, so the row is located by the client code stored in the
            // image rather than by the adapter's own client.
            int icodcli = (int)image.Keys["icodcli"];
            int lineadcto = (int)image.Keys["lineadcto"];
            DateTime fechadcto = (DateTime)image.Keys["fechadcto"];
            if (tabla == "cliadjun")
            {
                Entidades.cliadjun adjunto = servicio.buscarAdjuntoCliente(Instancia, NumEmpresa, icodcli, lineadcto, fechadcto);
                adjunto.descripcion = image.Title;
                adjunto.titulo2 = image.Title2;
                adjunto.titulo3 = image.Title3;
                adjunto.titulo4 = image.Title4;
                adjunto.fase = image.Fase;
                adjunto.tipodocumento = image.DocType;
                adjunto.campo1 = image.Category1;
                adjunto.campo2 = image.Category2;
                adjunto.campo3 = image.Category3;
                adjunto.campo4 = image.Category4;
                adjunto.fechaftp = image.Date;
                adjunto.clasificacion = image.Clasification;
                servicio.actualizarAdjuntosClientes(Instancia, NumEmpresa, adjunto);
            } else if (tabla == "cliimage")
            {
                // History rows need the history line and action date as well as the document line
                // and date.
                int linea = (int)image.Keys["linea"];
                DateTime fechaactuacion = (DateTime)image.Keys["fechaactuacion"];
                Entidades.cliimage adjunto = servicio.buscarAdjuntoHistorialClientes(Instancia, NumEmpresa, icodcli, linea, fechaactuacion, lineadcto, fechadcto);
                adjunto.descripcion = image.Title;
                adjunto.titulo2 = image.Title2;
                adjunto.titulo3 = image.Title3;
                adjunto.titulo4 = image.Title4;
                adjunto.fase = image.Fase;
                adjunto.tipodocumento = image.DocType;
                adjunto.campo1 = image.Category1;
                adjunto.campo2 = image.Category2;
                adjunto.campo3 = image.Category3;
                adjunto.campo4 = image.Category4;
                adjunto.fechaFTP = image.Date;
                adjunto.clasificacion = image.Clasification;
                servicio.actualizarAdjuntoHistorialClientes(Instancia, NumEmpresa, adjunto);
            } else if (tabla == "clidcto")
            {
                int linea = (int)image.Keys["linea"];
                DateTime fechaactuacion = (DateTime)image.Keys["fechaactuacion"];
                Entidades.clidcto adjunto = servicio.buscarDocumentoHistorialClientes(Instancia, NumEmpresa, icodcli, linea, fechaactuacion, lineadcto, fechadcto);
                adjunto.titulo = image.Title;
                adjunto.titulo2 = image.Title2;
                adjunto.titulo3 = image.Title3;
                adjunto.titulo4 = image.Title4;
                adjunto.fase = image.Fase;
                adjunto.tipodocumento = image.DocType;
                adjunto.campo1 = image.Category1;
                adjunto.campo2 = image.Category2;
                adjunto.campo3 = image.Category3;
                adjunto.campo4 = image.Category4;
                adjunto.fechaFTP = image.Date;
                adjunto.clasificacion = image.Clasification;
                servicio.actualizarDocumentoHistorialClientes(Instancia, NumEmpresa, adjunto);
            }
            else throw new Exception("La tabla " + tabla + " no es editable");
        }

        /// <summary>
        /// Branches on the same table names as updateImageInfo. The history delete calls take
        /// fechadcto before lineadcto, which is the reverse of the order the lookups in
        /// updateImageInfo use.
        /// </summary>
        public override void deleteImageInfo(ImageData image)
        {
            String tabla = (String) image.Keys["tabla"];
            int icodcli = (int)image.Keys["icodcli"];
            int lineadcto = (int)image.Keys["lineadcto"];
            DateTime fechadcto = (DateTime)image.Keys["fechadcto"];
            if (tabla == "cliadjun")
                servicio.borrarAdjuntoClientes(Instancia, NumEmpresa, icodcli, lineadcto, fechadcto);
            else if (tabla == "cliimage")
            {
                int linea = (int)image.Keys["linea"];
                DateTime fechaactuacion = (DateTime)image.Keys["fechaactuacion"];
                servicio.borrarAdjuntoHistorialClientes(Instancia, NumEmpresa, icodcli, linea, fechaactuacion, fechadcto, lineadcto);
            } else if (tabla == "clidcto")
            {
                int linea = (int)image.Keys["linea"];
                DateTime fechaactuacion = (DateTime)image.Keys["fechaactuacion"];
                servicio.borrarDocumentoHistorialClientes(Instancia, NumEmpresa, icodcli, linea, fechaactuacion, fechadcto, lineadcto);
            }
            else throw new Exception("La tabla " + tabla + " no es editable");
        }
        
        /// <summary>
        /// Gives the base class the fixed type string "0" and a single parameter, icodcli, taken
        /// from this adapter's field.
        /// </summary>
        protected override String getType(out Dictionary<string, object> paramenters, ImageData info)
        {
            paramenters = new Dictionary<string,object>();
            paramenters.Add("icodcli", icodcli);
            return "0";
        }
    }
}
