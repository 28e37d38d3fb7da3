using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System;

namespace Modelo.Auxiliar
{
    public class AuxDocumentos
    {
        /// <summary>
        /// Carga un nombre de documento por defecto.
        /// Si es documento de ficha se carga el nombre del cliente
        /// Si es documento de expediente se carga "ClienteExp(NumExp-AñoExp)
        /// </summary>
        /// <param name="instancia">Instancia de trabajo.</param>
        /// <param name="numEmpresa">Número de la empresa activa.</param>
        /// <param name="icod">Código de Cliente.</param>
        /// <param name="iyear">Año de expediente (=0 si es ficha).</param>
        /// <param name="configuracion">Instancia de la Configuración.</param>
        /// <param name="desPlantilla">Nombre de la plantilla a imprimir.</param>
        /// <param name="nombre">Nombre Completo/Código.</param>
        /// <returns></returns>
        public static string NombreDocPorDefecto(string instancia, int numEmpresa, int icod, int iyear, config configuracion, string desPlantilla = "", string nombre = "")
        {
            // A year of zero or below means a client record; any positive year means a case.
            if (iyear <= 0)
                return NombreDocPorDefectoFicha(instancia, numEmpresa, icod, configuracion, desPlantilla, nombre);

            return NombreDocPorDefectoExpediente(instancia, numEmpresa, icod, iyear, configuracion, desPlantilla, nombre);
        }

        /// <summary>
        /// Carga un nombre de documento por defecto, cuando se imprime una ficha
        /// </summary>
        /// <param name="instancia">Instancia de trabajo.</param>
        /// <param name="numEmpresa">Número de la empresa activa.</param>
        /// <param name="icod">Código del cliente</param>
        /// <param name="configuracion">instancia de la configuración.</param>
        /// <param name="desPlantilla">Nombre de la plantilla a imprimir.</param>
        /// <param name="nombre">Nombre Completo/Código.</param>
        /// <returns></returns>
        public static string NombreDocPorDefectoFicha(string instancia, int numEmpresa, int icod, config configuracion, string desPlantilla = "", string nombre = "")
        {
            var nomDefecto = "";
            //Configurado para que el nombre del documento sea el de la plantilla.
            if (configuracion.bnombreplantilla == 1)
                nomDefecto = desPlantilla;
            else
            {
                // Without a name, the client is looked up and its trimmed name used.
                if (!string.IsNullOrEmpty(nombre))
                    nomDefecto = nombre;
                else
                {
                    var cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icod, true);
                    nomDefecto = cliente.snombrecli.Trim();
                }
            }
            return nomDefecto.corregirNombreFichero();
        }

