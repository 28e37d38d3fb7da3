/*
 * Copies one record of several entity types (cliecont, colitiga, Asegurados, abogados, procurad,
 * juzgado, colabora, persoX, talleres, inmueble) into the form's shared mn controls and notes box,
 * and reads the controls back into an entity on save. Each CargarDatos method handles one entity
 * type. guardarDatos switches on the form's tipo to pick a saver, and cancelar switches on the
 * same tipo to delete a record created during this alta. The class shares this state: icodigo,
 * where -1 means not yet stored; instancia and numEmpresa, passed to every service call; guardar,
 * which decides whether savers persist; and esAlta.
 */
using System;
using System.Windows.Forms;
using Modelo.Servicios.ServicioFicheros;
using Modelo.Entidades;
using Controles;
using Modelo;
using Comun.Lexnet;
using Comun.AppContext;

namespace Comun.Juridico
{
    public partial class frmEditarJuridico : Controles.IxraLix.MNMainForm
    {
        #region Metodos Privados

        /// <summary>
        /// Fills the shared controls from a cliecont. It also fills mnNacionalidad and mnEstado,
        /// then relabels the form and reloads pnlPestañaOtros. Only this loader and
        /// CargarDatosAsegurados reload that panel, and both do it after every main field is set.
        /// </summary>
        private void CargarDatosContrarios(cliecont cliente)
        {
            mnNombre.Valor = cliente.snombreclicon;
            mnNIF.Valor = cliente.nifclicon;
            mnPais.Valor = cliente.sNombrePais;
            mnCodPostal.Valor = cliente.codpostal;
            mnProvincia.Valor = cliente.provincia;
            mnPoblacion.Valor = cliente.poblacion;
            mnDireccion.Valor = cliente.domicilio;
            mnNacionalidad.Valor = cliente.Nacionalidad;
            mnMail.Valor = cliente.email;
            mnPagWeb.Valor = cliente.pagweb;
            mnTlf1.Valor = cliente.telefono;
            mnTlf2.Valor = cliente.telefono2;
            mnTlf3.Valor = cliente.telefono3;
            // The stored account is shown through ComprobarCuentaBanco rather than as is. The
            // matching saver sends the control's text back through ValidarCuentaBanco, so display
            // and storage pass through different helpers.
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(cliente.CuentaBanco);
            mnFax.Valor = cliente.fax;
            mnEstado.Valor = cliente.estado;
            mnMovil.Valor = cliente.movil;
            // Notes are first assigned as RTF. If that assignment throws for any reason, the catch
            // assigns the same text as plain text, so a value the RTF setter rejects still
            // appears, unformatted. Every loader and saver in this class repeats this pattern.
            try
            {
                txtNotas1.TextoRtf = cliente.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = cliente.notas;
            }


            // Receives the loaded name and true. Every loader makes this call after filling its
            // fields, except the ones for Asegurados, notaría, inmueble and the generic persoX
            // loader.
            cambiarEtiquetasForm(cliente.snombreclicon, true);

            pnlPestañaOtros.CargarDatos();
        }

        /// <summary>
        /// Same shape as the cliecont loader, using colitiga's own field names. It sets no
        /// nationality and does not reload pnlPestañaOtros.
        /// </summary>
        private void CargarDatosColitigantes(colitiga colitigante)
        {
            mnNombre.Valor = colitigante.snombrecol;
            mnNIF.Valor = colitigante.snifcol;
            mnPais.Valor = colitigante.sNombrePais;
            mnCodPostal.Valor = colitigante.scodpostalcol;
            mnProvincia.Valor = colitigante.sprovinciacol;
            mnPoblacion.Valor = colitigante.spoblacioncol;
            mnDireccion.Valor = colitigante.sdomiciliocol;
            mnMail.Valor = colitigante.email;
            mnPagWeb.Valor = colitigante.pagweb;
            mnTlf1.Valor = colitigante.stelefonocol;
            mnTlf2.Valor = colitigante.telefono2;
            mnTlf3.Valor = colitigante.telefono3;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(colitigante.cuentabanco);
            mnFax.Valor = colitigante.sfaxcol;
            mnEstado.Valor = colitigante.estado;
            mnMovil.Valor = colitigante.smovilcol;
            try
            {
                txtNotas1.TextoRtf = colitigante.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = colitigante.notas;
            }

            cambiarEtiquetasForm(colitigante.snombrecol, true);
        }

