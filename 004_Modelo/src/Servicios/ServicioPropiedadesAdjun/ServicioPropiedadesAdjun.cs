/*
 * Maps attachment origins to numeric source-table ids and passes attachment-property create,
 * update, delete and lookup to the SQL Server DAO from FactoriaDAOs. Each failure is logged and
 * rethrown as a generic Exception with a Spanish message. The listing methods build one DataTable
 * per client or expediente: they start from the attachment service's table and merge in links,
 * mails and mail attachments according to boolean switches. buscarAdjuntos builds WHERE fragments
 * through PermitirSQL, which overwrites a shared condiciones string before every query, so each
 * DAO call must come straight after its own PermitirSQL call.
 */
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioExpedientes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using static Modelo.Servicios.ServicioExpedientes.ServicioExpedientes;
using Modelo.DAOs.AdjuntosClientesDao;
using static Modelo.Servicios.ServicioComun.LoginResult;

namespace Modelo.Servicios.ServicioPropiedadesAdjun
{
    public class ServicioPropiedadesAdjun
    {
        /// <summary>
        /// Members AdjuntoFicha to Albaran take the implicit values 0 to 9, then Pedido is 11,
        /// OrdenTrabajo 12 and PrevCobro 14. No member has the value 10 or 13, so a cast from those
        /// numbers yields an unnamed value.
        /// </summary>
        public enum origenCliAdjun
        {
            AdjuntoFicha,
            Cuentas,
            Previas,
            Previas1,
            Previas2,
            Previas3,
            Facturas,
            Proforma,
            Presupuesto,
            Albaran,           
            Pedido = 11,
            OrdenTrabajo,
            PrevCobro = 14
        }

        /// <summary>
        /// IMPORTANTE, cada miembro de este enum debe guardar relación en la tabla con su respectivo ID. Si se va a agregar algún ID consultar, esto es fundamental
        /// </summary>
        public enum tablaOrigenAdjun
        {
            /// <summary>
            /// Sentinel returned by obtenerTablaOrigenAdjun for any number that is not a member.
            /// Its value -1 matches the default branch of obtenerIdTablaPorOrigen.
            /// </summary>
            incorrecto = -1,
            adjuntos = 0,
            expadjun = 1,
            expimage = 2,
            expedcto = 3,
            docs = 4,
            cliadjun = 5,
            cliimage = 6, 
            clidcto = 7,  
            oporadjun = 8,
            opordcto = 9, 
            oporcuentasadjun = 10,
            oporcuentasdcto = 11,
            cliobligdetailadj = 12,
            cliVenAdj = 13,
            lexnetAdjuntos = 14,
            correo = 15,
            documentoTemporal = 16,
            linkCliente = 17,
            linkHistorialCliente = 18,
            linkExpediente = 19, 
            linkHistorialExpediente = 20,
            socieAdjuntos = 21,
            attach = 22, 
            contadjun = 23,
            podeadj = 24,
            artadjun = 25,
            AdjuntosGeneral = 26,
            skydrivedocs = 27,
            ScannerControlDocumentos = 28,
            Whatsapp = 29,
            /// <summary>
            /// From here on every member is an alias that shares a value with a member above.
            /// Enum.ToString on a shared value may return either name, so compare numeric values,
            /// not names.
            /// </summary>
            clivenadj = cliVenAdj,
            cliprallink = linkHistorialCliente,
            expprallink = linkHistorialExpediente,
            cliente = cliadjun,
            actuacionCliente = cliimage,
            actuacionExpediente = expimage,
            expediente = expadjun,
            oportunidades = oporadjun,
            contrario = contadjun,
            articulo = artadjun,
            poder = podeadj
        }

        /// <summary>
        /// Narrows tablaOrigenAdjun to the three client tables, so these members equal 5, 6 and 7.
        /// </summary>
        public enum OrigenAdjuntoIni
        {
            AdjuntosClientes = (int)tablaOrigenAdjun.cliadjun,
            AdjuntosHistorialClientes = (int)tablaOrigenAdjun.cliimage,
            DocumentosHistorialClientes = (int)tablaOrigenAdjun.clidcto
        }

