/*
 * Decides whether a record may be saved when a similar one already exists, and builds a
 * parameterised condition text for finding such records. PermitirGuardadoConDuplicados picks a
 * numeric search setting for the record kind and asks a service for the name of a matching field.
 * If a name comes back, the user chooses in a Yes/No message box. FilterBuild loads up to six SQL
 * fragments and seven parameters into a FiltroDuplicados by position, then GenerarFiltro turns the
 * setting into the final condition and parameter list. TransformarEnum maps a text label to a
 * record kind.
 */
using System;
using System.Collections.Generic;
using Modelo.Entidades;
using System.Windows.Forms;
using Modelo.DAOs.Factorias;

namespace Modelo.Auxiliar
{
    using Servicios = Modelo.Factorias.Servicios;

    public class AuxFichasDuplicadas
    {
        /// <summary>
        /// SinDuplicar matches no case in PermitirGuardadoConDuplicados, so it always allows the
        /// save; TransformarEnum returns it for unrecognised labels.
        /// </summary>
        public enum tipoFichaDuplicada
        {
            Cliente,
            Potencial,
            Contacto,
            Expediente,
            Alumno,
            Paciente,
            SinDuplicar
        }

        public enum entidadesFiltro
        {
            Clientes,
            Contactos,
            Expediente
        }

        /// <summary>
        /// Returns true when no search setting exists for the kind, when the service reports no
        /// matching field, or when the user answers Yes; it returns false only on No. objeto must
        /// be the type its kind casts to (clientes for Cliente, Potencial, Alumno and Paciente;
        /// contacto for Contacto; expedien for Expediente), otherwise the cast throws.
        /// </summary>
        public static bool PermitirGuardadoConDuplicados(string instancia, int numEmpresa, config configuracion, 
            object objeto, tipoFichaDuplicada tipo)
        {
            // Stays empty unless a setting was found and the service returned a field name; the
            // final check uses that emptiness to skip the prompt.
            string campoCoincidencia = "";
            int? iConfiguracion = null;
            ConfigValores ConfigValor;
            string nombreEntidad = "";

            switch (tipo)
            {
                case tipoFichaDuplicada.Potencial:
                    // Potencial and Contacto read their setting from a stored value by key, while
                    // Expediente and the client kinds read it from the config object. A missing
                    // value in either place skips the duplicate check entirely.
                    ConfigValor = Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "iBusqDupCP");
                    if (ConfigValor != null)
                    {
                        iConfiguracion = ConfigValor.valor;
                        campoCoincidencia = Servicios.ServicioClientes.hayClienteDuplicado(instancia, numEmpresa, 
                            (clientes)objeto,iConfiguracion.Value);
                        nombreEntidad = "potencial";
                    }
                    break;
                case tipoFichaDuplicada.Contacto:
                    ConfigValor = Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "iBusqDupContacto");
                    if (ConfigValor != null)
                    {
                        iConfiguracion = ConfigValor.valor;
                        campoCoincidencia = Servicios.ServicioClientes.hayContactoDuplicado(instancia, numEmpresa,
                            (contacto)objeto, iConfiguracion.Value);
                        nombreEntidad = "contacto";
                    }

                    break;
                case tipoFichaDuplicada.Expediente:
                    if (configuracion.iBusqDupExp.HasValue)
                    {
                        iConfiguracion = configuracion.iBusqDupExp.Value;
                        campoCoincidencia = Servicios.ServicioExpedientes.hayExpedienteDuplicado(instancia, numEmpresa, (expedien)objeto, iConfiguracion.Value);
                        nombreEntidad = "expediente";
                    }
                    break;
                case tipoFichaDuplicada.Cliente:
                case tipoFichaDuplicada.Alumno:
                case tipoFichaDuplicada.Paciente:
                    if (configuracion.iBusqDupCli.HasValue)
                    {
                        iConfiguracion = configuracion.iBusqDupCli.Value;
                        // The label comes from the record's tipobd read as a tipoCliente value, so
                        // Cliente, Alumno and Paciente share one branch yet show their own word. A
                        // tipobd that is not a defined member prints as its digits.
                        nombreEntidad = ((Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)((clientes)objeto).tipobd).ToString().ToLower();
                        campoCoincidencia = Servicios.ServicioClientes.hayClienteDuplicado(instancia, numEmpresa, (clientes)objeto, iConfiguracion.Value);

                    }

