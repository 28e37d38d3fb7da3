/*
 * Menu click handlers for building mail templates, each of which drops one placeholder into the
 * editor. Most handlers build a CampoPersonalizadoPlantilla from a template entity, a source name
 * and a field name, sometimes with an action value, and pass its Valor to insertarTextoCursor. The
 * two online-signature handlers get the field from AuxDocSign instead. The logo handler loads an
 * image into txtFirma rather than inserting text. The handlers share no state among themselves,
 * and each click inserts one independent value at the current cursor.
 */
using Controles.IxraLix;
using DevEditor;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using Modelo;
using Modelo.Conversores;
using Modelo.Correo;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.DocSign;
using static Modelo.DocSign.Entidades.configDocSign;
using SpellCheckIsGood;
using System;

namespace Comun.PlantillasCorreo
{
    public partial class frmNuevaPlantilla : LorreVik
    {
        #region EventosDeLosControles

        /// <summary>
        /// Inserts the action description placeholder. Every action handler passes
        /// EntidadPlantilla.actuaciones with the source name IActuacion, so within this group only
        /// the field name and action vary.
        /// </summary>
        private void mnuDescripcionActuacion_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.actuaciones, "IActuacion", "sactuacion");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Uses the fecha action on dfechaact. The same action is used for the other date fields in
        /// this file, such as dfechaalta, dfechacierre, fechavencimiento and fechacaducidad.
        /// </summary>
        private void mnuFechaActuacion_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.actuaciones, "IActuacion", "dfechaact", AccionCampoPersonalizadoPlantilla.fecha);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Start time of the action. It uses the same entity, source and hora action as
        /// horaToolStripMenuItem_Click near the end of the file. The only difference between the
        /// two is the field: horainiact here, horafinact there.
        /// </summary>
        private void mnuHoraActuacion_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.actuaciones, "IActuacion", "horainiact", AccionCampoPersonalizadoPlantilla.hora);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// This is the only handler that passes AccionCampoPersonalizadoPlantilla.none explicitly.
        /// Other plain text fields leave out the fourth argument entirely.
        /// </summary>
        private void mnNotasActuacion_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.actuaciones, "IActuacion", "notas", AccionCampoPersonalizadoPlantilla.none);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// The action field is named subusu, but the action is still codsubusu. Keep that pairing
        /// if the field is renamed, because the obligation and case-file user handlers pair
        /// codsubusu the same way.
        /// </summary>
        private void mnUsuarioActuacion_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.actuaciones, "IActuacion", "subusu", AccionCampoPersonalizadoPlantilla.codsubusu);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Obligation handlers all use EntidadPlantilla.clientesobligdetalles, and here the source
        /// name is spelled the same as the entity. This holds for the description, dates, user and
        /// the amount field resultado handled further down.
        /// </summary>
        private void mnuDescripOblig_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientesobligdetalles, "clientesobligdetalles", "obligacion");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Date of completion. It reads fecharealizada, which is a separate column from the fecha
        /// field used by mnuFechaOblig_Click, although both use the fecha action.
        /// </summary>
        private void mnuFechaPresOblig_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientesobligdetalles, "clientesobligdetalles", "fecharealizada", AccionCampoPersonalizadoPlantilla.fecha);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Obligation user. It pairs the codsubusu field with the codsubusu action, the same as
        /// mnuUsuarioExp for case files.
        /// </summary>
        private void mnuUsuarioOblig_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientesobligdetalles, "clientesobligdetalles", "codsubusu", AccionCampoPersonalizadoPlantilla.codsubusu);
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuFechaOblig_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientesobligdetalles, "clientesobligdetalles", "fecha", AccionCampoPersonalizadoPlantilla.fecha);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Due date entries use the entity clientesvencimientos but the shorter source name
        /// clivencimientos. Changing one of the two without the other would mean the entity and
        /// source no longer match the other due date handler.
        /// </summary>
        private void mnuDescripVenc_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientesvencimientos, "clivencimientos", "descripcion");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuFechaVenc_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientesvencimientos, "clivencimientos", "fechavencimiento", AccionCampoPersonalizadoPlantilla.fecha);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Voucher fields use entity clientesbonos with source name bonos. Description has no
        /// action, while fechacaducidad in the next handler uses fecha.
        /// </summary>
        private void mnuDescripcionBono_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientesbonos, "bonos", "descripcion");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuFechaCaducidad_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientesbonos, "bonos", "fechacaducidad", AccionCampoPersonalizadoPlantilla.fecha);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Print date in short form: the FechaImpresion source with the field FormatoCorto and the
        /// fecha action.
        /// </summary>
        private void mnuFechaImpresionCorta_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.fechaImpresion, "FechaImpresion", "FormatoCorto", AccionCampoPersonalizadoPlantilla.fecha);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Print date in long form. It differs from the short variant in both the field name
        /// (FormatoLargo) and the action (fechaCompleta instead of fecha).
        /// </summary>
        private void mnuFechaImpresionLarga_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.fechaImpresion, "FechaImpresion", "FormatoLargo", AccionCampoPersonalizadoPlantilla.fechaCompleta);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// This is the only handler here that does not go through insertarTextoCursor. If
        /// Cadenas.strVacio reports rutaLogo as empty, nothing happens. Otherwise the image at that
        /// path is loaded into txtFirma through CargarImagen.
        /// </summary>
        private void mnuLogoEmpresa_Click(object sender, EventArgs e)
        {
            if (!Cadenas.strVacio(rutaLogo)) txtFirma.CargarImagen(rutaLogo);
        }

        private void mnCobroNombre_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Planned payment fields all use entity prevcobros with source prevcobros. The concept
        /// field is inserted without an action.
        /// </summary>
        private void mnCobroDes_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.prevcobros, "prevcobros", "concepto");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// The payment total uses the moneda action, like the case-file amounts cuantia, intereses,
        /// costas and cuantiatotal.
        /// </summary>
        private void mnCobroImp_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.prevcobros, "prevcobros", "total", AccionCampoPersonalizadoPlantilla.moneda);
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnCobroFechaVenc_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.prevcobros, "prevcobros", "fecha", AccionCampoPersonalizadoPlantilla.fecha);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// The payment method field formapago is passed without an action, even though it sits
        /// alongside the dated and money fields of prevcobros.
        /// </summary>
        private void mnCobroFormaCobro_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.prevcobros, "prevcobros", "formapago");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Student name. It reads snombrecli from the clientes source under the clientesAlumno
        /// entity, with the nombreCliente action. No other handler in this file uses that action.
        /// </summary>
        private void mnuClientesAlumnoNombre_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientesAlumno, "clientes", "snombrecli", AccionCampoPersonalizadoPlantilla.nombreCliente);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Obligation amount. It reads resultado from clientesobligdetalles with no action, unlike
        /// the money fields elsewhere that pass moneda.
        /// </summary>
        private void importeObligaciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientesobligdetalles, "clientesobligdetalles", "resultado");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Client e-mail address, read from the clientes entity and source with no action.
        /// </summary>
        private void mnuCorreoCliente_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientes, "clientes", "email");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Service rating request. Its source name is valoracionActuacionClienteAuxiliar and its
        /// field is textoSolicitudValoracionEnEmail, both under EntidadPlantilla.valoracion.
        /// </summary>
        private void mnuValoracionServicio_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.valoracion, "valoracionActuacionClienteAuxiliar", "textoSolicitudValoracionEnEmail");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// The field comes ready-made from AuxDocSign.obtenerCampoPlantilla instead of being built
        /// here. tipoElementoFirmado.documento selects the document link variant.
        /// </summary>
        private void mnuFirmaOnlineEnlaceDocumento_Click(object sender, EventArgs e)
        {
            var CampoPers = AuxDocSign.obtenerCampoPlantilla(tipoElementoFirmado.documento);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Same call as the document link handler, but with tipoElementoFirmado.correo. That
        /// argument is the only thing that separates the two signature placeholders.
        /// </summary>
        private void mnuFirmaOnlineAceptarCorreo_Click(object sender, EventArgs e)
        {
            var CampoPers = AuxDocSign.obtenerCampoPlantilla(tipoElementoFirmado.correo);
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuPagoOnlineCantidadFija_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Time-tracking total for the day. It is filed under EntidadPlantilla.clientes but uses
        /// the ControlHorario source, so the entity and source name here do not share a name.
        /// </summary>
        private void mnuControlHorarioMacroDia_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientes, "ControlHorario", "TotalDia");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Same pattern as the daily total, with the field TotalTR instead of TotalDia.
        /// </summary>
        private void mnuControlHorarioMacroTR_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientes, "ControlHorario", "TotalTR");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Case-file user. Its name lacks the _Click suffix the other handlers use, but it has the
        /// same (object, EventArgs) signature. Case-file handlers pass EntidadPlantilla.expedientes
        /// with source expedien.
        /// </summary>
        private void mnuUsuarioExp(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "codsubusu", AccionCampoPersonalizadoPlantilla.codsubusu);
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuDescripExp_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "descripcion");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void referenciaPropiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "srefabogado");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void refExpedienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "srefcliente");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Case-file number, read from the expediente field. The year is stored separately in iyear
        /// and inserted by the next handler.
        /// </summary>
        private void númExpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "expediente");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void añoExpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "iyear");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void fechaAltaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "dfechaalta", AccionCampoPersonalizadoPlantilla.fecha);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Procedure type. It reads codproce with the procuradores_tipoProced action, which no
        /// other handler in this file uses.
        /// </summary>
        private void tipoProcedimientoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "codproce", AccionCampoPersonalizadoPlantilla.procuradores_tipoProced);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Matter type and file type each have their own action, tipoAsunto and tipoExpediente, and
        /// read the fields itipoasunto and itipoexp.
        /// </summary>
        private void tipoAsuntoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "itipoasunto", AccionCampoPersonalizadoPlantilla.tipoAsunto);
            insertarTextoCursor(CampoPers.Valor);
        }

        private void tipoExpedienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "itipoexp", AccionCampoPersonalizadoPlantilla.tipoExpediente);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Case number. It reads snumasunto from the case file, whereas mnuHistorialNumAutos reads
        /// numasunto from the expjuzga source.
        /// </summary>
        private void numautosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "snumasunto");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void nIGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "nig");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void estadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "estado");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void fechaCierreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "dfechacierre", AccionCampoPersonalizadoPlantilla.fecha);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Main amount of the case file, using the moneda action. The interest, costs and total
        /// amount handlers below follow the same pattern with their own fields.
        /// </summary>
        private void cuantíaPrincipalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "fcuantia", AccionCampoPersonalizadoPlantilla.moneda);
            insertarTextoCursor(CampoPers.Valor);
        }

        private void interesesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "intereses", AccionCampoPersonalizadoPlantilla.moneda);
            insertarTextoCursor(CampoPers.Valor);
        }

        private void costasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "costas", AccionCampoPersonalizadoPlantilla.moneda);
            insertarTextoCursor(CampoPers.Valor);
        }

        private void cuantíaTotalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "cuantiatotal", AccionCampoPersonalizadoPlantilla.moneda);
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Own lawyer. The opposing lawyer handlers further down use the same source abogados and
        /// the same fields snombreabo and snifabo. Only the entity argument (abogados versus
        /// abogadoscontra) tells the two apart.
        /// </summary>
        private void mnuNombreAbo_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.abogados, "abogados", "snombreabo");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuNIFAbo_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.abogados, "abogados", "snifabo");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Lawyer reference number from the expropro source. All reference handlers read a field
        /// named numreferencia, and the source name decides which party it belongs to.
        /// </summary>
        private void mnuRefAbogado_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.exabogados, "expropro", "numreferencia");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Inserts the srefprocurador field of the case file under the expedientes entity, not a
        /// numreferencia field from a linking source.
        /// </summary>
        private void mnuRefAbo_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.expedientes, "expedien", "srefprocurador");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Own solicitor. It shares the procurad source and the snombrepro and snifpro fields with
        /// the opposing solicitor handlers. Only the entity argument (procuradores versus
        /// procuradorescontra) separates them.
        /// </summary>
        private void mnuNombreProc_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.procuradores, "procurad", "snombrepro");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuNIFProc_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.procuradores, "procurad", "snifpro");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Solicitor reference number, read from numreferencia through the exabopro source under
        /// the exprocurad entity.
        /// </summary>
        private void mnuRefProc_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.exprocurad, "exabopro", "numreferencia");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Opposing client fields use entity clientescon with source cliecont. The NIF field is
        /// named nifclicon, without the s prefix used by the name field.
        /// </summary>
        private void mnuNombreClicont_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientescon, "cliecont", "snombreclicon");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuNIFClicont_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.clientescon, "cliecont", "nifclicon");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuRefContrario_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.exclientescon, "exclicon", "numreferencia");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Court name and town both use entity juzgados and source juzgado, with the fields
        /// juzgado1 and poblacionjuz.
        /// </summary>
        private void juzgadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.juzgados, "juzgado", "juzgado1");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void poblaciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.juzgados, "juzgado", "poblacionjuz");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Client reference on the case file, read from numreferencia through the exclipro source.
        /// </summary>
        private void mnuRefClienteExp_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.exclientespro, "exclipro", "numreferencia");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuNombreAboCont_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.abogadoscontra, "abogados", "snombreabo");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuNIFAboCont_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.abogadoscontra, "abogados", "snifabo");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Opposing lawyer reference, read from numreferencia through the exabocon source under the
        /// exaabogadocon entity.
        /// </summary>
        private void mnuRefAbogadoCont_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.exaabogadocon, "exabocon", "numreferencia");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuNombreProcCont_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.procuradorescontra, "procurad", "snombrepro");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuNIFProcCont_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.procuradorescontra, "procurad", "snifpro");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Opposing solicitor reference, read from numreferencia through the exprocon source.
        /// </summary>
        private void mnuRefProcCont_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.exprocontra, "exprocon", "numreferencia");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// Procedural stage. It reads faseproc from expjuzga under the exjuzga entity. The history
        /// case-number handler uses the same source under historialExpjuzga.
        /// </summary>
        private void mnuFaseProc_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.exjuzga, "expjuzga", "faseproc");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuHistorialIntervinientes_Click(object sender, EventArgs e)
        {
            // Participant history. This is the only field whose name is written in square
            // brackets, [Intervinientes], and it uses the customField source under
            // IntervinientesCampoComplejo.
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.IntervinientesCampoComplejo, "customField", "[Intervinientes]");
            insertarTextoCursor(CampoPers.Valor);
        }

        private void mnuHistorialNumAutos_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.historialExpjuzga, "expjuzga", "numasunto");
            insertarTextoCursor(CampoPers.Valor);
        }

        /// <summary>
        /// End time of the action. It is identical to mnuHoraActuacion_Click except that it reads
        /// horafinact instead of horainiact.
        /// </summary>
        private void horaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla CampoPers = new CampoPersonalizadoPlantilla(EntidadPlantilla.actuaciones, "IActuacion", "horafinact", AccionCampoPersonalizadoPlantilla.hora);
            insertarTextoCursor(CampoPers.Valor);
        }

        #endregion EventosDeLosControles
    }
}
