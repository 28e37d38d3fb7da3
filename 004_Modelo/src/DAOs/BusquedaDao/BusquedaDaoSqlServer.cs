/*
 * Builds and runs a filtered client search against SQL Server. A caller-supplied SELECT is
 * extended with a WHERE clause assembled from whichever criteria in the clibusc object are
 * switched on and filled in. Each criterion adds one SQL fragment and its matching named
 * parameter(s). The text is then ordered by c.fechaalta and executed on the connection chosen by
 * instance and company number, and a DataTable is returned. The incoming SQL must alias the client
 * table as c and, for the policy criteria, expose a source aliased cliven.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Configuracion;
using System.Xml.Serialization;
using System.Data;
using System.Web.UI;
using System.Security.Cryptography;
using System.Windows;
using System.Data.Common;
using Microsoft.SqlServer.Server;
using Google.Apis.Calendar.v3.Data;

namespace Modelo.DAOs.BusquedaDao
{
    public partial class BusquedaDaoSqlServer
    {

        /// <summary>
        /// Walks the criteria in a fixed order, and each active one appends "connector + fragment"
        /// to queryWHERE and adds its parameters to one list. Every criterion is ANDed with the
        /// others, so the block order only changes the text and the parameter order, not which rows
        /// match. The query argument must not already contain WHERE or ORDER BY, because the first
        /// active filter opens a WHERE and the method always appends an ORDER BY at the end.
        /// numEmpresa and instancia are used only to pick the connection.
        /// </summary>
        public DataTable obtenerClientesFiltradosCustomQuery(string instancia, int numEmpresa, clibusc param, string query, List<Parametro> parametrosConsulta = null)
        {
            // The caller's SELECT is kept untouched until the end, so the WHERE text and the
            // parameter list can be built in step before they are joined.
            string queryString = query; 
            // Stays empty when no criterion is active, and then the caller's query runs with only
            // the final ORDER BY appended, returning every row it selects.
            string queryWHERE = "";
            // Connector invariant: it holds " WHERE " until the first filter is written and " AND
            // " from then on. Every block that appends text must reset it, or a second filter
            // would open another WHERE. For example, chkUsuario plus tipobd 3 gives " WHERE
            // c.icodcli IN (...)  AND  c.tipobd = @tipobd".
            string andor = " WHERE ";

            // The ?? operator hands back the caller's own list when one is given, so the filter
            // parameters are added to that same list object. A list reused across two calls would
            // then carry duplicate parameter names. Any new block must also use a parameter name
            // not used by another block.
            List<Parametro> parametros = parametrosConsulta ?? new List<Parametro>();

            // Limits results to clients linked to one worker through clitrabajadores, with the
            // worker's code taken from param.icodcli.
            if (param.chkUsuario)
            {
                // An IN subquery is used rather than a join, so a client linked to the same worker
                // more than once is still returned as a single row.
                string filtro = " c.icodcli IN (SELECT icodcli FROM clitrabajadores WHERE icodclitrabajador = @icodclitrabajador) ";
                queryWHERE += andor + filtro;

                andor = " AND ";
                // Convert.ToInt32 turns a null value into 0 and throws on text that is not a whole
                // number, so a bad icodcli stops the search before any SQL is sent.
                parametros.Add(new Parametro(DbType.Int32, "icodclitrabajador", Convert.ToInt32(param.icodcli)));
            }

            // -1 is the value that means "any database type". Any other value, including 0, adds
            // an exact equality filter on c.tipobd.
            if (param.tipobd != -1)
            {
                queryWHERE += andor + " c.tipobd = @tipobd";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.Int32, "tipobd", Convert.ToInt32(param.tipobd)));
            }

            // The name criterion has two modes. When free text is given it does a contains search,
            // and otherwise it does an inclusive alphabetical range between nombreDesde and
            // nombreHasta.
            if (param.chknombre == true)
            {
                // Both empty and null text fall through to the range mode, so ticking the name box
                // with no text still filters by the Desde/Hasta bounds.
                if (param.nombre != "" && param.nombre != null)
                {
                    // Wrapping the text in % makes this a substring match. For example, "ana"
                    // becomes "%ana%" and matches "Mariana" as well as "Ana". A % or _ typed by
                    // the user is not escaped, so it also works as a wildcard.
                    queryWHERE += andor + " c.snombrecli LIKE @sNombre ";
                    parametros.Add(new Parametro(DbType.String, "sNombre", "%" + param.nombre + "%"));
                }
                else
                {
                    // The range compares strings, so it follows the column's collation. A range
                    // "A" to "M" includes "M" itself but excludes "Martinez", because "Martinez"
                    // sorts after "M".
                    queryWHERE += andor + " c.snombrecli>=@sNombreDesde AND C.snombrecli<=@sNombreHasta ";
                    parametros.Add(new Parametro(DbType.String, "sNombreDesde", param.nombreDesde));
                    parametros.Add(new Parametro(DbType.String, "sNombreHasta", param.nombreHasta));
                }
                // The connector is switched after the if/else, so both name modes leave it at "
                // AND ".
                andor = " AND ";
            }

            // The nombreComercial text is only checked against "". A null value with the box
            // ticked still adds the filter, and "%" + null + "%" concatenates to "%%", which
            // matches every non-null nombre comercial.
            if (param.chknombreComercial == true && param.nombreComercial != "")
            {
                queryWHERE += andor + " C.snombreclicomercial like @sNombreComercial";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sNombreComercial", "%" + param.nombreComercial + "%"));
            }

            // An inclusive numeric range on c.codigo. Bounds 100 and 200 match both codes 100 and
            // 200. If the Desde bound is greater than the Hasta bound, no row can match. A null
            // bound becomes 0 through Convert.ToInt32.
            if (param.chknumero == true)
            {
                queryWHERE += andor + " (c.codigo)>=@codigodesde AND (c.codigo)<=@codigohasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.Int32, "codigodesde", Convert.ToInt32(param.numeroDesde)));
                parametros.Add(new Parametro(DbType.Int32, "codigohasta", Convert.ToInt32(param.numeroHasta)));
            }

            // Date ranges need both bounds. With only one bound set, the block is skipped and no
            // registration-date filter applies. The upper bound is compared as a full date-time,
            // so a Hasta of midnight on a day leaves out rows registered later that same day.
            if (param.fechaAltaDesde != null && param.fechaAltaHasta != null)
            {
                queryWHERE += andor + " c.fechaalta>=@dfechaaltadesde AND c.fechaalta<=@dfechaaltahasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "dfechaaltadesde", param.fechaAltaDesde));
                parametros.Add(new Parametro(DbType.DateTime, "dfechaaltahasta", param.fechaAltaHasta));
            }

            // Same inclusive two-bound rule as the registration date, applied to the leaving date
            // column. Clients whose fechabaja is NULL never satisfy the comparison once this
            // filter is active.
            if (param.fechaBajaDesde != null && param.fechaBajaHasta != null)
            {
                queryWHERE += andor + " C.fechabaja>=@dfechabajadesde AND C.fechabaja<=@dfechabajahasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "dfechabajadesde", param.fechaBajaDesde));
                parametros.Add(new Parametro(DbType.DateTime, "dfechabajahasta", param.fechaBajaHasta));
            }


            // A substring match on the stored phone text, so spacing and prefixes matter. "612"
            // matches "961234567" as well as "612345678", while "612 34" does not match a number
            // stored without spaces.
            if (param.chktelefono1 == true && param.telefono1 != "")
            {
                queryWHERE += andor + " C.sTelefonoCli like  @sTelefono";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sTelefono", "%" + param.telefono1 + "%"));
            }
            // The client-type criterion filters the tipofichero column. Because it is a contains
            // match, a short value can also match longer type names that include it.
            if (param.chktipoCliente == true && param.tipoCliente != "")
            {
                queryWHERE += andor + " C.tipofichero like  @sTipoFichero";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sTipoFichero", "%" + param.tipoCliente + "%"));
            }
            // Contains match on the legal nature text. The guard checks only for "", the same as
            // the blocks around it.
            if (param.chknaturalezaJuridica == true && param.naturalezaJuridica != "")
            {
                queryWHERE += andor + " C.NaturJuridica like  @sNaturJuridica";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sNaturJuridica", "%" + param.naturalezaJuridica + "%"));
            }
            // Because this is a contains match, searching the state "activo" also returns clients
            // whose state text is "inactivo".
            if (param.chkestado == true && param.estado != "")
            {
                queryWHERE += andor + " C.estadocli like  @sEstadocli";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sEstadocli", "%" + param.estado + "%"));
            }
            // Contains match on the tax id text, so a fragment of the NIF is enough to find a
            // client. Several clients can match a short fragment.
            if (param.chknif == true && param.nif != "")
            {
                queryWHERE += andor + " C.sNifCli like  @sNif";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sNif", "%" + param.nif + "%"));
            }
            // Contains match on the address text. Abbreviations have to appear exactly as stored
            // to match.
            if (param.chkdireccion == true && param.direccion != "")
            {
                queryWHERE += andor + " C.sdomiciliocli like  @sDomiciliocli";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sDomiciliocli", "%" + param.direccion + "%"));
            }
            // Contains match on the town text, ANDed with the province and postal code criteria
            // when those are active too.
            if (param.chkpoblacion == true && param.poblacion != "")
            {
                queryWHERE += andor + " C.spoblacioncli like  @sPoblacioncli";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sPoblacioncli", "%" + param.poblacion + "%"));
            }
            // Contains match on the province text. Like the other blocks in this group, it only
            // checks the text against "".
            if (param.chkprovincia == true && param.provincia != "")
            {
                queryWHERE += andor + " C.sprovinciacli like  @sProvinciacli";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sProvinciacli", "%" + param.provincia + "%"));
            }
            // This is an inclusive range on the postal code column, using both bounds as given.
            // The bounds are passed as text, so leading zeros are kept for the comparison.
            if (param.chkcodigoPostal == true)
            {
                queryWHERE += andor + " C.scodpostalcli>=@sCPDesde AND C.scodpostalcli<=@sCPHasta";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sCPDesde", param.codigoPostalDesde));
                parametros.Add(new Parametro(DbType.String, "sCPHasta", param.codigoPostalHasta));

            }

            // Contains match on the fax text, with the same "" check, so a null fax with the box
            // ticked becomes "%%".
            if (param.chkfax == true && param.fax != "")
            {
                queryWHERE += andor + " C.sfaxcli like  @sFax";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sFax", "%" + param.fax + "%"));
            }

            // Contains match on the mobile number text. The parameter name sMovil is unique among
            // all the blocks, which the shared parameter list requires.
            if (param.chkmovil == true && param.movil != "")
            {
                queryWHERE += andor + " C.smovilcli like @sMovil";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sMovil", "%" + param.movil + "%"));
            }

            // In LIKE, "_" stands for any single character. So an email search for "a_b" also
            // matches "axb@...", because the underscore is passed through unescaped.
            if (param.chkemail == true && param.email != "")
            {
                queryWHERE += andor + " C.email like @sEmail";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sEmail", "%" + param.email + "%"));
            }

            // Contains match on the web page column pagweb.
            if (param.chkweb == true && param.web != "")
            {
                queryWHERE += andor + " C.pagweb like @sWeb";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sWeb", "%" + param.web + "%"));
            }

            // The second and third phone columns each have their own checkbox and parameter. They
            // are ANDed like everything else, not ORed with sTelefonoCli, so one number is not
            // searched across all three columns.
            if (param.chktelefono2 == true && param.telefono2 != "")
            {
                queryWHERE += andor + " C.telefono2 like @sTelefono2";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sTelefono2", "%" + param.telefono2 + "%"));
            }
            // Contains match on telefono3, independent of the telefono2 block above.
            if (param.chktelefono3 == true && param.telefono3 != "")
            {
                queryWHERE += andor + " C.telefono3 like @sTelefono3";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sTelefono3", "%" + param.telefono3 + "%"));
            }

            // Contains match on nationality. This is the last block that checks only against ""
            // before the blocks switch to String.IsNullOrEmpty.
            if (param.chknacionalidad == true && param.nacionalidad != "")
            {
                queryWHERE += andor + " C.nacionalidad like @sNacionalidad";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sNacionalidad", "%" + param.nacionalidad + "%"));
            }

            // From here on, the text criteria use String.IsNullOrEmpty. A null value with its box
            // ticked now adds no filter, unlike the earlier blocks, which add a "%%" match.
            if (param.chkNIE == true && !String.IsNullOrEmpty(param.NIE))
            {
                queryWHERE += andor + " C.nie like @nie";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "nie", "%" + param.NIE + "%"));
            }
            // Contains match on the passport column, under the same IsNullOrEmpty guard as the NIE
            // block.
            if (param.chkPasaporte == true && !String.IsNullOrEmpty(param.pasaporte))
            {
                queryWHERE += andor + " C.pasaporte like @pasaporte";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "pasaporte", "%" + param.pasaporte + "%"));
            }

            // Contains match on the residence card column.
            if (param.chkTarjetaResidencia == true && !String.IsNullOrEmpty(param.tarjetaResidencia))
            {
                queryWHERE += andor + " C.tarjetaresidencia like @tarjetaresidencia";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "tarjetaresidencia", "%" + param.tarjetaResidencia + "%"));
            }
            // campo21 to campo24 are four generic text columns of the client table, each with its
            // own flag, value and parameter named after the column.
            if (param.chkCampo21 == true && !String.IsNullOrEmpty(param.campo21))
            {
                queryWHERE += andor + " C.campo21 like @campo21";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo21", "%" + param.campo21 + "%"));
            }
            if (param.chkCampo22 == true && !String.IsNullOrEmpty(param.campo22))
            {
                queryWHERE += andor + " C.campo22 like @campo22";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo22", "%" + param.campo22 + "%"));
            }
            if (param.chkCampo23 == true && !String.IsNullOrEmpty(param.campo23))
            {
                queryWHERE += andor + " C.campo23 like @campo23";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo23", "%" + param.campo23 + "%"));
            }
            if (param.chkCampo24 == true && !String.IsNullOrEmpty(param.campo24))
            {
                queryWHERE += andor + " C.campo24 like @campo24";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo24", "%" + param.campo24 + "%"));
            }
            // Contains match on the origen column.
            if (param.chkOrigen == true && !String.IsNullOrEmpty(param.origen))
            {
                queryWHERE += andor + " C.origen like @origen";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "origen", "%" + param.origen + "%"));
            }
            // Contains match on the zona column.
            if (param.chkZona == true && !String.IsNullOrEmpty(param.zona))
            {
                queryWHERE += andor + " C.zona like @zona";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "zona", "%" + param.zona + "%"));
            }
            // Contains match on the empresa column of the client row. This is separate from
            // numEmpresa, which only chooses the connection.
            if (param.chkEmpresa == true && !String.IsNullOrEmpty(param.empresa))
            {
                queryWHERE += andor + " C.empresa like @empresa";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "empresa", "%" + param.empresa + "%"));
            }
            // Contains match on the departamento column.
            if (param.chkDepartamento == true && !String.IsNullOrEmpty(param.departamento))
            {
                queryWHERE += andor + " C.departamento like @departamento";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "departamento", "%" + param.departamento + "%"));
            }
            // Contains match on the cargo column.
            if (param.chkCargo == true && !String.IsNullOrEmpty(param.cargo))
            {
                queryWHERE += andor + " C.cargo like @cargo";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "cargo", "%" + param.cargo + "%"));
            }

            // Contains match on the sector column. This is the last of this run of text criteria
            // before the employee-count range.
            if (param.chkSector == true && !String.IsNullOrEmpty(param.sector))
            {
                queryWHERE += andor + " C.sector like @sector";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "sector", "%" + param.sector + "%"));
            }
            // Inclusive integer range on c.numempleados, gated only by its checkbox. A range of 10
            // to 50 matches companies with exactly 10 or 50 employees. Clients whose numempleados
            // is NULL are excluded whenever this filter is active.
            if (param.chkNumEmp == true)
            {
                queryWHERE += andor + " (c.numempleados)>=@numempleadosdesde AND (c.numempleados)<=@numempleadoshasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.Int32, "numempleadosdesde", Convert.ToInt32(param.numEmpDesde)));
                parametros.Add(new Parametro(DbType.Int32, "numempleadoshasta", Convert.ToInt32(param.numEmpHasta)));
            }

            // Birth-date range, following the same both-bounds-required, inclusive rule as the
            // other date blocks.
            if (param.fechaNacDesde != null && param.fechaNacHasta != null)
            {
                queryWHERE += andor + " c.fechanacimiento>=@fechaNacDesde AND c.fechanacimiento<=@fechaNacHasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "fechaNacDesde", param.fechaNacDesde));
                parametros.Add(new Parametro(DbType.DateTime, "fechaNacHasta", param.fechaNacHasta));
            }

            // Inclusive range on the permit date, with the same rules as the birth date.
            if (param.fechaPermisoDesde != null && param.fechaPermisoHasta != null)
            {
                queryWHERE += andor + " c.fechapermiso>=@fechaPermisoDesde AND c.fechapermiso<=@fechaPermisoHasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "fechaPermisoDesde", param.fechaPermisoDesde));
                parametros.Add(new Parametro(DbType.DateTime, "fechaPermisoHasta", param.fechaPermisoHasta));
            }

            // The campoFecha9 to campoFecha13 properties feed the campofecha9 to campofecha13
            // columns. Each one only filters when both of its bounds are set, and each has its own
            // pair of parameters.
            if (param.campoFecha9Desde != null && param.campoFecha9Hasta != null)
            {
                queryWHERE += andor + " c.campofecha9>=@campofecha9desde AND c.campofecha9<=@campofecha9hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha9desde", param.campoFecha9Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha9hasta", param.campoFecha9Hasta));
            }
            // Inclusive range on campofecha10.
            if (param.campoFecha10Desde != null && param.campoFecha10Hasta != null)
            {
                queryWHERE += andor + " c.campofecha10>=@campofecha10desde AND c.campofecha10<=@campofecha10hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha10desde", param.campoFecha10Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha10hasta", param.campoFecha10Hasta));
            }
            // Inclusive range on campofecha11.
            if (param.campoFecha11Desde != null && param.campoFecha11Hasta != null)
            {
                queryWHERE += andor + " c.campofecha11>=@campofecha11desde AND c.campofecha11<=@campofecha11hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha11desde", param.campoFecha11Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha11hasta", param.campoFecha11Hasta));
            }
            // Inclusive range on campofecha12.
            if (param.campoFecha12Desde != null && param.campoFecha12Hasta != null)
            {
                queryWHERE += andor + " c.campofecha12>=@campofecha12desde AND c.campofecha12<=@campofecha12hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha12desde", param.campoFecha12Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha12hasta", param.campoFecha12Hasta));
            }
            // Inclusive range on campofecha13, the last of this group of generic date columns.
            if (param.campoFecha13Desde != null && param.campoFecha13Hasta != null)
            {
                queryWHERE += andor + " c.campofecha13>=@campofecha13desde AND c.campofecha13<=@campofecha13hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha13desde", param.campoFecha13Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha13hasta", param.campoFecha13Hasta));
            }

            // campo1 to campo20 are twenty generic text columns on the client row. Each follows
            // the same pattern: its own flag, an IsNullOrEmpty guard, a contains match, and a
            // parameter named after the column.
            if (param.chkcampo1 == true && !String.IsNullOrEmpty(param.campo1))
            {
                queryWHERE += andor + " C.campo1 like @campo1";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo1", "%" + param.campo1 + "%"));
            }

            // Contains match on campo2.
            if (param.chkcampo2 == true && !String.IsNullOrEmpty(param.campo2))
            {
                queryWHERE += andor + " C.campo2 like @campo2";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo2", "%" + param.campo2 + "%"));
            }
            // Contains match on campo3.
            if (param.chkcampo3 == true && !String.IsNullOrEmpty(param.campo3))
            {
                queryWHERE += andor + " C.campo3 like @campo3";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo3", "%" + param.campo3 + "%"));
            }
            if (param.chkcampo4 == true && !String.IsNullOrEmpty(param.campo4))
            {
                queryWHERE += andor + " C.campo4 like @campo4";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo4", "%" + param.campo4 + "%"));
            }
            if (param.chkcampo5 == true && !String.IsNullOrEmpty(param.campo5))
            {
                queryWHERE += andor + " C.campo5 like @campo5";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo5", "%" + param.campo5 + "%"));
            }
            if (param.chkcampo6 == true && !String.IsNullOrEmpty(param.campo6))
            {
                queryWHERE += andor + " C.campo6 like @campo6";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo6", "%" + param.campo6 + "%"));
            }
            if (param.chkcampo7 == true && !String.IsNullOrEmpty(param.campo7))
            {
                queryWHERE += andor + " C.campo7 like @campo7";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo7", "%" + param.campo7 + "%"));
            }
            // Contains match on campo8. The blocks run in column order up to campo20.
            if (param.chkcampo8 == true && !String.IsNullOrEmpty(param.campo8))
            {
                queryWHERE += andor + " C.campo8 like @campo8";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo8", "%" + param.campo8 + "%"));
            }
            if (param.chkcampo9 == true && !String.IsNullOrEmpty(param.campo9))
            {
                queryWHERE += andor + " C.campo9 like @campo9";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo9", "%" + param.campo9 + "%"));
            }
            if (param.chkcampo10 == true && !String.IsNullOrEmpty(param.campo10))
            {
                queryWHERE += andor + " C.campo10 like @campo10";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo10", "%" + param.campo10 + "%"));
            }
            if (param.chkcampo11 == true && !String.IsNullOrEmpty(param.campo11))
            {
                queryWHERE += andor + " C.campo11 like @campo11";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo11", "%" + param.campo11 + "%"));
            }
            if (param.chkcampo12 == true && !String.IsNullOrEmpty(param.campo12))
            {
                queryWHERE += andor + " C.campo12 like @campo12";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo12", "%" + param.campo12 + "%"));
            }
            if (param.chkcampo13 == true && !String.IsNullOrEmpty(param.campo13))
            {
                queryWHERE += andor + " C.campo13 like @campo13";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo13", "%" + param.campo13 + "%"));
            }
            if (param.chkcampo14 == true && !String.IsNullOrEmpty(param.campo14))
            {
                queryWHERE += andor + " C.campo14 like @campo14";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo14", "%" + param.campo14 + "%"));
            }
            if (param.chkcampo15 == true && !String.IsNullOrEmpty(param.campo15))
            {
                queryWHERE += andor + " C.campo15 like @campo15";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo15", "%" + param.campo15 + "%"));
            }
            if (param.chkcampo16 == true && !String.IsNullOrEmpty(param.campo16))
            {
                queryWHERE += andor + " C.campo16 like @campo16";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo16", "%" + param.campo16 + "%"));
            }
            if (param.chkcampo17 == true && !String.IsNullOrEmpty(param.campo17))
            {
                queryWHERE += andor + " C.campo17 like @campo17";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo17", "%" + param.campo17 + "%"));
            }
            if (param.chkcampo18 == true && !String.IsNullOrEmpty(param.campo18))
            {
                queryWHERE += andor + " C.campo18 like @campo18";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo18", "%" + param.campo18 + "%"));
            }
            if (param.chkcampo19 == true && !String.IsNullOrEmpty(param.campo19))
            {
                queryWHERE += andor + " C.campo19 like @campo19";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo19", "%" + param.campo19 + "%"));
            }
            // Contains match on campo20, which closes the generic text columns of the client row.
            if (param.chkcampo20 == true && !String.IsNullOrEmpty(param.campo20))
            {
                queryWHERE += andor + " C.campo20 like @campo20";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campo20", "%" + param.campo20 + "%"));
            }

            // The campofecha1 to campofecha8 properties use a lower-case f, unlike campoFecha9 to
            // campoFecha13 above. Each pair filters the column with the matching number, and only
            // when both bounds are set.
            if (param.campofecha1Desde != null && param.campofecha1Hasta != null)
            {
                queryWHERE += andor + " c.campofecha1>=@campofecha1desde AND c.campofecha1<=@campofecha1hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha1desde", param.campofecha1Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha1hasta", param.campofecha1Hasta));
            }
            // Inclusive range on campofecha2.
            if (param.campofecha2Desde != null && param.campofecha2Hasta != null)
            {
                queryWHERE += andor + " c.campofecha2>=@campofecha2desde AND c.campofecha2<=@campofecha2hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha2desde", param.campofecha2Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha2hasta", param.campofecha2Hasta));
            }
            if (param.campofecha3Desde != null && param.campofecha3Hasta != null)
            {
                queryWHERE += andor + " c.campofecha3>=@campofecha3desde AND c.campofecha3<=@campofecha3hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha3desde", param.campofecha3Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha3hasta", param.campofecha3Hasta));
            }
            if (param.campofecha4Desde != null && param.campofecha4Hasta != null)
            {
                queryWHERE += andor + " c.campofecha4>=@campofecha4desde AND c.campofecha4<=@campofecha4hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha4desde", param.campofecha4Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha4hasta", param.campofecha4Hasta));
            }
            // Inclusive range on campofecha5.
            if (param.campofecha5Desde != null && param.campofecha5Hasta != null)
            {
                queryWHERE += andor + " c.campofecha5>=@campofecha5desde AND c.campofecha5<=@campofecha5hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha5desde", param.campofecha5Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha5hasta", param.campofecha5Hasta));
            }
            if (param.campofecha6Desde != null && param.campofecha6Hasta != null)
            {
                queryWHERE += andor + " c.campofecha6>=@campofecha6desde AND c.campofecha6<=@campofecha6hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha6desde", param.campofecha6Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha6hasta", param.campofecha6Hasta));
            }
            if (param.campofecha7Desde != null && param.campofecha7Hasta != null)
            {
                queryWHERE += andor + " c.campofecha7>=@campofecha7desde AND c.campofecha7<=@campofecha7hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha7desde", param.campofecha7Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha7hasta", param.campofecha7Hasta));
            }
            // Inclusive range on campofecha8, the last of the lower-numbered generic date columns.
            if (param.campofecha8Desde != null && param.campofecha8Hasta != null)
            {
                queryWHERE += andor + " c.campofecha8>=@campofecha8desde AND c.campofecha8<=@campofecha8hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "campofecha8desde", param.campofecha8Desde));
                parametros.Add(new Parametro(DbType.DateTime, "campofecha8hasta", param.campofecha8Hasta));
            }

            // perso83 to perso88 are further text columns of the client table. They use the same
            // contains-match pattern, with parameters named exactly like the columns.
            if (param.chkperso83 == true && !String.IsNullOrEmpty(param.perso83))
            {
                queryWHERE += andor + " C.perso83 like @perso83";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso83", "%" + param.perso83 + "%"));
            }

            // Contains match on perso84.
            if (param.chkperso84 == true && !String.IsNullOrEmpty(param.perso84))
            {
                queryWHERE += andor + " C.perso84 like @perso84";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso84", "%" + param.perso84 + "%"));
            }

            if (param.chkperso85 == true && !String.IsNullOrEmpty(param.perso85))
            {
                queryWHERE += andor + " C.perso85 like @perso85";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso85", "%" + param.perso85 + "%"));
            }

            if (param.chkperso86 == true && !String.IsNullOrEmpty(param.perso86))
            {
                queryWHERE += andor + " C.perso86 like @perso86";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso86", "%" + param.perso86 + "%"));
            }

            if (param.chkperso87 == true && !String.IsNullOrEmpty(param.perso87))
            {
                queryWHERE += andor + " C.perso87 like @perso87";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso87", "%" + param.perso87 + "%"));
            }

            // Contains match on perso88.
            if (param.chkperso88 == true && !String.IsNullOrEmpty(param.perso88))
            {
                queryWHERE += andor + " C.perso88 like @perso88";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso88", "%" + param.perso88 + "%"));
            }
            // persofecha2 to persofecha5 are date columns filtered by inclusive ranges, each
            // needing both its Desde and its Hasta value.
            if (param.persofecha2Desde != null && param.persofecha2Hasta != null)
            {
                queryWHERE += andor + " c.persofecha2>=@persofecha2desde AND c.persofecha2<=@persofecha2hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "persofecha2desde", param.persofecha2Desde));
                parametros.Add(new Parametro(DbType.DateTime, "persofecha2hasta", param.persofecha2Hasta));
            }

            // Inclusive range on persofecha3.
            if (param.persofecha3Desde != null && param.persofecha3Hasta != null)
            {
                queryWHERE += andor + " c.persofecha3>=@persofecha3desde AND c.persofecha3<=@persofecha3hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "persofecha3desde", param.persofecha3Desde));
                parametros.Add(new Parametro(DbType.DateTime, "persofecha3hasta", param.persofecha3Hasta));
            }
            if (param.persofecha4Desde != null && param.persofecha4Hasta != null)
            {
                queryWHERE += andor + " c.persofecha4>=@persofecha4desde AND c.persofecha4<=@persofecha4hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "persofecha4desde", param.persofecha4Desde));
                parametros.Add(new Parametro(DbType.DateTime, "persofecha4hasta", param.persofecha4Hasta));
            }
            // Inclusive range on persofecha5.
            if (param.persofecha5Desde != null && param.persofecha5Hasta != null)
            {
                queryWHERE += andor + " c.persofecha5>=@persofecha5desde AND c.persofecha5<=@persofecha5hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "persofecha5desde", param.persofecha5Desde));
                parametros.Add(new Parametro(DbType.DateTime, "persofecha5hasta", param.persofecha5Hasta));
            }

            // These blocks run from perso79 down to perso74. Since all criteria are ANDed, the
            // descending order affects only the SQL text, not the result.
            if (param.chkperso79 == true && !String.IsNullOrEmpty(param.perso79))
            {
                queryWHERE += andor + " C.perso79 like @perso79";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso79", "%" + param.perso79 + "%"));
            }
            if (param.chkperso78 == true && !String.IsNullOrEmpty(param.perso78))
            {
                queryWHERE += andor + " C.perso78 like @perso78";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso78", "%" + param.perso78 + "%"));
            }
            // Contains match on perso77.
            if (param.chkperso77 == true && !String.IsNullOrEmpty(param.perso77))
            {
                queryWHERE += andor + " C.perso77 like @perso77";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso77", "%" + param.perso77 + "%"));
            }
            if (param.chkperso76 == true && !String.IsNullOrEmpty(param.perso76))
            {
                queryWHERE += andor + " C.perso76 like @perso76";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso76", "%" + param.perso76 + "%"));
            }
            if (param.chkperso75 == true && !String.IsNullOrEmpty(param.perso75))
            {
                queryWHERE += andor + " C.perso75 like @perso75";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso75", "%" + param.perso75 + "%"));
            }
            // Contains match on perso74, the last of the descending run.
            if (param.chkperso74 == true && !String.IsNullOrEmpty(param.perso74))
            {
                queryWHERE += andor + " C.perso74 like @perso74";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "perso74", "%" + param.perso74 + "%"));
            }
            // The persofecha blocks appear in the order 9, 7, 6, 8. As with the text columns, this
            // order has no effect on which rows match.
            if (param.persofecha9Desde != null && param.persofecha9Hasta != null)
            {
                queryWHERE += andor + " c.persofecha9>=@persofecha9desde AND c.persofecha9<=@persofecha9hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "persofecha9desde", param.persofecha9Desde));
                parametros.Add(new Parametro(DbType.DateTime, "persofecha9hasta", param.persofecha9Hasta));
            }
            if (param.persofecha7Desde != null && param.persofecha7Hasta != null)
            {
                queryWHERE += andor + " c.persofecha7>=@persofecha7desde AND c.persofecha7<=@persofecha7hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "persofecha7desde", param.persofecha7Desde));
                parametros.Add(new Parametro(DbType.DateTime, "persofecha7hasta", param.persofecha7Hasta));
            }
            // Inclusive range on persofecha6.
            if (param.persofecha6Desde != null && param.persofecha6Hasta != null)
            {
                queryWHERE += andor + " c.persofecha6>=@persofecha6desde AND c.persofecha6<=@persofecha6hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "persofecha6desde", param.persofecha6Desde));
                parametros.Add(new Parametro(DbType.DateTime, "persofecha6hasta", param.persofecha6Hasta));
            }
            // Inclusive range on persofecha8.
            if (param.persofecha8Desde != null && param.persofecha8Hasta != null)
            {
                queryWHERE += andor + " c.persofecha8>=@persofecha8desde AND c.persofecha8<=@persofecha8hasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "persofecha8desde", param.persofecha8Desde));
                parametros.Add(new Parametro(DbType.DateTime, "persofecha8hasta", param.persofecha8Hasta));
            }

            // Matches clients that have at least one linked contact, through contactlin joined to
            // contacto, whose name contains txtContacto. The IN form returns each client once,
            // even when several of its contacts match.
            if (param.chkContacto == true && !String.IsNullOrEmpty(param.txtContacto))
            {
                queryWHERE += andor + " C.icodcli in (select contactlin.icodcli from contactlin inner join contacto on contactlin.icodcontacto = contacto.codcontacto where contacto.nombre like @nombreContacto) ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "nombreContacto", "%" + param.txtContacto + "%"));
            }

            // The blocks from here on filter columns of cliven, not c, so they only work when the
            // caller's query already joins or selects from a source aliased cliven. With such a
            // join, a client matching through several cliven rows can appear once per matching
            // row.
            if (param.fechaVencimientoDesde != null && param.fechaVencimientoHasta != null)
            {
                queryWHERE += andor + " cliven.fechavencimiento>=@fechaVencimientoDesde AND cliven.fechavencimiento<=@fechavencimientoHasta ";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "fechaVencimientoDesde", param.fechaVencimientoDesde));
                parametros.Add(new Parametro(DbType.DateTime, "fechaVencimientoHasta", param.fechaVencimientoHasta));
            }
            // Contains match on cliven.tipo.
            if (param.chkTipo == true && !String.IsNullOrEmpty(param.tipo))
            {
                queryWHERE += andor + " cliven.tipo like @tipo";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "tipo", "%" + param.tipo + "%"));
            }
            // Contains match on cliven.grupo.
            if (param.chkGrupo == true && !String.IsNullOrEmpty(param.grupo))
            {
                queryWHERE += andor + " cliven.grupo like @grupo";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "grupo", "%" + param.grupo + "%"));
            }
            // The parameter is named desc, which is separate from the column name descripcion.
            // What must be unique is the name used inside this method's parameter list.
            if (param.chkDescripcion == true && !String.IsNullOrEmpty(param.descripcion))
            {
                queryWHERE += andor + " cliven.descripcion like @desc";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "desc", "%" + param.descripcion + "%"));
            }
            // Inclusive range on the contract date of the cliven row, with both bounds required.
            if (param.fechaContratoDesde != null && param.fechaContratoHasta != null)
            {
                queryWHERE += andor + " cliven.fechacontrato >= @fechaContratoDesde AND cliven.fechacontrato<=@fechaContratoHasta";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "fechaContratoDesde", param.fechaContratoDesde));
                parametros.Add(new Parametro(DbType.DateTime, "fechaContratoHasta", param.fechaContratoHasta));
            }
            // Contains match on the state of the cliven row. This is separate from the client's
            // own state in C.estadocli above.
            if (param.chkEstadoVencimiento == true && !String.IsNullOrEmpty(param.estadoVencimiento))
            {
                queryWHERE += andor + " cliven.estado like @estadoVencimiento";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "estadoVencimiento", "%" + param.estadoVencimiento + "%"));
            }


            if (!String.IsNullOrEmpty(param.importeDesde) && !String.IsNullOrEmpty(param.importeHasta))
            {
                queryWHERE += andor + " cliven.importe >= @importeDesde AND cliven.importe <= @importeHasta";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.Double, "importeDesde", Convert.ToDouble(param.importeDesde)));
                parametros.Add(new Parametro(DbType.Double, "importeHasta", Convert.ToDouble(param.importeHasta)));
            }


            // The "alarm" range is applied to the cliven.fechacontacto column, inclusive at both
            // ends.
            if (param.fechaAlarmaDesde != null && param.fechaAlarmaHasta != null)
            {
                queryWHERE += andor + " cliven.fechacontacto >= @fechaAlarmaDesde AND cliven.fechacontacto<=@fechaAlarmaHasta";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "fechaAlarmaDesde", param.fechaAlarmaDesde));
                parametros.Add(new Parametro(DbType.DateTime, "fechaAlarmaHasta", param.fechaAlarmaHasta));
            }


            // Same text-to-double parsing and both-bounds rule as the amount range, applied to
            // cliven.prima.
            if (!String.IsNullOrEmpty(param.primaDesde) && !String.IsNullOrEmpty(param.primaHasta))
            {
                queryWHERE += andor + " cliven.prima >= @primaDesde AND cliven.prima <= @primaHasta";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.Double, "primaDesde", Convert.ToDouble(param.primaDesde)));
                parametros.Add(new Parametro(DbType.Double, "primaHasta", Convert.ToDouble(param.primaHasta)));
            }
            // Contains match on cliven.company.
            if (param.chkCompania == true && !String.IsNullOrEmpty(param.company))
            {
                queryWHERE += andor + " cliven.company like @company";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "company", "%" + param.company + "%"));
            }
            // Contains match on cliven.agente.
            if (param.chkAgente == true && !String.IsNullOrEmpty(param.agente))
            {
                queryWHERE += andor + " cliven.agente like @agente";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "agente", "%" + param.agente + "%"));
            }
            // Contains match on cliven.formapago.
            if (param.chkFormaPago == true && !String.IsNullOrEmpty(param.formapago))
            {
                queryWHERE += andor + " cliven.formapago like @formapago";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "formapago", "%" + param.formapago + "%"));
            }
            // The duration is matched as text with LIKE, not compared as a number, so "1" also
            // matches "12" or "10".
            if (param.chkDuracion == true && !String.IsNullOrEmpty(param.duracion))
            {
                queryWHERE += andor + " cliven.duracion like @duracion";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "duracion", "%" + param.duracion + "%"));
            }
            // Contains match on the policy number, so a partial number can return several
            // policies.
            if (param.chkNumPoliza == true && !String.IsNullOrEmpty(param.numpoliza))
            {
                queryWHERE += andor + " cliven.numpoliza like @numpoliza";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "numpoliza", "%" + param.numpoliza + "%"));
            }

            // Inclusive range on the effective date of the cliven row.
            if (param.fechaEfectoDesde != null && param.fechaEfectoHasta != null)
            {
                queryWHERE += andor + " cliven.fechaefecto >= @fechaEfectoDesde AND cliven.fechaefecto<=@fechaEfectoHasta";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "fechaEfectoDesde", param.fechaEfectoDesde));
                parametros.Add(new Parametro(DbType.DateTime, "fechaEfectoHasta", param.fechaEfectoHasta));
            }
            // Contains match on cliven.tipopoliza.
            if (param.chkTipoPoliza == true && !String.IsNullOrEmpty(param.tipopoliza))
            {
                queryWHERE += andor + " cliven.tipopoliza like @tipopoliza";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "tipopoliza", "%" + param.tipopoliza + "%"));
            }
            // Contains match on cliven.situacionpoliza.
            if (param.chkSituacionPoliza == true && !String.IsNullOrEmpty(param.situacionpoliza))
            {
                queryWHERE += andor + " cliven.situacionpoliza like @situacionpoliza";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "situacionpoliza", "%" + param.situacionpoliza + "%"));
            }
            // Contains match on cliven.asegurado.
            if (param.chkAsegurado == true && !String.IsNullOrEmpty(param.asegurado))
            {
                queryWHERE += andor + " cliven.asegurado like @asegurado";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "asegurado", "%" + param.asegurado + "%"));
            }
            // Contains match on cliven.tomador.
            if (param.chkTomador == true && !String.IsNullOrEmpty(param.tomador))
            {
                queryWHERE += andor + " cliven.tomador like @tomador";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "tomador", "%" + param.tomador + "%"));
            }
            // Contains match on cliven.propietario.
            if (param.chkPropietario == true && !String.IsNullOrEmpty(param.propietario))
            {
                queryWHERE += andor + " cliven.propietario like @propietario";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "propietario", "%" + param.propietario + "%"));
            }
            // Contains match on cliven.conductor.
            if (param.chkConductor == true && !String.IsNullOrEmpty(param.conductor))
            {
                queryWHERE += andor + " cliven.conductor like @conductor";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "conductor", "%" + param.conductor + "%"));
            }
            // Contains match on the cancellation number text.
            if (param.chkNumAnulacion == true && !String.IsNullOrEmpty(param.numanulacion))
            {
                queryWHERE += andor + " cliven.numanulacion like @numanulacion";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "numanulacion", "%" + param.numanulacion + "%"));
            }
            // Inclusive range on the cancellation date, with both bounds required.
            if (param.fechaAnulacionDesde != null && param.fechaAnulacionHasta != null)
            {
                queryWHERE += andor + " cliven.fechaanulacion >= @fechaAnulacionDesde AND cliven.fechaanulacion<=@fechaAnulacionHasta";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.DateTime, "fechaAnulacionDesde", param.fechaAnulacionDesde));
                parametros.Add(new Parametro(DbType.DateTime, "fechaAnulacionHasta", param.fechaAnulacionHasta));
            }
            // The free-field names do not follow column order. campolibre1 filters cliven.campo1,
            // campolibrecombo1 filters cliven.campo2, campolibre2 filters cliven.campo3 and
            // campolibrecombo2 filters cliven.campo4.
            if (param.chkCampoLibre1 == true && !String.IsNullOrEmpty(param.campolibre1))
            {
                queryWHERE += andor + " cliven.campo1 like @campolibre1";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campolibre1", "%" + param.campolibre1 + "%"));
            }
            // campolibre2 is matched against cliven.campo3, as set out in the mapping above.
            if (param.chkCampoLibre2 == true && !String.IsNullOrEmpty(param.campolibre2))
            {
                queryWHERE += andor + " cliven.campo3 like @campolibre2";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campolibre2", "%" + param.campolibre2 + "%"));
            }
            // campolibrecombo1 is matched against cliven.campo2.
            if (param.chkCampoLibreCombo1 == true && !String.IsNullOrEmpty(param.campolibrecombo1))
            {
                queryWHERE += andor + " cliven.campo2 like @campolibrecombo1";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campolibrecombo1", "%" + param.campolibrecombo1 + "%"));
            }
            // campolibrecombo2 is matched against cliven.campo4.
            if (param.chkCampoLibreCombo2 == true && !String.IsNullOrEmpty(param.campolibrecombo2))
            {
                queryWHERE += andor + " cliven.campo4 like @campolibrecombo2";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "campolibrecombo2", "%" + param.campolibrecombo2 + "%"));
            }
            // Contains match on cliven.notas. This is the last criterion before the ordering is
            // appended.
            if (param.chkNotas == true && !String.IsNullOrEmpty(param.notas))
            {
                queryWHERE += andor + " cliven.notas like @notas";
                andor = " AND ";
                parametros.Add(new Parametro(DbType.String, "notas", "%" + param.notas + "%"));
            }

            //ordena la consulta
            queryString += queryWHERE + " order by c.fechaalta asc";

            // The completed text is the caller's SELECT, then any WHERE clause, then "order by
            // c.fechaalta asc", so the oldest registrations come first. It is sent with the
            // connection for the given instance and company number, together with the full
            // parameter list, including any parameters the caller passed in. The DataTable from
            // that call is returned as is.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), queryString, parametros);
        }


    }
}
