/*
 * Maps rows of three database tables onto plain objects with one auto-property per column.
 * cliecont and procurad each expose a static FromDataRow that builds a new instance from a
 * System.Data.DataRow. abogados declares the same kind of properties with no conversion method.
 * FromDataRow reads each column by a string name equal to its property name, converts the key with
 * Convert.ToInt32, and hands the other cells to a FactoriaConexionSqlServer helper whose return
 * type matches the property. The classes keep no shared or static state, so each call returns an
 * independent object and the assignments inside it can run in any order.
 */
using System;
using System.Data;
using Modelo.DAOs.Factorias;
using System.Xml.Serialization;
namespace Modelo
{
	/// <summary>
	/// Holds one row of the table keyed by icodclicon: a set of contact strings, numbered custom
	/// slots of four types, a block of company and registry fields, and alert fields.
	/// </summary>
	public class cliecont
	{
		/// <summary>
		/// Lists only the key column icodclicon, not the data columns, so code that walks this enum
		/// sees a single member.
		/// </summary>
		public enum _Fields { icodclicon }

        // Claves de la tabla
        public int icodclicon { get; set; }

        // Datos de la tabla
        public string snombreclicon { get; set; }
        /// <summary>
        /// Plain contact and address strings, each read in FromDataRow through getNullableString
        /// under a column name spelled exactly like the property.
        /// </summary>
        public string poblacion { get; set; }
        public string domicilio { get; set; }
        public string codpostal { get; set; }
        public string provincia { get; set; }
        public string nifclicon { get; set; }
        public string email { get; set; }
        public string telefono { get; set; }
        public string fax { get; set; }
        public string movil { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string pagweb { get; set; }
        public string notas { get; set; }
        public string Nacionalidad { get; set; }
        public string CuentaBanco { get; set; }
        /// <summary>
        /// perso1 to perso10 are the first ten string slots. perso11 to perso20 are declared
        /// further down, and the date slots are split as persofecha1-3 here and persofecha4-5
        /// later. Adding a slot therefore means placing it by type and number in the declarations
        /// and adding a matching line in FromDataRow.
        /// </summary>
        public string perso1 { get; set; }
        public string perso2 { get; set; }
        public string perso3 { get; set; }
        public string perso4 { get; set; }
        public string perso5 { get; set; }
        public string perso6 { get; set; }
        public string perso7 { get; set; }
        public string perso8 { get; set; }
        public string perso9 { get; set; }
        public string perso10 { get; set; }
        /// <summary>
        /// Nullable dates, filled through getNullableDateTime with the column of the same name.
        /// </summary>
        public DateTime? persofecha1 { get; set; }
        public DateTime? persofecha2 { get; set; }
        public DateTime? persofecha3 { get; set; }
        /// <summary>
        /// Nullable doubles, filled through getNullableDouble, so numeric columns come back as
        /// floating point whatever their storage type.
        /// </summary>
        public double? personum1 { get; set; }
        public double? personum2 { get; set; }
        public double? personum3 { get; set; }
        public double? personum4 { get; set; }
        public double? personum5 { get; set; }
        /// <summary>
        /// These flags are short? rather than bool, read through getNullableShort, so any short
        /// value stored in the column is kept as it is instead of being reduced to true or false.
        /// </summary>
        public short? persologic1 { get; set; }
        public short? persologic2 { get; set; }
        public short? persologic3 { get; set; }
        public short? persologic4 { get; set; }
        public short? persologic5 { get; set; }
        public short? persologic6 { get; set; }
        /// <summary>
        /// Second run of numbered string slots, read after persologic6 in FromDataRow in the same
        /// order as declared here.
        /// </summary>
        public string perso11 { get; set; }
        public string perso12 { get; set; }
        public string perso13 { get; set; }
        public string perso14 { get; set; }
        public string perso15 { get; set; }
        public string perso16 { get; set; }
        public string perso17 { get; set; }
        public string perso18 { get; set; }
        public string perso19 { get; set; }
        public string perso20 { get; set; }
        /// <summary>
        /// Company block: capital, acciones and valoracc are nullable doubles, the rest are
        /// strings, except fechaconsti and fechaorgadm, which are nullable dates.
        /// </summary>
        public string sociedad { get; set; }
        public string objetosocial { get; set; }
        public double? capital { get; set; }
        public double? acciones { get; set; }
        public double? valoracc { get; set; }
        public string formaorgadm { get; set; }
        public DateTime? fechaconsti { get; set; }
        /// <summary>
        /// Unlike the other fecha properties this one is a string, read with getNullableString, so
        /// it carries the column's text and is never parsed as a date.
        /// </summary>
        public string fechacaducidad { get; set; }
        public string socienotas { get; set; }
        public string librosoficiales { get; set; }
        public string regimenfiscal { get; set; }
        public string contingenciafiscal { get; set; }
        public DateTime? fechaorgadm { get; set; }
        public string datosescrituras { get; set; }
        /// <summary>
        /// Registry reference strings with the soc prefix, each filled from the column of the same
        /// name.
        /// </summary>
        public string socinscripcion { get; set; }
        public string sochoja { get; set; }
        public string socfolio { get; set; }
        public string soctomo { get; set; }
        public string socarchivo { get; set; }
        public string socregistro { get; set; }
        public string riesgofiscal { get; set; }
        public string quiebra { get; set; }
        public DateTime? fechanacimiento { get; set; }
        public DateTime? fechapermiso { get; set; }
        /// <summary>
        /// Nullable short, read through getNullableShort like the persologic flags.
        /// </summary>
        public short? sincronizar { get; set; }
        public string numproto { get; set; }
        public string diario { get; set; }
        public string asiento { get; set; }
        public string hacienda { get; set; }
        public string segsoc { get; set; }
        public string inem { get; set; }
        public string sNombrePais { get; set; }
        /// <summary>
        /// persofecha4 and persofecha5 are declared here after sNombrePais but read in FromDataRow
        /// after estado; both orders are harmless because every assignment is independent.
        /// </summary>
        public DateTime? persofecha4 { get; set; }
        public DateTime? persofecha5 { get; set; }
        public string estado { get; set; }
        /// <summary>
        /// Nullable short paired with the textoalerta string; the same pair appears in procurad and
        /// abogados.
        /// </summary>
        public short? balerta { get; set; }
        public string textoalerta { get; set; }

        /// <summary>
        /// Builds a new cliecont from a row that must contain every column named below, because the
        /// DataRow string indexer throws ArgumentException for an unknown column name. The method
        /// does no validation of its own: a failing conversion or helper call stops it before the
        /// object is returned.
        /// </summary>
        public static cliecont FromDataRow(DataRow row)
        {
            cliecont c = new cliecont();
            // The key goes through Convert.ToInt32 rather than a nullable helper, so a DBNull key
            // throws InvalidCastException. A decimal cell is rounded to even, for example 42.5
            // becomes 42 and 42.6 becomes 43.
            c.icodclicon = Convert.ToInt32(row["icodclicon"]);
            // Every non-key cell is passed as object to a FactoriaConexionSqlServer helper chosen
            // by the property type: getNullableString, getNullableDateTime, getNullableDouble or
            // getNullableShort.
            c.snombreclicon = FactoriaConexionSqlServer.getNullableString(row["snombreclicon"]);
            c.poblacion = FactoriaConexionSqlServer.getNullableString(row["poblacion"]);
            c.domicilio = FactoriaConexionSqlServer.getNullableString(row["domicilio"]);
            c.codpostal = FactoriaConexionSqlServer.getNullableString(row["codpostal"]);
            c.provincia = FactoriaConexionSqlServer.getNullableString(row["provincia"]);
            c.nifclicon = FactoriaConexionSqlServer.getNullableString(row["nifclicon"]);
            c.email = FactoriaConexionSqlServer.getNullableString(row["email"]);
            c.telefono = FactoriaConexionSqlServer.getNullableString(row["telefono"]);
            c.fax = FactoriaConexionSqlServer.getNullableString(row["fax"]);
            c.movil = FactoriaConexionSqlServer.getNullableString(row["movil"]);
            c.telefono2 = FactoriaConexionSqlServer.getNullableString(row["telefono2"]);
            c.telefono3 = FactoriaConexionSqlServer.getNullableString(row["telefono3"]);
            c.pagweb = FactoriaConexionSqlServer.getNullableString(row["pagweb"]);
            c.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            c.Nacionalidad = FactoriaConexionSqlServer.getNullableString(row["Nacionalidad"]);
            c.CuentaBanco = FactoriaConexionSqlServer.getNullableString(row["CuentaBanco"]);
            c.perso1 = FactoriaConexionSqlServer.getNullableString(row["perso1"]);
            c.perso2 = FactoriaConexionSqlServer.getNullableString(row["perso2"]);
            c.perso3 = FactoriaConexionSqlServer.getNullableString(row["perso3"]);
            c.perso4 = FactoriaConexionSqlServer.getNullableString(row["perso4"]);
            c.perso5 = FactoriaConexionSqlServer.getNullableString(row["perso5"]);
            c.perso6 = FactoriaConexionSqlServer.getNullableString(row["perso6"]);
            c.perso7 = FactoriaConexionSqlServer.getNullableString(row["perso7"]);
            c.perso8 = FactoriaConexionSqlServer.getNullableString(row["perso8"]);
            c.perso9 = FactoriaConexionSqlServer.getNullableString(row["perso9"]);
            c.perso10 = FactoriaConexionSqlServer.getNullableString(row["perso10"]);
            // The first three custom dates come right after the strings perso1 to perso10,
            // following the declaration order.
            c.persofecha1 = FactoriaConexionSqlServer.getNullableDateTime(row["persofecha1"]);
            c.persofecha2 = FactoriaConexionSqlServer.getNullableDateTime(row["persofecha2"]);
            c.persofecha3 = FactoriaConexionSqlServer.getNullableDateTime(row["persofecha3"]);
            c.personum1 = FactoriaConexionSqlServer.getNullableDouble(row["personum1"]);
            c.personum2 = FactoriaConexionSqlServer.getNullableDouble(row["personum2"]);
            c.personum3 = FactoriaConexionSqlServer.getNullableDouble(row["personum3"]);
            c.personum4 = FactoriaConexionSqlServer.getNullableDouble(row["personum4"]);
            c.personum5 = FactoriaConexionSqlServer.getNullableDouble(row["personum5"]);
            // The short helper feeds the six persologic flags; sincronizar and balerta further
            // down use the same helper.
            c.persologic1 = FactoriaConexionSqlServer.getNullableShort(row["persologic1"]);
            c.persologic2 = FactoriaConexionSqlServer.getNullableShort(row["persologic2"]);
            c.persologic3 = FactoriaConexionSqlServer.getNullableShort(row["persologic3"]);
            c.persologic4 = FactoriaConexionSqlServer.getNullableShort(row["persologic4"]);
            c.persologic5 = FactoriaConexionSqlServer.getNullableShort(row["persologic5"]);
            c.persologic6 = FactoriaConexionSqlServer.getNullableShort(row["persologic6"]);
            c.perso11 = FactoriaConexionSqlServer.getNullableString(row["perso11"]);
            c.perso12 = FactoriaConexionSqlServer.getNullableString(row["perso12"]);
            c.perso13 = FactoriaConexionSqlServer.getNullableString(row["perso13"]);
            c.perso14 = FactoriaConexionSqlServer.getNullableString(row["perso14"]);
            c.perso15 = FactoriaConexionSqlServer.getNullableString(row["perso15"]);
            c.perso16 = FactoriaConexionSqlServer.getNullableString(row["perso16"]);
            c.perso17 = FactoriaConexionSqlServer.getNullableString(row["perso17"]);
            c.perso18 = FactoriaConexionSqlServer.getNullableString(row["perso18"]);
            c.perso19 = FactoriaConexionSqlServer.getNullableString(row["perso19"]);
            c.perso20 = FactoriaConexionSqlServer.getNullableString(row["perso20"]);
            c.sociedad = FactoriaConexionSqlServer.getNullableString(row["sociedad"]);
            c.objetosocial = FactoriaConexionSqlServer.getNullableString(row["objetosocial"]);
            c.capital = FactoriaConexionSqlServer.getNullableDouble(row["capital"]);
            c.acciones = FactoriaConexionSqlServer.getNullableDouble(row["acciones"]);
            c.valoracc = FactoriaConexionSqlServer.getNullableDouble(row["valoracc"]);
            c.formaorgadm = FactoriaConexionSqlServer.getNullableString(row["formaorgadm"]);
            c.fechaconsti = FactoriaConexionSqlServer.getNullableDateTime(row["fechaconsti"]);
            // fechacaducidad goes through the string helper, matching its string property type,
            // while its neighbours fechaconsti and fechaorgadm use the date helper.
            c.fechacaducidad = FactoriaConexionSqlServer.getNullableString(row["fechacaducidad"]);
            c.socienotas = FactoriaConexionSqlServer.getNullableString(row["socienotas"]);
            c.librosoficiales = FactoriaConexionSqlServer.getNullableString(row["librosoficiales"]);
            c.regimenfiscal = FactoriaConexionSqlServer.getNullableString(row["regimenfiscal"]);
            c.contingenciafiscal = FactoriaConexionSqlServer.getNullableString(row["contingenciafiscal"]);
            c.fechaorgadm = FactoriaConexionSqlServer.getNullableDateTime(row["fechaorgadm"]);
            c.datosescrituras = FactoriaConexionSqlServer.getNullableString(row["datosescrituras"]);
            c.socinscripcion = FactoriaConexionSqlServer.getNullableString(row["socinscripcion"]);
            c.sochoja = FactoriaConexionSqlServer.getNullableString(row["sochoja"]);
            c.socfolio = FactoriaConexionSqlServer.getNullableString(row["socfolio"]);
            c.soctomo = FactoriaConexionSqlServer.getNullableString(row["soctomo"]);
            c.socarchivo = FactoriaConexionSqlServer.getNullableString(row["socarchivo"]);
            c.socregistro = FactoriaConexionSqlServer.getNullableString(row["socregistro"]);
            c.riesgofiscal = FactoriaConexionSqlServer.getNullableString(row["riesgofiscal"]);
            c.quiebra = FactoriaConexionSqlServer.getNullableString(row["quiebra"]);
            c.fechanacimiento = FactoriaConexionSqlServer.getNullableDateTime(row["fechanacimiento"]);
            c.fechapermiso = FactoriaConexionSqlServer.getNullableDateTime(row["fechapermiso"]);
            c.sincronizar = FactoriaConexionSqlServer.getNullableShort(row["sincronizar"]);
            c.numproto = FactoriaConexionSqlServer.getNullableString(row["numproto"]);
            c.diario = FactoriaConexionSqlServer.getNullableString(row["diario"]);
            c.asiento = FactoriaConexionSqlServer.getNullableString(row["asiento"]);
            c.hacienda = FactoriaConexionSqlServer.getNullableString(row["hacienda"]);
            c.segsoc = FactoriaConexionSqlServer.getNullableString(row["segsoc"]);
            c.inem = FactoriaConexionSqlServer.getNullableString(row["inem"]);
            c.sNombrePais = FactoriaConexionSqlServer.getNullableString(row["sNombrePais"]);
            // estado is read before persofecha4 and persofecha5 even though it is declared after
            // them; reordering these lines changes nothing.
            c.estado = FactoriaConexionSqlServer.getNullableString(row["estado"]);            
            c.persofecha4 = FactoriaConexionSqlServer.getNullableDateTime(row["persofecha4"]);
            c.persofecha5 = FactoriaConexionSqlServer.getNullableDateTime(row["persofecha5"]);
            c.balerta = FactoriaConexionSqlServer.getNullableShort(row["balerta"]);
            c.textoalerta = FactoriaConexionSqlServer.getNullableString(row["textoalerta"]);
            // Returns the populated object. Callers get a fresh instance each time and nothing is
            // cached.
            return c;
        }
	}
	/// <summary>
	/// Holds one row of the table keyed by icodpro. Most address and phone columns carry an s
	/// prefix and a pro suffix, and several shared names differ in case from cliecont, such as
	/// Perso1 against perso1.
	/// </summary>
	public class procurad
	{
		/// <summary>
		/// Like cliecont._Fields, this names only the key column.
		/// </summary>
		public enum _Fields { icodpro }

