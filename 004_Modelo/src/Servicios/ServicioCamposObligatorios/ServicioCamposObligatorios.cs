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

        /// <summary>
        /// Form fields of the case record that stand for other columns of expedien (or for
        /// several), by form key.
        /// </summary>
        public static readonly Dictionary<string, List<string>> MapeoCamposObligatoriosExp = new Dictionary<string, List<string>>
        {
            { "pnlDescripcion", new List<string> { "descripcion" } },
            { "pnlinterescosta", new List<string> { "intereses", "costas" } },
            { "pnlCuantiaTotalReconocida", new List<string> { "CuantiaTotalReconocida" } },
        };

        /// <summary>
        /// The basic fields of the entity (column, label) from which a client's mandatory fields
        /// are first set up.
        /// </summary>
        public Dictionary<string, string> ObtenerCamposBasicosEntidad(EntidadCampos entidad)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            if (entidad == EntidadCampos.Expediente)
            {
                foreach (var campo in Configuracion.Visualizacion.VisualizacionFichaExp.datosGenerales)
                    campos[campo.Key.ToString()] = campo.Value.etiqueta;
            }
            else
            {
                foreach (var campo in Configuracion.Visualizacion.VisualizacionFicha.datosGenerales)
                    campos[campo.Key.ToString()] = campo.Value.etiqueta;
            }
            return campos;
        }

        public int crearCamposobligatorios(string instancia, int numEmpresa, CamposObligatorios campo)
        {
            return CamposObligatoriosDao.Crear(instancia, numEmpresa, campo);
        }

        /// <summary>
        /// Makes the field mandatory or not; the row already belongs to the entity and type.
        /// </summary>
        public void CambiarActivacionCampoPorTipoExp(string instancia, int numEmpresa, CamposObligatorios campo, int? tipo, bool activo, bool permitirGuardar)
        {
            campo.activo = activo;
            CamposObligatoriosDao.ActualizarActivo(instancia, numEmpresa, campo.idcampo, activo);
        }

        /// <summary>
        /// Whether the field is mandatory for the type (null: for all types) of either entity.
        /// </summary>
        public bool ComprobarCampoActivoPorTipoExp(string instancia, int numEmpresa, string nombre, int? tipo)
        {
            List<string> origenes = new List<string>();
            foreach (EntidadCampos entidad in Enum.GetValues(typeof(EntidadCampos)))
                origenes.Add(ObtenerOrigenDeEntidadCampos(entidad, tipo));
            return CamposObligatoriosDao.EstaActivo(instancia, numEmpresa, nombre, origenes);
        }
    }
}
