/*
 * Static lookup tables of Spain's autonomous communities and provinces, built once when the class
 * is first used and shared by every caller. Each province points to its community through
 * codigoComunidad, which matches a codigo in ListaComunidades. ListaProvinciasPorComunidad follows
 * that link to list the provinces of one community. Every code is a two-digit, zero-padded string,
 * and nothing here converts or pads codes on the way in.
 */
using System.Collections.Generic;
using System.Linq;

namespace Modelo.Lexnet.Datos
{
    /// <summary>
    /// Tablas de comunidades autónomas y provincias (códigos del INE) que usan los catálogos de LexNET.
    /// </summary>
    public static class TablasLexnet
    {
        /// <summary>
        /// Nineteen communities in ascending code order, "01" to "19". In every entry
        /// codigoCatalogo repeats codigo, so a lookup by either field finds the same row. Ceuta
        /// ("18") and Melilla ("19") appear as communities, which lets their single provinces point
        /// to them. The readonly modifier fixes only the field reference, not the contents: the
        /// list object is shared, so an entry added or edited through it is seen by every caller.
        /// </summary>
        public static readonly List<comunidadesAutonomasComunidadAutonomaMN> ListaComunidades = new List<comunidadesAutonomasComunidadAutonomaMN>
        {
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "01", codigoCatalogo = "01", denominacion = "Andalucía" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "02", codigoCatalogo = "02", denominacion = "Aragón" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "03", codigoCatalogo = "03", denominacion = "Principado de Asturias" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "04", codigoCatalogo = "04", denominacion = "Illes Balears" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "05", codigoCatalogo = "05", denominacion = "Canarias" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "06", codigoCatalogo = "06", denominacion = "Cantabria" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "07", codigoCatalogo = "07", denominacion = "Castilla y León" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "08", codigoCatalogo = "08", denominacion = "Castilla-La Mancha" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "09", codigoCatalogo = "09", denominacion = "Cataluña" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "10", codigoCatalogo = "10", denominacion = "Comunitat Valenciana" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "11", codigoCatalogo = "11", denominacion = "Extremadura" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "12", codigoCatalogo = "12", denominacion = "Galicia" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "13", codigoCatalogo = "13", denominacion = "Comunidad de Madrid" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "14", codigoCatalogo = "14", denominacion = "Región de Murcia" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "15", codigoCatalogo = "15", denominacion = "Comunidad Foral de Navarra" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "16", codigoCatalogo = "16", denominacion = "País Vasco" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "17", codigoCatalogo = "17", denominacion = "La Rioja" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "18", codigoCatalogo = "18", denominacion = "Ceuta" },
            new comunidadesAutonomasComunidadAutonomaMN { codigo = "19", codigoCatalogo = "19", denominacion = "Melilla" }
        };

