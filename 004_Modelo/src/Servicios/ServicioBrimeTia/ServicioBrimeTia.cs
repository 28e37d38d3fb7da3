/*
 * Provides chat between operators: it reads and writes messages, conversations and per-operator
 * membership through the chat DAO. To list an operator's chats, it turns each DAO row into a
 * client conversation. It then fills each conversation with the origin operator, the recipients,
 * the messages and the operator's own membership row before the conversation derives its remaining
 * data. A private chat is reused when one already exists for the two operators, while a group chat
 * is always new. Every public method logs the real exception and rethrows a generic one carrying
 * only a Spanish message.
 */
using Modelo.DAOs.BusquedaDao.BrimeTiaDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.FenbeNor.Entidades;
using Modelo.Logs;
using Modelo.Entidades.Generic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Servicios.ServicioBrimeTia
{
    /// <summary>
    /// Servicio del chat entre operadores.
    /// </summary>
    public class ServicioBrimeTia
    {
        /// <summary>
        /// The DAO is taken from the factory when the service is built and is shared by all calls.
        /// </summary>
        BrimeTiaDaoSqlServer BrimeTiaDao = FactoriaDAOs.BrimeTiaDAO;

        public ChatMensajes ObtenerUltimoMensajeChat(string instancia, int idConversacion)
        {
            try
            {
                return BrimeTiaDao.ObtenerDatosUltimoMensajeChat(instancia, idConversacion);
            }
            catch (Exception ex)
            {
                // Only the log keeps the original exception; the rethrown one has no inner
                // exception, so callers see just the message.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el último mensaje");
            }
        }

        public ChatMensajes ObtenerUltimoMensajeLeidoConversacion(string instancia, int idConversacion, int codOpePropio)
        {
            try
            {
                return BrimeTiaDao.ObtenerUltimoMensajeLeidoConversacion(instancia, idConversacion, codOpePropio);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el último mensaje leído");
            }
        }

        public void CrearChatmensajes(string instancia, ChatMensajes chatMensajes)
        {
            try
            {
                BrimeTiaDao.CrearChatmensajes(instancia, chatMensajes);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el mensaje");
            }
        }

        public ChatMensajes BuscarChatmensajes(string instancia, int id)
        {
            try
            {
                return BrimeTiaDao.BuscarChatmensajes(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el mensaje");
            }
        }

        public void ActualizarChatusuariosconversacion(string instancia, ChatUsuariosConversacion chatUsuariosConversacion)
        {
            try
            {
                BrimeTiaDao.ActualizarChatusuariosconversacion(instancia, chatUsuariosConversacion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el usuario de la conversación");
            }
        }

        public List<Mensaje> ObtenerMensajesConversacion(string instancia, int codOpe, int idConversacion, int idUltimoMensaje)
        {
            try
            {
                return BrimeTiaDao.ObtenerMensajesConversacion(instancia, codOpe, idConversacion, idUltimoMensaje);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los mensajes de la conversación");
            }
        }

        /// <summary>
        /// Conversaciones del operador, cada una con sus destinatarios, sus mensajes y sus datos de
        /// lectura.
        /// </summary>
        public List<ConversacionClient> ObtenerChatsOperador(string instancia, int numEmpresa, Operador operador)
        {
            try
            {
                DataTable tabla = BrimeTiaDao.ObtenerChatsOperador(instancia, numEmpresa, operador);
                // An empty table gives an empty list. Each row adds three more DAO queries in
                // CompletarConversacion plus ObtenerDatosConversacion, so the work grows with the
                // number of conversations.
                return tabla.Rows.Cast<DataRow>().Select(fila => CompletarConversacion(instancia, operador, ConversacionClient.FromDataRow(fila))).ToList();
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las conversaciones");
            }
        }

        public ConversacionClient CrearConversacionClient(string instancia, int numEmpresa, Operador operador, int idConversacion)
        {
            try
            {
                // A missing conversation does not fail here: the null-conditional operators leave
                // Nombre null and Grupo false, and the object is still completed by its id.
                ChatConversaciones chat = BrimeTiaDao.BuscarChatconversaciones(instancia, idConversacion);
                var conversacion = new ConversacionClient
                {
                    IdConversacion = idConversacion,
                    Nombre = chat?.Nombre,
                    Grupo = chat?.grupo ?? false
                };
                return CompletarConversacion(instancia, operador, conversacion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cargar la conversación");
            }
        }

        /// <summary>
        /// Devuelve la conversación privada entre los dos operadores, creándola si no existe.
        /// </summary>
        public int CrearNuevoChatPrivado(string instancia, int codOpeOrigen, int codOpeDestinatario)
        {
            try
            {
                int? existente = BrimeTiaDao.ObtenerConversacionPrivadaUsuarios(instancia, codOpeOrigen, codOpeDestinatario);
                // An existing private conversation between the two operators is returned as is, so
                // repeated calls give the same id instead of creating duplicates.
                if (existente.HasValue) return existente.Value;
                // New private chats have no name and grupo false. If both codes are equal, the
                // member list holds that code twice and CrearChat adds a membership row for each.
                return CrearChat(instancia, null, false, new List<int> { codOpeOrigen, codOpeDestinatario });
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear la conversación");
            }
        }

        /// <summary>
        /// Crea un grupo con el operador que lo crea y los destinatarios; devuelve su id.
        /// </summary>
        public int CrearNuevoChatGrupo(string instancia, int codOpe, string nombreGrupo, List<OperadorChat> destinatarios)
        {
            try
            {
                // The creator is always the first member.
                var miembros = new List<int> { codOpe };
                // Removes the creator from the recipients and drops repeats: creator 5 with
                // recipients 7, 5, 7 gives members 5, 7. A null recipient list makes Select throw,
                // which ends in the generic group error.
                miembros.AddRange(destinatarios.Select(d => d.Codope).Where(c => c != codOpe).Distinct());
                return CrearChat(instancia, nombreGrupo, true, miembros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el grupo");
            }
        }

        private int CrearChat(string instancia, string nombre, bool grupo, List<int> miembros)
        {
            // Shared by private and group creation. The conversation row is created before any
            // member because each membership needs its id.
            var chat = new ChatConversaciones { Nombre = nombre, grupo = grupo };
            // chat.id is read after this call to link the members, so the create call must leave
            // the new id on the object.
            BrimeTiaDao.CrearChatconversaciones(instancia, chat);
            // Each membership is a separate DAO call; if one throws, the conversation and the
            // memberships already created are not undone here.
            foreach (int codOpe in miembros)
                BrimeTiaDao.CrearChatusuariosconversacion(instancia, new ChatUsuariosConversacion { idConversacion = chat.id, codOpe = codOpe });
            return chat.id;
        }

        private ConversacionClient CompletarConversacion(string instancia, Operador operador, ConversacionClient conversacion)
        {
            // The origin is built from the operator passed in, not read from the database.
            conversacion.OperadorOrigen = new OperadorChat { Codope = operador.CodOpe, NombreOperador = operador.Operador1 };
            conversacion.Destinatarios = BrimeTiaDao.ObtenerUsuariosChat(instancia, operador.CodOpe, conversacion.IdConversacion);
            // Passes 0 as idUltimoMensaje, unlike the public ObtenerMensajesConversacion, where
            // the caller chooses that value.
            conversacion.Mensajes = BrimeTiaDao.ObtenerMensajesConversacion(instancia, operador.CodOpe, conversacion.IdConversacion, 0);
            conversacion.DatosConversacionUsuario = BrimeTiaDao.BuscarChatUsuarioConversacionPorOperador(instancia, conversacion.IdConversacion, operador.CodOpe);
            // Runs last, after recipients, messages and membership data have been set on the
            // object.
            conversacion.ObtenerDatosConversacion(instancia);
            return conversacion;
        }
    }
}
