/*
 * Replaces the default labels of opportunity form fields with labels read from an Excel label
 * metadata table for the given instance. CargarEtiquetas picks the metadata table name from tipo
 * and loads its rows into cacheetiexcel. For each of a fixed set of date, time and numbered fields
 * that has an entry in datosGenerales, it finds a row whose "campo" matches the field name and
 * copies that row's "etiqueta" into the field's first entry. Fields missing from datosGenerales
 * are skipped, and fields with no matching row keep their current label, so datosGenerales must be
 * filled before this runs.
 */
using System.Data;
using System.Linq;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
namespace Modelo.Configuracion

{
    public static partial class Visualizacion
    {
        public partial class VisualizacionFichaOportunidad
        {
	        /// <summary>
	        /// Only tipo "1" and "2" change the table: "1" gives "oporcliserv" and "2" gives
	        /// "oporclipedido". Any other value, including null or empty, falls back to "oporcli".
	        /// A caller passing 1 as a number must convert it to the string "1" first.
	        /// </summary>
	        public static void CargarEtiquetas(string _instancia, string tipo)
            {
                string tablametaetiqueta = "oporcli";
                if (tipo == "1")
                    tablametaetiqueta = "oporcliserv";
                else if (tipo == "2")
                    tablametaetiqueta = "oporclipedido";

                // The loaded table replaces whatever a previous call stored in cacheetiexcel, so
                // the most recent tipo decides which labels the table holds.
                cacheetiexcel = ServicioComun.obtenerCamposEtiquetaExcel(_instancia,tablametaetiqueta);

                // Each block checks ContainsKey first, because indexing datosGenerales with an
                // absent key would throw. Only index 0 of the field's entries gets the new label.
                if (datosGenerales.ContainsKey(CamposFichaOportunidad.CampoFecha1))
                {
                    // The match compares the enum member's ToString name, ignoring case under the
                    // current culture. For example, a row with campo "campofecha1" matches
                    // CampoFecha1. If several rows match, FirstOrDefault takes the first one. Rows
                    // whose campo is DBNull read as null and never match. When no row matches, or
                    // the matching etiqueta is null, the ?. and ?? keep the existing label.
                    datosGenerales[CamposFichaOportunidad.CampoFecha1][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.CampoFecha1.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.CampoFecha1][0].etiqueta;
                }

	            if (datosGenerales.ContainsKey(CamposFichaOportunidad.horaalta))
	            {
		            datosGenerales[CamposFichaOportunidad.horaalta][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.horaalta.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.horaalta][0].etiqueta;
	            }

                if (datosGenerales.ContainsKey(CamposFichaOportunidad.dfecha))
                {
                    datosGenerales[CamposFichaOportunidad.dfecha][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.dfecha.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.dfecha][0].etiqueta;
                }

                if (datosGenerales.ContainsKey(CamposFichaOportunidad.horapresupuesto))
                {
                    datosGenerales[CamposFichaOportunidad.horapresupuesto][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.horapresupuesto.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.horapresupuesto][0].etiqueta;
                }

                // Same lookup and fallback as the blocks above. The extra space before the closing
                // bracket does not change the key.
                if (datosGenerales.ContainsKey(CamposFichaOportunidad.fechacierre ))
                {
                    datosGenerales[CamposFichaOportunidad.fechacierre ][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.fechacierre.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.fechacierre ][0].etiqueta;
                }

	            if (datosGenerales.ContainsKey(CamposFichaOportunidad.hora))
	            {
		            datosGenerales[CamposFichaOportunidad.hora][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.hora.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.hora][0].etiqueta;
	            }

                // The follow-up date and time fields are handled one by one, like the others. A
                // field left out of this list is never relabelled, even if the metadata table has
                // a row for it.
                if (datosGenerales.ContainsKey(CamposFichaOportunidad.fechaseguimiento))
                {
                    datosGenerales[CamposFichaOportunidad.fechaseguimiento][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.fechaseguimiento.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.fechaseguimiento][0].etiqueta;
                }

	            if (datosGenerales.ContainsKey(CamposFichaOportunidad.horaseguimiento))
	            {
		            datosGenerales[CamposFichaOportunidad.horaseguimiento][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.horaseguimiento.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.horaseguimiento][0].etiqueta;
	            }

                // The numbered fields Campo7, Campo17 and Campo18 follow the same rule. Their
                // labels come only from the metadata table or from their existing value.
                if (datosGenerales.ContainsKey(CamposFichaOportunidad.Campo7))
                {
                    datosGenerales[CamposFichaOportunidad.Campo7][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.Campo7.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.Campo7][0].etiqueta;
                }

                if (datosGenerales.ContainsKey(CamposFichaOportunidad.Campo17))
                {
                    datosGenerales[CamposFichaOportunidad.Campo17][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.Campo17.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.Campo17][0].etiqueta;
                }

                if (datosGenerales.ContainsKey(CamposFichaOportunidad.Campo18))
                {
                    datosGenerales[CamposFichaOportunidad.Campo18][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.Campo18.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.Campo18][0].etiqueta;
                }

                // The planned start and end fields are looked up independently. One can receive a
                // new label while the other keeps its old one.
                if (datosGenerales.ContainsKey(CamposFichaOportunidad.fechainiprev))
                {
                    datosGenerales[CamposFichaOportunidad.fechainiprev][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.fechainiprev.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.fechainiprev][0].etiqueta;
                }

                if (datosGenerales.ContainsKey(CamposFichaOportunidad.fechafinprev))
                {
                    datosGenerales[CamposFichaOportunidad.fechafinprev][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), CamposFichaOportunidad.fechafinprev.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.fechafinprev][0].etiqueta;
                }

                // Last field handled. To relabel another field, add a block of the same shape with
                // its enum member, keeping the ContainsKey guard and the ?? fallback.
                if (datosGenerales.ContainsKey(CamposFichaOportunidad.icodcliRelacionado))
                {
                    datosGenerales[CamposFichaOportunidad.icodcliRelacionado][0].etiqueta = cacheetiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string> ("campo"), CamposFichaOportunidad.icodcliRelacionado.ToString(), System.StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta") ?? datosGenerales[CamposFichaOportunidad.icodcliRelacionado][0].etiqueta;
                }

            }
        }

    }
}