        // Claves de la tabla
        public int icodpro { get; set; }
        // Datos de la tabla
        public string snombrepro { get; set; }
        /// <summary>
        /// Address and phone strings whose column names in FromDataRow follow the same spelling,
        /// prefix and suffix included.
        /// </summary>
        public string sdomiciliopro { get; set; }
        public string spoblacionpro { get; set; }
        public string sprovinciapro { get; set; }
        public string scodpostalpro { get; set; }
        public string snifpro { get; set; }
        public string stelefonopro { get; set; }
        public string sfaxpro { get; set; }
        public string smovilpro { get; set; }
        public string email { get; set; }
        public string pagweb { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string notas { get; set; }
        public string Nacionalidad { get; set; }
        /// <summary>
        /// Perso1 to Perso10 use an upper-case P both here and in the column names read by
        /// FromDataRow. This class has no perso11 to perso20 slots.
        /// </summary>
        public string Perso1 { get; set; }
        public string Perso2 { get; set; }
        public string Perso3 { get; set; }
        public string Perso4 { get; set; }
        public string Perso5 { get; set; }
        public string Perso6 { get; set; }
        public string Perso7 { get; set; }
        public string Perso8 { get; set; }
        public string Perso9 { get; set; }
        public string Perso10 { get; set; }
        /// <summary>
        /// Here the numeric slots come before the date slots, and FromDataRow reads them in that
        /// same order.
        /// </summary>
        public double? PersoNum1 { get; set; }
        public double? PersoNum2 { get; set; }
        public double? PersoNum3 { get; set; }
        public double? PersoNum4 { get; set; }
        public double? PersoNum5 { get; set; }
        public DateTime? PersoFecha1 { get; set; }
        public DateTime? PersoFecha2 { get; set; }
        public DateTime? PersoFecha3 { get; set; }
        /// <summary>
        /// Nullable shorts like the persologic flags in cliecont, read with getNullableShort.
        /// </summary>
        public short? PersoLogic1 { get; set; }
        public short? PersoLogic2 { get; set; }
        public short? PersoLogic3 { get; set; }
        public short? PersoLogic4 { get; set; }
        public short? PersoLogic5 { get; set; }
        public short? PersoLogic6 { get; set; }
        /// <summary>
        /// Written cuentabanco in lower case here, while cliecont uses CuentaBanco. The string
        /// passed to the row indexer follows each class's own spelling.
        /// </summary>
        public string cuentabanco { get; set; }
        public string numcolegiado { get; set; }
        public short? sincronizar { get; set; }
        public string sNombrePais { get; set; }
        /// <summary>
        /// Two plain strings read with getNullableString from columns of the same name.
        /// </summary>
        public string idLexnet { get; set; }
        public string partidoLexnet { get; set; }

        /// <summary>
        /// Same trio as at the end of cliecont: estado and textoalerta strings with the balerta
        /// nullable short.
        /// </summary>
        public string estado { get; set; }
        public short? balerta { get; set; }
        public string textoalerta { get; set; }

        /// <summary>
        /// Builds a new procurad from a row that must contain every column named below. It follows
        /// the cliecont pattern except for the name column.
        /// </summary>
        public static procurad FromDataRow(DataRow row)
        {
            procurad p = new procurad();
            // As in cliecont, Convert.ToInt32 throws on a DBNull key.
            p.icodpro = Convert.ToInt32(row["icodpro"]);
            // The name is read with Convert.ToString, not getNullableString. A DBNull cell becomes
            // the empty string "", and a non-string cell becomes its string form, for example an
            // int 7 becomes "7".
            p.snombrepro = Convert.ToString(row["snombrepro"]);
            // The remaining string columns use getNullableString, so only snombrepro has the
            // Convert.ToString behaviour.
            p.sdomiciliopro = FactoriaConexionSqlServer.getNullableString(row["sdomiciliopro"]);
            p.spoblacionpro = FactoriaConexionSqlServer.getNullableString(row["spoblacionpro"]);
            p.sprovinciapro = FactoriaConexionSqlServer.getNullableString(row["sprovinciapro"]);
            p.scodpostalpro = FactoriaConexionSqlServer.getNullableString(row["scodpostalpro"]);
            p.snifpro = FactoriaConexionSqlServer.getNullableString(row["snifpro"]);
            p.stelefonopro = FactoriaConexionSqlServer.getNullableString(row["stelefonopro"]);
            p.sfaxpro = FactoriaConexionSqlServer.getNullableString(row["sfaxpro"]);
            p.smovilpro = FactoriaConexionSqlServer.getNullableString(row["smovilpro"]);
            p.email = FactoriaConexionSqlServer.getNullableString(row["email"]);
            p.pagweb = FactoriaConexionSqlServer.getNullableString(row["pagweb"]);
            p.telefono2 = FactoriaConexionSqlServer.getNullableString(row["telefono2"]);
            p.telefono3 = FactoriaConexionSqlServer.getNullableString(row["telefono3"]);
            p.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            p.Nacionalidad = FactoriaConexionSqlServer.getNullableString(row["Nacionalidad"]);
            p.Perso1 = FactoriaConexionSqlServer.getNullableString(row["Perso1"]);
            p.Perso2 = FactoriaConexionSqlServer.getNullableString(row["Perso2"]);
            p.Perso3 = FactoriaConexionSqlServer.getNullableString(row["Perso3"]);
            p.Perso4 = FactoriaConexionSqlServer.getNullableString(row["Perso4"]);
            p.Perso5 = FactoriaConexionSqlServer.getNullableString(row["Perso5"]);
            p.Perso6 = FactoriaConexionSqlServer.getNullableString(row["Perso6"]);
            p.Perso7 = FactoriaConexionSqlServer.getNullableString(row["Perso7"]);
            p.Perso8 = FactoriaConexionSqlServer.getNullableString(row["Perso8"]);
            p.Perso9 = FactoriaConexionSqlServer.getNullableString(row["Perso9"]);
            p.Perso10 = FactoriaConexionSqlServer.getNullableString(row["Perso10"]);
            // The nullable double helper fills PersoNum1 to PersoNum5 before the dates, matching
            // the declaration order of this class.
            p.PersoNum1 = FactoriaConexionSqlServer.getNullableDouble(row["PersoNum1"]);
            p.PersoNum2 = FactoriaConexionSqlServer.getNullableDouble(row["PersoNum2"]);
            p.PersoNum3 = FactoriaConexionSqlServer.getNullableDouble(row["PersoNum3"]);
            p.PersoNum4 = FactoriaConexionSqlServer.getNullableDouble(row["PersoNum4"]);
            p.PersoNum5 = FactoriaConexionSqlServer.getNullableDouble(row["PersoNum5"]);
            p.PersoFecha1 = FactoriaConexionSqlServer.getNullableDateTime(row["PersoFecha1"]);
            p.PersoFecha2 = FactoriaConexionSqlServer.getNullableDateTime(row["PersoFecha2"]);
            p.PersoFecha3 = FactoriaConexionSqlServer.getNullableDateTime(row["PersoFecha3"]);
            p.PersoLogic1 = FactoriaConexionSqlServer.getNullableShort(row["PersoLogic1"]);
            p.PersoLogic2 = FactoriaConexionSqlServer.getNullableShort(row["PersoLogic2"]);
            p.PersoLogic3 = FactoriaConexionSqlServer.getNullableShort(row["PersoLogic3"]);
            p.PersoLogic4 = FactoriaConexionSqlServer.getNullableShort(row["PersoLogic4"]);
            p.PersoLogic5 = FactoriaConexionSqlServer.getNullableShort(row["PersoLogic5"]);
            p.PersoLogic6 = FactoriaConexionSqlServer.getNullableShort(row["PersoLogic6"]);
            p.cuentabanco = FactoriaConexionSqlServer.getNullableString(row["cuentabanco"]);
            p.numcolegiado = FactoriaConexionSqlServer.getNullableString(row["numcolegiado"]);
            // sincronizar is read between numcolegiado and sNombrePais, just as it is declared.
            p.sincronizar = FactoriaConexionSqlServer.getNullableShort(row["sincronizar"]);
            p.sNombrePais = FactoriaConexionSqlServer.getNullableString(row["sNombrePais"]);
            // idLexnet and partidoLexnet exist only in this class among the three.
            p.idLexnet = FactoriaConexionSqlServer.getNullableString(row["idLexnet"]);
            p.partidoLexnet = FactoriaConexionSqlServer.getNullableString(row["partidoLexnet"]);
            p.estado = FactoriaConexionSqlServer.getNullableString(row["estado"]);
            p.balerta = FactoriaConexionSqlServer.getNullableShort(row["balerta"]);
            p.textoalerta = FactoriaConexionSqlServer.getNullableString(row["textoalerta"]);
            // Returns the populated object to the caller; no copy is kept.
            return p;
        }
	}
	/// <summary>
	/// Holds one row of the table keyed by icodabo, using the procurad layout with an abo suffix
	/// plus snombreabodespacho. A new instance has icodabo 0 and null in every other property until
	/// they are assigned.
	/// </summary>
	public class abogados
	{
		/// <summary>
		/// Names only the key column, like the other two _Fields enums.
		/// </summary>
		public enum _Fields { icodabo }

