/*
 * Turns one proforma entity into an ordered list of typed, named Parametro values. The single
 * private method reads the entity's properties once each, pairs every value with a DbType and a
 * parameter name, and hands the list back to its caller. It opens no connection and runs no
 * command. No state is kept between calls, since each call builds a new list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System.Windows.Forms;

namespace Modelo.DAOs.ProformasDao
{
    public partial class ProformasDaoSqlServer
    {
        /// <summary>
        /// Returns 119 entries, one per Add call below, in the order the calls appear. The argument
        /// must not be null, because the first property read on it would throw a
        /// NullReferenceException before anything is returned.
        /// </summary>
        private List<Parametro> crearParametrosProforma(proforma proforma)
        {
            // A new list is created on every call, so the caller owns the result and can add to it
            // or reorder it without affecting later calls.
            List<Parametro> parametros = new List<Parametro>();
            // Each Parametro takes the DbType first, then the parameter name, then the value read
            // from the entity. Keep that order when adding entries so that the type and the name
            // stay paired with the right property.
            parametros.Add(new Parametro(DbType.Int32, "yearfact", proforma.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", proforma.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", proforma.codsubusu));
            // Four entries are declared as DbType.DateTime: fecha, fechainirecibo,
            // fecharestorecibo and fmandato. dfechaopor and fechacobro further down are also
            // DateTime entries.
            parametros.Add(new Parametro(DbType.DateTime, "fecha", proforma.fecha));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", proforma.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", proforma.iyear));
            // Text properties are passed with DbType.String, and their values are forwarded
            // without any trimming or length check here.
            parametros.Add(new Parametro(DbType.String, "origen", proforma.origen));
            parametros.Add(new Parametro(DbType.String, "nombrecli", proforma.nombrecli));
            parametros.Add(new Parametro(DbType.String, "domiciliocli", proforma.domiciliocli));
            parametros.Add(new Parametro(DbType.String, "poblacioncli", proforma.poblacioncli));
            parametros.Add(new Parametro(DbType.String, "provinciacli", proforma.provinciacli));
            parametros.Add(new Parametro(DbType.String, "codpostalcli", proforma.codpostalcli));
            parametros.Add(new Parametro(DbType.String, "nifcli", proforma.nifcli));
            // The decimal amounts are declared with DbType.Decimal. Their values are passed as
            // they stand, with no rounding or recalculation in this method.
            parametros.Add(new Parametro(DbType.Decimal, "iva", proforma.iva));
            parametros.Add(new Parametro(DbType.Decimal, "irpf", proforma.irpf));
            parametros.Add(new Parametro(DbType.Decimal, "totalsuplidos", proforma.totalsuplidos));
            parametros.Add(new Parametro(DbType.Decimal, "totalderechos", proforma.totalderechos));
            parametros.Add(new Parametro(DbType.Decimal, "totalprovisiones", proforma.totalprovisiones));
            parametros.Add(new Parametro(DbType.String, "cueconcli", proforma.cueconcli));
            parametros.Add(new Parametro(DbType.String, "notas", proforma.notas));
            // From here on, several totals come in named variants. For example, totalsuplidos,
            // totalsuplidoseuro and totalsuplidosext are three separate parameters, each read from
            // its own property.
            parametros.Add(new Parametro(DbType.Decimal, "totalsuplidoseuro", proforma.totalsuplidoseuro));
            parametros.Add(new Parametro(DbType.Decimal, "totalderechoseuro", proforma.totalderechoseuro));
            parametros.Add(new Parametro(DbType.Decimal, "totalprovisioneseuro", proforma.totalprovisioneseuro));
            parametros.Add(new Parametro(DbType.Decimal, "dcto", proforma.dcto));
            parametros.Add(new Parametro(DbType.String, "formapago", proforma.formapago));
            parametros.Add(new Parametro(DbType.Int32, "numrecibos", proforma.numrecibos));
            parametros.Add(new Parametro(DbType.DateTime, "fechainirecibo", proforma.fechainirecibo));
            parametros.Add(new Parametro(DbType.DateTime, "fecharestorecibo", proforma.fecharestorecibo));
            parametros.Add(new Parametro(DbType.String, "conceptorecibo", proforma.conceptorecibo));
            parametros.Add(new Parametro(DbType.String, "cuentabanco", proforma.cuentabanco));
            // The parameter name matches the property name exactly, including case. This holds for
            // IBAN and BicSwift, and for the mixed-case totals such as TotalIva and TotalIrpfeuro
            // that follow.
            parametros.Add(new Parametro(DbType.String, "IBAN", proforma.IBAN));
            parametros.Add(new Parametro(DbType.String, "BicSwift", proforma.BicSwift));
            parametros.Add(new Parametro(DbType.DateTime, "fmandato", proforma.fmandato));
            parametros.Add(new Parametro(DbType.String, "nmandato", proforma.nmandato));
            parametros.Add(new Parametro(DbType.String, "reffactu", proforma.reffactu));
            parametros.Add(new Parametro(DbType.String, "ctahono", proforma.ctahono));
            parametros.Add(new Parametro(DbType.Decimal, "totacuenta", proforma.totacuenta));
            // TotalIva, TotalIRPF, TotalDcto and Total are read straight from the entity. They are
            // not derived here from iva, irpf or dcto, so the caller must have set them already.
            parametros.Add(new Parametro(DbType.Decimal, "TotalIva", proforma.TotalIva));
            parametros.Add(new Parametro(DbType.Decimal, "TotalIRPF", proforma.TotalIRPF));
            parametros.Add(new Parametro(DbType.Decimal, "TotalDcto", proforma.TotalDcto));
            parametros.Add(new Parametro(DbType.Decimal, "Total", proforma.Total));
            parametros.Add(new Parametro(DbType.Decimal, "TotalIvaEuro", proforma.TotalIvaEuro));
            parametros.Add(new Parametro(DbType.Decimal, "TotalIrpfeuro", proforma.TotalIrpfeuro));
            parametros.Add(new Parametro(DbType.Decimal, "TotalDctoEuro", proforma.TotalDctoEuro));
            parametros.Add(new Parametro(DbType.Decimal, "TotalEuro", proforma.TotalEuro));
            parametros.Add(new Parametro(DbType.String, "dctoimpresion", proforma.dctoimpresion));
            parametros.Add(new Parametro(DbType.String, "ctaiva", proforma.ctaiva));
            parametros.Add(new Parametro(DbType.String, "ctairpf", proforma.ctairpf));
            // The ext amounts run from this line to totaldctoext and match the euro amounts above
            // them. Each one is still a separate property read, with no conversion between the
            // two.
            parametros.Add(new Parametro(DbType.Decimal, "totalsuplidosext", proforma.totalsuplidosext));
            parametros.Add(new Parametro(DbType.Decimal, "totalderechosext", proforma.totalderechosext));
            parametros.Add(new Parametro(DbType.Decimal, "totalivaext", proforma.totalivaext));
            parametros.Add(new Parametro(DbType.Decimal, "totalirpfext", proforma.totalirpfext));
            parametros.Add(new Parametro(DbType.Decimal, "totalprovisionesext", proforma.totalprovisionesext));
            parametros.Add(new Parametro(DbType.Decimal, "totalext", proforma.totalext));
            parametros.Add(new Parametro(DbType.Decimal, "totalhonoeuro", proforma.totalhonoeuro));
            parametros.Add(new Parametro(DbType.Decimal, "totalhonoext", proforma.totalhonoext));
            parametros.Add(new Parametro(DbType.Decimal, "totalgastoeuro", proforma.totalgastoeuro));
            parametros.Add(new Parametro(DbType.Decimal, "totalgastoext", proforma.totalgastoext));
            parametros.Add(new Parametro(DbType.Decimal, "totaldctoext", proforma.totaldctoext));
            // tipoBs is sent as text, while tipoprof on the next line is an Int32. Check which of
            // the two a change is meant for.
            parametros.Add(new Parametro(DbType.String, "tipoBs", proforma.tipoBs));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", proforma.tipoprof));
            parametros.Add(new Parametro(DbType.String, "estado", proforma.estado));
            // facturada, usarplazosfechafija, bcalculoportotal and fracobrada are the only entries
            // declared as DbType.Int16. Keep them Int16 if their properties change.
            parametros.Add(new Parametro(DbType.Int16, "facturada", proforma.facturada));
            parametros.Add(new Parametro(DbType.Int16, "usarplazosfechafija", proforma.usarplazosfechafija));
            parametros.Add(new Parametro(DbType.String, "notas2", proforma.notas2));
            parametros.Add(new Parametro(DbType.String, "notas3", proforma.notas3));
            parametros.Add(new Parametro(DbType.String, "notas4", proforma.notas4));
            parametros.Add(new Parametro(DbType.String, "notas5", proforma.notas5));
            parametros.Add(new Parametro(DbType.String, "notas6", proforma.notas6));
            // The relacionado, proformarel and facturada groups each carry the key fields of
            // another record as separate Int32 parameters, with seriefacturada as a string. All
            // fields of a group must be set together for the group to be complete.
            parametros.Add(new Parametro(DbType.Int32, "inumexprelacionado", proforma.inumexprelacionado));
            parametros.Add(new Parametro(DbType.Int32, "iyearrelacionado", proforma.iyearrelacionado));
            parametros.Add(new Parametro(DbType.Int32, "poriva", proforma.poriva));
            parametros.Add(new Parametro(DbType.Int32, "porrecargo", proforma.porrecargo));
            parametros.Add(new Parametro(DbType.Int16, "bcalculoportotal", proforma.bcalculoportotal));
            // inumproformarel, yearproformarel, codsubusuproformarel and tipoproformarel are read
            // together. Nothing here checks that they are all filled in or all empty.
            parametros.Add(new Parametro(DbType.Int32, "inumproformarel", proforma.inumproformarel));
            parametros.Add(new Parametro(DbType.Int32, "yearproformarel", proforma.yearproformarel));
            parametros.Add(new Parametro(DbType.Int32, "codsubusuproformarel", proforma.codsubusuproformarel));
            parametros.Add(new Parametro(DbType.Int32, "tipoproformarel", proforma.tipoproformarel));
            parametros.Add(new Parametro(DbType.Int32, "tipofactfacturada", proforma.tipofactfacturada));
            parametros.Add(new Parametro(DbType.Int32, "inumfacturada", proforma.inumfacturada));
            parametros.Add(new Parametro(DbType.Int32, "yearfacturada", proforma.yearfacturada));
            parametros.Add(new Parametro(DbType.Int32, "codsubusufacturada", proforma.codsubusufacturada));
            parametros.Add(new Parametro(DbType.String, "seriefacturada", proforma.seriefacturada));
            // rutaFirma and rutaFirmaTrabajador are passed as plain strings. This method does not
            // read or check anything at those paths.
            parametros.Add(new Parametro(DbType.String, "rutaFirma", proforma.rutaFirma));
            parametros.Add(new Parametro(DbType.String, "rutaFirmaTrabajador", proforma.rutaFirmaTrabajador));
            parametros.Add(new Parametro(DbType.String, "nombreClienteFirma", proforma.nombreClienteFirma));
            parametros.Add(new Parametro(DbType.String, "dniClienteFirma", proforma.dniClienteFirma));
            // This is the one entry whose parameter name differs from its property name: the
            // parameter relacionClienteFirma reads proforma.relCliFirma. Renaming either side
            // means editing this line by hand.
            parametros.Add(new Parametro(DbType.String, "relacionClienteFirma", proforma.relCliFirma));
            parametros.Add(new Parametro(DbType.String, "rutaimgodont", proforma.rutaimgodont));
            // totarticuloeuro and totarticuloext follow the same euro and ext pairing as the
            // totals above.
            parametros.Add(new Parametro(DbType.Decimal, "totarticuloeuro", proforma.totarticuloeuro));
            parametros.Add(new Parametro(DbType.Decimal, "totarticuloext", proforma.totarticuloext));
            parametros.Add(new Parametro(DbType.String, "tipologia1", proforma.tipologia1));
            parametros.Add(new Parametro(DbType.String, "tipologia2", proforma.tipologia2));
            parametros.Add(new Parametro(DbType.String, "tipologia3", proforma.tipologia3));
            // numsiniestro, numpoliza and comaseguradora are passed as strings, even though some
            // of their names start with num.
            parametros.Add(new Parametro(DbType.String, "numsiniestro", proforma.numsiniestro));
            parametros.Add(new Parametro(DbType.String, "numpoliza", proforma.numpoliza));
            parametros.Add(new Parametro(DbType.String, "comaseguradora", proforma.comaseguradora));
            // campolibre1 to campolibre5 each get their own String parameter in numeric order.
            parametros.Add(new Parametro(DbType.String, "campolibre1", proforma.campolibre1));
            parametros.Add(new Parametro(DbType.String, "campolibre2", proforma.campolibre2));
            parametros.Add(new Parametro(DbType.String, "campolibre3", proforma.campolibre3));
            parametros.Add(new Parametro(DbType.String, "campolibre4", proforma.campolibre4));
            parametros.Add(new Parametro(DbType.String, "campolibre5", proforma.campolibre5));
            parametros.Add(new Parametro(DbType.String, "sdescripcionorden", proforma.sdescripcionorden));
            // idiafechaprevcobro is an Int32, and no range is enforced here, so any integer on the
            // entity is passed through.
            parametros.Add(new Parametro(DbType.Int32, "idiafechaprevcobro", proforma.idiafechaprevcobro));
            parametros.Add(new Parametro(DbType.String, "sDirEntrega", proforma.sDirEntrega));
            parametros.Add(new Parametro(DbType.String, "sPobDirEn", proforma.sPobDirEn));
            parametros.Add(new Parametro(DbType.String, "sCPDirEn", proforma.sCPDirEn));
            parametros.Add(new Parametro(DbType.String, "sProvDirEn", proforma.sProvDirEn));
            parametros.Add(new Parametro(DbType.String, "sConDirEn", proforma.sConDirEn));
            parametros.Add(new Parametro(DbType.String, "sTelConDirEn", proforma.sTelConDirEn));
            parametros.Add(new Parametro(DbType.String, "sEmailConDirEn", proforma.sEmailConDirEn));
            // idplazos and iddiascobro are Int32 values forwarded unchanged.
            parametros.Add(new Parametro(DbType.Int32, "idplazos", proforma.idplazos));
            parametros.Add(new Parametro(DbType.Int32, "iddiascobro", proforma.iddiascobro));
            // fracobrada is read as Int16, like the other flag-style fields above.
            parametros.Add(new Parametro(DbType.Int16, "fracobrada", proforma.fracobrada));
            parametros.Add(new Parametro(DbType.Int32, "icodcliopor", proforma.icodcliopor));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaopor", proforma.dfechaopor));
            parametros.Add(new Parametro(DbType.Int32, "lineaopor", proforma.lineaopor));
            // fechacobro is a DateTime like fecha. No default is substituted here when the
            // property holds no date.
            parametros.Add(new Parametro(DbType.DateTime, "fechacobro", proforma.fechacobro));
            parametros.Add(new Parametro(DbType.Decimal, "totanticipos", proforma.totanticipos));
            // The returned list keeps the insertion order. Any caller that binds parameters by
            // position depends on the Add calls above staying in this sequence.
            return parametros;
        }
    }
}
