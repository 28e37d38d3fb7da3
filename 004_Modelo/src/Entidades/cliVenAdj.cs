/*
 * Adapts one attachment record to the shared IAdjunto base. The base's titulo is stored in
 * descripcion and its ruta in adjunto, so both names read and write the same data. The record
 * reports no separate title columns in the database and files its documents under the Adjuntos
 * directory type.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using System;

namespace Modelo.Entidades
{
    public class cliVenAdj : IAdjunto
    {
        #region IAdjunto Members

        /// <summary>
        /// Reads and writes descripcion directly, so setting titulo also changes descripcion.
        /// </summary>
        public override string titulo
        {
            get
            {
                return descripcion;
            }
            set
            {
                descripcion = value;
            }
        }

        /// <summary>
        /// Reads and writes adjunto directly, so ruta and adjunto are always the same value.
        /// </summary>
        public override string ruta
        {
            get
            {
                return adjunto;
            }
            set
            {
                adjunto = value;
            }
        }

        /// <summary>
        /// Always false, because the title is kept in descripcion rather than in columns of its
        /// own.
        /// </summary>
        public override bool TieneCamposTituloEnBD() { return false; }

        public override ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento { get { return ObtenerConfiguracion.tipoDirectorio.Adjuntos; } }
        
        #endregion

        public int id { get; set; }
        public Nullable<int> idcliven { get; set; }
        public string adjunto { get; set; }
        public string descripcion { get; set; }
        public override DateTime fecha { get; set; }
        public Nullable<System.DateTime> fechaftp { get; set; }
        public Nullable<short> subidoftp { get; set; }
        public string ubicacion { get; set; }
    }
}
