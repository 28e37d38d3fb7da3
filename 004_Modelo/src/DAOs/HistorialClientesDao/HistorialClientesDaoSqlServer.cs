/*
 * Converts one segcli record into a list of named, typed values for database use. The single
 * method reads the record's properties in a fixed sequence. It wraps each one in a Parametro that
 * carries an ADO.NET DbType, a name string and the property's current value. There is no
 * branching, so every entry is added whether its value is zero, empty or null, and every record
 * yields a list of the same length and order. A new list is built on each call and handed to the
 * caller, and nothing is cached or shared between calls.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.HistorialClientesDao
{
    public partial class HistorialClientesDaoSqlServer
    {
        /// <summary>
        /// Builds the list in one straight pass and does no validation or conversion of its own, so
        /// each Parametro gets exactly what the segcli property returns. The first Add already
        /// reads actuacion, so a null argument throws NullReferenceException before any item is
        /// added and no partial list escapes. The string in each entry is the only name the
        /// Parametro carries, and renaming a segcli property leaves that string as it is.
        /// </summary>
        private List<Parametro> crearParametros(segcli actuacion)
        {
            // The list starts empty at the default capacity and grows as items are appended.
            // List<T> keeps insertion order, so the order of the Add calls below is the order in
            // which code iterating the returned list meets the values.
            List<Parametro> listaParametros = new List<Parametro>();

            // DbType.DateTime holds a date and a time of day together, so the full value of
            // dfechaact goes through, including any time part. Every DateTime entry in this list
            // follows the same rule.
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", actuacion.dfechaact));
            // DbType.Int32 is a 32-bit signed integer, so values from -2,147,483,648 to
            // 2,147,483,647 can be represented, and the same range applies to every Int32 entry
            // that follows.
            listaParametros.Add(new Parametro(DbType.Int32, "linea", actuacion.linea));
            // DbType.String denotes variable-length Unicode text, and no length is given in this
            // call or in any other String entry here, so the text is handed over at whatever
            // length the property holds.
            listaParametros.Add(new Parametro(DbType.String, "sactuacion", actuacion.sactuacion));
            // The ven group starts here and is repeated for avi, rec and se below, each with the
            // same five-entry shape. That shape is a date, two further DateTime values, an Int16
            // and an Int32, with the group suffix on every name. A type change made to one group
            // is easy to miss in the other three.
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaven", actuacion.dfechaven));
            // thoraven and thorafinven are passed with DbType.DateTime, like the date above, so
            // their date component travels with them as well. Any time-only reading has to happen
            // wherever the values are consumed.
            listaParametros.Add(new Parametro(DbType.DateTime, "thoraven", actuacion.thoraven));
            listaParametros.Add(new Parametro(DbType.DateTime, "thorafinven", actuacion.thorafinven));
            // DbType.Int16 is a 16-bit signed integer covering -32,768 to 32,767. All the Int16
            // entries in this list share that range whatever the property's own type is.
            listaParametros.Add(new Parametro(DbType.Int16, "alarmaven", actuacion.alarmaven));
            listaParametros.Add(new Parametro(DbType.Int32, "indexalven", actuacion.indexalven));
            // Second repetition of the five-entry shape, here with the avi suffix. The types line
            // up one for one with the ven entries above.
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaavi", actuacion.dfechaavi));
            listaParametros.Add(new Parametro(DbType.DateTime, "thoraavi", actuacion.thoraavi));
            listaParametros.Add(new Parametro(DbType.DateTime, "thorafinavi", actuacion.thorafinavi));
            listaParametros.Add(new Parametro(DbType.Int16, "alarmaavi", actuacion.alarmaavi));
            listaParametros.Add(new Parametro(DbType.Int32, "indexalavi", actuacion.indexalavi));
            // Third repetition of the five-entry shape, with the rec suffix.
            listaParametros.Add(new Parametro(DbType.DateTime, "dfecharec", actuacion.dfecharec));
            listaParametros.Add(new Parametro(DbType.DateTime, "thorarec", actuacion.thorarec));
            listaParametros.Add(new Parametro(DbType.DateTime, "thorafinrec", actuacion.thorafinrec));
            listaParametros.Add(new Parametro(DbType.Int16, "alarmarec", actuacion.alarmarec));
            listaParametros.Add(new Parametro(DbType.Int32, "indexalrec", actuacion.indexalrec));
            // Fourth repetition of the five-entry shape, with the se suffix. After this group the
            // list moves on to the individual fields.
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechase", actuacion.dfechase));
            listaParametros.Add(new Parametro(DbType.DateTime, "thorase", actuacion.thorase));
            listaParametros.Add(new Parametro(DbType.DateTime, "thorafinse", actuacion.thorafinse));
            listaParametros.Add(new Parametro(DbType.Int16, "alarmase", actuacion.alarmase));
            listaParametros.Add(new Parametro(DbType.Int32, "indexalse", actuacion.indexalse));
            // notas is the first of several free-text String entries. notas2 to notas6 are added
            // much further down rather than next to it.
            listaParametros.Add(new Parametro(DbType.String, "notas", actuacion.notas));
            listaParametros.Add(new Parametro(DbType.Int32, "tiempo", actuacion.tiempo));
            listaParametros.Add(new Parametro(DbType.Int32, "facturado", actuacion.facturado));
            listaParametros.Add(new Parametro(DbType.Int16, "facturable", actuacion.facturable));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechacuentas", actuacion.fechacuentas));
            listaParametros.Add(new Parametro(DbType.Int16, "publicar", actuacion.publicar));
            listaParametros.Add(new Parametro(DbType.Int16, "realizada", actuacion.realizada));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechatareaini", actuacion.fechatareaini));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechatareaven", actuacion.fechatareaven));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechaaltar", actuacion.fechaaltar));
            listaParametros.Add(new Parametro(DbType.DateTime, "horaaltar", actuacion.horaaltar));
            listaParametros.Add(new Parametro(DbType.DateTime, "horainicio", actuacion.horainicio));
            listaParametros.Add(new Parametro(DbType.DateTime, "horafin", actuacion.horafin));
            listaParametros.Add(new Parametro(DbType.Int16, "acturealizada", actuacion.acturealizada));
            listaParametros.Add(new Parametro(DbType.Int32, "subusu", actuacion.subusu));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", actuacion.icodcli));
            listaParametros.Add(new Parametro(DbType.Int16, "autoimporte", actuacion.autoimporte));
            // DbType.Currency covers roughly ±922 trillion with accuracy to a ten-thousandth of a
            // unit. For example, 19.99 or 0.0001 fit exactly, while a fifth decimal place is finer
            // than the type describes. The same applies to precio, preciocoste and
            // cobrotratamiento.
            listaParametros.Add(new Parametro(DbType.Currency, "importe", actuacion.importe));
            listaParametros.Add(new Parametro(DbType.Int16, "origenimporte", actuacion.origenimporte));
            listaParametros.Add(new Parametro(DbType.String, "campo", actuacion.campo));
            listaParametros.Add(new Parametro(DbType.String, "tipocuenta", actuacion.tipocuenta));
            listaParametros.Add(new Parametro(DbType.Int16, "condcto", actuacion.condcto));
            listaParametros.Add(new Parametro(DbType.String, "plantilladcto", actuacion.plantilladcto));
            listaParametros.Add(new Parametro(DbType.Int16, "dctoenaltas", actuacion.dctoenaltas));
            listaParametros.Add(new Parametro(DbType.Int16, "conemail", actuacion.conemail));
            listaParametros.Add(new Parametro(DbType.String, "plantillaemail", actuacion.plantillaemail));
            listaParametros.Add(new Parametro(DbType.Int16, "emailenaltas", actuacion.emailenaltas));
            // fecharealizacion is a separate DateTime entry, and nothing here derives it from
            // realizada or acturealizada. Each is sent exactly as the record holds it.
            listaParametros.Add(new Parametro(DbType.DateTime, "fecharealizacion", actuacion.fecharealizacion));
            // numfactura, yearfact, subusufact and origenfact are four independent entries. The
            // method does not check that they are consistent with one another or with facturado.
            listaParametros.Add(new Parametro(DbType.Int32, "numfactura", actuacion.numfactura));
            listaParametros.Add(new Parametro(DbType.Int32, "yearfact", actuacion.yearfact));
            listaParametros.Add(new Parametro(DbType.Int32, "subusufact", actuacion.subusufact));
            listaParametros.Add(new Parametro(DbType.String, "origenfact", actuacion.origenfact));
            listaParametros.Add(new Parametro(DbType.Int16, "conactuenlace", actuacion.conactuenlace));
            listaParametros.Add(new Parametro(DbType.Int32, "actuenlace", actuacion.actuenlace));
            listaParametros.Add(new Parametro(DbType.String, "tipo", actuacion.tipo));
            listaParametros.Add(new Parametro(DbType.Int16, "tipotarifa", actuacion.tipotarifa));
            // DbType.Double is a binary floating-point type. A decimal amount such as 0.1 has no
            // exact binary form, so unidad may not round-trip to the same decimal digits, and
            // fraccion below behaves the same way.
            listaParametros.Add(new Parametro(DbType.Double, "unidad", actuacion.unidad));
            // precio and unidad are passed side by side, but no product or total is computed here.
            // Any derived amount is whatever the record already contains, for example in importe.
            listaParametros.Add(new Parametro(DbType.Currency, "precio", actuacion.precio));
            listaParametros.Add(new Parametro(DbType.Int16, "honogasto", actuacion.honogasto));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfecharesolucion", actuacion.dfecharesolucion));
            listaParametros.Add(new Parametro(DbType.Int16, "modifactu", actuacion.modifactu));
            // preciocoste uses DbType.Currency like precio. The fcoste* cost entries further down
            // use DbType.Decimal instead, so values moved between those groups change the DbType
            // they are sent with.
            listaParametros.Add(new Parametro(DbType.Currency, "preciocoste", actuacion.preciocoste));
            listaParametros.Add(new Parametro(DbType.Int16, "alertas", actuacion.alertas));
            listaParametros.Add(new Parametro(DbType.Int16, "notificada", actuacion.notificada));
            listaParametros.Add(new Parametro(DbType.String, "tipoactu", actuacion.tipoactu));
            listaParametros.Add(new Parametro(DbType.DateTime, "horainiact", actuacion.horainiact));
            listaParametros.Add(new Parametro(DbType.DateTime, "horafinact", actuacion.horafinact));
            listaParametros.Add(new Parametro(DbType.Int16, "actuenaltas", actuacion.actuenaltas));
            listaParametros.Add(new Parametro(DbType.Int16, "concodopeemail", actuacion.concodopeemail));
            listaParametros.Add(new Parametro(DbType.Int16, "codopeemailenaltas", actuacion.codopeemailenaltas));
            listaParametros.Add(new Parametro(DbType.Int32, "codopeemail", actuacion.codopeemail));
            listaParametros.Add(new Parametro(DbType.Int16, "autoimportecuentas", actuacion.autoimportecuentas));
            // dfechanotificacion, diasnotificacion and diashabiles are sent independently. The
            // date is not recalculated from the day count or the Int16 value.
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechanotificacion", actuacion.dfechanotificacion));
            listaParametros.Add(new Parametro(DbType.Int32, "diasnotificacion", actuacion.diasnotificacion));
            listaParametros.Add(new Parametro(DbType.Int16, "diashabiles", actuacion.diashabiles));
            listaParametros.Add(new Parametro(DbType.String, "sdescripcion2", actuacion.sdescripcion2));
            // campofecha1 onward is a numbered series of DateTime entries. The series continues
            // with campofecha13 to campofecha18 further down rather than here.
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha1", actuacion.campofecha1));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha2", actuacion.campofecha2));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha3", actuacion.campofecha3));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha4", actuacion.campofecha4));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha5", actuacion.campofecha5));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha6", actuacion.campofecha6));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha7 ", actuacion.campofecha7));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha8 ", actuacion.campofecha8));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha9 ", actuacion.campofecha9));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha10", actuacion.campofecha10));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha11", actuacion.campofecha11));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha12", actuacion.campofecha12));
            // campo1 to campo18 are String entries added in numeric order. The series resumes with
            // campo19 to campo27 later in the list.
            listaParametros.Add(new Parametro(DbType.String, "campo1", actuacion.campo1));
            listaParametros.Add(new Parametro(DbType.String, "campo2", actuacion.campo2));
            listaParametros.Add(new Parametro(DbType.String, "campo3", actuacion.campo3));
            listaParametros.Add(new Parametro(DbType.String, "campo4", actuacion.campo4));
            listaParametros.Add(new Parametro(DbType.String, "campo5", actuacion.campo5));
            listaParametros.Add(new Parametro(DbType.String, "campo6", actuacion.campo6));
            listaParametros.Add(new Parametro(DbType.String, "campo7", actuacion.campo7));
            listaParametros.Add(new Parametro(DbType.String, "campo8", actuacion.campo8));
            listaParametros.Add(new Parametro(DbType.String, "campo9", actuacion.campo9));
            listaParametros.Add(new Parametro(DbType.String, "campo10", actuacion.campo10));
            listaParametros.Add(new Parametro(DbType.String, "campo11", actuacion.campo11));
            listaParametros.Add(new Parametro(DbType.String, "campo12", actuacion.campo12));
            listaParametros.Add(new Parametro(DbType.String, "campo13", actuacion.campo13));
            listaParametros.Add(new Parametro(DbType.String, "campo14", actuacion.campo14));
            listaParametros.Add(new Parametro(DbType.String, "campo15", actuacion.campo15));
            listaParametros.Add(new Parametro(DbType.String, "campo16", actuacion.campo16));
            listaParametros.Add(new Parametro(DbType.String, "campo17", actuacion.campo17));
            listaParametros.Add(new Parametro(DbType.String, "campo18", actuacion.campo18));

            // notas2 to notas6 extend the single notas entry added earlier and use the same String
            // type.
            listaParametros.Add(new Parametro(DbType.String, "notas2", actuacion.notas2));
            listaParametros.Add(new Parametro(DbType.String, "notas3", actuacion.notas3));
            listaParametros.Add(new Parametro(DbType.String, "notas4", actuacion.notas4));
            listaParametros.Add(new Parametro(DbType.String, "notas5", actuacion.notas5));
            listaParametros.Add(new Parametro(DbType.String, "notas6", actuacion.notas6));

            // orden is an Int32, while fraccion right after it is a Double and carries the binary
            // floating-point behaviour described for unidad.
            listaParametros.Add(new Parametro(DbType.Int32, "orden", actuacion.orden));
            listaParametros.Add(new Parametro(DbType.Double, "fraccion", actuacion.fraccion));

            listaParametros.Add(new Parametro(DbType.String, "tipohisto", actuacion.tipohisto));
            listaParametros.Add(new Parametro(DbType.Int16, "agenda", actuacion.agenda));
            listaParametros.Add(new Parametro(DbType.String, "serie", actuacion.serie));
            listaParametros.Add(new Parametro(DbType.String, "fase", actuacion.fase));
            listaParametros.Add(new Parametro(DbType.Int32, "tiempoprevisto", actuacion.tiempoprevisto));

            // icodigoactupredef and the conlink entries keep the record's raw values. slink is
            // sent even when conlink is zero, because no entry in this list is conditional.
            listaParametros.Add(new Parametro(DbType.Int32, "icodigoactupredef", actuacion.icodigoactupredef));
            listaParametros.Add(new Parametro(DbType.Int16, "conlink", actuacion.conlink));
            listaParametros.Add(new Parametro(DbType.String, "slink", actuacion.slink));
            listaParametros.Add(new Parametro(DbType.Int16, "conlinkaltas", actuacion.conlinkaltas));
            listaParametros.Add(new Parametro(DbType.Int32, "incluirlineasel", actuacion.incluirlineasel));

            listaParametros.Add(new Parametro(DbType.Int16, "concodopeemailword", actuacion.concodopeemailword));
            listaParametros.Add(new Parametro(DbType.Int16, "emailwordenaltas", actuacion.emailwordenaltas));
            listaParametros.Add(new Parametro(DbType.String, "plantillaemailusu", actuacion.plantillaemailusu));

            // The RecCon* names keep their mixed case exactly as written, and that string is what
            // the Parametro receives. This holds for every name in the list, for example
            // IndexTimeRecWordCli below.
            listaParametros.Add(new Parametro(DbType.Int16, "RecConWordCli", actuacion.RecConWordCli));
            listaParametros.Add(new Parametro(DbType.Int16, "RecConPlantillaCli", actuacion.RecConPlantillaCli));
            listaParametros.Add(new Parametro(DbType.Int16, "RecConUsu", actuacion.RecConUsu));
            listaParametros.Add(new Parametro(DbType.Int16, "RecConWordUsu", actuacion.RecConWordUsu));

            listaParametros.Add(new Parametro(DbType.Int16, "acturecordada", actuacion.acturecordada));
            listaParametros.Add(new Parametro(DbType.Int16, "acturecordadausu", actuacion.acturecordadausu));
            listaParametros.Add(new Parametro(DbType.Int16, "acturecordadausuword", actuacion.acturecordadausuword));
            listaParametros.Add(new Parametro(DbType.Int16, "acturecordadacliword", actuacion.acturecordadacliword));

            // The Index* entries are plain Int32 values passed unchanged, and no lookup or range
            // check is applied to them here.
            listaParametros.Add(new Parametro(DbType.Int32, "IndexTimeRecWordCli", actuacion.IndexTimeRecWordCli));
            listaParametros.Add(new Parametro(DbType.String, "RecPlantillaWordCli", actuacion.RecPlantillaWordCli));
            listaParametros.Add(new Parametro(DbType.String, "RecPlantillaCli", actuacion.RecPlantillaCli));
            listaParametros.Add(new Parametro(DbType.Int32, "IndexTiempoRecordaCli", actuacion.IndexTiempoRecordaCli));
            listaParametros.Add(new Parametro(DbType.Int32, "IndexIncluirRecordaCli", actuacion.IndexIncluirRecordaCli));

            listaParametros.Add(new Parametro(DbType.Int32, "IndexTimeRecUsu", actuacion.IndexTimeRecUsu));
            listaParametros.Add(new Parametro(DbType.Int32, "IndexTimeRecWordUsu", actuacion.IndexTimeRecWordUsu));
            listaParametros.Add(new Parametro(DbType.String, "RecPlantillaWordUsu", actuacion.RecPlantillaWordUsu));

            // estado to estado12 use DbType.Decimal rather than an integer type. Decimal holds 28
            // to 29 significant digits, so whole numbers and fractions both pass without binary
            // rounding.
            listaParametros.Add(new Parametro(DbType.Decimal, "estado", actuacion.estado));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado2", actuacion.estado2));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado3", actuacion.estado3));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado4", actuacion.estado4));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado5", actuacion.estado5));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado6", actuacion.estado6));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado7", actuacion.estado7));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado8", actuacion.estado8));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado9", actuacion.estado9));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado10", actuacion.estado10));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado11", actuacion.estado11));
            listaParametros.Add(new Parametro(DbType.Decimal, "estado12", actuacion.estado12));

            listaParametros.Add(new Parametro(DbType.String, "tipoplantrabajo", actuacion.tipoplantrabajo));

            // The SMS-related entries mix an Int16 flag, two Int32 values and another Int16. aula,
            // added after them, is an unrelated String.
            listaParametros.Add(new Parametro(DbType.Int16, "RecConSmsCli", actuacion.RecConSmsCli));
            listaParametros.Add(new Parametro(DbType.Int32, "id_plantillasms", actuacion.id_plantillasms));
            listaParametros.Add(new Parametro(DbType.Int32, "IndexTimeRecSmsCli", actuacion.IndexTimeRecSmsCli));
            listaParametros.Add(new Parametro(DbType.Int16, "acturecordadaclisms", actuacion.acturecordadaclisms));
            listaParametros.Add(new Parametro(DbType.String, "aula", actuacion.aula));

            listaParametros.Add(new Parametro(DbType.String, "origenactu", actuacion.origenactu));

            // idcontrolmutua, idprevcobros and idlineprevcobros are Int32 values. They are not
            // grouped together, and numvolante sits between the last two.
            listaParametros.Add(new Parametro(DbType.Int32, "idcontrolmutua", actuacion.idcontrolmutua));
            listaParametros.Add(new Parametro(DbType.Int32, "idprevcobros", actuacion.idprevcobros));

            listaParametros.Add(new Parametro(DbType.String, "numvolante", actuacion.numvolante));
            listaParametros.Add(new Parametro(DbType.Int32, "idlineprevcobros", actuacion.idlineprevcobros));

            listaParametros.Add(new Parametro(DbType.Int32, "icodopor", actuacion.icodopor));
            listaParametros.Add(new Parametro(DbType.String, "sobjetivo", actuacion.sobjetivo));
            // ponderacion, porestadofin and porevolucionpia are Decimal. mesiniciaPIA and
            // mesfinPIA are Strings, so no date conversion happens for them.
            listaParametros.Add(new Parametro(DbType.Decimal, "ponderacion", actuacion.ponderacion));
            listaParametros.Add(new Parametro(DbType.Decimal, "porestadofin", actuacion.porestadofin));
            listaParametros.Add(new Parametro(DbType.Decimal, "porevolucionpia", actuacion.porevolucionpia));
            listaParametros.Add(new Parametro(DbType.String, "mesiniciaPIA", actuacion.mesiniciaPIA));
            listaParametros.Add(new Parametro(DbType.String, "mesfinPIA", actuacion.mesfinPIA));


            // The fcoste* and fcampolibre6 to fcampolibre10 entries use DbType.Decimal, whereas
            // importe, precio, preciocoste and cobrotratamiento use Currency.
            listaParametros.Add(new Parametro(DbType.Decimal, "fcostemateriales", actuacion.fcostemateriales));
            listaParametros.Add(new Parametro(DbType.Decimal, "fcosteamortizacion", actuacion.fcosteamortizacion));
            listaParametros.Add(new Parametro(DbType.Decimal, "fcosteterceros", actuacion.fcosteterceros));
            listaParametros.Add(new Parametro(DbType.Decimal, "fcosteotros", actuacion.fcosteotros));
            listaParametros.Add(new Parametro(DbType.Decimal, "fcampolibre6", actuacion.fcampolibre6));
            listaParametros.Add(new Parametro(DbType.Decimal, "fcampolibre7", actuacion.fcampolibre7));
            listaParametros.Add(new Parametro(DbType.Decimal, "fcampolibre8", actuacion.fcampolibre8));
            listaParametros.Add(new Parametro(DbType.Decimal, "fcampolibre9", actuacion.fcampolibre9));
            listaParametros.Add(new Parametro(DbType.Decimal, "fcampolibre10", actuacion.fcampolibre10));

            // The totals are read straight from the record, not computed from the individual cost
            // entries above. For example, if materials are 10 and other costs are 5,
            // fcostetotalcoste is sent as stored, whether or not it equals 15.
            listaParametros.Add(new Parametro(DbType.Decimal, "fcostetotalcoste", actuacion.fcostetotalcoste));
            listaParametros.Add(new Parametro(DbType.Decimal, "fcostetotalbeneficio", actuacion.fcostetotalbeneficio));
            listaParametros.Add(new Parametro(DbType.Decimal, "fcosteporbeneficio", actuacion.fcosteporbeneficio));

            listaParametros.Add(new Parametro(DbType.String, "aplicarcoste", actuacion.aplicarcoste));

            // The _per entries repeat the names of icodcli, dfechaact and linea with the same
            // types: Int32, DateTime and Int32. They are added as ordinary values with no link to
            // the first three.
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli_per", actuacion.icodcli_per));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact_per", actuacion.dfechaact_per));
            listaParametros.Add(new Parametro(DbType.Int32, "linea_per", actuacion.linea_per));

            listaParametros.Add(new Parametro(DbType.String, "campo19", actuacion.campo19));
            listaParametros.Add(new Parametro(DbType.String, "campo20", actuacion.campo20));
            listaParametros.Add(new Parametro(DbType.String, "campo21", actuacion.campo21));
            listaParametros.Add(new Parametro(DbType.String, "campo22", actuacion.campo22));
            listaParametros.Add(new Parametro(DbType.String, "campo23", actuacion.campo23));
            listaParametros.Add(new Parametro(DbType.String, "campo24", actuacion.campo24));
            listaParametros.Add(new Parametro(DbType.String, "campo25", actuacion.campo25));
            listaParametros.Add(new Parametro(DbType.String, "campo26", actuacion.campo26));
            listaParametros.Add(new Parametro(DbType.String, "campo27", actuacion.campo27));

            // Continues the campofecha series from 13 to 18 with the same DbType.DateTime as
            // campofecha1 to campofecha12.
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha13", actuacion.campofecha13));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha14", actuacion.campofecha14));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha15", actuacion.campofecha15));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha16", actuacion.campofecha16));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha17", actuacion.campofecha17));
            listaParametros.Add(new Parametro(DbType.DateTime, "campofecha18", actuacion.campofecha18));

            listaParametros.Add(new Parametro(DbType.Int32, "contador", actuacion.contador));

            listaParametros.Add(new Parametro(DbType.Int32, "idproyecto", actuacion.idproyecto));
            listaParametros.Add(new Parametro(DbType.Int32, "icodContacto", actuacion.icodContacto));

            listaParametros.Add(new Parametro(DbType.String, "estadoactu", actuacion.estadoactu));

            listaParametros.Add(new Parametro(DbType.Int32, "modusu", actuacion.modusu));
            // Only a handful of entries use DbType.Boolean, such as automatica, cancelada and
            // esTratamiento. The many Int16 entries are not turned into booleans, so a value such
            // as 2 passes through as 2.
            listaParametros.Add(new Parametro(DbType.Boolean, "automatica", actuacion.automatica));
            listaParametros.Add(new Parametro(DbType.Int32, "respusu", actuacion.respusu));

            // The signature-related entries are Strings holding the record's text as it is.
            // rutaFirma and rutaFirmaTrabajador are passed without any check on their content.
            listaParametros.Add(new Parametro(DbType.String, "nombreClienteFirma", actuacion.nombreClienteFirma));
            listaParametros.Add(new Parametro(DbType.String, "relacionClienteFirma", actuacion.relacionClienteFirma));
            listaParametros.Add(new Parametro(DbType.String, "dniClienteFirma", actuacion.dniClienteFirma));
            listaParametros.Add(new Parametro(DbType.String, "rutaFirma", actuacion.rutaFirma));
            listaParametros.Add(new Parametro(DbType.String, "rutaFirmaTrabajador", actuacion.rutaFirmaTrabajador));

            listaParametros.Add(new Parametro(DbType.Int32, "idbono", actuacion.idbono));
            listaParametros.Add(new Parametro(DbType.Int32, "inumordenseg", actuacion.inumordenseg));

            listaParametros.Add(new Parametro(DbType.Int32, "backcolor", actuacion.backcolor));

            listaParametros.Add(new Parametro(DbType.Boolean, "saldotratamiento", actuacion.saldotratamiento));

            // bcobrotratamiento and cobrotratamiento are sent independently. A false flag does not
            // clear the Currency amount, and a true flag does not require one.
            listaParametros.Add(new Parametro(DbType.Boolean, "bcobrotratamiento", actuacion.bcobrotratamiento));
            listaParametros.Add(new Parametro(DbType.Currency, "cobrotratamiento", actuacion.cobrotratamiento));

            // cancelada, motivocancelacion and fechaCancelacion further down are not tied together
            // here. Each is sent exactly as the record holds it.
            listaParametros.Add(new Parametro(DbType.Boolean, "cancelada", actuacion.cancelada));
            listaParametros.Add(new Parametro(DbType.String, "motivocancelacion", actuacion.motivocancelacion));

            listaParametros.Add(new Parametro(DbType.Int16, "incluiractufechatipo", actuacion.incluiractufechatipo));

            listaParametros.Add(new Parametro(DbType.Int32, "subusucre", actuacion.subusucre));

            listaParametros.Add(new Parametro(DbType.Boolean, "esTratamiento", actuacion.esTratamiento));
            listaParametros.Add(new Parametro(DbType.Int32, "codpruebapredef", actuacion.codpruebapredef));

            // idEstadoActuacion is an Int32, while idEstadoCita at the end of the list is an
            // Int16. A name pattern here does not predict the DbType.
            listaParametros.Add(new Parametro(DbType.Int32, "idEstadoActuacion", actuacion.idEstadoActuacion));

            listaParametros.Add(new Parametro(DbType.DateTime, "fechaConfirmacion", actuacion.fechaConfirmacion));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechaCancelacion", actuacion.fechaCancelacion));

            // id is appended in the middle of the list like any other value. Nothing in this
            // method treats it, or icodcli, dfechaact and linea, differently from the rest.
            listaParametros.Add(new Parametro(DbType.Int32, "id", actuacion.id));

            listaParametros.Add(new Parametro(DbType.Int16, "mensajeAlumno", actuacion.mensajeAlumno));

            listaParametros.Add(new Parametro(DbType.Int16, "emailCliRealizarActuacion", actuacion.emailCliRealizarActuacion));
            listaParametros.Add(new Parametro(DbType.Int32, "emailCliRealizarActuacionPlantillaID", actuacion.emailCliRealizarActuacionPlantillaID));

            listaParametros.Add(new Parametro(DbType.String, "diagnostico", actuacion.diagnostico));

            // The Inf* entries alternate Int16 flags, Int32 template ids and String template
            // texts. Both an id and a text are sent, and neither is chosen over the other.
            listaParametros.Add(new Parametro(DbType.Int16, "InfConEmailCli", actuacion.InfConEmailCli));
            listaParametros.Add(new Parametro(DbType.Int32, "InfIdPlantillaEmailCli", actuacion.InfIdPlantillaEmailCli));
            listaParametros.Add(new Parametro(DbType.String, "InfPlantillaEmailCli", actuacion.InfPlantillaEmailCli));
            listaParametros.Add(new Parametro(DbType.Int32, "InfEmailCorreoenaltas", actuacion.InfEmailCorreoenaltas));

            listaParametros.Add(new Parametro(DbType.Int16, "infEmailUsu", actuacion.infEmailUsu));
            listaParametros.Add(new Parametro(DbType.Int32, "InfIdPlantillaEmailUsu", actuacion.InfIdPlantillaEmailUsu));
            listaParametros.Add(new Parametro(DbType.String, "infPlantillaEmailUsu", actuacion.infPlantillaEmailUsu));

            listaParametros.Add(new Parametro(DbType.Int16, "infEmailUsuRealizarActu", actuacion.infEmailUsuRealizarActu));

            listaParametros.Add(new Parametro(DbType.Int16, "estadoFirma", actuacion.estadoFirma));

            listaParametros.Add(new Parametro(DbType.Int32, "inivelprivacidad", actuacion.inivelprivacidad));

            listaParametros.Add(new Parametro(DbType.Int16, "tipohistotr", actuacion.tipohistotr));

            listaParametros.Add(new Parametro(DbType.DateTime, "horaEntrada", actuacion.horaEntrada));

            // googleID, googleDate and googleLoc follow a String, DateTime, String pattern, and
            // officeID, officeDate and officeLoc below repeat it.
            listaParametros.Add(new Parametro(DbType.String, "googleID", actuacion.googleID));
            listaParametros.Add(new Parametro(DbType.DateTime, "googleDate", actuacion.googleDate));
            listaParametros.Add(new Parametro(DbType.String, "googleLoc", actuacion.googleLoc));

            // The method never reads the clock, so modified_on and created_on carry whatever
            // values the record already holds when this is called.
            listaParametros.Add(new Parametro(DbType.DateTime, "modified_on", actuacion.modified_on));
            listaParametros.Add(new Parametro(DbType.DateTime, "created_on", actuacion.created_on));

            listaParametros.Add(new Parametro(DbType.String, "officeID", actuacion.officeID));
            listaParametros.Add(new Parametro(DbType.DateTime, "officeDate", actuacion.officeDate));
            listaParametros.Add(new Parametro(DbType.String, "officeLoc", actuacion.officeLoc));
            listaParametros.Add(new Parametro(DbType.Int32, "idactuprincipal", actuacion.idactuprincipal));
            listaParametros.Add(new Parametro(DbType.String, "estadocomunicacion", actuacion.estadocomunicacion));
            listaParametros.Add(new Parametro(DbType.Int32, "idCosteTrabajador", actuacion.idCosteTrabajador));
            // idEstadoCita is the final entry and uses Int16, unlike the Int32 idEstadoActuacion,
            // which limits it to -32,768 to 32,767.
            listaParametros.Add(new Parametro(DbType.Int16, "idEstadoCita", actuacion.idEstadoCita));

            // Returns the newly built list. The method keeps no reference to it, so the caller may
            // modify or discard it freely.
            return listaParametros;
        }
    }
}