        /// <summary>
        /// The only loader that sets mnTipo. It leaves the bank account, estado and nationality
        /// controls untouched, so they keep whatever they held before. It reloads pnlPestañaOtros
        /// but never calls cambiarEtiquetasForm.
        /// </summary>
        private void CargarDatosAsegurados(Asegurados asegurado)
        {
            mnNombre.Valor = asegurado.nombre;
            mnNIF.Valor = asegurado.nif;
            mnPais.Valor = asegurado.pais;
            mnCodPostal.Valor = asegurado.codpostal;
            mnProvincia.Valor = asegurado.provincia;
            mnPoblacion.Valor = asegurado.poblacion;
            mnDireccion.Valor = asegurado.direccion;
            mnTipo.Valor = asegurado.tipo;
            mnMail.Valor = asegurado.email;
            mnPagWeb.Valor = asegurado.pagweb;
            mnTlf1.Valor = asegurado.telefono;
            mnTlf2.Valor = asegurado.telefono2;
            mnTlf3.Valor = asegurado.telefono3;
            mnFax.Valor = asegurado.fax;
            mnMovil.Valor = asegurado.movil;
            try
            {
                txtNotas1.TextoRtf = asegurado.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = asegurado.notas;
            }
            pnlPestañaOtros.CargarDatos();
        }

        /// <summary>
        /// Besides the shared contact fields, fills mnColegiado from numcolegiado and mnDespacho
        /// from snombreabodespacho. It sets no nationality.
        /// </summary>
        private void CargarDatosAbogados(abogados abogado)
        {
            mnNombre.Valor = abogado.snombreabo;
            mnNIF.Valor = abogado.snifabo;
            mnPais.Valor = abogado.sNombrePais;
            mnCodPostal.Valor = abogado.scodpostalabo;
            mnProvincia.Valor = abogado.sprovinciaabo;
            mnPoblacion.Valor = abogado.spoblacionabo;
            mnDireccion.Valor = abogado.sdomicilioabo;
            mnColegiado.Valor = abogado.numcolegiado;
            mnDespacho.Valor = abogado.snombreabodespacho;
            mnMail.Valor = abogado.email;
            mnPagWeb.Valor = abogado.pagweb;
            mnTlf1.Valor = abogado.stelefonoabo;
            mnTlf2.Valor = abogado.telefono2;
            mnTlf3.Valor = abogado.telefono3;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(abogado.cuentabanco);
            mnFax.Valor = abogado.sfaxabo;
            mnEstado.Valor = abogado.estado;
            mnMovil.Valor = abogado.smovilabo;
            try
            {
                txtNotas1.TextoRtf = abogado.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = abogado.notas;
            }

            cambiarEtiquetasForm(abogado.snombreabo, true);
        }

        /// <summary>
        /// Fills mnColegiado in the same way as the abogados loader, but sets no mnDespacho. After
        /// the notes it resolves the Lexnet link.
        /// </summary>
        private void CargarDatosProcuradores(procurad procurador)
        {
            mnNombre.Valor = procurador.snombrepro;
            mnNIF.Valor = procurador.snifpro;
            mnPais.Valor = procurador.sNombrePais;
            mnCodPostal.Valor = procurador.scodpostalpro;
            mnProvincia.Valor = procurador.sprovinciapro;
            mnPoblacion.Valor = procurador.spoblacionpro;
            mnDireccion.Valor = procurador.sdomiciliopro;
            mnColegiado.Valor = procurador.numcolegiado;
            mnMail.Valor = procurador.email;
            mnPagWeb.Valor = procurador.pagweb;
            mnTlf1.Valor = procurador.stelefonopro;
            mnTlf2.Valor = procurador.telefono2;
            mnTlf3.Valor = procurador.telefono3;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(procurador.cuentabanco);
            mnFax.Valor = procurador.sfaxpro;
            mnEstado.Valor = procurador.estado;
            mnMovil.Valor = procurador.smovilpro;
            try
            {
                txtNotas1.TextoRtf = procurador.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = procurador.notas;
            }
            // obtenerNombreElementoEnlazado takes the stored idLexnet and partidoLexnet and
            // returns the value shown in mnLexnet. Through its out parameter it also overwrites
            // the form field sujetoLexnet, so later code reading sujetoLexnet sees whatever the
            // last procurador or juzgado load produced.
            mnLexnet.Valor = Lexnet.Auxiliar.obtenerNombreElementoEnlazado(Lexnet.Auxiliar.tipoEnlace.PROCURADOR,
                                                                    procurador.idLexnet,
                                                                    out sujetoLexnet,
                                                                    idPartido: procurador.partidoLexnet);
            cambiarEtiquetasForm(procurador.snombrepro, true);


        }

