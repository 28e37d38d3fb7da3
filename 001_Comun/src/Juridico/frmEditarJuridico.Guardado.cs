/*
 * Copies the values typed into this edit form into one of several record types and hands them to
 * the matching service: experts, expert staff, workshops, public bodies, procurators, lawyers,
 * courts, collaborators and the generic numbered "perso" files (notaries, property, free files).
 * Each save method builds an entity from the mn controls and reads the notes from txtNotas1. When
 * guardar is true it creates the record if icodigo is -1, writing the returned code back into
 * icodigo, and otherwise updates the record. Several methods also rely on shared form state:
 * instancia, numEmpresa, DataObject as a cached entity, sujetoLexnet and configuracion.
 * GestionCorreo and InsertarDatosCorreo fill mnMail from a separate address dialog.
 */
using System;
using System.Data;
using Controles;
using Comun.Juridico;
using System.Windows.Forms;
using Modelo.Entidades.PersoX;
using Modelo.Lexnet.Entidades;
using Modelo;
using Modelo.Servicios.ServicioFicheros;

namespace Comun.Juridico
{
    public partial class frmEditarJuridico : Controles.IxraLix.MNMainForm
    {
        /// <summary>
        /// Builds a new peritos entity from the form rather than loading the stored one, so the
        /// update sends only what the form holds plus icodigo as the key.
        /// </summary>
        private void GuardarDatosPeritos()
        {
            var datos = new Modelo.Entidades.peritos();
            datos.codigo = icodigo;
            datos.nombre = (string)mnNombre.Valor;
            datos.nif = (string)mnNIF.Valor;
            datos.domicilio = (string)mnDireccion.Valor;
            datos.poblacion = (string)mnPoblacion.Valor;
            datos.codpostal = (string)mnCodPostal.Valor;
            datos.provincia = (string)mnProvincia.Valor;
            datos.nacionalidad = (string)mnPais.Valor;
            datos.email = (string)mnMail.Valor;
            datos.pagweb = (string)mnPagWeb.Valor;
            datos.telefono1 = (string)mnTlf1.Valor;
            datos.telefono2 = (string)mnTlf2.Valor;
            datos.telefono3 = (string)mnTlf3.Valor; 
            datos.tipoperito = (string)mnTipo.Valor;
            datos.cuentabanco = ValidarCuentaBanco((string)mnCCCuentaBancaria.Valor);
            datos.fax = (string)mnFax.Valor;
            datos.estado = (string)mnEstado.Valor;
            datos.movil = (string)mnMovil.Valor;
            // Notes are stored as RTF when TextoRtf can be read; if reading it throws anything,
            // the exception is swallowed and the plain text is stored instead. The same fallback
            // appears in every save method here.
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }

            // With guardar false the entity is built and then discarded: nothing reaches the
            // service and icodigo keeps its value.
            if (guardar)
            {
                // -1 marks a record that has not been saved yet. The code returned by the create
                // call replaces it, so saving the same form again goes down the update branch
                // instead of creating a duplicate.
                if (icodigo == -1)
                    icodigo = Modelo.Factorias.Servicios.ServicioFicherosPersonales.crearPerito(instancia, numEmpresa, datos);
                else
                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.actualizarPerito(instancia, numEmpresa, datos);
            }
        }

        /// <summary>
        /// Saves the staff entry linked to an expert. It needs both the staff code (icodigo) and
        /// the associated expert code (icodigoasociado).
        /// </summary>
        private void GuardarDatosPeritosPersonal()
        {
            // Without an associated expert code the method does nothing: no entity is built,
            // nothing is saved, and icodigo is left as it is.
            if (icodigoasociado == -1)
                return;
            var datos = new Modelo.Entidades.peritospersonal();
            datos.codigo = icodigo;
            datos.codper = icodigoasociado;
            datos.nombre = (string)mnNombre.Valor;
            datos.nif = (string)mnNIF.Valor;
            datos.domicilio = (string)mnDireccion.Valor;
            datos.poblacion = (string)mnPoblacion.Valor;
            datos.codpostal = (string)mnCodPostal.Valor;
            datos.provincia = (string)mnProvincia.Valor;
            datos.nacionalidad = (string)mnPais.Valor;
            // Only this entity takes the staff specialty from mnEspecialidadPersonal; the other
            // fields use the same controls as GuardarDatosPeritos.
            datos.especialidad = (string)mnEspecialidadPersonal.Valor;
            datos.email = (string)mnMail.Valor;
            datos.pagweb = (string)mnPagWeb.Valor;
            datos.telefono1 = (string)mnTlf1.Valor;
            datos.telefono2 =(string)mnTlf2.Valor;
            datos.telefono3 = (string)mnTlf3.Valor;
            datos.cuentabanco = ValidarCuentaBanco((string)mnCCCuentaBancaria.Valor);
            datos.fax = (string)mnFax.Valor;
            datos.estado = (string)mnEstado.Valor;
            datos.movil = (string)mnMovil.Valor;
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }

