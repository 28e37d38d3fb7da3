/*
 * Copies or moves one history activity between clients and cases, together with its links,
 * attachments, documents and mail associations. It also offers small lookups of activity types,
 * history field lists, series dates and ordering. copiarActuacion loads the source record and its
 * child tables, checks the source files through IntentarBloquearFichero, and clears billing
 * fields. It then inserts the new activity, whose line number becomes the parent key for every
 * child row. Next it re-points or re-associates mails, then re-creates links, attachments and
 * documents, copying the files into the destination subfolder. On a move each source file and row
 * is deleted right after its copy, and the source activity is deleted last.
 */
using Modelo.Configuracion;
using Modelo.DAOs.AdjuntosHistorialClientesDao;
using Modelo.DAOs.AdjuntosHistorialExpedientesDao;
using Modelo.DAOs.DireccionesDao;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.DAOs.DocumentosHistorialExpedientesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioAdjuntos;
using Modelo.Servicios.ServicioCorreo;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using static Modelo.Entidades.propiedadesAdjun;
using static Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos;
using static Modelo.Servicios.ServicioCorreo.ServicioCorreo;

namespace Modelo.Servicios.ServicioHistorial
{
    using System.Data;

    using static Modelo.Configuracion.ObtenerConfiguracion;

    public partial class ServicioHistorial
    {
        #region Acciones Y Funciones