                    break;
            }

            if (!string.IsNullOrEmpty(campoCoincidencia))
            {
                // For example, nombreEntidad "contacto" and a returned field "nif" give "Ya existe
                // un contacto con ese nif. ¿Desea continuar?". The call blocks until the user
                // answers.
                return MessageBox.Show(string.Format("Ya existe un {0} con ese {1}. ¿Desea continuar?", 
                    nombreEntidad, campoCoincidencia), "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }

            return true;
        }

        /// <summary>
        /// Compares case-insensitively against each enum name and its plural label in turn. For
        /// example, "Pacientes" lowers to "pacientes" and gives Paciente. Any other text gives
        /// SinDuplicar, and a null label throws on ToLower.
        /// </summary>
        public static tipoFichaDuplicada TransformarEnum(string etiqueta)
        {
            if (etiqueta.ToLower() == tipoFichaDuplicada.Potencial.ToString().ToLower() || etiqueta.ToLower() == "potenciales")
                return tipoFichaDuplicada.Potencial;
            else if (etiqueta.ToLower() == tipoFichaDuplicada.Contacto.ToString().ToLower() || etiqueta.ToLower() == "contactos")
                return tipoFichaDuplicada.Contacto;
            else if (etiqueta.ToLower() == tipoFichaDuplicada.Expediente.ToString().ToLower() || etiqueta.ToLower() == "expedientes")
                return tipoFichaDuplicada.Expediente;
            else if (etiqueta.ToLower() == tipoFichaDuplicada.Cliente.ToString().ToLower() || etiqueta.ToLower() == "clientes")
                return tipoFichaDuplicada.Cliente;
            else if (etiqueta.ToLower() == tipoFichaDuplicada.Paciente.ToString().ToLower() || etiqueta.ToLower() == "pacientes")
                return tipoFichaDuplicada.Paciente;
            else if (etiqueta.ToLower() == tipoFichaDuplicada.Alumno.ToString().ToLower() || etiqueta.ToLower() == "alumnos")
                return tipoFichaDuplicada.Alumno;

            return tipoFichaDuplicada.SinDuplicar;
        }

        /// <summary>
        /// entidad must match tipo (expedien, contacto, or clientes for any other value), because
        /// each branch casts it. Fragments and parameters are passed by position, and both load
        /// methods put the extra clause and its values fourth and fifth, ahead of the slots named 4
        /// and 5.
        /// </summary>
        public static FiltroDuplicados FilterBuild(object entidad, int configuracion, entidadesFiltro tipo)
        {
            FiltroDuplicados fd = new FiltroDuplicados();
            switch (tipo) {
                // condicionalFiltroExt keeps its default of true here, so the clause excluding the
                // same inumexp and iyear is added whenever a filter is produced.
                case entidadesFiltro.Expediente:
                    fd.CargaFiltros(" descripcion = @param1 ", 
                        " srefcliente = @param2 ", 
                        " srefabogado = @param3 ", 
                        " AND (inumexp <> @param4 OR iyear <> @param5) ");
                    // The fourth and fifth values land in the paramExt1 and paramExt2 slots,
                    // feeding @param4 and @param5 of the extra clause. The slots named param4 and
                    // param5 stay empty, as do filtro4 and filtro5.
                    fd.CargaParametros(
                        new Parametro(System.Data.DbType.String, "param1", ((expedien)entidad).descripcion),
                        new Parametro(System.Data.DbType.String, "param2", ((expedien)entidad).srefcliente), 
                        new Parametro(System.Data.DbType.String, "param3", ((expedien)entidad).srefabogado),
                        new Parametro(System.Data.DbType.Int32, "param4", ((expedien)entidad).inumexp), 
                        new Parametro(System.Data.DbType.Int32, "param5", ((expedien)entidad).iyear)
                    );
                    break;
                case entidadesFiltro.Contactos:
                    fd.CargaFiltros(" nombre = @param1 ", " nif = @param2 ", " telefono1 = @param3 ", " AND codcontacto <> @param4 " );
                    fd.CargaParametros(
                        new Parametro(System.Data.DbType.String, "param1", ((contacto)entidad).nombre),
                        new Parametro(System.Data.DbType.String, "param2", ((contacto)entidad).nif),
                        new Parametro(System.Data.DbType.String, "param3", ((contacto)entidad).telefono1),
                        new Parametro(System.Data.DbType.Int32, "param4", ((contacto)entidad).codcontacto));
                    // When codcontacto is 0, GenerarFiltro leaves out the codcontacto clause and
                    // its parameter.
                    fd.condicionalFiltroExt = ((contacto)entidad).codcontacto != 0;
                    break;
                default:
                    fd.CargaFiltros(" snombrecli = @param1 ", 
                        " snifcli = @param2 ", 
                        " stelefonocli = @param3 ",
                        " AND icodcli <> @param4 AND tipobd = @param5 ", 
                        " smovilcli = @param6 ", 
                        " email = @param7 ");
                    // By position, icodcli and tipobd fill the extra slots, while the values named
                    // param6 and param7 fill the param4 and param5 slots. So filtro4 (smovilcli)
                    // pairs with @param6 and filtro5 (email) with @param7.
                    fd.CargaParametros(
                        new Parametro(System.Data.DbType.String, "param1", ((clientes)entidad).snombrecli),
                        new Parametro(System.Data.DbType.String, "param2", ((clientes)entidad).snifcli),
                        new Parametro(System.Data.DbType.String, "param3", ((clientes)entidad).stelefonocli),
                        new Parametro(System.Data.DbType.Int32, "param4", ((clientes)entidad).icodcli),
                        new Parametro(System.Data.DbType.Int32, "param5", ((clientes)entidad).tipobd),
                        new Parametro(System.Data.DbType.String, "param6", ((clientes)entidad).smovilcli),
                        new Parametro(System.Data.DbType.String, "param7", ((clientes)entidad).email)
                    );
                    // With icodcli 0 the whole extra clause is dropped, so the tipobd condition
                    // goes with it and records of every tipobd can match.
                    fd.condicionalFiltroExt = ((clientes)entidad).icodcli != 0;
                    break;
            }

            // Must come after both load calls and after condicionalFiltroExt is set, because
            // GenerarFiltro reads all of them.
            fd.GenerarFiltro(configuracion);

            return fd;
        }
    }

