using System.Collections.Generic;
using System;
using System.Data;

using Modelo.DAOs.AbogadosDao;
using Modelo.DAOs.ExpedientesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioAbogados
{
    /// <summary>
    /// Servicio de abogados propios (expropro) y contrarios (exabocon) de los expedientes.
    /// </summary>
    public class ServicioAbogados
    {
        AbogadosDaoEntityFramework AbogadosDao = FactoriaDAOs.AbogadosDAO;
        ExpedientesDaoEntityFramework ExpedientesDao = FactoriaDAOs.ExpedientesDAO;

        public int crearAbogado(string instancia, int numEmpresa, abogados abogado)
        {
            try
            {
                return AbogadosDao.crearAbogados(instancia, numEmpresa, abogado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear abogado");
            }
        }

        public void actualizarAbogado(string instancia, int numEmpresa, abogados abogado)
        {
            try
            {
                AbogadosDao.actualizarAbogados(instancia, numEmpresa, abogado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar abogado");
            }
        }

        public abogados buscarAbogado(string instancia, int numEmpresa, int icodabo)
        {
            try
            {
                return AbogadosDao.buscarAbogados(instancia, numEmpresa, icodabo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar abogado");
            }
        }

        public DataTable obtenerListaAbogadosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
        {
            try
            {
                return AbogadosDao.obtenerListaAbogadosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, filtroAdicional);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de abogados");
            }
        }

        public DataTable obtenerAbogadosPropiosExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            try
            {
                return AbogadosDao.obtenerAbogadosPropiosExpediente(instancia, numEmpresa, inumexp, anho);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los abogados del expediente");
            }
        }

        /// <summary>
        /// Lista de abogados propios del expediente con la columna "principal", que marca el abogado
        /// guardado en codpropro del expediente.
        /// </summary>
        public DataTable obtenerAbogadosPropiosConMarcaPrincipalExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            DataTable dt = obtenerAbogadosPropiosExpediente(instancia, numEmpresa, inumexp, anho);
            DataColumn col = new DataColumn();
            col.DataType = typeof(bool);
            col.ColumnName = "principal";
            dt.Columns.Add(col);
            int? codPrincipal = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true).codpropro;
            foreach (DataRow row in dt.Rows)
                row["principal"] = codPrincipal.HasValue && int.Parse(row["icodpro"].ToString()) == codPrincipal;
            return dt;
        }

        public DataTable obtenerAbogadosContrariosExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            try
            {
                return AbogadosDao.obtenerAbogadosContrariosExpediente(instancia, numEmpresa, inumexp, anho);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los abogados contrarios del expediente");
            }
        }

        /// <summary>
        /// Quita el abogado contrario de la línea del expediente y sus relaciones con los contrarios
        /// de ese expediente.
        /// </summary>
        public void borrarAbogadoContrarioDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodabo)
        {
            try
            {
                AbogadosDao.borrarAbogadoContrarioDeExpediente(instancia, numEmpresa, inumexp, iyear, linea);
                AbogadosDao.eliminarRelacionAbogadosConContrarios(instancia, numEmpresa, inumexp, iyear, icodabo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al borrar el abogado contrario del expediente");
            }
        }

        public void actualizarExabocon(string instancia, int numEmpresa, Modelo.Entidades.exabocon exabocon)
        {
            AbogadosDao.actualizarExabocon(instancia, numEmpresa, exabocon);
        }

        public void actualizarExpropro(string instancia, int numEmpresa, Modelo.Entidades.expropro expropro)
        {
            AbogadosDao.actualizarExpropro(instancia, numEmpresa, expropro);
        }

        public void anhadirAbogadoContrarioAExpediente(string instancia, int numEmpresa, Modelo.Entidades.exabocon exabocon)
        {
            AbogadosDao.anhadirAbogadoContrarioAExpediente(instancia, numEmpresa, exabocon);
        }

        public void anhadirAbogadoPropioAExpediente(string instancia, int numEmpresa, Modelo.Entidades.expropro expropro)
        {
            AbogadosDao.anhadirAbogadoPropioAExpediente(instancia, numEmpresa, expropro);
        }

        public Modelo.Entidades.exabocon buscarExabocon(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            return AbogadosDao.buscarExabocon(instancia, numEmpresa, inumexp, iyear, linea);
        }

        public Modelo.Entidades.exabocon buscarExaboconPorCodAbogado(string instancia, int numEmpresa, int inumexp, int iyear, int icodabo)
        {
            return AbogadosDao.buscarExaboconPorCodAbogado(instancia, numEmpresa, inumexp, iyear, icodabo);
        }

        public Modelo.Entidades.expropro buscarExpropro(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            return AbogadosDao.buscarExpropro(instancia, numEmpresa, inumexp, iyear, linea);
        }

        public Modelo.Entidades.expropro buscarExproproPorCodAbogado(string instancia, int numEmpresa, int inumexp, int iyear, int codabo)
        {
            return AbogadosDao.buscarExproproPorCodAbogado(instancia, numEmpresa, inumexp, iyear, codabo);
        }

        public void eliminarAboTercero(string instancia, int numEmpresa, int icodabo, int icodcli)
        {
            AbogadosDao.eliminarAboTercero(instancia, numEmpresa, icodabo, icodcli);
        }

        public DataTable obtenerTercerosAbogado(string instancia, int numEmpresa, int icodabo)
        {
            return AbogadosDao.obtenerTercerosAbogado(instancia, numEmpresa, icodabo);
        }
    }
}
