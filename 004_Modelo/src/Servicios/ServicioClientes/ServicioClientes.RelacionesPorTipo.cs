/*
 * Maps each pair of tipoCliente values, an origin record and a related record, to the method of
 * this service that creates, deletes or lists that kind of link, so callers can handle any pair
 * through three dispatchers. All three dispatchers branch first on the origin kind and then test
 * the target kind. In the add and delete paths some pairs pass the two codes swapped, so a
 * concrete method gets them in the same order from either direction. Pairs that no branch covers
 * throw, or yield -1 or null when the caller's flag allows it. The rest of the file wraps
 * ClientesDao calls for the user id link, quick-entry client lists and counts, the privacy level
 * and worker rates, each logging errors through LogManager and then swallowing them, returning
 * null or rethrowing a generic message.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioClientes {
    public partial class ServicioClientes {

        /// <summary>
        /// Links icodcli, of kind tipoCliente, to icodcliOrigen, of kind tipoClienteOrigen, by
        /// picking the creation method for that pair. For mirrored pairs the codes are swapped so
        /// the concrete method receives them in one fixed order: Cliente to Alumno passes (origin,
        /// icodcli), and Alumno to Cliente passes (icodcli, origin), so the Cliente code comes
        /// first both times. The result is whatever the concrete method returns, or -1 where that
        /// value is dropped. An uncovered pair throws unless throwIfUnimplemented is false, and
        /// then it also yields -1, so -1 alone does not tell a created link from an uncovered pair.
        /// </summary>
        public int añadirClientesRelacionadosPorTipo(string instancia, int numEmpresa, int icodcliOrigen, tipoCliente tipoClienteOrigen, int icodcli, tipoCliente tipoCliente, bool throwIfUnimplemented = true) {
            // A Cliente origin uses a switch. A target kind with no case, such as Mutua, leaves
            // the switch and reaches the check at the end of the method.
            if (tipoClienteOrigen == tipoCliente.Cliente) {
                switch (tipoCliente) {
                    case tipoCliente.Cliente:
                        // The origin becomes the principal of the cliRelcli row and icodcli the
                        // related one, so linking the same two clients from the other side gives a
                        // row with the roles reversed.
                        return crearClirelcli(instancia, numEmpresa, new Entidades.cliRelcli {
                            icodcliprincipal = icodcliOrigen,
                            icodclirelacionado = icodcli
                        });
                    case tipoCliente.Alumno:
                        return anhadirAlumnoACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    case tipoCliente.Tercero:
                        return anhadirTerceroACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    case tipoCliente.MascotaTutor:
                        return anhadirMascotaACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    case tipoCliente.Paciente:
                        return anhadirPacienteACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    case tipoCliente.Trabajador:
                        // Worker links report -1 instead of the code anhadirTrabajadorACliente
                        // produces, here and in every other branch that adds a worker, so callers
                        // cannot get the new id through this method.
                        int icodigo = anhadirTrabajadorACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                        return -1;
                    case tipoCliente.Voluntario:
                        return anhadirVoluntarioACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    case tipoCliente.Potencial:
                        // Potencial and Financiador links under a Cliente origin also return -1,
                        // whatever value the called method produces.
                        anhadirPotencialAEntidad(instancia, numEmpresa, icodcliOrigen, icodcli);
                        return -1;
                    case tipoCliente.Financiador:
                        anhadirFinanciadorACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                        return -1;
                }
            } else if (tipoClienteOrigen == tipoCliente.Alumno) {
                // Swapped so anhadirAlumnoACliente receives the Cliente code first, as in the
                // Cliente to Alumno case.
                if (tipoCliente == tipoCliente.Cliente)
                    return anhadirAlumnoACliente(instancia, numEmpresa, icodcli, icodcliOrigen);
                // For a Tercero target the origin code goes first, in the slot the Cliente branch
                // uses for the client, so an Alumno is linked to a Tercero the same way a Cliente
                // is. The MascotaTutor, Paciente and Compañía branches follow the same pattern.
                if (tipoCliente == tipoCliente.Tercero)
                    return anhadirTerceroACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                if (tipoCliente == tipoCliente.Trabajador) {
                    int icodigo = anhadirTrabajadorACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    return -1;
                }
                // Two Alumno records are stored as an AlumRelAlum with the origin as principal,
                // the same pattern cliRelcli follows for two Cliente records.
                if (tipoCliente == tipoCliente.Alumno)
                    return crearAlumrelalum(instancia, numEmpresa, new Entidades.AlumRelAlum {
                        icodalumprincipal = icodcliOrigen,
                        icodalumrelacionado = icodcli
                    });
            } else if (tipoClienteOrigen == tipoCliente.Tercero) {
                // Swapped to match Cliente to Tercero: the Cliente code first, the Tercero code
                // second.
                if (tipoCliente == tipoCliente.Cliente)
                    return anhadirTerceroACliente(instancia, numEmpresa, icodcli, icodcliOrigen);
                if (tipoCliente == tipoCliente.Trabajador) {
                    int icodigo = anhadirTrabajadorACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    return -1;
                }
                // Same argument order as Potencial to Tercero: the Potencial code first, the
                // Tercero code second.
                if (tipoCliente == tipoCliente.Potencial)
                    return anhadirTerceroAPotencial(instancia, numEmpresa, icodcli, icodcliOrigen);
                // Reuses the Tercero to Cliente call with the Paciente code in the client slot,
                // plus a trailing true whose effect lives inside anhadirTerceroACliente.
                if (tipoCliente == tipoCliente.Paciente) // Se ha invertido
                    return anhadirTerceroACliente(instancia, numEmpresa, icodcli, icodcliOrigen, true);
            } else if (tipoClienteOrigen == tipoCliente.MascotaTutor) {
                if (tipoCliente == tipoCliente.Cliente) {
                    return anhadirMascotaACliente(instancia, numEmpresa, icodcli, icodcliOrigen);
                }
                if (tipoCliente == tipoCliente.Tercero) {
                    return anhadirTerceroACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                }
            } else if (tipoClienteOrigen == tipoCliente.Paciente) {
                if (tipoCliente == tipoCliente.Cliente) // Se ha invertido
                    return anhadirPacienteACliente(instancia, numEmpresa, icodcli, icodcliOrigen);
                if (tipoCliente == tipoCliente.Tercero)
                    return anhadirTerceroACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                // Paciente to Mutua and Mutua to Paciente build the same mutuasDeUnPac shape, with
                // the patient in icodpaciente and the mutua in icodmutua, so either direction
                // stores the same kind of row.
                if(tipoCliente == tipoCliente.Mutua) {
                    Entidades.mutuasDeUnPac mutuaPaciente = new Entidades.mutuasDeUnPac();
                    mutuaPaciente.icodpaciente = icodcliOrigen;
                    mutuaPaciente.icodmutua = icodcli;
                    return crearMutuasDeUnPac(instancia, numEmpresa, mutuaPaciente);
                }
                // Matches Potencial to Paciente, which swaps its codes so the Paciente code is
                // always the first argument.
                if (tipoCliente == tipoCliente.Potencial)
                    return anhadirPotencialAPaciente(instancia, numEmpresa, icodcliOrigen, icodcli);
                if (tipoCliente == tipoCliente.Trabajador) {
                    int icodigo = anhadirTrabajadorACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    return -1;
                }
                // Paciente to Paciente passes the origin first, like Alumno to Alumno.
                if (tipoCliente == tipoCliente.Paciente)
                    return anhadirPacienteAPaciente(instancia, numEmpresa, icodcliOrigen, icodcli);
            } else if (tipoClienteOrigen == tipoCliente.Voluntario) {
                // Voluntario origins can only be added to a Cliente. The codes are swapped to
                // match Cliente to Voluntario.
                if (tipoCliente == tipoCliente.Cliente)
                    return anhadirVoluntarioACliente(instancia, numEmpresa, icodcli, icodcliOrigen);
            } else if (tipoClienteOrigen == tipoCliente.Potencial) {
                if (tipoCliente == tipoCliente.Tercero)
                    return anhadirTerceroAPotencial(instancia, numEmpresa, icodcliOrigen, icodcli);
                if (tipoCliente == tipoCliente.Paciente)
                    return anhadirPotencialAPaciente(instancia, numEmpresa, icodcli, icodcliOrigen);
                // Potencial to Cliente passes the Cliente code first through
                // anhadirClienteAPotencial. The reverse pair in the Cliente branch uses
                // anhadirPotencialAEntidad instead, so the two directions go through different
                // methods.
                if (tipoCliente == tipoCliente.Cliente)
                    return anhadirClienteAPotencial(instancia, numEmpresa, icodcli, icodcliOrigen);
                // For two Potencial records the related code comes first and the origin second,
                // the reverse of the Alumno and Paciente self-links.
                if (tipoCliente == tipoCliente.Potencial)
                    return anhadirPotencialAPotencial(instancia, numEmpresa, icodcli, icodcliOrigen);
                if (tipoCliente == tipoCliente.Trabajador) {
                    int icodigo = anhadirTrabajadorACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    return -1;
                }
            } else if (tipoClienteOrigen == tipoCliente.Trabajador) {
                // A Trabajador origin is linked to the related record whatever its kind. The codes
                // are swapped so the other record's code comes first, as in every other worker
                // branch, and this branch never reaches the unimplemented check.
                anhadirTrabajadorACliente(instancia, numEmpresa, icodcli, icodcliOrigen);
                return -1;
            } else if (tipoClienteOrigen == tipoCliente.Proveedor) {
                // Proveedor covers only Potencial and Trabajador targets. Any other target reaches
                // the final check.
                if (tipoCliente == tipoCliente.Potencial)
                    return anhadirPotencialAProveedor(instancia, numEmpresa, icodcliOrigen, icodcli);
                if (tipoCliente == tipoCliente.Trabajador) {
                    int icodigo = anhadirTrabajadorACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    return -1;
                }
            } else if (tipoClienteOrigen == tipoCliente.Mutua) {
                if (tipoCliente == tipoCliente.Paciente) {
                    // This is the reverse of Paciente to Mutua: the origin is the mutua here, so
                    // the two fields are filled the other way round to give the same row shape.
                    Modelo.Entidades.mutuasDeUnPac mdup = new Entidades.mutuasDeUnPac();
                    mdup.icodmutua = icodcliOrigen;
                    mdup.icodpaciente = icodcli;
                    return crearMutuasDeUnPac(instancia, numEmpresa, mdup);
                }
                if (tipoCliente == tipoCliente.Trabajador) {
                    int icodigo = anhadirTrabajadorACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    return -1;
                }
            } else if (tipoClienteOrigen == tipoCliente.Compañía) {
                if (tipoCliente == tipoCliente.Trabajador) {
                    int icodigo = anhadirTrabajadorACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    return -1;
                }
                if (tipoCliente == tipoCliente.Tercero)
                    return anhadirTerceroACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
            } else if (tipoClienteOrigen == tipoCliente.Financiador) {
                // Financiador to Tercero drops the returned code and yields -1, while Financiador
                // to Cliente returns its result. The Cliente to Financiador direction yields -1.
                if (tipoCliente == tipoCliente.Tercero) {
                    int icodigo = anhadirTerceroACliente(instancia, numEmpresa, icodcliOrigen, icodcli);
                    return -1;
                }
                if (tipoCliente == tipoCliente.Cliente) {
                    return anhadirFinanciadorACliente(instancia, numEmpresa, icodcli, icodcliOrigen);
                }
            }
            // Reached only by pairs that no branch returned from, including a Cliente origin whose
            // switch has no case for the target.
            if(throwIfUnimplemented)
                throw new Exception("Tipo de relación no implementada");
            return -1;
        }

        
        /// <summary>
        /// Removes a link for an origin/target pair. Most pairs identify the row by idRelacion
        /// alone. Alumno, MascotaTutor and Voluntario links to a Cliente use the Cliente code plus
        /// lineaRelacion instead, taking the Cliente code from icodcliOrigen or icodcli depending
        /// on which side is the Cliente. Worker links pass idRelacion together with two codes.
        /// Unlike the add and query dispatchers, this one has no flag, so any uncovered pair
        /// throws.
        /// </summary>
        public void eliminarRelacionClientePorTipo(string instancia, int numEmpresa, int icodcliOrigen, tipoCliente tipoClienteOrigen, int icodcli, tipoCliente tipoCliente,int lineaRelacion, int idRelacion) {

            if (tipoClienteOrigen == tipoCliente.Cliente) {
                switch (tipoCliente) {
                    case tipoCliente.Cliente:
                        // Only idRelacion is passed, so the direction in which the two clients
                        // were linked plays no part in the delete.
                        eliminarClirelcli(instancia, numEmpresa, idRelacion);
                        return;
                    case tipoCliente.Alumno:
                        // The Cliente code and lineaRelacion locate the row, and idRelacion is not
                        // used.
                        borrarAlumnoDeCliente(instancia, numEmpresa, icodcliOrigen, lineaRelacion);
                        return;
                    case tipoCliente.Tercero:
                        borrarTerceroDeCliente(instancia, numEmpresa, idRelacion);
                        return;
                    case tipoCliente.MascotaTutor:
                        borrarMascotaDeCliente(instancia, numEmpresa, icodcliOrigen, lineaRelacion);
                        return;
                    case tipoCliente.Paciente:
                        borrarPacienteDeCliente(instancia, numEmpresa, idRelacion);
                        return;
                    case tipoCliente.Trabajador:
                        // borrarTrabajadorDeCliente receives idRelacion plus the origin and
                        // related codes in this order. For a Trabajador origin the two codes are
                        // swapped, as on the add side.
                        borrarTrabajadorDeCliente(instancia, numEmpresa, idRelacion, icodcliOrigen, icodcli);
                        return;
                    case tipoCliente.Voluntario:
                        borrarVoluntarioDeCliente(instancia, numEmpresa, icodcliOrigen, lineaRelacion);
                        return;
                    case tipoCliente.Potencial:
                        borrarPotencialDeEntidad(instancia, numEmpresa, idRelacion);
                        return;
                    case tipoCliente.Financiador:
                        BorrarFinanciadorDeEntidad(instancia, numEmpresa, idRelacion);
                        return;
                }
            } else if (tipoClienteOrigen == tipoCliente.Alumno) {
                if (tipoCliente == tipoCliente.Cliente) {
                    // The Cliente code is icodcli here because the Alumno is the origin.
                    borrarAlumnoDeCliente(instancia, numEmpresa, icodcli, lineaRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Tercero) {
                    borrarTerceroDeCliente(instancia, numEmpresa, idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Trabajador) {
                    borrarTrabajadorDeCliente(instancia, numEmpresa,idRelacion, icodcliOrigen, icodcli);
                    return;
                }
                if (tipoCliente == tipoCliente.Alumno) {
                    // A link between two Alumno records is removed by idRelacion through
                    // eliminarAlumrelalum.
                    eliminarAlumrelalum(instancia, numEmpresa, idRelacion);
                    return;
                }
            } else if (tipoClienteOrigen == tipoCliente.Tercero) {
                if (tipoCliente == tipoCliente.Cliente) {
                    borrarTerceroDeCliente(instancia, numEmpresa, idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Trabajador) {
                    borrarTrabajadorDeCliente(instancia, numEmpresa, idRelacion, icodcliOrigen, icodcli);
                    return;
                }
                if (tipoCliente == tipoCliente.Potencial) {
                    borrarTerceroDePotencial(instancia, numEmpresa, idRelacion);
                    return;
                }
                //Inversión
                if (tipoCliente == tipoCliente.Paciente) {
                    // Removed through borrarTerceroDeCliente, the same method a Cliente link uses,
                    // because the add side stores this pair with anhadirTerceroACliente.
                    borrarTerceroDeCliente(instancia, numEmpresa, idRelacion);
                    return;
                }
            }  else if (tipoClienteOrigen == tipoCliente.MascotaTutor) {
                if (tipoCliente == tipoCliente.Cliente) {
                    // The Cliente code is icodcli here because the MascotaTutor is the origin, the
                    // mirror of the Cliente branch.
                    borrarMascotaDeCliente(instancia, numEmpresa, icodcli, lineaRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Tercero) {
                    borrarTerceroDeCliente(instancia, numEmpresa, idRelacion);
                    return;
                }
                // MascotaTutor to Trabajador can be removed here and listed by the query
                // dispatcher, but the add dispatcher has no case for this pair.
                if (tipoCliente == tipoCliente.Trabajador) {
                    borrarTrabajadorDeCliente(instancia, numEmpresa,idRelacion, icodcliOrigen, icodcliOrigen);
                    return;
                }
            } else if (tipoClienteOrigen == tipoCliente.Paciente) {
                //Inversión
                if (tipoCliente == tipoCliente.Cliente) {
                    // Removed by idRelacion through borrarPacienteDeCliente, the method the
                    // Cliente to Paciente case uses.
                    borrarPacienteDeCliente(instancia, numEmpresa, idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Tercero) {
                    borrarTerceroDeCliente(instancia, numEmpresa,idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Mutua) {
                    // Both directions of the Paciente/Mutua link remove the mutuasDeUnPac row by
                    // idRelacion.
                    eliminarMutuasdeunpac(instancia, numEmpresa, idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Potencial) {
                    borrarPotencialDePaciente(instancia, numEmpresa, idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Trabajador) {
                    borrarTrabajadorDeCliente(instancia, numEmpresa,idRelacion, icodcliOrigen, icodcliOrigen);
                    return;
                }
                if (tipoCliente == tipoCliente.Paciente) {
                    borrarPacienteDePaciente(instancia, numEmpresa, idRelacion);
                    return;
                }
            } else if (tipoClienteOrigen == tipoCliente.Voluntario) {
                if (tipoCliente == tipoCliente.Cliente){
                    // The Cliente code is icodcli here because the Voluntario is the origin.
                    borrarVoluntarioDeCliente(instancia, numEmpresa, icodcli, lineaRelacion);
                    return;
                }
                // Voluntario to Trabajador can be removed and listed, but the add dispatcher only
                // has Voluntario to Cliente.
                if (tipoCliente == tipoCliente.Trabajador) {
                    borrarTrabajadorDeCliente(instancia, numEmpresa,idRelacion, icodcliOrigen, icodcliOrigen);
                    return;
                }

            } else if (tipoClienteOrigen == tipoCliente.Potencial) {
                if (tipoCliente == tipoCliente.Tercero) {
                    borrarTerceroDePotencial(instancia, numEmpresa,idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Paciente) {
                    borrarPotencialDePaciente(instancia, numEmpresa, idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Cliente) {
                    // Potencial to Cliente uses borrarClienteDePotencial, while Cliente to
                    // Potencial uses borrarPotencialDeEntidad, following the same split as the add
                    // side.
                    borrarClienteDePotencial(instancia, numEmpresa,idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Potencial) {
                    borrarPotencialDePotencial(instancia, numEmpresa, idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Trabajador) {
                    borrarTrabajadorDeCliente(instancia, numEmpresa,idRelacion, icodcliOrigen, icodcliOrigen);
                    return;
                }
            } else if (tipoClienteOrigen == tipoCliente.Trabajador) {
                // For a Trabajador origin the codes go in swapped, related first, matching the add
                // side. Any target kind is accepted, so this branch never throws.
                borrarTrabajadorDeCliente(instancia, numEmpresa,idRelacion, icodcli, icodcliOrigen);
                return;
            } else if (tipoClienteOrigen == tipoCliente.Proveedor) {
                if (tipoCliente == tipoCliente.Potencial) {
                    borrarPotencialDeProveedor(instancia, numEmpresa,idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Trabajador) {
                    borrarTrabajadorDeCliente(instancia, numEmpresa,idRelacion, icodcliOrigen, icodcliOrigen);
                    return;
                }
            } else if (tipoClienteOrigen == tipoCliente.Mutua) {
                if (tipoCliente == tipoCliente.Paciente) {
                    // Same removal as Paciente to Mutua: the row is found by idRelacion alone.
                    eliminarMutuasdeunpac(instancia, numEmpresa, idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Trabajador) {
                    borrarTrabajadorDeCliente(instancia, numEmpresa,idRelacion, icodcliOrigen, icodcli);
                    return;
                }
            } else if (tipoClienteOrigen == tipoCliente.Compañía) {
                if (tipoCliente == tipoCliente.Trabajador) {
                    borrarTrabajadorDeCliente(instancia, numEmpresa,idRelacion, icodcliOrigen, icodcli);
                    return;
                }
                if (tipoCliente == tipoCliente.Tercero) {
                    borrarTerceroDeCliente(instancia, numEmpresa, idRelacion);
                    return;
                }
            } else if(tipoClienteOrigen == tipoCliente.Financiador) {
                if (tipoCliente == tipoCliente.Tercero) {
                    borrarTerceroDeCliente(instancia, numEmpresa, idRelacion);
                    return;
                }
                if (tipoCliente == tipoCliente.Cliente) {
                    // Financiador to Cliente and Cliente to Financiador both remove the link
                    // through BorrarFinanciadorDeEntidad by idRelacion.
                    BorrarFinanciadorDeEntidad(instancia, numEmpresa, idRelacion);
                    return;
                }
            }
            // Any pair not matched above ends here, including a Cliente origin whose switch has no
            // case for the target.
            throw new Exception("Tipo de relación no implementada");
        }


        /// <summary>
        /// Convenience overload that passes null for filtroCentros and keeps the default of
        /// throwing for uncovered pairs.
        /// </summary>
        public DataTable obtenerClientesRelacionadosPorTipo(string instancia, int numEmpresa, int icodcliOrigen, tipoCliente tipoClienteOrigen, tipoCliente tipoCliente)
        {
            return obtenerClientesRelacionadosPorTipo(instancia, numEmpresa, icodcliOrigen, tipoClienteOrigen, tipoCliente, null);
        }

        /// <summary>
        /// Returns the records of kind tipoCliente related to icodcliOrigen, passing filtroCentros
        /// unchanged to the query for that pair. Unlike the add and delete dispatchers, every query
        /// here takes only the origin code, so no codes are swapped. Uncovered pairs throw unless
        /// excepcionNoImplementada is false, in which case the method returns null, so callers that
        /// pass false must check for null.
        /// </summary>
        public DataTable obtenerClientesRelacionadosPorTipo(string instancia, int numEmpresa, int icodcliOrigen, tipoCliente tipoClienteOrigen, tipoCliente tipoCliente, List<int> filtroCentros, bool excepcionNoImplementada = true) {

            if (tipoClienteOrigen == tipoCliente.Cliente) {
                switch (tipoCliente) {
                    case tipoCliente.Cliente:
                        // With a Cliente origin, each target kind has its own query. Kinds with no
                        // case leave the switch and reach the final check.
                        return obtenerClientesRelacionados(instancia, numEmpresa, icodcliOrigen,filtroCentros);
                    case tipoCliente.Alumno:
                        return obtenerAlumnosCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                    case tipoCliente.Tercero:
                        return obtenerTercerosDeCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                    case tipoCliente.MascotaTutor:
                        return obtenerMascotasCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                    case tipoCliente.Paciente:
                        return obtenerPacientesCliente(instancia, numEmpresa, icodcliOrigen,filtroCentros);
                    case tipoCliente.Trabajador:
                        return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                    case tipoCliente.Voluntario:
                        return obtenerVoluntariosCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                    case tipoCliente.Potencial:
                        return obtenerPotencialesCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                    case tipoCliente.Financiador:
                        return ObtenerFinanciadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                }
            } else if (tipoClienteOrigen == tipoCliente.Alumno) {
                if (tipoCliente == tipoCliente.Cliente)
                    return obtenerClientesAlumno(instancia, numEmpresa, icodcliOrigen,filtroCentros);
                // Non-Cliente origins reuse the Cliente-side queries obtenerTercerosDeCliente and
                // obtenerTrabajadoresCliente with their own code, just as the add and delete
                // dispatchers reuse the Cliente methods for these links.
                if (tipoCliente == tipoCliente.Tercero)
                    return obtenerTercerosDeCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Trabajador)
                    return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Alumno)
                    return ObtenerAlumnosdeAlumnos(instancia, numEmpresa, icodcliOrigen, filtroCentros);
            } else if (tipoClienteOrigen == tipoCliente.Tercero) {
                // Tercero to Cliente and Tercero to Paciente share obtenerClientesDeTercero. The
                // target kind passed as the last argument is the only difference between the two
                // calls.
                if (tipoCliente == tipoCliente.Cliente)
                    return obtenerClientesDeTercero(instancia, numEmpresa, icodcliOrigen, filtroCentros, tipoCliente);
                if (tipoCliente == tipoCliente.Trabajador)
                    return obtenerTrabajadoresCliente(instancia, numEmpresa,icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Potencial)
                    return obtenerPotencialesDeTercero(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Paciente)
                    return obtenerClientesDeTercero(instancia, numEmpresa, icodcliOrigen, filtroCentros, tipoCliente);
            } else if (tipoClienteOrigen == tipoCliente.MascotaTutor) {
                if (tipoCliente == tipoCliente.Cliente)
                    return obtenerClientesMascota(instancia, numEmpresa, icodcliOrigen,filtroCentros);
                if (tipoCliente == tipoCliente.Tercero)
                    return obtenerTercerosDeCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Trabajador)
                    return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
            } else if (tipoClienteOrigen == tipoCliente.Paciente) { 
                if (tipoCliente == tipoCliente.Cliente)
                    return obtenerClientesPaciente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Tercero)
                    return obtenerTercerosDeCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Mutua)
                    return obtenerMutuasPaciente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Potencial)
                    return obtenerPotencialesPaciente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Trabajador)
                    return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Paciente)
                    return obtenerPacientesDePaciente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
            }  else if (tipoClienteOrigen == tipoCliente.Voluntario) {
                if (tipoCliente == tipoCliente.Cliente)
                    return obtenerClientesVoluntario(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Trabajador)
                    return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                
            }  else if (tipoClienteOrigen == tipoCliente.Potencial) {
                if (tipoCliente == tipoCliente.Tercero)
                    return obtenerTercerosDePotencial(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Paciente)
                    return obtenerPacientesPotencial(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Cliente)
                    return obtenerClientesPotencial(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Potencial)
                    return obtenerPotencialesPotencial(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Trabajador)
                    return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
            } else if (tipoClienteOrigen == tipoCliente.Trabajador) {
                if (tipoCliente == tipoCliente.Tercero)
                    return obtenerFichasAsociadasTrabajador(instancia, numEmpresa, icodcliOrigen, filtroCentros, tipoCliente.Tercero);
                if (tipoCliente == tipoCliente.Todos)
                    return obtenerFichasAsociadasTrabajador(instancia, numEmpresa, icodcliOrigen, filtroCentros, tipoCliente.Todos);
            } else if (tipoClienteOrigen == tipoCliente.Proveedor) {
                if (tipoCliente == tipoCliente.Potencial)
                    return obtenerPotencialesDeProveedor(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Trabajador)
                    return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
            } else if (tipoClienteOrigen == tipoCliente.Mutua) {
                if (tipoCliente == tipoCliente.Paciente)
                    return obtenerPacientesMutua(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Trabajador)
                    return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
            } else if (tipoClienteOrigen == tipoCliente.Compañía) {
                // Compañía to Cliente runs the same query as Potencial to Cliente,
                // obtenerClientesPotencial, with the Compañía code as the origin.
                if (tipoCliente == tipoCliente.Cliente)
                    return obtenerClientesPotencial(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Trabajador)
                    return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Tercero)
                    return obtenerTercerosDeCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
            } else if (tipoClienteOrigen == tipoCliente.Financiador) {
                if (tipoCliente == tipoCliente.Cliente)
                    return ObtenerClientesFinanciador(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Trabajador)
                    return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
                if (tipoCliente == tipoCliente.Tercero)
                    return obtenerTercerosDeCliente(instancia, numEmpresa, icodcliOrigen, filtroCentros);
            }
            // Reached for uncovered pairs. With the flag off, the null return is the only sign
            // that no query ran.
            if(excepcionNoImplementada)
                throw new Exception("Tipo de relación no implementada");
            return null;
            
        }
        /// <summary>
        /// Busca en del cliente con ix GNOTIFICA = idUser
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idUser"></param>
        /// <returns></returns>
        public Entidades.clientes buscarClientePorIdUser(string instancia, int numEmpresa, int idUser) {
            // Any exception from the DAO is logged with its full text and turned into null, so
            // callers get null rather than an exception when the lookup fails.
            try {
                return ClientesDao.buscarClientePorIdUser(instancia, numEmpresa, idUser);
            } catch (Exception ex) {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Asigna un GNOTIFICA del cliente = idUser
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <param name="idUser"></param>
        public void actualizarIdUser(string instancia, int numEmpresa, int icodcli, int idUser) {
            // Failures are logged and swallowed. The caller gets neither an exception nor a
            // result, so it cannot tell whether the id was stored.
            try {
                ClientesDao.actualizarIdUser(instancia, numEmpresa, icodcli, idUser);
            } catch (Exception ex) {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR);
            }
        }

        /// <summary>
        /// Obtiene el numero de clientes segun el filtro seleccionado de la lista alta rapida devuelta
        /// por obtenerListaClientesAltaRapida
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="tipos"></param>
        /// <returns></returns>
        public int ObtenerNumeroClientesAltaRapida(string instancia, int numEmpresa, List<tipoCliente> tipos) {
            // centros stays null and is passed to the DAO as is, the same as in the list overload.
            List<int> centros = null;
            // Passing COUNT(*) as the fields gives a one-row, one-column result, which is read
            // below. The other arguments equal those of obtenerListaClientesAltaRapida with a null
            // filtro, so both calls run with the same types, ordering, flag and centros.
            string camposEspecificos = "COUNT(*)";
            DataTable dt = ClientesDao.obtenerListaClientesCamposEspecificos(instancia, numEmpresa, tipos, camposEspecificos,
                DAOs.ClientesDao.ClientesDaoEntityFramework.EOrdenClientes.NoOrdenar, false, null, centros);
            // Convert.ToInt32 accepts whatever numeric type the provider returns for the count.
            // There is no try block, so a DAO failure propagates to the caller, and an empty table
            // makes Rows[0] throw.
            return Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// Obtiene la lista de clientes calculada masivamente
        /// sin parámetros porque no da tiempo a mirar filtro por filtro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable obtenerListaClientesAltaRapida(string instancia, int numEmpresa, List<tipoCliente> tipos) {
            // Same list with a null filtro.
            return obtenerListaClientesAltaRapida(instancia, numEmpresa, tipos, null);
        }
        public DataTable obtenerListaClientesAltaRapida(string instancia, int numEmpresa, List<tipoCliente> tipos, string filtro) {
            List<int> centros = null;
            // Only these five columns come back, unordered. Callers read the table by these names,
            // so changing this string changes the table they see.
            string camposEspecificos = "clientes.icodcli, tipobd, snombrecli, codigo, snombreclicomercial";
            return ClientesDao.obtenerListaClientesCamposEspecificos(instancia, numEmpresa, tipos, camposEspecificos, 
                DAOs.ClientesDao.ClientesDaoEntityFramework.EOrdenClientes.NoOrdenar, false, filtro, centros);
        }

        public short? obtenerNivelPrivacidad(string instancia, int numEmpresa, int icodcli) {
            try {
                // The DAO value is returned unchanged, and the nullable return type lets it be
                // null.
                return ClientesDao.obtenerNivelPrivacidad(instancia, numEmpresa, icodcli);
            } catch (Exception ex) {
                // The full exception goes only to the log. The thrown exception carries just this
                // message and no inner exception, so the cause has to be found in the log.
                string mensajeError = "Error al obtener el nivel de privacidad de la ficha";
                Logs.LogManager.RecordError(string.Format("{0}: {1}", mensajeError, ex.ToString()));
                throw new Exception(mensajeError);
            }
        }

        #region Tarifas trabajador
        /// <summary>
        /// Forwards every argument to ClientesDao.cambiarTarifaTrabajador, including the defaults
        /// principal = 0 and itipoexp = null when the caller omits them.
        /// </summary>
        public void cambiarTarifaTrabajador(string instancia, int numEmpresa, int id, int icodcli, decimal tarifa,
            string descrip, short principal = 0, int? itipoexp = null) {
            try {
                ClientesDao.cambiarTarifaTrabajador(instancia, numEmpresa, id, icodcli, tarifa, descrip, principal, itipoexp);
            } catch (Exception ex) {
                // Same pattern as the privacy level lookup: the details are logged, and callers
                // get only this generic message.
                string mensajeError = "Error al editar la tarifa del trabajador";
                Logs.LogManager.RecordError(string.Format("{0}: {1}", mensajeError, ex.ToString()));
                throw new Exception(mensajeError);
            }
        }
        #endregion
    }
}
