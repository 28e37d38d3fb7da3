/*
 * Stores a document's content in a record's document folder and registers it as an attachment.
 * adjuntarDocumento drives the flow: calcularDirectorioPrincipal gives the base folder for the
 * instance's default route type, and calcularDirectorioRelativo gives the record's subfolder. The
 * content is written there, and crearAdjunto then creates the attachment row with the path taken
 * relative to the base folder. nuevoAdjunto maps the document type code to the attachment entity,
 * so the string overload of calcularDirectorioPrincipal, adjuntarDocumento and crearAdjunto all
 * throw for codes other than 0, 2, 3, 5 and 12.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.Gestor
{
    /// <summary>
    /// Guarda documentos en la carpeta de documentación de una ficha y los registra como adjuntos.
    /// El tipo de documento es el código del origen del adjunto: "0" cliente, "2" actuación de cliente, "3" expediente,
    /// "5" actuación de expediente y "12" oportunidad. Las llaves identifican la ficha: icodcli, inumexp e iyear, icodopor,
    /// y fechaActuacion y lineaActuacion en las actuaciones.
    /// </summary>
    public static class GestorDocumentos
    {
        /// <summary>
        /// Carpeta base de los documentos del tipo; las rutas de los adjuntos son relativas a ella.
        /// </summary>
        public static string calcularDirectorioPrincipal(string instancia, int numEmpresa, string tipoDocumento, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            // The directory type is read from a freshly built entity of the type, so an unknown
            // code throws from nuevoAdjunto before any configuration is read.
            return ObtenerConfiguracion.directorio(instancia, numEmpresa, nuevoAdjunto(tipoDocumento).TipoDirectorioDocumento, tipoRuta);
        }

        /// <summary>
        /// Carpeta base de los documentos de la tabla de origen (idTablaOrigen de propiedadesAdjun).
        /// </summary>
        public static string calcularDirectorioPrincipal(string instancia, int numEmpresa, int idTablaOrigen, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            ObtenerConfiguracion.tipoDirectorio tipo;
            // Any integer is cast without checking, and values outside the listed origins fall to
            // the generic Adjuntos folder. Client and file action images share the history
            // attachments folder, and their document tables share the history documents folder.
            switch ((Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun)idTablaOrigen)
            {
                case Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.expimage:
                case Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.cliimage:
                    tipo = ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial;
                    break;
                case Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.expedcto:
                case Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.clidcto:
                    tipo = ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial;
                    break;
                case Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.docs:
                    tipo = ObtenerConfiguracion.tipoDirectorio.DocumentoMN;
                    break;
                case Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.oporadjun:
                    tipo = ObtenerConfiguracion.tipoDirectorio.AdjuntosOportunidad;
                    break;
                case Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.opordcto:
                    tipo = ObtenerConfiguracion.tipoDirectorio.DocumentosOportunidad;
                    break;
                case Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.lexnetAdjuntos:
                    tipo = ObtenerConfiguracion.tipoDirectorio.AdjuntosLexnet;
                    break;
                default:
                    tipo = ObtenerConfiguracion.tipoDirectorio.Adjuntos;
                    break;
            }
            return ObtenerConfiguracion.directorio(instancia, numEmpresa, tipo, tipoRuta);
        }

        /// <summary>
        /// Subcarpeta de la ficha dentro de la carpeta base: la del expediente para los documentos de expedientes y la del cliente para el resto.
        /// </summary>
        public static string calcularDirectorioRelativo(string instancia, int numEmpresa, string tipoDocumento, Dictionary<string, object> llaves)
        {
            // Only codes 3 and 5 use the file's number and year. Every other code, including 12
            // and unknown ones, reads llaves["icodcli"], so opportunity keys must also carry the
            // client. A missing key throws KeyNotFoundException.
            switch (tipoDocumento)
            {
                case "3":
                case "5":
                    return ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, Convert.ToInt32(llaves["inumexp"]), Convert.ToInt32(llaves["iyear"]));
                default:
                    return ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, Convert.ToInt32(llaves["icodcli"]));
            }
        }

        /// <summary>
        /// Copia el contenido en la carpeta de la ficha con un nombre libre y crea el adjunto. Devuelve la ruta relativa del fichero.
        /// </summary>
        public static string adjuntarDocumento(string instancia, int numEmpresa, string tipoDocumento, Dictionary<string, object> llaves, Stream contenido, docAttributos atributos, bool publicarweb, int? idcarpeta)
        {
            // The instance's default route type is used here, so the relative path stored later is
            // relative to this base folder.
            string directorioPrincipal = calcularDirectorioPrincipal(instancia, numEmpresa, tipoDocumento, ObtenerConfiguracion.TipoRutaDefecto(instancia));
            string extension = atributos.extension ?? string.Empty;
            // Normalises the extension: "pdf" becomes ".pdf", ".pdf" stays as it is, and a null or
            // empty extension adds nothing.
            if (extension != string.Empty && !extension.StartsWith("."))
                extension = "." + extension;
            string nombre = Ficheros.corregirNombre(atributos.nombrefichero) + extension;
            // The record subfolder sits between the base folder and the name, and the file is
            // written at whatever path CalcularNombreFicheroLibre returns for that combination.
            string rutaCompleta = Ficheros.CalcularNombreFicheroLibre(Path.Combine(directorioPrincipal, calcularDirectorioRelativo(instancia, numEmpresa, tipoDocumento, llaves), nombre));

            // Creates any missing folders along the path and does nothing for folders that already
            // exist.
            Directory.CreateDirectory(Path.GetDirectoryName(rutaCompleta));
            // File.Create overwrites any file at that path. The copy starts from the stream's
            // current position, and the stream is left open for the caller.
            using (FileStream fichero = File.Create(rutaCompleta))
                contenido.CopyTo(fichero);

            // Cuts the base folder prefix off the full path, which relies on rutaCompleta starting
            // with directorioPrincipal. With base C:\Docs and full path C:\Docs\Sub\a.pdf the
            // stored path is \Sub\a.pdf, keeping the leading separator.
            string rutaRelativa = rutaCompleta.Substring(directorioPrincipal.Length);
            // The file is already on disk at this point, so if creating the attachment throws, the
            // file stays without an attachment row.
            crearAdjunto(instancia, numEmpresa, tipoDocumento, rutaRelativa, llaves, atributos, publicarweb, idcarpeta);
            return rutaRelativa;
        }

        /// <summary>
        /// Registra como adjunto de la ficha un documento que ya está en su carpeta. Devuelve el id del adjunto.
        /// </summary>
        public static int crearAdjunto(string instancia, int numEmpresa, string tipoDocumento, string rutaRelativa, Dictionary<string, object> llaves, docAttributos atributos, bool publicarweb, int? idcarpeta = null)
        {
            // Builds the entity for the type, where unknown codes throw, and the switch then fills
            // the keys that identify the record for each entity.
            IAdjunto adjunto = nuevoAdjunto(tipoDocumento);
            switch (adjunto)
            {
                case cliadjun adjuntoCliente:
                    adjuntoCliente.icodcli = Convert.ToInt32(llaves["icodcli"]);
                    adjuntoCliente.principal = atributos.principal;
                    break;
                case cliimage adjuntoActuacionCliente:
                    adjuntoActuacionCliente.icodcli = Convert.ToInt32(llaves["icodcli"]);
                    adjuntoActuacionCliente.dfechaactuacion = Convert.ToDateTime(llaves["fechaActuacion"]);
                    adjuntoActuacionCliente.lineaactu = Convert.ToInt32(llaves["lineaActuacion"]);
                    adjuntoActuacionCliente.principal = atributos.principal;
                    break;
                // File and opportunity attachments get no principal flag. The file action image
                // stores it as a bool that is true only when atributos.principal is 1.
                case Expadjun adjuntoExpediente:
                    adjuntoExpediente.INumExp = Convert.ToInt32(llaves["inumexp"]);
                    adjuntoExpediente.IYear = Convert.ToInt32(llaves["iyear"]);
                    break;
                case expimage adjuntoActuacionExpediente:
                    adjuntoActuacionExpediente.inumexp = Convert.ToInt32(llaves["inumexp"]);
                    adjuntoActuacionExpediente.iyear = Convert.ToInt32(llaves["iyear"]);
                    adjuntoActuacionExpediente.dfechaactuacion = Convert.ToDateTime(llaves["fechaActuacion"]);
                    adjuntoActuacionExpediente.lineaactu = Convert.ToInt32(llaves["lineaActuacion"]);
                    adjuntoActuacionExpediente.principal = atributos.principal == 1;
                    break;
                // Opportunity attachments need both icodopor and icodcli in llaves.
                case oporadjun adjuntoOportunidad:
                    adjuntoOportunidad.icodopor = Convert.ToInt32(llaves["icodopor"]);
                    adjuntoOportunidad.icodcli = Convert.ToInt32(llaves["icodcli"]);
                    break;
            }

            // Fields common to every attachment type are copied as given, and fechaFTP records the
            // local time of registration.
            adjunto.ruta = rutaRelativa;
            adjunto.titulo = atributos.titulo;
            adjunto.fecha = atributos.fecha;
            adjunto.titulo2 = atributos.titulo2;
            adjunto.titulo3 = atributos.titulo3;
            adjunto.titulo4 = atributos.titulo4;
            adjunto.fase = atributos.fase;
            adjunto.tipodocumento = atributos.tipodocumento;
            adjunto.campo1 = atributos.campo1;
            adjunto.campo2 = atributos.campo2;
            adjunto.campo3 = atributos.campo3;
            adjunto.campo4 = atributos.campo4;
            adjunto.clasificacion = atributos.clasificacion;
            adjunto.fechaFTP = DateTime.Now;
            adjunto.publicarweb = publicarweb;
            adjunto.idcarpeta = idcarpeta;

            // The returned id is whatever idAdjun holds after CrearIAdjunto has run.
            ServicioAdjuntos.CrearIAdjunto(instancia, numEmpresa, adjunto);
            return adjunto.idAdjun;
        }

        private static IAdjunto nuevoAdjunto(string tipoDocumento)
        {
            switch (tipoDocumento)
            {
                case "0": return new cliadjun();
                case "2": return new cliimage();
                case "3": return new Expadjun();
                case "5": return new expimage();
                case "12": return new oporadjun();
                default: throw new Exception("Opción no implementada");
            }
        }
    }
}
