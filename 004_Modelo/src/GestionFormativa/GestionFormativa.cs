using System.Collections.Generic;
using Modelo.Entidades;

namespace Modelo.GestionFormativa
{
    /// <summary>
    /// Training management (courses and their enrolments).
    /// </summary>
    public static class GestionFormativa
    {
        /// <summary>
        /// Gives the company its own copy of the common values of tabla.campo (the enrolment
        /// states of a course), so they can be changed for that company. The states the common
        /// table marks with selec2 &gt; 0 (those counted as enrolled) are copied as bloqueado.
        /// </summary>
        public static void ObtenerEstadosComunMatricula(string instancia, int numEmpresa, string tabla, string campo)
        {
            List<combovalores> comunes = Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, tabla, campo, "");
            foreach (combovalores comun in comunes)
            {
                combovaloresusu valor = new combovaloresusu();
                valor.tabla = tabla;
                valor.campo = campo;
                valor.valor = comun.valor;
                valor.tipo = comun.tipo;
                valor.bloqueado = (comun.selec2 ?? 0) > 0;
                valor.id = Factorias.Servicios.ServicioComun.crearComboValoresUsu(instancia, numEmpresa, valor);
            }
        }
    }
}
