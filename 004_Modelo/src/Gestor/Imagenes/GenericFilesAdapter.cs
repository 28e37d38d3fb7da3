/*
 * Exposes the images of clients and expedientes of an instance and company as ImageData items, and
 * writes edits or deletions back through the attachments service. listFiles reads one table
 * covering six source tables, maps each row onto an ImageData and stores the row's key columns and
 * source table in Keys. The codigo key holds a client code for the cli tables and an expediente
 * number for the exp tables. iyear is stored only when the row has one, and getType relies on that
 * to tell the two apart. updateImageInfo and deleteImageInfo read Keys back and switch on the
 * table name to the matching service call.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioAdjuntos;
using System;
using System.Collections.Generic;
using System.Data;


namespace Modelo.Gestor.Imagenes
{
    public class GenericFilesAdapter : FilesAdapter
    {
        /// <summary>
        /// Taken from the factory once, at construction, and used for listing, updating and
        /// deleting.
        /// </summary>
        ServicioAdjuntos servicio;
        public GenericFilesAdapter(string instancia, int numEmpresa) :base(instancia,numEmpresa)
        {
            servicio = Factorias.Servicios.ServicioAdjuntos;
        }

        public override List<ImageData> listFiles()
        {
            List<ImageData> archivos = new List<ImageData>();
            // No expediente or client filter is passed here; only instance and company narrow the
            // query.
            DataTable data = servicio.obtenerImagenes(Instancia,NumEmpresa);
            foreach (DataRow row in data.Rows)
            {
                ImageData image = new ImageData();
                image.Number = FactoriaConexionSqlServer.getNullableInt(row["lineadcto"])??0;
                // Date prefers fechaftp, the column that updates write Date back to, so an edited
                // date survives a reload. It falls back to fechadcto when fechaftp is null; the
                // expediente adapter reads fechadcto only.
                image.Date = FactoriaConexionSqlServer.getNullableDateTime(row["fechaftp"]) ?? (DateTime)row["fechadcto"];
                image.Title = FactoriaConexionSqlServer.getNullableString(row["titulo"]);
                image.Description = FactoriaConexionSqlServer.getNullableString(row["sactuacion"]);
                // Source and tipoRuta must be set before AbsolutePath because getAbsolutePath
                // combines them with the relative nombrecarta path.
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
                // ElementName comes from nombreficha here, where the expediente adapter uses
                // descripcion.
                image.ElementName = FactoriaConexionSqlServer.getNullableString(row["nombreficha"]);
                image.DocType = FactoriaConexionSqlServer.getNullableString(row["tipodocumento"]);
                image.Fase = FactoriaConexionSqlServer.getNullableString(row["fase"]);
                image.Clasification = FactoriaConexionSqlServer.getNullableInt(row["clasificacion"]) ?? 0;
                image.Keys = new Dictionary<string, object>();
                image.Keys.Add("codigo", FactoriaConexionSqlServer.getNullableInt(row["codigo"]));
                // iyear is added only when present, so client rows have no iyear entry. getType
                // checks for that key to choose between expediente and client, and the exp cases
                // in update and delete cast it unconditionally.
                int? iyear = FactoriaConexionSqlServer.getNullableInt(row["iyear"]);
                if(iyear!=null)image.Keys.Add("iyear", iyear.Value);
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
        /// Copies the editable fields onto the stored record named by Keys and saves it. Client
        /// tables are looked up by codigo alone, and expediente tables by codigo, taken as the
        /// expediente number, plus iyear. The history tables cliimage, clidcto, expimage and
        /// expedcto also need linea and fechaactuacion. A missing key, or a null value cast to int
        /// or DateTime, throws before the service is called.
        /// </summary>
        public override void updateImageInfo(ImageData image)
        {
            string tabla = (string)image.Keys["tabla"];
            int codigo = (int)image.Keys["codigo"];
            int adjunto = (int) image.Keys["lineadcto"];
            DateTime fecha =(DateTime) image.Keys["fechadcto"];
            int linea = 0;
            // Placeholders only; each case that needs linea, fechaLinea or iyear overwrites them
            // from Keys before use.
            DateTime fechaLinea = new DateTime();
            int iyear = 0;
            switch (tabla)
            {
                case "cliadjun":
                    cliadjun cd = this.servicio.buscarAdjuntoCliente(Instancia, NumEmpresa, codigo, adjunto, fecha);
                    // Title maps to descripcion for the attachment and image tables and to titulo
                    // for the two document tables; the edited Date always goes to the FTP date
                    // field.
                    cd.descripcion = image.Title;
                    cd.titulo2 = image.Title2;
                    cd.titulo3 = image.Title3;
                    cd.titulo4 = image.Title4;
                    cd.fase = image.Fase;
                    cd.tipodocumento = image.DocType;
                    cd.campo1 = image.Category1;
                    cd.campo2 = image.Category2;
                    cd.campo3 = image.Category3;
                    cd.campo4 = image.Category4;
                    cd.fechaftp = image.Date;
                    cd.clasificacion = image.Clasification;
                    this.servicio.actualizarAdjuntosClientes(Instancia, NumEmpresa, cd);
                    break;
                case "cliimage":
                    linea = (int)image.Keys["linea"];
                    fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                    cliimage ci = this.servicio.buscarAdjuntoHistorialClientes(Instancia, NumEmpresa, codigo, linea, fechaLinea, adjunto, fecha);
                    ci.descripcion = image.Title;
                    ci.titulo2 = image.Title2;
                    ci.titulo3 = image.Title3;
                    ci.titulo4 = image.Title4;
                    ci.fase = image.Fase;
                    ci.tipodocumento = image.DocType;
                    ci.campo1 = image.Category1;
                    ci.campo2 = image.Category2;
                    ci.campo3 = image.Category3;
                    ci.campo4 = image.Category4;
                    ci.fechaFTP = image.Date;
                    ci.clasificacion = image.Clasification;
                    this.servicio.actualizarAdjuntoHistorialClientes(Instancia, NumEmpresa,ci);
                    break;
                case "clidcto":
                    linea = (int)image.Keys["linea"];
                    fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                    clidcto di = this.servicio.buscarDocumentoHistorialClientes(Instancia, NumEmpresa, codigo, linea, fechaLinea, adjunto, fecha);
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
                    this.servicio.actualizarDocumentoHistorialClientes(Instancia, NumEmpresa,di);
                    break;
                case "expadjun":
                    iyear = (int)image.Keys["iyear"];
                    // codigo is passed as the expediente number here, matching what getType
                    // reports as inumexp.
                    Expadjun ea = this.servicio.buscarAdjuntoExpediente(Instancia, NumEmpresa, codigo, iyear, adjunto, fecha);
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
                    ea.fechaFTP = image.Date;
                    ea.clasificacion = image.Clasification;
                    this.servicio.actualizarAdjuntosExpedientes(Instancia, NumEmpresa,ea);
                    break;
                case "expimage":
                    linea = (int)image.Keys["linea"];
                    fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                    iyear = (int)image.Keys["iyear"];
                    expimage ei = this.servicio.buscarAdjuntoHistorialExpediente(Instancia, NumEmpresa, codigo, iyear, linea, fechaLinea, adjunto, fecha);
                    ei.descripcion = image.Title;
                    ei.titulo2 = image.Title2;
                    ei.titulo3 = image.Title3;
                    ei.titulo4 = image.Title4;
                    ei.fase = image.Fase;
                    ei.tipodocumento = image.DocType;
                    ei.campo1 = image.Category1;
                    ei.campo2 = image.Category2;
                    ei.campo3 = image.Category3;
                    ei.campo4 = image.Category4;
                    ei.fechaFTP = image.Date;
                    ei.clasificacion = image.Clasification;
                    this.servicio.actualizarAdjuntoHistorialExpediente(Instancia, NumEmpresa,ei);
                    break;
                case "expedcto":
                    linea = (int)image.Keys["linea"];
                    fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                    iyear = (int)image.Keys["iyear"];
                    expedcto edi = this.servicio.buscarDocumentoHistorialExpediente(Instancia, NumEmpresa, codigo, iyear, linea, fechaLinea, adjunto, fecha);
                    edi.titulo = image.Title;
                    edi.titulo2 = image.Title2;
                    edi.titulo3 = image.Title3;
                    edi.titulo4 = image.Title4;
                    edi.fase = image.Fase;
                    edi.tipodocumento = image.DocType;
                    edi.campo1 = image.Category1;
                    edi.campo2 = image.Category2;
                    edi.campo3 = image.Category3;
                    edi.campo4 = image.Category4;
                    edi.fechaFTP = image.Date;
                    edi.clasificacion = image.Clasification;
                    this.servicio.actualizarDocumentoHistorialExpediente(Instancia, NumEmpresa,edi);
                    break;
                // Any other table name, including null, lands here and throws.
                default:
                    throw new Exception(string.Format("La tabla {0} no es editable",tabla));
            }
        }

        /// <summary>
        /// Deletes the record named by Keys, choosing the service call by table name as
        /// updateImageInfo does; only Keys is read from the ImageData.
        /// </summary>
        public override void deleteImageInfo(ImageData image)
        {
            string tabla = (string)image.Keys["tabla"];
            int codigo = (int)image.Keys["codigo"];
            int adjunto = (int)image.Keys["lineadcto"];
            DateTime fecha = (DateTime)image.Keys["fechadcto"];
            int linea = 0;
            DateTime fechaLinea = new DateTime();
            int iyear = 0;
            switch (tabla)
            {
                case "cliadjun":
                    this.servicio.borrarAdjuntoClientes(Instancia, NumEmpresa, codigo, adjunto, fecha);
                    break;
                case "cliimage":
                    linea = (int)image.Keys["linea"];
                    fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                    // History deletes take the document date before the line number, the reverse
                    // of the lookup calls in updateImageInfo, so each call's argument order must
                    // be kept as it is.
                    this.servicio.borrarAdjuntoHistorialClientes(Instancia, NumEmpresa, codigo, linea, fechaLinea, fecha, adjunto);
                    break;
                case "clidcto":
                    linea = (int)image.Keys["linea"];
                    fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                    this.servicio.borrarDocumentoHistorialClientes(Instancia, NumEmpresa, codigo, linea, fechaLinea, fecha, adjunto);
                    break;
                case "expadjun":
                    iyear = (int)image.Keys["iyear"];
                    this.servicio.borrarAdjuntoExpedientes(Instancia, NumEmpresa, codigo, iyear, adjunto, fecha);
                    break;
                case "expimage":
                    iyear = (int)image.Keys["iyear"];
                    linea = (int)image.Keys["linea"];
                    fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                    this.servicio.borrarAdjuntoHistorialExpedientes(Instancia, NumEmpresa, codigo, iyear, linea, fechaLinea, fecha, adjunto);
                    break;
                case "expedcto":
                    iyear = (int)image.Keys["iyear"];
                    linea = (int)image.Keys["linea"];
                    fechaLinea = (DateTime)image.Keys["fechaactuacion"];
                    this.servicio.borrarDocumentoHistorialExpedientes(Instancia, NumEmpresa, codigo, iyear, linea, fechaLinea, fecha, adjunto);
                    break;
                default:
                    throw new Exception(string.Format("La tabla {0} no es editable", tabla));
            }
        }

        /// <summary>
        /// With no Keys, returns "" and empty parameters. With an iyear key, returns "3" with
        /// codigo as inumexp plus the year; otherwise returns "0" with codigo as icodcli. For
        /// example, Keys {codigo: 15, iyear: 21} gives "3" with inumexp 15 and iyear 21, while
        /// {codigo: 15} gives "0" with icodcli 15.
        /// </summary>
        protected override string getType(out Dictionary<string, object> paramenters, ImageData info)
        {
            paramenters = new Dictionary<string, object>();
            if (info.Keys == null) return "";
            else if (info.Keys.ContainsKey("iyear"))
            {
                paramenters.Add("inumexp", (int) info.Keys["codigo"]);
                paramenters.Add("iyear", (int)info.Keys["iyear"]);
                return "3";
            }
            else
            {
                paramenters.Add("icodcli", (int)info.Keys["codigo"]);
                return "0";
            }
        }

   
    }
    
}
