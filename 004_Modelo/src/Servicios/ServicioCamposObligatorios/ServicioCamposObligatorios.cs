using System;
using System.Collections.Generic;
using Modelo.DAOs.CamposObligatoriosDao;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioCamposObligatorios
{
    /// <summary>
    /// Servicio de campos obligatorios de las fichas.
    /// </summary>
    public class ServicioCamposObligatorios
    {
        public enum EntidadCampos
        {
            Expediente,
            Cliente
        }

        CamposObligatoriosDaoSqlServer CamposObligatoriosDao => FactoriaDAOs.CamposObligatoriosDAO;

        /// <summary>
        /// The origin under which the fields of an entity are stored: the entity's name, followed
        /// by "_" and the type (case type or client kind) when the fields are kept per type. E.g.
        /// Cliente with tipobd 2 gives "Cliente_2", Expediente with no type gives "Expediente".
        /// </summary>
        public string ObtenerOrigenDeEntidadCampos(EntidadCampos entidad, int? tipo)
        {
            return tipo.HasValue ? string.Format("{0}_{1}", entidad, tipo.Value) : entidad.ToString();
        }

        /// <summary>
        /// The fields configured for the entity and type, only the mandatory (active) ones when
        /// soloActivos is set.
        /// </summary>
        public List<CamposObligatorios> ObtenerListadoCamposObligatorios(string instancia, int numEmpresa, EntidadCampos entidad, int? tipo, bool soloActivos)
        {
            try
            {
                return CamposObligatoriosDao.ObtenerCampos(instancia, numEmpresa, ObtenerOrigenDeEntidadCampos(entidad, tipo), soloActivos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los campos obligatorios");
            }
        }

        /// <summary>
        /// The fields currently mandatory for the entity and type.
        /// </summary>
        public List<CamposObligatorios> ObtenerListadoCamposActivosPorTipo(string instancia, int numEmpresa, EntidadCampos entidad, int? tipo)
        {
            return ObtenerListadoCamposObligatorios(instancia, numEmpresa, entidad, tipo, true);
        }
    }
}
