using System;
using System.Collections.Generic;
using System.Linq;
using Controles.IxraLix;

namespace Comun.Auxiliar
{
    public static class AuxCombos
    {
        /// <summary> Carga el combo con los valores del enumerado (texto: nombre del valor), menos los excluidos </summary>
        public static void rellenarComboConEnumerado<T>(MNComboBox combo, bool limpiar = true, List<T> excluidos = null) where T : struct
        {
            Dictionary<string, T> valores = Enum.GetValues(typeof(T)).Cast<T>()
                .Where(v => excluidos == null || !excluidos.Contains(v))
                .GroupBy(v => v.ToString().Replace("_", " "))
                .ToDictionary(g => g.Key, g => g.First());
            rellenarComboConDiccionario(combo, valores, limpiar);
        }

        /// <summary> Carga el combo con las entradas del diccionario (texto: clave, valor: valor) en su orden </summary>
        public static void rellenarComboConDiccionario<T>(MNComboBox combo, Dictionary<string, T> opciones, bool limpiar)
        {
            if (limpiar)
            {
                combo.DataSource = null;
                combo.Items.Clear();
            }
            combo.DisplayMember = "Key";
            combo.ValueMember = "Value";
            combo.DataSource = opciones.ToList();
        }
    }
}
