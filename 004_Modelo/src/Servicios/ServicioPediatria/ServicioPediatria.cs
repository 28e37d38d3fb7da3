/*
 * Handles pediatric data: vaccination tabs stored as user combo values under one fixed table and
 * field key, predefined vaccine schedules attached to a tab through its id, vaccines recorded per
 * client, and weight and height records per client. Tab operations go through ServicioComun, and
 * vaccine and weight operations go through DAOs taken from FactoriaDAOs. The first time
 * obtenerTabs finds no tabs, it creates a "General" tab and fills it with a default schedule. Tab
 * methods rethrow the original exception, while the vaccine and weight wrappers log it and throw a
 * new exception with a fixed message.
 */
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioPediatria
{
    public class ServicioPediatria
    {
        /// <summary>
        /// Together, stabla and scampo identify which combo values are tabs. crearTab writes with
        /// this pair and obtenerTabs reads with it, so changing either value would hide the tabs
        /// already stored.
        /// </summary>
        private const string stabla = "vacunas";
        private const string scampo = "pestañas";

        /// <summary>
        /// The id returned by ServicioComun is put on the object before it is returned. obtenerTabs
        /// depends on this to use the new tab's id as the indice of the predefined vaccines.
        /// </summary>
        public combovaloresusu crearTab(string instancia, int numEmpresa, string nombre)
        {
            try
            {
                combovaloresusu tab = new combovaloresusu();
                tab.tabla = stabla;
                tab.campo = scampo;
                tab.valor = nombre;
                tab.id = Modelo.Factorias.Servicios.ServicioComun.crearComboValoresUsu(instancia, numEmpresa, tab);
                return tab;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Loads the tab by id, changes only valor, and writes the whole object back, so table and
        /// field stay as stored.
        /// </summary>
        public void actualizarNombreTab(string instancia, int numEmpresa, int id, string nombre)
        {
            try
            {
                combovaloresusu tab = Modelo.Factorias.Servicios.ServicioComun.buscarCombovaloresUsu(instancia, numEmpresa, id);
                tab.valor = nombre;
                Modelo.Factorias.Servicios.ServicioComun.actualizarCombovaloresUsu(instancia, numEmpresa, tab);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Only the combo value is removed here. Predefined vaccines whose indice holds this id are
        /// not deleted by this method.
        /// </summary>
        public void eliminarTab(string instancia, int numEmpresa, int id)
        {
            try
            {
                Modelo.Factorias.Servicios.ServicioComun.eliminarCombovaloresUsu(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the stored tabs. When the list is empty, it creates one tab and seeds a schedule
        /// for it, so after this call the list is never empty unless the creation throws.
        /// </summary>
        public List<combovaloresusu> obtenerTabs(string instancia, int numEmpresa)
        {
            try
            {
                List<combovaloresusu> lista = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, stabla, scampo);
                if (lista.Count == 0)
                {
                    //si no hay tabs, debemos crear unos por defecto
                    combovaloresusu tab = crearTab(instancia, numEmpresa, "General");
                    lista.Add(tab);

                    //creamos los datos iniciales
                    vacunasPredefinidas vp = new vacunasPredefinidas();
                    vp.indice = tab.id;
                    vp.descripcion = "Hepatitis";
                    // meses takes 0, 2, 4 and 6, so four rows.
                    for (int meses = 0; meses <= 6; meses += 2)
                    {
                        vp.meses = meses;
                        crearVacunaPredefinida(instancia, numEmpresa, vp);
                    }
                    // The loop gives 2, 4 and 6, and the two lines that follow add 48 and 132, so
                    // this description gets five rows.
                    vp.descripcion = "Disferia, tétanos y tosferina";
                    for (int meses = 2; meses <= 6; meses += 2)
                    {
                        vp.meses = meses;
                        crearVacunaPredefinida(instancia, numEmpresa, vp);
                    }
                    vp.meses = 48;
                    crearVacunaPredefinida(instancia, numEmpresa, vp);
                    vp.meses = 132;
                    crearVacunaPredefinida(instancia, numEmpresa, vp);

                    // 2, 4 and 6 months, so three rows.
                    vp.descripcion = "Haemophilus influenzae tipo b";
                    for (int meses = 2; meses <= 6; meses += 2)
                    {
                        vp.meses = meses;
                        crearVacunaPredefinida(instancia, numEmpresa, vp);
                    }

                    // 2, 4 and 6 months, so three rows.
                    vp.descripcion = "Poliomielitis";
                    for (int meses = 2; meses <= 6; meses += 2)
                    {
                        vp.meses = meses;
                        crearVacunaPredefinida(instancia, numEmpresa, vp);
                    }

                    // Four rows, at 2, 4, 12 and 132 months.
                    vp.descripcion = "Meningococo C";
                    vp.meses = 2;
                    crearVacunaPredefinida(instancia, numEmpresa, vp);
                    vp.meses = 4;
                    crearVacunaPredefinida(instancia, numEmpresa, vp);
                    vp.meses = 12;
                    crearVacunaPredefinida(instancia, numEmpresa, vp);
                    vp.meses = 132;
                    crearVacunaPredefinida(instancia, numEmpresa, vp);

                    // Three rows at 2, 4 and 6 months; the 12-month row after the loop still uses
                    // this description, giving four in total.
                    vp.descripcion = "Neumococo";
                    for (int meses = 2; meses <= 6; meses += 2)
                    {
                        vp.meses = meses;
                        crearVacunaPredefinida(instancia, numEmpresa, vp);
                    }

                    vp.meses = 12;
                    crearVacunaPredefinida(instancia, numEmpresa, vp);

                    // Two rows, at 12 and 24 months.
                    vp.descripcion = "Sarampión, rubeola y parotiditis";
                    vp.meses = 12;
                    crearVacunaPredefinida(instancia, numEmpresa, vp);
                    vp.meses = 24;
                    crearVacunaPredefinida(instancia, numEmpresa, vp);

                    // A single row at 132 months, for a total of 26 seeded rows in this tab.
                    vp.descripcion = "Virus del papiloma humano";
                    vp.meses = 132;
                    crearVacunaPredefinida(instancia, numEmpresa, vp);
                }

                return lista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the int that the vaccine DAO gives back for the inserted predefined vaccine.
        /// </summary>
        public int crearVacunaPredefinida(string instancia, int numEmpresa, vacunasPredefinidas vacuna)
        {
            try
            {
                return FactoriaDAOs.VacunasDaoSqlServer.crearVacunaPredefinida(instancia, numEmpresa, vacuna);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The caller receives a new exception with a fixed message and no inner exception.
                // The original details are kept only in the log. Every vaccine and weight method
                // below does the same.
                throw new Exception("Error al crear una vacuna predefinida");
            }
        }

        public void borrarVacunaPredefinida(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.VacunasDaoSqlServer.borrarVacunaPredefinida(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar una vacuna predefinida");
            }
        }

        public void actualizarVacunaPredefinida(string instancia, int numEmpresa, vacunasPredefinidas vacuna)
        {
            try
            {
                FactoriaDAOs.VacunasDaoSqlServer.actualizarVacunaPredefinida(instancia, numEmpresa, vacuna);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar una vacuna predefinida");
            }
        }

        public vacunasPredefinidas buscarVacunaPredefinida(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.VacunasDaoSqlServer.buscarVacunaPredefinida(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar una vacuna predefinida");
            }
        }

        /// <summary>
        /// indice is the id of a tab, the value that obtenerTabs stores on the seeded vaccines.
        /// </summary>
        public DataTable obtenerVacunasPredefinidas(string instancia, int numEmpresa, int indice)
        {
            try
            {
                return FactoriaDAOs.VacunasDaoSqlServer.obtenerVacunasPredefinidas(instancia, numEmpresa, indice);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las vacunas predefinidas");
            }
        }

        /// <summary>
        /// Same wrap-and-replace pattern, but for vaccines recorded on a client instead of
        /// predefined ones.
        /// </summary>
        public int crearVacuna(string instancia, int numEmpresa, vacunas vacuna)
        {
            try
            {
                return FactoriaDAOs.VacunasDaoSqlServer.crearVacuna(instancia, numEmpresa, vacuna);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear una vacuna de cliente");
            }
        }

        public void borrarVacuna(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.VacunasDaoSqlServer.borrarVacuna(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar una vacuna de cliente");
            }
        }

        public void actualizarVacuna(string instancia, int numEmpresa, vacunas vacuna)
        {
            try
            {
                FactoriaDAOs.VacunasDaoSqlServer.actualizarVacuna(instancia, numEmpresa, vacuna);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar una vacuna de cliente");
            }
        }

        public vacunas buscarVacuna(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.VacunasDaoSqlServer.buscarVacuna(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar una vacuna de cliente");
            }
        }

        public DataTable obtenerVacunasCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return FactoriaDAOs.VacunasDaoSqlServer.obtenerVacunasCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The replacement message includes the client code, so failures can be matched to
                // a client even though the original exception is not passed on.
                throw new Exception("Error al obtener las vacunas del cliente " + icodcli);
            }
        }

        /// <summary>
        /// Weight and height records use their own DAO but follow the same logging and
        /// fixed-message replacement as the vaccine methods.
        /// </summary>
        public int crearPesoEstatura(string instancia, int numEmpresa, pesosEstaturas pesoEstatura)
        {
            try
            {
                return FactoriaDAOs.PesosEstaturasDaoSqlServer.crearPesoEstatura(instancia, numEmpresa, pesoEstatura);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un peso/estatura de cliente");
            }
        }

        public void borrarPesoEstatura(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.PesosEstaturasDaoSqlServer.borrarPesoEstatura(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar un peso/estatura de cliente");
            }
        }

        public void actualizarPesoEstatura(string instancia, int numEmpresa, pesosEstaturas pesoEstatura)
        {
            try
            {
                FactoriaDAOs.PesosEstaturasDaoSqlServer.actualizarPesoEstatura(instancia, numEmpresa, pesoEstatura);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un peso/estatura de cliente");
            }
        }

        public pesosEstaturas buscarPesoEstatura(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.PesosEstaturasDaoSqlServer.buscarPesoEstatura(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar una peso/estatura de cliente");
            }
        }

        public DataTable obtenerPesosEstaturasCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return FactoriaDAOs.PesosEstaturasDaoSqlServer.obtenerPesosEstaturasCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // As with vaccines, the client code is added to the message, and the original
                // exception is available only in the log.
                throw new Exception("Error al obtener los pesos/estaturas del cliente " + icodcli);
            }
        }

    }
}
