/*
 * Builds the helper data that attachment screens need, for each kind of owner record: the icon,
 * the lists of text and date filters for a grid, and the relative storage path of an attachment
 * after its type changes. GetRutaTipoAdjun is the only part that touches files. It looks up the
 * folder set for the old and the new attachment type, moves the file through the document manager,
 * and returns the path to store. TablaOrigenToTipoAdjunto converts the service's origin-table
 * value into the local TipoAdjunto enum, so the filter methods can be used with it.
 */
using Comun.Auxiliar;
using Comun.DocManager;
using Comun.Documentacion;
using Comun.Properties;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPropiedadesAdjun;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using tablaOrigenAdjun = Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun;

namespace Comun.Adjuntos
{
    using static Modelo.Factorias.Servicios;
    public class AdjuntosAuxiliar
    {
        #region Iconos

        /// <summary>
        /// Returns Resources.adjuntos_negro when ObtenerConfiguracion.BELRATOR is set, and
        /// Resources.adjuntos otherwise.
        /// </summary>
        public static Image GetIcoAdjuntos()
        {
            return ObtenerConfiguracion.BELRATOR ? Resources.adjuntos_negro : Resources.adjuntos;
        }

        #endregion

        #region Filtro

        /// <summary>
        /// Builds the text filters for an attachment grid, each pairing a caption with a column
        /// name. The title and name columns come from the caller, and the rest are fixed column
        /// names. Owner kinds with no case, including Ninguno and the listed `break` cases, get an
        /// empty list. A null configuracion only hides the optional "Título 2" and "Título 3"
        /// filters.
        /// </summary>
        public static List<FiltroDataTable> GetFiltrosDataTable(
            config configuracion, TipoAdjunto tipo, string colTitulo, string colNombre)
        {
            List<FiltroDataTable> retorno = new List<FiltroDataTable>();

            switch (tipo)
            {
                case TipoAdjunto.Cliente:
                case TipoAdjunto.Expediente:
                case TipoAdjunto.Cuentas:

                    retorno.Add(new FiltroDataTable("Título Adjunto", colTitulo));
                    retorno.Add(new FiltroDataTable("Nombre Adjunto", colNombre));
                    if (configuracion != null && configuracion.bvertitulo2)
                        retorno.Add(new FiltroDataTable("Título 2", "titulo2"));
                    if (configuracion != null && configuracion.bvertitulo3)
                        retorno.Add(new FiltroDataTable("Título 3", "titulo3"));
                    // Cuentas shares this branch with Cliente and Expediente, but its rows have no
                    // action, action-user or origin columns to filter on.
                    if (tipo != TipoAdjunto.Cuentas)
                    {
                        retorno.Add(new FiltroDataTable("Actuación", "sactuacion"));
                        retorno.Add(new FiltroDataTable("Usuario Actuación", "usuact"));
                        retorno.Add(new FiltroDataTable("Origen Adjunto", "origen"));
                    }
                    retorno.Add(new FiltroDataTable("Ubicación", "ubicacion"));
                    // The file-type filter is keyed on the name column, not the title column.
                    retorno.Add(DocManager.Auxiliar.ObtenerFiltroDataTablePorTipoArchivo(colNombre));
                    break;

                case TipoAdjunto.Articulo:
                case TipoAdjunto.ActuacionPredef:

                    retorno.Add(new FiltroDataTable("Título Adjunto", colTitulo));
                    retorno.Add(new FiltroDataTable("Nombre Adjunto", colNombre));
                    retorno.Add(DocManager.Auxiliar.ObtenerFiltroDataTablePorTipoArchivo(colNombre));
                    break;

                case TipoAdjunto.ActuacionCliente:
                case TipoAdjunto.ActuacionExpediente:

                    retorno.Add(new FiltroDataTable("Título Adjunto", colTitulo));
                    retorno.Add(new FiltroDataTable("Nombre Adjunto", colNombre));
                    retorno.Add(new FiltroDataTable("Actuación", "sactuacion"));
                    retorno.Add(new FiltroDataTable("Usuario Actuación", "usuact"));
                    retorno.Add(DocManager.Auxiliar.ObtenerFiltroDataTablePorTipoArchivo(colNombre));
                    break;

                case TipoAdjunto.Tratamiento:

                    retorno.Add(new FiltroDataTable("Título Adjunto", colTitulo));
                    retorno.Add(new FiltroDataTable("Nombre Adjunto", colNombre));
                    break;

                case TipoAdjunto.Contacto:
                case TipoAdjunto.Poder:
                case TipoAdjunto.Banco:

                    retorno.Add(new FiltroDataTable("Título Adjunto", colTitulo));
                    retorno.Add(new FiltroDataTable("Nombre Adjunto", colNombre));
                    retorno.Add(DocManager.Auxiliar.ObtenerFiltroDataTablePorTipoArchivo(colNombre));
                    break;

                case TipoAdjunto.Contrario:

                    retorno.Add(new FiltroDataTable("Título Adjunto", colTitulo));
                    retorno.Add(new FiltroDataTable("Nombre Adjunto", colNombre));
                    retorno.Add(DocManager.Auxiliar.ObtenerFiltroDataTablePorTipoArchivo(colNombre));
                    break;

                case TipoAdjunto.Notaria:
                case TipoAdjunto.Organismo:
                case TipoAdjunto.Vehiculos:
                case TipoAdjunto.Inmuebles:
                case TipoAdjunto.Inmobiliarias:
                case TipoAdjunto.OporPredef:
                case TipoAdjunto.Promotoras:

                    // For these kinds, the title column is shown under the caption "Nombre
                    // Adjunto", and no separate name filter is added.
                    retorno.Add(new FiltroDataTable("Nombre Adjunto", colTitulo));
                    retorno.Add(DocManager.Auxiliar.ObtenerFiltroDataTablePorTipoArchivo(colNombre));
                    break;

                case TipoAdjunto.Oportunidades:

                    retorno.Add(new FiltroDataTable("Nombre Adjunto", colTitulo));
                    retorno.Add(DocManager.Auxiliar.ObtenerFiltroDataTablePorTipoArchivo(colNombre));
                    break;

                case TipoAdjunto.Cobros:

                    retorno.Add(new FiltroDataTable("Título Adjunto", colTitulo));
                    retorno.Add(new FiltroDataTable("Nombre Adjunto", colNombre));
                    break;

                case TipoAdjunto.Procurador: break;
                case TipoAdjunto.Abogado: break;
                case TipoAdjunto.ListaAdjuntosEnMemoria: break;
                case TipoAdjunto.Perito: break;
                case TipoAdjunto.juzgados: break;
                case TipoAdjunto.Colaborador: break;
                case TipoAdjunto.Colitigante: break;
                case TipoAdjunto.Asegurado: break;
                case TipoAdjunto.FicheroLibre1: break;
                case TipoAdjunto.FicheroLibre2: break;
                case TipoAdjunto.FicheroLibre3: break;
                case TipoAdjunto.FicheroLibre: break;
                case TipoAdjunto.Taller: break;
                case TipoAdjunto.FacturaRecibida: break;
                case TipoAdjunto.BoletinOportunidad: break;
                case TipoAdjunto.Recetas: break;
            }

            return retorno;
        }

