/*
 * Holds the parameters of one transfer of records as settable properties with no logic of their
 * own. These cover where the records go, which rows are involved (a DataView or one selected
 * code), and whether to copy them and record an entry.
 */
using Modelo.Gestor;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFicheros;
using System.Data;

namespace Comun.Depuracion
{
    internal class opcionesTraspasoFichas
    {
        public ModulosControl Modulo { get; set; }
        public string Instancia { get; set; }
        public int NumEmpresa { get; set; }
        public bool Copiar { get; set; }
        public bool SoloElementoSeleccionado { get; set; }
        public int CodigoElementoSeleccionado { get; set; }
        public ServicioClientes.tipoCliente? tipoClienteDestino { get; set; }
        public ServicioFicheros.TipoFichero? tipoFicheroDestino { get; set; }
        public DataView Datos { get; set; }
        public bool CrearActuacionRegistro { get; set; }
    }
}
