/*
 * Reads boolean settings by name through reflection and combines configuration switches with
 * per-operator restrictions. Both GetValor overloads resolve a public property on the runtime type
 * at each call, so an unknown name yields false or the given default rather than an error.
 */
namespace Modelo.Entidades
{
    public partial class config
    {
        /// <summary>
        /// Reads the per client type flag named nombre + "_" + type (bcrearactuacion_Cliente...).
        /// </summary>
        public bool GetValor(string nombre, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // Example: MascotaTutor gives the suffix Mascota and TerceraEdad gives Tercera_Edad;
            // every other value uses its enum member name unchanged.
            string sufijo;
            switch (tipo)
            {
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor:
                    sufijo = "Mascota";
                    break;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad:
                    sufijo = "Tercera_Edad";
                    break;
                default:
                    sufijo = tipo.ToString();
                    break;
            }
            System.Reflection.PropertyInfo propiedad = GetType().GetProperty(nombre + "_" + sufijo);
            // Convert.ToBoolean reads a null value as false and a nonzero number as true.
            return propiedad != null && System.Convert.ToBoolean(propiedad.GetValue(this, null));
        }

        /// <summary>
        /// Reads the flag named nombre; valorPorDefecto when the configuration has no such field.
        /// </summary>
        public bool GetValor(string nombre, bool valorPorDefecto)
        {
            System.Reflection.PropertyInfo propiedad = GetType().GetProperty(nombre);
            if (propiedad == null)
                return valorPorDefecto;
            object valor = propiedad.GetValue(this, null);
            return valor == null ? valorPorDefecto : System.Convert.ToBoolean(valor);
        }

#pragma warning disable CS0618
        public bool VerProveedores(Operador operador)
        {
            // A null operador counts as not hiding, so the result then depends only on
            // bverproveedor being exactly 1.
            return bverproveedor == 1 && !(operador?.bOcultarBDTerceros ?? false);
        }

        public bool VerTerceros(Operador operador)
        {
            return Configuracion.EtiquetasIni.ver_otros == "1" && !(operador?.bOcultarBDTerceros ?? false);
        }
#pragma warning restore CS0618

        public bool VerEconomicoExpediente(Operador operador)
        {
            // Needs a non-null operador, because its field is read without a null check.
            return bVerEconomico_Exp && operador.OperadorTsCliEco;
        }
    }
}
