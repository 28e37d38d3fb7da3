/*
 * Writes opportunity account lines into the oporcuentas table and maintains two related tables,
 * oporcuentasadjun and oporcuentasdcto, all in the company database chosen by instancia and
 * numEmpresa. Account lines come either from the concepts of a predefined opportunity, dated
 * today, or from the services of an actuación, dated with each service's own fecha. Both paths
 * give each new row one more than the highest linea stored for the same client and date, and they
 * re-read that maximum before every insert. The service path first checks idsegclider so a service
 * that already has an account line is not inserted again. The attachment and document regions
 * share one pattern: a parameter builder feeds both insert and update, inserts return the new
 * identity through an output parameter, and reads map a DataRow back to the entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Modelo.Entidades;
using Modelo.Servicios.ServicioPredefinidos;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

using System.Data.SqlClient;
using System.Data;

namespace Modelo.DAOs.OportunidadesDao
{
    public partial class OportunidadesDaoSqlServer
    {

        /// <summary>
        /// Crea en las cuentas de la oportunidad (ya creada) los conceptos de la oportunidad predefinida
        /// indicada en el parámetro icodoporpredef
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <param name="icodopor"></param>
        /// <param name="icodoporpredef"></param>
        public void crearCuentasOpor(string instancia, int numEmpresa, int icodcli, int icodopor,int icodoporpredef)
        {
            // Truncating to midnight puts every row written in this call on the same dfecha, so
            // the equality test in the MAX(linea) query also matches rows inserted by earlier
            // iterations.
            DateTime fechaHoy = DateTime.Now.Date; // quitamos la parte time
            int linea;

            // Each row of this table becomes one oporcuentas line; an empty table writes nothing.
            DataTable dtCuentas = Modelo.Factorias.Servicios.ServicioOporPredefCuentas.obtenerCuentasOporPredef(instancia, numEmpresa, icodoporpredef);
            
            // The maximum is re-read inside the loop rather than once before it, so each insert
            // sees the line written by the previous iteration.
            foreach (DataRow dr in dtCuentas.Rows)
            {
                // Buscar el número máximo de línea de esta opción
                string consulta = "SELECT MAX(linea) as 'maxlinea' FROM oporcuentas WHERE icodcli = @icodcli AND dfecha = @dfecha ";

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
                parametros.Add(new Parametro(DbType.DateTime, "dfecha", fechaHoy));

                // Lines are numbered per client and date across all opportunities, not per
                // icodopor.
                DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                    consulta, parametros);

                linea = (resultado.Rows[0]["maxlinea"] is DBNull ? 0 : (int)resultado.Rows[0]["maxlinea"]) + 1;

                // Column mapping from the predefined concept: unidades as is, fpreciounitario as
                // precio, total feeding both prevision and importecierre, sdescripcion as
                // oportunidad, and the honorarium index, order and description copied unchanged.
                consulta = "INSERT INTO oporcuentas (icodcli,dfecha, linea, icodopor, unidades, precio, prevision, oportunidad,"+
                    "icodusu, facturar, importecierre, tipocuenta, " +
                    "indicehono, ordenhono, descriphono) " +
                    "VALUES (@icodcli, @dfecha, @linea, @icodopor, @unidades, @precio, @prevision, @oportunidad, @icodusu, @facturar, @importecierre, @tipocuenta, @indicehono, @ordenhono, @descriphono) ";

                List<Parametro> parametros2 = new List<Parametro>();
                parametros2.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
                parametros2.Add(new Parametro(DbType.DateTime, "dfecha", fechaHoy));
                parametros2.Add(new Parametro(DbType.Int32, "linea", linea));
                parametros2.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
                // The nullable helpers let NULL source columns pass through to the insert instead
                // of failing a direct cast.
                parametros2.Add(new Parametro(DbType.Decimal, "unidades", FactoriaConexionSqlServer.getNullableDecimal(dr["unidades"])));
                parametros2.Add(new Parametro(DbType.Decimal, "precio", FactoriaConexionSqlServer.getNullableDecimal(dr["fpreciounitario"])));
                parametros2.Add(new Parametro(DbType.Double, "prevision", FactoriaConexionSqlServer.getNullableDecimal(dr["total"])));
                parametros2.Add(new Parametro(DbType.String, "oportunidad", FactoriaConexionSqlServer.getNullableString(dr["sdescripcion"])));
                // icodusu, facturar and tipocuenta are fixed values in this path rather than read
                // from the predefined row.
                parametros2.Add(new Parametro(DbType.Int32, "icodusu", 0));
                parametros2.Add(new Parametro(DbType.Int16, "facturar", 1));
                parametros2.Add(new Parametro(DbType.Decimal, "importecierre", FactoriaConexionSqlServer.getNullableDecimal(dr["total"])));
                parametros2.Add(new Parametro(DbType.String, "tipocuenta", "HONORARIO"));
                parametros2.Add(new Parametro(DbType.Int32, "indicehono", FactoriaConexionSqlServer.getNullableInt(dr["indicehono"])));
                parametros2.Add(new Parametro(DbType.Int32, "ordenhono", FactoriaConexionSqlServer.getNullableInt(dr["ordenhono"])));
                parametros2.Add(new Parametro(DbType.String, "descriphono", FactoriaConexionSqlServer.getNullableString(dr["descriphono"])));


                int insertadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                    consulta, parametros2);

            }
        }

        /// <summary>
        /// Reads icodpro from the oporcli row of the given opportunity and returns it, using only
        /// the first row if several match; it returns 0 both when no row matches and when icodpro
        /// is NULL, so callers cannot tell those cases apart.
        /// </summary>
        public int getIcodOporPredef(string instancia, int numEmpresa,int icodopor)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

            string consulta = "select icodcli,icodpro from oporcli where icodopor = @icodopor";

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (resultado.Rows.Count > 0)
            {
                // The nullable helper is used only for the null test; the returned value is then
                // cast straight from the column, which requires it to be stored as an int.
                if (FactoriaConexionSqlServer.getNullableInt(resultado.Rows[0]["icodpro"]) != null)
                    return (int)resultado.Rows[0]["icodpro"];
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Turns each service of the actuación identified by icodcli, dfechaact and lineaactu into
        /// an oporcuentas line for icodopor, skipping services whose id already appears in
        /// oporcuentas.idsegclider; it returns out_error, which holds a message only when
        /// conceptosNoPasanRestriccion is above zero.
        /// </summary>
        public string crearCuentasOporDeServicioActu(string instancia, int numEmpresa, int icodcli,
            int icodopor, int icodoporpredef, DateTime dfechaact, int lineaactu)
        {
            string out_error = "";
            int conceptosNoPasanRestriccion = 0;

            // Each source row is read for id, fecha, unidades, preciounidad, fimporte,
            // descripcion, facturar, dcto and notas below.
            DataTable dtconceptos = Modelo.Factorias.Servicios.ServicioSegCliDer.getServiciosActuacion(instancia, numEmpresa, icodcli, dfechaact, lineaactu);
            foreach (DataRow fila in dtconceptos.Rows)
            {
                // The service id is stored in idsegclider, which links the account line back to
                // its service and is what the existence check looks up.
                int idsegClider = Convert.ToInt32(fila["id"]);
                bool pasaRe = true;
                // Because of this check, calling again for the same actuación inserts only the
                // services that have no account line yet.
                if (!existeCuentaServicioActu(instancia, numEmpresa, idsegClider))
                {
                    // Buscar el número máximo de línea de esta fecha de actuación - cuentas

                    string consulta = "SELECT MAX(linea) as 'maxlinea' FROM oporcuentas WHERE icodcli = @icodcli AND dfecha = @dfecha ";
                    List<Parametro> parametros = new List<Parametro>();
                    parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
                    // Numbering uses the service's own fecha, not today, so lines are grouped
                    // under the date of the actuación.
                    parametros.Add(new Parametro(DbType.DateTime, "dfecha", FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]))); //fecha de la actuación.

                    DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                        consulta, parametros);

                    // Same numbering rule as the predefined path: no lines for that client and
                    // date give 1, otherwise the highest linea plus one.
                    int linea = (resultado.Rows[0]["maxlinea"] is DBNull ? 0 : (int)resultado.Rows[0]["maxlinea"]) + 1;

                    // Both values pass through nullable helpers but are read with .Value below, so
                    // each service row needs non-null fimporte and dcto.
                    double? dcto = FactoriaConexionSqlServer.getNullableDouble(fila["dcto"]);
                    double? fimporte = FactoriaConexionSqlServer.getNullableDouble(fila["fimporte"]);

                    // Example: fimporte 200 and dcto 15 give totaldctoeuro 30 and importecierre
                    // 170; fimporte 33.33 with dcto 10 gives 3.333, rounded to 3.33, and
                    // importecierre 30.00.
                    double? totaldctoeuro = Math.Round((fimporte.Value * dcto.Value) / 100, 2);
                    // The unrounded fimporte minus the rounded discount amount, computed on
                    // nullable doubles.
                    double? importecierre = fimporte - totaldctoeuro;

                    if (pasaRe)
                    {
                        // Unlike the predefined path, this insert stores the discount percentage,
                        // the discount amount, notas and idsegclider, and takes facturar from the
                        // service row.
                        consulta = "INSERT INTO oporcuentas (icodcli,dfecha, linea, icodopor, unidades, precio, prevision, oportunidad," +
                            "icodusu, facturar, importecierre, tipocuenta, " +
                            "dctolinea, totaldctoeuro, notas, idsegclider) " +
                            "VALUES (@icodcli, @dfecha, @linea, @icodopor, @unidades, @precio, @prevision, @oportunidad, @icodusu, @facturar, @importecierre, @tipocuenta, @dctolinea, @totaldctoeuro, @notas, @idsegclider) ";

                        List<Parametro> parametros2 = new List<Parametro>();

                        parametros2.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
                        parametros2.Add(new Parametro(DbType.Int32, "idsegclider", idsegClider));
                        parametros2.Add(new Parametro(DbType.DateTime, "dfecha", FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"])));
                        parametros2.Add(new Parametro(DbType.Int32, "linea", linea));
                        parametros2.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
                        parametros2.Add(new Parametro(DbType.Decimal, "unidades", FactoriaConexionSqlServer.getNullableInt(fila["unidades"])));
                        parametros2.Add(new Parametro(DbType.Decimal, "precio", FactoriaConexionSqlServer.getNullableDouble(fila["preciounidad"])));
                        // prevision keeps the gross importe, while importecierre holds the amount
                        // after the discount.
                        parametros2.Add(new Parametro(DbType.Double, "prevision", FactoriaConexionSqlServer.getNullableDouble(fila["fimporte"])));
                        parametros2.Add(new Parametro(DbType.String, "oportunidad", FactoriaConexionSqlServer.getNullableString(fila["descripcion"])));
                        parametros2.Add(new Parametro(DbType.Int32, "icodusu", 0));
                        parametros2.Add(new Parametro(DbType.Int16, "facturar", FactoriaConexionSqlServer.getNullableShort(fila["facturar"])));
                        parametros2.Add(new Parametro(DbType.Decimal, "importecierre", importecierre));
                        parametros2.Add(new Parametro(DbType.String, "tipocuenta", "HONORARIO"));
                        parametros2.Add(new Parametro(DbType.Decimal, "dctolinea", FactoriaConexionSqlServer.getNullableDouble(fila["dcto"])));
                        parametros2.Add(new Parametro(DbType.Decimal, "totaldctoeuro", totaldctoeuro));
                        parametros2.Add(new Parametro(DbType.String, "notas", FactoriaConexionSqlServer.getNullableString(fila["notas"])));


                        int insertadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                            consulta, parametros2);
                    }
                }
            }

            // The message embeds the count of concepts not added; with a count of zero the empty
            // string set above is returned.
            if (conceptosNoPasanRestriccion > 0)
                out_error = "No se han añadido " + conceptosNoPasanRestriccion + " conceptos porque no cumplen las restricciones";

            return out_error;
        }

        /// <summary>
        /// Returns true when any oporcuentas row carries the given idsegclider; the selected
        /// columns are never read, only the row count matters.
        /// </summary>
        public bool existeCuentaServicioActu(string instancia, int numEmpresa, int idsegclider)
        {
            string consulta = "SELECT icodcli,dfecha,linea from oporcuentas where idsegclider =@idsegclider ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idsegclider", idsegclider));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
            // One match or several give the same true result.
            if (resultado.Rows.Count > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Moves every actuopor row whose Indice and Campo equal indiceAntiguo and tipoAntiguo to
        /// idPestanaNueva and the integer value of tipo in a single UPDATE; rows that match only
        /// one of the two conditions are left alone.
        /// </summary>
        internal void migrarConpetosOportunidadesAPestaña(string instancia, int numEmpresa, ServicioPredefinidos.eTipoPredefinido tipo, int tipoAntiguo, int indiceAntiguo,
            int idPestanaNueva)
        {
            // Buscar los conceptos que tengan el tipo y el índice de la pestaña antigua, y moverles el índice y el tipo a la
            // nueva pestaña.

            string consulta = "UPDATE actuopor " +
                " SET Indice = @idPestana, " +
                " Campo = @campo " +
                " WHERE Indice = @indice AND Campo = @campoAntiguo";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indiceAntiguo));
            parametros.Add(new Parametro(DbType.Int32, "idPestana", idPestanaNueva));
            // Campo holds the enum's underlying integer, so the new value is the cast of tipo.
            parametros.Add(new Parametro(DbType.Int32, "campo", (int)tipo));
            parametros.Add(new Parametro(DbType.Int32, "campoAntiguo", tipoAntiguo));


            // The count of rows moved stays local; zero matches is not treated as an error.
            int filasEncontradas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
        }

        #region oporcuentasadjun
        /// <summary>
        /// Builds the parameter list shared by insert and update; it includes id, which only the
        /// UPDATE's WHERE uses, while the INSERT lets the table assign id and reads it back through
        /// SCOPE_IDENTITY.
        /// </summary>
        private List<Modelo.DAOs.Factorias.Parametro> crearParametrosOporcuentasadjun(Modelo.Entidades.oporcuentasadjun oporcuentasadjun)
        {
            // Construimos el array de Parametro utilizado en la actualización y en la creación.       	
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", oporcuentasadjun.id));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", oporcuentasadjun.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", oporcuentasadjun.fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", oporcuentasadjun.linea));
            parametros.Add(new Parametro(DbType.String, "imagen", oporcuentasadjun.imagen));
            parametros.Add(new Parametro(DbType.String, "descripcion", oporcuentasadjun.descripcion));
            parametros.Add(new Parametro(DbType.DateTime, "fechaftp", oporcuentasadjun.fechaftp));
            parametros.Add(new Parametro(DbType.Int16, "subidoftp", oporcuentasadjun.subidoftp));
            parametros.Add(new Parametro(DbType.String, "ubicacion", oporcuentasadjun.ubicacion));
            parametros.Add(new Parametro(DbType.DateTime, "fechaconcepto", oporcuentasadjun.fechaconcepto));
            parametros.Add(new Parametro(DbType.Int32, "lineaconcepto", oporcuentasadjun.lineaconcepto));
            parametros.Add(new Parametro(DbType.String, "fase", oporcuentasadjun.fase));
            parametros.Add(new Parametro(DbType.String, "tipodocumento", oporcuentasadjun.tipodocumento));

            return parametros;
        }

        /// <summary>
        /// Inserts one attachment row and returns its new id, read from SCOPE_IDENTITY in the same
        /// batch so the value belongs to this insert and not to one made in another scope.
        /// </summary>
        public int crearOporcuentasadjun(string instancia, int numEmpresa, Modelo.Entidades.oporcuentasadjun oporcuentasadjun)
        {
            // Construimos el string de consulta.


            string consulta = @" "
             + " INSERT INTO [oporcuentasadjun] " 
             + " ( "
             + "     icodcli, "
             + "     fecha, "
             + "     linea, "
             + "     imagen, "
             + "     descripcion, "
             + "     fechaftp, "
             + "     subidoftp, "
             + "     ubicacion, "
             + "     fechaconcepto, "
             + "     lineaconcepto, "
             + "     fase, "
             + "     tipodocumento "
             + " ) "
             + " VALUES "
             + " ( "
             + "     @icodcli, "
             + "     @fecha, "
             + "     @linea, "
             + "     @imagen, "
             + "     @descripcion, "
             + "     @fechaftp, "
             + "     @subidoftp, "
             + "     @ubicacion, "
             + "     @fechaconcepto, "
             + "     @lineaconcepto, "
             + "     @fase, "
             + "     @tipodocumento "
             + " ) "
 
             + " SET @idRetorno = SCOPE_IDENTITY() ";


            // Obtenemos el array de parámetros
            // y los de retorno.
            SqlParameter parRetorno = new SqlParameter();
            // The output parameter is passed alongside the shared list so that SET @idRetorno at
            // the end of the batch can fill it; its Value starts at 0 and is read once the call
            // returns.
            parRetorno.DbType = System.Data.DbType.Int32;
            parRetorno.ParameterName = "@idRetorno";
            parRetorno.Value = 0;
            parRetorno.Direction = System.Data.ParameterDirection.Output;

            //ejecución de la consulta
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, crearParametrosOporcuentasadjun(oporcuentasadjun), parRetorno);

            // Devolvemos el valor alojado en el parámetro por defecto de retorno.
            return Convert.ToInt32(parRetorno.Value);
        }

        /// <summary>
        /// Overwrites every column of the row with the entity's id, so fields left unset on the
        /// entity replace stored values; an id with no row updates nothing.
        /// </summary>
        public void actualizarOporcuentasadjun(string instancia, int numEmpresa, Modelo.Entidades.oporcuentasadjun oporcuentasadjun)
        {
            // Construimos el string de consulta.


            string consulta = @" "
            + " UPDATE [oporcuentasadjun] SET "
             + "     icodcli = @icodcli, "
             + "     fecha = @fecha, "
             + "     linea = @linea, "
             + "     imagen = @imagen, "
             + "     descripcion = @descripcion, "
             + "     fechaftp = @fechaftp, "
             + "     subidoftp = @subidoftp, "
             + "     ubicacion = @ubicacion, "
             + "     fechaconcepto = @fechaconcepto, "
             + "     lineaconcepto = @lineaconcepto, "
             + "     fase = @fase, "
             + "     tipodocumento = @tipodocumento "
             + " WHERE "
             + "     id = @id ";



            //ejecución de la consulta
            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, crearParametrosOporcuentasadjun(oporcuentasadjun));

        }

        /// <summary>
        /// Deletes the attachment with the given id; when none exists the statement affects zero
        /// rows and nothing else happens.
        /// </summary>
        public void eliminarOporcuentasadjun(string instancia, int numEmpresa, int id)
        {
            // Construimos el string de consulta.

            string consulta = @" "
            + " DELETE [oporcuentasadjun] "
            + " WHERE "
             + "     id = @id ";



            //Obtenemos los parámetros
            //Ejecutamos la consulta
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

        }

        /// <summary>
        /// id, icodcli, fecha and linea go through Convert, which throws on DBNull, so those
        /// columns must hold values; the remaining columns use the nullable helpers and may be
        /// NULL.
        /// </summary>
        private Modelo.Entidades.oporcuentasadjun getOporcuentasadjunFromDataRow(DataRow fila)
        {
            Modelo.Entidades.oporcuentasadjun oporcuentasadjun_ = new Modelo.Entidades.oporcuentasadjun();

            oporcuentasadjun_.id = Convert.ToInt32(fila["id"]);
            oporcuentasadjun_.icodcli = Convert.ToInt32(fila["icodcli"]);
            oporcuentasadjun_.fecha = Convert.ToDateTime(fila["fecha"]);
            oporcuentasadjun_.linea = Convert.ToInt32(fila["linea"]);
            oporcuentasadjun_.imagen = FactoriaConexionSqlServer.getNullableString(fila["imagen"]);
            oporcuentasadjun_.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            oporcuentasadjun_.fechaftp = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaftp"]);
            oporcuentasadjun_.subidoftp = FactoriaConexionSqlServer.getNullableShort(fila["subidoftp"]);
            oporcuentasadjun_.ubicacion = FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
            oporcuentasadjun_.fechaconcepto = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaconcepto"]);
            oporcuentasadjun_.lineaconcepto = FactoriaConexionSqlServer.getNullableInt(fila["lineaconcepto"]);
            oporcuentasadjun_.fase = FactoriaConexionSqlServer.getNullableString(fila["fase"]);
            oporcuentasadjun_.tipodocumento = FactoriaConexionSqlServer.getNullableString(fila["tipodocumento"]);


            return oporcuentasadjun_;
        }

        /// <summary>
        /// Returns the mapped attachment for id, or null when no row matches; SELECT * must return
        /// every column the mapper reads by name.
        /// </summary>
        public Modelo.Entidades.oporcuentasadjun buscarOporcuentasadjun(string instancia, int numEmpresa, int id)
        {

            string consulta = @" "
            + " SELECT * FROM [oporcuentasadjun] "
            + " WHERE "
             + "     id = @id ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);

            if (resultado.Rows.Count > 0)
            {
                // Only the first row is mapped, since id is expected to identify a single row.
                DataRow fila = resultado.Rows[0];
                return getOporcuentasadjunFromDataRow(fila);
            }


            return null;
        }

        #endregion

        #region oporcuentasdcto
        /// <summary>
        /// Same shape as the attachment builder: id is included for the UPDATE's WHERE, and the
        /// remaining entries match the insert and update columns one for one.
        /// </summary>
        private List<Modelo.DAOs.Factorias.Parametro> crearParametrosOporcuentasdcto(Modelo.Entidades.oporcuentasdcto oporcuentasdcto)
        {
            // Construimos el array de Parametro utilizado en la actualización y en la creación.       	
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", oporcuentasdcto.id));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", oporcuentasdcto.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fechaoportunidad", oporcuentasdcto.fechaoportunidad));
            parametros.Add(new Parametro(DbType.Int32, "linea", oporcuentasdcto.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fechadcto", oporcuentasdcto.fechadcto));
            parametros.Add(new Parametro(DbType.Int32, "lineadcto", oporcuentasdcto.lineadcto));
            parametros.Add(new Parametro(DbType.String, "titulo", oporcuentasdcto.titulo));
            parametros.Add(new Parametro(DbType.String, "nombrecarta", oporcuentasdcto.nombrecarta));
            parametros.Add(new Parametro(DbType.DateTime, "fechaftp", oporcuentasdcto.fechaftp));
            parametros.Add(new Parametro(DbType.Int16, "subidoftp", oporcuentasdcto.subidoftp));
            parametros.Add(new Parametro(DbType.Int16, "enviar", oporcuentasdcto.enviar));
            parametros.Add(new Parametro(DbType.String, "fase", oporcuentasdcto.fase));
            parametros.Add(new Parametro(DbType.String, "tipodocumento", oporcuentasdcto.tipodocumento));

            return parametros;
        }

        /// <summary>
        /// Inserts one document row and returns its new identity through the output parameter, in
        /// the same way as crearOporcuentasadjun.
        /// </summary>
        public int crearOporcuentasdcto(string instancia, int numEmpresa, Modelo.Entidades.oporcuentasdcto oporcuentasdcto)
        {
            // Construimos el string de consulta.


            string consulta = @" "
             + " INSERT INTO [oporcuentasdcto] " 
             + " ( "
             + "     icodcli, "
             + "     fechaoportunidad, "
             + "     linea, "
             + "     fechadcto, "
             + "     lineadcto, "
             + "     titulo, "
             + "     nombrecarta, "
             + "     fechaftp, "
             + "     subidoftp, "
             + "     enviar, "
             + "     fase, "
             + "     tipodocumento "
             + " ) "
             + " VALUES "
             + " ( "
             + "     @icodcli, "
             + "     @fechaoportunidad, "
             + "     @linea, "
             + "     @fechadcto, "
             + "     @lineadcto, "
             + "     @titulo, "
             + "     @nombrecarta, "
             + "     @fechaftp, "
             + "     @subidoftp, "
             + "     @enviar, "
             + "     @fase, "
             + "     @tipodocumento "
             + " ) "
 
             + " SET @idRetorno = SCOPE_IDENTITY() ";


            // Obtenemos el array de parámetros
            // y los de retorno.
            SqlParameter parRetorno = new SqlParameter();
            // Value starts at 0 and is replaced by the identity that SET @idRetorno assigns in the
            // batch.
            parRetorno.DbType = System.Data.DbType.Int32;
            parRetorno.ParameterName = "@idRetorno";
            parRetorno.Value = 0;
            parRetorno.Direction = System.Data.ParameterDirection.Output;

            //ejecución de la consulta
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, crearParametrosOporcuentasdcto(oporcuentasdcto), parRetorno);

            // Devolvemos el valor alojado en el parámetro por defecto de retorno.
            return Convert.ToInt32(parRetorno.Value);
        }

        /// <summary>
        /// Full overwrite by id, as in the attachment update: every listed column takes the
        /// entity's current value.
        /// </summary>
        public void actualizarOporcuentasdcto(string instancia, int numEmpresa, Modelo.Entidades.oporcuentasdcto oporcuentasdcto)
        {
            // Construimos el string de consulta.


            string consulta = @" "
            + " UPDATE [oporcuentasdcto] SET "
             + "     icodcli = @icodcli, "
             + "     fechaoportunidad = @fechaoportunidad, "
             + "     linea = @linea, "
             + "     fechadcto = @fechadcto, "
             + "     lineadcto = @lineadcto, "
             + "     titulo = @titulo, "
             + "     nombrecarta = @nombrecarta, "
             + "     fechaftp = @fechaftp, "
             + "     subidoftp = @subidoftp, "
             + "     enviar = @enviar, "
             + "     fase = @fase, "
             + "     tipodocumento = @tipodocumento "
             + " WHERE "
             + "     id = @id ";



            //ejecución de la consulta
            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, crearParametrosOporcuentasdcto(oporcuentasdcto));

        }

        /// <summary>
        /// Deletes the document with the given id; zero matching rows is not treated as an error.
        /// </summary>
        public void eliminarOporcuentasdcto(string instancia, int numEmpresa, int id)
        {
            // Construimos el string de consulta.

            string consulta = @" "
            + " DELETE [oporcuentasdcto] "
            + " WHERE "
             + "     id = @id ";



            //Obtenemos los parámetros
            //Ejecutamos la consulta
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        #endregion
    }
}