        /// <summary>
        /// Column names as they appear in attachment queries and DataTables. Renaming one breaks
        /// every filter or lookup that uses it.
        /// </summary>
        public const string DOC_RUTA = "nombrecarta";
        public const string DOC_NOMBRE = "nombreReal";
        public const string DOC_TITULO = "titulo";
        public const string DOC_TITULO2 = "titulo2";
        public const string DOC_TITULO3 = "titulo3";
        public const string DOC_FECHA = "fechadcto";
        public const string DOC_FECHA_MANAGER = "fechaHora";

        public const string ACT_DESC = "sactuacion";
        public const string ACT_USU = "usuACT";
        public const string ACT_FECHA = "dfechaact";

        public const string CLI_NOMBRE = "snombrecli";

        public const string EXP_DESC = "descripcion";
        public const string EXP_TIPO = "tipoexp";
        public const string EXP_USU = "usuExp";
        public const string EXP_REF = "srefcliente";
        public const string EXP_REF_PROPIA = "srefabogado";
        public const string EXP_REF_PROCU = "numreferencia";
        public const string EXP_NUMERO = "expediente";
        public const string EXP_IYEAR = "iyear";
        public const string EXP_AUTOS = "numasunto";
        public const string EXP_NIG = "nig";
        public const string EXP_TIPOASUN = "itipoasunto";
        /// <summary>
        /// Private, unlike its neighbours; its only use here is in the list of expediente fields
        /// that buscarAdjuntos drops from client filters.
        /// </summary>
        private const string USU_EXP = "USU_EXP";

        public const string EXT_ABO = "snombreabo";
        public const string EXT_PRO = "snombrepro";
        public const string EXT_NOMBRE_CONT = "snombreclicon";
        public const string EXT_JUZGADO = "juzgado";

        /// <summary>
        /// Used in buscarAdjuntos as blocked substrings: any filter text that contains either one
        /// is left out of the WHERE clause.
        /// </summary>
        public const string ENTIDAD_ICODCLI = "ENTIDAD.icodcli";
        public const string ENTIDAD_TIPOBD = "ENTIDAD.tipobd";

        public const string DOC_TITULO_SIGN = "Descripcion";
        public const string DOC_ESTADO_SIGN = "estadoFirma";
        public const string DOC_FECHA_SIGN = "fechaFirma";

        /// <summary>
        /// InsertarColumnasCorreo adds all of these as columns except MAIL_CUERPO.
        /// </summary>
        public const string MAIL_DE = "mailde";
        public const string MAIL_PARA = "mailpara";
        public const string MAIL_CC = "mailcc";
        public const string MAIL_CCO = "mailcco";
        public const string MAIL_ASUNTO = "mailasunto";
        public const string MAIL_CUERPO = "mailtexto";

        /// <summary>
        /// Enum.IsDefined checks the number against both real members and aliases. For example, 5
        /// returns cliadjun, while 30 returns incorrecto. Passing -1 also returns incorrecto,
        /// because -1 is itself defined.
        /// </summary>
        public tablaOrigenAdjun obtenerTablaOrigenAdjun(int origen)
        {
            if (Enum.IsDefined(typeof(tablaOrigenAdjun), origen))
                return (tablaOrigenAdjun)origen;
            return tablaOrigenAdjun.incorrecto;
        }

