/*
 * Represents one node of a template tree by id, ruta and nombre, and classifies it by comparing
 * nombre with the fixed names in CONSTANTS.NOMBRE_NODOS. Each esSubnodo property is a single
 * equality test, so a node counts as a kind only when its name matches exactly, including case and
 * accents.
 */
namespace Modelo.Entidades
{
	public class mailarbolplantillas
	{
        /// <summary>
        /// These constants are the only names the checks below recognise; changing a value changes
        /// which nombre the matching property accepts.
        /// </summary>
        public class CONSTANTS
        {
            public class NOMBRE_NODOS
            {
                public const string CLIENTES = "Clientes/Potenciales";
                public const string RECORDATORIOS = "Recordatorios";
                public const string HISTORIAL = "Historial";
                public const string OBLIGACIONES = "Obligaciones";
                public const string NOTIFICACION_AUSENCIA = "NotificacionAusencia";
                public const string EXPEDIENTES = "Expedientes";
                public const string VENCIMIENTOS = "Vencimientos";
                public const string BONOS = "Bonos";
                public const string COBROS = "Cobros";
                public const string VALORACIONES = "Valoraciones";
                public const string OPORTUNIDADES = "Oportunidades";
                public const string FACTURAS = "Facturas";
                public const string FIRMA_ONLINE = "Mail Accept";
                public const string INFORMES = "Informes";
            }
        }

        public int id { get; set; }

        public string ruta { get; set; }

        public string nombre { get; set; }

        /// <summary>
        /// String == is ordinal and case-sensitive, so "clientes/potenciales" or a trailing space
        /// fails; a null nombre makes every one of these properties false.
        /// </summary>
        public bool esSubnodoClientes { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.CLIENTES; } }
        public bool esSubnodoRecordatorios { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.RECORDATORIOS; } }
        public bool esSubnodoHistorial { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.HISTORIAL; } }
        public bool esSubnodoObligaciones { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.OBLIGACIONES; } }
        public bool esSubnodoNotificacionAusencia { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.NOTIFICACION_AUSENCIA; } }
        public bool esSubnodoExpedientes { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.EXPEDIENTES; } }
        public bool esSubnodoVencimientos { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.VENCIMIENTOS; } }
        public bool esSubnodoBonos { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.BONOS; } }
        public bool esSubnodoCobros { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.COBROS; } }
        public bool esSubnodoValoraciones { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.VALORACIONES; } }
        public bool esSubnodoOportunidades { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.OPORTUNIDADES; } }
        public bool esSubnodoFacturas { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.FACTURAS; } }
        /// <summary>
        /// The only check that accepts two names: the constant "Mail Accept" or the literal
        /// "Aceptación Web", so nodes with either name are treated as the same kind.
        /// </summary>
        public bool esSubnodoFirmaOnline { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.FIRMA_ONLINE || this.nombre == "Aceptación Web"; } }
        public bool esSubnodoInformes { get { return this.nombre == CONSTANTS.NOMBRE_NODOS.INFORMES; } }
    }
}
