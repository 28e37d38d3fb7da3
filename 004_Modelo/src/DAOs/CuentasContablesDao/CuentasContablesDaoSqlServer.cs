/*
 * Reads and writes account rows in a per-year accounts table of a company's SQL Server database.
 * The year number is formatted into the table name, so a value of N targets [Ncuentas]. Each
 * public method resolves a connection from the instance name and company number, builds
 * parameterized SQL, and hands it to FactoriaConexionSqlServer for a write, a single-value read or
 * a DataTable read. Insert and update share one parameter builder, and some reads join the shared
 * tipoiva and tipoirpf tables to add tax rates. The only state kept between calls is the fixed
 * SELECT text, so the methods can be called in any order. Only Create catches and logs errors;
 * every other method lets exceptions reach the caller.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.CuentasContablesDao
{
    /// <summary>
    /// Holds no connection or per-call state of its own; each method opens its work through the
    /// factory with a connection string looked up for the given instance and company.
    /// </summary>
    public class CuentasContablesDaoSqlServer
    {
        /// <summary>
        /// Maps all 25 fields of the entity to parameters named like the @ placeholders in Create
        /// and actualizarCuentaContable. A new field must be added here and to both SQL texts, or
        /// the statements will reference a missing parameter. Update uses numcta only in its WHERE
        /// clause, so the same list serves both statements.
        /// </summary>
        private List<Parametro> crearParametros(cuentas cuenta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "numcta", cuenta.numcta));
            parametros.Add(new Parametro(DbType.String, "descripcion", cuenta.descripcion));
            parametros.Add(new Parametro(DbType.String, "nif", cuenta.nif));
            parametros.Add(new Parametro(DbType.String, "numerolargo", cuenta.numerolargo));
            parametros.Add(new Parametro(DbType.String, "domicilio", cuenta.domicilio));
            parametros.Add(new Parametro(DbType.String, "poblacion", cuenta.poblacion));
            parametros.Add(new Parametro(DbType.String, "provincia", cuenta.provincia));
            parametros.Add(new Parametro(DbType.String, "codpostal", cuenta.codpostal));
            parametros.Add(new Parametro(DbType.String, "nacionalidad", cuenta.nacionalidad));
            parametros.Add(new Parametro(DbType.String, "telefono1", cuenta.telefono1));
            parametros.Add(new Parametro(DbType.String, "telefono2", cuenta.telefono2));
            parametros.Add(new Parametro(DbType.String, "telefono3", cuenta.telefono3));
            parametros.Add(new Parametro(DbType.String, "fax", cuenta.fax));
            parametros.Add(new Parametro(DbType.String, "movil", cuenta.movil));
            parametros.Add(new Parametro(DbType.String, "email", cuenta.email));
            parametros.Add(new Parametro(DbType.String, "pagweb", cuenta.pagweb));
            parametros.Add(new Parametro(DbType.String, "cuentabanco", cuenta.cuentabanco));
            parametros.Add(new Parametro(DbType.String, "notas", cuenta.notas));
            parametros.Add(new Parametro(DbType.Int32, "idiva", cuenta.idiva));
            parametros.Add(new Parametro(DbType.Int32, "claseiva", cuenta.claseiva));
            parametros.Add(new Parametro(DbType.Boolean, "recargo", cuenta.recargo));
            parametros.Add(new Parametro(DbType.Boolean, "igic", cuenta.igic));
            parametros.Add(new Parametro(DbType.Int32, "idirpf", cuenta.idirpf));
            parametros.Add(new Parametro(DbType.Int16, "tipoirpf", cuenta.tipoirpf));
            parametros.Add(new Parametro(DbType.String, "IBAN", cuenta.IBAN));
            return parametros;
        }
        /// <summary>
        /// Returns whatever ejecutarConsultaEscritura reports. If anything throws, including
        /// building the connection string, the exception is logged under the instance and 0 is
        /// returned, so callers cannot tell a failure from an insert that wrote nothing.
        /// </summary>
        public int Create(string instancia, int numEmpresa, cuentas cuenta, int anhoContable)
        {
            string consulta = string.Format("INSERT INTO [{0}cuentas] (numcta, descripcion, nif, numerolargo, domicilio, poblacion, provincia, codpostal, nacionalidad, telefono1, telefono2, telefono3, fax, movil, email, pagweb, cuentabanco, notas, idiva, claseiva, recargo, igic, idirpf, tipoirpf, IBAN) VALUES (@numcta, @descripcion, @nif, @numerolargo, @domicilio, @poblacion, @provincia, @codpostal, @nacionalidad, @telefono1, @telefono2, @telefono3, @fax, @movil, @email, @pagweb, @cuentabanco, @notas, @idiva, @claseiva, @recargo, @igic, @idirpf, @tipoirpf, @IBAN)", anhoContable);
            int valescritura = 0;
            try
            {
                valescritura = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                        ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                        consulta, crearParametros(cuenta));
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
            return valescritura;
        }
        public string obtenerUltimaCuentaCliente(string instancia, int numEmpresa, int anhoContable)
        {
            // numcta is compared as text, so max is lexical, not numeric: "430009" beats
            // "4300000012" because '9' sorts above '0' at the sixth character, and the next number
            // would then be 430010.
            string consulta = string.Format("select max(numcta) from  [{0}cuentas] where numcta like '43000%'", anhoContable);//Busca el codigo de cuenta mas alto de cliente
            // A DBNull result is treated as 0 when no account matches, so the method
            // then returns "1" rather than a 43000-prefixed number. For example, a max of
            // "4300000012" gives "4300000013". Leading zeros are lost in the conversion.
            object maxValor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, null);
            long maxnumcta = Convert.ToInt64(maxValor is DBNull ? null : maxValor) + 1; //Se le incrementa uno para obtener el siguiente codigo
            return Convert.ToString(maxnumcta);//lo devuelve
        }
        /// <summary>
        /// Every column except numcta is overwritten from the entity, so null fields on the entity
        /// clear the stored values. The affected-row count is kept locally and not returned, so a
        /// numcta that matches no row passes silently and any exception reaches the caller.
        /// </summary>
        public void actualizarCuentaContable(string instancia, int numEmpresa, cuentas cuenta, int anhoContable)
        {
            string consulta = string.Format(
		@" UPDATE [{0}cuentas] SET 
     descripcion = @descripcion, 
     nif = @nif, 
     numerolargo = @numerolargo, 
     domicilio = @domicilio, 
     poblacion = @poblacion, 
     provincia = @provincia, 
     codpostal = @codpostal, 
     nacionalidad = @nacionalidad, 
     telefono1 = @telefono1, 
     telefono2 = @telefono2, 
     telefono3 = @telefono3, 
     fax = @fax, 
     movil = @movil, 
     email = @email, 
     pagweb = @pagweb, 
     cuentabanco = @cuentabanco, 
     notas = @notas, 
     idiva = @idiva, 
     claseiva = @claseiva, 
     recargo = @recargo, 
     igic = @igic, 
     idirpf = @idirpf, 
     tipoirpf = @tipoirpf, 
     IBAN = @IBAN 
 WHERE 
     numcta = @numcta ",anhoContable);
            int num = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, crearParametros(cuenta));
        }
        /// <summary>
        /// Deletes by exact account number in the given year's table. As with the update, the row
        /// count is not returned and errors are not caught here.
        /// </summary>
        public void eliminarCuentaContable(string instancia, int numEmpresa, string numcta, int anhoContable)
        {
            string consulta = string.Format(
		@" DELETE [{0}cuentas] 
 WHERE 
     numcta = @numcta ",anhoContable);
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Parametro(DbType.String, "numcta", numcta));
            int num = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
        }
        /// <summary>
        /// Base SELECT for both ObtenerCuentasContable overloads, with {0} filled by the year and
        /// no WHERE, so callers append one. totiva is iva plus recequ times the recargo bit: iva
        /// 21, recequ 5.2 and recargo 1 give 26.2, and recargo 0 gives 21. confgralseleccionado is
        /// 1 when numcta appears in either the iva or the irpf column of the year's cueconta table.
        /// </summary>
        private string consultaCuentas = "SELECT " +
" c.numcta, c.descripcion, c.nif, c.numerolargo, c.domicilio," +
"c.poblacion, c.provincia, " +
" c.codpostal, c.nacionalidad, c.telefono1, c.telefono2, c.telefono3, c.fax, c.movil, " +
" c.email, c.pagweb, c.cuentabanco, c.notas, c.idiva, c.claseiva, c.recargo, c.igic, c.idirpf, c.tipoirpf, c.IBAN, t.iva iva, t.recequ recequ, t.iva+(t.recequ*c.recargo) as totiva" +
",i.irpf " +
" , (case when ISNULL(cgiva.cta, '') + ISNULL(cgirpf.cta, '') != '' THEN CONVERT(bit,1) ELSE CONVERT(bit,0) END) confgralseleccionado" +
" FROM [{0}cuentas] c LEFT JOIN [tipoiva] t on c.idiva = t.idiva " +
" LEFT JOIN [tipoirpf] i on c.idirpf = i.idirpf " +
" LEFT JOIN (select iva cta from [{0}cueconta]) cgiva on c.numcta = cgiva.cta " +
" LEFT JOIN (select irpf cta from [{0}cueconta]) cgirpf on c.numcta = cgirpf.cta "
            ;
        /// <summary>
        /// A null, empty or whitespace-only account number returns null without querying. Otherwise
        /// the row is read by exact match, and anything other than exactly one row, whether zero or
        /// several, also yields null.
        /// </summary>
        internal cuentas Find(string instancia, int numEmpresa, string numcta, int anhoContable)
        {
            if (string.IsNullOrEmpty(numcta?.Trim()))
                return null;
            string consulta = string.Format("SELECT " +
				 "  numcta, descripcion, nif, numerolargo, domicilio, poblacion, provincia, " +
				 " codpostal, nacionalidad, telefono1, telefono2, telefono3, fax, movil, " +
				 " email, pagweb, cuentabanco, notas, idiva, claseiva, recargo, igic, idirpf, tipoirpf, IBAN " +
				 "FROM [{0}cuentas] " + 
				 "WHERE " +
				 "  numcta = @numcta"
, anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "numcta", numcta));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
            if (dt.Rows.Count == 1)
            {
                cuentas cta = new cuentas();
                // numcta is cast directly rather than through a nullable helper, since it is the
                // key that was just matched.
                cta.numcta = (string)dt.Rows[0]["numcta"];
				cta.descripcion = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["descripcion"]);
				cta.nif = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["nif"]);
				cta.numerolargo = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["numerolargo"]);
				cta.domicilio = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["domicilio"]);
				cta.poblacion = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["poblacion"]);
				cta.provincia = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["provincia"]);
				cta.codpostal = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["codpostal"]);
				cta.nacionalidad = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["nacionalidad"]);
				cta.telefono1 = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["telefono1"]);
				cta.telefono2 = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["telefono2"]);
				cta.telefono3 = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["telefono3"]);
				cta.fax = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["fax"]);
				cta.movil = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["movil"]);
				cta.email = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["email"]);
				cta.pagweb = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["pagweb"]);
				cta.cuentabanco = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["cuentabanco"]);
				cta.notas = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["notas"]);
				cta.idiva = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["idiva"]);
				cta.claseiva = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["claseiva"]);
				cta.recargo = FactoriaConexionSqlServer.getNullableBool(dt.Rows[0]["recargo"]);
				cta.igic = FactoriaConexionSqlServer.getNullableBool(dt.Rows[0]["igic"]);
				cta.idirpf = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["idirpf"]);
				cta.tipoirpf = FactoriaConexionSqlServer.getNullableShort(dt.Rows[0]["tipoirpf"]);
				cta.IBAN = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["IBAN"]);
                
                return cta;
            }
            else return null;
        }

        /// <summary>
        /// The LEFT JOIN keeps the account row even when its idiva has no tipoiva match, in which
        /// case t.iva is NULL and is passed to getNullableDouble for conversion.
        /// </summary>
        public double? getIvaFromCuentaIva(string instancia, int numEmpresa, string numcta, int ejercicio)
        {
            string consulta = string.Format("select t.iva from [{0}cuentas] c left join tipoiva t on c.idiva = t.idiva where numcta = @numcta", ejercicio);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "numcta", numcta));
            object iva = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
            return FactoriaConexionSqlServer.getNullableDouble(iva);
        }

        /// <summary>
        /// Always returns a two-item list, [iva, recequ]. With no matching account both are 0. A
        /// NULL rate becomes 0 and a NULL recargo counts as false. recequ is only read when recargo
        /// is true: iva 21, recequ 5.2 and recargo false give [21, 0].
        /// </summary>
        public List<decimal> ObtenerDatosIvaYRecargo(string instancia, int numEmpresa, string numcta, int ejercicio)
        {
            string consulta = string.Format("SELECT t.iva, t.recequ, c.recargo " +
                    "FROM [{0}cuentas] c LEFT JOIN tipoiva t ON c.idiva = t.idiva " +
                    "WHERE numcta = @numcta", ejercicio);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "numcta", numcta));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
            List<decimal> valores = new List<decimal>();
            decimal iva = 0, recequ = 0;

            if (dt.Rows.Count > 0)
            {
                iva = FactoriaConexionSqlServer.getNullableDecimal(dt.Rows[0]["iva"]) ?? 0;
                bool recargo = FactoriaConexionSqlServer.getNullableBool(dt.Rows[0]["recargo"]) ?? false;

                if (recargo)
                {
                    recequ = FactoriaConexionSqlServer.getNullableDecimal(dt.Rows[0]["recequ"]) ?? 0;
                }
            }
            valores.Add(iva);
            valores.Add(recequ);
            return valores;
        }

        /// <summary>
        /// Same join pattern as the IVA lookup, but the result is collapsed to a plain decimal, so
        /// an account with no IRPF type reads as 0.
        /// </summary>
        public decimal ObtenerIrpfCuenta(string instancia, int numEmpresa, string numcta, int ejercicio)
        {
            string consulta = string.Format("SELECT t.irpf FROM [{0}cuentas] c LEFT JOIN tipoirpf t ON c.idirpf = t.idirpf WHERE numcta = @numcta", ejercicio);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "numcta", numcta));
            object irpf = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
            return FactoriaConexionSqlServer.getNullableDecimal(irpf) ?? 0;
        }

        /// <summary>
        /// wherePrefijo holds " WHERE " until the first condition is added and " AND " after it, so
        /// each filter can be appended independently. LIKE 'T' has no wildcard and so matches
        /// numerolargo equal to T. With only prefijoMenor, a prefix match is used. With both, the
        /// range branch runs, and prefijoMayor alone is ignored.
        /// </summary>
        public DataTable ObtenerCuentasContable(string instancia, int numEmpresa, int ejercicio, bool numeroLargo, string prefijoMenor, string prefijoMayor)
        {
            String consulta = string.Format(consultaCuentas, ejercicio);
            List<Parametro> parametros = new List<Parametro>();
            String wherePrefijo = " WHERE ";

            if (numeroLargo)
            {
                consulta += wherePrefijo + " numerolargo LIKE 'T' ";
                wherePrefijo = " AND ";
            }

            if (!string.IsNullOrEmpty(prefijoMenor))
            {
                if (string.IsNullOrEmpty(prefijoMayor))
                {
                    consulta += wherePrefijo + " numcta like @patron ";
                    parametros.Add(new Parametro(DbType.String, "patron", prefijoMenor + "%"));
                }else 
                {
                    // Here '%' is a literal character, not a wildcard, because > and < compare
                    // text. For prefixes 43 and 44, with a collation that sorts '%' before digits,
                    // "4300001" is above "43%", and anything starting with 44 is kept out by both
                    // the < test and the NOT LIKE.
                    consulta += wherePrefijo + " numcta > @prefijoMenor ";
                    parametros.Add(new Parametro(DbType.String, "prefijoMenor", prefijoMenor + "%"));
                    consulta += " AND numcta < @prefijoMayor AND numcta NOT LIKE @prefijoMayor ";
                    parametros.Add(new Parametro(DbType.String, "prefijoMayor", prefijoMayor + "%"));
                }
            }

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
        }

        public DataTable ObtenerCuentasContable(string instancia, int numEmpresa, int ejercicio, bool numeroLargo, string[] prefijos)
        {
            String consulta = string.Format(consultaCuentas, ejercicio);
            List<Parametro> parametros = new List<Parametro>();
            String wherePrefijo = " WHERE ";

            if (numeroLargo)
            {
                consulta += wherePrefijo + " numerolargo LIKE 'T' ";
                wherePrefijo = " AND ";
            }

            if (prefijos.Length > 0)
            {
                Int32 i = 0;
                consulta += wherePrefijo + "(";
                wherePrefijo = "";
                foreach (String item in prefijos)
                {
                    // The counter gives each prefix its own parameter name, because reusing one
                    // name would leave a single value bound for every LIKE.
                    consulta += wherePrefijo + " numcta like @prefijo" + i + " ";
                    wherePrefijo = " OR ";
                    parametros.Add(new Parametro(DbType.String, "prefijo" + i, item + "%"));
                    i++;
                }
                consulta += ")";
                wherePrefijo = "AND";
            }

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
        }

        /// <summary>
        /// tipoiva has no year placeholder, so ejercicio is formatted in without effect and the
        /// rates come from one table shared by all years. A result other than exactly one row
        /// returns null.
        /// </summary>
        public tipoiva getTipoIva(string instancia, int numEmpresa, int ejercicio, int idiva)
        {
            string consulta = string.Format("select * from tipoiva where idiva = @idiva", ejercicio);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idiva", idiva));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
            if (dt.Rows.Count == 1)
            {
                tipoiva tp = new tipoiva();
                tp.idiva = Convert.ToInt32(dt.Rows[0]["idiva"]);
                tp.descripcion = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["descripcion"]);
                tp.iva = FactoriaConexionSqlServer.getNullableDouble(dt.Rows[0]["iva"]);
                tp.recequ = FactoriaConexionSqlServer.getNullableDouble(dt.Rows[0]["recequ"]);
                return tp;
            }
            else return null;
        }

        /// <summary>
        /// Same pattern as getTipoIva against the unprefixed tipoirpf table: ejercicio does not
        /// change the query, and zero or several rows give null.
        /// </summary>
        public tipoirpf getTipoIrpf(string instancia, int numEmpresa, int ejercicio, int idirpf)
        {
            string consulta = string.Format("select * from tipoirpf where idirpf = @idirpf", ejercicio);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idirpf", idirpf));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
            if (dt.Rows.Count == 1)
            {
                tipoirpf tp = new tipoirpf();
                tp.idirpf = Convert.ToInt32(dt.Rows[0]["idirpf"]);
                tp.descripcion = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["descripcion"]);
                tp.irpf = FactoriaConexionSqlServer.getNullableDouble(dt.Rows[0]["irpf"]);
                return tp;
            }
            else return null;
        }

        /// <summary>
        /// Blank or whitespace-only input answers false without a query. TOP 1 keeps the read to a
        /// single row even if numcta is duplicated, and any returned row means the account exists.
        /// </summary>
        public bool ExisteCuentaContable(string instancia, int numEmpresa, string numcta, int anhoContable)
        {
            if (string.IsNullOrEmpty(numcta?.Trim()))
                return false;
            string consulta = string.Format(" SELECT TOP 1 numcta FROM [{0}cuentas]  WHERE numcta = @numcta", anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "numcta", numcta));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
            return dt.Rows.Count > 0;
        }
    }
}
