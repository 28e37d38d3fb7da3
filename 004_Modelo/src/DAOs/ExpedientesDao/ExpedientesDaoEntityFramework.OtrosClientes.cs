/*
 * Creates, updates, deletes and looks up rows in four tables linked to an expediente: expmutuas,
 * expproveedor, expterceraedad and expvoluntarios. Each row is located by instancia and numEmpresa
 * plus inumexp, iyear, and either linea or icodcli. Every public method only passes its table name
 * and key values to the shared crearRelacionExpediente, actualizarRelacionExpediente,
 * eliminarRelacionExpediente and buscarRelacionExpediente helpers of this partial class. Lookups
 * then hand the returned DataTable to leerRelacionExpediente, which turns its first row into an
 * entity or yields null. A further relation table would repeat the same five-method pattern under
 * its own table name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;

namespace Modelo.DAOs.ExpedientesDao
{
    public partial class ExpedientesDaoEntityFramework
    {
        /// <summary>
        /// Turns a lookup result into a typed entity. A fresh T is made through the new()
        /// constraint, and IExclipro.FillEntityWithDataRow fills its fields from the row.
        /// </summary>
        private T leerRelacionExpediente<T>(DataTable dt) where T : IExclipro, new()
        {
            // An empty result means no row matched the key, so callers get null rather than an
            // exception and must check for it.
            if (dt.Rows.Count == 0)
                return null;

            // Only row 0 is read. If the query returned several rows, for example two lines
            // sharing one icodcli, the others are ignored.
            T entidad = new T();
            IExclipro.FillEntityWithDataRow(entidad, dt.Rows[0]);

            return entidad;
        }

        #region expmutuas

        public void crearExpmutuas(string instancia, int numEmpresa, expmutuas expmutuas)
        {
            // The literal names the table the shared helper works on, and each region repeats its
            // own table name in all five of its methods.
            crearRelacionExpediente(instancia, numEmpresa, "expmutuas", expmutuas);
        }

        public void actualizarExpmutuas(string instancia, int numEmpresa, expmutuas expmutuas)
        {
            actualizarRelacionExpediente(instancia, numEmpresa, "expmutuas", expmutuas);
        }

        public void eliminarExpmutuas(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            // Deletion is keyed only by inumexp, iyear and linea, within the company chosen by
            // instancia and numEmpresa.
            eliminarRelacionExpediente(instancia, numEmpresa, "expmutuas", inumexp, iyear, linea);
        }

        public expmutuas buscarExpmutuas(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            // "linea" is the column the helper filters on together with inumexp and iyear. The
            // PorCod variant below changes it to "icodcli".
            return leerRelacionExpediente<expmutuas>(buscarRelacionExpediente(instancia, numEmpresa, "expmutuas", inumexp, iyear, "linea", linea));
        }

        public expmutuas buscarExpmutuasPorCodMutua(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            // Whatever the method name says, the filter column is icodcli, the same column the
            // other three relation tables use for their codes.
            return leerRelacionExpediente<expmutuas>(buscarRelacionExpediente(instancia, numEmpresa, "expmutuas", inumexp, iyear, "icodcli", icodcli));
        }

        #endregion

        #region expproveedor

        public void crearExpproveedor(string instancia, int numEmpresa, expproveedor expproveedor)
        {
            crearRelacionExpediente(instancia, numEmpresa, "expproveedor", expproveedor);
        }

        public void actualizarExpproveedor(string instancia, int numEmpresa, expproveedor expproveedor)
        {
            actualizarRelacionExpediente(instancia, numEmpresa, "expproveedor", expproveedor);
        }

        public void eliminarExpproveedor(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            eliminarRelacionExpediente(instancia, numEmpresa, "expproveedor", inumexp, iyear, linea);
        }

        public expproveedor buscarExpproveedor(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            return leerRelacionExpediente<expproveedor>(buscarRelacionExpediente(instancia, numEmpresa, "expproveedor", inumexp, iyear, "linea", linea));
        }

        public expproveedor buscarExpproveedorPorCodProveedor(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            return leerRelacionExpediente<expproveedor>(buscarRelacionExpediente(instancia, numEmpresa, "expproveedor", inumexp, iyear, "icodcli", icodcli));
        }

        #endregion

        #region expterceraedad

        public void crearExpterceraedad(string instancia, int numEmpresa, expterceraedad expterceraedad)
        {
            crearRelacionExpediente(instancia, numEmpresa, "expterceraedad", expterceraedad);
        }

        public void actualizarExpterceraedad(string instancia, int numEmpresa, expterceraedad expterceraedad)
        {
            actualizarRelacionExpediente(instancia, numEmpresa, "expterceraedad", expterceraedad);
        }

        public void eliminarExpterceraedad(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            eliminarRelacionExpediente(instancia, numEmpresa, "expterceraedad", inumexp, iyear, linea);
        }

        public expterceraedad buscarExpterceraedad(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            return leerRelacionExpediente<expterceraedad>(buscarRelacionExpediente(instancia, numEmpresa, "expterceraedad", inumexp, iyear, "linea", linea));
        }

        public expterceraedad buscarExpterceraedadPorCodTerceraEdad(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            return leerRelacionExpediente<expterceraedad>(buscarRelacionExpediente(instancia, numEmpresa, "expterceraedad", inumexp, iyear, "icodcli", icodcli));
        }

        #endregion

        #region expvoluntarios

        public void crearExpvoluntarios(string instancia, int numEmpresa, expvoluntarios expvoluntarios)
        {
            crearRelacionExpediente(instancia, numEmpresa, "expvoluntarios", expvoluntarios);
        }

        public void actualizarExpvoluntarios(string instancia, int numEmpresa, expvoluntarios expvoluntarios)
        {
            actualizarRelacionExpediente(instancia, numEmpresa, "expvoluntarios", expvoluntarios);
        }

        public void eliminarExpvoluntarios(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            eliminarRelacionExpediente(instancia, numEmpresa, "expvoluntarios", inumexp, iyear, linea);
        }

        public expvoluntarios buscarExpvoluntarios(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            return leerRelacionExpediente<expvoluntarios>(buscarRelacionExpediente(instancia, numEmpresa, "expvoluntarios", inumexp, iyear, "linea", linea));
        }

        public expvoluntarios buscarExpvoluntariosPorCodVoluntario(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            return leerRelacionExpediente<expvoluntarios>(buscarRelacionExpediente(instancia, numEmpresa, "expvoluntarios", inumexp, iyear, "icodcli", icodcli));
        }

        #endregion
    }
}
