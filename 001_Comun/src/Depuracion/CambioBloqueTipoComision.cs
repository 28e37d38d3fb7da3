/*
 * Assigns one commission type to each selected opportunity, treatment or history action that has
 * no commission yet. ValidacionPrevia must run first: it sets tipoElemento from the table kind and
 * requires all rows to share one user, which it keeps in subusu. ObtenerListaValoresSeleccionables
 * then maps that user to its worker's icodcli and lists the commission types that worker has for
 * the element kind. MetodoCambioProgreso receives the view and the chosen KeyValuePair and, for
 * each row, loads the entity, sets the type and saves it, counting rows it cannot change as
 * ignored.
 */
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Contexto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using static Modelo.Servicios.ServicioComisiones.ServicioComisiones;

namespace Comun.Depuracion
{
    using static Modelo.Factorias.Servicios;
    public class CambioBloqueTipoComision : CambioEnBloque
    {
        /// <summary>
        /// Both placeholders are filled with the same table name, e.g. Oportunidades.
        /// </summary>
        private const string ERROR = "En la selección hay {0} de distintos usuarios. Para depurar el Tipo de Comisión selecciona {1} de un único usuario";

        private config config;
        /// <summary>
        /// Set by ValidacionPrevia to the single user the selection shares; null before validation
        /// or when no row gave a user.
        /// </summary>
        private int? subusu;
        /// <summary>
        /// Also set by ValidacionPrevia; it keeps its previous value for table kinds that have no
        /// case there.
        /// </summary>
        private TipoElementoComision tipoElemento;

        public CambioBloqueTipoComision(string instancia, int numEmpresa, FactoriaCambioBloque.TablaDepuracion tabla, config configuracion)
        {
            Campo = "Tipo de Comisión";
            Instancia = instancia;
            NumEmpresa = numEmpresa;
            Tabla = tabla;
            this.config = configuracion;
        }

        public override Dictionary<string, object> ObtenerListaValoresSeleccionables()
        {
            var valores = new Dictionary<string, object>();

            // Without a validated user the dictionary stays empty, as it also does when the user
            // has no linked worker.
            if (subusu != null)
            {
                int? idComercial = ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(Instancia, NumEmpresa, subusu.Value);
                
                if (idComercial != null)
                { 
                    var listaTiposComision = ServicioComisiones.ObtenerComisionesTipoDeTipoElemento(new ContextoUsu(Instancia, NumEmpresa), idComercial.Value, tipoElemento, true);
                    // Each description maps to the type's id; when descriptions repeat, the first
                    // one listed wins.
                    foreach (comisionTipoOpor tipo in listaTiposComision)
                    {
                        if (!valores.ContainsKey(tipo.descripcion))
                            valores.Add(tipo.descripcion, tipo.id);
                    }
                }
            }
            return valores;
        }

        /// <summary>
        /// subusu is reset before validating so a new selection cannot inherit the user of an
        /// earlier one. Table kinds other than the three cases pass with no error.
        /// </summary>
        public override bool ValidacionPrevia(DataView datos, out string error)
        {
            error = null;
            subusu = null;

            switch (Tabla)
            {
                case FactoriaCambioBloque.TablaDepuracion.Oportunidades:
                    tipoElemento = TipoElementoComision.Oportunidad;
                    error = ValidarUsuarioFila(datos, "icodusu", "Oportunidades");
                    break;
                case FactoriaCambioBloque.TablaDepuracion.Tratamientos:
                    tipoElemento = TipoElementoComision.Tratamiento;
                    error = ValidarUsuarioTratamientos(datos);
                    break;
                case FactoriaCambioBloque.TablaDepuracion.Historial:
                    tipoElemento = TipoElementoComision.Actuacion;
                    error = ValidarUsuarioFila(datos, "subusu", "Actuaciones");
                    break;
            }
            return error == null;
        }

        /// <summary>
        /// The first row fixes subusu, and the first row with a different user stops the scan with
        /// the error, e.g. users 5, 5, 7 fail at the third row. An empty view returns null and
        /// leaves subusu null.
        /// </summary>
        private string ValidarUsuarioFila(DataView datos, string columna, string tabla)
        {
            foreach (DataRowView filaView in datos)
            {
                DataRow fila = filaView.Row;
                var usuario = Convert.ToInt32(fila[columna]);

                if (subusu == null)
                    subusu = usuario;
                else if (subusu != usuario)
                    return string.Format(ERROR, tabla, tabla);
            }
            return null;
        }

        /// <summary>
        /// The user comes from each row's odontogram record, loaded by id, through its codusu; rows
        /// with no record are skipped instead of failing validation.
        /// </summary>
        private string ValidarUsuarioTratamientos(DataView datos)
        {
            foreach (DataRowView filaView in datos)
            {
                DataRow fila = filaView.Row;
                int clave = Convert.ToInt32(fila["id"]);
                
                int numEmpresa = NumeroDeEmpresa(fila);
                segodont odonto = ServicioOdontogramas.buscarHistorialOdontograma(Instancia, numEmpresa, clave);
                if(odonto == null)
                {
                    continue;
                }

                if (subusu == null)
                    subusu = odonto.codusu;
                else if (subusu != odonto.codusu)
                    return string.Format(ERROR, "Tratamientos", "Tratamientos");
            }

            return null;
        }