        /// <summary>
        /// For this type, mnNIF receives codigo and mnPais receives nacionalidad, so these two
        /// controls hold different data than for the other entities. mnMovil is not set.
        /// </summary>
        private void CargarDatosJuzgados(juzgado juzgado)
        {
            mnNombre.Valor = juzgado.juzgado1;
            mnNIF.Valor = juzgado.codigo;
            mnCodPostal.Valor = juzgado.codpostal;
            mnProvincia.Valor = juzgado.provincia;
            mnPoblacion.Valor = juzgado.poblacionjuz;
            mnDireccion.Valor = juzgado.direccion;
            mnPais.Valor = juzgado.nacionalidad;
            mnMail.Valor = juzgado.email;
            mnPagWeb.Valor = juzgado.pagweb;
            mnTlf1.Valor = juzgado.telefono;
            mnTlf2.Valor = juzgado.telefono2;
            mnTlf3.Valor = juzgado.telefono3;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(juzgado.cuentabanco);
            mnFax.Valor = juzgado.fax;
            mnEstado.Valor = juzgado.estado;
            try
            {
                txtNotas1.TextoRtf = juzgado.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = juzgado.notas;
            }
            // The same lookup as for procuradores, with tipoEnlace.JUZGADO. It is keyed by
            // provinciaLexnet and comunidadLexnet instead of a partido, and it also rewrites
            // sujetoLexnet.
            mnLexnet.Valor = Lexnet.Auxiliar.obtenerNombreElementoEnlazado(
                                                                    Lexnet.Auxiliar.tipoEnlace.JUZGADO,
                                                                    juzgado.idLexnet,
                                                                    out sujetoLexnet,
                                                                    idProvincia: juzgado.provinciaLexnet,
                                                                    idComunidad: juzgado.comunidadLexnet);

            cambiarEtiquetasForm(juzgado.juzgado1, true);
        }

        /// <summary>
        /// Same field set and order as the colitiga loader, read from a colabora.
        /// </summary>
        private void CargarDatosColaborador(colabora colaborador)
        {
            mnNombre.Valor = colaborador.snombrecol;
            mnNIF.Valor = colaborador.snifcol;
            mnPais.Valor = colaborador.sNombrePais;
            mnCodPostal.Valor = colaborador.scodpostalcol;
            mnProvincia.Valor = colaborador.sprovinciacol;
            mnPoblacion.Valor = colaborador.spoblacioncol;
            mnDireccion.Valor = colaborador.sdomiciliocol;
            mnMail.Valor = colaborador.email;
            mnPagWeb.Valor = colaborador.pagweb;
            mnTlf1.Valor = colaborador.stelefonocol;
            mnTlf2.Valor = colaborador.telefono2;
            mnTlf3.Valor = colaborador.telefono3;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(colaborador.cuentabanco);
            mnFax.Valor = colaborador.sfaxcol;
            mnEstado.Valor = colaborador.estado;
            mnMovil.Valor = colaborador.smovilcol;
            try
            {
                txtNotas1.TextoRtf = colaborador.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = colaborador.notas;
            }

            cambiarEtiquetasForm(colaborador.snombrecol, true);
        }

        /// <summary>
        /// A persoX keeps its data in numbered Perso slots. This loader maps Perso1 to name, Perso2
        /// to NIF, Perso3, Perso11 and Perso12 to the three phones, Perso4 to fax, and Perso5 to
        /// the account. Perso6 to Perso9 go to address, town, postcode and province, Perso10 to
        /// country, Perso13 to mobile, and Perso14 and Perso15 to mail and web. It neither relabels
        /// the form nor reloads the extra panel.
        /// </summary>
        private void CargarDatosNotaria(persoX persoX)
        {
            mnNombre.Valor = persoX.Perso1;
            mnNIF.Valor = persoX.Perso2;
            mnPais.Valor = persoX.Perso10;
            mnCodPostal.Valor = persoX.Perso8;
            mnProvincia.Valor = persoX.Perso9;
            mnPoblacion.Valor = persoX.Perso7;
            mnDireccion.Valor = persoX.Perso6;
            mnMail.Valor = persoX.Perso14;
            mnPagWeb.Valor = persoX.Perso15;
            mnTlf1.Valor = persoX.Perso3;
            mnTlf2.Valor = persoX.Perso11;
            mnTlf3.Valor = persoX.Perso12;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(persoX.Perso5);
            mnFax.Valor = persoX.Perso4;
            mnEstado.Valor = persoX.estado;
            mnMovil.Valor = persoX.Perso13;
            try
            {
                txtNotas1.TextoRtf = persoX.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = persoX.notas;
            }
        }