            if (guardar)
            {
                // Create or update is decided by icodigo alone, and icodigoasociado is not checked
                // again here. A new staff entry's returned code overwrites icodigo.
                if (icodigo == -1)
                    icodigo = Modelo.Factorias.Servicios.ServicioPeritosPersonal.crearPeritospersonal(instancia, numEmpresa, datos);
                else
                    Modelo.Factorias.Servicios.ServicioPeritosPersonal.actualizarPeritospersonal(instancia, numEmpresa, datos);
            }
        }

        /// <summary>
        /// Workshops have no bank account or status field here. Nationality comes from
        /// mnNacionalidad, not from mnPais as it does for experts.
        /// </summary>
        private void GuardarDatosTaller()
        {
            var datos = new Modelo.Entidades.talleres();
            datos.codigo = icodigo;
            datos.nombre = (string)mnNombre.Valor;
            datos.nif = (string)mnNIF.Valor;
            datos.domicilio = (string)mnDireccion.Valor;
            datos.poblacion = (string)mnPoblacion.Valor;
            datos.codpostal = (string)mnCodPostal.Valor;
            datos.provincia = (string)mnProvincia.Valor;
            datos.nacionalidad = (string)mnNacionalidad.Valor;
            datos.email = (string)mnMail.Valor;
            datos.pagweb = (string)mnPagWeb.Valor;
            datos.telefono1 = (string)mnTlf1.Valor;
            datos.telefono2 = (string)mnTlf2.Valor;
            datos.telefono3 = (string)mnTlf3.Valor;  
            datos.fax = (string)mnFax.Valor;
            datos.movil = (string)mnMovil.Valor;
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }

            if (guardar)
            {
                    if (icodigo == -1)
                        icodigo = Modelo.Factorias.Servicios.ServicioFicherosPersonales.crearTaller(instancia,numEmpresa, datos);
                    else
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.actualizarTaller(instancia, numEmpresa, datos); 
            }
        }

        private void GuardarDatosOrganismos()
        {
            // The organism entity uses other field names: the key is codorgan, the NIF control
            // fills cif, and the first phone fills telefono.
            var datos = new Modelo.Entidades.Generic.organism();
            datos.codorgan = icodigo;
            datos.nombre = (string)mnNombre.Valor;
            datos.cif = (string)mnNIF.Valor;
            datos.domicilio = (string)mnDireccion.Valor;
            datos.poblacion = (string)mnPoblacion.Valor;
            datos.codpostal = (string)mnCodPostal.Valor;
            datos.provincia = (string)mnProvincia.Valor;
            datos.email = (string)mnMail.Valor;
            datos.pagweb = (string)mnPagWeb.Valor;
            datos.telefono = (string)mnTlf1.Valor;
            datos.telefono2 = (string)mnTlf2.Valor;
            datos.telefono3 = (string)mnTlf3.Valor;
            datos.fax = (string)mnFax.Valor;
            datos.estado = (string)mnEstado.Valor;
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }

            if (guardar)
            {
                if (icodigo == -1)
                    icodigo = Modelo.Factorias.Servicios.ServicioOrganismos.crearOrganismo(instancia, numEmpresa, datos);
                else
                    Modelo.Factorias.Servicios.ServicioOrganismos.actualizarOrganismo(instancia, numEmpresa, datos);
            }
        }

        private void GuardarDatosProcuradores()
        {
            // For an existing procurator the stored record is loaded first. Properties the form
            // does not set, such as the alert fields, then keep their stored values instead of
            // defaults.
            var datos = new Modelo.procurad();
            if (icodigo != -1)
                datos = Modelo.Factorias.Servicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, icodigo);

            datos.icodpro = icodigo;
            datos.snombrepro = (string)mnNombre.Valor;
            datos.snifpro = (string)mnNIF.Valor;
            datos.sdomiciliopro = (string)mnDireccion.Valor;
            datos.spoblacionpro = (string)mnPoblacion.Valor;
            datos.scodpostalpro = (string)mnCodPostal.Valor;
            datos.sprovinciapro = (string)mnProvincia.Valor;
            datos.sNombrePais = (string)mnPais.Valor;
            datos.email = (string)mnMail.Valor;
            datos.pagweb = (string)mnPagWeb.Valor;
            datos.stelefonopro = (string)mnTlf1.Valor;
            datos.telefono2 = (string)mnTlf2.Valor;
            datos.telefono3 = (string)mnTlf3.Valor;
            datos.cuentabanco = ValidarCuentaBanco((string)mnCCCuentaBancaria.Valor);
            datos.sfaxpro = (string)mnFax.Valor;
            datos.estado = (string)mnEstado.Valor;
            datos.smovilpro = (string)mnMovil.Valor;
            datos.numcolegiado = (string)mnColegiado.Valor;
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }

            // Lexnet identity and judicial district are copied only when the configuration is a
            // Lexnet version and a Lexnet subject is selected. Otherwise the two fields keep the
            // loaded values, or the defaults for a new record.
            if (Modelo.Configuracion.ObtenerConfiguracion.esVersionConLexnet(configuracion) && sujetoLexnet != null) {
                datos.idLexnet = sujetoLexnet.dn;
                datos.partidoLexnet = sujetoLexnet.partidoJudicial;
            }

            if (guardar)
            {
                if (icodigo == -1)
                    icodigo = Modelo.Factorias.Servicios.ServicioProcuradores.crearProcurador(instancia, numEmpresa, datos);
                else 
                {
                    // Reads the record as it is stored right now. Copying its alert flag and text
                    // into datos means the update writes them back unchanged, whatever the copy
                    // loaded at the top of the method held. If the lookup returns null, datos
                    // keeps its own alert values.
                    var datosActuales = Modelo.Factorias.Servicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, datos.icodpro);

                    if(datosActuales != null)
                    {
                        datos.balerta = datosActuales.balerta;
                        datos.textoalerta = datosActuales.textoalerta;
                    }

                    Modelo.Factorias.Servicios.ServicioProcuradores.actualizarProcurador(instancia, numEmpresa, datos);
                }
            }
        }
        
        private void GuardarDatosAbogados()
        {
            // Unlike procurators, lawyers are built fresh from the form. The alert flag and text
            // are filled in only in the update branch below, from the stored record.
            var datos = new Modelo.abogados();
            datos.icodabo = icodigo;
            datos.snombreabo = (string)mnNombre.Valor;
            datos.snifabo = (string)mnNIF.Valor;
            datos.sdomicilioabo = (string)mnDireccion.Valor;
            datos.spoblacionabo = (string)mnPoblacion.Valor;
            datos.scodpostalabo = (string)mnCodPostal.Valor;
            datos.sprovinciaabo = (string)mnProvincia.Valor;
            datos.sNombrePais = (string)mnPais.Valor;
            datos.email = (string)mnMail.Valor;
            datos.pagweb = (string)mnPagWeb.Valor;
            datos.stelefonoabo = (string)mnTlf1.Valor;
            datos.telefono2 = (string)mnTlf2.Valor;
            datos.telefono3 = (string)mnTlf3.Valor;
            datos.cuentabanco = ValidarCuentaBanco((string)mnCCCuentaBancaria.Valor);
            datos.sfaxabo = (string)mnFax.Valor;
            datos.estado = (string)mnEstado.Valor;
            datos.smovilabo = (string)mnMovil.Valor;
            datos.snombreabodespacho = (string)mnDespacho.Valor;
            datos.numcolegiado = (string)mnColegiado.Valor;
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }

            if (guardar)
            {
                    if (icodigo == -1)
                        icodigo = Modelo.Factorias.Servicios.ServicioAbogados.crearAbogado(instancia, numEmpresa, datos);
                    else
                    {
                        // Before updating, copies balerta and textoalerta from the stored lawyer
                        // so the fresh entity does not overwrite them with its defaults.
                        Modelo.abogados datosActual = Modelo.Factorias.Servicios.ServicioAbogados.buscarAbogado(instancia, numEmpresa, datos.icodabo);
                        if(datosActual != null)
                        {
                            datos.balerta = datosActual.balerta;
                            datos.textoalerta = datosActual.textoalerta;
                        }
                        Modelo.Factorias.Servicios.ServicioAbogados.actualizarAbogado(instancia, numEmpresa, datos);
                    }
            }
        }
        
        /// <summary>
        /// Returns an error message when the court number is invalid and an empty string otherwise,
        /// including when guardar is false. In this case the NIF control holds the court's numeric
        /// code.
        /// </summary>
        private string GuardarDatosJuzgados()
        {
            var datos = new Modelo.Entidades.juzgado();
            // Existing courts are loaded first, so fields the form does not set keep their stored
            // values.
            if (icodigo != -1)
                datos = Modelo.Factorias.Servicios.ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, icodigo,true);
            datos.codjuzga = icodigo;
            datos.juzgado1 = (string)mnNombre.Valor;
            var codigo = (string)mnNIF.Valor;

            
            
            // An empty code leaves datos.codigo as loaded, or at its default for a new court. For
            // example "123" sets codigo to 123, while "12A" fails TryParse and returns the message
            // before any other field is set and before anything is saved.
            if (!string.IsNullOrEmpty(codigo))
            {
                int value;
                if (int.TryParse(codigo, out value))
                    datos.codigo = value;
                else
                    return "El código del juzgado no tiene un número válido";
            }
            datos.direccion = (string)mnDireccion.Valor;
            datos.poblacionjuz = (string)mnPoblacion.Valor;
            datos.codpostal = (string)mnCodPostal.Valor;
            datos.provincia = (string)mnProvincia.Valor;
            datos.nacionalidad = (string)mnPais.Valor;
            datos.email = (string)mnMail.Valor;
            datos.pagweb = (string)mnPagWeb.Valor;
            datos.telefono = (string)mnTlf1.Valor;
            datos.telefono2 = (string)mnTlf2.Valor;
            datos.telefono3 = (string)mnTlf3.Valor;
            datos.cuentabanco = ValidarCuentaBanco((string)mnCCCuentaBancaria.Valor);
            datos.fax = (string)mnFax.Valor;
            datos.estado = (string)mnEstado.Valor;
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }

            // For courts the Lexnet data are the identity, autonomous community and province,
            // copied under the same configuration and subject conditions as for procurators.
            if (Modelo.Configuracion.ObtenerConfiguracion.esVersionConLexnet(configuracion) && sujetoLexnet != null)
            {
                datos.idLexnet = sujetoLexnet.dn;
                datos.comunidadLexnet = sujetoLexnet.comunidad;
                datos.provinciaLexnet = sujetoLexnet.provincia;
            }

            if (guardar)
            {
                    if (icodigo == -1)
                        icodigo = Modelo.Factorias.Servicios.ServicioJuzgados.crearJuzgado(instancia, numEmpresa, datos);
                    else
                        Modelo.Factorias.Servicios.ServicioJuzgados.actualizarJuzgado(instancia, numEmpresa, datos);
            }
            // An empty string tells the caller the court data were accepted.
            return "";
        }
        
        private void GuardarDatosColaboradores()
        {
            // Collaborators follow the lawyer pattern: a fresh entity from the form, with the
            // stored alert flag and text copied in just before an update.
            var datos = new Modelo.Entidades.colabora();
            datos.codcolab = icodigo;
            datos.snombrecol = (string)mnNombre.Valor;
            datos.snifcol = (string)mnNIF.Valor;
            datos.sdomiciliocol = (string)mnDireccion.Valor;
            datos.spoblacioncol = (string)mnPoblacion.Valor;
            datos.scodpostalcol = (string)mnCodPostal.Valor;
            datos.sprovinciacol = (string)mnProvincia.Valor;
            datos.sNombrePais = (string)mnPais.Valor;
            datos.cuentabanco = ValidarCuentaBanco((string)mnCCCuentaBancaria.Valor);
            datos.email = (string)mnMail.Valor;
            datos.pagweb = (string)mnPagWeb.Valor;
            datos.stelefonocol = (string)mnTlf1.Valor;
            datos.telefono2 = (string)mnTlf2.Valor;
            datos.telefono3 = (string)mnTlf3.Valor;
            datos.smovilcol = (string)mnMovil.Valor;
            datos.sfaxcol = (string)mnFax.Valor;
            datos.estado = (string)mnEstado.Valor;
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }

            if (guardar)
            {
                    if (icodigo == -1)
                        icodigo = Modelo.Factorias.Servicios.ServicioColaboradores.crearColaborador(instancia, numEmpresa, datos);
                    else
                    {
                        Modelo.Entidades.colabora datosActual = Modelo.Factorias.Servicios.ServicioColaboradores.buscarColaborador(instancia, numEmpresa, datos.codcolab);
                        if(datosActual != null)
                        {
                            datos.balerta = datosActual.balerta;
                            datos.textoalerta = datosActual.textoalerta;
                        }
                        Modelo.Factorias.Servicios.ServicioColaboradores.actualizarColaborador(instancia, numEmpresa, datos);
                    }
            }
        }
        #region Persox
        /// <summary>
        /// Notaries are stored as a generic persoX record with file number 2, and the form fields
        /// map onto the numbered Perso properties (Perso1 name, Perso2 NIF, Perso3 first phone and
        /// so on).
        /// </summary>
        private void GuardarDatosNotarias()
        {
            var datos = new Modelo.Entidades.persoX();
            datos.Codigo = icodigo;
            datos.Perso1 =  (string)mnNombre.Valor;
            datos.Perso2 = (string)mnNIF.Valor;
            datos.Perso10 = (string)mnPais.Valor;
            datos.Perso8 = (string)mnCodPostal.Valor;
            datos.Perso9 = (string)mnProvincia.Valor;
            datos.Perso7 = (string)mnPoblacion.Valor;
            datos.Perso6 = (string)mnDireccion.Valor;
            datos.Perso14 = (string)mnMail.Valor;
            datos.Perso15 = (string)mnPagWeb.Valor;
            datos.Perso3 = (string)mnTlf1.Valor;
            datos.Perso11 = (string)mnTlf2.Valor;
            datos.Perso12 = (string)mnTlf3.Valor;
            datos.Perso5 = ValidarCuentaBanco((string)mnCCCuentaBancaria.Valor);
            datos.Perso4 = (string)mnFax.Valor;
            datos.estado = (string)mnEstado.Valor;
            datos.Perso13 = (string)mnMovil.Valor;
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }

            if (guardar)
            {
                    if (icodigo == -1)
                        icodigo = Modelo.Factorias.Servicios.ServicioFicherosPersonales.crearFicheroPersonal(instancia, numEmpresa, datos, 2);
                    else
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.actualizarFicheroPersonal(instancia, numEmpresa, datos, 2);
            }
        }

        /// <summary>
        /// Free files have no country or status field here. The file number passed to the service
        /// depends on tipoFichero.
        /// </summary>
        private void GuardarDatosFicheroLibre(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero tipoFichero)
        {
            var datos = new Modelo.Entidades.persoX();
            datos.Codigo = icodigo;
            datos.Perso1 = (string)mnNombre.Valor;
            datos.Perso2 = (string)mnNIF.Valor;
            datos.Perso8 = (string)mnCodPostal.Valor;
            datos.Perso9 = (string)mnProvincia.Valor;
            datos.Perso7 = (string)mnPoblacion.Valor;
            datos.Perso6 = (string)mnDireccion.Valor;
            datos.Perso14 = (string)mnMail.Valor;
            datos.Perso15 = (string)mnPagWeb.Valor;
            datos.Perso3 = (string)mnTlf1.Valor;
            datos.Perso11 = (string)mnTlf2.Valor;
            datos.Perso12 = (string)mnTlf3.Valor;
            datos.Perso5 = ValidarCuentaBanco((string)mnCCCuentaBancaria.Valor);
            datos.Perso4 = (string)mnFax.Valor;
            datos.Perso13 = (string)mnMovil.Valor;
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }

            if (guardar)
            {
                int numPerso;
                // Maps the file type to its persoX number: arquitecto 8, ingeniero 9,
                // ingenieroTecnico 10, compania 7. Any other type returns without saving and
                // leaves icodigo as it is.
                switch(tipoFichero){
                    case ServicioFicheros.TipoFichero.arquitecto:
                        numPerso = 8;
                        break;
                    case ServicioFicheros.TipoFichero.ingeniero:
                        numPerso = 9;
                        break;
                    case ServicioFicheros.TipoFichero.ingenieroTecnico:
                        numPerso = 10;
                        break;
                    case ServicioFicheros.TipoFichero.compania:
                        numPerso = 7;
                        break;
                    default:
                        return;
                }
                    if (icodigo == -1)
                        icodigo = Modelo.Factorias.Servicios.ServicioFicherosPersonales.crearFicheroPersonal(instancia, numEmpresa, datos, numPerso);
                    else
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.actualizarFicheroPersonal(instancia, numEmpresa, datos, numPerso);
            }
        }

        /// <summary>
        /// Saves a property as a persoX record with file number 1, including its five numeric
        /// fields and its registration date. After a save, DataObject holds the saved entity.
        /// </summary>
        private void GuardarDatosInmuebles()
        {
            DataObject = null;

            inmueble datos;
            if (icodigo == -1)
                datos = new inmueble();
            else
                datos = (inmueble)DataObject;
            datos.Perso1 = (string)mnNombre.Valor;
            datos.Perso2 = (string)mnNIF.Valor;
            datos.Perso8 = (string)mnCodPostal.Valor;
            datos.Perso9 = (string)mnProvincia.Valor;
            datos.Perso7 = (string)mnPoblacion.Valor;
            datos.Perso6 = (string)mnDireccion.Valor;
            datos.Perso10 = (string)mnNacionalidad.Valor;
            // The bank account for properties comes from its own control, mnCCCInm, not from
            // mnCCCuentaBancaria.
            datos.Perso5 = ValidarCuentaBanco((string)mnCCCInm.Valor);
            datos.Perso14 = (string)mnMail.Valor;
            datos.Perso15 = (string)mnPagWeb.Valor;
            datos.Perso3 = (string)mnTlf1.Valor;
            datos.Perso11 = (string)mnTlf2.Valor;
            datos.Perso12 = (string)mnTlf3.Valor;
            datos.Perso4 = (string)mnFax.Valor;
            datos.Perso13 = (string)mnMovil.Valor;
            // Each number is set only when its control has a value. It is parsed from the
            // control's Text with float.Parse, which uses the current culture, so under a Spanish
            // culture "12,5" becomes 12.5, and text that does not parse throws FormatException.
            if (mnNum1.Valor != null)
                datos.PersoNum1 = float.Parse(mnNum1.Text);
            if (mnNum2.Valor != null)
                datos.PersoNum2 = float.Parse(mnNum2.Text);
            if(mnNum3.Valor != null)
                datos.PersoNum3 = float.Parse(mnNum3.Text);
            if(mnNum4.Valor != null)
                datos.PersoNum4 = float.Parse(mnNum4.Text);
            if(mnNum5.Valor != null)
                datos.PersoNum5 = float.Parse(mnNum5.Text);
            // The cast expects mnFechaAlta.Valor to hold a DateTime. When the control is empty,
            // fechaalta is left untouched.
            if (mnFechaAlta.Valor != null)
                datos.fechaalta = (DateTime)mnFechaAlta.Valor;
            
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }
            if (guardar)
            {
                    if (icodigo == -1)
                    {
                        // After creating a property, the new code is shown in mnNumInm and the
                        // registration date control is set to today's date with no time part.
                        icodigo = Modelo.Factorias.Servicios.ServicioFicherosPersonales.crearFicheroPersonal(instancia, numEmpresa, datos, 1);
                        mnNumInm.Valor = icodigo;
                        mnFechaAlta.Valor = DateTime.Now.Date;
                    }
                    else
                    {

                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.actualizarFicheroPersonal(instancia, numEmpresa, datos, 1);
                    }
                    // Caches the saved entity in DataObject for whatever reads the form's current
                    // record next.
                    DataObject = datos;
            }
        }
        #endregion

        /// <summary>
        /// Saves any generic perso file whose number TipoToNumPerso gives for the current tipo. For
        /// an existing record it modifies the cached DataObject if there is one, and otherwise
        /// fetches the stored record, so properties the form does not touch keep their values.
        /// </summary>
        private void GuardarFicheroPerso()
        {
            Modelo.Entidades.persoX datos;
            var perso = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoToNumPerso(tipo);
            if (icodigo == -1)
                datos = new Modelo.Entidades.persoX();
            else
            {
                // DataObject is reused only when it is set. The service lookup uses the same file
                // number as perso, so both paths edit the same kind of record.
                if (DataObject != null)
                    datos = (Modelo.Entidades.persoX)DataObject;
                else
                    datos = Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal(instancia, numEmpresa, icodigo, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoToNumPerso(tipo));
            }
            datos.Perso1 = (string)mnNombre.Valor;
            datos.Perso2 = (string)mnNIF.Valor;
            datos.Perso8 = (string)mnCodPostal.Valor;
            datos.Perso9 = (string)mnProvincia.Valor;
            datos.Perso7 = (string)mnPoblacion.Valor;
            datos.Perso6 = (string)mnDireccion.Valor;
            datos.Perso10 = (string)mnNacionalidad.Valor;
            datos.Perso14 = (string)mnMail.Valor;
            datos.Perso15 = (string)mnPagWeb.Valor;
            datos.Perso3 = (string)mnTlf1.Valor;
            datos.Perso11 = (string)mnTlf2.Valor;
            datos.Perso12 = (string)mnTlf3.Valor;
            datos.Perso4 = (string)mnFax.Valor;
            datos.Perso13 = (string)mnMovil.Valor;
            datos.Perso5 = ValidarCuentaBanco((string)mnCCCuentaBancaria.Valor);
            datos.estado = (string)mnEstado.Valor;
            try
            {
                datos.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                datos.notas = txtNotas1.TextoPlano;
            }
            if (guardar)
            {
                    if (icodigo == -1)
                    {
                        // A new record shows its code in mnNumInm and today's date in mnFechaAlta,
                        // as for properties.
                        icodigo = Modelo.Factorias.Servicios.ServicioFicherosPersonales.crearFicheroPersonal(instancia, numEmpresa, datos, perso);
                        mnNumInm.Valor = icodigo;
                        mnFechaAlta.Valor = DateTime.Now.Date;
                    }
                    else
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.actualizarFicheroPersonal(instancia, numEmpresa, datos, perso);
                    // Caching the saved entity lets the next save with the now-known icodigo reuse
                    // this instance instead of fetching it again.
                    DataObject = datos;
            }
        }

        /// <summary>
        /// The address manager opens only for the two types below. Any other type returns false
        /// without a dialog and leaves mnMail unchanged. keyPress is preloaded as the text already
        /// typed.
        /// </summary>
        private bool GestionCorreo(string keyPress = "")
        {
            Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo tipoUtilizado;
            if (tipo == ServicioFicheros.TipoFichero.Abogados)
                tipoUtilizado = Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo.Abogado;
            else if (tipo == ServicioFicheros.TipoFichero.Procuradores)
                tipoUtilizado = Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo.Procurador;
            else
                return false;

            // The dialog gets the current icodigo, which is -1 for a record not yet saved.
            // ShowDialog is modal, so the table is read only after the user closes it. The method
            // returns true whenever the dialog was shown, however it was closed.
            var frmCorreo = new Comun.Auxiliar.Correo.frmGestionDirCorreo(instancia, numEmpresa, icodigo, tipoUtilizado);
            frmCorreo.txtIniTecleado = keyPress;
            frmCorreo.ShowDialog();
            InsertarDatosCorreo(frmCorreo.tabla);
            return true;
        }
        /// <summary>
        /// Sets mnMail from the table the address dialog returns. A null table leaves the field
        /// unchanged, an empty table clears it, and otherwise the first row marked principal wins.
        /// </summary>
        private void InsertarDatosCorreo(DataTable tabla)
        {
            if (tabla == null)
                return;

            if (tabla.Rows.Count == 0)
            {
                mnMail.Valor = string.Empty;
            }
            else
            {
                // Rows are checked in order and the first whose principal column reads "1"
                // decides. For example, with principal values "0", "1", "1" the second row's email
                // is used. If no row is marked, mnMail keeps its current value.
                for (int i = 0; i < tabla.Rows.Count; i++)
                {
                    // The value is compared as text, so a DBNull principal becomes "" and never
                    // counts as principal. The table must have both the "principal" and "email"
                    // columns.
                    if (tabla.Rows[i]["principal"].ToString() == "1")
                    {
                        mnMail.Valor = tabla.Rows[i]["email"].ToString();
                        return;
                    }
                }
            }
            return;
        }
    }
}
