using System;
using System.Data;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Newtonsoft.Json;

namespace Modelo.Correo {
    /// <summary>
    /// Tracks internal mail for one operator, handing out new messages one at a time and
    /// remembering the last id handed out.
    /// </summary>
    public class RecepcionCorreosInternos {
        private readonly string _instancia;
        private readonly Operador _operador;
        private readonly int _numEmpresa;
        private DataTable _tabla;

        /// <summary>
        /// Último idMensaje procesado
        /// </summary>

        public int IdUltimoMensaje { get; set; }

        public RecepcionCorreosInternos(string instancia, int numEmpresa, Operador operador) {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _operador = operador;
        }

        /// <summary>
        /// Obtiene el número de mensajes nuevos y actualiza el IdUltimoMensaje
        /// </summary>

        public int ObtenerNumeroMensajesPendientesRecepcion() {
            //Si no hay último mensaje leido, actualiza el ultimo mensaje
            if(IdUltimoMensaje <= 0) {
                // With no last id yet, it is set to the highest id among this operator's unread
                // messages.
                var tabla = ServicioCorreo.obtenerMensajes(_instancia, "2.2", _operador.CodOpe, false, true, soloNoLeidos: true);
                if(tabla.Rows.Count > 0)
                    IdUltimoMensaje = Convert.ToInt32(tabla.Compute("MAX(id)", ""));
            }
            // IdUltimoMensaje is passed as idMaximo. The resulting table backs
            // RecibirMensajeInterno.
            _tabla = ServicioCorreo.obtenerMensajes(_instancia, "2.2", _operador.CodOpe, false, true, soloNoLeidos: true, idMaximo: IdUltimoMensaje);
            return _tabla.Rows.Count;
        }

        /// <summary>
        /// Devuelve el correo en un objeto email
        /// </summary>
       
        public mail RecibirMensajeInterno(int i) {
            // i must be below the count last returned. Before that first call _tabla is null.
            var id = Convert.ToInt32(_tabla.Rows[i]["id"]);
            // Advanced on every read, so the next count query uses the last message handed out.
            IdUltimoMensaje = id;
            var mensaje = ServicioCorreo.buscarMensaje(_instancia, id);
            return mensaje;
        }

    }
}