        /// <summary>
        /// Copia una actuacion
        /// </summary>
        public int copiarActuacion(string instancia, int numEmpresa, int dctoOrigen, DateTime fechaOrigen, int lineaOrigen, int dctoDestino, int anoAntiguo, int anoNuevo, TipoCopiaActuacion tipoCopia, opcionesMoverActuacion opcionesCopia = null)
        {
            // With no options given, the defaults apply. In that case, whether this is a move
            // depends on opcionesMoverActuacion's own default for Traspasar.
            opcionesCopia = opcionesCopia ?? new opcionesMoverActuacion();
            // true means a move: source mails are re-pointed, and source links, files, attachment
            // rows, document rows and finally the activity itself are deleted. false means a copy:
            // the source stays and mails gain an extra association.
            var traspasar = opcionesCopia.Traspasar;

            var nombre = "";
            string nombreyubicacion = "";
            string ubicacion = "";
            string rutaW;

            // Stays -1 only when tipoCopia matches neither creation case below, and it is what the
            // method returns.
            var nuevaLinea = -1;
            var lineaAnterior = 0;
            // Starts as today, but both creation branches overwrite it with the new record's
            // dfechaact. That date is then used when mails are associated on a plain copy.
            var hoy = DateTime.Now.Date;
            clilink cliLink;
            cliimage cliImage = null;
            clidcto cliDcto = null;
            expLink expLink;
            expimage expImage = null;
            expedcto expDcto = null;

            // These are filled only from the source side. The loops below read .Rows on adjuntoDt
            // and documentoDt without a null check, so tipoCopia must be one of the four listed
            // values.
            DataTable linksDt = null;
            DataTable adjuntoDt = null;
            DataTable documentoDt = null;
            IActuacion actuacion = null;

            switch (tipoCopia)
            {
                case TipoCopiaActuacion.ClienteACliente:
                case TipoCopiaActuacion.ClienteAExpediente:
                    // Client sources are found by client, date and line. Case sources also need
                    // anoAntiguo. Any tipoCopia outside these cases leaves the tables null.
                    actuacion = buscarActuacionCliente(instancia, numEmpresa, dctoOrigen, fechaOrigen, lineaOrigen, true, true);
                    linksDt = servicioAdjuntos.obtenerLinksActuacionCliente(instancia, numEmpresa, dctoOrigen, fechaOrigen, lineaOrigen);
                    adjuntoDt = servicioAdjuntos.obtenerAdjuntosHistorialClientes(instancia, numEmpresa, dctoOrigen, fechaOrigen, lineaOrigen, false, false);
                    documentoDt = servicioAdjuntos.obtenerDocumentosHistorialClientes(instancia, numEmpresa, dctoOrigen, fechaOrigen, lineaOrigen, false, false);
                    break;
                case TipoCopiaActuacion.ExpedienteACliente:
                case TipoCopiaActuacion.ExpedienteAExpediente:
                    // Case sources are keyed by number and year (anoAntiguo) as well as by date
                    // and line, so every case-side lookup and delete in this method carries
                    // anoAntiguo.
                    actuacion = buscarActuacionExpediente(instancia, numEmpresa, dctoOrigen, anoAntiguo, fechaOrigen, lineaOrigen, true, true);
                    linksDt = servicioAdjuntos.obtenerLinksActuacionExpediente(instancia, numEmpresa, dctoOrigen, anoAntiguo, fechaOrigen, lineaOrigen);
                    adjuntoDt = servicioAdjuntos.obtenerAdjuntosHistorialExpedientes(instancia, numEmpresa, dctoOrigen, anoAntiguo, fechaOrigen, lineaOrigen, true, false);
                    documentoDt = servicioAdjuntos.obtenerDocumentosHistorialExpedientes(instancia, numEmpresa, dctoOrigen, anoAntiguo, fechaOrigen, lineaOrigen, true, false);
                    break;
            }

            // 5 marks a client-type key and 1 a case-type key for the mail tables. A case key also
            // carries a year, and a client key passes null for it.
            var tipoIdcto = 5;
            // nuevoDcto holds the source year, anoAntiguo, for a case source and null for a client
            // source. It is part of the source key passed to the mail services, not a destination
            // value.
            int? nuevoDcto = null;
            var tipoIdctoAnoNuevo = 5;
            int? AnoNuevoNull = null;

            // These two describe the destination. For example, ClienteAExpediente gives tipoIdcto
            // 5 and nuevoDcto null for the source, and tipoIdctoAnoNuevo 1 and AnoNuevoNull =
            // anoNuevo for the destination.
            if (tipoCopia == TipoCopiaActuacion.ClienteAExpediente || tipoCopia == TipoCopiaActuacion.ExpedienteAExpediente)
            {
                tipoIdctoAnoNuevo = 1;
                AnoNuevoNull = anoNuevo;
            }

            // These two describe the source. For example, ExpedienteACliente gives tipoIdcto 1
            // with nuevoDcto = anoAntiguo, while the destination keeps 5 and null.
            if (tipoCopia == TipoCopiaActuacion.ExpedienteACliente || tipoCopia == TipoCopiaActuacion.ExpedienteAExpediente)
            {
                tipoIdcto = 1;
                nuevoDcto = anoAntiguo;
            }

            //Copiando todos los adjuntos, es necesario copiar los documentos para renombrarlos con nombre can bloqueo => no se puede mover
            if (traspasar)
            {
                // When moving, every source attachment file is passed to IntentarBloquearFichero
                // before any database row is written, so the move is checked against locked files
                // up front. On a plain copy the originals stay, so attachments are not checked.
                for (int cod = 0; cod < adjuntoDt.Rows.Count; cod++)
                {
                    nombreyubicacion = null;

                    // Each row carries its own route type, so the root folder is resolved per row,
                    // and attachments of one activity may sit under different roots.
                    var tipoRuta = tipoRutaFromDataRow(adjuntoDt.Rows[cod]);
                    var ubicacionTipoRuta = directorio(instancia, numEmpresa, tipoDirectorio.AdjuntosHistorial, tipoRuta);

                    switch (tipoCopia)
                    {
                        case TipoCopiaActuacion.ClienteACliente:

                            cliImage = AdjuntosHistorialClientesDao.parsearAdjuntoHistorialCliente(adjuntoDt.Rows[cod]);
                            nombreyubicacion = ubicacionTipoRuta + cliImage.imagen;
                            break;
                        case TipoCopiaActuacion.ClienteAExpediente:
                            cliImage = AdjuntosHistorialClientesDao.parsearAdjuntoHistorialCliente(adjuntoDt.Rows[cod]);
                            // In cross-type cases the row is converted to the destination type
                            // first, and the checked path is built from the converted object's
                            // imagen.
                            expImage = crearexpimageDecliimage(cliImage);
                            nombreyubicacion = ubicacionTipoRuta + expImage.imagen;
                            break;
                        case TipoCopiaActuacion.ExpedienteACliente:
                            expImage = AdjuntosHistorialExpedientesDao.parsearAdjuntoHistorialExpediente(adjuntoDt.Rows[cod]);
                            cliImage = crearcliimageDeexpimage(expImage);
                            nombreyubicacion = ubicacionTipoRuta + cliImage.imagen;
                            break;
                        case TipoCopiaActuacion.ExpedienteAExpediente:
                            expImage = AdjuntosHistorialExpedientesDao.parsearAdjuntoHistorialExpediente(adjuntoDt.Rows[cod]);
                            nombreyubicacion = ubicacionTipoRuta + expImage.imagen;
                            break;
                    }

                    IntentarBloquearFichero(nombreyubicacion, true);
                }
            }

            //Copiando todos los documentos, es necesario copiar los documentos para renombrarlos con nombre can bloqueo => no se puede mover
            for (int cod = 0; cod < documentoDt.Rows.Count; cod++)
            {
                // Unlike the attachment check, this loop runs on plain copies as well as on moves,
                // so every source document file goes through IntentarBloquearFichero either way.
                // Resetting the path to null keeps a row from inheriting the previous row's path.
                nombreyubicacion = null;

                var tipoRuta = tipoRutaFromDataRow(documentoDt.Rows[cod]);
                var ubicacionTipoRuta = directorio(instancia, numEmpresa, tipoDirectorio.DocumentosHistorial, tipoRuta);

                switch (tipoCopia)
                {
                    case TipoCopiaActuacion.ClienteACliente:
                        cliDcto = DocumentosHistorialClientesDao.parsearDocumentoHistorialCliente(documentoDt.Rows[cod]);
                        nombre = Path.GetFileName(cliDcto.nombrecarta);
                        nombreyubicacion = ubicacionTipoRuta + cliDcto.nombrecarta;
                        break;
                    case TipoCopiaActuacion.ClienteAExpediente:
                        cliDcto = DocumentosHistorialClientesDao.parsearDocumentoHistorialCliente(documentoDt.Rows[cod]);
                        expDcto = crearexpedctoDeclidcto(cliDcto);
                        nombreyubicacion = ubicacionTipoRuta + expDcto.nombrecarta;
                        break;
                    case TipoCopiaActuacion.ExpedienteACliente:
                        expDcto = DocumentosHistorialExpedientesDao.parsearDocumentoHistorialExpediente(documentoDt.Rows[cod]);
                        cliDcto = crearclidctoDeexpdcto(expDcto);
                        nombre = Path.GetFileName(cliDcto.nombrecarta);
                        nombreyubicacion = ubicacionTipoRuta + cliDcto.nombrecarta;
                        break;
                    case TipoCopiaActuacion.ExpedienteAExpediente:
                        expDcto = DocumentosHistorialExpedientesDao.parsearDocumentoHistorialExpediente(documentoDt.Rows[cod]);
                        nombreyubicacion = ubicacionTipoRuta + expDcto.nombrecarta;
                        break;
                }

                IntentarBloquearFichero(nombreyubicacion, true);
            }

            //Reiniciar cuentas y facturación
            actuacion.fechacuentas = null;
            // The copy starts unbilled and unaccounted. These fields are cleared on the loaded
            // source object in memory, before it is reused or converted for the insert, so the new
            // row never inherits the source's invoice, series, accounting date or the _per date
            // and line values.
            actuacion.facturado = null;
            actuacion.origenfact = null;
            actuacion.numfactura = null;
            actuacion.serie = null;
            actuacion.yearfact = null;
            actuacion.subusufact = null;
            actuacion.dfechaact_per = null;
            actuacion.linea_per = null;

            // The type-specific fields are cleared on the same object. For a case destination,
            // crearSegExpDeSegCli works from this already-cleared client record, and for a client
            // destination crearSegCliDeSegExp works from the cleared case record.
            if (actuacion is segcli)
            {
                var auxAcu = (segcli)actuacion;
                auxAcu.idprevcobros = null;
                auxAcu.icodcli_per = null;
                // idprevcobros is cleared twice here.
                auxAcu.idprevcobros = null;
                auxAcu.idlineprevcobros = null;
                auxAcu.idcontrolmutua = null;
            }
            else if (actuacion is segexp)
            {
                var auxAcu = (segexp)actuacion;
                auxAcu.inumexp_per = null;
                auxAcu.iyear_per = null;
                auxAcu.idlineprevcobros = null;
            }

            //Crear Actuacion en base de datos
            switch (tipoCopia)
            {
                case TipoCopiaActuacion.ClienteACliente:
                case TipoCopiaActuacion.ExpedienteACliente:
                    var segCli = new segcli();
                    // A client record is reused as it is. A case record is converted first, so
                    // only the destination keys and the requested overrides differ from the
                    // source.
                    if (actuacion.GetType() == typeof(segcli)) segCli = (segcli)actuacion;
                    else segCli = crearSegCliDeSegExp(actuacion);
                    // Only the client number changes in the key. The activity date is the source's
                    // dfechaact unless NuevaFechaActuacion overrides it below, and the line comes
                    // from crearActuacionCliente.
                    segCli.icodcli = dctoDestino;

                    // Each override applies only when the option has a value, and otherwise the
                    // source value stays. For example, with NuevaHoraInicio null and NuevaHoraFin
                    // set, horainiact keeps the source start and only horafinact changes.
                    if (opcionesCopia.NuevaFechaCreacion != null)
                        segCli.dfechanotificacion = opcionesCopia.NuevaFechaCreacion.Value;

                    if (opcionesCopia.NuevaFechaActuacion != null)
                        segCli.dfechaact = opcionesCopia.NuevaFechaActuacion.Value;

                    if (opcionesCopia.NuevaHoraInicio != null)
                        segCli.horainiact = opcionesCopia.NuevaHoraInicio.Value;

                    if (opcionesCopia.NuevaHoraFin != null)
                        segCli.horafinact = opcionesCopia.NuevaHoraFin.Value;

                    if (opcionesCopia.NuevoSubUsu != null)
                        segCli.subusu = opcionesCopia.NuevoSubUsu.Value;

                    // The room is governed by the MoverAula flag rather than by a null check. When
                    // the flag is true, aula takes NuevaAula as it stands, whatever its value, and
                    // when it is false the source room is kept.
                    if (opcionesCopia.MoverAula)
                        segCli.aula = opcionesCopia.NuevaAula;

                    if (opcionesCopia.Realizada != null)
                        segCli.acturealizada = opcionesCopia.Realizada.Value;

                    // Copied client activities are never marked as treatments, and they drop the
                    // icodopor value.
                    segCli.esTratamiento = false;
                    segCli.icodopor = null;

                    // The new line number returned here becomes the parent key for every link,
                    // attachment and document copied below. It is also the method's return value.
                    nuevaLinea = crearActuacionCliente(instancia, numEmpresa, segCli);

                    // hoy becomes the destination date, so it equals either the source's activity
                    // date or NuevaFechaActuacion when that option is set.
                    hoy = segCli.dfechaact;
                    break;

                case TipoCopiaActuacion.ClienteAExpediente:
                case TipoCopiaActuacion.ExpedienteAExpediente:
                    var segExp = new segexp();
                    if (actuacion.GetType() == typeof(segcli)) segExp = crearSegExpDeSegCli(actuacion);
                    else segExp = (segexp)actuacion;

                    // A case key needs both number and year, so anoNuevo is written here. The
                    // esTratamiento and icodopor resets made in the client branch are not made in
                    // this one.
                    segExp.inumexp = dctoDestino;
                    segExp.iyear = anoNuevo;

                    if (opcionesCopia.NuevaFechaCreacion != null)
                        segExp.dfechanotificacion = opcionesCopia.NuevaFechaCreacion.Value;

                    if (opcionesCopia.NuevaFechaActuacion != null)
                        segExp.dfechaact = opcionesCopia.NuevaFechaActuacion.Value;

                    if (opcionesCopia.NuevaHoraInicio != null)
                        segExp.horainiact = opcionesCopia.NuevaHoraInicio.Value;

                    if (opcionesCopia.NuevaHoraFin != null)
                        segExp.horafinact = opcionesCopia.NuevaHoraFin.Value;

                    if (opcionesCopia.NuevoSubUsu != null)
                        segExp.subusu = opcionesCopia.NuevoSubUsu.Value;

                    if (opcionesCopia.MoverAula)
                        segExp.aula = opcionesCopia.NuevaAula;

                    if (opcionesCopia.Realizada != null)
                        segExp.acturealizada = opcionesCopia.Realizada.Value;

                    // As in the client branch, this line number becomes the parent key for the
                    // links, attachments and documents created below.
                    nuevaLinea = crearActuacionExpediente(instancia, numEmpresa, segExp);
                    hoy = segExp.dfechaact;
                    break;
            }

            //Actualizando correos y sugerencias de votos

            if (traspasar)
            {
                // Mail rows keyed to the source (tipoIdcto, dctoOrigen, nuevoDcto, fechaOrigen,
                // lineaOrigen) are rewritten to the destination number, line, type and year. No
                // new activity date is passed here, unlike the copy branch, which passes hoy.
                servicioComun.actualizarLineaOrigenAnoActuacionCorreos(instancia, numEmpresa, tipoIdcto, dctoOrigen, nuevoDcto, fechaOrigen, lineaOrigen, dctoDestino, nuevaLinea, tipoIdctoAnoNuevo, AnoNuevoNull);
                // Vote and suggestion links are updated only in CRM mode, only for case-to-case
                // moves, and only for company 2. They keep the original activity date,
                // fechaOrigen.
                if (ObtenerConfiguracion.WelleToCRM && tipoCopia == TipoCopiaActuacion.ExpedienteAExpediente && numEmpresa == 2)
                    FactoriaDAOs.ComunDAO.actualizarEnlaceVotosSugerencias(instancia, numEmpresa, dctoOrigen, anoAntiguo, fechaOrigen, lineaOrigen, dctoDestino, anoNuevo, fechaOrigen, nuevaLinea);
            }
            else
            {
                // On a copy the source associations are left in place, and each message found for
                // the source is also associated with the new activity, so one mail ends up linked
                // to both.
                var fichasAsociadas = Factorias.Servicios.ServicioCorreo.obtenerFichasMensajeAsociado(instancia, numEmpresa, tipoIdcto, dctoOrigen, nuevoDcto, fechaOrigen, lineaOrigen);

                if (fichasAsociadas.Rows.Count > 0)
                {
                    foreach (DataRow filaMensaje in fichasAsociadas.Rows)
                    {
                        // A client destination has no year, so -1 is passed in its place. hoy is
                        // the new activity's date, taken from the record that was just created.
                        Factorias.Servicios.ServicioCorreo.asociarMensajeAActuacion(instancia, numEmpresa, Convert.ToInt32(filaMensaje["idmail"]), tipoIdctoAnoNuevo, dctoDestino, AnoNuevoNull ?? -1, hoy, nuevaLinea);
                    }
                }
            }

            //Copiando links
            for (int cod = 0; cod < linksDt.Rows.Count; cod++)
            {
                // Each link is parsed, converted when the type changes, and re-keyed to the
                // destination and nuevaLinea. It is created before the source link is deleted. Its
                // own fechaLink and lineaLink are kept and are what identifies the source row in
                // the delete.
                switch (tipoCopia)
                {
                    case TipoCopiaActuacion.ClienteACliente:

                        cliLink = AdjuntosHistorialClientesDao.parsearLinkHistorialCliente(linksDt.Rows[cod]);
                        cliLink.icodcli = dctoDestino;
                        cliLink.lineaactuacion = nuevaLinea;
                        // The link's activity date follows the new activity only when
                        // NuevaFechaActuacion is set. Otherwise it keeps the source value, which
                        // is also the new activity's date in that case.
                        if (opcionesCopia.NuevaFechaActuacion != null) cliLink.dfechaactuacion = opcionesCopia.NuevaFechaActuacion.Value;

                        servicioAdjuntos.crearLinkActuacionCliente(instancia, numEmpresa, cliLink);

                        if (traspasar)
                            servicioAdjuntos.borrarLinkActuacionCliente(instancia, numEmpresa, dctoOrigen, fechaOrigen, lineaOrigen, cliLink.fechaLink, cliLink.lineaLink);

                        break;
                    case TipoCopiaActuacion.ClienteAExpediente:

                        cliLink = AdjuntosHistorialClientesDao.parsearLinkHistorialCliente(linksDt.Rows[cod]);
                        expLink = crearexplinkDeclilink(cliLink);
                        expLink.inumexp = dctoDestino;
                        expLink.lineaactuacion = nuevaLinea;
                        if (opcionesCopia.NuevaFechaActuacion != null) expLink.dfechaactuacion = opcionesCopia.NuevaFechaActuacion.Value;
                        // Case links need the destination year too. Client links have no year
                        // field to set.
                        expLink.iyear = anoNuevo;

                        servicioAdjuntos.crearLinkActuacionExpediente(instancia, numEmpresa, expLink);

                        // A case destination still has a client source, so the source link is
                        // deleted through the client table.
                        if (traspasar)
                            servicioAdjuntos.borrarLinkActuacionCliente(instancia, numEmpresa, dctoOrigen, fechaOrigen, lineaOrigen, expLink.fechaLink, expLink.lineaLink);

                        break;
                    case TipoCopiaActuacion.ExpedienteACliente:

                        expLink = AdjuntosHistorialExpedientesDao.parsearLinkHistorialExpediente(linksDt.Rows[cod]);
                        // The delete below takes the link's date and line from the converted
                        // client object, while the activity key comes from the original case
                        // arguments.
                        cliLink = crearclilinkDeexplink(expLink);
                        cliLink.icodcli = dctoDestino;
                        cliLink.lineaactuacion = nuevaLinea;
                        if (opcionesCopia.NuevaFechaActuacion != null) cliLink.dfechaactuacion = opcionesCopia.NuevaFechaActuacion.Value;

                        servicioAdjuntos.crearLinkActuacionCliente(instancia, numEmpresa, cliLink);

                        // The case-side delete takes its arguments in a different order from the
                        // client one: year, line, activity date, link line, then link date.
                        if (traspasar)
                            servicioAdjuntos.borrarLinkActuacionExpediente(instancia, numEmpresa, dctoOrigen, anoAntiguo, lineaOrigen, fechaOrigen, cliLink.lineaLink, cliLink.fechaLink);

                        break;
                    case TipoCopiaActuacion.ExpedienteAExpediente:

                        expLink = AdjuntosHistorialExpedientesDao.parsearLinkHistorialExpediente(linksDt.Rows[cod]);
                        expLink.inumexp = dctoDestino;
                        expLink.lineaactuacion = nuevaLinea;
                        if (opcionesCopia.NuevaFechaActuacion != null) expLink.dfechaactuacion = opcionesCopia.NuevaFechaActuacion.Value;
                        expLink.iyear = anoNuevo;

                        servicioAdjuntos.crearLinkActuacionExpediente(instancia, numEmpresa, expLink);

                        if (traspasar)
                            servicioAdjuntos.borrarLinkActuacionExpediente(instancia, numEmpresa, dctoOrigen, anoAntiguo, lineaOrigen, fechaOrigen, expLink.lineaLink, expLink.fechaLink);

                        break;
                }
            }

            //Copiando todos los adjuntos de las actuaciones
            for (int cod = 0; cod < adjuntoDt.Rows.Count; cod++)
            {
                // The destination folder is the route-type root combined with the target's
                // subfolder. Clients use dctoDestino alone, and cases use dctoDestino and
                // anoNuevo. ubicacion holds this absolute folder until it is reused below for the
                // stored relative path.
                var tipoRuta = tipoRutaFromDataRow(adjuntoDt.Rows[cod]);
                var ubicacionTipoRuta = directorio(instancia, numEmpresa, tipoDirectorio.AdjuntosHistorial, tipoRuta);

                switch (tipoCopia)
                {
                    case TipoCopiaActuacion.ClienteACliente:
                        ubicacion = Path.Combine(ubicacionTipoRuta, servicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, dctoDestino));

                        cliImage = AdjuntosHistorialClientesDao.parsearAdjuntoHistorialCliente(adjuntoDt.Rows[cod]);

                        break;
                    case TipoCopiaActuacion.ClienteAExpediente:
                        ubicacion = Path.Combine(ubicacionTipoRuta, servicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, dctoDestino, anoNuevo));

                        cliImage = AdjuntosHistorialClientesDao.parsearAdjuntoHistorialCliente(adjuntoDt.Rows[cod]);
                        expImage = crearexpimageDecliimage(cliImage);

                        break;
                    case TipoCopiaActuacion.ExpedienteACliente:
                        ubicacion = Path.Combine(ubicacionTipoRuta, servicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, dctoDestino));

