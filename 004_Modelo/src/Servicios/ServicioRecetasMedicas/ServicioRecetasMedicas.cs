/*
 * Passes each medical-prescription operation to the SQL Server recetas DAO from FactoriaDAOs, logs
 * any failure and rethrows a generic Exception with a Spanish message. Deletion can first reset
 * the linked XML prescription to not dispensed.
 */
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using System;
using System.Data;
using Modelo.Servicios.ServicioComun;

namespace Modelo.Servicios.ServicioRecetasMedicas
{
    public class ServicioRecetasMedicas
    {
        /// <summary>
        /// The trailing space is part of the constant.
        /// </summary>
        public const string PREF_PLANTILLAS = "Receta Médica ";

        /// <summary>
        /// actualizarXML defaults to true when creating and to false in actualizarRecetasmedicas,
        /// so an update leaves the XML side alone unless the caller asks for it.
        /// </summary>
        public void crearRecetasmedicas(string instancia, int numEmpresa, Modelo.Entidades.Generic.recetasMedicas recetasMedicas, bool actualizarXML = true)
        {
            try
            {   
                Modelo.Factorias.FactoriaDAOs.RecetasMedicasDaoSqlServer.crearRecetasmedicas(instancia, numEmpresa, recetasMedicas, actualizarXML);                
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear recetasMedicas");
            }
        }

        public void actualizarRecetasmedicas(string instancia, int numEmpresa, recetasMedicas recetasMedicas, bool actualizarXML = false)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.RecetasMedicasDaoSqlServer.actualizarRecetasmedicas(instancia, numEmpresa, recetasMedicas, actualizarXML);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar recetasMedicas");
            }
        }

        public void eliminarRecetasmedicas(string instancia, int numEmpresa, int id, bool marcarNoDispensada = false)
        {
            try
            {
                // Si la receta está asociada a una receta XML, ésta se marca como no dispensada
                // antes de borrar la receta
                if (marcarNoDispensada)
                {
                    // The prescription is loaded first because its XML link can only be reached
                    // through the stored record. If no record is found, rMedica is null and the
                    // reset is skipped.
                    var rMedica = Modelo.Factorias.FactoriaDAOs.RecetasMedicasDaoSqlServer.buscarRecetaMedica(instancia, numEmpresa, id);

                    if (rMedica?.XML != null)
                    {
                        var recetaXML = rMedica.XML;
                        // dispensada is set to 0 and saved through the recetasXML DAO before the
                        // prescription is deleted. If that save throws, the deletion never runs.
                        recetaXML.dispensada = 0;

                        Modelo.Factorias.FactoriaDAOs.RecetasXMLDaoSqlServer.actualizarRecetasxml(instancia, numEmpresa, recetaXML);
                    }
                }

                // This runs whether or not the XML reset happened, including when
                // marcarNoDispensada is false.
                Modelo.Factorias.FactoriaDAOs.RecetasMedicasDaoSqlServer.eliminarRecetasmedicas(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar recetasMedicas");
            }
        }

        public Modelo.Entidades.Generic.recetasMedicas buscarRecetaMedica(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.RecetasMedicasDaoSqlServer.buscarRecetaMedica(instancia, numEmpresa, id);                
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar recetasMedicas");
            }
        }

        public System.Data.DataTable obtenerRecetasMedicasCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.RecetasMedicasDaoSqlServer.obtenerRecetasMedicasCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar receta médica");
            }
        }

        /// <summary>
        /// Returns whatever the DAO gives as the highest number for the company; it reserves
        /// nothing, so two callers can get the same value.
        /// </summary>
        public int MaxNumReceta(string instancia, int numEmpresa)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.RecetasMedicasDaoSqlServer.MaxNumeroReceta(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al calcular número de receta");
            }
        }

        /// <summary>
        /// Looks up the recetasXML the DAO reports as available for the sub-user icodsubusu.
        /// </summary>
        public Modelo.Entidades.Generic.recetasXML obtenerCodRecetaDisponible(string instancia, int numEmpresa, int icodsubusu)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.RecetasMedicasDaoSqlServer.obtenerRecetasXMLDisponible(instancia, numEmpresa, icodsubusu);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar recetas del usuario disponibles");
            }
        }

    }
}
