/*
 * Abstract, serializable base for actuacion records: a wide, flat set of mostly nullable columns
 * shared by its concrete kinds, among them segexp and segcli, which getParCodigoIyear casts to.
 * Beyond data it offers a few helpers. These classify time and expense entries through tipohistotr
 * and check expense descriptions. One keeps alarmaven and indexalven in step, Clone makes a
 * shallow copy, and getParCodigoIyear extracts a code and year pair according to the concrete
 * type.
 */
using System;

namespace Modelo.Entidades
{
    [Serializable]
    public abstract class IActuacion : IRecordable, ICloneable, IActuacionValorableCliente, IInformesAutomaticosActuacion
    {
        /// <summary>
        /// Many switches here are short or short? rather than bool; AsignarIndiceAlarma, for
        /// example, writes 1 and 0 into alarmaven.
        /// </summary>
        public short? actuenaltas { get; set; }
        public int? actuenlace { get; set; }
        public short? acturealizada { get; set; }
        public short acturecordada { get; set; }
        public short acturecordadaclisms { get; set; }
        public short acturecordadacliword { get; set; }
        public short acturecordadausu { get; set; }
        public short acturecordadausuword { get; set; }
        public short? agenda { get; set; }
        public short? alarmaavi { get; set; }
        public short? alarmarec { get; set; }
        public short? alarmase { get; set; }
        /// <summary>
        /// AsignarIndiceAlarma sets this together with indexalven, so through that method the flag
        /// is 1 exactly when indexalven holds a non-negative index.
        /// </summary>
        public short? alarmaven { get; set; }
        public short? alertas { get; set; }
        public string aplicarcoste { get; set; }
        public string aula { get; set; }
        public short autoimporte { get; set; }
        public short? autoimportecuentas { get; set; }
        public int? backcolor { get; set; }
        public string campo { get; set; }
        /// <summary>
        /// campo1 to campo27 are free string slots next to the unnumbered campo. They are listed
        /// alphabetically, not numerically, so campo10 follows campo1.
        /// </summary>
        public string campo1 { get; set; }
        public string campo10 { get; set; }
        public string campo11 { get; set; }
        public string campo12 { get; set; }
        public string campo13 { get; set; }
        public string campo14 { get; set; }
        public string campo15 { get; set; }
        public string campo16 { get; set; }
        public string campo17 { get; set; }
        public string campo18 { get; set; }
        public string campo19 { get; set; }
        public string campo2 { get; set; }
        public string campo20 { get; set; }
        public string campo21 { get; set; }
        public string campo22 { get; set; }
        public string campo23 { get; set; }
        public string campo24 { get; set; }
        public string campo25 { get; set; }
        public string campo26 { get; set; }
        public string campo27 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public string campo5 { get; set; }
        public string campo6 { get; set; }
        public string campo7 { get; set; }
        public string campo8 { get; set; }
        public string campo9 { get; set; }
        /// <summary>
        /// campofecha1 to campofecha18 are nullable free date slots, listed in the same
        /// alphabetical order as the campo strings.
        /// </summary>
        public DateTime? campofecha1 { get; set; }
        public DateTime? campofecha10 { get; set; }
        public DateTime? campofecha11 { get; set; }
        public DateTime? campofecha12 { get; set; }
        public DateTime? campofecha13 { get; set; }
        public DateTime? campofecha14 { get; set; }
        public DateTime? campofecha15 { get; set; }
        public DateTime? campofecha16 { get; set; }
        public DateTime? campofecha17 { get; set; }
        public DateTime? campofecha18 { get; set; }
        public DateTime? campofecha2 { get; set; }
        public DateTime? campofecha3 { get; set; }
        public DateTime? campofecha4 { get; set; }
        public DateTime? campofecha5 { get; set; }
        public DateTime? campofecha6 { get; set; }
        public DateTime? campofecha7 { get; set; }
        public DateTime? campofecha8 { get; set; }
        public DateTime? campofecha9 { get; set; }
        /// <summary>
        /// A plain bool; nothing here ties it to fechaCancelacion or motivocancelacion, so changing
        /// one does not update the others.
        /// </summary>
        public bool cancelada { get; set; }
        public int? codopeemail { get; set; }
        public short? codopeemailenaltas { get; set; }
        public short? conactuenlace { get; set; }
        public short? concodopeemail { get; set; }
        public short? concodopeemailword { get; set; }
        public short condcto { get; set; }
        public short conemail { get; set; }
        public short? conlink { get; set; }
        public short? conlinkaltas { get; set; }
        public DateTime? created_on { get; set; }
        public short dctoenaltas { get; set; }
        /// <summary>
        /// dfechaact is a required DateTime, while its companion dfechaact_per is nullable.
        /// </summary>
        public DateTime dfechaact { get; set; }
        public DateTime? dfechaact_per { get; set; }
        public DateTime? dfechaavi { get; set; }
        public DateTime? dfechanotificacion { get; set; }
        public DateTime? dfecharec { get; set; }
        public DateTime? dfecharesolucion { get; set; }
        public DateTime? dfechase { get; set; }
        public DateTime? dfechaven { get; set; }
        public string diagnostico { get; set; }
        public short? diashabiles { get; set; }
        public int? diasnotificacion { get; set; }
        public string dniClienteFirma { get; set; }
        public short? emailCliRealizarActuacion { get; set; }
        public int? emailCliRealizarActuacionPlantillaID { get; set; }
        public short emailenaltas { get; set; }
        public short? emailwordenaltas { get; set; }
        /// <summary>
        /// estado and estado2 to estado12 are nullable decimals that no code in this class reads.
        /// </summary>
        public decimal? estado { get; set; }
        public decimal? estado10 { get; set; }
        public decimal? estado11 { get; set; }
        public decimal? estado12 { get; set; }
        public decimal? estado2 { get; set; }
        public decimal? estado3 { get; set; }
        public decimal? estado4 { get; set; }
        public decimal? estado5 { get; set; }
        public decimal? estado6 { get; set; }
        public decimal? estado7 { get; set; }
        public decimal? estado8 { get; set; }
        public decimal? estado9 { get; set; }
        public string estadocomunicacion { get; set; }
        public short estadoFirma { get; set; }
        public short? facturable { get; set; }
        public int? facturado { get; set; }
        public string fase { get; set; }
        public decimal? fcampolibre10 { get; set; }
        public decimal? fcampolibre6 { get; set; }
        public decimal? fcampolibre7 { get; set; }
        public decimal? fcampolibre8 { get; set; }
        public decimal? fcampolibre9 { get; set; }
        public decimal? fcosteamortizacion { get; set; }
        public decimal? fcostemateriales { get; set; }
        public decimal? fcosteotros { get; set; }
        public decimal? fcosteporbeneficio { get; set; }
        public decimal? fcosteterceros { get; set; }
        public decimal? fcostetotalbeneficio { get; set; }
        public decimal? fcostetotalcoste { get; set; }
        public DateTime? fechaaltar { get; set; }
        public DateTime? fechaCancelacion { get; set; }
        public DateTime? fechaConfirmacion { get; set; }
        public DateTime? fechacuentas { get; set; }
        public DateTime? fecharealizacion { get; set; }
        public DateTime? fechatareaini { get; set; }
        public DateTime? fechatareaven { get; set; }
        public double? fraccion { get; set; }
        public DateTime? googleDate { get; set; }
        public string googleID { get; set; }
        public string googleLoc { get; set; }
        public short? honogasto { get; set; }
        public DateTime? horaaltar { get; set; }
        public DateTime? horafin { get; set; }
        public DateTime? horafinact { get; set; }
        public DateTime? horainiact { get; set; }
        public DateTime? horainicio { get; set; }
        public int? icodContacto { get; set; }
        public int? icodigoactupredef { get; set; }
        /// <summary>
        /// id is the value that infAutomaticoActuacionID returns.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Exposes id under this name with no setter, so changing it means assigning id.
        /// </summary>
        public int infAutomaticoActuacionID
        {
            get { return this.id; }
        }
        public int? idactuprincipal { get; set; }
        public int? idcomision { get; set; }
        public int? idTipoComision { get; set; }
        public int? idCosteTrabajador { get; set; }
        public int idEstadoActuacion { get; set; }
        public short? idEstadoCita { get; set; }
        public int? idEstadoCitaPrevio { get; set; }
        public int? idlineprevcobros { get; set; }
        /// <summary>
        /// Nothing here derives importe from precio and unidad; each is set on its own.
        /// </summary>
        public decimal? importe { get; set; }
        public short? incluiractufechatipo { get; set; }
        public int? incluirlineasel { get; set; }
        public int? indexalavi { get; set; }
        public int? indexalrec { get; set; }
        public int? indexalse { get; set; }
        public int? indexalven { get; set; }
        public DateTime? fechaReminder { get; set; }
        public short? InfConEmailCli { get; set; }
        public int? InfEmailCorreoenaltas { get; set; }
        public short? infEmailUsu { get; set; }
        public short? infEmailUsuRealizarActu { get; set; }
        public int? InfIdPlantillaEmailCli { get; set; }
        public int? InfIdPlantillaEmailUsu { get; set; }
        public string InfPlantillaEmailCli { get; set; }
        public string infPlantillaEmailUsu { get; set; }
        public int? inivelprivacidad { get; set; }
        public int? inumordenseg { get; set; }
        public int linea { get; set; }
        public int? linea_per { get; set; }
        public short? modifactu { get; set; }
        public short? modoComision { get; set; }
        public DateTime? modified_on { get; set; }
        public string motivocancelacion { get; set; }
        public string nombreClienteFirma { get; set; }
        public string notas { get; set; }
        public string notas2 { get; set; }
        public string notas3 { get; set; }
        public string notas4 { get; set; }
        public string notas5 { get; set; }
        public string notas6 { get; set; }
        public short notificada { get; set; }
        public int? numfactura { get; set; }
        public DateTime? officeDate { get; set; }
        public string officeID { get; set; }
        public string officeLoc { get; set; }
        public int? orden { get; set; }
        public string origenfact { get; set; }
        public short origenimporte { get; set; }
        public string plantilladcto { get; set; }
        public string plantillaemail { get; set; }
        public string plantillaemailusu { get; set; }
        public decimal? precio { get; set; }
        public decimal? preciocoste { get; set; }
        public short? publicar { get; set; }
        public short? realizada { get; set; }
        /// <summary>
        /// A list reference; Clone copies the reference, not the list, so the copy and the original
        /// share one list.
        /// </summary>
        public System.Collections.Generic.List<Modelo.Entidades.Recordatorio> Recordatorios { get; set; }
        public string relacionClienteFirma { get; set; }
        public string rutaFirma { get; set; }
        public string rutaFirmaTrabajador { get; set; }
        public string sactuacion { get; set; }
        public string sdescripcion2 { get; set; }
        public string serie { get; set; }
        public string slink { get; set; }
        public int subusu { get; set; }
        public int subusucre { get; set; }
        public int? subusufact { get; set; }
        public DateTime? thoraavi { get; set; }
        public DateTime? thorafinavi { get; set; }
        public DateTime? thorafinrec { get; set; }
        public DateTime? thorafinse { get; set; }
        public DateTime? thorafinven { get; set; }
        public DateTime? thorarec { get; set; }
        public DateTime? thorase { get; set; }
        public DateTime? thoraven { get; set; }
        /// <summary>
        /// tiempo is a required int, while tiempoprevisto is nullable, so an unset actual time
        /// reads 0.
        /// </summary>
        public int tiempo { get; set; }
        public int? tiempoprevisto { get; set; }
        public string tipo { get; set; }
        public string tipoactu { get; set; }
        public string tipocuenta { get; set; }
        public string tipohisto { get; set; }
        /// <summary>
        /// Read by EsActuacionTR and EsActuacionGastoTR. Per TipoHistoTR, 1 marks a time entry, 2
        /// an expense entry, and null or any other value neither.
        /// </summary>
        public short? tipohistotr { get; set; }
        public decimal? porretencion { get; set; }
        public string tipoplantrabajo { get; set; }
        public short? tipotarifa { get; set; }
        public double? unidad { get; set; }
        /// <summary>
        /// Like Recordatorios, Clone shares this list between the original and the copy.
        /// </summary>
        public System.Collections.Generic.List<Modelo.Entidades.segtrab> UsuariosRecordatorios { get; set; }
        public int? yearfact { get; set; }

