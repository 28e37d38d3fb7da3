using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.Facturas.Forms.Libros
{
    /// <summary>
    /// Declaración de operaciones con terceros (modelo 347): un renglón por NIF con las filas de
    /// ServicioFacturacion.obtenerLibroModelo347Emitida/Recibida. trimestre 1 a 4 es ese trimestre,
    /// -1 el resumen anual y 0 un periodo de fechas.
    /// </summary>
    public class LibroMod347 : InformeLibro
    {
        public LibroMod347(DataTable tabla, string nomEmpresa, DateTime desde, DateTime hasta, int trimestre)
        {
            List<string> lineas = new List<string>();
            decimal total = 0;
            foreach (DataRow fila in tabla.Rows)
            {
                lineas.Add(string.Join("\t", Convert.ToString(fila["nif"]), Convert.ToString(fila["nombre"]), Convert.ToString(fila["numfacturas"]), Importe(fila["importe"])));
                total += Valor(fila["importe"]);
            }
            string periodo;
            if (trimestre > 0) periodo = string.Format("Trimestre {0} de {1}", trimestre, desde.Year);
            else if (trimestre == -1) periodo = "Resumen anual " + desde.Year;
            else periodo = Periodo(desde, hasta);
            Rellenar("Declaración Mod. 347", nomEmpresa, periodo, new[] { "NIF", "Nombre", "Nº Facturas", "Importe" }, lineas,
                string.Format("{0} declarados   Total: {1}", tabla.Rows.Count, total.ToString("N2")));
        }
    }
}
