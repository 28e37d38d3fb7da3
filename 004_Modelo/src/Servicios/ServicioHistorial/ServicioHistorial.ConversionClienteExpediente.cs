/*
 * Copies records between the cli-prefixed and exp-prefixed entity types by building a new target
 * object and assigning its properties one at a time from the source. Actuation records, links,
 * documents and images each have their own converter. Links, documents and images can be converted
 * in both directions, while actuations only go to segcli. No method here reads or writes shared
 * state: each converter depends only on its argument and returns the object it created. Alongside
 * the converters sit a static check of whether a file can be opened exclusively, and an overload
 * of copiarActuacion that packs a boolean into an options object before delegating.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Modelo.Servicios.ServicioHistorial
{
  public partial class ServicioHistorial
  {

        /// <summary>
        /// Builds a segcli from any IActuacion by assigning each listed property in turn. A segcli
        /// property left out of this list keeps whatever value the segcli constructor gives it, so
        /// a property added to IActuacion needs its own line here to be carried over. A null iact
        /// throws NullReferenceException on the first property read, before any object is returned.
        /// </summary>
        public Entidades.segcli crearSegCliDeSegExp(Entidades.IActuacion iact)
        {
            Entidades.segcli act = new Entidades.segcli();
            act.actuenaltas = iact.actuenaltas;
            act.actuenlace = iact.actuenlace;
            act.acturealizada = iact.acturealizada;
            act.acturecordada = iact.acturecordada;
            act.acturecordadaclisms = iact.acturecordadaclisms;
            act.acturecordadacliword = iact.acturecordadacliword;
            act.acturecordadausu = iact.acturecordadausu;
            act.acturecordadausuword = iact.acturecordadausuword;
            act.agenda = iact.agenda;
            act.alarmaavi = iact.alarmaavi;
            act.alarmarec = iact.alarmarec;
            act.alarmase = iact.alarmase;
            act.alarmaven = iact.alarmaven;
            act.alertas = iact.alertas;
            act.aula = iact.aula;
            act.autoimporte = iact.autoimporte;
            act.autoimportecuentas = iact.autoimportecuentas;
            act.campo = iact.campo;
            act.campo1 = iact.campo1;
            act.campo10 = iact.campo10;
            act.campo11 = iact.campo11;
            act.campo12 = iact.campo12;
            act.campo13 = iact.campo13;
            act.campo14 = iact.campo14;
            act.campo15 = iact.campo15;
            act.campo16 = iact.campo16;
            act.campo17 = iact.campo17;
            act.campo18 = iact.campo18;
            act.campo2 = iact.campo2;
            act.campo3 = iact.campo3;
            act.campo4 = iact.campo4;
            act.campo5 = iact.campo5;
            act.campo6 = iact.campo6;
            act.campo7 = iact.campo7;
            act.campo8 = iact.campo8;
            act.campo9 = iact.campo9;
            act.campofecha1 = iact.campofecha1;
            act.campofecha10 = iact.campofecha10;
            act.campofecha11 = iact.campofecha11;
            act.campofecha12 = iact.campofecha12;
            act.campofecha2 = iact.campofecha2;
            act.campofecha3 = iact.campofecha3;
            act.campofecha4 = iact.campofecha4;
            act.campofecha5 = iact.campofecha5;
            act.campofecha6 = iact.campofecha6;
            act.campofecha7 = iact.campofecha7;
            act.campofecha8 = iact.campofecha8;
            act.campofecha9 = iact.campofecha9;
            act.codopeemail = iact.codopeemail;
            act.codopeemailenaltas = iact.codopeemailenaltas;
            act.conactuenlace = iact.conactuenlace;
            act.concodopeemail = iact.concodopeemail;
            act.concodopeemailword = iact.concodopeemailword;
            act.condcto = iact.condcto;
            act.conemail = iact.conemail;
            act.conlink = iact.conlink;
            act.conlinkaltas = iact.conlinkaltas;
            act.dctoenaltas = iact.dctoenaltas;
            act.dfechaact = iact.dfechaact;
            act.dfechaavi = iact.dfechaavi;
            act.dfechanotificacion = iact.dfechanotificacion;
            act.dfecharec = iact.dfecharec;
            act.dfecharesolucion = iact.dfecharesolucion;
            act.dfechase = iact.dfechase;
            act.dfechaven = iact.dfechaven;
            act.diasnotificacion = iact.diasnotificacion;
            act.diashabiles = iact.diashabiles;
            act.emailenaltas = iact.emailenaltas;
            act.emailwordenaltas = iact.emailwordenaltas;
            act.estado = iact.estado;
            act.estado10 = iact.estado10;
            act.estado11 = iact.estado11;
            act.estado12 = iact.estado12;
            act.estado2 = iact.estado2;
            act.estado3 = iact.estado3;
            act.estado4 = iact.estado4;
            act.estado5 = iact.estado5;
            act.estado6 = iact.estado6;
            act.estado7 = iact.estado7;
            act.estado8 = iact.estado8;
            act.estado9 = iact.estado9;
            act.facturable = iact.facturable;
            act.facturado = iact.facturado;
            act.fase = iact.fase;
            act.fechaaltar = iact.fechaaltar;
            act.fechacuentas = iact.fechacuentas;
            act.fecharealizacion = iact.fecharealizacion;
            act.fechatareaini = iact.fechatareaini;
            act.fechatareaven = iact.fechatareaven;
            act.fraccion = iact.fraccion;
            act.honogasto = iact.honogasto;
            act.horaaltar = iact.horaaltar;
            act.horafin = iact.horafin;
            act.horafinact = iact.horafinact;
            act.horainiact = iact.horainiact;
            act.horainicio = iact.horainicio;
            act.icodigoactupredef = iact.icodigoactupredef;
            act.id_plantillasms = iact.id_plantillasms;
            act.importe = iact.importe;
            act.incluirlineasel = iact.incluirlineasel;
            act.indexalavi = iact.indexalavi;
            act.indexalrec = iact.indexalrec;
            act.indexalse = iact.indexalse;
            act.indexalven = iact.indexalven;
            act.IndexTimeRecSmsCli = iact.IndexTimeRecSmsCli;
            act.IndexTimeRecUsu = iact.IndexTimeRecUsu;
            act.IndexTimeRecWordCli = iact.IndexTimeRecWordCli;
            act.IndexTimeRecWordUsu = iact.IndexTimeRecWordUsu;
            act.IndexTiempoRecordaCli = iact.IndexTiempoRecordaCli;
            act.IndexIncluirRecordaCli = iact.IndexIncluirRecordaCli;
            act.linea = iact.linea;
            act.modifactu = iact.modifactu;
            act.notas = iact.notas;
            act.notas2 = iact.notas2;
            act.notas3 = iact.notas3;
            act.notas4 = iact.notas4;
            act.notas5 = iact.notas5;
            act.notas6 = iact.notas6;
            act.notificada = iact.notificada;
            act.numfactura = iact.numfactura;
            act.orden = iact.orden;
            act.origenfact = iact.origenfact;
            act.origenimporte = iact.origenimporte;
            act.plantilladcto = iact.plantilladcto;
            act.plantillaemail = iact.plantillaemail;
            act.plantillaemailusu = iact.plantillaemailusu;
            act.precio = iact.precio;
            act.preciocoste = iact.preciocoste;
            act.publicar = iact.publicar;
            act.realizada = iact.realizada;
            act.RecConSmsCli = iact.RecConSmsCli;
            act.RecConUsu = iact.RecConUsu;
            act.RecConWordCli = iact.RecConWordCli;
            act.RecConWordUsu = iact.RecConWordUsu;
            act.RecPlantillaWordCli = iact.RecPlantillaWordCli;
            act.RecPlantillaWordUsu = iact.RecPlantillaWordUsu;
            act.RecConPlantillaCli = iact.RecConPlantillaCli;
            act.RecPlantillaCli = iact.RecPlantillaCli;
            act.sactuacion = iact.sactuacion;
            act.sdescripcion2 = iact.sdescripcion2;
            act.serie = iact.serie;
            act.slink = iact.slink;
            act.subusu = iact.subusu;
            act.subusufact = iact.subusufact;
            act.thoraavi = iact.thoraavi;
            act.thorafinavi = iact.thorafinavi;
            act.thorafinrec = iact.thorafinrec;
            act.thorafinse = iact.thorafinse;
            act.thorafinven = iact.thorafinven;
            act.thorarec = iact.thorarec;
            act.thorase = iact.thorase;
            act.thoraven = iact.thoraven;
            act.tiempo = iact.tiempo;
            act.tiempoprevisto = iact.tiempoprevisto;
            act.tipo = iact.tipo;
            act.tipoactu = iact.tipoactu;
            act.tipocuenta = iact.tipocuenta;
            act.tipohisto = iact.tipohisto;
            act.tipoplantrabajo = iact.tipoplantrabajo;
            act.tipotarifa = iact.tipotarifa;
            act.unidad = iact.unidad;
            act.yearfact = iact.yearfact;
            // These three properties are deliberately set to null rather than read from iact. The
            // new record therefore starts without the origin and the prevcobros identifiers,
            // whatever the source held.
            act.origenactu = null;
            act.idprevcobros = null;
            act.idlineprevcobros = null;
            act.emailCliRealizarActuacion = iact.emailCliRealizarActuacion;
            act.emailCliRealizarActuacionPlantillaID = iact.emailCliRealizarActuacionPlantillaID;
            act.diagnostico = iact.diagnostico;
            // The two reminder properties are assigned directly from the source, as the lines
            // above are. Whether the target then shares the same collection instances depends on
            // their types, which this method does not change.
            act.Recordatorios = iact.Recordatorios;
            act.UsuariosRecordatorios = iact.UsuariosRecordatorios;
            return act;
        }

        /// <summary>
        /// Maps the eight shared properties of an expLink onto a new clilink. Any other clilink
        /// property keeps its constructor default.
        /// </summary>
        public Entidades.clilink crearclilinkDeexplink(Entidades.expLink link)
        {

            Entidades.clilink act = new Entidades.clilink();
            act.dfechaactuacion = link.dfechaactuacion;
            act.fase = link.fase;
            act.fechaLink = link.fechaLink;
            act.lineaactuacion = link.lineaactuacion;
            act.lineaLink = link.lineaLink;
            act.nombreLink = link.nombreLink;
            act.tipodocumento = link.tipodocumento;
            act.titulo = link.titulo;
            return act;
        }
        /// <summary>
        /// This is the exact mirror of crearclilinkDeexplink, using the same eight properties. A
        /// link sent through both converters comes back with those eight values unchanged.
        /// </summary>
        public Entidades.expLink crearexplinkDeclilink(Entidades.clilink cliLink)
        {

            Entidades.expLink act = new Entidades.expLink();
            act.dfechaactuacion = cliLink.dfechaactuacion;
            act.fase = cliLink.fase;
            act.fechaLink = cliLink.fechaLink;
            act.lineaactuacion = cliLink.lineaactuacion;
            act.lineaLink = cliLink.lineaLink;
            act.nombreLink = cliLink.nombreLink;
            act.tipodocumento = cliLink.tipodocumento;
            act.titulo = cliLink.titulo;
            return act;
        }

        /// <summary>
        /// Maps the eight document properties of an expedcto onto a new clidcto. A null docu throws
        /// on the first read.
        /// </summary>
        public Entidades.clidcto crearclidctoDeexpdcto(Entidades.expedcto docu)
        {
            Entidades.clidcto act2 = new Entidades.clidcto();
            act2.enviar = docu.enviar;
            act2.fechaactuacion = docu.fechaactuacion;
            act2.fechadcto = docu.fechadcto;
            act2.fechaFTP = docu.fechaFTP;
            act2.linea = docu.linea;
            act2.lineadcto = docu.lineadcto;
            act2.nombrecarta = docu.nombrecarta;
            act2.titulo = docu.titulo;
            return act2;

        }

        /// <summary>
        /// Mirror of crearclidctoDeexpdcto over the same eight properties, so converting in both
        /// directions keeps those values.
        /// </summary>
        public Entidades.expedcto crearexpedctoDeclidcto(Entidades.clidcto docu)
        {
            Entidades.expedcto act = new Entidades.expedcto();
            act.enviar = docu.enviar;
            act.fechaactuacion = docu.fechaactuacion;
            act.fechadcto = docu.fechadcto;
            act.fechaFTP = docu.fechaFTP;
            act.linea = docu.linea;
            act.lineadcto = docu.lineadcto;
            act.nombrecarta = docu.nombrecarta;
            act.titulo = docu.titulo;
            return act;
        }

        /// <summary>
        /// Copies the image properties from an expimage into a new cliimage. The exception is
        /// principal, which is forced to 0 instead of being taken from the source.
        /// </summary>
        public Entidades.cliimage crearcliimageDeexpimage(Entidades.expimage adj)
        {
            Entidades.cliimage aux = new Entidades.cliimage();
            aux.descripcion = adj.descripcion;
            aux.dfechaactuacion = adj.dfechaactuacion;
            aux.enviar = adj.enviar;
            aux.fase = adj.fase;
            aux.fecha = adj.fecha;
            aux.fechaFTP = adj.fechaFTP;
            aux.imagen = adj.imagen;
            aux.linea = adj.linea;
            aux.lineaactu = adj.lineaactu;
            // principal is always reset to 0 here, so an image converted from the exp side never
            // arrives marked with a nonzero principal value.
            aux.principal = (short)0;
            aux.subidoFTP = adj.subidoFTP;
            aux.tipodocumento = adj.tipodocumento;
            aux.ubicacion = adj.ubicacion;
            return aux;
        }
        /// <summary>
        /// Builds an expimage from a cliimage. principal is not read, so converting a cliimage to
        /// expimage and back gives principal 0 even if it started as 1. enviado is cleared to null
        /// rather than copied.
        /// </summary>
        public Entidades.expimage crearexpimageDecliimage(Entidades.cliimage adj)
        {
            Entidades.expimage aux = new Entidades.expimage();
            aux.descripcion = adj.descripcion;
            aux.dfechaactuacion = adj.dfechaactuacion;
            aux.enviar = adj.enviar;
            aux.fase = adj.fase;
            aux.fecha = adj.fecha;
            aux.fechaFTP = adj.fechaFTP;
            aux.enviado = null;
            aux.imagen = adj.imagen;
            aux.linea = adj.linea;
            aux.lineaactu = adj.lineaactu;
            aux.subidoFTP = adj.subidoFTP;
            aux.tipodocumento = adj.tipodocumento;
            aux.ubicacion = adj.ubicacion;
            return aux;
        }

        /// <summary>
        /// Reports whether szRuta can be opened for reading with FileShare.None, meaning no other
        /// handle blocked exclusive access at that moment. The stream is closed at once, so no lock
        /// is held after the call, and the answer can be stale by the time the caller acts on it. A
        /// null path or a missing file gives false in both modes without trying to open anything.
        /// </summary>
        public static bool IntentarBloquearFichero(string szRuta, bool fProvocarThrow)
        {
            if (szRuta != null && File.Exists(szRuta))
            {
                // With fProvocarThrow true, any exception from File.Open reaches the caller. An
                // IOException from a file held open by another process is one example. The caller
                // then learns why the file could not be opened instead of just getting false.
                if (fProvocarThrow)
                {
                    using (FileStream fs = File.Open(szRuta, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        fs.Close();
                    }
                    return true;
                }
                else
                {
                    // With fProvocarThrow false, every exception from opening is swallowed and
                    // turned into a false result. The method cannot tell the caller whether the
                    // file was in use or whether access was denied.
                    try
                    {
                        using (FileStream fs = File.Open(szRuta, FileMode.Open, FileAccess.Read, FileShare.None))
                        {
                            fs.Close();
                        }
                        return true;
                    }
                    catch
                    {
                    }
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Convenience overload for callers that only need to choose between traspasar and copying.
        /// It creates a default opcionesMoverActuacion and sets only Traspasar, so every other
        /// option keeps the default from that class's constructor. All other arguments pass through
        /// unchanged, and the result is whatever the options-taking overload returns.
        /// </summary>
        public int copiarActuacion(string instancia, int numEmpresa, int dctoOrigen, DateTime fechaOrigen, int lineaOrigen, int dctoDestino, int anoAntiguo, int anoNuevo, TipoCopiaActuacion tipoCopia, Boolean traspasar)
        {
            opcionesMoverActuacion opcionesCopiar = new opcionesMoverActuacion();
            opcionesCopiar.Traspasar = traspasar;
            return copiarActuacion(instancia, numEmpresa, dctoOrigen, fechaOrigen, lineaOrigen, dctoDestino, anoAntiguo, anoNuevo, tipoCopia, opcionesCopiar);
        }

    }
}