        /// <summary>
        /// Returns one "Fecha Adjunto" filter, and for some kinds a second "Fecha Actuación"
        /// filter. Cliente, Expediente and Cuentas read the attachment date from "fechadcto" and
        /// add the action date. The two Actuacion kinds keep "fecha" and add the action date. Every
        /// other kind gets only the "fecha" filter.
        /// </summary>
        public static List<FiltroDataTable> GetFiltrosDataTableFecha(TipoAdjunto tipo)
        {
            string fecha = "fecha", fechadcto = string.Empty;

            List<FiltroDataTable> retorno = new List<FiltroDataTable>();

            switch (tipo)
            {
                case TipoAdjunto.Cliente:
                case TipoAdjunto.Expediente:
                case TipoAdjunto.Cuentas:

                    fecha = "fechadcto"; fechadcto = "fechaactuacion";
                    break;

                case TipoAdjunto.ActuacionCliente:
                case TipoAdjunto.ActuacionExpediente:

                    fechadcto = "fechaactuacion";
                    break;
            }

            retorno.Add(new FiltroDataTable("Fecha Adjunto", fecha));
            // fechadcto only acts as a flag here; the added filter always points at the literal
            // column "fechaactuacion".
            if (!String.IsNullOrEmpty(fechadcto))
                retorno.Add(new FiltroDataTable("Fecha Actuación", "fechaactuacion"));
            return retorno;
        }