        protected override void MetodoCambioProgreso(ProgressForm sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            DataView datos = (DataView)args[0];
            KeyValuePair<string, object> kvp = (KeyValuePair<string, object>)args[1];
            // getNullableInt reads the chosen id; null, zero or negative values become null, so
            // null is stored as the type.
            var idTipoComision = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(kvp.Value);
            if (idTipoComision == null || idTipoComision <= 0)
                idTipoComision = null;

            int i = 0; // Contador del progreso
            foreach (DataRowView filaView in datos)
            {
                sender.SetProgress(++i / datos.Count, string.Format("Cambiando {0} al elemento {1}/{2}", Campo, i, datos.Count));
                switch (Tabla)
                {
                    case FactoriaCambioBloque.TablaDepuracion.Oportunidades:
                        ActualizarEstadoOportunidades(filaView.Row, idTipoComision);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Tratamientos:
                        ActualizarEstadoTratamientos(filaView.Row, idTipoComision);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Historial:
                        ActualizarEstadoActuaciones(filaView.Row, idTipoComision);
                        break;
                }
            }
        }

        /// <summary>
        /// Only an opportunity without an idcomision is changed, and modoComision is set to 4
        /// together with the type. A missing opportunity, or one that already has a commission,
        /// counts as ignored.
        /// </summary>
        private void ActualizarEstadoOportunidades(DataRow fila, int? idTipoComision)
        {
            int clave = (int)fila["icodopor"];
            int numEmpresa = NumeroDeEmpresa(fila);
            oporcli opor = ServicioOportunidades.buscarOportunidad(Instancia, numEmpresa, clave, false);
            if (opor != null && opor.idcomision == null)
            {
                opor.modoComision = 4;
                opor.idTipoComision = idTipoComision;
                ServicioOportunidades.actualizarOportunidad(Instancia, numEmpresa, opor, null);
                NumElementosCambiados++;
            }
            else NumElementosIgnorados++;
        }

        /// <summary>
        /// Same rule as for opportunities, applied to the odontogram history record found by id.
        /// </summary>
        private void ActualizarEstadoTratamientos(DataRow fila, int? idTipoComision)
        {
            int clave = (int)fila["id"];
            int numEmpresa = NumeroDeEmpresa(fila);
            segodont odonto = ServicioOdontogramas.buscarHistorialOdontograma(Instancia, numEmpresa, clave);
            if (odonto != null && odonto.idcomision == null)
            {
                odonto.modoComision = 4;
                odonto.idTipoComision = idTipoComision;
                ServicioOdontogramas.actualizarHistorialOdontograma(Instancia, numEmpresa, odonto);
                NumElementosCambiados++;
            }
            else NumElementosIgnorados++;
        }

        /// <summary>
        /// Keys are chosen as in the history colour change: inumexp with iyear selects a case-file
        /// action, otherwise icodcli selects a client action, and a row with neither is ignored.
        /// Both entity types are edited through IActuacion, so the same idcomision test and fields
        /// apply.
        /// </summary>
        private void ActualizarEstadoActuaciones(DataRow fila, int? idTipoComision)
        {
            int numEmpresa = NumeroDeEmpresa(fila);
            DateTime dfechaact = Convert.ToDateTime(fila["dfechaact"]);
            int linea = (int)fila["linea"];
            int? inumexp = null;
            int? iyear = null;
            int? icodcli = null;

            if (fila.Table.Columns.Contains("inumexp") && fila["inumexp"] != DBNull.Value)
                inumexp = (int?)fila["inumexp"];
            if (fila.Table.Columns.Contains("iyear") && fila["iyear"] != DBNull.Value)
                iyear = (int?)fila["iyear"];
            if (fila.Table.Columns.Contains("icodcli") && fila["icodcli"] != DBNull.Value)
                icodcli = (int?)fila["icodcli"];

            if (inumexp != null && iyear != null)
            {
                segexp segExp = ServicioHistorial.buscarActuacionExpediente(Instancia, numEmpresa, inumexp.Value, iyear.Value, dfechaact, linea, false, false);
                if (segExp != null && ((IActuacion)segExp).idcomision == null)
                {
                    ((IActuacion)segExp).modoComision = 4;
                    ((IActuacion)segExp).idTipoComision = idTipoComision;
                    ServicioHistorial.actualizarActuacionExpediente(Instancia, numEmpresa, segExp);
                    NumElementosCambiados++;
                }
                else NumElementosIgnorados++;
            }
            else if (icodcli != null)
            {
                segcli segCli = ServicioHistorial.buscarActuacionCliente(Instancia, numEmpresa, icodcli.Value, dfechaact, linea, false, false);
                if (segCli != null && ((IActuacion)segCli).idcomision == null)
                {
                    ((IActuacion)segCli).modoComision = 4;
                    ((IActuacion)segCli).idTipoComision = idTipoComision;
                    ServicioHistorial.actualizarActuacionCliente(Instancia, numEmpresa, segCli);
                    NumElementosCambiados++;
                }
                else NumElementosIgnorados++;
            }
            else NumElementosIgnorados++;
        }
    }
}
