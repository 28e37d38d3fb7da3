/*
 * Reads and writes test forms, their controls, the cells of table controls and the values entered
 * for each entity. Everything lives in the company database that Conexion resolves from the
 * ContextoUsu on every call. Forms and controls are filtered out by an eliminado flag in queries,
 * while table cells are removed with real deletes. Saving a control writes the control first and
 * then reconciles its cells against those stored. Values of the three control kinds sit in
 * separate tables and are read back together, each tagged with the TipoControlPrueba number of its
 * kind.
 */
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Servicios.ServicioPruebasForms
{
    /// <summary>
    /// Formularios de pruebas: sus bloques (campos, notas y tablas) y los valores rellenados para
    /// cada entidad. Se guardan en la base de datos de la empresa.
    /// </summary>
    public class ServicioPruebasForms
    {
        /// <summary>
        /// These numbers are stored in the tipo column of controls and come back as tipoPrueba from
        /// ObtenerValoresCeldas.
        /// </summary>
        public enum TipoControlPrueba
        {
            CAMPO = 1,
            NOTA = 2,
            TABLA = 3,
            /// <summary>
            /// Notas is a second name for NOTA with the same value 2, so the two compare equal.
            /// </summary>
            Notas = NOTA
        }

        public enum TipoCampoPrueba
        {
            Texto = 0,
            Numerico = 1
        }

        public enum TipoCeldaTabla
        {
            Vacio = 0,
            Texto = 1,
            Numerico = 2,
            Combo = 3
        }

        public enum ClaseFormulario
        {
            Historial = 1
        }

        public enum TipoEntidad
        {
            Historia = 1
        }

        /// <summary>
        /// The connection is resolved on every call, so a context pointing at another instancia or
        /// numEmpresa reaches that company's database.
        /// </summary>
        private static string Conexion(ContextoUsu contexto)
        {
            return ObtenerConfiguracion.getConexionEmpresa(contexto.instancia, contexto.numEmpresa);
        }

        public pruebasformulario BuscarFormulario(ContextoUsu contexto, int id)
        {
            try
            {
                return GenericDao.Buscar<pruebasformulario>(Conexion(contexto), id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el formulario de pruebas");
            }
        }

        public pruebasformulario BuscarFormularioPoReferencia(ContextoUsu contexto, string referencia)
        {
            try
            {
                // Several live forms may share a reference; ordering by id makes the call return
                // the one with the lowest id, or null when none matches.
                string consulta = "SELECT * FROM pruebasformulario WHERE referencia = @referencia AND eliminado = 0 ORDER BY id";
                List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.String, "referencia", referencia) };
                return GenericDao.ToList<pruebasformulario>(FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(contexto), consulta, parametros)).FirstOrDefault();
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el formulario de pruebas");
            }
        }

        public List<pruebasformulario> ObtenerListaFormularios(ContextoUsu contexto, ClaseFormulario clase)
        {
            try
            {
                string consulta = "SELECT * FROM pruebasformulario WHERE clase = @clase AND eliminado = 0 ORDER BY descripcion";
                List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "clase", (int)clase) };
                return GenericDao.ToList<pruebasformulario>(FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(contexto), consulta, parametros));
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los formularios de pruebas");
            }
        }

        /// <summary>
        /// Bloques no eliminados del formulario, en su orden; los de tipo tabla traen sus celdas.
        /// </summary>
        public List<pruebascontrolesformulario> ObtenerControlesFormulario(ContextoUsu contexto, int idForm)
        {
            try
            {
                string consulta = "SELECT * FROM pruebascontrolesformulario WHERE idform = @idform AND eliminado = 0 ORDER BY orden, id";
                List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "idform", idForm) };
                List<pruebascontrolesformulario> controles = GenericDao.ToList<pruebascontrolesformulario>(FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(contexto), consulta, parametros));
                // Only table controls get their cells loaded, with one extra query per table;
                // other controls keep celdas as loaded.
                foreach (pruebascontrolesformulario control in controles.Where(c => c.tipo == (int)TipoControlPrueba.TABLA))
                    control.celdas = ObtenerCeldasTabla(contexto, control.id);
                return controles;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los controles del formulario de pruebas");
            }
        }

        public List<pruebastablacelda> ObtenerCeldasTabla(ContextoUsu contexto, int idControl)
        {
            // There is no eliminado filter because GuardarCeldas deletes cells outright, and rows
            // come ordered by fila and then columna. With no try/catch here, errors are logged and
            // wrapped by a calling method that has one, or pass through raw when this is called
            // directly.
            string consulta = "SELECT * FROM pruebastablacelda WHERE idcontrol = @idcontrol ORDER BY fila, columna";
            List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "idcontrol", idControl) };
            return GenericDao.ToList<pruebastablacelda>(FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(contexto), consulta, parametros));
        }

        public void CrearControlPrueba(ContextoUsu contexto, pruebascontrolesformulario control)
        {
            try
            {
                GenericDao.Crear(Conexion(contexto), control);
                // Cells are saved after the control because GuardarCeldas copies control.id into
                // each of them. Nothing here is transactional, so a failure on a cell leaves the
                // control already written.
                GuardarCeldas(contexto, control);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el control del formulario de pruebas");
            }
        }

        public void ActualizarControlPrueba(ContextoUsu contexto, pruebascontrolesformulario control)
        {
            try
            {
                GenericDao.Actualizar(Conexion(contexto), control);
                GuardarCeldas(contexto, control);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el control del formulario de pruebas");
            }
        }

        /// <summary>
        /// Deja en la base de datos las celdas que lleva el control: crea las nuevas, actualiza las
        /// demás y borra las que ya no están. Sin lista de celdas no toca las guardadas.
        /// </summary>
        private void GuardarCeldas(ContextoUsu contexto, pruebascontrolesformulario control)
        {
            if (control.celdas == null)
                return;

            string conexion = Conexion(contexto);
            // Cells with an id above 0 are treated as already stored, and an id of 0 or less marks
            // a new cell.
            List<int> actuales = control.celdas.Where(c => c.id > 0).Select(c => c.id).ToList();
            // Example: with stored cells 4, 5 and 6 and incoming cells 4, 6 and a new one with id
            // 0, cell 5 is deleted, 4 and 6 are updated and the new one is created. An empty list
            // deletes every stored cell. Deleting runs before creating because actuales was
            // captured beforehand, so cells inserted first would be read back missing from it and
            // deleted.
            foreach (pruebastablacelda guardada in ObtenerCeldasTabla(contexto, control.id).Where(c => !actuales.Contains(c.id)))
                GenericDao.Eliminar<pruebastablacelda>(conexion, guardada.id);

            foreach (pruebastablacelda celda in control.celdas)
            {
                // Overwrites idcontrol so every incoming cell belongs to this control, whatever
                // value it carried.
                celda.idcontrol = control.id;
                if (celda.id > 0)
                    GenericDao.Actualizar(conexion, celda);
                else
                    GenericDao.Crear(conexion, celda);
            }
        }

        /// <summary>
        /// These three inserts have no try/catch, so failures reach the caller without being
        /// logged.
        /// </summary>
        public void CrearValorSimples(ContextoUsu contexto, pruebasvaloressimples valor)
        {
            GenericDao.Crear(Conexion(contexto), valor);
        }

        public void CrearValorNotas(ContextoUsu contexto, pruebasvaloresnotas valor)
        {
            GenericDao.Crear(Conexion(contexto), valor);
        }

        public void CrearValorCeldas(ContextoUsu contexto, pruebasvaloresceldas valor)
        {
            GenericDao.Crear(Conexion(contexto), valor);
        }

        /// <summary>
        /// Valores guardados para la entidad, de los tres tipos, en columnas tipoPrueba, idControl
        /// (la celda en las tablas) y valor; los más recientes primero.
        /// </summary>
        public DataTable ObtenerValoresCeldas(ContextoUsu contexto, TipoEntidad tipoEntidad, int id)
        {
            try
            {
                // The three value tables are stacked with UNION ALL, and tipoPrueba comes from the
                // CAMPO, NOTA and TABLA numbers passed as parameters. Notes return their texto
                // column as valor, and for table values idControl holds the cell id, idcelda, not
                // a control id. Rows are ordered by the id from their own table, descending, so
                // when a control has several rows in one table the row with the highest id comes
                // first.
                string consulta =
                    "SELECT tipoPrueba, idControl, valor FROM (" +
                    " SELECT @tipoCampo AS tipoPrueba, idcontrol AS idControl, valor, id FROM pruebasvaloressimples WHERE tipoentidad = @tipoentidad AND identidad = @identidad" +
                    " UNION ALL SELECT @tipoNota AS tipoPrueba, idcontrol AS idControl, texto AS valor, id FROM pruebasvaloresnotas WHERE tipoentidad = @tipoentidad AND identidad = @identidad" +
                    " UNION ALL SELECT @tipoTabla AS tipoPrueba, idcelda AS idControl, valor, id FROM pruebasvaloresceldas WHERE tipoentidad = @tipoentidad AND identidad = @identidad" +
                    ") valores ORDER BY id DESC";
                // One parameter set serves all three branches, with tipoentidad and identidad
                // reused in each.
                List<Parametro> parametros = new List<Parametro>
                {
                    new Parametro(DbType.Int32, "tipoCampo", (int)TipoControlPrueba.CAMPO),
                    new Parametro(DbType.Int32, "tipoNota", (int)TipoControlPrueba.NOTA),
                    new Parametro(DbType.Int32, "tipoTabla", (int)TipoControlPrueba.TABLA),
                    new Parametro(DbType.Int32, "tipoentidad", (int)tipoEntidad),
                    new Parametro(DbType.Int32, "identidad", id)
                };
                return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(contexto), consulta, parametros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los valores del formulario de pruebas");
            }
        }
    }
}
