/*
 * Builds the text report of one client bono. It loads the bono and its holder, then writes a
 * header with the holder, the dates and the state. The body lists the bono's quantities, what
 * remains of each one taken from the first row of the view, and the notes. Title, header, body and
 * total then go to Rellenar.
 */
using System;
using System.Data;
using System.Text;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.Gestor.Informes
{
    /// <summary>
    /// Listado predefinido de un bono de cliente: titular, datos del bono y lo que le queda
    /// disponible (vista vListadoBonos).
    /// </summary>
    public class rptBono : InformeTexto
    {
        public rptBono(string instancia, int numEmpresa, int idBono)
        {
            bonos bono = ServicioBonos.buscarBonoCliente(instancia, numEmpresa, idBono);
            clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, bono.icodcliClientes);
            StringBuilder builder = new StringBuilder();
            // A missing client leaves the name blank instead of failing.
            builder.AppendLine("Cliente: " + cliente?.snombrecli);
            builder.AppendLine("Fecha de alta: " + bono.FechaAlta.ToShortDateString());
            if (bono.FechaCaducidad.HasValue) builder.AppendLine("Fecha de caducidad: " + bono.FechaCaducidad.Value.ToShortDateString());
            builder.AppendLine("Estado: " + bono.estado);
            string cabecera = builder.ToString();

            builder.Clear();
            if (bono.unidades.HasValue) builder.AppendLine("Sesiones: " + bono.unidades);
            if (bono.duracion.HasValue) builder.AppendLine("Tiempo: " + bono.duracion);
            if (bono.saldo.HasValue) builder.AppendLine("Saldo: " + bono.saldo.Value.ToString("N2"));
            DataTable vista = ServicioBonos.obtenerBonoDesdeVista(instancia, numEmpresa, idBono);
            if (vista.Rows.Count > 0)
            {
                DataRow fila = vista.Rows[0];
                // Each remaining amount is printed only for a kind the bono has, and a DBNull
                // column prints as an empty string.
                if (bono.unidades.HasValue) builder.AppendLine("Sesiones disponibles: " + Convert.ToString(fila["SesionesDisponibles"]));
                if (bono.duracion.HasValue) builder.AppendLine("Tiempo disponible: " + Convert.ToString(fila["TiempoDisponible"]));
                if (bono.saldo.HasValue) builder.AppendLine("Saldo disponible: " + Convert.ToString(fila["ImporteDisponible"]));
            }
            if (!string.IsNullOrEmpty(bono.notas)) builder.AppendLine(bono.notas);
            // The total falls back to Importe, then to 0: a null total with Importe 12.5 prints
            // "Total: 12.50", with separators taken from the current culture.
            Rellenar(string.Format("Bono Nº {0}: {1}", bono.NumBono, bono.Descripcion), cabecera, builder.ToString(), "Total: " + (bono.total ?? bono.Importe ?? 0).ToString("N2"));
        }
    }
}
