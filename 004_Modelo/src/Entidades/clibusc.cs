/*
 * Holds a flat set of client search criteria and has no behaviour of its own. Most text criteria
 * are a chk boolean beside either one value or a Desde/Hasta pair. Most date criteria are bare
 * nullable Desde/Hasta pairs with no flag. Every member is an auto-property, so a new instance
 * starts with every flag false and every string and date null. Whatever code reads the object
 * decides what each combination means.
 */
using System;
namespace Modelo.Entidades
{
    public class clibusc
    {
        /// <summary>
        /// Plain int with no flag and no null state, so it reads as 0 until it is set.
        /// </summary>
        public int tipobd { get; set; }
        /// <summary>
        /// Nullable, so null stays distinct from every client code, 0 included.
        /// </summary>
        public int? icodcli { get; set; }
	/// <summary>
	/// Stands alone with no paired value property, unlike the other chk flags.
	/// </summary>
	public bool chkUsuario { get; set; }
	/// <summary>
	/// This flag sits beside three strings: a single nombre and a nombreDesde/nombreHasta range.
	/// Nothing here ties the flag to one form or the other, or requires Desde not to exceed Hasta.
	/// </summary>
	public bool chknombre { get; set; }
	public string nombre { get; set; }
	public string nombreDesde { get; set; }
	public string nombreHasta { get; set; }
	public bool chknombreComercial { get; set; }
	public string nombreComercial { get; set; }
	/// <summary>
	/// The number bounds are strings, not numbers. If they are compared as text, "10" sorts before
	/// "9".
	/// </summary>
	public bool chknumero { get; set; }
	public string numeroDesde { get; set; }
	public string numeroHasta { get; set; }

	/// <summary>
	/// Date ranges carry no chk flag, so a null bound is the only way this class can show that the
	/// bound is absent.
	/// </summary>
	public DateTime? fechaAltaDesde { get; set; }

	public DateTime? fechaAltaHasta { get; set; }

	public DateTime? fechaBajaDesde { get; set; }

	public DateTime? fechaBajaHasta { get; set; }

	public bool chkestado { get; set; }
	public string estado { get; set; }
	public bool chktipoCliente { get; set; }
	public string tipoCliente { get; set; }
	public bool chknaturalezaJuridica { get; set; }
	public string naturalezaJuridica { get; set; }
	public bool chknif { get; set; }
	public string nif { get; set; }
	public bool chkdireccion { get; set; }
	public string direccion { get; set; }
	public bool chkpoblacion { get; set; }
	public string poblacion { get; set; }
	public bool chkcodigoPostal { get; set; }
	/// <summary>
	/// Postal code bounds are strings as well, which keeps leading zeros such as the one in
	/// "08001".
	/// </summary>
	public string codigoPostalDesde { get; set; }
	public string codigoPostalHasta { get; set; }
	public bool chkprovincia { get; set; }
	public string provincia { get; set; }
	public bool chknacionalidad { get; set; }
	public string nacionalidad { get; set; }
	public bool chkemail { get; set; }
	public string email { get; set; }
	public bool chkweb { get; set; }
	public string web { get; set; }
	public bool chktelefono1 { get; set; }
	public string telefono1 { get; set; }
	public bool chktelefono2 { get; set; }
	public string telefono2 { get; set; }
	public bool chktelefono3 { get; set; }
	public string telefono3 { get; set; }
	public bool chkmovil { get; set; }
	public string movil { get; set; }
	public bool chkfax { get; set; }
	public string fax { get; set; }
	public bool chkNIE { get; set; }
	public string NIE { get; set; }
	public bool chkPasaporte { get; set; }
	public string pasaporte { get; set; }
	public bool chkTarjetaResidencia { get; set; }
	public string tarjetaResidencia { get; set; }
	/// <summary>
	/// campo21 to campo24 use chkCampoN with a capital C, while campo1 to campo20 below use
	/// chkcampoN. Any code that builds these names as strings must use the exact spelling.
	/// </summary>
	public bool chkCampo21 { get; set; }
	public string campo21 { get; set; }
	public bool chkCampo22 { get; set; }
	public string campo22 { get; set; }
	public bool chkCampo23 { get; set; }
	public string campo23 { get; set; }
	public bool chkCampo24 { get; set; }
	public string campo24 { get; set; }
	public bool chkOrigen { get; set; }
	public string origen { get; set; }
	public bool chkZona { get; set; }
	public string zona { get; set; }
	public bool chkEmpresa { get; set; }
	public string empresa { get; set; }
	public bool chkDepartamento { get; set; }
	public string departamento { get; set; }
	public bool chkCargo { get; set; }
	public string cargo { get; set; }
	public bool chkSector { get; set; }
	public string sector { get; set; }
	/// <summary>
	/// numEmpDesde and numEmpHasta are strings, like the other numeric-looking bounds in this
	/// class.
	/// </summary>
	public bool chkNumEmp { get; set; }
	public string numEmpDesde { get; set; }
	public string numEmpHasta { get; set; }