        /// <summary>
        /// SQL fragment that matches only TiempoTR, which is 1, and not GastoTR. It assumes the
        /// query aliases the table as s.
        /// </summary>
        public const string FiltroSqlTimeReport = "s.tipohistotr = 1";

        /// <summary>
        /// These numbers must match what tipohistotr stores and what FiltroSqlTimeReport
        /// hard-codes.
        /// </summary>
        public enum TipoHistoTR
        {
            TiempoTR = 1,
            GastoTR = 2
        }

        /// <summary>
        /// True when tipohistotr is 1 or 2; a null tipohistotr makes both lifted comparisons false,
        /// so the result is false.
        /// </summary>
        public bool EsActuacionTR
        {
            get { return tipohistotr == (short)TipoHistoTR.TiempoTR || tipohistotr == (short)TipoHistoTR.GastoTR; }
        }

        /// <summary>
        /// True only for the expense kind, 2; EsActuacionTR also counts it.
        /// </summary>
        public bool EsActuacionGastoTR
        {
            get { return tipohistotr == (short)TipoHistoTR.GastoTR; }
        }

        /// <summary>
        /// Null, empty or whitespace input gives false. Otherwise the text is trimmed and
        /// lowercased with the current culture, then matched exactly. So "  Gastos " is true, but
        /// "gasto viaje" is false.
        /// </summary>
        public static bool EsDescripcionGastoTR(string descripcion)
        {
            if (string.IsNullOrWhiteSpace(descripcion)) return false;
            string texto = descripcion.Trim().ToLower();
            return texto == "gasto" || texto == "gastos";
        }

