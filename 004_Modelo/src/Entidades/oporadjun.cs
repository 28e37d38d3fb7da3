/*
 * Holds an attachment of an opportunity and fits it into the IAdjunto base class. It maps the base
 * members onto its own fields: ruta reads and writes imagen, titulo reads and writes descripcion,
 * and setting id also sets idAdjun. FromDataRow first lets propiedadesAdjun.FillEntityWithDataRow
 * fill the inherited fields, then assigns the type's own columns.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Interfaces;
using Modelo.Factorias;
using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Adjunto en pestaña Información de las oportunidades (ficheros levantados por usuario). 
    /// </summary>
    public class oporadjun : IAdjunto
    {
        private int _id;
        /// <summary>
        /// The setter keeps _id and idAdjun equal, but only when the value is assigned through id.
        /// </summary>
        public int id { get => _id;
            set
            {
                _id = value;
                idAdjun = value;
            }
        }
        public int icodcli { get; set; }
        public int linea { get; set; }
        public int icodopor { get; set; }
        public string imagen { get; set; }
        public string descripcion { get; set; }
        public string ubicacion { get; set; } 

        /// <summary>
        /// FromDataRow stores the origen column in tipodocumento, not here, so this property stays
        /// null after loading.
        /// </summary>
        public int? origen { get; set; }//el origen lo indica (Datos del cliente en OTS/Facturas en OTS/Modelos en OTS)
        public override DateTime fecha { get; set; }
        public override string ruta { get => imagen; set => imagen = value; }
        public override string titulo { get => descripcion; set => descripcion = value; }

        public override bool TieneCamposTituloEnBD() => false;
        public override ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento => ObtenerConfiguracion.tipoDirectorio.AdjuntosOportunidad;

        public static oporadjun FromDataRow(System.Data.DataRow fila)
        {
            oporadjun p = new oporadjun();             
            // The helper runs first, so the explicit assignments below win for any field that both
            // of them set.
            propiedadesAdjun.FillEntityWithDataRow(p, fila);//heredados
            p.id = Convert.ToInt32(fila["id"]);
            p.icodcli = Convert.ToInt32(fila["icodcli"]);
            p.fecha = Convert.ToDateTime(fila["fecha"]);
            // The titulo column lands in descripcion and the nombre column in imagen, and the
            // titulo and ruta overrides then expose them.
            p.descripcion = FactoriaConexionSqlServer.getNullableString(fila["titulo"]);
            p.imagen = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            p.tipodocumento = FactoriaConexionSqlServer.getNullableString(fila["origen"]);
            p.icodopor = Convert.ToInt32(fila["icodopor"]);
            p.linea = Convert.ToInt32(fila["linea"]);
            return p;
        }
    }
}
