/*
 * Maps a record's note columns, found by reflection, to a list of NotaMN and back, and keeps the
 * titles of the note tabs. Reading uses PropiedadesNotas to find the columns and TituloConfigurado
 * to label each tab from EtiquetasIni. Writing copies only the texts back, into the same columns
 * in the same order. The GuardaTitulo methods turn a tab name into a zero-based note number, save
 * the new title with EtiquetasIni.cambiarValor, then update the in-memory label so later reads see
 * it. compararNotas grades how two such lists differ.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;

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

        /// <summary>
        /// Upper bound of the column search; a notas7 property is never read or written.
        /// </summary>
        private const int MAX_NOTAS = 6;

        /// <summary>
        /// The note columns of the record, in order: "notas" or "notas1" first, then notas2 ... notas6.
        /// </summary>
        private static List<PropertyInfo> PropiedadesNotas(object item)
        {
            List<PropertyInfo> propiedades = new List<PropertyInfo>();
            // A null item gives an empty list, which obtenerNotasMN turns into null and
            // guardarNotasMN into no writes.
            if (item == null) return propiedades;
            System.Type tipo = item.GetType();
            for (int i = 1; i <= MAX_NOTAS; i++)
            {
                PropertyInfo pi = null;
                // The first slot takes "notas" if present, else "notas1"; a record with both only
                // ever uses "notas".
                if (i == 1) pi = tipo.GetProperty("notas") ?? tipo.GetProperty("notas1");
                else pi = tipo.GetProperty("notas" + i);
                // The search stops at the first missing or non-string column, so list positions
                // stay contiguous: a record with notas, notas2 and notas4 yields two entries, and
                // notas4 is ignored.
                if (pi == null || pi.PropertyType != typeof(string)) break;
                propiedades.Add(pi);
            }
            return propiedades;
        }

        private static string TituloPorDefecto(int numeroNota)
        {
            // Turns the zero-based note number into a one-based label: 0 gives "Notas" and 2 gives
            // "Notas 3".
            return numeroNota != 0 ? "Notas " + (numeroNota + 1).ToString() : "Notas";
        }

        private static string ElementoDe(string[] titulos, int indice)
        {
            return titulos != null && indice >= 0 && indice < titulos.Length ? titulos[indice] : null;
        }

        /// <summary>
        /// Título de la nota según las etiquetas del tipo de ficha (etiquetas.ini); null si el tipo
        /// no tiene títulos propios.
        /// </summary>
        private static string TituloConfigurado(object item, int numeroNota)
        {
            // Follow-up records share one label array per note: segexp reads position 0 and segcli
            // reads position 1.
            if (item is segexp) return ElementoDe(TitulosNotaActuacion(numeroNota), 0);
            if (item is segcli) return ElementoDe(TitulosNotaActuacion(numeroNota), 1);
            if (item is expedien) return TituloNotaExpediente(numeroNota);
            // Client labels are indexed by the client's tipobd; a value beyond the array yields
            // null, and so the default title.
            if (item is clientes) return ElementoDe(TitulosNotaCliente(numeroNota), ((clientes)item).tipobd);
            if (item is oporcli)
            {
                string[] titulos = { EtiquetasIni.oporNotas, EtiquetasIni.oporNotas1, EtiquetasIni.oporNotas2, EtiquetasIni.oporNotas3, EtiquetasIni.oporNotas4, EtiquetasIni.oporNotas5 };
                return ElementoDe(titulos, numeroNota);
            }
            return null;
        }

        /// <summary>
        /// The first note always has a tab; the others only when they hold text. Labels come from
        /// the record type's labels, else "Notas", "Notas 2", "Notas 3"...
        /// </summary>
        public static List<NotaMN> obtenerNotasMN(ContextoUsu contexto, object item, bool soloVisibilidad = false)
        {
            List<NotaMN> notas = new List<NotaMN>();
            List<PropertyInfo> propiedades = PropiedadesNotas(item);
            // Returns null, not an empty list, when the item has no note columns, so callers must
            // check for it.
            if (propiedades.Count == 0) return null;
            for (int i = 0; i < propiedades.Count; i++)
            {
                string texto = (string)propiedades[i].GetValue(item, null);
                bool visible = i == 0 || !string.IsNullOrEmpty(texto);
                string titulo = TituloConfigurado(item, i);
                // With soloVisibilidad the texts are blanked, but visibility was already computed
                // from the real text; each note's key is its position i.
                notas.Add(new NotaMN(soloVisibilidad ? string.Empty : texto ?? string.Empty, visible, string.IsNullOrEmpty(titulo) ? TituloPorDefecto(i) : titulo, i));
            }
            return notas;
        }

        #region Títulos

        /// <summary>
        /// Number of the note a tab shows, from the digits that end its name: "tabNotas1" and
        /// "pgNotas" are the first note (0), "pgNotas2" the second (1).
        /// </summary>
        private static int NumeroNotaDePestaña(string nombrePestaña)
        {
            Match m = Regex.Match(nombrePestaña ?? string.Empty, @"(\d+)$");
            // No trailing digits, null, or "0" all give note 0. "tabNotas7" gives 6, for which the
            // title lookups return null and the save methods return false.
            return m.Success ? System.Math.Max(int.Parse(m.Groups[1].Value) - 1, 0) : 0;
        }

        private static string ClaveTitulo(string prefijo, int numeroNota)
        {
            // The key suffix is the zero-based note number, not the tab's digits: tab "pgNotas2"
            // is note 1 and writes key "ExpNotas1", while note 0 writes the bare prefix.
            return prefijo + (numeroNota == 0 ? string.Empty : numeroNota.ToString());
        }

        private static bool TituloValido(string tituloAnterior, string tituloNuevo)
        {
            // Blank titles and unchanged titles are rejected before anything is written.
            return !string.IsNullOrWhiteSpace(tituloNuevo) && tituloNuevo != tituloAnterior;
        }

        private static string[] TitulosNotaActuacion(int numeroNota)
        {
            switch (numeroNota)
            {
                // Only notes 0 to 5 have labels; any other number returns null.
                case 0: return EtiquetasIni.SegNotas;
                case 1: return EtiquetasIni.SegNotas1;
                case 2: return EtiquetasIni.SegNotas2;
                case 3: return EtiquetasIni.SegNotas3;
                case 4: return EtiquetasIni.SegNotas4;
                case 5: return EtiquetasIni.SegNotas5;
                default: return null;
            }
        }

        private static string[] TitulosNotaCliente(int numeroNota)
        {
            switch (numeroNota)
            {
                case 0: return EtiquetasIni.CliNotas;
                case 1: return EtiquetasIni.CliNotas1;
                case 2: return EtiquetasIni.CliNotas2;
                case 3: return EtiquetasIni.CliNotas3;
                case 4: return EtiquetasIni.CliNotas4;
                case 5: return EtiquetasIni.CliNotas5;
                default: return null;
            }
        }

        private static string TituloNotaExpediente(int numeroNota)
        {
            switch (numeroNota)
            {
                case 0: return EtiquetasIni.ExpNotas;
                case 1: return EtiquetasIni.ExpNotas1;
                case 2: return EtiquetasIni.ExpNotas2;
                case 3: return EtiquetasIni.ExpNotas3;
                case 4: return EtiquetasIni.ExpNotas4;
                case 5: return EtiquetasIni.ExpNotas5;
                default: return null;
            }
        }

        /// <summary>
        /// Position 0 of the follow-up labels is for case-file activities, position 1 for client ones.
        /// </summary>
        public static string ObtenerTituloNotaActuacion(string instancia, int numeroNota, bool esExpediente)
        {
            // A missing label at that position falls back to the default title for the note
            // number.
            string titulo = ElementoDe(TitulosNotaActuacion(numeroNota), esExpediente ? 0 : 1);
            return string.IsNullOrEmpty(titulo) ? TituloPorDefecto(numeroNota) : titulo;
        }

        public static bool GuardaTituloNotaActuacion(string instancia, string nombrePestaña, string tituloAnterior, string tituloNuevo, bool esExpediente)
        {
            if (!TituloValido(tituloAnterior, tituloNuevo)) return false;
            int numeroNota = NumeroNotaDePestaña(nombrePestaña);
            string[] titulos = TitulosNotaActuacion(numeroNota);
            // Checked before writing, so an out-of-range tab changes neither the ini file nor
            // memory.
            if (titulos == null) return false;
            int indice = esExpediente ? 0 : 1;
            // Both record kinds use the same key, SegNotas plus the note number, but in different
            // sections. The ini file is written first and the in-memory array after it.
            EtiquetasIni.cambiarValor(esExpediente ? EtiquetasCloud.Secciones.FormSegExp : EtiquetasCloud.Secciones.FormSegCli, ClaveTitulo("SegNotas", numeroNota), tituloNuevo);
            // Memory is updated only when the array has a slot for this record kind; the ini value
            // is already saved either way.
            if (indice < titulos.Length) titulos[indice] = tituloNuevo;
            return true;
        }

        public static string obtenerEtiquetaNotasMNExpediente(string instancia, int numeroNota, tipoexp tipoexpediente, config configuracion)
        {
            string titulo = TituloNotaExpediente(numeroNota);
            return string.IsNullOrEmpty(titulo) ? TituloPorDefecto(numeroNota) : titulo;
        }

        public static bool GuardaTituloNotaExpedientes(string nombrePestaña, string tituloAnterior, string tituloNuevo, string instancia, int numEmpresa, int? itipoexp, config configuracion)
        {
            if (!TituloValido(tituloAnterior, tituloNuevo)) return false;
            int numeroNota = NumeroNotaDePestaña(nombrePestaña);
            // Matches the six expediente labels handled by the switch below.
            if (numeroNota > 5) return false;
            // Expediente titles are saved in the fixed section FormExpPral, then copied to the
            // matching EtiquetasIni property.
            EtiquetasIni.cambiarValor("FormExpPral", ClaveTitulo("ExpNotas", numeroNota), tituloNuevo);
            switch (numeroNota)
            {
                case 0: EtiquetasIni.ExpNotas = tituloNuevo; break;
                case 1: EtiquetasIni.ExpNotas1 = tituloNuevo; break;
                case 2: EtiquetasIni.ExpNotas2 = tituloNuevo; break;
                case 3: EtiquetasIni.ExpNotas3 = tituloNuevo; break;
                case 4: EtiquetasIni.ExpNotas4 = tituloNuevo; break;
                case 5: EtiquetasIni.ExpNotas5 = tituloNuevo; break;
            }
            return true;
        }

        public static bool GuardaTituloNotaClientes(string nombrePestaña, string tituloAnterior, string tituloNuevo, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente, string instancia, int numEmpresa)
        {
            if (!TituloValido(tituloAnterior, tituloNuevo)) return false;
            int numeroNota = NumeroNotaDePestaña(nombrePestaña);
            string[] titulos = TitulosNotaCliente(numeroNota);
            // The section comes from the numeric client type; a type that yields an empty section
            // makes the save return false with nothing written.
            string seccion = EtiquetasIni.obtenerSeccion((int)tipoCliente);
            if (titulos == null || string.IsNullOrEmpty(seccion)) return false;
            EtiquetasIni.cambiarValor(seccion, ClaveTitulo("CliNotas", numeroNota), tituloNuevo);
            // The numeric client type is the array position, in the same array TituloConfigurado
            // indexes by tipobd.
            if ((int)tipoCliente < titulos.Length) titulos[(int)tipoCliente] = tituloNuevo;
            return true;
        }

        public static bool GuardaTituloNotaFicheros(string instancia, string tituloAnterior, string tituloNuevo, Servicios.ServicioFicheros.ServicioFicheros.TipoFichero tipoFichero)
        {
            if (!TituloValido(tituloAnterior, tituloNuevo)) return false;
            // Only bank files have a note title; every other file type returns false without
            // saving.
            if (tipoFichero != Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Bancos) return false;
            EtiquetasIni.cambiarValor("FormBancos", "BancosNotas", tituloNuevo);
            EtiquetasIni.BancosNotas = tituloNuevo;
            return true;
        }

        #endregion

        public static void guardarNotasMN(object item, List<NotaMN> notas)
        {
            if (notas == null) return;
            // Only the texts are saved; the visibility and labels of the NotaMN list are dropped.
            guardarNotasMN(item, notas.Select(x => x.Texto).ToArray());
        }

        public static void guardarNotasMN(object item, string[] notas)
        {
            if (notas == null) return;
            List<PropertyInfo> propiedades = PropiedadesNotas(item);
            // Writes position by position up to the shorter of the two lengths: six columns and
            // two texts update only the first two columns and leave the rest as they were. A null
            // text writes null.
            for (int i = 0; i < propiedades.Count && i < notas.Length; i++)
            {
                // Read-only note properties are skipped without error.
                if (propiedades[i].CanWrite)
                    propiedades[i].SetValue(item, notas[i], null);
            }
        }

        public static GradoIgualdadNotas compararNotas(List<NotaMN> anteriores, List<NotaMN> nuevas)
        {
            // A null list, or lists of different length, are Distintas.
            if (anteriores == null || nuevas == null || anteriores.Count != nuevas.Count)
                return GradoIgualdadNotas.Distintas;

            bool mismoTexto = true, mismaVisibilidad = true, mismaEtiqueta = true;
            for (int i = 0; i < nuevas.Count; i++)
            {
                // Both lists must carry the same keys in the same order; any mismatch ends the
                // comparison.
                if (anteriores[i].Key != nuevas[i].Key) return GradoIgualdadNotas.Distintas;
                mismoTexto &= anteriores[i].Texto == nuevas[i].Texto;
                mismaVisibilidad &= anteriores[i].Visible == nuevas[i].Visible;
                mismaEtiqueta &= anteriores[i].Etiqueta == nuevas[i].Etiqueta;
            }

            // With matching keys, these are the possible results. Only the texts differ: Texto.
            // Only visibility differs: Visiblidad. Visibility matches but labels differ: Etiqueta,
            // whatever the texts. Labels and visibility both differ, or texts and visibility both
            // differ: Distintas.
            if (mismoTexto && mismaVisibilidad && mismaEtiqueta) return GradoIgualdadNotas.TextoYVisiblidad;
            if (mismaVisibilidad && mismaEtiqueta) return GradoIgualdadNotas.Texto;
            if (mismoTexto && mismaEtiqueta) return GradoIgualdadNotas.Visiblidad;
            if (mismaVisibilidad) return GradoIgualdadNotas.Etiqueta;
            return GradoIgualdadNotas.Distintas;
        }
    }
}