	public DateTime? fechaNacDesde { get; set; }

	public DateTime? fechaNacHasta { get; set; }

	public DateTime? fechaPermisoDesde { get; set; }

	public DateTime? fechaPermisoHasta { get; set; }

	/// <summary>
	/// campoFecha9 to campoFecha13 use a capital F, while campofecha1 to campofecha8 below use a
	/// lowercase f. The two groups are separate properties, and their spellings are not
	/// interchangeable.
	/// </summary>
	public DateTime? campoFecha9Desde { get; set; }

	public DateTime? campoFecha9Hasta { get; set; }

	public DateTime? campoFecha10Desde { get; set; }

	public DateTime? campoFecha10Hasta { get; set; }

	public DateTime? campoFecha11Desde { get; set; }

	public DateTime? campoFecha11Hasta { get; set; }

	public DateTime? campoFecha12Desde { get; set; }

	public DateTime? campoFecha12Hasta { get; set; }

	public DateTime? campoFecha13Desde { get; set; }

	public DateTime? campoFecha13Hasta { get; set; }

	/// <summary>
	/// campo1 to campo20 each pair a chkcampoN flag with one string value.
	/// </summary>
	public bool chkcampo1 { get; set; }
	public string campo1 { get; set; }
	public bool chkcampo2 { get; set; }
	public string campo2 { get; set; }
	public bool chkcampo3 { get; set; }
	public string campo3 { get; set; }
	public bool chkcampo4 { get; set; }
	public string campo4 { get; set; }
	public bool chkcampo5 { get; set; }
	public string campo5 { get; set; }
	public bool chkcampo6 { get; set; }
	public string campo6 { get; set; }
	public bool chkcampo7 { get; set; }
	public string campo7 { get; set; }
	public bool chkcampo8 { get; set; }
	public string campo8 { get; set; }

    public bool chkcampo9 { get; set; }
    public string campo9 { get; set; }
    public bool chkcampo10 { get; set; }
    public string campo10 { get; set; }
    public bool chkcampo11 { get; set; }
    public string campo11 { get; set; }
    public bool chkcampo12 { get; set; }
    public string campo12 { get; set; }
    public bool chkcampo13 { get; set; }
    public string campo13 { get; set; }
    public bool chkcampo14 { get; set; }
    public string campo14 { get; set; }
    public bool chkcampo15 { get; set; }
    public string campo15 { get; set; }
    public bool chkcampo16 { get; set; }
    public string campo16 { get; set; }
    public bool chkcampo17 { get; set; }
    public string campo17 { get; set; }
    public bool chkcampo18 { get; set; }
    public string campo18 { get; set; }
    public bool chkcampo19 { get; set; }
    public string campo19 { get; set; }
    public  bool chkcampo20 { get; set; }
    public string campo20 { get; set; }

	//CAMPO FECHA
	public DateTime? campofecha1Hasta { get; set; }
	/// <summary>
	/// With campofecha1Hasta just above, this starts eight date ranges numbered 1 to 8, each
	/// declared Hasta before Desde. Refer to each bound by name, not by its position.
	/// </summary>
	public DateTime? campofecha1Desde { get; set; }
	public DateTime? campofecha2Hasta { get; set; }
	public DateTime? campofecha2Desde { get; set; }
	public DateTime? campofecha3Hasta { get; set; }
	public DateTime? campofecha3Desde { get; set; }
	public DateTime? campofecha4Hasta { get; set; }
	public DateTime? campofecha4Desde { get; set; }
	public DateTime? campofecha5Hasta { get; set; }
	public DateTime? campofecha5Desde { get; set; }
	public DateTime? campofecha6Hasta { get; set; }
	public DateTime? campofecha6Desde { get; set; }
	public DateTime? campofecha7Hasta { get; set; }
	public DateTime? campofecha7Desde { get; set; }
	public DateTime? campofecha8Hasta { get; set; }
	public DateTime? campofecha8Desde { get; set; }

