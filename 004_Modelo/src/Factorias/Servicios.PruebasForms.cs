/*
 * Wraps ServicioPruebasForms in a nested static class of the Servicios factory, so callers reach
 * test forms, their controls, table cells and stored values through static methods. Every method
 * forwards its context and arguments unchanged to one shared instance and returns that instance's
 * result as is.
 */
using Modelo.Contexto;
using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;
using Servicio = Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms;

namespace Modelo.Factorias
{
    public static partial class Servicios
    {
        /// <summary>
        /// Acceso a los formularios de pruebas (Modelo.Servicios.ServicioPruebasForms).
        /// </summary>
        public static class ServicioPruebasForms
        {
            private static Servicio servicio;
            /// <summary>
            /// Built on first use by the null-coalescing assignment and then reused, so every
            /// forwarding method below works on the same Servicio object.
            /// </summary>
            private static Servicio Instancia => servicio ?? (servicio = new Servicio());

            public static pruebasformulario BuscarFormulario(ContextoUsu contexto, int id) => Instancia.BuscarFormulario(contexto, id);

            public static pruebasformulario BuscarFormularioPoReferencia(ContextoUsu contexto, string referencia) => Instancia.BuscarFormularioPoReferencia(contexto, referencia);

            /// <summary>
            /// The clase argument uses the wrapped service's own nested ClaseFormulario type, so
            /// callers pass it straight through without any mapping.
            /// </summary>
            public static List<pruebasformulario> ObtenerListaFormularios(ContextoUsu contexto, Servicio.ClaseFormulario clase) => Instancia.ObtenerListaFormularios(contexto, clase);

            public static List<pruebascontrolesformulario> ObtenerControlesFormulario(ContextoUsu contexto, int idForm) => Instancia.ObtenerControlesFormulario(contexto, idForm);

            public static List<pruebastablacelda> ObtenerCeldasTabla(ContextoUsu contexto, int idControl) => Instancia.ObtenerCeldasTabla(contexto, idControl);

            public static void CrearControlPrueba(ContextoUsu contexto, pruebascontrolesformulario control) => Instancia.CrearControlPrueba(contexto, control);

            public static void ActualizarControlPrueba(ContextoUsu contexto, pruebascontrolesformulario control) => Instancia.ActualizarControlPrueba(contexto, control);

            public static void CrearValorSimples(ContextoUsu contexto, pruebasvaloressimples valor) => Instancia.CrearValorSimples(contexto, valor);

            public static void CrearValorNotas(ContextoUsu contexto, pruebasvaloresnotas valor) => Instancia.CrearValorNotas(contexto, valor);

            public static void CrearValorCeldas(ContextoUsu contexto, pruebasvaloresceldas valor) => Instancia.CrearValorCeldas(contexto, valor);

            /// <summary>
            /// Returns the DataTable built by the service; TipoEntidad is likewise the service's
            /// nested type.
            /// </summary>
            public static DataTable ObtenerValoresCeldas(ContextoUsu contexto, Servicio.TipoEntidad tipoEntidad, int id) => Instancia.ObtenerValoresCeldas(contexto, tipoEntidad, id);
        }
    }
}
