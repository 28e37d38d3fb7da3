/*
 * Exposes the attachments of one expediente, picked by number and year, as ImageData items, and
 * writes edits or deletions back through the attachments service. listFiles reads a table that
 * merges the expediente's own attachments with those in its history. It copies each row's columns
 * into an ImageData and stores the source table name and the row's key columns in Keys.
 * updateImageInfo and deleteImageInfo read those Keys back and route to the matching lookup/update
 * or delete call of the service, so an ImageData must come from listFiles, or carry the same keys,
 * before it is edited or removed.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor.Imagenes;
using Modelo.Servicios.ServicioAdjuntos;
using System;
using System.Collections.Generic;
using System.Data;


namespace Modelo.Gestor.Imagenes
{
    /// <summary>
    /// Holds the expediente number and year given at construction. They select what listFiles
    /// returns and feed getType, while update and delete use the keys stored in each ImageData
    /// instead.
    /// </summary>
    public class ExpedienteFilesAdapter : FilesAdapter
    {
        int inumexp;
        int iyear;
        ServicioAdjuntos servicio;
        public ExpedienteFilesAdapter(string instancia, int numEmpresa, int inumexp, int iyear) :base(instancia,numEmpresa)
        {
            this.inumexp = inumexp;
            this.iyear = iyear;
            // The service is taken from the factory once, at construction, and kept for the list,
            // update and delete calls.
            servicio = Factorias.Servicios.ServicioAdjuntos;
        }

        
        public override List<ImageData> listFiles()
        {
            List<ImageData> archivos = new List<ImageData>();
            // One table holds rows from several source tables; each row's tabla column names its
            // origin and is kept in Keys below.
            DataTable data = servicio.obtenerAdjuntosExpedientesAndHistorial(Instancia, NumEmpresa, inumexp, iyear);
            foreach (DataRow row in data.Rows)
            {
                ImageData image = new ImageData();
                // A null line number becomes 0 and a null document date becomes a fixed default,
                // so Number and Date never stay unset. Keys below still keep the raw nullable
                // values.
                image.Number = FactoriaConexionSqlServer.getNullableInt(row["lineadcto"])??0;
                image.Date = (FactoriaConexionSqlServer.getNullableDateTime(row["fechadcto"]) ?? new DateTime(2000,1,1));
                image.Title = FactoriaConexionSqlServer.getNullableString(row["titulo"]);
                image.Description = FactoriaConexionSqlServer.getNullableString(row["sactuacion"]);
                // The origen text is turned into a folder type. Together with the path type from
                // the row, it lets getAbsolutePath resolve nombrecarta to a full path, so Source
                // and tipoRuta must be set before AbsolutePath.
                image.Source = Factorias.Servicios.ServicioAdjuntos.obtenerTipoCarpeta(FactoriaConexionSqlServer.getNullableString(row["origen"]));
                image.tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(row);
                image.RelativePath = FactoriaConexionSqlServer.getNullableString(row["nombrecarta"]);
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
                image.ElementName = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
                image.Clasification = FactoriaConexionSqlServer.getNullableInt(row["clasificacion"]) ?? 0;
                // Keys records the row's identity: expediente number and year, document line and
                // date, history line and date, and source table. Nullable values are boxed, so a
                // null column stores null and a present one stores a plain int or DateTime that
                // the casts in update and delete can unbox.
                image.Keys = new Dictionary<string, object>();
                image.Keys.Add("inumexp", FactoriaConexionSqlServer.getNullableInt(row["inumexp"]));
                image.Keys.Add("iyear", FactoriaConexionSqlServer.getNullableInt(row["iyear"]));
                image.Keys.Add("lineadcto", FactoriaConexionSqlServer.getNullableInt(row["lineadcto"]));
                image.Keys.Add("fechadcto", FactoriaConexionSqlServer.getNullableDateTime(row["fechadcto"]));
                image.Keys.Add("linea", FactoriaConexionSqlServer.getNullableInt(row["linea"]));
                image.Keys.Add("fechaactuacion", FactoriaConexionSqlServer.getNullableDateTime(row["fechaactuacion"]));
                image.Keys.Add("tabla", FactoriaConexionSqlServer.getNullableString(row["tabla"]));
                archivos.Add(image);
            }
            return archivos;
        }

        /// <summary>
        /// Copies the editable fields of the ImageData onto the stored record and saves it. The
        /// record is located with the values in image.Keys, not with this adapter's own number and
        /// year. A missing key, or a null one cast to int or DateTime, throws before any service
        /// call.
        /// </summary>
        public override void updateImageInfo(ImageData image)
        {
            string tabla = (string)image.Keys["tabla"];
            int inumexp = (int)image.Keys["inumexp"];
            int iyear = (int)image.Keys["iyear"];
            int adjunto = (int)image.Keys["lineadcto"];
            DateTime fecha = (DateTime)image.Keys["fechadcto"];
            int linea = 0;
            DateTime fechaLinea = new DateTime();
            // expadjun rows are found by number, year, document line and date alone; the two
            // history tables also need the history line and its date.
            if (tabla == "expadjun")
            {
                Expadjun ea = this.servicio.buscarAdjuntoExpediente(Instancia, NumEmpresa, inumexp, iyear, adjunto, fecha);
                // Title goes to the description field for expadjun and expimage, but to titulo for
                // expedcto.
                ea.Descripcion = image.Title;
                ea.titulo2 = image.Title2;
                ea.titulo3 = image.Title3;
                ea.titulo4 = image.Title4;
                ea.fase = image.Fase;
                ea.tipodocumento = image.DocType;
                ea.campo1 = image.Category1;
                ea.campo2 = image.Category2;
                ea.campo3 = image.Category3;
                ea.campo4 = image.Category4;
                // The edited Date is written to fechaFTP, not to the document date used as a key.
                ea.fechaFTP = image.Date;
                ea.clasificacion = image.Clasification;
                this.servicio.actualizarAdjuntosExpedientes(Instancia, NumEmpresa, ea);
            }
            else if (tabla == "expimage")
            {
                linea = (int)image.Keys["linea"];
                fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                expimage image2 = this.servicio.buscarAdjuntoHistorialExpediente(Instancia, NumEmpresa, inumexp, iyear, linea, fechaLinea, adjunto, fecha);
                image2.descripcion = image.Title;
                image2.titulo2 = image.Title2;
                image2.titulo3 = image.Title3;
                image2.titulo4 = image.Title4;
                image2.fase = image.Fase;
                image2.tipodocumento = image.DocType;
                image2.campo1 = image.Category1;
                image2.campo2 = image.Category2;
                image2.campo3 = image.Category3;
                image2.campo4 = image.Category4;
                image2.fechaFTP = image.Date;
                image2.clasificacion = image.Clasification;
                this.servicio.actualizarAdjuntoHistorialExpediente(Instancia, NumEmpresa, image2);  
            }
            else if (tabla == "expedcto")
            {
                linea = (int)image.Keys["linea"];
                fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                expedcto di = this.servicio.buscarDocumentoHistorialExpediente(Instancia, NumEmpresa, inumexp, iyear, linea, fechaLinea, adjunto, fecha);
                di.titulo = image.Title;
                di.titulo2 = image.Title2;
                di.titulo3 = image.Title3;
                di.titulo4 = image.Title4;
                di.fase = image.Fase;
                di.tipodocumento = image.DocType;
                di.campo1 = image.Category1;
                di.campo2 = image.Category2;
                di.campo3 = image.Category3;
                di.campo4 = image.Category4;
                di.fechaFTP = image.Date;
                di.clasificacion = image.Clasification;
                this.servicio.actualizarDocumentoHistorialExpediente(Instancia, NumEmpresa, di);
            }
        
            else throw new Exception(string.Format("La tabla {0} no es editable",tabla));
        }

    /// <summary>
    /// Removes the record behind the ImageData, routed by the same table name and keys as
    /// updateImageInfo; any other table name throws.
    /// </summary>
    public override void deleteImageInfo(ImageData image)
        {
            string tabla = (string)image.Keys["tabla"];
            int inumexp = (int)image.Keys["inumexp"];
            int iyear = (int)image.Keys["iyear"];
            int adjunto = (int)image.Keys["lineadcto"];
            DateTime fecha = (DateTime)image.Keys["fechadcto"];
            
            if (tabla == "expadjun")
            {
                       
                this.servicio.borrarAdjuntoExpedientes(Instancia, NumEmpresa, inumexp, iyear, adjunto, fecha);
            }
            else if (tabla == "expimage")
            {
                int linea = (int)image.Keys["linea"];
                DateTime fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                // The history delete calls take the document date before the line number, the
                // reverse of the order the lookup calls in updateImageInfo use.
                this.servicio.borrarAdjuntoHistorialExpedientes(Instancia, NumEmpresa, inumexp, iyear, linea, fechaLinea, fecha, adjunto);
            }
            else if (tabla == "expedcto")
            {
                
                int linea = (int)image.Keys["linea"];
                DateTime fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                this.servicio.borrarDocumentoHistorialExpedientes(Instancia, NumEmpresa, inumexp, iyear, linea, fechaLinea, fecha, adjunto);
            }
            else throw new Exception(string.Format("La tabla {0} no es editable", tabla));
        }

        /// <summary>
        /// Returns "3" with inumexp and iyear parameters taken from the constructor, whatever info
        /// holds; a new parameters dictionary is built on each call.
        /// </summary>
        protected override string getType(out Dictionary<string, object> paramenters, ImageData info)
        {
            paramenters = new Dictionary<string, object>();
            paramenters.Add("inumexp", inumexp);
            paramenters.Add("iyear", iyear);
            return "3";
        }
           
    }
}