    /// <summary>
    /// The perso flag-value pairs are declared 83 to 88 and then 79 down to 74. Numbers 80 to 82
    /// have no member in this class, so criteria for them cannot be carried.
    /// </summary>
    public  bool chkperso83 { get; set; }
    public string perso83 { get; set; }
    public bool chkperso84 { get; set; }
    public string perso84 { get; set; }
    public bool chkperso85 { get; set; }
    public string perso85 { get; set; }
    public bool chkperso86 { get; set; }
    public string perso86 { get; set; }
    public bool chkperso87 { get; set; }
    public string perso87 { get; set; }
    public bool chkperso88 { get; set; }
    public string perso88 { get; set; }
    public bool chkperso79 { get; set; }
    public string perso79 { get; set; }
    public bool chkperso78 { get; set; }
    public string perso78 { get; set; }
    public bool chkperso77 { get; set; }
    public string perso77 { get; set; }
    public bool chkperso76 { get; set; }
    public string perso76 { get; set; }
    public bool chkperso75 { get; set; }
    public string perso75 { get; set; }
    public bool chkperso74 { get; set; }
    public string perso74 { get; set; }
    //PERSO FECHA 
	public DateTime? persofecha2Hasta { get; set; }
	/// <summary>
	/// With persofecha2Hasta just above, these ranges are declared in the order 2, 3, 4, 5, 9, 7,
	/// 6, 8. There is no persofecha1 range.
	/// </summary>
	public DateTime? persofecha2Desde { get; set; }
	public DateTime? persofecha3Hasta { get; set; }
	public DateTime? persofecha3Desde { get; set; }
	public DateTime? persofecha4Hasta { get; set; }
	public DateTime? persofecha4Desde { get; set; }
	public DateTime? persofecha5Hasta { get; set; }
	public DateTime? persofecha5Desde { get; set; }
	public DateTime? persofecha9Hasta { get; set; }
	public DateTime? persofecha9Desde { get; set; }
	public DateTime? persofecha7Hasta { get; set; }
	public DateTime? persofecha7Desde { get; set; }
	public DateTime? persofecha6Hasta { get; set; }
	public DateTime? persofecha6Desde { get; set; }
	public DateTime? persofecha8Hasta { get; set; }
	public DateTime? persofecha8Desde { get; set; }

	//texto desde y hasta
	public string campo0101 { get; set; }

    /// <summary>
    /// With campo0101 above, these strings have no chk flag and no Desde/Hasta suffix. All 45 names
    /// from campo0101 to campo0315 exist: numbers 01 to 10 for each of the 01, 02 and 03 prefixes
    /// come first, then 11 to 15 for each.
    /// </summary>
    public string campo0102 { get; set; }

    public string campo0103 { get; set; }

    public string campo0104 { get; set; }

    public string campo0105 { get; set; }

    public string campo0106 { get; set; }

    public string campo0107 { get; set; }

    public string campo0108 { get; set; }

    public string campo0109 { get; set; }

    public string campo0110 { get; set; }

    public string campo0201 { get; set; }

    public string campo0202 { get; set; }

    public string campo0203 { get; set; }

    public string campo0204 { get; set; }

    public string campo0205 { get; set; }

    public string campo0206 { get; set; }

    public string campo0207 { get; set; }

    public string campo0208 { get; set; }

    public string campo0209 { get; set; }

    public string campo0210 { get; set; }

    public string campo0301 { get; set; }
    public string campo0302 { get; set; }
    public string campo0303 { get; set; }

    public string campo0304 { get; set; }

    public string campo0305 { get; set; }

    public string campo0306 { get; set; }

    public string campo0307 { get; set; }

    public string campo0308 { get; set; }

    public string campo0309 { get; set; }

    public string campo0310 { get; set; }

    public string campo0111 { get; set; }

    public string campo0112 { get; set; }

    public string campo0113 { get; set; }

    public string campo0114 { get; set; }

    public string campo0115 { get; set; }

    public string campo0211 { get; set; }

    public string campo0212 { get; set; }

