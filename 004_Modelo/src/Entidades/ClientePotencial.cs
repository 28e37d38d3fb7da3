/*
 * Declares three plain data classes that hold only auto-properties and have no behaviour.
 * clivencimientos carries one record with dates, amounts, policy and party details, plus two banks
 * of thirty numbered text slots. clivencimientosbancos holds integer links that name a
 * clivencimientos id together with a client code and a line. cobrosPolizaVen holds one payment
 * record whose nullable idcliven, by its name, refers back to a clivencimientos. Nothing here
 * validates or derives values, so amounts, dates and links are whatever the caller sets, and unset
 * nullable fields stay null.
 */
using System;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Servicios;

namespace Modelo.Entidades
{
    /// <summary>
    /// Every field except id is nullable, so null is its own no-value state; id is a plain int and
    /// reads 0 until assigned.
    /// </summary>
    public class clivencimientos
    {
        public int id { get; set; }
        /// <summary>
        /// Apunta al código de la actuación cuyo resultado es un cliente potencial Vencimiento Vigente
        /// </summary>
        public int? icodcli { get; set; }
        /// <summary>
        /// fechavencimiento is nullable, so a record may carry no date, and code comparing dates
        /// must handle null first.
        /// </summary>
        public DateTime? fechavencimiento { get; set; }
        public string tipo { get; set; }
        public string grupo { get; set; }
        public string descripcion { get; set; }

        /// <summary>
        /// realizado is a nullable short rather than a bool, so null, 0 and any other number are
        /// all possible values.
        /// </summary>
        public short? realizado { get; set; }
        public DateTime? fechacontrato { get; set; }
        /// <summary>
        /// importe, impuesto and prima are double? while consorcio below is decimal?; C# has no
        /// implicit conversion between double and decimal, so sums that mix them need an explicit
        /// cast.
        /// </summary>
        public double? importe { get; set; }
        public double? impuesto { get; set; }
        public string estado { get; set; }
        public DateTime? fechacontacto { get; set; }
        /// <summary>
        /// Coste total con impuestos incluidos
        /// </summary>
        public double? prima { get; set; }
        public decimal? consorcio { get; set; }
        /// <summary>
        /// Compañía
        /// </summary>
        public string company { get; set; }
        public string agente { get; set; }
        public string formapago { get; set; }
        /// <summary>
        /// Duración del contrato para renovaciones
        /// </summary>
        public string duracion { get; set; }
        public string notas { get; set; }
        /// <summary>
        /// Nº de Póliza
        /// </summary>
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        /// <summary>
        /// Matricula
        /// </summary>
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public DateTime? campofecha1 { get; set; }
        /// <summary>
        /// Fecha Vto. de la póliza
        /// </summary>
        public DateTime? campofecha2 { get; set; }
        /// <summary>
        /// poliza, numpoliza and the commented campo1 are independent auto-properties, so setting
        /// one never updates the others.
        /// </summary>
        public string poliza {
            get;
            set;
        }
        public int? codsubusu {
            get;
            set;
        }
        public string numpoliza {
            get;
            set;
        }
        public DateTime? fechaefecto {
            get;
            set;
        }
        public string tipopoliza {
            get;
            set;
        }
        public string situacionpoliza {
            get;
            set;
        }
        /// <summary>
        /// fechaanulacion, motivoanulacion and numanulacion are separate and unchecked, so a date
        /// can be set with no motive or number.
        /// </summary>
        public DateTime? fechaanulacion {
            get;
            set;
        }
        public string motivoanulacion {
            get;
            set;
        }
        public string numanulacion {
            get;
            set;
        }
        public string asegurado {
            get;
            set;
        }
        public string tomador {
            get;
            set;
        }
        public string niftomador {
            get;
            set;
        }
        public string propietario {
            get;
            set;
        }
        public string conductor {
            get;
            set;
        }
        public string sdireccion {
            get;
            set;
        }
        public int? idramopredef {
            get;
            set;
        }