                        expImage = AdjuntosHistorialExpedientesDao.parsearAdjuntoHistorialExpediente(adjuntoDt.Rows[cod]);
                        cliImage = crearcliimageDeexpimage(expImage);

                        break;
                    case TipoCopiaActuacion.ExpedienteAExpediente:
                        ubicacion = Path.Combine(ubicacionTipoRuta, servicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, dctoDestino, anoNuevo));

                        expImage = AdjuntosHistorialExpedientesDao.parsearAdjuntoHistorialExpediente(adjuntoDt.Rows[cod]);

                        break;
                }

                // The first switch chose the folder and parsed the row by source and destination
                // pair. This one groups by destination type, because the re-keying and the insert
                // depend only on that.
                switch (tipoCopia)
                {
                    case TipoCopiaActuacion.ClienteACliente:
                    case TipoCopiaActuacion.ExpedienteACliente:
                        cliImage.icodcli = dctoDestino;
                        // lineaactu ties the attachment to the new activity, and linea, the
                        // attachment's own line, is left for the insert.
                        cliImage.lineaactu = nuevaLinea;
                        if (opcionesCopia.NuevaFechaActuacion != null) cliImage.dfechaactuacion = opcionesCopia.NuevaFechaActuacion.Value;

                        nombre = Path.GetFileName(cliImage.imagen);
                        // The source path is rebuilt as root, backslash and the stored relative
                        // path. For example, root "D:\Adj" with imagen "C7\foto.jpg" gives
                        // "D:\Adj\C7\foto.jpg".
                        nombreyubicacion = ubicacionTipoRuta + "\\" + cliImage.imagen;

                        // calcularNombreFichero picks the destination path inside the target
                        // subfolder from the bare file name, so the copy does not reuse the
                        // source's relative path.
                        rutaW = Conversores.Ficheros.calcularNombreFichero(nombre, ubicacion);

                        Factorias.Servicios.ServicioAdjuntos.CopyFileIfExist(nombreyubicacion, rutaW);

                        // Keep the source line number before the row is written to the
                        // destination. The delete below needs the original key, and the object's
                        // other key fields have already been rewritten to the destination.
                        lineaAnterior = cliImage.linea;
                        // Stores the path relative to the route-type root. For example, with a
                        // root of "D:\Adj" and a rutaW of "D:\Adj\C12\foto_1.jpg", the stored
                        // value is "C12\foto_1.jpg", which is the form the source rows use when
                        // joined back with "\\".
                        ubicacion = rutaW.Replace(ubicacionTipoRuta + "\\", "");

                        cliImage.imagen = ubicacion;

                        // The row is written with the new relative path, so it points at the
                        // copied file and not at the source file.
                        servicioAdjuntos.crearAdjuntoHistorialClientes(instancia, numEmpresa, cliImage);

                        break;

                    case TipoCopiaActuacion.ClienteAExpediente:
                    case TipoCopiaActuacion.ExpedienteAExpediente:
                        expImage.inumexp = dctoDestino;
                        expImage.lineaactu = nuevaLinea;
                        expImage.iyear = anoNuevo;
                        if (opcionesCopia.NuevaFechaActuacion != null) expImage.dfechaactuacion = opcionesCopia.NuevaFechaActuacion.Value;

                        nombre = Path.GetFileName(expImage.imagen);
                        nombreyubicacion = ubicacionTipoRuta + "\\" + expImage.imagen;

                        rutaW = Conversores.Ficheros.calcularNombreFichero(nombre, ubicacion);

                        Factorias.Servicios.ServicioAdjuntos.CopyFileIfExist(nombreyubicacion, rutaW);

                        // Same capture as in the client branch, taken before the insert.
                        lineaAnterior = expImage.linea;
                        // Same relative form as in the client branch, so case rows store their
                        // path relative to the route-type root.
                        ubicacion = rutaW.Replace(ubicacionTipoRuta + "\\", "");

                        expImage.imagen = ubicacion;

                        servicioAdjuntos.crearAdjuntoHistorialExpedientes(instancia, numEmpresa, expImage);

                        break;
                }

                if (traspasar)
                {
                    // When moving, the source file is deleted only after its copy and its new
                    // attachment row exist. nombreyubicacion holds the source path built just
                    // above, not the destination.
                    if (File.Exists(nombreyubicacion)) File.Delete(nombreyubicacion);

                    switch (tipoCopia)
                    {
                        case TipoCopiaActuacion.ClienteACliente:
                            // The delete uses fechaOrigen, because cliImage.dfechaactuacion may
                            // have been replaced by NuevaFechaActuacion above when that option is
                            // set, and then no longer holds the source row's date.
                            servicioAdjuntos.borrarAdjuntoHistorialClientes(instancia, numEmpresa, dctoOrigen, lineaOrigen, fechaOrigen, cliImage.fecha, lineaAnterior);
                            break;
                        case TipoCopiaActuacion.ClienteAExpediente:
                            // In this cross-type case the NuevaFechaActuacion override went to
                            // expImage only, so cliImage.dfechaactuacion still holds the source
                            // row's date. cliImage.fecha and lineaAnterior identify the attachment
                            // itself.
                            servicioAdjuntos.borrarAdjuntoHistorialClientes(instancia, numEmpresa, dctoOrigen, lineaOrigen, cliImage.dfechaactuacion, cliImage.fecha, lineaAnterior);
                            break;
                        case TipoCopiaActuacion.ExpedienteACliente:
                            // Here the override went to cliImage, so the source date is read from
                            // the parsed expImage, together with the source year anoAntiguo.
                            servicioAdjuntos.borrarAdjuntoHistorialExpedientes(instancia, numEmpresa, dctoOrigen, anoAntiguo, lineaOrigen, expImage.dfechaactuacion, expImage.fecha, lineaAnterior);
                            break;
                        case TipoCopiaActuacion.ExpedienteAExpediente:
                            // Same reason as the client-to-client case: expImage is the object
                            // that was re-keyed, so the original activity date fechaOrigen is
                            // passed instead of its possibly overridden date.
                            servicioAdjuntos.borrarAdjuntoHistorialExpedientes(instancia, numEmpresa, dctoOrigen, anoAntiguo, lineaOrigen, fechaOrigen, expImage.fecha, lineaAnterior);
                            break;
                    }
                }
            }

            //Copiando todos los documentos de las actuaciones
            for (int cod = 0; cod < documentoDt.Rows.Count; cod++)
            {
                // Documents follow the same steps as attachments but with other fields:
                // nombrecarta holds the relative path, fechadcto and lineadcto identify the
                // document, and linea and fechaactuacion point at the parent activity.
                var tipoRuta = tipoRutaFromDataRow(documentoDt.Rows[cod]);
                var ubicacionTipoRuta = directorio(instancia, numEmpresa, tipoDirectorio.DocumentosHistorial, tipoRuta);

                switch (tipoCopia)
                {
                    case TipoCopiaActuacion.ClienteACliente:
                        ubicacion = Path.Combine(ubicacionTipoRuta, servicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, dctoDestino));

                        cliDcto = DocumentosHistorialClientesDao.parsearDocumentoHistorialCliente(documentoDt.Rows[cod]);
                        // Document rows keep their line number in lineadcto, while attachments use
                        // linea. It is captured here before any field is rewritten.
                        lineaAnterior = cliDcto.lineadcto;

                        break;
                    case TipoCopiaActuacion.ClienteAExpediente:
                        ubicacion = Path.Combine(ubicacionTipoRuta, servicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, dctoDestino, anoNuevo));

                        cliDcto = DocumentosHistorialClientesDao.parsearDocumentoHistorialCliente(documentoDt.Rows[cod]);
                        expDcto = crearexpedctoDeclidcto(cliDcto);
                        lineaAnterior = cliDcto.lineadcto;

                        break;
                    case TipoCopiaActuacion.ExpedienteACliente:
                        ubicacion = Path.Combine(ubicacionTipoRuta, servicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, dctoDestino));

                        expDcto = DocumentosHistorialExpedientesDao.parsearDocumentoHistorialExpediente(documentoDt.Rows[cod]);
                        cliDcto = crearclidctoDeexpdcto(expDcto);
                        lineaAnterior = expDcto.lineadcto;

                        break;
                    case TipoCopiaActuacion.ExpedienteAExpediente:
                        ubicacion = Path.Combine(ubicacionTipoRuta, servicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, dctoDestino, anoNuevo));

                        expDcto = DocumentosHistorialExpedientesDao.parsearDocumentoHistorialExpediente(documentoDt.Rows[cod]);
                        lineaAnterior = expDcto.lineadcto;

                        break;
                }

                switch (tipoCopia)
                {
                    case TipoCopiaActuacion.ClienteACliente:
                    case TipoCopiaActuacion.ExpedienteACliente:
                        cliDcto.icodcli = dctoDestino;
                        // For documents linea is the parent activity's line, which is why the
                        // document's own lineadcto was saved above before this overwrite.
                        cliDcto.linea = nuevaLinea;
                        if (opcionesCopia.NuevaFechaActuacion != null) cliDcto.fechaactuacion = opcionesCopia.NuevaFechaActuacion.Value;

                        nombre = Path.GetFileName(cliDcto.nombrecarta);
                        nombreyubicacion = ubicacionTipoRuta + "\\" + cliDcto.nombrecarta;

                        rutaW = Conversores.Ficheros.calcularNombreFichero(nombre, ubicacion);

                        Factorias.Servicios.ServicioAdjuntos.CopyFileIfExist(nombreyubicacion, rutaW);

                        // The stored name becomes relative to the route-type root, in the same
                        // form the source rows use when joined back with a backslash.
                        ubicacion = rutaW.Replace(ubicacionTipoRuta + "\\", "");

                        cliDcto.nombrecarta = ubicacion;

                        servicioAdjuntos.crearDocumentoHistorialClientes(instancia, numEmpresa, cliDcto);
                        break;

                    case TipoCopiaActuacion.ClienteAExpediente:
                    case TipoCopiaActuacion.ExpedienteAExpediente:
                        expDcto.inumexp = dctoDestino;
                        expDcto.linea = nuevaLinea;
                        expDcto.iyear = anoNuevo;
                        if (opcionesCopia.NuevaFechaActuacion != null) expDcto.fechaactuacion = opcionesCopia.NuevaFechaActuacion.Value;

                        nombre = Path.GetFileName(expDcto.nombrecarta);
                        nombreyubicacion = ubicacionTipoRuta + "\\" + expDcto.nombrecarta;

                        rutaW = Conversores.Ficheros.calcularNombreFichero(nombre, ubicacion);

                        Factorias.Servicios.ServicioAdjuntos.CopyFileIfExist(nombreyubicacion, rutaW);

                        ubicacion = rutaW.Replace(ubicacionTipoRuta + "\\", "");

                        expDcto.nombrecarta = ubicacion;

                        servicioAdjuntos.crearDocumentoHistorialExpedientes(instancia, numEmpresa, expDcto);
                        break;
                }

                if (traspasar)
                {
                    // As with attachments, the source file is deleted only after its copy and new
                    // row exist, and nombreyubicacion still holds the source path.
                    if (File.Exists(nombreyubicacion)) File.Delete(nombreyubicacion);

                    switch (tipoCopia)
                    {
                        case TipoCopiaActuacion.ClienteACliente:
                            // The override may have replaced cliDcto.fechaactuacion, so the
                            // original activity date fechaOrigen is passed, with the document's
                            // own date and saved line.
                            servicioAdjuntos.borrarDocumentoHistorialClientes(instancia, numEmpresa, dctoOrigen, lineaOrigen, fechaOrigen, cliDcto.fechadcto, lineaAnterior);
                            break;
                        case TipoCopiaActuacion.ClienteAExpediente:
                            // The overrides in this case went to expDcto, so
                            // cliDcto.fechaactuacion still holds the source date.
                            servicioAdjuntos.borrarDocumentoHistorialClientes(instancia, numEmpresa, dctoOrigen, lineaOrigen, cliDcto.fechaactuacion, cliDcto.fechadcto, lineaAnterior);
                            break;
                        case TipoCopiaActuacion.ExpedienteACliente:
                            // Likewise, the overrides went to cliDcto here, so the source date is
                            // read from expDcto along with anoAntiguo.
                            servicioAdjuntos.borrarDocumentoHistorialExpedientes(instancia, numEmpresa, dctoOrigen, anoAntiguo, lineaOrigen, expDcto.fechaactuacion, expDcto.fechadcto, lineaAnterior);
                            break;
                        case TipoCopiaActuacion.ExpedienteAExpediente:
                            servicioAdjuntos.borrarDocumentoHistorialExpedientes(instancia, numEmpresa, dctoOrigen, anoAntiguo, lineaOrigen, fechaOrigen, expDcto.fechadcto, lineaAnterior);
                            break;
                    }
                }
            }

            //Si es traspaso => borrar actuaciones
            if (traspasar)
            {
                // The source activity is deleted only after every link, attachment and document
                // has been re-created and its source removed, and after the mails were re-pointed.
                switch (tipoCopia)
                {
                    case TipoCopiaActuacion.ClienteACliente:
                    case TipoCopiaActuacion.ClienteAExpediente:
                        borrarActuacionCliente(instancia, numEmpresa, dctoOrigen, fechaOrigen, lineaOrigen);
                        break;
                    case TipoCopiaActuacion.ExpedienteACliente:
                    case TipoCopiaActuacion.ExpedienteAExpediente:
                        borrarActuacionExpediente(instancia, numEmpresa, dctoOrigen, anoAntiguo, fechaOrigen, lineaOrigen);
                        break;
                }
            }

            // The new activity's line number, or -1 if no creation branch ran.
            return nuevaLinea;
        }


        /// <summary>
        /// Reads the activity types from TipoActuaci.dat. If the file yields no entries, it returns
        /// the two defaults "Tipo 1" and "Tipo 2".
        /// </summary>
        public List<string> obtenerListaTiposActuaci(string instancia)
        {
            // Count is read straight away, so obtenerContenidoFichero must return a list, possibly
            // empty, and not null.
            var TiposActuaci = Parametr.obtenerContenidoFichero(instancia, "TipoActuaci.dat");

            if (TiposActuaci.Count == 0)
            {

                // A fresh list replaces the empty result, so callers always get at least the two
                // default names.
                TiposActuaci = new List<string>();

                // The loop runs for i = 1 and 2, so it produces exactly two names.
                for (int i = 1; i < 3; i++)
                {
                    TiposActuaci.Add("Tipo " + i.ToString());
                }
            }
            return TiposActuaci;
        }

        public List<string> obtenerTiposActuacion(string instancia, config configuracion = null)
        {
            // configuracion is not used, so this returns exactly what obtenerListaTiposActuaci
            // returns.
            return obtenerListaTiposActuaci(instancia);
        }

        public List<string> obtenerListaCampoXHistorial(string instancia, int nIndice)
        {
            // nIndice is turned into a file name by Parametr.ObtenerNombreDeFicheroHistorial.
            // Unlike the type list, an empty file gives an empty list here, with no defaults.
            return Parametr.obtenerContenidoFichero(instancia, Parametr.ObtenerNombreDeFicheroHistorial(nIndice));
        }

        public DateTime? obtenerFechaUltimaActuacionDeLaSerie(string instancia, int numEmpresa, IActuacion actuacion)
        {
            // Anything that is not a segcli goes to the case DAO through a cast. Another
            // IActuacion type throws InvalidCastException there, and a null actuacion is passed on
            // as null.
            if (actuacion is segcli)
                return HistorialClientesDao.obtenerFechaUltimaActuacionDeLaSerie(instancia, numEmpresa, (segcli)actuacion);
            return HistorialExpedientesDao.obtenerFechaUltimaActuacionDeLaSerie(instancia, numEmpresa, (segexp)actuacion);
        }

        public int? ObtenerOrdenPorTipoActuacionYExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string tipoActuacion)
        {
            // Hands the case number, year and activity type straight to the case DAO, and its
            // nullable result is returned unchanged.
            return HistorialExpedientesDao.ObtenerOrdenPorTipoActuacionYExpediente(instancia, numEmpresa, inumexp, iyear, tipoActuacion);
        }

        #endregion
    }
}