    public string campo0213 { get; set; }

    public string campo0214 { get; set; }

    public string campo0215 { get; set; }

    public string campo0311 { get; set; }

    public string campo0312 { get; set; }

    public string campo0313 { get; set; }

    public string campo0314 { get; set; }

    public string campo0315 { get; set; }
    /// <summary>
    /// The value paired with this flag uses a txt prefix, unlike the other flag-value pairs.
    /// </summary>
    public bool chkContacto { get; set; }
    public string txtContacto { get; set; }
    //VENCIMIENTO
    public DateTime? fechaVencimientoDesde { get; set; }
    /// <summary>
    /// With fechaVencimientoDesde above, this range opens the VENCIMIENTO group. The group mixes
    /// flagged strings and unflagged date ranges in the same way as the fields above.
    /// </summary>
    public DateTime? fechaVencimientoHasta { get; set; }

    public bool chkTipo { get; set; }
    public string tipo { get; set; }
    public bool chkGrupo { get; set; }
    public string grupo { get; set; }
    public bool chkDescripcion { get; set; }
    public string descripcion { get; set; }
    public DateTime? fechaContratoDesde { get; set; }
    public DateTime? fechaContratoHasta { get; set; }

    /// <summary>
    /// Amount bounds are strings. A consumer must parse them, and nothing here rejects an empty or
    /// non-numeric value.
    /// </summary>
    public bool chkImporte { get; set; }
    public string importeDesde { get; set; }
    public string importeHasta { get; set; }
    public bool chkEstadoVencimiento { get; set; }
    public string estadoVencimiento { get; set; }

    public DateTime? fechaAlarmaDesde { get; set; }
    public DateTime? fechaAlarmaHasta { get; set; }
    //SEGUROS
    public bool chkPrima { get; set; }
    /// <summary>
    /// With chkPrima above, this begins the SEGUROS group. The prima bounds are strings, like the
    /// other numeric ranges.
    /// </summary>
    public string primaDesde { get; set; }
    public string primaHasta { get; set; }
    /// <summary>
    /// The flag is named chkCompania but its value property is company, so use both names as they
    /// stand.
    /// </summary>
    public bool chkCompania { get; set; }
    public string company { get; set; }
    public bool chkAgente { get; set; }
    public string agente { get; set; }
    public bool chkFormaPago { get; set; }
    public string formapago { get; set; }
    public bool chkDuracion { get; set; }
    public string duracion { get; set; }
    public bool chkNumPoliza { get; set; }
    public string numpoliza { get; set; }
    public DateTime? fechaEfectoDesde { get; set; }
    public  DateTime? fechaEfectoHasta { get; set; }
    public bool chkTipoPoliza { get; set; }
    public string tipopoliza { get; set; }
    public bool chkSituacionPoliza { get; set; }
    public string situacionpoliza { get; set; }
    public bool chkAsegurado { get; set; }
    public string asegurado { get; set; }
    public bool chkTomador { get; set; }
    public string tomador { get; set; }
    public bool chkPropietario { get; set; }
    public string propietario { get; set; }
    public bool chkConductor { get; set; }
    public string conductor { get; set; }
    public bool chkNumAnulacion { get; set; }
    public string numanulacion { get; set; }
    /// <summary>
    /// Unlike the other date ranges, the fechaAnulacion range has its own chk flag.
    /// </summary>
    public bool chkFechaAnulacion { get; set; }
    public DateTime? fechaAnulacionDesde { get; set; }
    public DateTime? fechaAnulacionHasta { get; set; }
    //CAMPO LIBRE
    public bool chkCampoLibre1 { get; set; }
    /// <summary>
    /// With chkCampoLibre1 above, the CAMPO LIBRE group holds two plain and two combo value pairs,
    /// each with its own flag.
    /// </summary>
    public string campolibre1 { get; set; }
    public bool chkCampoLibre2 { get; set; }
    public string campolibre2 { get; set; }
    public bool chkCampoLibreCombo1 { get; set; }
    public string campolibrecombo1 { get; set; }
    public bool chkCampoLibreCombo2 { get; set; }
    public string campolibrecombo2 { get; set; }
    //Notas
    public bool chkNotas { get; set; }
    /// <summary>
    /// With chkNotas above, this is the last flag-value pair in the class.
    /// </summary>
    public string notas { get; set; }

}
}
