/*
 * Holds a set of string properties, each set by the constructor to a fixed key such as "icodcli"
 * or "id_vencimiento". Every property has a public setter, so a caller can replace any single key
 * after construction and keep the rest at their defaults.
 */
namespace Modelo.DAOs.AdjuntosClientesDao {
    public class NombreParametrosConsultaAdjuntos {

        public string iCodCli { get; set; }
        public string iNumExp { get; set; }
        public string iYear { get; set; }
        public string iNumPoder { get; set; }
        public string FechaActuacion { get; set; }
        public string Linea { get; set; }
        public string IdFaseSeg { get; set; }
        public string NomCue { get; set; }
        public string NomPrev { get; set; }
        public string NomFactura { get; set; }
        public string NomProforma { get; set; }
        public string Tipo { get; set; }
        public string ICodOpor { get; set; }
        public string IdArticulo { get; set; }
        public string ICodOblig { get; set; }
        public string INumFact { get; set; }
        public string IYearFact { get; set; }
        public string ICodSubUsu { get; set; }
        public string SerieFact { get; set; }
        public string OrigenProforma { get; set; }
        public string TipoEntidadDoc { get; set; }
        public string iCodVto { get; set; }
        public string iCodPrevCobro { get; set; }


        /// <summary>
        /// Every property gets a non-null string, so a fresh instance never exposes null. The
        /// casing is not uniform: most keys are lowercase, but some keep capitals, such as "nomCue"
        /// and "tipoEntidad".
        /// </summary>
        public NombreParametrosConsultaAdjuntos() {
            iCodCli = "icodcli";
            iNumExp = "inumexp";
            iNumPoder = "inumpoder";
            iYear = "iyear";
            FechaActuacion = "fechaactuacion";
            Linea = "linea";
            IdFaseSeg = "idfaseseg";
            NomCue = "nomCue";
            NomPrev = "nomPrev";
            NomFactura = "nomFactura";
            NomProforma = "nomProforma";
            Tipo = "tipo";
            ICodOpor = "icodopor";
            // IdArticulo and iCodPrevCobro both start as "id", so code that looks up by key cannot
            // tell them apart unless one is reassigned.
            IdArticulo = "id";
            ICodOblig = "id_cliobligdetail";
            INumFact = "inumfactura";
            ICodSubUsu = "codsubusu";
            IYearFact = "yearfact";
            SerieFact = "serie";
            OrigenProforma = "origen";
            TipoEntidadDoc = "tipoEntidad";
            iCodVto = "id_vencimiento";
            iCodPrevCobro = "id";
        }
    }
}
