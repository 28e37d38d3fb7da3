namespace Modelo.DAOs.AdjuntosClientesDao
{
    /// <summary>
    /// Filtros de obtenerConsultaSQLAdjuntos. Los nombres de los parámetros que usan son los de
    /// NombreParametrosConsultaAdjuntos. Los textos filtro* se añaden tal cual a la condición, con
    /// {0} (y {1} en filtroExpPublicado) sustituidos por el alias de la tabla de adjuntos (y de expedien).
    /// </summary>
    public class FiltrosConsultaAdjuntos
    {
        /// <summary>Historial: solo los adjuntos de la actuación (fecha y línea).</summary>
        public bool filtrarPorActuacion { get; set; } = true;
        /// <summary>Expedientes: solo los del expediente (inumexp, iyear); sin él se usa filtroTablaRelExpCli.</summary>
        public bool filtrarPorExp { get; set; } = true;
        public bool filtrarPorFase { get; set; }
        public bool filtrarPorCuenta { get; set; }
        public bool filtrarPorFactura { get; set; }
        public bool filtrarPorProforma { get; set; }
        public bool filtrarPorPrevisionCobro { get; set; }
        public bool filtrarPorOportunidad { get; set; }
        public bool filtrarPorObligacion { get; set; }
        public bool filtrarPorVencimiento { get; set; }
        public bool filtrarPorPoder { get; set; }
        public bool filtrarPorTipoDatosSociales { get; set; }
        public bool filtrarPorTipoFicheroPerso { get; set; }
        public bool filtrarPorArticulo { get; set; }
        public bool filtrarDocPorCliente { get; set; }
        public bool filtrarDocPorExpediente { get; set; }
        public bool filtrarDocPorTipoEntidad { get; set; }

        /// <summary>Valor de origen de los adjuntos de factura.</summary>
        public string filtroFacturaOrigen { get; set; }
        /// <summary>Lista separada por comas de los usuarios del historial visibles; vacía o null, todos.</summary>
        public string filtroUsuariosHistoOpe { get; set; }
        /// <summary>Tabla de relación expediente-cliente (exclipro, exppacientes...).</summary>
        public string filtroTablaRelExpCli { get; set; }
        public string filtroAdjuntosClientes { get; set; }
        public string filtroAdjuntosExp { get; set; }
        public string filtroCliPublicado { get; set; }
        public string filtroExpPublicado { get; set; }
        public string filtroSubidoPorCliente { get; set; }
    }
}
