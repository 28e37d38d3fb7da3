/*
 * Describes the columns of an Excel export and turns raw database values into cell values. Each
 * Columna records a field, its header text, a table alias and a column type, and can be built
 * directly, from an etiexcel label row or from a gestorcolumna entry. añadirEtiexcelCompleto and
 * the añadirColumna helpers append columns to a shared list and avoid adding the same table and
 * field twice. AjustarEtiquetas then rewrites some headers, and FormatearValor converts each cell
 * by column type. When ExportadorExcel.UsarExcelInterop is set, numbers, dates and times come out
 * as text; otherwise they stay as native numbers and DateTime values.
 */
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Servicios.ServicioOdontogramas;
using Modelo.Servicios.ServicioComisiones;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace Modelo.Auxiliar
{
    public static class ExcelExport
    {
        /// <summary>
        /// Table name for which añadirEtiexcelCompleto uses the label rows without checking them
        /// against sys.columns.
        /// </summary>
        private const string Director = "director";

        /// <summary>
        /// Pairs a key field name with a company number; both values are set only through the
        /// properties or the two-argument constructor.
        /// </summary>
        public class clavesprincipales
        {
            public clavesprincipales(string campo, int empresa)
            {
                CampoClave = campo;
                numEmpresa = empresa;
            }

            public clavesprincipales()
            {

            }

            /// <summary>
            /// CAmpo clave en las tablas de direcciones.
            /// </summary>
            public string CampoClave { get; set; }

            /// <summary>
            /// Numero de la empresa.
            /// </summary>
            public int numEmpresa { get; set; }
        }

        public class Columna
        {
            /// <summary>
            /// Direct constructor: every column starts visible and not extra, and is not marked as
            /// coming from a gestorcolumna; the prefix, the formatting function and the
            /// personal-field flag are optional.
            /// </summary>
            public Columna(string Campo, string Texto, string Tabla, TipoColumna Tipo, string Prefijo = null, Func<DataRowView, object, bool, bool, object> funcionFormatting = null, bool esPersoCampo = false)
            {
                this.Campo = Campo;
                this.Texto = Texto;
                this.Tabla = Tabla;
                this.Tipo = Tipo;
                this.Visible = true;
                this.DatoExtra = false;
                this.esGestorColumna = false;
                this.prefijo = Prefijo;
                this.funcionFormatting = funcionFormatting;
                this.esPersoCampo = esPersoCampo;
            }

            /// <summary>
            /// Columna con el tipo del exportador de rejillas (fechas, importes, imágenes y números).
            /// </summary>
            public Columna(string Campo, string Texto, string Tabla, ExportadorExcel.TipoColumna Tipo)
                : this(Campo, Texto, Tabla, Tipo == ExportadorExcel.TipoColumna.Fecha ? TipoColumna.Date
                    : Tipo == ExportadorExcel.TipoColumna.Hora ? TipoColumna.Hour
                    : Tipo == ExportadorExcel.TipoColumna.Tiempo ? TipoColumna.Time
                    : Tipo == ExportadorExcel.TipoColumna.Dinero ? TipoColumna.Money
                    : Tipo == ExportadorExcel.TipoColumna.Imagen ? TipoColumna.Image
                    : Tipo == ExportadorExcel.TipoColumna.Numero ? TipoColumna.Decimal
                    : TipoColumna.Text)
            {
            }

            /// <summary>
            /// Constructor que crea una coumna a partir de una entidad etiexcel.
            /// </summary>
            public Columna(etiexcel etiqueta, string DescripcionTabla, string AliasTabla)
            {
                // Tabla receives the alias rather than the real table name, so CampoCompleto
                // yields "alias.campo" for these columns.
                this.Campo = etiqueta.campo;
                this.Texto = etiqueta.etiqueta;
                this.Tabla = AliasTabla;
                this.DescripcionTabla = DescripcionTabla;
                this.Visible = true;
                // Only the listed formats change the type; "sino", "graficoodontograma" and any
                // unknown or null format become Text. "rtf" becomes Nota, which FormatearValor
                // converts to plain text.
                switch (etiqueta.formato)
                {
                    case "fecha":
                        this.Tipo = TipoColumna.Date;
                        break;
                    case "decimal":
                        this.Tipo = TipoColumna.Decimal;
                        break;
                    case "dinero":
                        this.Tipo = TipoColumna.Money;
                        break;
                    case "hora":
                        this.Tipo = TipoColumna.Hour;
                        break;
                    case "tiempo":
                        this.Tipo = TipoColumna.Time;
                        break;
                    case "rtf":
                        this.Tipo = TipoColumna.Nota;
                        break;
                    case "sino":
                        this.Tipo = TipoColumna.Text;
                        break;
                    case "graficoodontograma":
                        this.Tipo = TipoColumna.Text;
                        break;
                    default:
                        this.Tipo = TipoColumna.Text;
                        break;
                }
                this.DatoExtra = false;
                this.esGestorColumna = false;
            }

            /// <summary>
            /// Constructor que crea una columna a partir de una entidad gestorcolumna.
            /// </summary>
            public Columna(gestorcolumna columna, string Tabla)
            {
                // The only constructor that keeps the source's visibility and image dictionary and
                // sets esGestorColumna to true.
                this.Campo = columna.campo;
                this.Texto = columna.texto;
                this.Tabla = Tabla;
                this.Tipo = columna.Tipo;
                this.DicImagenes = columna.DicImagenes;
                this.Visible = columna.visible;
                this.DatoExtra = false;
                this.esGestorColumna = true;
            }

            public string Texto { get; set; }

            /// <summary>
            /// Texto descriptivo de la tabla. Por ejemplo, "Presupuesto".
            /// </summary>
            public string DescripcionTabla { get; set; }

            /// <summary>
            /// Texto descriptivo que completa la tabla con el campo. Por ejemplo, "Presupuesto.Id Presupuesto".
            /// </summary>
            public string TextoCompleto
            {
                // For example, DescripcionTabla "Presupuesto" and Texto "Id Presupuesto" give
                // "Presupuesto.Id Presupuesto"; a null or empty description gives just Texto.
                get { return (string.IsNullOrEmpty(this.DescripcionTabla) ? "" : this.DescripcionTabla + ".") + this.Texto; }
            }

            public string Campo { get; set; }
            public string Tabla { get; set; }

            /// <summary>
            /// Devuelve el campo precedido por "TABLA." Es util a la hora de elaborar consultas sql
            /// que se cruzan con otras tablas.
            /// </summary>
            public string CampoCompleto
            {
                get
                {
                    // With Tabla "talleres" and Campo "domicilio" this returns
                    // "talleres.domicilio"; a null or empty Tabla returns only the field.
                    string cadena = this.Tabla;
                    if (!string.IsNullOrEmpty(cadena)) cadena += ".";
                    return cadena + this.Campo;
                }
            }

            public TipoColumna Tipo { get; set; }
            /// <summary>
            /// Only Date, Hour and Time map back to a specific type; Money, Decimal, Image and
            /// every other type become Automático. So Dinero passed to the constructor above
            /// becomes Money, which reads back as Automático, not Dinero.
            /// </summary>
            public ExportadorExcel.TipoColumna TipoColumnaExcel
            {
                get
                {
                    switch (this.Tipo)
                    {
                        case TipoColumna.Date:
                            return ExportadorExcel.TipoColumna.Fecha;
                        case TipoColumna.Hour:
                            return ExportadorExcel.TipoColumna.Hora;
                        case TipoColumna.Time:
                            return ExportadorExcel.TipoColumna.Tiempo;
                        default:
                            return ExportadorExcel.TipoColumna.Automático;
                    }
                }
            }

            public bool Visible { get; set; }

            /// <summary>
            /// True for columns added through añadirColumnaExtra (by default) or through
            /// añadirEtiexcelCompleto with esDatoExtra set.
            /// </summary>
            public bool DatoExtra { get; set; }
            public string CampoDatoExtra { get; set; } //Es la columna donde tiene que ir para obtener el dato

            public bool esGestorColumna { get; set; }

            public string prefijo { get; set; }

            /// <summary>
            /// Read by FormatearValor for Values columns: the value's text is looked up as a key,
            /// and "*" serves as the fallback entry.
            /// </summary>
            public Dictionary<string, string> DicImagenes { get; set; }

            /// <summary>
            /// Función en caso de que queramos personalizar el valor de la celda con la fila completa de los datos.
            /// 1ª parámetro: El DataRowView original del que partimos.
            /// 2er parámetro: El valor que se iba a rellenar en la celda antes de ser tocado por el procedimiento de exportación.
            /// 3er parámetro: Parámetro bool que indica si el exportador se ha programado para hacer cálculos para obtener los datos finales
            /// 4o parámetro: Parámetro bool que indica si el exportador está rellenando la columna de calulo de datos finales, es decir, si está haciendo los cálculos.
            /// </summary>
            public Func<DataRowView, object, bool, bool, object> funcionFormatting { get; set; }

            /// <summary>
            /// Set to true by añadirColumnaPersoCliente and, through it, by
            /// añadirColumnaPerfilCliente.
            /// </summary>
            public bool esPersoCampo { get; set; }
        }

        /// <summary>
        /// Wraps the text as it stands, so "abc" becomes "'abc'" and null becomes "''".
        /// </summary>
        public static string EntreComillas(string valor)
        {
            return "'" + valor + "'";
        }

        /// <summary>
        /// Devuelve las columnas de las etiexcel indicadas que existen en la base de datos.
        /// </summary>
        public static List<etiexcel> obtenerColumnasValidasEtiexcel(string instancia, int numEmpresa, List<etiexcel> columnas, string tabla)
        {
            // Keeps the label rows in their original order, dropping those whose field is not a
            // real column of the table.
            List<etiexcel> columnasValidas = new List<etiexcel>();
            // Case-insensitive, so a label field "Nombre" matches a database column "nombre".
            HashSet<string> nombresColumnasTabla = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            // Single quotes in the table name are doubled. A null name becomes an empty string,
            // and OBJECT_ID('') returns NULL, so no rows match and every label row is discarded.
            string sql = "SELECT name FROM sys.columns WHERE object_id = OBJECT_ID('" + (tabla ?? "").Replace("'", "''") + "')";
            // The lookup runs on the connection of the given instance and company, so the result
            // depends on that company's schema.
            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
            foreach (DataRow fila in resultado.Rows)
            {
                nombresColumnasTabla.Add(fila["name"].ToString());
            }
            foreach (var col in columnas)
            {
                // A field containing a space is an expression, not a column name, so it is skipped
                // before the set lookup.
                if (col.campo.Contains(" ")) //A veces las etiquetas devuelven campos tipo "bit isnull(fichhb,0)" por eso vamos a saltarnos esas columnas
                    continue;
                if (!nombresColumnasTabla.Contains(col.campo))
                    continue;
                columnasValidas.Add(col);
            }
            return columnasValidas;
        }

        /// <summary>
        /// For each column, only the first matching branch applies. Table and field comparisons are
        /// case-sensitive here except for the "perso" prefix test.
        /// </summary>
        public static void AjustarEtiquetas(string instancia, int numEmpresa, ref List<Columna> columnas)
        {
            string etiq;
            string sufijoTabla;
            int numTabla;

            foreach (Columna col in columnas)
            {
                // Applies to tables whose name starts with "perso" in any case, except exactly
                // "perso5", and only while the header still equals the field name, meaning no
                // label has been assigned yet.
                if (col.Tabla != "perso5"
                    && col.Tabla != null && col.Tabla.ToLower().StartsWith("Perso".ToLower())
                        && col.Campo == col.Texto)
                {
                    //Las etiquetas de las tablas Perso solo se pueden poner en sql como "FormPerX|1" asi que
                    //podemos sacarlas de etiexcel a partir del nombre del campo sql debe de ser algo como "Perso1" pero puede ser alias
                    sufijoTabla = col.Tabla.Substring("Perso".Length);
                    // A suffix that does not parse leaves numTabla at 0, so the column is skipped;
                    // for example, "Perso3" gives 3.
                    int.TryParse(sufijoTabla, out numTabla);
                    if (numTabla > 0)
                    {
                        // The form is zero-based: table 3 looks in "FormPer2" with index 2. Campo
                        // must be at least five characters long, or Substring throws; for example,
                        // "perso12" yields the key "Perso12FormPerX|1".
                        etiq = Gestor.Etiquetas.ObtenerEtiqueta(instancia, numEmpresa, "FormPer" + Convert.ToString(numTabla - 1), "Perso" + col.Campo.Substring(5) + "FormPerX|1", numTabla - 1, col.Campo);
                        // An empty or null label keeps the existing header.
                        if (!string.IsNullOrEmpty(etiq))
                        {
                            col.Texto = etiq;
                        }
                    }
                }
                else if (col.Tabla == "perso5")
                {
                    // Fields not listed keep their current header.
                    switch ((col.Campo))
                    {
                        case "perso1": col.Texto = "Nombre"; break;
                        case "perso2": col.Texto = "NIF/CIF"; break;
                        case "perso3": col.Texto = "Teléfono 1"; break;
                        case "perso4": col.Texto = "Fax"; break;
                        case "perso5": col.Texto = "IBAN"; break;
                        case "perso6": col.Texto = "Dirección"; break;
                        case "perso7": col.Texto = "Población"; break;
                        case "perso8": col.Texto = "Código Postal"; break;
                        case "perso9": col.Texto = "Provincia"; break;
                        case "perso10": col.Texto = "Nacionalidad"; break;
                        case "perso11": col.Texto = "Teléfono 2"; break;
                        case "perso12": col.Texto = "Teléfono 3"; break;
                        case "perso13": col.Texto = "Móvil"; break;
                        case "perso14": col.Texto = "Correo Electrónico"; break;
                        case "perso15": col.Texto = "Página Web"; break;
                        default: break;
                    }
                }
                else if (col.Campo == "cuentabanco")
                {
                    if (col.Tabla == "talleres")
                        col.Texto = "IBAN";
                    else
                        col.Texto = "CCC";
                }
                else if (col.Campo == "domicilio" && col.Tabla == "talleres")
                {
                    col.Texto = "Dirección";
                }
                else if (col.Texto == "Número Cliente")
                {
                    col.Texto = "Número " + Configuracion.EtiquetasIni.EtiqClienteProp;
                }
                else if (col.Campo == "perso5" && (col.Tabla == "perso8" || col.Tabla == "perso9" || col.Tabla == "perso10")) //Perso de ctaper
                {
                    col.Texto = "IBAN";
                }
            }
        }

        /// <summary>
        /// Returns "" for null or DBNull, except for tipohistotr; otherwise it chooses a conversion
        /// by special field, then table, then column type.
        /// </summary>
        public static object FormatearValor(Columna columna, object valor)
        {
            // Runs before the null check, so tipohistotr never returns "": null becomes 0, 2
            // becomes 1, and 0 or a negative value becomes 0. The result is a short, which a Text
            // column shows as "Sí" or "No".
            if (columna.Campo == "tipohistotr")
            {
                int tipoHistotr = (valor == null || valor == DBNull.Value) ? 0 : Convert.ToInt16(valor);
                valor = (tipoHistotr > 0) ? (short)1 : (short)0; //Este campo va a un enum y puede devolver 0 o 2, por eso comparamos q sea 0 o no
            }
            if (valor == null || valor == DBNull.Value)
                return "";
            else if (columna.Campo == "codgrafico")
            {
                // Stored numbers are cast to the odontogram action enum and shown by name.
                return Globales.obtenerNombreAccion((Modelo.Odontogramas.Accion)Convert.ToInt32(valor));
            }
            else
            {
                // For the comision table, three enum fields are shown with their descriptions;
                // other comision fields continue to the type checks.
                if (columna.Tabla == "comision")
                {
                    if (columna.Campo == "tipoliquidacion")
                        return ((ServicioComisiones.TipoLiquidacion)Convert.ToInt32(valor ?? "0")).ToDescription();
                    else if (columna.Campo == "estado")
                        return ((ServicioComisiones.Estado)Convert.ToInt32(valor ?? "0")).ToDescription();
                    else if (columna.Campo == "tipoimporte")
                        return ((ServicioComisiones.TipoImporte)Convert.ToInt32(valor ?? "0")).ToDescription();
                }
                // A short 1 or 0 becomes "Sí" or "No", and other shorts become text. Numeric types
                // stay numeric only without interop. Other values lose their angle brackets, so
                // "<b>x</b>" becomes "bx/b".
                if (columna.Tipo == TipoColumna.Text)
                {
                    if (valor is short)
                    {
                        short val16 = (short)valor;
                        if (val16 == 1) return "Sí";
                        else if (val16 == 0) return "No";
                    }
                    else if (!ExportadorExcel.UsarExcelInterop && (valor is int || valor is long || valor is decimal || valor is double || valor is float))
                        return valor;
                    return valor.ToString().Replace("<", "").Replace(">", "");
                }
                else if (columna.Tipo == TipoColumna.Nota || columna.Tipo == TipoColumna.RtfATexto)
                {
                    // RTF content is exported as plain text.
                    return RtfToText.convertirRtfToText(valor.ToString());
                }
                else
                {
                    // For a Values column with a dictionary, an exact key wins, then "*". With no
                    // match, the value falls through to the end and is returned unchanged.
                    Dictionary<string, string> dic = columna.DicImagenes;
                    if (columna.Tipo == TipoColumna.Values && dic != null)
                    {
                        if (dic.ContainsKey(valor.ToString()))
                            return dic[valor.ToString()];
                        else if (dic.ContainsKey("*"))
                            return dic["*"];
                    }
                    // Yes/no rendering: bool true, the number 1, or text starting with "s" or "S"
                    // gives "Sí"; anything else, such as "2", gives "No".
                    if (columna.Tipo == TipoColumna.CheckBox)
                    {
                        int val16 = 0;
                        if (valor == null) return "No";
                        else if (valor is bool)
                        {
                            bool val = (bool)valor;
                            if (val) return "Sí";
                            else return "No";
                        }
                        else if (!Int32.TryParse(valor.ToString(), out val16))
                        {
                            if (valor.ToString().Length > 0 && valor.ToString().ToUpper()[0] == 'S') return "Sí";
                            else return "No";
                        }
                        else
                        {
                            if (val16 == 1) return "Sí";
                            else return "No";
                        }
                    }
                    else if (columna.Tipo == TipoColumna.Time)
                    {
                        // The value is in seconds, and non-numeric text becomes 0. Without interop
                        // it becomes a fraction of a day (5400 s gives 0.0625); with interop it
                        // becomes "HH:MM:SS" (3725 s gives "01:02:05"). Hours do not wrap, so
                        // 90000 s gives "25:00:00".
                        int val32 = 0;
                        Int32.TryParse(valor.ToString(), out val32);
                        if (!ExportadorExcel.UsarExcelInterop) return val32 / 86400.0;
                        else
                        {
                            int horas = val32 / 3600;
                            int minutos = (val32 % 3600) / 60;
                            int segundos = (val32 % 3600) % 60;
                            return $"{Cero(horas)}{horas}:{Cero(minutos)}{minutos}:{Cero(segundos)}{segundos}";
                        }
                    }
                    else if (columna.Tipo == TipoColumna.Date)
                    {
                        // Text that cannot be parsed falls through and is returned unchanged.
                        // fechaestado1 under WelleToCRM keeps its time part; otherwise interop
                        // gets a short date string and native output gets the date at midnight.
                        DateTime val;
                        if (DateTime.TryParse(valor.ToString(), out val))
                        {
                            if (Configuracion.ObtenerConfiguracion.WelleToCRM && columna.Campo == "fechaestado1")
                                return val.ToString();
                            if (ExportadorExcel.UsarExcelInterop) return val.ToShortDateString();
                            else return val.Date;
                        }
                    }
                    else if (columna.Tipo == TipoColumna.Hour)
                    {
                        // Without interop the time of day is placed on Fechas.fechaCeroDelphi, so
                        // only the time differs between cells; a value already on that date is
                        // returned as it is.
                        DateTime val;
                        if (DateTime.TryParse(valor.ToString(), out val))
                        {
                            if (ExportadorExcel.UsarExcelInterop) return val.ToString("HH:mm:ss");
                            else if (val.Date == Fechas.fechaCeroDelphi) return val;
                            else return Fechas.fechaCeroDelphi.Add(val.TimeOfDay);
                        }
                    }
                    else if (columna.Tipo == TipoColumna.Age)
                    {
                        // "-5000" is blanked; any other age continues to the default return.
                        if (valor.ToString() == "-5000") return "";
                    }
                    // Only under interop do Money and Decimal values become text with a decimal
                    // point; every other case returns the value as received.
                    if (ExportadorExcel.UsarExcelInterop && (columna.Tipo == TipoColumna.Money || columna.Tipo == TipoColumna.Decimal))
                        return FormatoNumberExcel(valor);
                    else
                        return valor;
                }
            }
        }

        /// <summary>
        /// Gives the leading zero for two-digit time parts, so 5 gives "0" and 12 gives "".
        /// Negative numbers also get "0".
        /// </summary>
        public static string Cero(int numero)
        {
            return (numero < 10) ? "0" : "";
        }

        /// <summary>
        /// A value that cannot be converted becomes 0. The result is rounded to two decimals and
        /// any comma is turned into a point, so 3.14159 gives "3.14" even under a culture that uses
        /// a decimal comma.
        /// </summary>
        public static string FormatoNumberExcel(object obj)
        {
            Double valor = 0;
            try
            {
                valor = Convert.ToDouble(obj);
            }
            catch { }
            valor = Math.Round(valor, 2);
            string text = valor.ToString();
            text = text.Replace(',', '.');
            return text;
        }

        public static void añadirColumnaExtra(ref List<Columna> columnasAll, string tabla, string campo, string campoDatoExtra, string etiqueta, TipoColumna tipo = TipoColumna.Text, string prefijo = null, bool DatoExtra = true)
        {
            // A column already present with the same table (case-sensitive) and field
            // (case-insensitive) blocks the addition, so repeated calls add it once.
            if (columnasAll.Exists(x => x.Tabla == tabla && campo.Equals(x.Campo, StringComparison.InvariantCultureIgnoreCase))) return;
            Columna columnaExtra = new Columna(campo, etiqueta, tabla, tipo, prefijo);
            columnaExtra.DatoExtra = DatoExtra;
            columnaExtra.CampoDatoExtra = campoDatoExtra;
            columnasAll.Add(columnaExtra);
        }

        /// <summary>
        /// Columna de un campo personalizado (su nombre va entre corchetes en la consulta).
        /// </summary>
        public static void añadirColumnaPersoCliente(ref List<Columna> columnasAll, string tabla, string campo, string campoDatoExtra, string etiqueta, TipoColumna tipo, string prefijo = null, bool DatoExtra = true)
        {
            // Find returns either the new column or the one that already existed, so a
            // pre-existing column is also marked as a personal field.
            añadirColumnaExtra(ref columnasAll, tabla, campo, campoDatoExtra, etiqueta, tipo, prefijo, DatoExtra);
            columnasAll.Find(x => x.Tabla == tabla && campo.Equals(x.Campo, StringComparison.InvariantCultureIgnoreCase)).esPersoCampo = true;
        }

        /// <summary>
        /// Columna de un campo del perfil del cliente, descrita con la tabla indicada.
        /// </summary>
        public static void añadirColumnaPerfilCliente(ref List<Columna> columnasAll, string tabla, string campo, string campoDatoExtra, string etiqueta, TipoColumna tipo, string prefijo, bool DatoExtra, string descripcionTabla)
        {
            // The table description is also written onto a column that already existed before the
            // call.
            añadirColumnaPersoCliente(ref columnasAll, tabla, campo, campoDatoExtra, etiqueta, tipo, prefijo, DatoExtra);
            columnasAll.Find(x => x.Tabla == tabla && campo.Equals(x.Campo, StringComparison.InvariantCultureIgnoreCase)).DescripcionTabla = descripcionTabla;
        }

        /// <summary>
        /// Describes how to query one table for the export: its FROM and WHERE parts, key field,
        /// alias, ordering and field prefix.
        /// </summary>
        public class ConsultaSqlDatos
        {
            /// <summary>
            /// Passing null for ParteFrom makes the main constructor build "FROM Tabla".
            /// </summary>
            public ConsultaSqlDatos(string Tabla, string Descripcion, string CampoClave) : this(Tabla, Descripcion, CampoClave, null, null) { }

            public ConsultaSqlDatos(string Tabla, string Descripcion, string CampoClave, string ParteFrom, string PrefijoTablaCampos)
                : this(Tabla, Descripcion, CampoClave, ParteFrom, PrefijoTablaCampos, null)
            {

            }

            public bool Distinct { get; set; } = false;

            public ConsultaSqlDatos(string Tabla, string Descripcion, string CampoClave, string ParteFrom, string PrefijoTablaCampos, string ParteWhere)
            {
                this.Tabla = Tabla;
                this.Descripcion = Descripcion;
                this.CampoClave = CampoClave;
                // For example, Tabla "clientes" with no ParteFrom gives "FROM clientes".
                if (!string.IsNullOrEmpty(ParteFrom))
                    this.ParteFrom = ParteFrom;
                else
                    this.ParteFrom = string.Format("FROM {0}", Tabla);
                this.PrefijoTablaCampos = PrefijoTablaCampos;
                this.ParteWhere = ParteWhere;
            }

            public string Tabla { get; set; }
            /// <summary>
            /// Backing value for AliasTabla.
            /// </summary>
            private string _AliasTabla { get; set; } //Si no definimos alias el alias es el mismo que la tabla.
            public string AliasTabla
            {
                // A null or empty alias falls back to the table name.
                get { return string.IsNullOrEmpty(_AliasTabla) ? Tabla : _AliasTabla; }
                set { _AliasTabla = value; }
            }
            public string Descripcion { get; set; }
            public string CampoClave { get; set; }
            public string CampoClaveSinAliasTabla
            {
                // Drops everything up to the first dot, so "c.idcliente" gives "idcliente"; a key
                // without a dot is returned unchanged.
                get { return !CampoClave.Contains(".") ? CampoClave : CampoClave.Substring(CampoClave.IndexOf(".") + 1); }
            }
            public string RelacionarPorCampo { get; set; }
            public string OrderBy { get; set; }
            public string ParteFrom { get; set; }
            public string ParteWhere { get; set; }
            public string PrefijoTablaCampos { get; set; }
            public string ExpresionClave { get; set; }
        }

        /// <summary>
        /// Loads the table's label rows, keeps the valid ones, and adds a column for each that is
        /// not excluded, not hidden and, when requested, not already present under the same alias.
        /// </summary>
        public static void añadirEtiexcelCompleto(string instancia, int numEmpresa, ref List<Columna> columnasAll, string tabla, string aliasTabla, string descripcionTabla, bool comprobarDuplicados, bool esDatoExtra, List<string> columnasNoVisibles = null)
        {
            List<etiexcel> etiExportar = ServicioComun.obtenerCamposEtiquetaExcelList(instancia, tabla);
            List<etiexcel> etiExportarValidas = null;
            // Tables other than Director are checked against the company schema through
            // sys.columns.
            if (tabla != Director)
                etiExportarValidas = obtenerColumnasValidasEtiexcel(instancia, numEmpresa, etiExportar, tabla);
            else
                etiExportarValidas = etiExportar;
            foreach (etiexcel columna in etiExportarValidas)
            {
                if (columnasNoVisibles != null)
                {
                    // The exclusion list is matched by exact, case-sensitive field name.
                    if (columnasNoVisibles.Count > 0 && columnasNoVisibles.Contains(columna.campo))
                    {
                        continue;
                    }
                }
                // Label rows flagged with bocultar equal to 1 are never exported.
                if (columna.bocultar == 1)
                {
                    continue;
                }
                // This duplicate check uses current-culture case-insensitive comparison, unlike
                // the invariant comparison in añadirColumnaExtra.
                if (comprobarDuplicados && columnasAll.Exists(x => x.Tabla == aliasTabla && columna.campo.Equals(x.Campo, StringComparison.CurrentCultureIgnoreCase)))
                {
                    continue;
                }
                Columna col = new Columna(columna, descripcionTabla, aliasTabla);
                // As an extra datum, the column reads its value from its own field.
                if (esDatoExtra)
                {
                    col.DatoExtra = true;
                    col.CampoDatoExtra = columna.campo;
                }
                columnasAll.Add(col);
            }
        }

        /// <summary>
        /// Tipo de fila de una exportación de varias tablas (primera columna de los datos).
        /// </summary>
        public enum TipoEmpresa { Cliente = 0, Expedientes = 1 }

        /// <summary>
        /// Export modes; they are not referenced by the methods of this class.
        /// </summary>
        public enum TipoExportacion { Normal, SoloExpedientes, SoloClientes, VariasTablas, Datos, NOS3, Mix, URL }
    }

    /// <summary>
    /// Settings for writing into a template: the template path, whether to write headers, and the
    /// starting row and column.
    /// </summary>
    public class ExcelExportacion
    {
        public string RutaPlantillaBase { get; set; }
        public bool InsertarCabeceras { get; set; }
        public int FilaInicial { get; set; }
        public int ColInicial { get; set; }
    }

    /// <summary>
    /// One cell, identified by row and column, whose value is always held as text.
    /// </summary>
    public class CeldaExcel
    {
        public int Fila { get; set; }
        public int Col { get; set; }
        public string Valor { get; set; }

        public CeldaExcel(int fila, int col, string valor)
        {
            this.Fila = fila;
            this.Col = col;
            this.Valor = valor;
        }
    }
}