    /// <summary>
    /// Holds the candidate fragments and parameters until GenerarFiltro picks some; filtro and
    /// parametros are the result. parametros is never cleared, so each GenerarFiltro call appends
    /// to it; FilterBuild calls it once on a fresh instance.
    /// </summary>
    public class FiltroDuplicados
    {
        public string filtro;
        public List<Parametro> parametros;
        /// <summary>
        /// True by default; when false, GenerarFiltro appends neither filtroExt nor the extra
        /// parameters.
        /// </summary>
        public bool condicionalFiltroExt;

        private string filtro1;
        private string filtro2;
        private string filtro3;
        private string filtro4;
        private string filtro5;
        private string filtroExt;
        /// <summary>
        /// Parametro is a value type, so null here marks a slot that was not supplied; AddParam
        /// skips such slots.
        /// </summary>
        private Parametro? param1;
        private Parametro? param2;
        private Parametro? param3;
        private Parametro? param4;
        private Parametro? param5;
        private Parametro? paramExt1;
        private Parametro? paramExt2;

        public FiltroDuplicados()
        {
            condicionalFiltroExt = true;
            parametros = new List<DAOs.Factorias.Parametro>();
        }

        /// <summary>
        /// Positional order is 1, 2, 3, Ext1, Ext2, 4, 5, matching CargaFiltros where fExt comes
        /// before f4 and f5. A caller that lists values in plain numeric order puts them in the
        /// wrong slots.
        /// </summary>
        public void CargaParametros(Parametro? param1 = null, Parametro? param2 = null, 
            Parametro? param3 = null, Parametro? paramExt1 = null, Parametro? paramExt2 = null, Parametro? param4 = null, Parametro? param5 = null)
        {
            this.param1 = param1;
            this.param2 = param2;
            this.param3 = param3;
            this.paramExt1 = paramExt1;
            this.paramExt2 = paramExt2;
            this.param4 = param4;
            this.param5 = param5;
        }

