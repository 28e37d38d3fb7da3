using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Historial;
using Comun.Oportunidades;
using Modelo.Contexto;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Actuaciones desde los listados de conceptos, facturas y cobros: las claves son "icodcli" para
    /// un cliente o "inumexp" e "iyear" para un expediente.
    /// </summary>
    public static partial class AuxActuaciones
    {
        /// <summary>
        /// Claves de la ficha de una fila de facturas o previsiones: con año es un expediente
        /// (inumexp/iyear); si no, el cliente (icodcli o, en su falta, inumexp).
        /// </summary>
        private static Dictionary<string, object> LlavesDeFila(DataRow fila)
        {
            Dictionary<string, object> llaves = new Dictionary<string, object>();
            if (fila == null) return llaves;
            DataColumnCollection columnas = fila.Table.Columns;
            int iyear = columnas.Contains("iyear") && fila["iyear"] != DBNull.Value ? Convert.ToInt32(fila["iyear"]) : 0;
            if (iyear > 0 && columnas.Contains("inumexp") && fila["inumexp"] != DBNull.Value)
            {
                llaves.Add("inumexp", Convert.ToInt32(fila["inumexp"]));
                llaves.Add("iyear", iyear);
            }
            else if (columnas.Contains("icodcli") && fila["icodcli"] != DBNull.Value)
                llaves.Add("icodcli", Convert.ToInt32(fila["icodcli"]));
            else if (columnas.Contains("inumexp") && fila["inumexp"] != DBNull.Value)
                llaves.Add("icodcli", Convert.ToInt32(fila["inumexp"]));
            return llaves;
        }

        private static bool EsExpediente(Dictionary<string, object> llaves)
        {
            return llaves != null && llaves.ContainsKey("inumexp") && llaves.ContainsKey("iyear") && Convert.ToInt32(llaves["iyear"]) > 0;
        }

        /// <summary>
        /// Abre el alta de actuación del cliente o expediente de las claves.
        /// </summary>
        public static void CrearActuacion(Control sender, Dictionary<string, object> llaves)
        {
            ContextoUsu contexto = AppContext.AppContext.GetContextoEmpresa(AppContext.AppContext.numEmpresa);
            frmEditarActuacion frm;
            if (EsExpediente(llaves))
                frm = frmEditarActuacion.CrearFrmEditarActuacionExpediente(contexto,
                    new List<int[]> { new[] { Convert.ToInt32(llaves["inumexp"]), Convert.ToInt32(llaves["iyear"]) } });
            else if (llaves != null && llaves.ContainsKey("icodcli"))
                frm = frmEditarActuacion.CrearFrmEditarActuacionCliente(contexto, new List<int> { Convert.ToInt32(llaves["icodcli"]) });
            else
                return;
            frm.Show();
        }

        public static void CrearActuacion(Control sender, DataRow fila)
        {
            CrearActuacion(sender, LlavesDeFila(fila));
        }

        /// <summary>
        /// Actuación rápida del cliente o expediente de las claves, en una ventana con el panel de
        /// actuación rápida que se cierra al añadirla.
        /// </summary>
        public static void CrearActuacionRapida(Control sender, Dictionary<string, object> llaves, int numEmpresa)
        {
            ContextoUsu contexto = AppContext.AppContext.GetContextoEmpresa(numEmpresa);
            pnlActuacionRapida panel = new pnlActuacionRapida();
            if (EsExpediente(llaves))
                panel.Inicializar(contexto, Convert.ToInt32(llaves["inumexp"]), Convert.ToInt32(llaves["iyear"]));
            else if (llaves != null && llaves.ContainsKey("icodcli"))
                panel.Inicializar(Convert.ToInt32(llaves["icodcli"]), -1, contexto);
            else
                return;

            using (Form ventana = new Form())
            {
                ventana.Text = "Actuación rápida";
                ventana.StartPosition = FormStartPosition.CenterParent;
                ventana.ShowInTaskbar = false;
                ventana.ClientSize = panel.Size;
                panel.Dock = DockStyle.Fill;
                ventana.Controls.Add(panel);
                panel.ActuacionAgregada += s => ventana.DialogResult = DialogResult.OK;
                ventana.ShowDialog(sender?.FindForm());
            }
        }

        public static void CrearActuacionRapida(Control sender, DataRow fila, int numEmpresa)
        {
            CrearActuacionRapida(sender, LlavesDeFila(fila), numEmpresa);
        }

        /// <summary>
        /// Abre el historial (lista de actuaciones) del cliente o expediente de las claves.
        /// </summary>
        public static void IrAHistorial(Dictionary<string, object> llaves, int tipoExp = 0)
        {
            ContextoUsu contexto = AppContext.AppContext.GetContextoEmpresa(AppContext.AppContext.numEmpresa);
            frmListaActuaciones frm;
            if (EsExpediente(llaves))
                frm = frmListaActuaciones.CrearFormularioListaSegexp(contexto, Convert.ToInt32(llaves["inumexp"]), Convert.ToInt32(llaves["iyear"]));
            else if (llaves != null && llaves.ContainsKey("icodcli"))
                frm = frmListaActuaciones.CrearFormularioListaSegcli(contexto, Convert.ToInt32(llaves["icodcli"]));
            else
                return;
            frm?.Show();
        }

        public static void IrAHistorial(Dictionary<string, object> llavesABuscar, Dictionary<string, object> llavesTopePadre, int? codigoTabla)
        {
            IrAHistorial(llavesABuscar);
        }

        /// <summary>
        /// Stands in for the SMS cloud service, which is not in the repository: nothing is sent; the
        /// user is told that the service is not available.
        /// </summary>
        public static void EnviarSMS(DataRow fila)
        {
            MessageBoxHelper.ShowInfo("El servicio de envío de SMS no está disponible.");
        }
    }
}