        /// <summary>
        /// Uses the same slot mapping as the notaría loader but skips Perso10 and estado. It then
        /// relabels the form and sets the title for the specific free file.
        /// </summary>
        private void CargarDatosFicheroLibre(persoX persoX, int tipoFichero)
        {
            mnNombre.Valor = persoX.Perso1;
            mnNIF.Valor = persoX.Perso2;
            mnCodPostal.Valor = persoX.Perso8;
            mnProvincia.Valor = persoX.Perso9;
            mnPoblacion.Valor = persoX.Perso7;
            mnDireccion.Valor = persoX.Perso6;
            mnMail.Valor = persoX.Perso14;
            mnPagWeb.Valor = persoX.Perso15;
            mnTlf1.Valor = persoX.Perso3;
            mnTlf2.Valor = persoX.Perso11;
            mnTlf3.Valor = persoX.Perso12;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(persoX.Perso5);
            mnFax.Valor = persoX.Perso4;
            mnMovil.Valor = persoX.Perso13;
            try
            {
                txtNotas1.TextoRtf = persoX.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = persoX.notas;
            }

            
                cambiarEtiquetasForm(persoX.Perso1, true);
                // The title is TituloFormPerX looked up by tipoFichero, so tipoFichero must be a
                // valid index or key there; with tipoFichero 2 the label shows TituloFormPerX[2].
                // This runs after cambiarEtiquetasForm, so if that call also sets lblTitulo, this
                // value replaces it.
                lblTitulo.Text = AppContext.AppContext.EtiquetasIni.TituloFormPerX[tipoFichero];
           
        }

        /// <summary>
        /// Reads telefono1 where other entities use telefono, and fills mnNacionalidad. It has no
        /// estado.
        /// </summary>
        private void CargarDatosTaller(talleres taller)
        {
            mnNombre.Valor = taller.nombre;
            mnNIF.Valor = taller.nif;
            mnCodPostal.Valor = taller.codpostal;
            mnProvincia.Valor = taller.provincia;
            mnPoblacion.Valor = taller.poblacion;
            mnDireccion.Valor = taller.domicilio;
            mnMail.Valor = taller.email;
            mnPagWeb.Valor = taller.pagweb;
            mnTlf1.Valor = taller.telefono1;
            mnTlf2.Valor = taller.telefono2;
            mnTlf3.Valor = taller.telefono3;
            mnNacionalidad.Valor = taller.nacionalidad;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(taller.cuentabanco);
            mnFax.Valor = taller.fax;
            mnMovil.Valor = taller.movil;
            try
            {
                txtNotas1.TextoRtf = taller.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = taller.notas;
            }

            cambiarEtiquetasForm(taller.nombre, true);
        }
        /// <summary>
        /// Fills the shared contact controls plus the property-only controls mnNumInm, mnFechaAlta,
        /// mnNum1 to mnNum5 and mnCCCInm. mnNombre takes the description. No bank account goes into
        /// mnCCCuentaBancaria and no ComprobarCuentaBanco call is made.
        /// </summary>
        private void CargarDatosInmuebles(Modelo.Entidades.PersoX.inmueble inmueble)
        {
            mnNombre.Valor = inmueble.descripcion;
            mnNIF.Valor = inmueble.nif;
            mnCodPostal.Valor = inmueble.codPostal;
            mnProvincia.Valor = inmueble.provincia;
            mnPoblacion.Valor = inmueble.poblacion;
            mnDireccion.Valor = inmueble.direccion;
            mnNacionalidad.Valor = inmueble.nacionalidad;
            // Codigo is read as declared on persoX and fechaalta as declared on perso1. The notes
            // below go through the same persoX cast.
            mnNumInm.Valor = ((persoX)inmueble).Codigo;
            mnFechaAlta.Valor = ((Modelo.Entidades.PersoX.perso1)inmueble).fechaalta;
            mnNum1.Valor = inmueble.num1;
            mnNum2.Valor = inmueble.num2;
            mnNum3.Valor = inmueble.num3;
            mnNum4.Valor = inmueble.num4;
            mnNum5.Valor = inmueble.num5;
            // codCCC goes into mnCCCInm exactly as stored.
            mnCCCInm.Valor = inmueble.codCCC;
            mnMail.Valor = inmueble.email;
            mnPagWeb.Valor = inmueble.web;
            mnTlf1.Valor = inmueble.telefono1;
            mnTlf2.Valor = inmueble.telefono2;
            mnTlf3.Valor = inmueble.telefono3;
            mnFax.Valor = inmueble.fax;
            mnMovil.Valor = inmueble.movil1;
            try
            {
                txtNotas1.TextoRtf = ((persoX)inmueble).notas;
            }
            catch
            {
                txtNotas1.TextoPlano = ((persoX)inmueble).notas;
            }
        }