        // IDS tabla de origen
        public short obtenerIdTablaPorOrigen(string origen, bool exp)
        {
            // Matching is exact and case-sensitive. A null or unknown label falls to default and
            // returns -1. The exp flag chooses the expediente table over the client table; for
            // example, "Adjunto del Historial" gives 2 with exp true and 6 with exp false.
            switch (origen)
            {
                case "Adjunto de Correo":
                    return (short)tablaOrigenAdjun.adjuntos;
                case "Adjunto Cuentas":
                case "Adjunto Previas":
                case "Adjunto Previas1":
                case "Adjunto Previas2":
                case "Adjunto Previas3":
                case "Adjunto Factura":
                case "Adjunto Proforma":
                case "Adjunto Presupuestos":
                case "Adjunto Albaranes":
                case "Formulario":
                case "Documento de Texto Temporal":
                case "Adjunto":
                    return exp ? (short)tablaOrigenAdjun.expadjun : (short)tablaOrigenAdjun.cliadjun;
                case "Adjunto del Historial":
                    return exp ? (short)tablaOrigenAdjun.expimage : (short)tablaOrigenAdjun.cliimage;
                case "Documento del Historial":
                    return exp ? (short)tablaOrigenAdjun.expedcto : (short)tablaOrigenAdjun.clidcto;
                case "Documento del Historial MN":
                case "Documento MN":
                case "Docs MN":
                    // 4 is the value of tablaOrigenAdjun.docs, and it is returned whatever exp is.
                    return 4;
                case "Adjunto Oportunidad":
                    return (short)tablaOrigenAdjun.oporadjun;
                case "Documento Oportunidad":
                    return (short)tablaOrigenAdjun.opordcto;
                case "Adjunto Concepto Oportunidad":
                    return (short)tablaOrigenAdjun.oporcuentasadjun;
                case "Documento Concepto Oportunidad":
                    return (short)tablaOrigenAdjun.oporcuentasdcto;
                case "Adjunto Obligación":
                    return (short)tablaOrigenAdjun.cliobligdetailadj;
                case "Adjunto Vencimiento":
                    return (short)tablaOrigenAdjun.cliVenAdj;
                case "Adjunto de Lexnet":
                    return (short)tablaOrigenAdjun.lexnetAdjuntos;
                case "Correo":
                    return (short)tablaOrigenAdjun.correo;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns the int produced by the DAO create call. The caller sees only the generic
        /// message; the original exception text is kept only in the log.
        /// </summary>
        public int crearPropiedadesadjun(string instancia, int numEmpresa, Entidades.propiedadesAdjun propiedadesAdjun)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.crearPropiedadesadjun(instancia, numEmpresa, propiedadesAdjun);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear propiedadesAdjun");
            }
        }

        public void actualizarPropiedadesadjun(string instancia, int numEmpresa, Entidades.propiedadesAdjun propiedadesAdjun)
        {
            try
            {
                // Acts as an upsert: an id above zero updates the existing row, and zero or a
                // negative id inserts a new one. The id returned by the insert is thrown away
                // here.
                if (propiedadesAdjun.idPropAdjun > 0)
                    Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.actualizarPropiedadesadjun(instancia, numEmpresa, propiedadesAdjun);
                else
                    Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.crearPropiedadesadjun(instancia, numEmpresa, propiedadesAdjun);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar propiedadesAdjun");
            }
        }

        /// <summary>
        /// Guarda las propiedades de cada adjunto, buscado por su id y tabla de origen; con pendienteFirma quedan
        /// marcados como pendientes de firma.
        /// </summary>
        public void actualizarListaPropiedadesadjun(string instancia, int numEmpresa, List<Entidades.propiedadesAdjun> lista, bool pendienteFirma)
        {
            foreach (Entidades.propiedadesAdjun item in lista)
            {
                // Looks for stored properties by attachment id and source table, using table 0
                // when idTablaOrigen is null. If nothing is found, the incoming item itself is
                // saved, so it usually reaches the insert branch of actualizarPropiedadesadjun.
                Entidades.propiedadesAdjun propiedades = BuscarPropiedadesAdjunPorOrigen(instancia, numEmpresa, item.idAdjun, item.idTablaOrigen ?? 0) ?? item;
                if (pendienteFirma)
                    propiedades.estadoFirma = ((int)DocSign.AuxDocSign.EstadoFirma.pendiente).ToString();
                actualizarPropiedadesadjun(instancia, numEmpresa, propiedades);
            }
        }

