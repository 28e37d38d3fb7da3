/*
 * Builds parameterised SQL filter text and runs the query that lists one client's actions, the
 * rows of segcli, with optional filters. ConstruirCondicionesPerfil turns a list of profile fields
 * into a condition string paired with its parameter list. It reads each field's value by
 * reflection from the search object. obtenerActuacionesCliente reads the company configuration and
 * appends an AND clause plus a matching Parametro for each enabled filter in actbusc. It then
 * assembles a select whose extra columns and joins depend on configuration flags, and hands text
 * and parameters to the connection factory, returning the resulting DataTable. CreaCondicion joins
 * condition fragments, opening the first with WHERE and the rest with AND; none of the methods
 * share fields or state.
 */
namespace Modelo.DAOs.BusquedaDao
{
    using System.Collections.Generic; using System.Data; using System.Linq;
    using System;
    using Modelo.Entidades; using Modelo.Configuracion; using static Modelo.Factorias.Servicios;
    using Modelo.DAOs.Factorias;

    public partial class BusquedaDaoSqlServer
    {
        /// <summary>
        /// For each profile field, finds the property on param whose name is the field's nombre in
        /// lower case and reads its value, then adds conditions according to the field's type.
        /// Every condition begins with " and ", so the returned text can only follow a WHERE clause
        /// that already holds a condition.
        /// </summary>
        private KeyValuePair<string,List<Parametro>> ConstruirCondicionesPerfil(clibusc param, List<Entidades.campoPerfil> listaCamposPerfil)
        {
            // Starts empty, so an empty profile list yields an empty condition and an empty
            // parameter list.
            string condicionPerfil = "";
            List<Parametro> listaParametros = new List<Parametro>();

            //recorremos los campos del perfil
            foreach (Entidades.campoPerfil campoPerfil in listaCamposPerfil)
            {
                //obtenemos el valor del parámetro de ese campo perfil
                System.Reflection.PropertyInfo pi = param.GetType().GetProperty(campoPerfil.nombre.ToLower());

                //si el campo es de tipo fecha
                if (campoPerfil.Tipo == Entidades.campoPerfil.TipoCampo.Fecha)
                {
                    //obtenemos el valor como un array separado por guiones [fechaDesde-fechaHasta]
                    string valCadena = pi.GetValue(param, null).ToString();
                    // A date field carries its range as "from-to". For example, "A-B" splits to
                    // ["A","B"], "A-" to ["A",""], "-B" to ["","B"] and "A" to just ["A"]. Only
                    // the first two pieces are read.
                    string[] valores = valCadena.Split('-');

                    // An empty first piece means no lower bound. The comparison is a strict
                    // greater-than, so a row equal to the bound is not returned.
                    if (valores[0] != "")
                    {
                        // The column is named by the field's id in brackets, and the parameter
                        // name is the id plus "_desde". For an id of 7 this gives " and [7] >
                        // @7_desde".
                        condicionPerfil += " and [" + campoPerfil.id + "] > @" + campoPerfil.id + "_desde";
                        listaParametros.Add(new Parametro(DbType.String, campoPerfil.id.ToString() + "_desde", valores[0]));
                    }
                    // The length check keeps a value without a hyphen from indexing past the
                    // array, and an empty second piece means no upper bound. This bound is also
                    // exclusive.
                    if (valores.Count() > 1 && (!string.IsNullOrEmpty(valores[1])))
                    {
                        condicionPerfil += " and [" + campoPerfil.id + "] < @" + campoPerfil.id + "_hasta";
                        listaParametros.Add(new Parametro(DbType.String, campoPerfil.id.ToString() + "_hasta", valores[1]));
                    }
                }
                else if (campoPerfil.Tipo == Entidades.campoPerfil.TipoCampo.SeleccionMultiple)
                {
                    //obtenemos el valor como un array separado por puntos y coma [valor1;valor2]
                    string[] valores = pi.GetValue(param, null).ToString().Split(';');
                    
                    // The counter gives each selected value its own parameter name. For nombre
                    // "zona" and value "a;b", it produces @zona0 and @zona1.
                    int i = 0;
                    //construimos la condicion para cada valor
                    foreach (string val in valores)
                    {
                        // Each value is joined with AND, so a row must contain every selected
                        // value as a substring of the column. This branch names the column through
                        // the "perfil" alias and CampoComboValores, and names parameters from
                        // nombre rather than id, so the surrounding query needs a table aliased
                        // perfil.
                        condicionPerfil += " and perfil." + campoPerfil.CampoComboValores + " like @" + campoPerfil.nombre + i;
                        // An empty piece, such as one from a trailing ';', becomes "%%". That
                        // pattern matches any non-null value.
                        listaParametros.Add(new Parametro(DbType.String, campoPerfil.nombre + i, "%" + val + "%"));
                        i++;
                    }
                }
                else
                {
                    // Any other field type becomes a contains match on the property's ToString()
                    // value, with the parameter named after the field's id.
                    condicionPerfil += " and [" + campoPerfil.id + "] like @" + campoPerfil.id;
                    listaParametros.Add(new Parametro(DbType.String, campoPerfil.id.ToString(), "%" + pi.GetValue(param, null).ToString() + "%"));
                }
            }

            // Key is the condition text and Value the parameters. Each @name in the text has
            // exactly one entry in the list.
            return new KeyValuePair<string,List<Parametro>>(condicionPerfil,listaParametros);
        }

