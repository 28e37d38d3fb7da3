using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Modelo.Contexto;

namespace Modelo.Notas
{
    /// <summary>
    /// Reads and writes the notes of a record (its columns notas / notas1, notas2 ... notas6) as a
    /// list of NotaMN, one per note tab.
    /// </summary>
    public static class GestorNotas
    {
        /// <summary>
        /// What two note lists share: everything (TextoYVisiblidad), or all but the texts (Texto),
        /// the visibility (Visiblidad) or the labels (Etiqueta); Distintas when the tabs differ.
        /// </summary>
        public enum GradoIgualdadNotas
        {
            Distintas,
            TextoYVisiblidad,
            Texto,
            Visiblidad,
            Etiqueta
        }

        private const int MAX_NOTAS = 6;

        /// <summary>
        /// The note columns of the record, in order: "notas" or "notas1" first, then notas2 ... notas6.
        /// </summary>
        private static List<PropertyInfo> PropiedadesNotas(object item)
        {
            List<PropertyInfo> propiedades = new List<PropertyInfo>();
            if (item == null) return propiedades;
            System.Type tipo = item.GetType();
            for (int i = 1; i <= MAX_NOTAS; i++)
            {
                PropertyInfo pi = null;
                if (i == 1) pi = tipo.GetProperty("notas") ?? tipo.GetProperty("notas1");
                else pi = tipo.GetProperty("notas" + i);
                if (pi == null || pi.PropertyType != typeof(string)) break;
                propiedades.Add(pi);
            }
            return propiedades;
        }

        /// <summary>
        /// The first note always has a tab; the others only when they hold text. Labels are
        /// "Notas", "Notas 2", "Notas 3"...
        /// </summary>
        public static List<NotaMN> obtenerNotasMN(ContextoUsu contexto, object item, bool soloVisibilidad = false)
        {
            List<NotaMN> notas = new List<NotaMN>();
            List<PropertyInfo> propiedades = PropiedadesNotas(item);
            if (propiedades.Count == 0) return null;
            for (int i = 0; i < propiedades.Count; i++)
            {
                string texto = (string)propiedades[i].GetValue(item, null);
                bool visible = i == 0 || !string.IsNullOrEmpty(texto);
                notas.Add(new NotaMN(soloVisibilidad ? string.Empty : texto ?? string.Empty, visible, i != 0 ? "Notas " + (i + 1).ToString() : "Notas", i));
            }
            return notas;
        }

        public static void guardarNotasMN(object item, List<NotaMN> notas)
        {
            if (notas == null) return;
            guardarNotasMN(item, notas.Select(x => x.Texto).ToArray());
        }

        public static void guardarNotasMN(object item, string[] notas)
        {
            if (notas == null) return;
            List<PropertyInfo> propiedades = PropiedadesNotas(item);
            for (int i = 0; i < propiedades.Count && i < notas.Length; i++)
            {
                if (propiedades[i].CanWrite)
                    propiedades[i].SetValue(item, notas[i], null);
            }
        }

        public static GradoIgualdadNotas compararNotas(List<NotaMN> anteriores, List<NotaMN> nuevas)
        {
            if (anteriores == null || nuevas == null || anteriores.Count != nuevas.Count)
                return GradoIgualdadNotas.Distintas;

            bool mismoTexto = true, mismaVisibilidad = true, mismaEtiqueta = true;
            for (int i = 0; i < nuevas.Count; i++)
            {
                if (anteriores[i].Key != nuevas[i].Key) return GradoIgualdadNotas.Distintas;
                mismoTexto &= anteriores[i].Texto == nuevas[i].Texto;
                mismaVisibilidad &= anteriores[i].Visible == nuevas[i].Visible;
                mismaEtiqueta &= anteriores[i].Etiqueta == nuevas[i].Etiqueta;
            }

            if (mismoTexto && mismaVisibilidad && mismaEtiqueta) return GradoIgualdadNotas.TextoYVisiblidad;
            if (mismaVisibilidad && mismaEtiqueta) return GradoIgualdadNotas.Texto;
            if (mismoTexto && mismaEtiqueta) return GradoIgualdadNotas.Visiblidad;
            if (mismaVisibilidad) return GradoIgualdadNotas.Etiqueta;
            return GradoIgualdadNotas.Distintas;
        }
    }
}