        /// <summary>
        /// Deletes by attachment id. eliminarPropiedadesadjunPorOrigen below deletes by origin id
        /// plus source table instead.
        /// </summary>
        public void eliminarPropiedadesadjun(string instancia, int numEmpresa, int idAdjun)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.eliminarPropiedadesadjun(instancia, numEmpresa, idAdjun);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar propiedadesAdjun");
            }
        }

        public void eliminarPropiedadesadjunPorOrigen(string instancia, int numEmpresa, int idAdjuntoOrigen, short idTablaOrigen)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.eliminarPropiedadesadjunPorIdOrigen(instancia, numEmpresa, idAdjuntoOrigen, idTablaOrigen);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar propiedadesAdjun");
            }
        }

        public Entidades.propiedadesAdjun buscarPropiedadesadjun(string instancia, int numEmpresa, int idAdjun)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.buscarPropiedadesadjun(instancia, numEmpresa, idAdjun);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar propiedadesAdjun");
            }
        }

        public Entidades.propiedadesAdjun BuscarPropiedadesAdjunPorTablaOrigen(string instancia, int numEmpresa, short tablaOrigen, int idAdjun)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.BuscarPropiedadesAdjunPorTablaOrigen(instancia, numEmpresa, tablaOrigen, idAdjun);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar propiedadesAdjun");
            }
        }

        public Entidades.propiedadesAdjun BuscarPropiedadesAdjunPorOrigen(string instancia, int numEmpresa, int idAdjunOrigen, short tablaOrigen)
        {
            try
            {
                // The DAO takes the table before the id, the reverse of this method's own
                // parameter order.
                return Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.BuscarPropiedadesAdjunPorOrigen(instancia, numEmpresa, tablaOrigen, idAdjunOrigen);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar propiedadesAdjun");
            }
        }

        public Entidades.propiedadesAdjun BuscarPropiedadesAdjunDeCorreo(string instancia, int idMail)
        {
            try
            {
                // Mail properties are looked up with company number 0 whatever company the caller
                // works in, keyed by the mail id in the correo table.
                return Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.BuscarPropiedadesAdjunPorTablaOrigen(instancia, 0, (short)tablaOrigenAdjun.correo, idMail);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar propiedadesAdjun");
            }
        }

        /// <summary>
        /// Obtiene la tabla con los datos de propiedades del adjunto
        /// </summary>
        public DataTable obtenerAdjuntosPropiedadesAdjunCliente(string instancia, int numEmpresa, int dcto, bool incluirCorreos, bool incluirAdjuntosCorreos, bool modoAccesoCliente = false, bool docManager = false, bool mostrarImagenCorreo = false)
        {
            try
            {
                // Starts from the client's own attachment table. The columns of every later Merge
                // must line up with this schema.
                DataTable tablaDatos = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosClientes(instancia, numEmpresa, dcto, true, modoAccesoCliente, null);
                // DataColumnCollection.Remove throws when the column is absent, so this step
                // depends on the attachment service always returning subidoftp.
                tablaDatos.Columns.Remove("subidoftp");

                // Client-access mode returns only the client's own attachments: links, mails and
                // mail attachments are all skipped, whatever the other flags say.
                if (!modoAccesoCliente)
                {
                    tablaDatos.Merge(Modelo.Factorias.FactoriaDAOs.AdjuntosExpedientesDAO.obtenerLinksClientesComoAdjuntos(instancia, numEmpresa, dcto));
                    if (docManager)
                    {
                        // The mail columns are added before any merge, so they exist with fixed
                        // types even when no mail rows are merged. Adding a column that already
                        // exists would throw.
                        InsertarColumnasCorreo(tablaDatos);
                        if (incluirCorreos)
                            tablaDatos.Merge(Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.obtenerCorreosComoAdjuntos(instancia, numEmpresa, dcto, -1));

                        if (incluirAdjuntosCorreos)
                            tablaDatos.Merge(Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.obtenerAdjuntosPropiedadesAdjunComun(instancia, numEmpresa, dcto, -1, mostrarImagenCorreo));
                    }
                }
                return tablaDatos;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener propiedadesAdjun");
            }
        }

        public DataTable obtenerAdjuntosPropiedadesAdjunExpedienteRelacionadoModoCliente(string instancia, int numEmpresa, int dcto, int ano, int icodcli, tipoRol tipoCli)
        {
            try
            {
                // The relation table name is chosen by the caller's role, so the expediente list
                // is limited to expedientes linked to icodcli through that relation.
                var tablaRel = Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.obtenerNombreTablaRelacionExpPorTipoRol(tipoCli);
                // The company setting from docsMNactivado is read on every call and passed as the
                // DAO's docs flag.
                DataTable tablaAdjExpedientes = Modelo.Factorias.FactoriaDAOs.AdjuntosExpedientesDAO.obtenerAdjuntosExpedientes(instancia, numEmpresa, dcto, ano, docsMNactivado(instancia, numEmpresa), null, true, tablaRel, icodcli, true, null);

                return tablaAdjExpedientes;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener propiedadesAdjun");
            }
        }

        public DataTable obtenerAdjuntosPropiedadesAdjunExpediente(string instancia, int numEmpresa, int dcto, int ano, bool incluirCorreos, bool incluirAdjuntosCorreos, bool docManager = false, bool mostrarImagenCorreo = false)
        {
            try
            {
                DataTable tablaDatos = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosExpedientes(instancia, numEmpresa, dcto, ano, null, true, null);
                tablaDatos.Columns.Remove("subidoftp");

                // Unlike the client version, links are always merged here; this method has no
                // client-access mode.
                tablaDatos.Merge(Modelo.Factorias.FactoriaDAOs.AdjuntosExpedientesDAO.obtenerLinksExpedientesComoAdjuntos(instancia, numEmpresa, dcto, ano));
                
                if (docManager)
                {
                    InsertarColumnasCorreo(tablaDatos);
                    if (incluirCorreos)
                        tablaDatos.Merge(Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.obtenerCorreosComoAdjuntos(instancia, numEmpresa, dcto, ano));

                    if (incluirAdjuntosCorreos)
                        tablaDatos.Merge(Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.obtenerAdjuntosPropiedadesAdjunComun(instancia, numEmpresa, dcto, ano, mostrarImagenCorreo));
                }

                return tablaDatos;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener propiedadesAdjun");
            }
        }

        /// <summary>
        /// Adds string columns for sender, recipients, CC, BCC and subject, plus a DateTime
        /// fechacorreo column. The body column is not added.
        /// </summary>
        private static void InsertarColumnasCorreo(DataTable tabla)
        {
            var datosCorreo = new List<string> { MAIL_DE, MAIL_PARA, MAIL_CC, MAIL_CCO, MAIL_ASUNTO };
            foreach (var campo in datosCorreo)
                tabla.Columns.Add(campo, typeof(string));

            tabla.Columns.Add("fechacorreo", typeof(DateTime));
        }

        /// <summary>
        /// Obtiene mensaje de LexNET de un adjunto
        /// </summary>
        public DataTable obtenerMensajeLexnetAdjunto(string instancia, int numEmpresa, int idAdjun)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.obtenerMensajeLexnetAdjunto(instancia, numEmpresa, idAdjun);
            }
            catch (Exception exp)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + exp.ToString(),
                    Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                // A bare throw rethrows the original exception with its stack trace intact. This
                // differs from the other methods, which replace the exception with a generic one;
                // the log call also passes the instancia.
                throw;
            }
        }

        public DataTable buscarAdjuntos(string instancia, int numEmpresa, int? idfaseseg, bool propiedadesAdjun, List<string> filtros, bool filtrarFacturaEmitida, Operador operador = null)
        {
            try
            {
                // Client and database-type fields are never allowed into the expediente WHERE
                // clause.
                var camposBloqueados = new List<string>(){ENTIDAD_ICODCLI, ENTIDAD_TIPOBD};
                // Passed to PermitirSQL as the blocked list for the client query, so any filter
                // that mentions an expediente field is dropped there. Because matching is by
                // substring, a filter containing the text expediente or descripcion is also
                // dropped.
                var camposPermitidosCliente = new List<string>(){EXP_NUMERO, EXP_IYEAR, EXP_DESC, EXP_TIPO, EXP_TIPOASUN, EXP_USU, 
                    EXT_JUZGADO, EXP_AUTOS, EXP_NIG, EXP_REF, EXP_REF_PROPIA, EXP_TIPO, USU_EXP,
                    EXT_NOMBRE_CONT};

                var camposBloqueadosCorreo = new List<string> { ENTIDAD_ICODCLI, ENTIDAD_TIPOBD};
                var camposBloqueadosAdjuntosPA = new List<string> { ENTIDAD_ICODCLI, ENTIDAD_TIPOBD};
                DataTable tablaAdjuntosExpedientes;
                DataTable tablaAdjuntosClientes;

                string condiciones = string.Empty; 

                // With no operador, both mails and mail attachments are included.
                bool incluirAdjuntosCorreo = true, incluirAdjuntosPropAdju = true;

                if (operador != null)
                {
                    var configDocumentacionOperador = Modelo.Factorias.Servicios.ServicioComun.buscarConfigDocumentacionOperador(instancia, operador.CodOpe);
                    var mostrarCorreo = configDocumentacionOperador.Find(x => x.parametro == "MostrarCorreo");
                    var mostrarPropAdjunto = configDocumentacionOperador.Find(x => x.parametro == "MostrarCorreo");

                    // When an operador is given, an item is included only if its config value is
                    // exactly "1". A missing parameter gives null and so excludes it.
                    incluirAdjuntosCorreo = mostrarCorreo?.valor == "1" ? true : false;
                    incluirAdjuntosPropAdju = mostrarPropAdjunto?.valor == "1" ? true : false;
                }

                // condiciones is reset and rebuilt on every PermitirSQL call. Each query therefore
                // uses the clause built by the PermitirSQL call just before it, never an earlier
                // one.
                if (PermitirSQL(ref condiciones, filtros, camposBloqueados))
                {
                    tablaAdjuntosExpedientes = Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.buscarAdjuntosExpedientesPor(instancia, numEmpresa, docsMNactivado(instancia, numEmpresa), null, true, condiciones, filtrarFacturaEmitida);
                }
                else
                    tablaAdjuntosExpedientes = new DataTable();

                if (incluirAdjuntosCorreo)
                {
                    // Tabla de correos de expedientes. 
                    if (PermitirSQL(ref condiciones, filtros, camposBloqueadosCorreo))
                        tablaAdjuntosExpedientes.Merge(Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.obtenerCorreosComoAdjuntosExpedientes(instancia, numEmpresa, condiciones));
                }

                if (incluirAdjuntosPropAdju)
                {
                    // Tabla de adjuntos de propiedades.
                    if (PermitirSQL(ref condiciones, filtros, camposBloqueadosAdjuntosPA))
                        tablaAdjuntosExpedientes.Merge(Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.obtenerAdjuntosPropiedadesAdjunComunExpedientes(instancia, numEmpresa, condiciones));
                }

                // The final true argument makes this return false when every filter was dropped,
                // so no client search runs and the client table stays empty instead of matching
                // all rows with 1=1.
                if (PermitirSQL(ref condiciones, filtros, camposPermitidosCliente, true))
                {
                    // Tabla de adjuntos de clientes
                    tablaAdjuntosClientes = Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.buscarAdjuntosClientesPor(instancia, numEmpresa, docsMNactivado(instancia, numEmpresa), true, condiciones, filtrarFacturaEmitida);
                }
                else
                    tablaAdjuntosClientes = new DataTable();

                if (incluirAdjuntosCorreo)
                {
                    if (PermitirSQL(ref condiciones, filtros, camposBloqueadosCorreo))
                        tablaAdjuntosClientes.Merge(Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.obtenerCorreosComoAdjuntosClientes(instancia, numEmpresa, condiciones));
                }

                if (incluirAdjuntosPropAdju)
                {
                    if (PermitirSQL(ref condiciones, filtros, camposBloqueadosAdjuntosPA))
                        tablaAdjuntosClientes.Merge(Modelo.Factorias.FactoriaDAOs.PropiedadesAdjunDaoSqlServer.obtenerAdjuntosPropiedadesAdjunComunClientes(instancia, numEmpresa, condiciones));
                }
                // Se añaden los adjuntos de clientes a los de expedientes
                tablaAdjuntosExpedientes.Merge(tablaAdjuntosClientes);

                return tablaAdjuntosExpedientes;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar los adjuntos solicitados");
            }
        }

        /// <summary>
        /// Joins every filter that contains none of the blocked substrings with AND. For example,
        /// ["ENTIDAD.icodcli = 5", "x = 1"] with the default blocked list gives "x = 1". A null
        /// filtros list throws in the foreach.
        /// </summary>
        private bool PermitirSQL(ref string condiciones, List<string> filtros, List<string> camposBloqueados, bool noPermitirSiNoHayFiltro = false)
        {
            condiciones = string.Empty;


            foreach (string filtro in filtros)
            {
                if (camposBloqueados.Any(s => filtro.Contains(s)))
                    // No permite agregar estos campos en la condición para no mostrar indebidamente datos  
                    continue;

                condiciones += (!string.IsNullOrEmpty(condiciones) ? " AND " : "") + filtro;
            }

            //El filtro tiene que ser algo, no null
            condiciones = string.IsNullOrEmpty(condiciones) ? " 1=1 " : condiciones;

            // This compares against the exact " 1=1 " text set just above, so changing that
            // literal in one place alone breaks the check.
            return noPermitirSiNoHayFiltro ? condiciones != " 1=1 " : true;
        }

        /// <summary>
        /// Unlike the other listing methods, this one has no try/catch, so DAO exceptions reach the
        /// caller unchanged and are not logged.
        /// </summary>
        public DataTable obtenerAdjuntosModoAccesoCliente(string instancia, int numEmpresa, int icodcli, tipoCliente tipoCliente, bool? docsMN, int? idIntranetArbolNivelFicha = null, bool permisoVerAdjCliente = false,
            bool permisoVerAdjExpediente = false, bool permisoVerAdjHistorialCliente = false, bool permisoVerAdjHistorialExpediente = false, bool permisoVerDocInterna = false)
        {
            var incluirAdjuntosEnConsulta = new List<IncluyeAdjuntosEnConsulta>();

            // One client permission unlocks six categories: client, obligation, opportunity,
            // power, social and due-date attachments.
            if (permisoVerAdjCliente)
            {
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.AdjuntosCliente);
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.AdjuntosOblicaciones);
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.AdjuntosOportunidades);
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.AdjuntosPoderes);
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.AdjuntosSocial);
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.AdjuntosVencimientos);
            }

            if (permisoVerAdjExpediente)
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.AdjuntosExpedientes);

            if (permisoVerAdjHistorialCliente)
            {
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.HistorialClienteAdjuntos);
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.HistorialClienteDocumentos);
            }

            if (permisoVerAdjHistorialExpediente)
            {
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.HistorialExpedienteAdjuntos);
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.HistorialExpedienteDocumentos);
            }

            if (permisoVerDocInterna)
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.AdjuntosDocInterna);

            // A null docsMN is treated as false.
            if (docsMN != null && docsMN.Value)
                incluirAdjuntosEnConsulta.Add(IncluyeAdjuntosEnConsulta.DocsMN);

            var filtrosAdjuntos = new FiltrosConsultaAdjuntos();
            // The relation table is chosen from the client type, and the filters are set to match
            // neither a particular expediente nor an actuación.
            filtrosAdjuntos.filtroTablaRelExpCli = Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.obtenerNombreTablaRelacionExpPorTipoCli(tipoCliente);
            filtrosAdjuntos.filtrarPorExp = false;
            filtrosAdjuntos.filtrarPorActuacion = false;

            // The DAO builds the SQL text from the chosen categories; the query is then run for
            // icodcli in a second call.
            string consultaSQLAdjuntos = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(incluirAdjuntosEnConsulta, filtrosAdjuntos,
                true, true, null, false, false, null);

            var tablaAdjuntos = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerAdjuntosModoAccesoCliente(instancia, numEmpresa, consultaSQLAdjuntos, icodcli);

            DataTable tablaAdjuntosHistorial;
            var ServicioIntranet = Factorias.Servicios.ServicioIntranet;
            // Intranet documents are added only when both the permission and a tree level are
            // present. A level without the permission is ignored.
            if (permisoVerDocInterna && idIntranetArbolNivelFicha.HasValue)
            {
                tablaAdjuntosHistorial = ServicioIntranet.obtenerDocumentosIntranetClientePorNivel(instancia, idIntranetArbolNivelFicha.Value);
                tablaAdjuntos.Merge(tablaAdjuntosHistorial);
            }

            return tablaAdjuntos;
        }

        /// <summary>
        /// Reads the company configuration on each call, so buscarAdjuntos, which calls it twice,
        /// reads the configuration twice.
        /// </summary>
        private bool docsMNactivado(string instancia, int numEmpresa)
        {
            var conf = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            return conf.bVerDocsMnTodos;
        }
    }
}