        /// <summary>
        /// Thirty numbered text slots, campo1inf to campo30inf, have no fixed meaning in this
        /// class; code that picks one by its number has to name the property directly or build the
        /// name.
        /// </summary>
        public string campo1inf { get; set; }
        public string campo2inf { get; set; }
        public string campo3inf { get; set; }
        public string campo4inf { get; set; }
        public string campo5inf { get; set; }
        public string campo6inf { get; set; }
        public string campo7inf { get; set; }
        public string campo8inf { get; set; }
        public string campo9inf { get; set; }
        public string campo10inf { get; set; }
        public string campo11inf { get; set; }
        public string campo12inf { get; set; }
        public string campo13inf { get; set; }
        public string campo14inf { get; set; }
        public string campo15inf { get; set; }
        public string campo16inf { get; set; }
        public string campo17inf { get; set; }
        public string campo18inf { get; set; }
        public string campo19inf { get; set; }
        public string campo20inf { get; set; }
        public string campo21inf { get; set; }
        public string campo22inf { get; set; }
        public string campo23inf { get; set; }
        public string campo24inf { get; set; }
        public string campo25inf { get; set; }
        public string campo26inf { get; set; }
        public string campo27inf { get; set; }
        public string campo28inf { get; set; }
        public string campo29inf { get; set; }
        public string campo30inf { get; set; }

        /// <summary>
        /// This second bank of thirty slots, with the gar suffix, is independent of the inf bank,
        /// and slots with matching numbers are not linked.
        /// </summary>
        public string campo1gar { get; set; }
        public string campo2gar { get; set; }
        public string campo3gar { get; set; }
        public string campo4gar { get; set; }
        public string campo5gar { get; set; }
        public string campo6gar { get; set; }
        public string campo7gar { get; set; }
        public string campo8gar { get; set; }
        public string campo9gar { get; set; }
        public string campo10gar { get; set; }
        public string campo11gar { get; set; }
        public string campo12gar { get; set; }
        public string campo13gar { get; set; }
        public string campo14gar { get; set; }
        public string campo15gar { get; set; }
        public string campo16gar { get; set; }
        public string campo17gar { get; set; }
        public string campo18gar { get; set; }
        public string campo19gar { get; set; }
        public string campo20gar { get; set; }
        public string campo21gar { get; set; }
        public string campo22gar { get; set; }
        public string campo23gar { get; set; }
        public string campo24gar { get; set; }
        public string campo25gar { get; set; }
        public string campo26gar { get; set; }
        public string campo27gar { get; set; }
        public string campo28gar { get; set; }
        public string campo29gar { get; set; }
        public string campo30gar { get; set; }

    }
    /// <summary>
    /// Every field is a non-nullable int, so an unset link reads as 0 rather than null and cannot
    /// be told apart from a stored 0.
    /// </summary>
    public class clivencimientosbancos
    {
        public int id { get; set; }
        public int id_clivencimentiento { get; set; }
        public int icodcli_clibancos { get; set; }
        public int linea_clibancos { get; set; }
    }
    /// <summary>
    /// All money fields here are decimal?, unlike the double? amounts in clivencimientos, so moving
    /// values between the two needs an explicit conversion.
    /// </summary>
    public class cobrosPolizaVen
    {
        public int id { get; set; }
        /// <summary>
        /// idcliven is nullable, so a payment record can carry no value here at all.
        /// </summary>
        public int? idcliven { get; set; }
        public DateTime? dfechaalta { get; set; }
        public DateTime? dfechaefecto { get; set; }
        public DateTime? dfechavencimiento { get; set; }
        public string numrecibo { get; set; }
        public decimal? primatotal { get; set; }
        public decimal? primatotalsplmtos { get; set; }
        public decimal? primaanterior { get; set; }
        public decimal? primaanteriorsplmtos { get; set; }
        public decimal? primaneta { get; set; }
        public decimal? primanetaanterior { get; set; }
        public decimal? primanetaanteriorsplmtos { get; set; }
        /// <summary>
        /// diferencia and porvariacion are stored, not computed; nothing in this class keeps them
        /// in step with primatotal and primaanterior.
        /// </summary>
        public decimal? diferencia { get; set; }
        public decimal? porvariacion { get; set; }
        public decimal? liquido { get; set; }
        public decimal? consorcio { get; set; }
        public decimal? iva { get; set; }
        public decimal? irpf { get; set; }
        public decimal? irpfaux { get; set; }
        public decimal? bonificacion { get; set; }
        public decimal? porcomision { get; set; }
        public decimal? totalcomision { get; set; }
        public decimal? comauxiliar { get; set; }
        public decimal? comliqauxiliar { get; set; }
        public decimal? difcomision { get; set; }
        public string formapago { get; set; }
        public string formacobro { get; set; }
        public string acobrarpor { get; set; }
        public int? icodusu { get; set; }
        public string estadocobro { get; set; }
        /// <summary>
        /// totalrecibo is stored separately from primatotal, liquido, iva and the other parts, and
        /// no total is derived here.
        /// </summary>
        public decimal? totalrecibo { get; set; }
        public decimal? primanetasplmtos { get; set; }
        public decimal? comisionpropia { get; set; }
        public decimal? comisioncedida { get; set; }
    }
}
