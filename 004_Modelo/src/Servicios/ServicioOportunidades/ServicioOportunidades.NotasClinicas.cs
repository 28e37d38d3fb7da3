using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using Modelo.Contexto;

namespace Modelo.Servicios.ServicioOportunidades
{
    public partial class ServicioOportunidades
    {
        /// <summary>
        /// Notas de la entrada de historia clínica en HTML: la fila de actuaciones con id idAct si se da y está,
        /// si no la fila dada; fecha, hora, usuario y actuación en negrita y debajo sus notas. Con
        /// estaFirmadoPorTodos se indica al final que la entrada está firmada.
        /// </summary>
        public string CargarNotasHistorialClinico(string instancia, ContextoUsu contexto, DataTable actuaciones, int icodcli, bool estaFirmadoPorTodos, DataRow fila, int? idAct)
        {
            if (idAct.HasValue && actuaciones != null && actuaciones.Columns.Contains("id"))
                fila = actuaciones.AsEnumerable().FirstOrDefault(r => r["id"] != DBNull.Value && Convert.ToInt32(r["id"]) == idAct.Value) ?? fila;
            if (fila == null)
                return string.Empty;

            ActuacionVistaNotas actuacion = ActuacionVistaNotas.fromDataRow(fila);
            StringBuilder html = new StringBuilder();
            html.Append("<p><b>" + actuacion.dfechaact.ToString("dd/MM/yyyy"));
            if (actuacion.horainiact.HasValue)
                html.Append(" " + actuacion.horainiact.Value.ToString("HH:mm"));
            html.Append(" " + WebUtility.HtmlEncode(actuacion.usuario) + " - " + WebUtility.HtmlEncode(actuacion.sactuacion) + "</b></p>");
            if (!String.IsNullOrEmpty(actuacion.notas))
                html.Append("<p>" + WebUtility.HtmlEncode(actuacion.notas).Replace("\r\n", "<br/>").Replace("\n", "<br/>") + "</p>");
            if (estaFirmadoPorTodos)
                html.Append("<p><i>Firmado</i></p>");
            return html.ToString();
        }
    }
}
