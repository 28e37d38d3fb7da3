/*
 * Describes one field of a ficha. It adds nombreCampo, tabla, etiqueta, mostrar, a TipoCampo and
 * proporcion to the members it inherits from visualizacion. Each of the three constructors fills a
 * different subset and leaves everything else at the language default.
 */
using Modelo.Configuracion;

namespace Modelo.Entidades
{
    public class CampoFicha : visualizacion
    {
        public string nombreCampo { get; set; }
        public string tabla { get; set; }
        public string etiqueta { get; set; }
        public bool mostrar { get; set; }
        public Modelo.Configuracion.Visualizacion.TipoCampo tipo { get; set; }
        public int proporcion { get; set; }

        /// <summary>
        /// idCampo, visible and orden are not declared here, so they come from visualizacion. This
        /// constructor leaves tipo at its enum default and proporcion at 0.
        /// </summary>
        public CampoFicha(string nombreCampo, Modelo.Configuracion.Visualizacion.IdCampos idCampo, string etiqueta, string tabla, int orden, bool visible, bool mostrar = true)
        {
            this.nombreCampo = nombreCampo;
            this.idCampo = idCampo;
            this.etiqueta = etiqueta;
            this.tabla = tabla;
            this.visible = visible;
            this.orden = orden;
            this.mostrar = mostrar;
        }
        /// <summary>
        /// Leaves nombreCampo and tabla null and mostrar false. When the defaults are used, orden
        /// is -1 and visible is false.
        /// </summary>
        public CampoFicha(string etiqueta, Modelo.Configuracion.Visualizacion.TipoCampo tipo, int proporcion, int orden = -1, bool visible = false)
        {
            this.etiqueta = etiqueta;
            this.tipo = tipo;
            this.proporcion = proporcion;
            this.visible = visible;
            this.orden = orden;
        }
        //Añadir la posibilidad indicar el Nombre Campo de Ficha:
        public CampoFicha(string nombreCampo, string etiqueta, Modelo.Configuracion.Visualizacion.TipoCampo tipo, int proporcion, int orden, bool visible = true)
        {
            // Unlike the previous constructor, orden must be passed and visible defaults to true.
            // mostrar is never assigned, so it stays false.
            this.nombreCampo = nombreCampo;
            this.etiqueta = etiqueta;
            this.tipo = tipo;
            this.proporcion = proporcion;
            this.visible = visible;
            this.orden = orden;
        }
    }
}