        /// <summary>
        /// Carga un nombre de documento por defecto, cuando se imprime un expediente.
        /// </summary>
        /// <param name="instancia">Instancia de trabajo.</param>
        /// <param name="numEmpresa">Número de la empresa activa.</param>
        /// <param name="icod">Código del expediente.</param>
        /// <param name="iyear">Año del expediente.</param>
        /// <param name="configuracion">instancia a la configuración.</param>
        /// <param name="desPlantilla">Nombre de la plantilla a imprimir.</param>
        /// <param name="nombre">Nombre Completo/Código.</param>
        /// <returns></returns>
        public static string NombreDocPorDefectoExpediente(string instancia, int numEmpresa, int icod, int iyear, config configuracion, string desPlantilla = "", string nombre = "")
        {
            var nomDefecto = "";
            var nomCliente = "";
            var parteCombinada = "";
            // For cases an explicit name wins over the template setting, the opposite order to
            // client records.
            if (!string.IsNullOrEmpty(nombre))
                nomDefecto = nombre;
            else
            {
                //Configurado para que el nombre del documento sea el de la plantilla.
                if (configuracion.bnombreplantilla == 1)
                    nomDefecto = desPlantilla;
                else
                {
                    var expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, icod, iyear, true);
                    clientes cliente = null;
                    // A case without a client leaves the client part empty.
                    if (expediente.codcliente != null)
                        cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, (Int32)expediente.codcliente, true);
                    if (configuracion.NombreDctoPerso == 1)
                    {
                        // With a client but a null name, this throws.
                        nomCliente = cliente?.snombrecli.Trim();
                        parteCombinada = ObtenerParteCombinada(instancia, numEmpresa, configuracion.OrigenNombre, expediente);
                    }
                    else
                    {
                        // Example: case 15 of 2023 gives "Exp(15-2023)".
                        parteCombinada = $@"Exp({expediente.expediente}-{expediente.iyear})";
                    }
                    // Joins with '-'.
                    nomDefecto = Cadenas.ToFullName('-',nomCliente,parteCombinada);
                }
            }
            return nomDefecto.corregirNombreFichero();
        }
        /// <summary>
        /// Carga un nombre de documento por defecto, cuando se imprime una factura.
        /// </summary>
        /// <param name="instancia">Instancia de trabajo.</param>
        /// <param name="numEmpresa">Número de la empresa activa.</param>
        /// <param name="inumfactura">Número de la factura a imprimir.</param>
        /// <param name="yearfact">Año de la factura a imprimir.</param>
        /// <param name="codsubusu">SubUsuario activo.</param>
        /// <param name="serie">Serie de la factura cuando se imprimen los listados.</param>
        /// <param name="tipoprof">Tipo de factura cuando se imprimen los listados.</param>
        /// <returns></returns>
        public static string NombreDocPorDefectoFacturas(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie = "", int? tipoprof = null)
        {
            var sNomFichero = "";
            var nomFichero = "";

            sNomFichero = (Convert.ToString(inumfactura) + "-" + Convert.ToString(yearfact));
            // A null tipoprof compares as false, so it behaves like zero and the series is used.
            if (tipoprof > 0)
            {
                nomFichero = "(" + Convert.ToString(tipoprof) + ")";
            }
            else
            {
                if (serie != "") sNomFichero = (sNomFichero + "-" + serie);
            }
            // Example: invoice 7 of 2024, series "A", sub-user 3 gives "7-2024-A(3)". With
            // tipoprof 2 it gives "P7-2024(3)(2)" and the series is dropped.
            sNomFichero = (sNomFichero + "(" + Convert.ToString(codsubusu) + ")");
            if (nomFichero != "") sNomFichero = ("P" + sNomFichero + nomFichero);
            return sNomFichero.corregirNombreFichero();
        }

        /// <summary>
        /// Función que obtiene la parte del nombre a adjuntar al nombre del Cliente de un expediente.
        /// </summary>
        /// <param name="instancia">Instancia de la base de datos.</param>
        /// <param name="numEmpresa">Número de la empresa activa.</param>
        /// <param name="nomCampo">Nombre del campo que almacena la información que se va a adjuntar al nombre del Cliente del expediente.</param>
        /// <param name="expediente">Instancia del expediente para obtener sus valores.</param>
        /// <returns></returns>
        private static string ObtenerParteCombinada(string instancia, int numEmpresa, string nomCampo, expedien expediente)
        {
            // Matching is case-insensitive on the configured field label, including accents. An
            // unknown label, a null id or a failed court lookup returns null.
            switch ((nomCampo ?? "").ToLower())
            {
                case "tipo de procedimiento":
                    if (expediente.codproce != null)
                    {
                        var procedimiento = ServicioExpedientes.obtenerTipoProcedimiento(instancia, numEmpresa, (Int32)expediente.codproce);
                        return procedimiento.procedimiento.limpiar();
                    }
                    break;
                case "tipo de asunto":
                    if (expediente.itipoasunto != null)
                    {
                        var tipoAsunto = ServicioExpedientes.obtenerTipoAsunto(instancia, numEmpresa, (Int32)expediente.itipoasunto);
                        return tipoAsunto.tipoasunto.limpiar();
                    }
                    break;
                case "tipo de expediente":
                    if (expediente.itipoexp != null)
                    {
                        var tipoExp = ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, (Int32)expediente.itipoexp);
                        return tipoExp.tipoexp1.limpiar();
                    }
                    break;
                case "descripción expediente":
                        return expediente.descripcion.limpiar();
                case "ref. propia":
                    return expediente.srefabogado.limpiar();
                case "número de asunto":
                    return expediente.snumasunto.limpiar();
                case "juzgado":
                    if (expediente.codjuzga != null)
                    {
                        try
                        {
                            var juzgado = ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, (Int32)expediente.codjuzga,true);
                            return juzgado.juzgado1.limpiar();
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                    break;
            }
            return null;
        }
    }
}
