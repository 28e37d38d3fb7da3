using LumiSoft.Net.Mail;
using Modelo.Entidades;
using Modelo.Servicios.ServicioComun;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.Correo {
	/// <summary>
	/// Cache entry, identified by id together with carpeta.
	/// </summary>
	public class mensaje {
		/// <summary>
		/// IdMessage del correo
		/// </summary>
        public long id { get; set; }
		public String carpeta { get; set; }

		public mail correo { get; set; }
		public List<adjuntoCorreo> adjuntos { get; set; }

	}

    /// <summary>
    /// Keeps recently read messages for each operator line. The oldest entry is dropped first, and
    /// reads do not refresh an entry's position.
    /// </summary>
    public class CacheImap {
        private int maxMensajes;
        private Dictionary<int, List<mensaje>> cache;
        public CacheImap(int capacidad) {
            // The capacity is at least 5, so a request for 0 or 3 holds 5.
            maxMensajes = Math.Max(5, capacidad);
            cache = new Dictionary<int, List<mensaje>>();
        }

        /// <summary>
        /// Busca un mensaje en la caché Imap. Si lo encuentra, lo devuelve
        /// </summary>
        /// <param name="iLinea">Id de la línea de operador Imap</param>
        /// <param name="id">Id del mensaje buscado</param>
        /// <param name="carpeta">Carpeta del mensaje buscado</param>
        /// <returns>Devuelve null si no lo encuentra</returns>
        public mensaje buscarMensaje(int iLinea, long id, string carpeta) {
            // One lock on the dictionary guards both it and every per-line list.
            lock (cache) {
                if (!cache.ContainsKey(iLinea)) return null;
                // The same id in different folders counts as a separate message.
                if (cache[iLinea].Exists(x => x.id == id && x.carpeta == carpeta)) {
                    return cache[iLinea].First(x => x.id == id && x.carpeta == carpeta);
                }
                else return null;
            }
        }

        /// <summary>
        /// Añade un mensaje a la caché Imap
        /// </summary>
        /// <param name="iLinea">Id de la línea de operador Imap</param>
        /// <param name="idmensaje">Id del mensaje a guardar</param>
        /// <param name="carpeta">Carpeta del mensaje a guardar</param>
        /// <param name="correo">Correo a guardar en caché</param>
        /// <param name="adjuntos">Adjuntos del correo a guardar en caché</param>
        public void añadirMensaje(int iLinea, long idmensaje, string carpeta, mail correo, List<adjuntoCorreo> adjuntos) {
            lock (cache) {
                if (!cache.ContainsKey(iLinea)) cache.Add(iLinea, new List<mensaje>());
                // An existing entry is neither replaced nor moved, so a newer mail object for the
                // same id and folder is discarded.
                if (!cache[iLinea].Exists(x => x.id == idmensaje && x.carpeta == carpeta)) {
                    // After adding, the oldest entries at the front are removed until the count is
                    // back within maxMensajes.
                    cache[iLinea].Add(new mensaje { id = idmensaje, carpeta = carpeta, correo = correo, adjuntos = adjuntos });
                    while (cache[iLinea].Count > maxMensajes) cache[iLinea].RemoveAt(0);
                }
            }
        }



    }
}