        /// <summary>
        /// Missing fragments default to "", so a code that picks an unset slot gets an empty piece
        /// of text for it.
        /// </summary>
        public void CargaFiltros(string f1 = "", string f2 = "", string f3 = "", string fExt = "", 
            string f4 = "", string f5 = "")
        {
            filtro1 = f1;
            filtro2 = f2;
            filtro3 = f3;
            filtro4 = f4;
            filtro5 = f5;
            filtroExt = fExt;
        }

        public void GenerarFiltro(int configuracion)
        {
            switch (configuracion) {
                //nombre
                case 3:
                    filtro = filtro1;
                    AddParam(param1);
                    break;
                //dni
                case 5:
                    filtro = filtro2;
                    AddParam(param2);
                    break;
                //telefono
                case 9:
                    filtro = filtro3;
                    AddParam(param3);
                    break;
                //nombre + dni
                case 6:
                case 7:
                    filtro = filtro1 + (configuracion == 7 ? " AND " : " OR ") + filtro2;
                    AddParam(param1);
                    AddParam(param2);
                    break;
                //nombre + telefono
                case 10:
                case 11:
                    filtro = filtro1 + (configuracion == 11 ? " AND " : " OR ") + filtro3;
                    AddParam(param1);
                    AddParam(param3);
                    break;
                //dni + telefono
                case 12:
                case 13:
                    filtro = filtro2 + (configuracion == 13 ? " AND " : " OR ") + filtro3;
                    AddParam(param2);
                    AddParam(param3);
                    break;
                case 20:
                    filtro = filtro4;
                    AddParam(param4);
                    break;
                case 22:
                case 23:
                    filtro = filtro1 + (configuracion == 23 ? " AND " : " OR ") + filtro4;
                    AddParam(param1);
                    AddParam(param4);
                    break;
                case 24:
                case 25:
                    filtro = filtro2 + (configuracion == 25 ? " AND " : " OR ") + filtro4;
                    AddParam(param2);
                    AddParam(param4);
                    break;
                case 26:
                case 27:
                    filtro = filtro3 + (configuracion == 27 ? " AND " : " OR ") + filtro4;
                    AddParam(param3);
                    AddParam(param4);
                    break;
                case 28:
                case 29:
                    filtro = filtro4 + (configuracion == 29 ? " AND " : " OR ") + filtro5;
                    AddParam(param4);
                    AddParam(param5);
                    break;
                //email
                case 30:
                    filtro = filtro5;
                    AddParam(param5);
                    break;
                //nombre, email
                case 32:
                case 33:
                    filtro = filtro1 + (configuracion == 33 ? " AND " : " OR ") + filtro5;
                    AddParam(param1);
                    AddParam(param5);
                    break;
                //dni, email
                case 34:
                case 35:
                    filtro = filtro2 + (configuracion == 35 ? " AND " : " OR ") + filtro5;
                    AddParam(param2);
                    AddParam(param5);
                    break;
                case 36:
                case 37:
                    filtro = filtro3 + (configuracion == 37 ? " AND " : " OR ") + filtro5;
                    AddParam(param3);
                    AddParam(param5);
                    break;
                // Any other code, including 0, gives an empty filter and no parameters, and the
                // check below then adds no extra clause either.
                default:
                    filtro = string.Empty;
                    break;
            }

            // The extra condition starts with " AND " and is appended after the combined condition
            // in brackets, so it applies to both terms of a pair. For example, code 6 gives
            // "(a OR b) AND ext".
            if (!string.IsNullOrEmpty(filtro) && condicionalFiltroExt)
            {
                filtro = "(" + filtro + ")" + filtroExt;
                AddParam(paramExt1);
                AddParam(paramExt2);
            }
        }

        /// <summary>
        /// Adds only supplied slots, so a pair whose second slot was never loaded contributes a
        /// single parameter.
        /// </summary>
        private void AddParam(Parametro? p)
        {
            if (p.HasValue)
                parametros.Add(p.Value);
        }
    }
}
