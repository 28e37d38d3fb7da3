/*
 * Reads and writes chat conversations, their participant rows and their messages in SQL Server.
 * Every method resolves its connection from the instancia argument through
 * ObtenerConfiguracion.getConexionTablaComun, so all three tables are reached through that common
 * connection for the given instance. Single-row create, update, delete and find-by-id go through
 * GenericDao, either with the entity object or with a SqlFilter. Lookups that need joins,
 * subqueries or ordering run parameterized SQL through
 * FactoriaConexionSqlServer.ejecutarConsultaLectura and map the returned DataTable rows into
 * entities. The class keeps no state, so calls can be made in any order.
 */
using Modelo.FenbeNor.Entidades;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace Modelo.DAOs.BusquedaDao.BrimeTiaDao
{
    public class BrimeTiaDaoSqlServer
    {
        /// <summary>
        /// ChatConversaciones rows are written by handing the whole entity to GenericDao. The
        /// ChatUsuariosConversacion and ChatMensajes methods further down follow the same pattern.
        /// </summary>
        public void CrearChatconversaciones (string instancia, ChatConversaciones chatConversaciones)
        {
            GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(instancia), chatConversaciones);
        }

        public void ActualizarChatconversaciones (string instancia, ChatConversaciones chatConversaciones)
        {
            GenericDao.Actualizar(ObtenerConfiguracion.getConexionTablaComun(instancia), chatConversaciones);
        }

        public void EliminarChatconversaciones (string instancia, int id)
        {
            GenericDao.Eliminar<ChatConversaciones>(ObtenerConfiguracion.getConexionTablaComun(instancia), id);
        }

        public ChatConversaciones BuscarChatconversaciones (string instancia, int id)
        {
            // A filter with one condition matches the row whose id equals the argument; AND only
            // matters once a second condition is added, as in
            // BuscarChatUsuarioConversacionPorOperador.
            SqlFilter filter = new SqlFilter(OperadorLogico.AND);
            filter.Add("id", TipoComparacion.EQ, id, DbType.Int32);

            return GenericDao.GetFirst<ChatConversaciones>(ObtenerConfiguracion.getConexionTablaComun(instancia), filter);
        }

        /// <summary>
        /// The WHERE test on CU.codOpe throws away the unmatched left-join rows, so only
        /// conversations where the operator has a participant row come back. A conversation is
        /// listed once for each such row.
        /// </summary>
        public DataTable ObtenerChatsOperador(string instancia, int numEmpresa, Operador operador)
        {
            string sql = @"select  CC.id as idConversacion, cc.Nombre , cc.grupo from ChatConversaciones 
								CC left join ChatUsuariosConversacion CU 
								on CC.id = CU.idConversacion 
								where CU.codOpe = @codope";
            var parametros = new List<Parametro>()
            {
                new Parametro("codope", operador.CodOpe)
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, null);
        }

        /// <summary>
        /// Returns the other participants of a conversation, leaving out the operator given by
        /// codOpe.
        /// </summary>
        public List<OperadorChat> ObtenerUsuariosChat (string instancia, int codOpe, int idConversacion)
        {
            string sql = @"select CC.codope, o.operador from ChatUsuariosConversacion CC 
								left join operador o on cc.codope = o.codope
								where idConversacion = @idConversacion and cc.codope <> @codope";
            var parametros = new List<Parametro>()
            {
                new Parametro("codope", codOpe),
                new Parametro("idConversacion", idConversacion)
            };
            DataTable usuarios = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, null);
            // The codope value is unboxed with a direct cast, so the column must come back as an
            // int. When the left join finds no operador row, the name is DBNull and ToString turns
            // it into an empty string.
            return usuarios.Rows.Cast<DataRow>().Select(fila => new OperadorChat
            {
                Codope = (int)fila["codope"],
                NombreOperador = fila["operador"].ToString()
            }).ToList();
        }

        /// <summary>
        /// Looks for a non-group conversation (grupo = 0) in which both operators have participant
        /// rows. The c1.codope &lt;&gt; c2.codope join condition stops an operator from pairing
        /// with their own row.
        /// </summary>
        public int? ObtenerConversacionPrivadaUsuarios(string instancia, int codOpeOrigen, int codOpeDestinatario)
        {
            string sql = @"select cc.id 
								from chatusuariosConversacion c1 
								join chatusuariosConversacion c2 on  c1.idconversacion = c2.idconversacion and c1.codope <> c2.codope
								join chatconversaciones cc on cc.id = c1.idconversacion and cc.grupo = 0
								where c1.codope = @codOpeOrigen and c2.codope = @codOpeDestinatario";
            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro("codOpeOrigen", codOpeOrigen),
                new Parametro("codOpeDestinatario", codOpeDestinatario)
            };

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, null);
            // An id is returned only for exactly one match. No match gives null, and so do several
            // matches: if operators 5 and 9 share two private conversations, the result is null.
            if (resultado.Rows.Count == 1)
                return Convert.ToInt32(resultado.Rows[0][0]);
            return null;

        }

        public void CrearChatusuariosconversacion(string instancia, ChatUsuariosConversacion chatUsuariosConversacion)
        {
            GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(instancia), chatUsuariosConversacion);
        }
        public void ActualizarChatusuariosconversacion(string instancia,ChatUsuariosConversacion chatUsuariosConversacion)
        {
            GenericDao.Actualizar(ObtenerConfiguracion.getConexionTablaComun(instancia), chatUsuariosConversacion);
        }
        public void EliminarChatusuariosconversacion(string instancia, int id)
        {
            GenericDao.Eliminar<ChatUsuariosConversacion>(ObtenerConfiguracion.getConexionTablaComun(instancia), id);
        }
        public ChatUsuariosConversacion BuscarChatusuariosconversacion (string instancia, int id)
        {
            SqlFilter filter = new SqlFilter(OperadorLogico.AND);
            filter.Add("id", TipoComparacion.EQ, id, DbType.Int32);

            return GenericDao.GetFirst<ChatUsuariosConversacion>(ObtenerConfiguracion.getConexionTablaComun(instancia), filter);
        }

        /// <summary>
        /// Both conditions are ANDed, so this finds the participant row that links one operator to
        /// one conversation.
        /// </summary>
        public ChatUsuariosConversacion BuscarChatUsuarioConversacionPorOperador(string instancia , int idConversacion, int codOpe)
        {
            SqlFilter filter = new SqlFilter(OperadorLogico.AND);
            filter.Add("idConversacion", TipoComparacion.EQ, idConversacion, DbType.Int32);
            filter.Add("codOpe", TipoComparacion.EQ, codOpe, DbType.Int32);

            return GenericDao.GetFirst<ChatUsuariosConversacion>(ObtenerConfiguracion.getConexionTablaComun(instancia), filter);
        }

        public void CrearChatmensajes(string instancia, ChatMensajes chatMensajes)
        {
            GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(instancia), chatMensajes);
        }
        public void ActualizarChatmensajes(string instancia, ChatMensajes chatMensajes)
        {
            GenericDao.Actualizar(ObtenerConfiguracion.getConexionTablaComun(instancia), chatMensajes);
        }
        public void EliminarChatmensajes(string instancia,int id)
        {
            GenericDao.Eliminar<ChatMensajes>(ObtenerConfiguracion.getConexionTablaComun(instancia), id);
        }
        public ChatMensajes BuscarChatmensajes(string instancia,int id)
        {
            SqlFilter filter = new SqlFilter(OperadorLogico.AND);
            filter.Add("id", TipoComparacion.EQ, id, DbType.Int32);

            return GenericDao.GetFirst<ChatMensajes>(ObtenerConfiguracion.getConexionTablaComun(instancia), filter);
        }

        /// <summary>
        /// Ordering by id descending with top 1 takes the message with the highest id as the latest
        /// one. With no messages, the loop never runs and null is returned.
        /// </summary>
        public ChatMensajes ObtenerDatosUltimoMensajeChat(string instancia, int idConversacion)
        {
            string sql = "select top 1 * from ChatMensajes where idConversacion = @idConversacion order by id desc";
            var parametros = new List<Parametro>
            {
                new Parametro("idConversacion", idConversacion)
            };

            var tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, null);

            ChatMensajes fila = null;
            foreach (DataRow row in tabla.Rows)
            {
                fila = ChatMensajes.FromDataRow(row);
            }

            return fila;
        }

        /// <summary>
        /// The subquery takes the smallest idUltimoMensaje among the other participants, which is
        /// the message every one of them has reached. For example, values 40 and 55 select message
        /// 40. With no other participants, or only null values, the subquery yields null, no row
        /// matches and the method returns null.
        /// </summary>
        public ChatMensajes ObtenerUltimoMensajeLeidoConversacion(string instancia, int idConversacion, int codOpePropio)
        {
            string sql = @"select * from chatmensajes
								where id = (select min(idUltimoMensaje) from chatusuariosConversacion 
										where idConversacion = @idConversacion and codOpe <> @codOpePropio)";
            var parametros = new List<Parametro>
            {
                new Parametro("idConversacion", idConversacion),
                new Parametro("codOpePropio", codOpePropio)
            };

            var tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, null);

            ChatMensajes fila = null;
            // If several rows were read, the last one is the one kept.
            foreach (DataRow row in tabla.Rows)
            {
                fila = ChatMensajes.FromDataRow(row);
            }

            return fila;
        }

        /// <summary>
        /// Returns at most 200 messages, newest first, and passes codOpe to each row's mapping.
        /// With ids 1 to 300, idUltimoMensaje 0 gives 300 down to 101, and idUltimoMensaje 250
        /// gives 300 down to 251.
        /// </summary>
        public List<Mensaje> ObtenerMensajesConversacion(string instancia, int codOpe, int idConversacion, int idUltimoMensaje)
        {
            string sql = @"select top 200 CM.*, O.operador as nombreRemitente, CC.grupo from chatmensajes CM
								inner join ChatConversaciones CC on CM.idConversacion = CC.id
								left join operador O on CM.remitente = O.codOpe
								where idconversacion = @idconversacion ";
            // A value of 0 means no lower bound. Any other value keeps only messages newer than
            // that id.
            if (idUltimoMensaje != 0) { sql += " and CM.id > @idUltimoMensaje "; }
            // ORDER BY has to be appended after the optional filter so the SQL stays valid; it
            // also decides which 200 rows TOP keeps.
            sql += " order by CM.id desc ";
            // idUltimoMensaje is always sent, even when the SQL text does not reference it.
            var parametros = new List<Parametro>
            {
                new Parametro("idConversacion", idConversacion),
                new Parametro("idUltimoMensaje", idUltimoMensaje)
            };

            var tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, null);

            List<Mensaje> lista = new List<Mensaje>();
            foreach (DataRow dr in tabla.Rows)
            {
                lista.Add(Mensaje.FromDataRow(dr, codOpe));
            }

            return lista;
        }
    }
}
