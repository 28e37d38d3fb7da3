/*
 * Flattens one segexp entity into an ordered list of named, typed database parameters, reading one
 * property per parameter and pairing it with a fixed DbType and a fixed name. The single private
 * method keeps no state between calls: it neither reads nor writes any field of the class and
 * builds a new list each time. The order of the list follows the order of the Add calls, so any
 * code that matches parameters by position depends on that sequence staying as written. Because
 * the method is private, only other members of the partial HistorialExpedientesDaoSqlServer class
 * can call it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// Builds the parameter list for a single segexp by reading 273 of its properties, one per
        /// Add call from the first through the last, each paired with a literal name and DbType.
        /// The actuacion argument is read and never modified, and the method doesn't validate,
        /// convert or default any value. Whatever each property holds, including null or default
        /// values, goes into the Parametro unchanged. Its only result is the returned list, and the
        /// caller owns it.
        /// </summary>
        private List<Factorias.Parametro> crearParametros(segexp actuacion)
        {
            // The list is created fresh on every call with no initial capacity, so it grows as
            // items are added. No list is shared or cached between calls, so callers may change
            // the returned list without affecting later calls.
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();

            // The list index of each parameter equals its position among the Add calls. For
            // example, inumexp is at index 0 and iyear at index 1, so a segexp with inumexp 5 and
            // iyear 2 yields list[0] holding name "inumexp", DbType.Int32 and value 5.
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", actuacion.inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", actuacion.iyear));
            // DateTime parameters receive the property value as read. Nothing here checks the
            // value, clips it to a range the database can store, or swaps a default DateTime for
            // null, so those rules are left to the Parametro constructor or the command that uses
            // the list.
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechaact", actuacion.dfechaact));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "linea", actuacion.linea));
            // String parameters carry no length or size argument in this constructor call. Any
            // truncation or size inference happens outside this method.
            parametros.Add(new Factorias.Parametro(DbType.String, "sactuacion", actuacion.sactuacion));
            // A repeating shape begins here: three DateTime parameters, then one Int16 and one
            // Int32, with names built from a shared suffix. The ven set fills indices 5 through 9,
            // and the same five-type pattern repeats below for the avi, rec and se suffixes. A
            // change to one set's types may need the same change in the others to keep them alike.
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechaven", actuacion.dfechaven));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "thoraven", actuacion.thoraven));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "thorafinven", actuacion.thorafinven));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "alarmaven", actuacion.alarmaven));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "indexalven", actuacion.indexalven));
            // The avi set occupies indices 10 through 14, with the same DateTime, DateTime,
            // DateTime, Int16, Int32 shape as the ven set.
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechaavi", actuacion.dfechaavi));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "thoraavi", actuacion.thoraavi));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "thorafinavi", actuacion.thorafinavi));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "alarmaavi", actuacion.alarmaavi));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "indexalavi", actuacion.indexalavi));
            // The rec set occupies indices 15 through 19 and follows the same five-type shape.
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfecharec", actuacion.dfecharec));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "thorarec", actuacion.thorarec));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "thorafinrec", actuacion.thorafinrec));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "alarmarec", actuacion.alarmarec));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "indexalrec", actuacion.indexalrec));
            // The se set occupies indices 20 through 24. It is the last of the four sets sharing
            // the DateTime, DateTime, DateTime, Int16, Int32 shape.
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechase", actuacion.dfechase));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "thorase", actuacion.thorase));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "thorafinse", actuacion.thorafinse));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "alarmase", actuacion.alarmase));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "indexalse", actuacion.indexalse));
            // From here on the types vary from line to line rather than in blocks. The DbType
            // written beside each name is the only type information this method supplies, so
            // changing a property's type on segexp calls for checking the matching DbType here.
            parametros.Add(new Factorias.Parametro(DbType.String, "notas", actuacion.notas));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "tiempo", actuacion.tiempo));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "facturado", actuacion.facturado));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "facturable", actuacion.facturable));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechacuentas", actuacion.fechacuentas));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "publicar", actuacion.publicar));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "realizada", actuacion.realizada));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechatareaini", actuacion.fechatareaini));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechatareaven", actuacion.fechatareaven));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechaaltar", actuacion.fechaaltar));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "horaaltar", actuacion.horaaltar));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "horainicio", actuacion.horainicio));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "horafin", actuacion.horafin));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "acturealizada", actuacion.acturealizada));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "subusu", actuacion.subusu));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "autoimporte", actuacion.autoimporte));
            // This is the first of three Currency bindings, together with precio and preciocoste
            // further down. Other numeric values use Decimal or Double instead. Each parameter
            // keeps the DbType given here, whatever the runtime type of the property value.
            parametros.Add(new Factorias.Parametro(DbType.Currency, "importe", actuacion.importe));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "origenimporte", actuacion.origenimporte));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo", actuacion.campo));
            parametros.Add(new Factorias.Parametro(DbType.String, "tipocuenta", actuacion.tipocuenta));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "condcto", actuacion.condcto));
            parametros.Add(new Factorias.Parametro(DbType.String, "plantilladcto", actuacion.plantilladcto));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "dctoenaltas", actuacion.dctoenaltas));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "conemail", actuacion.conemail));
            parametros.Add(new Factorias.Parametro(DbType.String, "plantillaemail", actuacion.plantillaemail));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "emailenaltas", actuacion.emailenaltas));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fecharealizacion", actuacion.fecharealizacion));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "numfactura", actuacion.numfactura));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "yearfact", actuacion.yearfact));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "subusufact", actuacion.subusufact));
            parametros.Add(new Factorias.Parametro(DbType.String, "origenfact", actuacion.origenfact));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "conactuenlace", actuacion.conactuenlace));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "actuenlace", actuacion.actuenlace));
            parametros.Add(new Factorias.Parametro(DbType.String, "tipo", actuacion.tipo));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "tipotarifa", actuacion.tipotarifa));
            // unidad is bound as Double. The same type is used later for fraccion, tarifa,
            // tarifame, preciome and fcambio, while the Currency and Decimal values elsewhere keep
            // their own types.
            parametros.Add(new Factorias.Parametro(DbType.Double, "unidad", actuacion.unidad));
            parametros.Add(new Factorias.Parametro(DbType.Currency, "precio", actuacion.precio));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "honogasto", actuacion.honogasto));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfecharesolucion", actuacion.dfecharesolucion));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "modifactu", actuacion.modifactu));
            parametros.Add(new Factorias.Parametro(DbType.Currency, "preciocoste", actuacion.preciocoste));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "alertas", actuacion.alertas));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "notificada", actuacion.notificada));
            parametros.Add(new Factorias.Parametro(DbType.String, "tipoactu", actuacion.tipoactu));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "horainiact", actuacion.horainiact));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "horafinact", actuacion.horafinact));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "actuenaltas", actuacion.actuenaltas));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "concodopeemail", actuacion.concodopeemail));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "codopeemailenaltas", actuacion.codopeemailenaltas));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codopeemail", actuacion.codopeemail));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "autoimportecuentas", actuacion.autoimportecuentas));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechanotificacion", actuacion.dfechanotificacion));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "diasnotificacion", actuacion.diasnotificacion));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "diashabiles", actuacion.diashabiles));
            parametros.Add(new Factorias.Parametro(DbType.String, "sdescripcion2", actuacion.sdescripcion2));
            // The eighteen campofecha parameters, all DateTime, run from index 80 (campofecha1) to
            // index 97 (campofecha18). Each reads the property with the matching number.
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha1", actuacion.campofecha1));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha2", actuacion.campofecha2));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha3", actuacion.campofecha3));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha4", actuacion.campofecha4));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha5", actuacion.campofecha5));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha6", actuacion.campofecha6));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha7 ", actuacion.campofecha7));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha8 ", actuacion.campofecha8));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha9 ", actuacion.campofecha9));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha10", actuacion.campofecha10));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha11", actuacion.campofecha11));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha12", actuacion.campofecha12));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha13", actuacion.campofecha13));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha14", actuacion.campofecha14));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha15", actuacion.campofecha15));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha16", actuacion.campofecha16));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha17", actuacion.campofecha17));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "campofecha18", actuacion.campofecha18));
            // The twenty-seven campo parameters, all String, fill indices 98 (campo1) through 124
            // (campo27). Each is paired with the property of the same number on actuacion.
            parametros.Add(new Factorias.Parametro(DbType.String, "campo1", actuacion.campo1));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo2", actuacion.campo2));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo3", actuacion.campo3));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo4", actuacion.campo4));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo5", actuacion.campo5));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo6", actuacion.campo6));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo7", actuacion.campo7));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo8", actuacion.campo8));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo9", actuacion.campo9));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo10", actuacion.campo10));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo11", actuacion.campo11));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo12", actuacion.campo12));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo13", actuacion.campo13));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo14", actuacion.campo14));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo15", actuacion.campo15));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo16", actuacion.campo16));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo17", actuacion.campo17));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo18", actuacion.campo18));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo19", actuacion.campo19));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo20", actuacion.campo20));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo21", actuacion.campo21));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo22", actuacion.campo22));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo23", actuacion.campo23));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo24", actuacion.campo24));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo25", actuacion.campo25));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo26", actuacion.campo26));
            parametros.Add(new Factorias.Parametro(DbType.String, "campo27", actuacion.campo27));
            // notas2 through notas6 are String parameters at indices 125 to 129. They sit apart
            // from the first notas parameter at index 25, so code that expects them together can't
            // rely on adjacency.
            parametros.Add(new Factorias.Parametro(DbType.String, "notas2", actuacion.notas2));
            parametros.Add(new Factorias.Parametro(DbType.String, "notas3", actuacion.notas3));
            parametros.Add(new Factorias.Parametro(DbType.String, "notas4", actuacion.notas4));
            parametros.Add(new Factorias.Parametro(DbType.String, "notas5", actuacion.notas5));
            parametros.Add(new Factorias.Parametro(DbType.String, "notas6", actuacion.notas6));
            // orden is bound as Int32 and the next three values as Double. The types change line
            // by line here, so each DbType must be read individually rather than assumed from its
            // neighbours.
            parametros.Add(new Factorias.Parametro(DbType.Int32, "orden", actuacion.orden));
            parametros.Add(new Factorias.Parametro(DbType.Double, "fraccion", actuacion.fraccion));
            parametros.Add(new Factorias.Parametro(DbType.Double, "tarifa", actuacion.tarifa));
            parametros.Add(new Factorias.Parametro(DbType.Double, "tarifame", actuacion.tarifame));
            parametros.Add(new Factorias.Parametro(DbType.String, "me", actuacion.me));
            parametros.Add(new Factorias.Parametro(DbType.Double, "preciome", actuacion.preciome));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iusuariotarifa", actuacion.iusuariotarifa));
            parametros.Add(new Factorias.Parametro(DbType.Double, "fcambio", actuacion.fcambio));
            parametros.Add(new Factorias.Parametro(DbType.String, "tipohisto", actuacion.tipohisto));
            parametros.Add(new Factorias.Parametro(DbType.String, "tipohistotr", actuacion.tipohistotr));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "agenda", actuacion.agenda));
            parametros.Add(new Factorias.Parametro(DbType.String, "serie", actuacion.serie));
            parametros.Add(new Factorias.Parametro(DbType.String, "fase", actuacion.fase));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "tiempoprevisto", actuacion.tiempoprevisto));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "icodigoactupredef", actuacion.icodigoactupredef));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "conlink", actuacion.conlink));
            parametros.Add(new Factorias.Parametro(DbType.String, "slink", actuacion.slink));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "conlinkaltas", actuacion.conlinkaltas));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "incluirlineasel", actuacion.incluirlineasel));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "concodopeemailword", actuacion.concodopeemailword));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "emailwordenaltas", actuacion.emailwordenaltas));
            parametros.Add(new Factorias.Parametro(DbType.String, "plantillaemailusu", actuacion.plantillaemailusu));
            // Names are passed exactly as written, including mixed case such as RecConWordCli next
            // to lower-case names such as acturecordada. Whether a name matches its target
            // regardless of case depends on the provider and database, not on this method.
            parametros.Add(new Factorias.Parametro(DbType.Int16, "RecConWordCli", actuacion.RecConWordCli));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "RecConUsu", actuacion.RecConUsu));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "RecConWordUsu", actuacion.RecConWordUsu));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "acturecordada", actuacion.acturecordada));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "acturecordadausu", actuacion.acturecordadausu));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "acturecordadausuword", actuacion.acturecordadausuword));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "IndexTimeRecWordCli", actuacion.IndexTimeRecWordCli));
            parametros.Add(new Factorias.Parametro(DbType.String, "RecPlantillaWordCli", actuacion.RecPlantillaWordCli));
            parametros.Add(new Factorias.Parametro(DbType.String, "RecConPlantillaCli", actuacion.RecConPlantillaCli));
            parametros.Add(new Factorias.Parametro(DbType.String, "RecPlantillaCli", actuacion.RecPlantillaCli));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "IndexTiempoRecordaCli", actuacion.IndexTiempoRecordaCli));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "IndexIncluirRecordaCli", actuacion.IndexIncluirRecordaCli));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "acturecordadacliword", actuacion.acturecordadacliword));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "IndexTimeRecUsu", actuacion.IndexTimeRecUsu));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "IndexTimeRecWordUsu", actuacion.IndexTimeRecWordUsu));
            parametros.Add(new Factorias.Parametro(DbType.String, "RecPlantillaWordUsu", actuacion.RecPlantillaWordUsu));
            // The twelve estado parameters, all Decimal, fill indices 168 (estado) through 179
            // (estado12). The first has no numeric suffix, so the suffixes run from 2 to 12.
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado", actuacion.estado));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado2", actuacion.estado2));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado3", actuacion.estado3));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado4", actuacion.estado4));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado5", actuacion.estado5));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado6", actuacion.estado6));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado7", actuacion.estado7));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado8", actuacion.estado8));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado9", actuacion.estado9));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado10", actuacion.estado10));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado11", actuacion.estado11));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "estado12", actuacion.estado12));
            // tipoplantrabajo is a String, followed by a group that mixes Int16, Int32 and String
            // in the same order as the related Word and SMS groups further down.
            parametros.Add(new Factorias.Parametro(DbType.String, "tipoplantrabajo", actuacion.tipoplantrabajo));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "RecConSmsCli", actuacion.RecConSmsCli));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "id_plantillasms", actuacion.id_plantillasms));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "IndexTimeRecSmsCli", actuacion.IndexTimeRecSmsCli));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "acturecordadaclisms", actuacion.acturecordadaclisms));
            parametros.Add(new Factorias.Parametro(DbType.String, "aula", actuacion.aula));
            // A run of Decimal parameters starts here, from fcostemateriales through
            // fcosteporbeneficio. It ends at aplicarcoste, which breaks the run as a String.
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcostemateriales", actuacion.fcostemateriales));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcosteamortizacion", actuacion.fcosteamortizacion));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcosteterceros", actuacion.fcosteterceros));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcosteotros", actuacion.fcosteotros));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcampolibre6", actuacion.fcampolibre6));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcampolibre7", actuacion.fcampolibre7));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcampolibre8", actuacion.fcampolibre8));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcampolibre9", actuacion.fcampolibre9));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcampolibre10", actuacion.fcampolibre10));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcostetotalcoste", actuacion.fcostetotalcoste));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcostetotalbeneficio", actuacion.fcostetotalbeneficio));
            parametros.Add(new Factorias.Parametro(DbType.Decimal, "fcosteporbeneficio", actuacion.fcosteporbeneficio));
            parametros.Add(new Factorias.Parametro(DbType.String, "aplicarcoste", actuacion.aplicarcoste));
            // These four _per parameters repeat the DbTypes of the first four parameters in the
            // list: Int32, Int32, DateTime, Int32, the same as inumexp, iyear, dfechaact and
            // linea. That keeps the two groups type-compatible.
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp_per", actuacion.inumexp_per));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear_per", actuacion.iyear_per));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechaact_per", actuacion.dfechaact_per));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "linea_per", actuacion.linea_per));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codjuzga", actuacion.codjuzga));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "lineajuzga", actuacion.lineajuzga));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "icodContacto", actuacion.icodContacto));
            // These signature-related values are all String and are bound without any path or
            // format check in this method.
            parametros.Add(new Factorias.Parametro(DbType.String, "nombreClienteFirma", actuacion.nombreClienteFirma));
            parametros.Add(new Factorias.Parametro(DbType.String, "relacionClienteFirma", actuacion.relacionClienteFirma));
            parametros.Add(new Factorias.Parametro(DbType.String, "dniClienteFirma", actuacion.dniClienteFirma));
            parametros.Add(new Factorias.Parametro(DbType.String, "rutaFirma", actuacion.rutaFirma));
            parametros.Add(new Factorias.Parametro(DbType.String, "rutaFirmaTrabajador", actuacion.rutaFirmaTrabajador));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumordenseg", actuacion.inumordenseg));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "backcolor", actuacion.backcolor));
            // cancelada is the only Boolean binding in the whole list. Every other yes/no-looking
            // value in this method is bound as Int16, so the property type on segexp must fit
            // DbType.Boolean here.
            parametros.Add(new Factorias.Parametro(DbType.Boolean, "cancelada", actuacion.cancelada));
            parametros.Add(new Factorias.Parametro(DbType.String, "motivocancelacion", actuacion.motivocancelacion));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "incluiractufechatipo", actuacion.incluiractufechatipo));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "subusucre", actuacion.subusucre));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "RecConWordPro", actuacion.RecConWordPro));
            parametros.Add(new Factorias.Parametro(DbType.String, "RecPlantillaWordPro", actuacion.RecPlantillaWordPro));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "IndexTimeRecWordPro", actuacion.IndexTimeRecWordPro));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "RecConSMSPro", actuacion.RecConSMSPro));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "id_plantillaSMSPro", actuacion.id_plantillaSMSPro));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "IndexTimeRecSMSPro", actuacion.IndexTimeRecSMSPro));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "RecConWordAbo", actuacion.RecConWordAbo));
            parametros.Add(new Factorias.Parametro(DbType.String, "RecPlantillaWordAbo", actuacion.RecPlantillaWordAbo));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "IndexTimeRecWordAbo", actuacion.IndexTimeRecWordAbo));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "RecConSMSAbo", actuacion.RecConSMSAbo));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "id_plantillaSMSAbo", actuacion.id_plantillaSMSAbo));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "IndexTimeRecSMSAbo", actuacion.IndexTimeRecSMSAbo));
            // The PlazoVen parameters run from descPlazoVen to bEsPlazoVen, mixing String, Int32,
            // Int16 and DateTime. The PlazoSen group that follows has a shorter shape and no
            // diasNotif or diasHabil entries.
            parametros.Add(new Factorias.Parametro(DbType.String, "descPlazoVen", actuacion.descPlazoVen));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "diasNotifPlazoVen", actuacion.diasNotifPlazoVen));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "diasHabilPlazoVen", actuacion.diasHabilPlazoVen));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechaActPlazoVen", actuacion.dfechaActPlazoVen));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "alarmaPlazoVen", actuacion.alarmaPlazoVen));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "indexAlarmaPlazoVen", actuacion.indexAlarmaPlazoVen));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "bEsPlazoVen", actuacion.bEsPlazoVen));
            parametros.Add(new Factorias.Parametro(DbType.String, "descPlazoSen", actuacion.descPlazoSen));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechaActPlazoSen", actuacion.dfechaActPlazoSen));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "alarmaPlazoSen", actuacion.alarmaPlazoSen));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "indexAlarmaPlazoSen", actuacion.indexAlarmaPlazoSen));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "horaIniPlazoSen", actuacion.horaIniPlazoSen));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "bEsPlazoSen", actuacion.bEsPlazoSen));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "icodcli", actuacion.icodcli));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "idEstadoActuacion", actuacion.idEstadoActuacion));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechaConfirmacion", actuacion.fechaConfirmacion));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechaCancelacion", actuacion.fechaCancelacion));
            // id is bound at index 246, in the middle of the list rather than at the start. Code
            // that looks it up by position must use that index, and inserting any Add above it
            // shifts it.
            parametros.Add(new Factorias.Parametro(DbType.Int32, "id", actuacion.id));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "emailCliRealizarActuacion", actuacion.emailCliRealizarActuacion));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "emailCliRealizarActuacionPlantillaID", actuacion.emailCliRealizarActuacionPlantillaID));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "InfConEmailCli", actuacion.InfConEmailCli));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "InfIdPlantillaEmailCli", actuacion.InfIdPlantillaEmailCli));
            parametros.Add(new Factorias.Parametro(DbType.String, "InfPlantillaEmailCli", actuacion.InfPlantillaEmailCli));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "InfEmailCorreoenaltas", actuacion.InfEmailCorreoenaltas));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "infEmailUsu", actuacion.infEmailUsu));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "InfIdPlantillaEmailUsu", actuacion.InfIdPlantillaEmailUsu));
            parametros.Add(new Factorias.Parametro(DbType.String, "infPlantillaEmailUsu", actuacion.infPlantillaEmailUsu));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "infEmailUsuRealizarActu", actuacion.infEmailUsuRealizarActu));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "estadoFirma", actuacion.estadoFirma));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inivelprivacidad", actuacion.inivelprivacidad));
            // The google and office groups share the same shape: one String identifier followed by
            // two DateTime values. googleLoc and officeLoc are bound as DateTime as written, so
            // their segexp properties must hold values of that type.
            parametros.Add(new Factorias.Parametro(DbType.String, "googleID", actuacion.googleID));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "googleDate", actuacion.googleDate));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "googleLoc", actuacion.googleLoc));
            // created_on and modified_on are copied from the entity as they stand. The method
            // doesn't stamp the current time, so the caller must set them on actuacion before this
            // call if they are to change.
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "created_on", actuacion.created_on));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "modified_on", actuacion.modified_on));
            parametros.Add(new Factorias.Parametro(DbType.String, "officeID", actuacion.officeID));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "officeDate", actuacion.officeDate));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "officeLoc", actuacion.officeLoc));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "idactuprincipal", actuacion.idactuprincipal));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "comunicadoMn", actuacion.comunicadoMn));
            parametros.Add(new Factorias.Parametro(DbType.String, "estadocomunicacion", actuacion.estadocomunicacion));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "idCosteTrabajador", actuacion.idCosteTrabajador));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "idEstadoCita", actuacion.idEstadoCita));
            // idlineprevcobros is the last parameter, at index 272. That gives the list a Count of
            // 273, and appending a parameter here is the only change that leaves every earlier
            // index the same.
            parametros.Add(new Factorias.Parametro(DbType.Int32, "idlineprevcobros", actuacion.idlineprevcobros));

            // The completed list is returned directly. Each call builds and returns 273 new
            // Parametro objects, so repeated saves rebuild the whole set every time.
            return parametros;
        }
    }
}