        /// <summary>
        /// Returns segcli rows for client icodcli, newest dfechaact first. Each b-prefixed flag in
        /// actbusc switches its filter on; when a flag is false its value is ignored, even if set.
        /// Text filters use LIKE with the value wrapped in '%'. Date filters add an inclusive &gt;=
        /// or &lt;= only for bounds that HasValue, so a date flag set with both bounds null adds
        /// nothing.
        /// </summary>
        public DataTable obtenerActuacionesCliente(string instancia,int numEmpresa, int icodcli, actbusc actbusc)
        {
            // The configuration is read before the query is built because verrefseg and
            // bverusucreadoractu decide which extra columns and joins the select includes.
            Entidades.config config = ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            List<Parametro> parametros = new List<Parametro>();
            // The client code is always bound, and the WHERE clause starts with it. That lets
            // every optional condition below begin with AND.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            // Each fragment starts with " AND " and ends with a space, so fragments join directly
            // after the client condition and before "order by".
            string condiciones = "";

            if (actbusc.bsactuacion)
            {
                condiciones += " AND sactuacion like @sactuacion ";
                // The '%' on both sides gives a contains match; for example, "abc" matches
                // "xabcx".
                parametros.Add(new Parametro(DbType.String, "sactuacion", "%" + actbusc.sactuacion + "%"));
            }

            if (actbusc.bicodsubusu)
            {
                // The condition tests the left-joined subusu table, so when this filter is on,
                // actions with no matching user row are excluded because the NULL never equals the
                // parameter.
                condiciones += " AND subusu.icodsubusu = @codsubusu ";
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", Convert.ToInt32(actbusc.icodsubusu)));
            }
            
            if (actbusc.btipoactuacion)
            {
                // The parameter named tipoactu binds to column segcli.tipo, while the plazo filter
                // below targets column segcli.tipoactu. The column names are the ones the query
                // uses.
                condiciones += " AND segcli.tipo like @tipoactu ";
                parametros.Add(new Parametro(DbType.String, "tipoactu", "%" + actbusc.tipoactuacion + "%"));
            }
            
            if (actbusc.btipoplazo)
            {
                condiciones += " AND segcli.tipoactu like @tipoplazo ";
                parametros.Add(new Parametro(DbType.String, "tipoplazo", "%" + actbusc.tipoplazo + "%"));
            }
            
            // The registration-date range applies to dfechanotificacion; each bound is added on
            // its own.
            if (actbusc.bFechaAlta)
            {
                if (actbusc.fechaAltaDesde.HasValue)
                {
                    condiciones += " AND segcli.dfechanotificacion>=@fechaaltadesde ";
                    parametros.Add(new Parametro(DbType.DateTime,"fechaaltadesde", actbusc.fechaAltaDesde));
                }

                if (actbusc.fechaAltaHasta.HasValue)
                {
                    condiciones += " AND segcli.dfechanotificacion<=@fechaaltahasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "fechaaltahasta", actbusc.fechaAltaHasta));
                }
            }
            
            // The action-date range applies to dfechaact, the same column the results are ordered
            // by.
            if (actbusc.bFechaAct)
            {
                if (actbusc.fechaActuDesde.HasValue)
                {
                    condiciones += " AND segcli.dfechaact>=@fechaactudesde ";
                    parametros.Add(new Parametro(DbType.DateTime, "fechaactudesde", actbusc.fechaActuDesde));
                }

                if (actbusc.fechaActuHasta.HasValue)
                {
                    condiciones += " AND segcli.dfechaact<=@fechaactuhasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "fechaactuhasta", actbusc.fechaActuHasta));
                }
            }
            
            if (actbusc.bEstado)
            {
                // estado is bound as Int16 and compared with acturealizada for exact equality, not
                // LIKE.
                condiciones += " AND segcli.acturealizada = @estado ";
                parametros.Add(new Parametro(DbType.Int16, "estado", actbusc.estado));
            }
            
            // campo1 to campo18 all follow one pattern: the flag enables a contains match on the
            // same-named segcli column. Each parameter is named after its column, so no two
            // filters share a name.
            if (actbusc.bCampo1)
            {
                condiciones += " AND segcli.campo1 like @campo1 ";
                parametros.Add(new Parametro(DbType.String, "campo1", "%" + actbusc.campo1 + "%"));
            }

            if (actbusc.bCampo2)
            {
                condiciones += " AND segcli.campo2 like @campo2 ";
                parametros.Add(new Parametro(DbType.String, "campo2", "%" + actbusc.campo2 + "%"));
            }

            if (actbusc.bCampo3)
            {
                condiciones += " AND segcli.campo3 like @campo3 ";
                parametros.Add(new Parametro(DbType.String, "campo3", "%" + actbusc.campo3 + "%"));
            }

            if (actbusc.bCampo4)
            {
                condiciones += " AND segcli.campo4 like @campo4 ";
                parametros.Add(new Parametro(DbType.String, "campo4", "%" + actbusc.campo4 + "%"));
            }

            if (actbusc.bCampo5)
            {
                condiciones += " AND segcli.campo5 like @campo5 ";
                parametros.Add(new Parametro(DbType.String, "campo5", "%" + actbusc.campo5 + "%"));
            }

            if (actbusc.bCampo6)
            {
                condiciones += " AND segcli.campo6 like @campo6 ";
                parametros.Add(new Parametro(DbType.String, "campo6", "%" + actbusc.campo6 + "%"));
            }

            if (actbusc.bCampo7)
            {
                condiciones += " AND segcli.campo7 like @campo7 ";
                parametros.Add(new Parametro(DbType.String, "campo7", "%" + actbusc.campo7 + "%"));
            }

            if (actbusc.bCampo8)
            {
                condiciones += " AND segcli.campo8 like @campo8 ";
                parametros.Add(new Parametro(DbType.String, "campo8", "%" + actbusc.campo8 + "%"));
            }

            if (actbusc.bCampo9)
            {
                condiciones += " AND segcli.campo9 like @campo9 ";
                parametros.Add(new Parametro(DbType.String, "campo9", "%" + actbusc.campo9 + "%"));
            }

            if (actbusc.bCampo10)
            {
                condiciones += " AND segcli.campo10 like @campo10 ";
                parametros.Add(new Parametro(DbType.String, "campo10", "%" + actbusc.campo10 + "%"));
            }

            if (actbusc.bCampo11)
            {
                condiciones += " AND segcli.campo11 like @campo11 ";
                parametros.Add(new Parametro(DbType.String, "campo11", "%" + actbusc.campo11 + "%"));
            }

            if (actbusc.bCampo12)
            {
                condiciones += " AND segcli.campo12 like @campo12 ";
                parametros.Add(new Parametro(DbType.String, "campo12", "%" + actbusc.campo12 + "%"));
            }

            if (actbusc.bCampo13)
            {
                condiciones += " AND segcli.campo13 like @campo13 ";
                parametros.Add(new Parametro(DbType.String, "campo13", "%" + actbusc.campo13 + "%"));
            }

            if (actbusc.bCampo14)
            {
                condiciones += " AND segcli.campo14 like @campo14 ";
                parametros.Add(new Parametro(DbType.String, "campo14", "%" + actbusc.campo14 + "%"));
            }

            if (actbusc.bCampo15)
            {
                condiciones += " AND segcli.campo15 like @campo15 ";
                parametros.Add(new Parametro(DbType.String, "campo15", "%" + actbusc.campo15 + "%"));
            }

            if (actbusc.bCampo16)
            {
                condiciones += " AND segcli.campo16 like @campo16 ";
                parametros.Add(new Parametro(DbType.String, "campo16", "%" + actbusc.campo16 + "%"));
            }

            if (actbusc.bCampo17)
            {
                condiciones += " AND segcli.campo17 like @campo17 ";
                parametros.Add(new Parametro(DbType.String, "campo17", "%" + actbusc.campo17 + "%"));
            }

            if (actbusc.bCampo18)
            {
                condiciones += " AND segcli.campo18 like @campo18 ";
                parametros.Add(new Parametro(DbType.String, "campo18", "%" + actbusc.campo18 + "%"));
            }

            // campofecha1 to campofecha12 repeat the inclusive range pattern, with parameters
            // named after the column plus "desde" or "hasta".
            if (actbusc.bCampoFecha1)
            {
                if (actbusc.campoFecha1Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha1>=@campofecha1desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha1desde", actbusc.campoFecha1Desde));
                }

                if (actbusc.campoFecha1Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha1<=@campofecha1hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha1hasta", actbusc.campoFecha1Hasta));
                }
            }
            
            if (actbusc.bCampoFecha2)
            {
                if (actbusc.campoFecha2Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha2>=@campofecha2desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha2desde", actbusc.campoFecha2Desde));
                }

                if (actbusc.campoFecha2Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha2<=@campofecha2hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha2hasta", actbusc.campoFecha2Hasta));
                }
            }
            
            if (actbusc.bCampoFecha3)
            {
                if (actbusc.campoFecha3Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha3>=@campofecha3desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha3desde", actbusc.campoFecha3Desde));
                }

                if (actbusc.campoFecha3Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha3<=@campofecha3hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha3hasta", actbusc.campoFecha3Hasta));
                }
            }
            
            if (actbusc.bCampoFecha4)
            {
                if (actbusc.campoFecha4Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha4>=@campofecha4desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha4desde", actbusc.campoFecha4Desde));
                }

                if (actbusc.campoFecha4Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha4<=@campofecha4hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha4hasta", actbusc.campoFecha4Hasta));
                }
            }

            if (actbusc.bCampoFecha5)
            {
                if (actbusc.campoFecha5Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha5>=@campofecha5desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha5desde", actbusc.campoFecha5Desde));
                }

                if (actbusc.campoFecha5Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha5<=@campofecha5hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha5hasta", actbusc.campoFecha5Hasta));
                }
            }
            
            if (actbusc.bCampoFecha6)
            {
                if (actbusc.campoFecha6Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha6>=@campofecha6desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha6desde", actbusc.campoFecha6Desde));
                }

                if (actbusc.campoFecha6Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha6<=@campofecha6hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha6hasta", actbusc.campoFecha6Hasta));
                }
            }

            if (actbusc.bCampoFecha7)
            {
                if (actbusc.campoFecha7Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha7>=@campofecha7desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha7desde", actbusc.campoFecha7Desde));
                }

                if (actbusc.campoFecha7Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha7<=@campofecha7hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha7hasta", actbusc.campoFecha7Hasta));
                }
            }
            
            if (actbusc.bCampoFecha8)
            {
                if (actbusc.campoFecha8Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha8>=@campofecha8desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha8desde", actbusc.campoFecha8Desde));
                }

                if (actbusc.campoFecha8Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha8<=@campofecha8hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha8hasta", actbusc.campoFecha8Hasta));
                }
            }
            
            if (actbusc.bCampoFecha9)
            {
                if (actbusc.campoFecha9Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha9>=@campofecha9desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha9desde", actbusc.campoFecha9Desde));
                }

                if (actbusc.campoFecha9Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha9<=@campofecha9hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha9hasta", actbusc.campoFecha9Hasta));
                }
            }

            if (actbusc.bCampoFecha10)
            {
                if (actbusc.campoFecha10Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha10>=@campofecha10desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha10desde", actbusc.campoFecha10Desde));
                }

                if (actbusc.campoFecha10Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha10<=@campofecha10hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha10hasta", actbusc.campoFecha10Hasta));
                }
            }

            if (actbusc.bCampoFecha11)
            {
                if (actbusc.campoFecha11Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha11>=@campofecha11desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha11desde", actbusc.campoFecha11Desde));
                }

                if (actbusc.campoFecha11Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha11<=@campofecha11hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha11hasta", actbusc.campoFecha11Hasta));
                }
            }

            if (actbusc.bCampoFecha12)
            {
                if (actbusc.campoFecha12Desde.HasValue)
                {
                    condiciones += " AND segcli.campofecha12>=@campofecha12desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha12desde", actbusc.campoFecha12Desde));
                }