        /// <summary>
        /// Fifty-two provinces ordered by their own code, "01" to "52", not by name and not by
        /// community. Province codes and community codes share the same two-digit range but are
        /// separate numberings. Province "07", Illes Balears, belongs to community "04", while
        /// community "07" is Castilla y León, so passing a province code where a community code is
        /// expected returns the wrong provinces. Nine communities have exactly one province;
        /// Madrid, for example, is province "28" in community "13". This list is shared in the same
        /// way as the one above.
        /// </summary>
        public static readonly List<provinciasProvincia> ListaProvincias = new List<provinciasProvincia>
        {
            new provinciasProvincia { codigo = "01", denominacion = "Araba/Álava", codigoComunidad = "16" },
            new provinciasProvincia { codigo = "02", denominacion = "Albacete", codigoComunidad = "08" },
            new provinciasProvincia { codigo = "03", denominacion = "Alicante/Alacant", codigoComunidad = "10" },
            new provinciasProvincia { codigo = "04", denominacion = "Almería", codigoComunidad = "01" },
            new provinciasProvincia { codigo = "05", denominacion = "Ávila", codigoComunidad = "07" },
            new provinciasProvincia { codigo = "06", denominacion = "Badajoz", codigoComunidad = "11" },
            new provinciasProvincia { codigo = "07", denominacion = "Illes Balears", codigoComunidad = "04" },
            new provinciasProvincia { codigo = "08", denominacion = "Barcelona", codigoComunidad = "09" },
            new provinciasProvincia { codigo = "09", denominacion = "Burgos", codigoComunidad = "07" },
            new provinciasProvincia { codigo = "10", denominacion = "Cáceres", codigoComunidad = "11" },
            new provinciasProvincia { codigo = "11", denominacion = "Cádiz", codigoComunidad = "01" },
            new provinciasProvincia { codigo = "12", denominacion = "Castellón/Castelló", codigoComunidad = "10" },
            new provinciasProvincia { codigo = "13", denominacion = "Ciudad Real", codigoComunidad = "08" },
            new provinciasProvincia { codigo = "14", denominacion = "Córdoba", codigoComunidad = "01" },
            new provinciasProvincia { codigo = "15", denominacion = "A Coruña", codigoComunidad = "12" },
            new provinciasProvincia { codigo = "16", denominacion = "Cuenca", codigoComunidad = "08" },
            new provinciasProvincia { codigo = "17", denominacion = "Girona", codigoComunidad = "09" },
            new provinciasProvincia { codigo = "18", denominacion = "Granada", codigoComunidad = "01" },
            new provinciasProvincia { codigo = "19", denominacion = "Guadalajara", codigoComunidad = "08" },
            new provinciasProvincia { codigo = "20", denominacion = "Gipuzkoa", codigoComunidad = "16" },
            new provinciasProvincia { codigo = "21", denominacion = "Huelva", codigoComunidad = "01" },
            new provinciasProvincia { codigo = "22", denominacion = "Huesca", codigoComunidad = "02" },
            new provinciasProvincia { codigo = "23", denominacion = "Jaén", codigoComunidad = "01" },
            new provinciasProvincia { codigo = "24", denominacion = "León", codigoComunidad = "07" },
            new provinciasProvincia { codigo = "25", denominacion = "Lleida", codigoComunidad = "09" },
            new provinciasProvincia { codigo = "26", denominacion = "La Rioja", codigoComunidad = "17" },
            new provinciasProvincia { codigo = "27", denominacion = "Lugo", codigoComunidad = "12" },
            new provinciasProvincia { codigo = "28", denominacion = "Madrid", codigoComunidad = "13" },
            new provinciasProvincia { codigo = "29", denominacion = "Málaga", codigoComunidad = "01" },
            new provinciasProvincia { codigo = "30", denominacion = "Murcia", codigoComunidad = "14" },
            new provinciasProvincia { codigo = "31", denominacion = "Navarra", codigoComunidad = "15" },
            new provinciasProvincia { codigo = "32", denominacion = "Ourense", codigoComunidad = "12" },
            new provinciasProvincia { codigo = "33", denominacion = "Asturias", codigoComunidad = "03" },
            new provinciasProvincia { codigo = "34", denominacion = "Palencia", codigoComunidad = "07" },
            new provinciasProvincia { codigo = "35", denominacion = "Las Palmas", codigoComunidad = "05" },
            new provinciasProvincia { codigo = "36", denominacion = "Pontevedra", codigoComunidad = "12" },
            new provinciasProvincia { codigo = "37", denominacion = "Salamanca", codigoComunidad = "07" },
            new provinciasProvincia { codigo = "38", denominacion = "Santa Cruz de Tenerife", codigoComunidad = "05" },
            new provinciasProvincia { codigo = "39", denominacion = "Cantabria", codigoComunidad = "06" },
            new provinciasProvincia { codigo = "40", denominacion = "Segovia", codigoComunidad = "07" },
            new provinciasProvincia { codigo = "41", denominacion = "Sevilla", codigoComunidad = "01" },
            new provinciasProvincia { codigo = "42", denominacion = "Soria", codigoComunidad = "07" },
            new provinciasProvincia { codigo = "43", denominacion = "Tarragona", codigoComunidad = "09" },
            new provinciasProvincia { codigo = "44", denominacion = "Teruel", codigoComunidad = "02" },
            new provinciasProvincia { codigo = "45", denominacion = "Toledo", codigoComunidad = "08" },
            new provinciasProvincia { codigo = "46", denominacion = "Valencia/València", codigoComunidad = "10" },
            new provinciasProvincia { codigo = "47", denominacion = "Valladolid", codigoComunidad = "07" },
            new provinciasProvincia { codigo = "48", denominacion = "Bizkaia", codigoComunidad = "16" },
            new provinciasProvincia { codigo = "49", denominacion = "Zamora", codigoComunidad = "07" },
            new provinciasProvincia { codigo = "50", denominacion = "Zaragoza", codigoComunidad = "02" },
            new provinciasProvincia { codigo = "51", denominacion = "Ceuta", codigoComunidad = "18" },
            new provinciasProvincia { codigo = "52", denominacion = "Melilla", codigoComunidad = "19" }
        };

        /// <summary>
        /// Filters the shared list again on every call, with no cache. The result is a new list, so
        /// adding to it or removing from it leaves ListaProvincias untouched. Its elements,
        /// however, are the same provinciasProvincia objects, so editing one edits the table.
        /// </summary>
        public static List<provinciasProvincia> ListaProvinciasPorComunidad(string codigoComunidad)
        {
            // Uses exact ordinal string comparison, so the code must be zero-padded. "08" returns
            // Albacete, Ciudad Real, Cuenca, Guadalajara and Toledo in table order. "07" returns
            // the nine Castilla y León provinces, from Ávila to Zamora. "8", an unknown code or
            // null returns an empty list, never null.
            return ListaProvincias.Where(x => x.codigoComunidad == codigoComunidad).ToList();
        }
    }
}
