using System.Reflection;
using Modelo.Entidades;

namespace Modelo.DAOs.ExpedientesDao
{
    public partial class ExpedientesDaoEntityFramework
    {
        /// <summary>
        /// El saldo de un expediente sale de sus cuentas (cuenexpe): el apunte de la cuenta del cliente relacionado con el
        /// expediente se registra también como cuenta del expediente. Una cuenta sin expediente relacionado no cambia nada.
        /// </summary>
        public void ActualizarSaldoExpediente(string instancia, int numEmpresa, cuencli cuenta)
        {
            if (cuenta.inumexprelacionado == null || cuenta.iyearrelacionado == null)
                return;

            cuenexpe cuentaExpediente = new cuenexpe();
            foreach (PropertyInfo propiedad in typeof(ICuenta).GetProperties())
            {
                if (propiedad.CanRead && propiedad.CanWrite && propiedad.GetIndexParameters().Length == 0)
                    propiedad.SetValue(cuentaExpediente, propiedad.GetValue(cuenta, null), null);
            }
            cuentaExpediente.inumexp = cuenta.inumexprelacionado.Value;
            cuentaExpediente.iyear = cuenta.iyearrelacionado.Value;
            cuentaExpediente.icodcli = cuenta.icodcli;

            Modelo.Factorias.FactoriaDAOs.CuentasExpedientes.Create(instancia, numEmpresa, cuentaExpediente);
        }
    }
}