        #endregion

        #region Rutas

        /// <summary>
        /// Gives "" for an id of zero or below, and also when the service finds no folder. Callers
        /// can then test the result with IsNullOrWhiteSpace instead of checking for null.
        /// </summary>
        private static string ComprobarRutaTipoAdjun(string instancia, int numEmpresa, int tipoAdjun)
        {
            if (tipoAdjun <= 0) return "";
            return ServicioAdjuntos.BuscarRutaPorTipoAdjun(instancia, numEmpresa, tipoAdjun) ?? "";
        }

        /// <summary>
        /// Returns the relative path to store for an attachment whose type may have changed from
        /// idTipoAnterior. If the type is unchanged, the stored path is returned as is. Otherwise
        /// the file is moved from under rutaBaseDefecto to a path under the configured attachment
        /// root (or rutaBaseDefecto if none is set). The new path is derived by swapping the old
        /// type's folder prefix for the new one's. If nothing needs moving, or the source file is
        /// missing, adjunto.ruta is returned unchanged.
        /// </summary>
        public static string GetRutaTipoAdjun(string instancia, int numEmpresa, IAdjunto adjunto, int? idTipoAnterior, string rutaBaseDefecto)
        {
            if (adjunto?.tipoAdjun == idTipoAnterior)
                return adjunto?.ruta;
            //Hay que mover el archivo
            string rutaTipoAnt = idTipoAnterior != null ? ComprobarRutaTipoAdjun(instancia, numEmpresa, idTipoAnterior.Value) : "";
            string rutaTipoActual = "";
            if (adjunto?.tipoAdjun != null)
                rutaTipoActual = ComprobarRutaTipoAdjun(instancia, numEmpresa, adjunto.tipoAdjun.Value);

            var gestor = AppContext.AppContext.GestorDocumentacion;
            var archivoOrigen = System.IO.Path.Combine(rutaBaseDefecto, adjunto.ruta);
            var nuevoArchivo = "";
            var nuevoArchivoCorto = "";
            var rutaBase = ObtenerConfiguracion.RutaAdjuntos(instancia, numEmpresa);
            if (string.IsNullOrWhiteSpace(rutaBase)) rutaBase = rutaBaseDefecto;
            var nuevaRuta = adjunto.ruta;
            // Case: the new type has its own folder, and it differs from the old one. Example:
            // ruta "TipoA\doc.pdf", old folder "TipoA", new folder "TipoB\". Stripping gives
            // "\doc.pdf", and the join with one backslash gives "TipoB\doc.pdf".
            if (!string.IsNullOrWhiteSpace(rutaTipoActual) && rutaTipoActual != rutaTipoAnt)
            {

                if (!string.IsNullOrWhiteSpace(rutaTipoAnt) && adjunto.ruta.StartsWith(rutaTipoAnt))
                    nuevaRuta = adjunto.ruta.Substring(rutaTipoAnt.Length);
                char delimitador = '\\';
                nuevaRuta = string.Concat(rutaTipoActual.TrimEnd(delimitador), delimitador, nuevaRuta.TrimStart(delimitador));
                nuevoArchivo = gestor.CalcularNombreFichero(
                    System.IO.Path.Combine(rutaBase, nuevaRuta));
            }
            else if (!string.IsNullOrWhiteSpace(rutaTipoAnt) && adjunto.ruta.StartsWith(rutaTipoAnt))
            {
                nuevaRuta = adjunto.ruta.Substring(rutaTipoAnt.Length).TrimStart('\\');
                nuevoArchivo = gestor.CalcularNombreFichero(
                    System.IO.Path.Combine((rutaBase?.TrimEnd('\\') ?? "") + "\\", nuevaRuta));
            }
            if (!string.IsNullOrWhiteSpace(nuevoArchivo))
            {
                // Assumes the computed name starts with rutaBase; cutting off its length gives the
                // stored relative path, without a leading separator. E.g. "C:\Adj\TipoB\doc.pdf"
                // with rutaBase "C:\Adj" → "TipoB\doc.pdf".
                nuevoArchivoCorto = nuevoArchivo.Substring(rutaBase.Length).TrimStart('\\');
                // The move runs only when the source file exists. Otherwise the method falls
                // through and keeps the old stored path.
                if (gestor.Existe(archivoOrigen))
                {
                    // The target directory is passed to SetRutaFicheroLocal when it does not yet
                    // exist, before the copy is attempted.
                    if (!gestor.Existe(System.IO.Path.GetDirectoryName(nuevoArchivo)))
                        gestor.SetRutaFicheroLocal(System.IO.Path.GetDirectoryName(nuevoArchivo));
                    // A failed copy throws, leaving the source in place. The source is deleted
                    // only after the target is confirmed to exist, so a copy that reports success
                    // but leaves no file keeps the original.
                    if (!gestor.Copiar(archivoOrigen, nuevoArchivo, false))
                        throw new Exception($"Ha ocurrido un error al mover el fichero a la ruta del Tipo de Adjunto '{rutaTipoActual}'");
                    if (gestor.Existe(nuevoArchivo)) gestor.Eliminar(archivoOrigen);
                    return nuevoArchivoCorto;
                }
            }
            return adjunto.ruta;
        }