        // Claves de la tabla
        public int icodabo { get; set; }
        // Datos de la tabla
        public string snombreabo { get; set; }
        /// <summary>
        /// Address and phone strings that mirror procurad's, with abo in place of pro.
        /// </summary>
        public string sdomicilioabo { get; set; }
        public string spoblacionabo { get; set; }
        public string sprovinciaabo { get; set; }
        public string scodpostalabo { get; set; }
        public string snifabo { get; set; }
        public string stelefonoabo { get; set; }
        public string sfaxabo { get; set; }
        public string smovilabo { get; set; }
        public string email { get; set; }
        public string pagweb { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string notas { get; set; }
        public string Nacionalidad { get; set; }
        /// <summary>
        /// Perso1 to Perso10 use the same capitalisation as in procurad.
        /// </summary>
        public string Perso1 { get; set; }
        public string Perso2 { get; set; }
        public string Perso3 { get; set; }
        public string Perso4 { get; set; }
        public string Perso5 { get; set; }
        public string Perso6 { get; set; }
        public string Perso7 { get; set; }
        public string Perso8 { get; set; }
        public string Perso9 { get; set; }
        public string Perso10 { get; set; }
        /// <summary>
        /// Numeric slots come before the date slots, as in procurad.
        /// </summary>
        public double? PersoNum1 { get; set; }
        public double? PersoNum2 { get; set; }
        public double? PersoNum3 { get; set; }
        public double? PersoNum4 { get; set; }
        public double? PersoNum5 { get; set; }
        public DateTime? PersoFecha1 { get; set; }
        public DateTime? PersoFecha2 { get; set; }
        public DateTime? PersoFecha3 { get; set; }
        /// <summary>
        /// Six nullable short flags, typed like those of the other two classes.
        /// </summary>
        public short? PersoLogic1 { get; set; }
        public short? PersoLogic2 { get; set; }
        public short? PersoLogic3 { get; set; }
        public short? PersoLogic4 { get; set; }
        public short? PersoLogic5 { get; set; }
        public short? PersoLogic6 { get; set; }
        public string cuentabanco { get; set; }
        /// <summary>
        /// sincronizar is declared before numcolegiado here, the reverse of procurad. Declaration
        /// order does not affect the properties.
        /// </summary>
        public short? sincronizar { get; set; }
        public string numcolegiado { get; set; }
        /// <summary>
        /// The only property not shared with procurad or cliecont.
        /// </summary>
        public string snombreabodespacho { get; set; }
        public string sNombrePais { get; set; }
        /// <summary>
        /// Same estado, balerta and textoalerta trio that closes the other two classes.
        /// </summary>
        public string estado { get; set; }
        public short? balerta { get; set; }
        public string textoalerta { get; set; }

	}
}
