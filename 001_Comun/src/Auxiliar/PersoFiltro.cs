using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public static class PersoFiltro
    {
        public static string ObtenerValoresCombo(string instancia, int numEmpresa, string campo, string consultacombo = null)
        {
            if (String.IsNullOrEmpty(consultacombo)) consultacombo = "{$}:string|Todos{=}";
            List<String> listaValoresExistentes = ServicioComun.obtenerComboValores(instancia, numEmpresa, "PersoCampos", campo);
            if (listaValoresExistentes.Count > 0)
            {
                for (int i = 0; i < listaValoresExistentes.Count; i++) consultacombo += "|" + listaValoresExistentes[i] + "{=}" + listaValoresExistentes[i];
            }
            return consultacombo;
        }

        public static Dictionary<string, string> ObtenerValoresCombo(string instancia, int numEmpresa,string[] campos)
        {
            Dictionary<string,string> consultacombo = new Dictionary<string, string>();
            String valor = "{$}:string|Todos{=}";
            var datos = ServicioComun.obtenerComboValores(instancia,numEmpresa, "PersoCampos", campos);
            // Rows of one field must come together: each change of "campo" stores the finished
            // string and starts a new one, and a field seen again later overwrites its earlier
            // string. No rows leave campo_tabla null and the dictionary empty.
            String campo_tabla = datos.Rows.Count > 0 ? datos.Rows[0]["campo"].ToString() : null;
            foreach (DataRow row in datos.Rows)
            {
                if (campo_tabla == row["campo"].ToString())
                    valor += "|" + row["valor"] + "{=}" + row["valor"];
                else
                {
                    consultacombo[campo_tabla] = valor;
                    campo_tabla = row["campo"].ToString();
                    valor = "{$}:string|Todos{=}";
                    valor += "|" + row["valor"] + "{=}" + row["valor"];
                }
            }
            if (campo_tabla != null) consultacombo[campo_tabla] = valor;
            return consultacombo;
        }
    }
}
