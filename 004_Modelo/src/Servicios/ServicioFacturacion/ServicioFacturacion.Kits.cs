using System;
using System.Linq;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// Whether a document line comes from an account entry that belongs to a kit (the entry
        /// points to its kit line through dfechaKit and lineaKit). The entry is found as the kit
        /// queries do: by client for 'cli' lines, by case otherwise.
        /// </summary>
        public bool esLineaIFacturaLineaPertenecienteAKit(string instancia, int numEmpresa, ILinefact linea)
        {
            if (linea.inumexpexho == null || linea.lineacuentas == null)
                return false;

            ICuenta cuenta;
            if (linea.Origen == "cli")
                cuenta = obtenerCuentaCliente(instancia, numEmpresa, linea.inumexpexho.Value, linea.fechaconcep, linea.lineacuentas.Value);
            else
                cuenta = obtenerCuentaExpediente(instancia, numEmpresa, linea.inumexpexho.Value, linea.iyear ?? 0, linea.lineacuentas.Value, linea.fechaconcep);

            return cuenta != null && cuenta.lineaKit != null && cuenta.dfechaKit != null;
        }

        /// <summary>
        /// Whether the pro-forma has a KIT line or a line belonging to a kit.
        /// </summary>
        public bool hayLineasKitEnProforma(string instancia, int numEmpresa, proforma proforma)
        {
            return obtenerListaLineasProformaList(instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, proforma.tipoprof)
                .Any(l => string.Equals(l.tipo, "KIT", StringComparison.OrdinalIgnoreCase)
                          || esLineaIFacturaLineaPertenecienteAKit(instancia, numEmpresa, l));
        }
    }
}