        #endregion

        #region Origen

        /// <summary>
        /// Maps eight origin-table values to their TipoAdjunto counterparts. Any other origin
        /// becomes Ninguno, which GetFiltrosDataTable answers with an empty filter list.
        /// </summary>
        public static AdjuntosAuxiliar.TipoAdjunto TablaOrigenToTipoAdjunto(tablaOrigenAdjun origen)
        {
            switch (origen)
            {
                case tablaOrigenAdjun.cliente:
                    return TipoAdjunto.Cliente;
                case tablaOrigenAdjun.actuacionCliente:
                    return TipoAdjunto.ActuacionCliente;
                case tablaOrigenAdjun.actuacionExpediente:
                    return TipoAdjunto.ActuacionExpediente;
                case tablaOrigenAdjun.expediente:
                    return TipoAdjunto.Expediente;
                case tablaOrigenAdjun.oportunidades:
                    return TipoAdjunto.Oportunidades;
                case tablaOrigenAdjun.contrario:
                    return TipoAdjunto.Contrario;
                case tablaOrigenAdjun.articulo:
                    return TipoAdjunto.Articulo;
                case tablaOrigenAdjun.poder:
                    return TipoAdjunto.Poder;
            }
            return TipoAdjunto.Ninguno;
        }

        #endregion
        /// <summary>
        /// Ninguno is the first member, so it is the default value and the fallback for unmapped
        /// origins. Several later members, such as Facturas through PreviasExp, dataclipdf and
        /// dataprovpdf, have no case in GetFiltrosDataTable and so get no text filters.
        /// </summary>
        public enum TipoAdjunto { Ninguno, Articulo, Cliente, Expediente, Contacto, Contrario, Procurador, Abogado, Poder, ActuacionCliente, ActuacionExpediente, Notaria, Tratamiento, ListaAdjuntosEnMemoria, Perito, Organismo, juzgados, Colaborador, Colitigante, Asegurado, Banco, ActuacionPredef, FicheroLibre1, FicheroLibre2, FicheroLibre3, FicheroLibre, Taller, Vehiculos, Oportunidades, Inmuebles, Inmobiliarias, FacturaRecibida, OporPredef, BoletinOportunidad, Recetas, Promotoras, Facturas, Proformas, Presupuestos, Albaranes, Pedidos, ParteTrabajo, Cobros, PreviasCli, PreviasExp, Cuentas, dataclipdf, dataprovpdf }
    }
}
