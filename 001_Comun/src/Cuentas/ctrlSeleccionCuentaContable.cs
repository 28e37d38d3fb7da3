using System;
using System.ComponentModel;

namespace Comun.Seleccion
{
    /// <summary>
    /// Selector de cuenta contable con la interfaz de los formularios de cobros y conceptos.
    /// </summary>
    public class ctrlSeleccionCuentaContable : MNSeleccionCuentaContable
    {
        /// <summary>
        /// Avisa a los enlaces de datos de que la cuenta ha cambiado.
        /// </summary>
        public event EventHandler CuentaChanged;

        public ctrlSeleccionCuentaContable()
        {
            CuentaModificada += (s, e) => CuentaChanged?.Invoke(this, e);
            Validated += (s, e) => CuentaChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Número de cuenta.
        /// </summary>
        [DefaultValue("")]
        public string Cuenta
        {
            get { return NumeroCuenta; }
            set { NumeroCuenta = value; }
        }

        public void inicializar(string instancia, int numEmpresa, int ejercicio)
        {
            Inicializar(instancia, numEmpresa, ejercicio);
        }

        /// <summary>
        /// Inicializa el control con el ejercicio activo de la aplicación.
        /// </summary>
        public void inicializar(string instancia, int numEmpresa)
        {
            Inicializar(instancia, numEmpresa, Comun.AppContext.AppContext.ejercicio);
        }
    }
}