        /// <summary>
        /// Same slots as the notaría loader, except that Perso10 goes to mnNacionalidad instead of
        /// mnPais. It does no relabelling.
        /// </summary>
        private void cargarDatosPersoX(persoX ficheroPerso)
        {
            mnNombre.Valor = ficheroPerso.Perso1;
            mnNIF.Valor = ficheroPerso.Perso2;
            mnCodPostal.Valor = ficheroPerso.Perso8;
            mnProvincia.Valor = ficheroPerso.Perso9;
            mnPoblacion.Valor = ficheroPerso.Perso7;
            mnDireccion.Valor = ficheroPerso.Perso6;
            mnNacionalidad.Valor = ficheroPerso.Perso10;
            mnMail.Valor = ficheroPerso.Perso14;
            mnPagWeb.Valor = ficheroPerso.Perso15;
            mnTlf1.Valor = ficheroPerso.Perso3;
            mnTlf2.Valor = ficheroPerso.Perso11;
            mnTlf3.Valor = ficheroPerso.Perso12;
            mnFax.Valor = ficheroPerso.Perso4;
            mnMovil.Valor = ficheroPerso.Perso13;
            mnCCCuentaBancaria.Valor = ComprobarCuentaBanco(ficheroPerso.Perso5);
            mnEstado.Valor = ficheroPerso.estado;
            try
            {
                txtNotas1.TextoRtf = ficheroPerso.notas;
            }
            catch
            {
                txtNotas1.TextoPlano = ficheroPerso.notas;
            }
        }

        /// <summary>
        /// Picks the saver from tipo. Only the Juzgados branch returns its saver's string. Every
        /// other listed type, and any tipo without a case, ends at return null, so a non-null
        /// result can only come from Juzgados. The four free files share one saver that receives
        /// tipo, and Peritaciones and Solvencia share GuardarFicheroPerso.
        /// </summary>
        private string guardarDatos()
        {
            switch (tipo)
            {
                case ServicioFicheros.TipoFichero.Contrarios:
                    GuardarDatosContrarios();
                    break;

                case ServicioFicheros.TipoFichero.Procuradores:
                    GuardarDatosProcuradores();
                    break;

                case ServicioFicheros.TipoFichero.Abogados:
                    GuardarDatosAbogados();
                    break;
                case ServicioFicheros.TipoFichero.Juzgados:
                    return GuardarDatosJuzgados();

                case ServicioFicheros.TipoFichero.Colaboradores:
                    GuardarDatosColaboradores();
                    break;
                case ServicioFicheros.TipoFichero.Notarías:
                    GuardarDatosNotarias();
                    break;
                case ServicioFicheros.TipoFichero.Peritos:
                    GuardarDatosPeritos();
                    break;
                case ServicioFicheros.TipoFichero.PeritosPersonal:
                    GuardarDatosPeritosPersonal();
                    break;
                case ServicioFicheros.TipoFichero.Organismo:
                    GuardarDatosOrganismos();
                    break;
                case ServicioFicheros.TipoFichero.Colitigantes:
                    GuardarDatosColitigantes();
                    break;
                case ServicioFicheros.TipoFichero.Asegurado:
                    GuardarDatosAsegurados();
                    break;
                case ServicioFicheros.TipoFichero.FicheroLibre1:
                case ServicioFicheros.TipoFichero.FicheroLibre2:
                case ServicioFicheros.TipoFichero.FicheroLibre3:
                case ServicioFicheros.TipoFichero.FichLibre4:
                    GuardarDatosFicheroLibre(tipo);
                    break;
                case ServicioFicheros.TipoFichero.Talleres:
                    GuardarDatosTaller();
                    break;
                case ServicioFicheros.TipoFichero.Inmuebles:
                    GuardarDatosInmuebles();
                    break;
                case ServicioFicheros.TipoFichero.Peritaciones:
                case ServicioFicheros.TipoFichero.Solvencia:
                    GuardarFicheroPerso();
                    break;
            }

            // Reached by every type except Juzgados. A tipo with no case also reaches this point,
            // having saved nothing.
            return null;
        }

