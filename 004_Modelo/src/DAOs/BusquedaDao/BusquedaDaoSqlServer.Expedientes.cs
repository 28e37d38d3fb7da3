/*
 * Searches the actions (segexp rows) of one case file, identified by inumexp and iyear, applying
 * the filters that the actbusc object switches on. Each enabled filter appends an " AND ..."
 * fragment to condiciones and adds a parameter of the same name to parametros, so the two must be
 * kept in step when a filter is added. The company configuration is read first and decides which
 * optional columns and joins enter the SELECT. The finished text runs against the company
 * connection, and the rows come back as a DataTable ordered by dfechaact.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.DAOs.BusquedaDao
{
    public partial class BusquedaDaoSqlServer
    {
        /// <summary>
        /// Como obtenerActuacionesCliente, con las actuaciones (segexp) del expediente, en el orden indicado.
        /// </summary>
        public DataTable obtenerActuacionesExpediente(string instancia, int numEmpresa, int inumexp, int iyear, actbusc actbusc, Servicios.ServicioHistorial.ServicioHistorial.Orden orden)
        {
            // Read before the SQL is built, because verrefseg and bverusucreadoractu choose
            // columns and joins in consulta. It is fetched again on every call.
            Entidades.config config = ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            // These two are always bound because the fixed WHERE always uses them. Every other
            // parameter is added only together with its filter.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            // With no flag set this stays empty, and the query returns every action of the case
            // file. Each fragment starts with AND because it follows the fixed case-file
            // condition, and ends with a space so the next fragment or the ORDER BY does not run
            // into it.
            string condiciones = "";

            // Text filters wrap the value in % on both sides, so they match anywhere in the
            // column: "recurso" becomes "%recurso%". A % or _ typed by the user still acts as a
            // LIKE wildcard, and a null value gives "%%", which matches any non-null column.
            if (actbusc.bsactuacion)
            {
                condiciones += " AND sactuacion like @sactuacion ";
                parametros.Add(new Parametro(DbType.String, "sactuacion", "%" + actbusc.sactuacion + "%"));
            }

            // This tests the joined subusu table from the WHERE clause. Whenever it is set,
            // actions with no matching user are dropped, even though the join is a left join.
            if (actbusc.bicodsubusu)
            {
                condiciones += " AND subusu.icodsubusu = @codsubusu ";
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", Convert.ToInt32(actbusc.icodsubusu)));
            }
            
            // The tipoactuacion value is matched against column tipo, and the tipoplazo value
            // below against column tipoactu.
            if (actbusc.btipoactuacion)
            {
                condiciones += " AND segexp.tipo like @tipoactu ";
                parametros.Add(new Parametro(DbType.String, "tipoactu", "%" + actbusc.tipoactuacion + "%"));
            }
            
            if (actbusc.btipoplazo)
            {
                condiciones += " AND segexp.tipoactu like @tipoplazo ";
                parametros.Add(new Parametro(DbType.String, "tipoplazo", "%" + actbusc.tipoplazo + "%"));
            }
            
            // In date ranges, the flag turns the range on, and each end is added only when it has
            // a value, both inclusive. With only Desde set, just the lower bound applies. With the
            // flag on and both ends null, nothing is added.
            if (actbusc.bFechaAlta)
            {
                if (actbusc.fechaAltaDesde.HasValue)
                {
                    condiciones += " AND segexp.dfechanotificacion>=@fechaaltadesde ";
                    parametros.Add(new Parametro(DbType.DateTime,"fechaaltadesde", actbusc.fechaAltaDesde));
                }

                // The upper bound uses <=, so if stored values carry a time part, a Hasta value at
                // midnight leaves out later rows of that same day.
                if (actbusc.fechaAltaHasta.HasValue)
                {
                    condiciones += " AND segexp.dfechanotificacion<=@fechaaltahasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "fechaaltahasta", actbusc.fechaAltaHasta));
                }
            }
            
            // Same pattern on dfechaact, the action date. The range above uses dfechanotificacion.
            if (actbusc.bFechaAct)
            {
                if (actbusc.fechaActuDesde.HasValue)
                {
                    condiciones += " AND segexp.dfechaact>=@fechaactudesde ";
                    parametros.Add(new Parametro(DbType.DateTime, "fechaactudesde", actbusc.fechaActuDesde));
                }

                if (actbusc.fechaActuHasta.HasValue)
                {
                    condiciones += " AND segexp.dfechaact<=@fechaactuhasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "fechaactuhasta", actbusc.fechaActuHasta));
                }
            }
            
            // Unlike the text filters, this is an exact match on acturealizada, sent as a 16-bit
            // integer.
            if (actbusc.bEstado)
            {
                condiciones += " AND segexp.acturealizada = @estado ";
                parametros.Add(new Parametro(DbType.Int16, "estado", actbusc.estado));
            }
            
            // The custom text fields campo1 to campo18 repeat the contains pattern, each with its
            // own flag, column and parameter.
            if (actbusc.bCampo1)
            {
                condiciones += " AND segexp.campo1 like @campo1 ";
                parametros.Add(new Parametro(DbType.String, "campo1", "%" + actbusc.campo1 + "%"));
            }

            // All parameter names are distinct, so any mix of fragments can share the single
            // condiciones string and parameter list.
            if (actbusc.bCampo2)
            {
                condiciones += " AND segexp.campo2 like @campo2 ";
                parametros.Add(new Parametro(DbType.String, "campo2", "%" + actbusc.campo2 + "%"));
            }

            if (actbusc.bCampo3)
            {
                condiciones += " AND segexp.campo3 like @campo3 ";
                parametros.Add(new Parametro(DbType.String, "campo3", "%" + actbusc.campo3 + "%"));
            }

            if (actbusc.bCampo4)
            {
                condiciones += " AND segexp.campo4 like @campo4 ";
                parametros.Add(new Parametro(DbType.String, "campo4", "%" + actbusc.campo4 + "%"));
            }

            if (actbusc.bCampo5)
            {
                condiciones += " AND segexp.campo5 like @campo5 ";
                parametros.Add(new Parametro(DbType.String, "campo5", "%" + actbusc.campo5 + "%"));
            }

            if (actbusc.bCampo6)
            {
                condiciones += " AND segexp.campo6 like @campo6 ";
                parametros.Add(new Parametro(DbType.String, "campo6", "%" + actbusc.campo6 + "%"));
            }

            if (actbusc.bCampo7)
            {
                condiciones += " AND segexp.campo7 like @campo7 ";
                parametros.Add(new Parametro(DbType.String, "campo7", "%" + actbusc.campo7 + "%"));
            }

            if (actbusc.bCampo8)
            {
                condiciones += " AND segexp.campo8 like @campo8 ";
                parametros.Add(new Parametro(DbType.String, "campo8", "%" + actbusc.campo8 + "%"));
            }

            if (actbusc.bCampo9)
            {
                condiciones += " AND segexp.campo9 like @campo9 ";
                parametros.Add(new Parametro(DbType.String, "campo9", "%" + actbusc.campo9 + "%"));
            }

            if (actbusc.bCampo10)
            {
                condiciones += " AND segexp.campo10 like @campo10 ";
                parametros.Add(new Parametro(DbType.String, "campo10", "%" + actbusc.campo10 + "%"));
            }

            if (actbusc.bCampo11)
            {
                condiciones += " AND segexp.campo11 like @campo11 ";
                parametros.Add(new Parametro(DbType.String, "campo11", "%" + actbusc.campo11 + "%"));
            }

            if (actbusc.bCampo12)
            {
                condiciones += " AND segexp.campo12 like @campo12 ";
                parametros.Add(new Parametro(DbType.String, "campo12", "%" + actbusc.campo12 + "%"));
            }

            if (actbusc.bCampo13)
            {
                condiciones += " AND segexp.campo13 like @campo13 ";
                parametros.Add(new Parametro(DbType.String, "campo13", "%" + actbusc.campo13 + "%"));
            }

            if (actbusc.bCampo14)
            {
                condiciones += " AND segexp.campo14 like @campo14 ";
                parametros.Add(new Parametro(DbType.String, "campo14", "%" + actbusc.campo14 + "%"));
            }

            if (actbusc.bCampo15)
            {
                condiciones += " AND segexp.campo15 like @campo15 ";
                parametros.Add(new Parametro(DbType.String, "campo15", "%" + actbusc.campo15 + "%"));
            }

            if (actbusc.bCampo16)
            {
                condiciones += " AND segexp.campo16 like @campo16 ";
                parametros.Add(new Parametro(DbType.String, "campo16", "%" + actbusc.campo16 + "%"));
            }

            if (actbusc.bCampo17)
            {
                condiciones += " AND segexp.campo17 like @campo17 ";
                parametros.Add(new Parametro(DbType.String, "campo17", "%" + actbusc.campo17 + "%"));
            }

            if (actbusc.bCampo18)
            {
                condiciones += " AND segexp.campo18 like @campo18 ";
                parametros.Add(new Parametro(DbType.String, "campo18", "%" + actbusc.campo18 + "%"));
            }

            // The custom date fields campofecha1 to campofecha12 repeat the range pattern, with
            // each end bounded independently.
            if (actbusc.bCampoFecha1)
            {
                if (actbusc.campoFecha1Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha1>=@campofecha1desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha1desde", actbusc.campoFecha1Desde));
                }

                if (actbusc.campoFecha1Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha1<=@campofecha1hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha1hasta", actbusc.campoFecha1Hasta));
                }
            }
            
            if (actbusc.bCampoFecha2)
            {
                if (actbusc.campoFecha2Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha2>=@campofecha2desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha2desde", actbusc.campoFecha2Desde));
                }

                if (actbusc.campoFecha2Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha2<=@campofecha2hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha2hasta", actbusc.campoFecha2Hasta));
                }
            }
            
            if (actbusc.bCampoFecha3)
            {
                if (actbusc.campoFecha3Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha3>=@campofecha3desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha3desde", actbusc.campoFecha3Desde));
                }

                if (actbusc.campoFecha3Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha3<=@campofecha3hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha3hasta", actbusc.campoFecha3Hasta));
                }
            }
            
            if (actbusc.bCampoFecha4)
            {
                if (actbusc.campoFecha4Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha4>=@campofecha4desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha4desde", actbusc.campoFecha4Desde));
                }

                if (actbusc.campoFecha4Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha4<=@campofecha4hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha4hasta", actbusc.campoFecha4Hasta));
                }
            }

            if (actbusc.bCampoFecha5)
            {
                if (actbusc.campoFecha5Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha5>=@campofecha5desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha5desde", actbusc.campoFecha5Desde));
                }

                if (actbusc.campoFecha5Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha5<=@campofecha5hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha5hasta", actbusc.campoFecha5Hasta));
                }
            }
            
            if (actbusc.bCampoFecha6)
            {
                if (actbusc.campoFecha6Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha6>=@campofecha6desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha6desde", actbusc.campoFecha6Desde));
                }

                if (actbusc.campoFecha6Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha6<=@campofecha6hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha6hasta", actbusc.campoFecha6Hasta));
                }
            }

            if (actbusc.bCampoFecha7)
            {
                if (actbusc.campoFecha7Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha7>=@campofecha7desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha7desde", actbusc.campoFecha7Desde));
                }

                if (actbusc.campoFecha7Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha7<=@campofecha7hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha7hasta", actbusc.campoFecha7Hasta));
                }
            }
            
            if (actbusc.bCampoFecha8)
            {
                if (actbusc.campoFecha8Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha8>=@campofecha8desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha8desde", actbusc.campoFecha8Desde));
                }

                if (actbusc.campoFecha8Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha8<=@campofecha8hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha8hasta", actbusc.campoFecha8Hasta));
                }
            }
            
            if (actbusc.bCampoFecha9)
            {
                if (actbusc.campoFecha9Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha9>=@campofecha9desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha9desde", actbusc.campoFecha9Desde));
                }

                if (actbusc.campoFecha9Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha9<=@campofecha9hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha9hasta", actbusc.campoFecha9Hasta));
                }
            }

            // Two-digit names such as campofecha10desde are whole parameter names in their own
            // right and do not clash with campofecha1desde.
            if (actbusc.bCampoFecha10)
            {
                if (actbusc.campoFecha10Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha10>=@campofecha10desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha10desde", actbusc.campoFecha10Desde));
                }

                if (actbusc.campoFecha10Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha10<=@campofecha10hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha10hasta", actbusc.campoFecha10Hasta));
                }
            }

            if (actbusc.bCampoFecha11)
            {
                if (actbusc.campoFecha11Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha11>=@campofecha11desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha11desde", actbusc.campoFecha11Desde));
                }

                if (actbusc.campoFecha11Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha11<=@campofecha11hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha11hasta", actbusc.campoFecha11Hasta));
                }
            }

            // This is the last filter. condiciones is now complete and goes between the fixed
            // WHERE and the ORDER BY.
            if (actbusc.bCampoFecha12)
            {
                if (actbusc.campoFecha12Desde.HasValue)
                {
                    condiciones += " AND segexp.campofecha12>=@campofecha12desde ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha12desde", actbusc.campoFecha12Desde));
                }

                if (actbusc.campoFecha12Hasta.HasValue)
                {
                    condiciones += " AND segexp.campofecha12<=@campofecha12hasta ";
                    parametros.Add(new Parametro(DbType.DateTime, "campofecha12hasta", actbusc.campoFecha12Hasta));
                }
            }

            // fact is 1 when facturado is above zero and 0 otherwise, and oportunidad is always
            // null. When verrefseg is 1, both the referencia column and the join to actuaci are
            // added, and the two tests must stay equal because the column needs the join. With
            // bverusucreadoractu set, nomsubusucre shows 'DESPACHO' for subusucre 0 and otherwise
            // the creator's name through a second subusu join aliased sbcre. Left joins keep
            // actions with no matching user, whose usuario is then null. The text from orden comes
            // right after dfechaact.
            string consulta = "select segexp.inumexp as codigo, segexp.iyear, segexp.dfechaact, segexp.dfechanotificacion, " +
                "segexp.linea, segexp.sactuacion, segexp.fecharealizacion, segexp.tiempo, " +
                "segexp.tiempoprevisto, segexp.precio, segexp.horainiact, segexp.horafinact, " +
                "segexp.tipoactu, segexp.tipo, segexp.dfechaavi, segexp.preciocoste, segexp.acturealizada, " +
                "segexp.notas, segexp.notas2, segexp.notas3, segexp.notas4, segexp.notas5, segexp.notas6, " +
                "segexp.alertas, segexp.facturable, segexp.agenda, segexp.publicar, segexp.campo1, " +
                "segexp.campo2, segexp.campo3, segexp.campo4, segexp.campo5, segexp.campo6, " +
                "segexp.campo7, segexp.campo8, segexp.campo9, segexp.campo10, segexp.campo11, " +
                "segexp.campo12, segexp.campo13, segexp.campo14, segexp.campo15, segexp.campo16, " +
                "segexp.campo17, segexp.campo18, segexp.campofecha1, segexp.campofecha2, segexp.campofecha3, " +
                "segexp.campofecha4, segexp.campofecha5, segexp.campofecha6, segexp.campofecha7, segexp.campofecha8, " +
                "segexp.campofecha9, segexp.campofecha10, segexp.campofecha11, segexp.campofecha12, segexp.numfactura, " +
                "segexp.yearfact, " + 
                "CASE WHEN (facturado > 0) THEN 1 ELSE 0 END as fact, " +
                "subusu.nombre as usuario, segexp.tipoplantrabajo, " +
                "segexp.estado, segexp.estado2, segexp.estado3, segexp.estado4, segexp.estado5, " +
                "segexp.estado6, segexp.estado7, segexp.estado8, segexp.estado9, segexp.estado10, " +
                "segexp.estado11, segexp.estado12, " +
                (config.verrefseg == 1 ? "actuaci.referencia, " : "") +
                "null as oportunidad, " +
                "segexp.linea_per, segexp.backcolor, segexp.cancelada, segexp.motivocancelacion " +
                ((config.bverusucreadoractu) ? " , case when segexp.subusucre = 0 then 'DESPACHO' else sbcre.nombre end as nomsubusucre " : " ") +
                "from segexp left join subusu on segexp.subusu = subusu.icodsubusu " +
                ((config.bverusucreadoractu)?" left join subusu sbcre on sbcre.icodsubusu=segexp.subusucre ":" ") +
                ((config.verrefseg == 1) ? " left join actuaci on actuaci.codigo=segexp.icodigoactupredef " : " ") +
                "where segexp.inumexp = @inumexp and segexp.iyear = @iyear " +
                condiciones +
                "order by segexp.dfechaact " + orden.ToDescription();

            List<string> listaCamposPersonalizados = new List<string>();

            // Runs the query on the company connection and returns the rows as read.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa),consulta,parametros, listaCamposPersonalizados);
        }
    }
}