                if (actbusc.campoFecha12Hasta.HasValue)
                {
                    condiciones += " AND segcli.campofecha12<=@campofecha12hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha12hasta", actbusc.campoFecha12Hasta));
                }
            }

            // fact is 1 when facturado is greater than zero and 0 otherwise, including when
            // facturado is NULL. verrefseg equal to 1 adds both the actuaci.referencia column and
            // the left join on actuaci; the two must change together because the column uses that
            // alias. bverusucreadoractu adds nomsubusucre, which is 'DESPACHO' when subusucre is 0
            // and otherwise the creator's name taken through a second subusu join aliased sbcre.
            // Every optional piece supplies its own surrounding spaces so tokens do not run
            // together, and oportunidad is always returned as null.
            string consulta = "select segcli.icodcli as codigo, segcli.dfechaact, segcli.dfechanotificacion, " +
                "segcli.linea, segcli.sactuacion, segcli.fecharealizacion, segcli.tiempo, " +
                "segcli.tiempoprevisto, segcli.precio, segcli.horainiact, segcli.horafinact, " +
                "segcli.tipoactu, segcli.tipo, segcli.dfechaavi, segcli.preciocoste, segcli.acturealizada, " +
                "segcli.notas, segcli.notas2, segcli.notas3, segcli.notas4, segcli.notas5, segcli.notas6, " +
                "segcli.alertas, segcli.facturable, segcli.agenda, segcli.publicar, segcli.campo1, " +
                "segcli.campo2, segcli.campo3, segcli.campo4, segcli.campo5, segcli.campo6, " +
                "segcli.campo7, segcli.campo8, segcli.campo9, segcli.campo10, segcli.campo11, " +
                "segcli.campo12, segcli.campo13, segcli.campo14, segcli.campo15, segcli.campo16, " +
                "segcli.campo17, segcli.campo18, segcli.campofecha1, segcli.campofecha2, segcli.campofecha3, " +
                "segcli.campofecha4, segcli.campofecha5, segcli.campofecha6, segcli.campofecha7, segcli.campofecha8, " +
                "segcli.campofecha9, segcli.campofecha10, segcli.campofecha11, segcli.campofecha12, segcli.numfactura, " +
                "segcli.yearfact, " + 
                "CASE WHEN (facturado > 0) THEN 1 ELSE 0 END as fact, " +
                "subusu.nombre as usuario, segcli.tipoplantrabajo, " +
                "segcli.estado, segcli.estado2, segcli.estado3, segcli.estado4, segcli.estado5, " +
                "segcli.estado6, segcli.estado7, segcli.estado8, segcli.estado9, segcli.estado10, " +
                "segcli.estado11, segcli.estado12, " +
                (config.verrefseg == 1 ? "actuaci.referencia, " : "") +
                "null as oportunidad, " +
                "segcli.linea_per, segcli.backcolor, segcli.cancelada, segcli.motivocancelacion " +
                ((config.bverusucreadoractu) ? " , case when segcli.subusucre = 0 then 'DESPACHO' else sbcre.nombre end as nomsubusucre " : " ") +
                "from segcli left join subusu on segcli.subusu = subusu.icodsubusu " +
                ((config.bverusucreadoractu)?" left join subusu sbcre on sbcre.icodsubusu=segcli.subusucre ":" ") +
                ((config.verrefseg == 1) ? " left join actuaci on actuaci.codigo=segcli.icodigoactupredef " : " ") +
                "where segcli.icodcli = @icodcli " +
                condiciones +
                "order by segcli.dfechaact desc";

            List<string> listaCamposPersonalizados = new List<string>();

            // The connection is fetched for the same instancia and numEmpresa as the
            // configuration, so the query runs against the company whose settings shaped it. The
            // parameter list holds every @name the text uses.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa),consulta,parametros, listaCamposPersonalizados);
        }

        /// <summary>
        /// Adds one condition to an accumulated clause, using an empty string to mean no condition
        /// yet. For example, ("", "a=1") gives " WHERE a=1", and passing that back with "b=2" gives
        /// " WHERE a=1 AND b=2".
        /// </summary>
        private string CreaCondicion(string cond, string nueva)
        {
            if (cond != "") cond += " AND ";
            else cond += " WHERE ";
            cond += nueva;
            return cond;
        }
    }
}
