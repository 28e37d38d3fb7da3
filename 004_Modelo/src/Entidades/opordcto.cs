/*
 * Holds a document linked to an opportunity, mapped onto the IAdjunto base class. It keeps no
 * separate backing fields for the base members: id is idAdjun itself, fecha is fechadcto, and ruta
 * is nombrecarta. FromDataRow fills the inherited fields through IAdjunto.FillEntityWithDataRow
 * first and then sets the type's own columns. The database column names differ from some property
 * names, so reading FromDataRow shows which column feeds each value.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Interfaces;
using System;
using Modelo.Configuracion;

namespace Modelo.Entidades
{
    /// <summary>
    /// Documentos relacionados con las oportunidades. No es para los documentos que vienen de prescripción, documentos que llegan a través de OTS y documentos introducidos manualmente dentro de OTS
    /// </summary>
    public class opordcto : IAdjunto
    {
        /// <summary>
        /// There is no field of its own here, so a write through either id or idAdjun is visible
        /// through the other.
        /// </summary>
        public int id { get => idAdjun; set => idAdjun = value; }
        public int icodcli { get; set; }
        public DateTime fechaoportunidad { get; set; }
        public int linea { get; set; }
        public int icodopor { get; set; }
        public DateTime fechadcto { get; set; }
        public int lineadcto { get; set; }
        public string nombrecarta { get; set; }
        public short enviar { get; set; }
        public override string titulo { get; set; }
        public override DateTime fecha { get => fechadcto; set => fechadcto = value; }
        public override string ruta { get => nombrecarta; set => nombrecarta = value; }
        public override ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento => ObtenerConfiguracion.tipoDirectorio.DocumentosOportunidad;

        public static opordcto FromDataRow(System.Data.DataRow fila)
        {
            opordcto c = new opordcto();
            // This runs before the assignments below, so any field that both of them set ends up
            // with the value assigned afterwards.
            IAdjunto.FillEntityWithDataRow(c, fila);
            c.icodopor = Convert.ToInt32(fila["icodopor"]);
            c.linea = Convert.ToInt32(fila["linea"]);
            c.id = Convert.ToInt32(fila["id"]); 
            c.icodcli = Convert.ToInt32(fila["icodcli"]);
            c.fechaoportunidad = Convert.ToDateTime(fila["fechaoportunidad"]);
            // The fecha column goes into fechadcto, which the fecha override reads back. nombre
            // feeds nombrecarta and therefore ruta.
            c.fechadcto = Convert.ToDateTime(fila["fecha"]);
            c.titulo = FactoriaConexionSqlServer.getNullableString(fila["titulo"]);
            c.nombrecarta = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            // The origen column fills the inherited tipodocumento.
            c.tipodocumento = FactoriaConexionSqlServer.getNullableString(fila["origen"]);
            c.lineadcto = Convert.ToInt32(fila["lineadcto"]);
            return c;
        }
    }
}