        /// <summary>
        /// Sets the cancel result. Deletion only happens when esAlta is set; editing an existing
        /// record goes straight to DialogResult.Cancel at the end.
        /// </summary>
        private void cancelar()
        {
            //Hay que borrar lo que se haya introducido en esta alta
            if (esAlta)
            {
                //Comprobar que no se borra si tiene un documento asociado. 
                if (Modelo.Factorias.Servicios.ServicioAdjuntos.ContieneAdjuntos(instancia, numEmpresa, icodigo, tipo))
                {
                    // With attachments present nothing is deleted. The message is shown, and
                    // DialogResult is reset to None so a modal form stays open. The method then
                    // returns before the Cancel result is set.
                    MessageBox.Show(Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.GetMsgNoBorrarAdjunto(tipo), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Each type maps to its own delete call. Juzgados passes
                // configuracion.bIntervinientesPorFase and false. Contrarios, Procuradores and
                // Colaboradores pass true as their last argument.
                switch (tipo)
                {
                    case ServicioFicheros.TipoFichero.Contrarios:
                        Modelo.Factorias.Servicios.ServicioContrarios.borrarContrario(instancia, numEmpresa, icodigo, true);
                        break;

                    case ServicioFicheros.TipoFichero.Abogados:
                        Modelo.Factorias.Servicios.ServicioAbogados.eliminarAbogado(this.instancia, this.numEmpresa, this.icodigo);
                        break;

                    case ServicioFicheros.TipoFichero.Procuradores:
                        Modelo.Factorias.Servicios.ServicioProcuradores.borrarProcurador(this.instancia, this.numEmpresa, this.icodigo, true);
                        break;

                    case ServicioFicheros.TipoFichero.Juzgados:
                        Modelo.Factorias.Servicios.ServicioJuzgados.borrarJuzgado(this.instancia, this.numEmpresa, this.icodigo, configuracion.bIntervinientesPorFase, false);
                        break;

                    case ServicioFicheros.TipoFichero.Colaboradores:
                        Modelo.Factorias.Servicios.ServicioColaboradores.borrarColaborador(this.instancia, this.numEmpresa, this.icodigo, true);
                        break;
                    case ServicioFicheros.TipoFichero.Notarías:
                        // Notarías, the four free files, Peritaciones and Inmuebles all go through
                        // borrarFicheroPersonal. TipoToNumPerso turns tipo into the personal-file
                        // number the service takes.
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarFicheroPersonal(this.instancia, this.numEmpresa, this.icodigo, ServicioFicheros.TipoToNumPerso(tipo));
                        break;
                    case ServicioFicheros.TipoFichero.Peritos:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarPerito(this.instancia, this.numEmpresa, this.icodigo);
                        break;
                    case ServicioFicheros.TipoFichero.PeritosPersonal:
                        Modelo.Factorias.Servicios.ServicioPeritosPersonal.eliminarPeritospersonal(this.instancia, this.numEmpresa, this.icodigo);
                        break;
                    case ServicioFicheros.TipoFichero.Organismo:
                        Modelo.Factorias.Servicios.ServicioOrganismos.borrarOrganismo(this.instancia, this.numEmpresa, this.icodigo);
                        break;
                    case ServicioFicheros.TipoFichero.Colitigantes:
                        Modelo.Factorias.Servicios.ServicioColitigantes.eliminarColitiga(this.instancia, this.numEmpresa, this.icodigo);
                        break;
                    case ServicioFicheros.TipoFichero.Asegurado:
                        Modelo.Factorias.Servicios.ServicioAsegurados.eliminarAsegurados(this.instancia, this.numEmpresa, this.icodigo);
                        break;
                    case ServicioFicheros.TipoFichero.FicheroLibre2:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarFicheroPersonal(this.instancia, this.numEmpresa, this.icodigo, ServicioFicheros.TipoToNumPerso(tipo));
                        break;

                    case ServicioFicheros.TipoFichero.FicheroLibre3:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarFicheroPersonal(this.instancia, this.numEmpresa, this.icodigo, ServicioFicheros.TipoToNumPerso(tipo));
                        break;

                    case ServicioFicheros.TipoFichero.FichLibre4:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarFicheroPersonal(this.instancia, this.numEmpresa, this.icodigo, ServicioFicheros.TipoToNumPerso(tipo));
                        break;
                    case ServicioFicheros.TipoFichero.FicheroLibre1:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarFicheroPersonal(this.instancia, this.numEmpresa, this.icodigo, ServicioFicheros.TipoToNumPerso(tipo));
                        break;
                    case ServicioFicheros.TipoFichero.Talleres:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarTaller(this.instancia, this.numEmpresa, this.icodigo);
                        break;
                    case ServicioFicheros.TipoFichero.Peritaciones:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarFicheroPersonal(this.instancia, this.numEmpresa, this.icodigo, ServicioFicheros.TipoToNumPerso(tipo));
                        break;
                    case ServicioFicheros.TipoFichero.Inmuebles:
                        Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarFicheroPersonal(this.instancia, this.numEmpresa, this.icodigo, ServicioFicheros.TipoToNumPerso(tipo));
                        break;
                    default:
                        // Any tipo without a case throws here after the attachment check.
                        // DialogResult is never set to Cancel and nothing is deleted.
                        throw new NotImplementedException("Cancelar no disponible");
                }
            }
            // Reached on every cancel that is not an alta, and after a successful delete.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds a cliecont from the controls and, when guardar is set, creates or updates it.
        /// icodigo decides which of the two happens.
        /// </summary>
        private void GuardarDatosContrarios()
        {
            cliecont cliente = new cliecont();

            // -1 marks a record not yet stored. For an existing record the stored cliecont is
            // loaded first, so properties the form never assigns keep their stored values in the
            // object sent to actualizarContrario. For a new record the fresh instance starts from
            // defaults.
            if (icodigo != -1)
                cliente = Modelo.Factorias.Servicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, icodigo);

            cliente.icodclicon = this.icodigo;
            // Each String cast passes null through but throws InvalidCastException if a control's
            // Valor holds another type.
            cliente.snombreclicon = (String)mnNombre.Valor;
            cliente.nifclicon = (String)mnNIF.Valor;
            cliente.domicilio = (String)mnDireccion.Valor;
            cliente.poblacion = (String)mnPoblacion.Valor;
            cliente.codpostal = (String)mnCodPostal.Valor;
            cliente.provincia = (String)mnProvincia.Valor;
            cliente.sNombrePais = (String)mnPais.Valor;
            cliente.email = (String)mnMail.Valor;
            cliente.pagweb = (String)mnPagWeb.Valor;
            cliente.telefono = (String)mnTlf1.Valor;
            cliente.telefono2 = (String)mnTlf2.Valor;
            cliente.telefono3 = (String)mnTlf3.Valor;
            // The account text goes through ValidarCuentaBanco before it is stored, the reverse of
            // the ComprobarCuentaBanco call used when loading.
            cliente.CuentaBanco = ValidarCuentaBanco((String)mnCCCuentaBancaria.Valor);
            cliente.Nacionalidad = (String)mnNacionalidad.Valor;
            cliente.fax = (String)mnFax.Valor;
            cliente.estado = (String)mnEstado.Valor;
            cliente.movil = (String)mnMovil.Valor;
            // Reads the notes as RTF first and falls back to plain text if that read throws.
            try
            {
                cliente.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                cliente.notas = txtNotas1.TextoPlano;
            }

            // The extra panel writes into cliente only when bverotrosdatoscontrarios is set.
            // Otherwise the values already on cliente stay: stored values for an existing record,
            // defaults for a new one.
            if (configuracion.bverotrosdatoscontrarios) this.pnlPestañaOtros.GuardarDatosContrario(cliente);

            // With guardar false, the object is built and the panel fed, but nothing is stored and
            // icodigo is unchanged.
            if (guardar)
            {
                if (icodigo == -1)
                {

                    // The returned code replaces -1, so a second save on the same form updates
                    // instead of creating again. For example, if the service returns 57, the next
                    // save loads record 57 at the top and takes the update branch.
                    icodigo = Modelo.Factorias.Servicios.ServicioContrarios.crearContrario(instancia, numEmpresa, cliente);
                }
                else
                {
                    // Siempre coge los datos de alerta del contrario porque o ya no puede ser modificados sino desde las ventanas de contrario o no llevan serie y si no ya no se puede modificar y sino de seguro que se esta modificando sobre el 
                    // contrario siendo modificado por el, por lo que no cambia en nada. 
                    cliecont contrario = Modelo.Factorias.Servicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, cliente.icodclicon);

                    // If the lookup finds nothing, the alert fields keep whatever cliente already
                    // carries.
                    if (contrario != null)
                    {
                        cliente.balerta = contrario.balerta;
                        cliente.textoalerta = contrario.textoalerta;
                    }

                    Modelo.Factorias.Servicios.ServicioContrarios.actualizarContrario(instancia, numEmpresa, cliente);

                }
            }
        }

        /// <summary>
        /// Builds a fresh colitiga instead of loading the stored one. Every property not assigned
        /// here is at its default in the object passed to actualizarColitiga. No extra panel is
        /// involved.
        /// </summary>
        private void GuardarDatosColitigantes()
        {
            colitiga colitigante = new colitiga();


            // codcolit carries icodigo, which is still -1 for a record not yet created.
            colitigante.codcolit = icodigo;
            colitigante.snombrecol = (String)mnNombre.Valor;
            colitigante.snifcol = (String)mnNIF.Valor;
            colitigante.sdomiciliocol = (String)mnDireccion.Valor;
            colitigante.spoblacioncol = (String)mnPoblacion.Valor;
            colitigante.scodpostalcol = (String)mnCodPostal.Valor;
            colitigante.sprovinciacol = (String)mnProvincia.Valor;
            colitigante.sNombrePais = (String)mnPais.Valor;
            colitigante.email = (String)mnMail.Valor;
            colitigante.pagweb = (String)mnPagWeb.Valor;
            colitigante.stelefonocol = (String)mnTlf1.Valor;
            colitigante.telefono2 = (String)mnTlf2.Valor;
            colitigante.telefono3 = (String)mnTlf3.Valor;
            colitigante.cuentabanco = ValidarCuentaBanco((String)mnCCCuentaBancaria.Valor);
            colitigante.sfaxcol = (String)mnFax.Valor;
            colitigante.estado = (String)mnEstado.Valor;
            colitigante.smovilcol = (String)mnMovil.Valor;
            try
            {
                colitigante.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                colitigante.notas = txtNotas1.TextoPlano;
            }

            if (guardar)
            {
                if (icodigo == -1)
                {
                    // Storing the returned code makes any later save on this form take the update
                    // branch.
                    icodigo = Modelo.Factorias.Servicios.ServicioColitigantes.crearColitiga(instancia, numEmpresa, colitigante);
                }

                else
                    Modelo.Factorias.Servicios.ServicioColitigantes.actualizarColitiga(instancia, numEmpresa, colitigante);

            }

        }

        /// <summary>
        /// Also starts from a fresh Asegurados each time. It writes mnTipo back and has no bank
        /// account, estado or nationality, matching its loader.
        /// </summary>
        private void GuardarDatosAsegurados()
        {
            Asegurados asegurado = new Asegurados();

            asegurado.id = icodigo;
            asegurado.nombre = (String)mnNombre.Valor;
            asegurado.nif = (String)mnNIF.Valor;
            asegurado.direccion = (String)mnDireccion.Valor;
            asegurado.poblacion = (String)mnPoblacion.Valor;
            asegurado.codpostal = (String)mnCodPostal.Valor;
            asegurado.provincia = (String)mnProvincia.Valor;
            asegurado.pais = (String)mnPais.Valor;
            asegurado.email = (String)mnMail.Valor;
            asegurado.pagweb = (String)mnPagWeb.Valor;
            asegurado.telefono = (String)mnTlf1.Valor;
            asegurado.telefono2 = (String)mnTlf2.Valor;
            asegurado.telefono3 = (String)mnTlf3.Valor;
            asegurado.tipo = (String)mnTipo.Valor;
            asegurado.fax = (String)mnFax.Valor;
            asegurado.movil = (String)mnMovil.Valor;
            try
            {
                asegurado.notas = txtNotas1.TextoRtf;
            }
            catch
            {
                asegurado.notas = txtNotas1.TextoPlano;
            }
            
            // Unlike the cliecont saver, the extra panel always receives the object, whatever the
            // configuration.
            this.pnlPestañaOtros.GuardarDatosAsegurado(asegurado);
            

            if (guardar)
            {
                // -1 creates the record and keeps the returned code in icodigo. Any other value
                // updates the record whose id was set from icodigo above.
                if (icodigo == -1)
                    icodigo = Modelo.Factorias.Servicios.ServicioAsegurados.crearAsegurados(instancia, numEmpresa, asegurado);
                else
                    Modelo.Factorias.Servicios.ServicioAsegurados.actualizarAsegurados(instancia, numEmpresa, asegurado);

            }

        }
        #endregion
    }
}