        /// <summary>
        /// A non-negative index turns alarmaven on with 1 and stores the index in indexalven. Null
        /// or a negative value turns it off with 0 and clears indexalven. Example: 0 enables with
        /// index 0, and -1 disables.
        /// </summary>
        public void AsignarIndiceAlarma(int? indiceAlarma)
        {
            if (indiceAlarma.HasValue && indiceAlarma.Value >= 0)
            {
                alarmaven = 1;
                indexalven = indiceAlarma;
            }
            else
            {
                alarmaven = 0;
                indexalven = null;
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Value-type fields are duplicated, but
        /// Recordatorios and UsuariosRecordatorios still point to the original's lists.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// For a segexp, returns (inumexp, iyear) and ignores iyearDefecto. Any other instance is
        /// cast to segcli and returns (icodcli, iyearDefecto), so with the default argument the
        /// year is null. An object of neither type makes the cast throw InvalidCastException, and a
        /// null actuacion fails when icodcli is read.
        /// </summary>
        public static Tuple<int, int?> getParCodigoIyear(IActuacion actuacion, int? iyearDefecto = null)
        {
            if (actuacion is segexp)
                return new Tuple<int, int?>(((segexp)actuacion).inumexp, ((segexp)actuacion).iyear);
            return new Tuple<int, int?>(((segcli)actuacion).icodcli, iyearDefecto);
        }
    }
}
