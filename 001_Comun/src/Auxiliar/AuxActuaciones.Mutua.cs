using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public static partial class AuxActuaciones
    {
        /// <summary>
        /// True si el cliente es una mutua y se usan las actuaciones de mutuas: entonces solo se
        /// ofrecen las actuaciones predefinidas de sus pestañas.
        /// </summary>
        public static bool MostrarSoloPredefinidasMutua(int icodcli)
        {
            string instancia = AppContext.AppContext.instancia;
            int numEmpresa = AppContext.AppContext.numEmpresa;
            clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
            if (cliente == null)
                return false;
            return ServicioClientes.obtenerTipoCliente(cliente) == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua
                && AppContext.AppContext.configuracion.basoactumutua;
        }

        /// <summary>
        /// Pestañas (y, con bverpestanasnomutua, grupos) de actuaciones predefinidas que la mutua
        /// del cliente no tiene vinculadas, y que por tanto no se ofrecen.
        /// </summary>
        public static List<int> restringirPredefinidasMutuas(int icodcli)
        {
            string instancia = AppContext.AppContext.instancia;
            int numEmpresa = AppContext.AppContext.numEmpresa;
            List<actuaciPestana> predefinidas = ServicioHistorial.obtenerListaTiposActuacionPredefinida(instancia, numEmpresa, 0);
            DataTable dt = ServicioPestanasActuMutua.obtenerPestanasActuMutuaCliente(instancia, numEmpresa, icodcli);

            List<int> excluirPadre = new List<int>();
            foreach (DataRow fila in dt.Rows)
                if (!excluirPadre.Contains(Convert.ToInt32(fila["idpestana"])))
                    excluirPadre.Add(Convert.ToInt32(fila["idpestana"]));

            List<int> restringir = ServicioPestanasActuMutua.obtenerPestanasOcultasActuMutuaCliente(instancia, numEmpresa, icodcli);
            foreach (actuaciPestana pred in predefinidas)
                if (!restringir.Contains(pred.id) && !excluirPadre.Contains(pred.id))
                    restringir.Add(pred.id);

            if (AppContext.AppContext.configuracion.bverpestanasnomutua && dt.Rows.Count > 0)
            {
                Dictionary<int, string> grupos = ServicioHistorial.obtenerListaGruposActuacionPredefinida(instancia, numEmpresa);
                foreach (int idpred in grupos.Keys)
                    if (!restringir.Contains(idpred) && !excluirPadre.Contains(idpred))
                        restringir.Add(idpred);
            }

            return restringir;
        }
    }
}
