/*
 * Holds one record as a flat set of properties and reaches the database through
 * FactoriaDAOs.HistorialExpedientesDAO. Both GetDataAdapter overloads call
 * ObtenerDataAdapterActuPredef and differ only in whether a column list or null is passed. GetRow
 * calls obtenerActuacionesPredefinidasFiltro and keeps only the first row. None of the three
 * methods reads the instance's properties, so any instance, even a new one, can serve as the entry
 * point. infAutomaticoActuacionID is derived from codigo, and Recordatorios starts as an empty
 * list on each new instance.
 */
using Modelo.DAOs.Factorias;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Modelo.Entidades
{
    /// <summary>
    /// [Serializable] lets runtime serializers such as BinaryFormatter copy every field, including
    /// the Recordatorios list, so Recordatorio must be serializable too or serialization throws.
    /// </summary>
    [Serializable]
    public class actuaci : IRecordable, IEntidad, IActuacionValorableCliente, IInformesAutomaticosActuacion, InformesAutomaticosCliente, InformesAutomaticosUsuario
    {
        public int indice { get; set; }

        public string Orden { get; set; }

        public string descripcion { get; set; }

        public int diasfechaact { get; set; }

        /// <summary>
        /// confechaven and confechaavi each sit before an int whose name shares their suffix; all
        /// four are non-nullable, so a new instance starts with 0 in each.
        /// </summary>
        public short confechaven { get; set; }

        public int diasfechaven { get; set; }

        public short confechaavi { get; set; }

        public int diasfechaavi { get; set; }

        public short autoimporte { get; set; }

        /// <summary>
        /// importe is nullable while autoimporte and origenimporte beside it are not, so code using
        /// the amount must handle null on its own.
        /// </summary>
        public Nullable<decimal> importe { get; set; }

        public short origenimporte { get; set; }

        public string campo { get; set; }

        public string tipocuenta { get; set; }

        public short condcto { get; set; }

        public string plantilladcto { get; set; }

        public short dctoenaltas { get; set; }

        public short conemail { get; set; }

        public string plantillaemail { get; set; }

        public short emailenaltas { get; set; }

        /// <summary>
        /// codigo is also what infAutomaticoActuacionID returns, so changing it changes the id seen
        /// through that property.
        /// </summary>
        public int codigo { get; set; }

        /// <summary>
        /// From here on most numeric properties are nullable, unlike the ones above, so readers
        /// must check HasValue before using them.
        /// </summary>
        public Nullable<short> conactuenlace { get; set; }

        public Nullable<int> actuenlace { get; set; }

        public Nullable<short> tipotarifa { get; set; }

        public Nullable<double> unidad { get; set; }

        public string Referencia { get; set; }

        public Nullable<short> honogasto { get; set; }

        public Nullable<int> dias { get; set; }

        public string tipo { get; set; }

        public Nullable<short> alertas { get; set; }

        public Nullable<short> actuenaltas { get; set; }

        public Nullable<short> concodopeemail { get; set; }

        public Nullable<short> codopeemailenaltas { get; set; }

        public Nullable<int> codopeemail { get; set; }

        public Nullable<short> autoimportecuentas { get; set; }

        public Nullable<short> tipoactu { get; set; }

        public Nullable<int> codsubusu { get; set; }

        /// <summary>
        /// notas through notas6 are six free string properties with no length or content rule
        /// enforced here.
        /// </summary>
        public string notas { get; set; }

        public string notas2 { get; set; }

        public string notas3 { get; set; }

        public string notas4 { get; set; }

        public string notas5 { get; set; }

        public string notas6 { get; set; }

        /// <summary>
        /// campo1 to campo18 continue as campo19 to campo27 further down, giving 27 string slots in
        /// two runs.
        /// </summary>
        public string campo1 { get; set; }

        public string campo2 { get; set; }

        public string campo3 { get; set; }

        public Nullable<decimal> backcolor { get; set; }

        public Nullable<int> tiempo { get; set; }

        public Nullable<int> tiempoprevisto { get; set; }

        public Nullable<short> publicar { get; set; }

        public Nullable<short> agenda { get; set; }

        public string campo4 { get; set; }

        public string campo5 { get; set; }

        public string campo6 { get; set; }

        public string campo7 { get; set; }

        public string campo8 { get; set; }

        public string campo9 { get; set; }

        public string campo10 { get; set; }

        public string campo11 { get; set; }

        public string campo12 { get; set; }

        public string campo13 { get; set; }

        public string campo14 { get; set; }

        public string campo15 { get; set; }

        public string campo16 { get; set; }

        public string campo17 { get; set; }

        public string campo18 { get; set; }

        /// <summary>
        /// campofecha1 to campofecha12 pair with campofecha13 to campofecha18 below for 18 nullable
        /// dates; null means no date is held.
        /// </summary>
        public Nullable<System.DateTime> campofecha1 { get; set; }

        public Nullable<System.DateTime> campofecha2 { get; set; }

        public Nullable<System.DateTime> campofecha3 { get; set; }

        public Nullable<System.DateTime> campofecha4 { get; set; }

        public Nullable<System.DateTime> campofecha5 { get; set; }

        public Nullable<System.DateTime> campofecha6 { get; set; }

        public Nullable<System.DateTime> campofecha7 { get; set; }

        public Nullable<System.DateTime> campofecha8 { get; set; }

        public Nullable<System.DateTime> campofecha9 { get; set; }

        public Nullable<System.DateTime> campofecha10 { get; set; }

        public Nullable<System.DateTime> campofecha11 { get; set; }

        public Nullable<System.DateTime> campofecha12 { get; set; }

        public Nullable<short> conlink { get; set; }

        public string link { get; set; }

        public Nullable<short> conlinkaltas { get; set; }

        public Nullable<int> incluirlineasel { get; set; }

        public string titulolink { get; set; }

        public string tipodocumentolink { get; set; }

        public Nullable<short> linkcarpeta { get; set; }

        public Nullable<short> actufacturada { get; set; }

        public Nullable<short> alarma { get; set; }

        public Nullable<int> indexal { get; set; }

        public Nullable<short> concodopeemailword { get; set; }

        public Nullable<short> emailwordenaltas { get; set; }

        public string plantillaemailusu { get; set; }

        public Nullable<short> InfConEmailCli { get; set; }
        public string InfPlantillaEmailCli { get; set; }
        public Nullable<int> InfEmailCorreoenaltas { get; set; }
        public Nullable<int> InfIdPlantillaEmailCli { get; set; }

        public string aula { get; set; }

        /// <summary>
        /// The fcoste and fcampolibre amounts, like preciocoste and precio below, are nullable
        /// decimals; nothing in this class computes fcostetotalcoste, fcostetotalbeneficio or
        /// fcosteporbeneficio from the others, so they hold only what is assigned.
        /// </summary>
        public Nullable<decimal> fcostemateriales { get; set; }

        public Nullable<decimal> fcosteamortizacion { get; set; }

        public Nullable<decimal> fcosteterceros { get; set; }

        public Nullable<decimal> fcosteotros { get; set; }

        public Nullable<decimal> fcampolibre6 { get; set; }

        public Nullable<decimal> fcampolibre7 { get; set; }

        public Nullable<decimal> fcampolibre8 { get; set; }

        public Nullable<decimal> fcampolibre9 { get; set; }

        public Nullable<decimal> fcampolibre10 { get; set; }

        public string aplicarcoste { get; set; }

        public Nullable<decimal> preciocoste { get; set; }

        public Nullable<decimal> fcostetotalcoste { get; set; }

        public Nullable<decimal> fcostetotalbeneficio { get; set; }

        public Nullable<decimal> fcosteporbeneficio { get; set; }

        public Nullable<decimal> precio { get; set; }

        public Nullable<int> itabClase { get; set; }

        public string campo19 { get; set; }

        public string campo20 { get; set; }

        public string campo21 { get; set; }

        public string campo22 { get; set; }

        public string campo23 { get; set; }

        public string campo24 { get; set; }

        public string campo25 { get; set; }

        public string campo26 { get; set; }

        public string campo27 { get; set; }

        public Nullable<System.DateTime> campofecha13 { get; set; }

        public Nullable<System.DateTime> campofecha14 { get; set; }

        public Nullable<System.DateTime> campofecha15 { get; set; }

        public Nullable<System.DateTime> campofecha16 { get; set; }

        public Nullable<System.DateTime> campofecha17 { get; set; }

        public Nullable<System.DateTime> campofecha18 { get; set; }

        /// <summary>
        /// RecConSMSAbo through IndexTimeRecWordPro form two runs of six, one ending in Abo and one
        /// in Pro, each with an SMS triple (nullable short, int id, int index) and a Word triple
        /// (nullable short, string, int index).
        /// </summary>
        public Nullable<short> RecConSMSAbo { get; set; }

        public Nullable<int> id_plantillaSMSAbo { get; set; }

        public Nullable<int> IndexTimeRecSMSAbo { get; set; }

        public Nullable<short> RecConWordAbo { get; set; }

        public string RecPlantillaWordAbo { get; set; }

        public Nullable<int> IndexTimeRecWordAbo { get; set; }

        public Nullable<short> RecConSMSPro { get; set; }

        public Nullable<int> id_plantillaSMSPro { get; set; }

        public Nullable<int> IndexTimeRecSMSPro { get; set; }

        public Nullable<short> RecConWordPro { get; set; }

        public string RecPlantillaWordPro { get; set; }

        public Nullable<int> IndexTimeRecWordPro { get; set; }

        public Nullable<short> incluiractufechatipo { get; set; }

        public string tipoplazoseg { get; set; }

        public Nullable<short> tipoHistoTR { get; set; }

        public Nullable<short> emailCliRealizarActuacion { get; set; }

        public Nullable<int> emailCliRealizarActuacionPlantillaID { get; set; }

        public Nullable<short> infEmailUsu { get; set; }

        public Nullable<int> InfIdPlantillaEmailUsu { get; set; }

        public string infPlantillaEmailUsu { get; set; }

        public Nullable<short> infEmailUsuRealizarActu { get; set; }

        /// <summary>
        /// Read-only and computed from codigo on each access, so it cannot drift from it; for
        /// example codigo 42 yields 42.
        /// </summary>
        public int infAutomaticoActuacionID
        {
            get { return this.codigo; }
        }

        /// <summary>
        /// The initializer gives each new instance its own empty list, so adding items needs no
        /// null check unless a caller assigns null through the public setter.
        /// </summary>
        public List<Recordatorio> Recordatorios { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Passes null for the column list and forwards instancia, numEmpresa and filtro unchanged;
        /// what a null list selects is decided inside ObtenerDataAdapterActuPredef.
        /// </summary>
        public DbDataAdapter GetDataAdapter(string instancia, int numEmpresa, Modelo.DAOs.Factorias.SqlFilter filtro)
        {
            return FactoriaDAOs.HistorialExpedientesDAO.ObtenerDataAdapterActuPredef(instancia, numEmpresa, null, filtro);
        }

        /// <summary>
        /// Same call as the overload above but forwards the caller's column list, so passing null
        /// here behaves exactly like that overload.
        /// </summary>
        public DbDataAdapter GetDataAdapter(string instancia, int numEmpresa, string[] campos, Modelo.DAOs.Factorias.SqlFilter filtro)
        {
            return FactoriaDAOs.HistorialExpedientesDAO.ObtenerDataAdapterActuPredef(instancia, numEmpresa, campos, filtro);
        }

        public DataRow GetRow(string instancia, int numEmpresa, Modelo.DAOs.Factorias.SqlFilter filtro)
        {
            // The whole filtered table is loaded even though at most one row is returned.
            DataTable table = FactoriaDAOs.HistorialExpedientesDAO.obtenerActuacionesPredefinidasFiltro(instancia, numEmpresa, filtro);
            // With several matching rows only the first in table order is returned; with none the
            // result is null, so callers must check it.
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }
        /// <summary>
        /// idTarifa and porretencion sit after the methods but are plain nullable properties like
        /// the rest.
        /// </summary>
        public int? idTarifa { get; set; }
        public decimal? porretencion { get; set; }
    }
}
