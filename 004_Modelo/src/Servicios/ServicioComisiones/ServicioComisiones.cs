/*
 * Manages commission distribution entries (comisionista) on an expedient and the commission
 * records (comision) generated from them, storing both through DAOs taken from FactoriaDAOs. Each
 * public DAO wrapper logs the full exception as ERROR and throws a new Exception with a short
 * fixed message. Generation starts in GenerarComisionesFactura or GenerarComisionesCobro, which
 * check the source document and then call GenerarComisionesExpediente. That method reads the
 * expedient's distribution for one settlement type and builds each commission through
 * ComisionFromComisionista. It passes each commission to a callback that stamps the document
 * references and saves it with CrearComision. Commission types are the combovalores rows of table
 * "comision", type "tipo".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using Modelo.Factorias;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.UsuX;
using Modelo.DAOs.ComisionesDao;
using Modelo.Conversores;
using System.Linq;

namespace Modelo.Servicios.ServicioComisiones
{
    public class ServicioComisiones
    {
        /// <summary>
        /// GetListaEstados turns these values into text through ToDescription, in ascending value
        /// order, giving three strings: Pendiente, Anulada, Pagada.
        /// </summary>
        public enum Estado
        {
            [Description("Pendiente")]
            Pendiente = 0,
            [Description("Anulada")]
            Anulada = 1,
            [Description("Pagada")]
            Pagada = 2 // Indica que está pagada a través de una de las liquidaciones.
        }

        /// <summary>
        /// In ComisionFromComisionista, Porcentaje treats the entry's importe as a percent of the
        /// base it is given, and Fijo takes importe itself as the commission base.
        /// </summary>
        public enum TipoImporte
        {
            [Description("Porcentaje")]
            Porcentaje = 0,
            [Description("Importe Fijo")]
            Fijo = 1
        }

        public enum TipoElementoComision
        {
            Oportunidad,
            Tratamiento,
            Actuacion
        }

        /// <summary>
        /// GenerarComisionesExpediente keeps only distribution entries whose TipoLiquidacion equals
        /// the requested one. Factura entries therefore produce commissions only from invoices and
        /// Cobro entries only from collections, and neither generator asks for Manual.
        /// </summary>
        public enum TipoLiquidacion
        {
            [Description("Cobro")]
            Cobro = 0,
            [Description("Factura")]
            Factura = 1,
            [Description("Manual")]
            Manual = 2
        }

        // TEXTOS DE TIPOS DE COMISIÓN
        public const string TEXTO_TLIQ_COBRO = "Cobro";
        public const string TEXTO_TLIQ_FACTURA = "Factura";
        public const string TEXTO_TLIQ_MANUAL = "Manual";
        public const string TEXTO_TCALC_PRCNT = "Porcentaje";
        public const string TEXTO_TCALC_FIJO = "Importe Fijo";
        public const string TEXTO_ESTADO_ANULADA = "Anulada";
        public const string TEXTO_ESTADO_PENDIENTE = "Pendiente";
        public const string TEXTO_ESTADO_PAGADA = "Pagada";
        /// <summary>
        /// These two values select the commission-type rows in combovalores.
        /// BuscarComisionPorTipoOportunidad also compares a row's tabla against TABLA_COMBOVALORES.
        /// </summary>
        public const string TABLA_COMBOVALORES = "comision";
        public const string TIPO_COMISION_COMBOVALORES = "tipo";

        public const int ORDEN_INIT = 1;

        /// <summary>
        /// The getter returns the factory member on every access. The class keeps no DAO field of
        /// its own.
        /// </summary>
        private ComisionistasDaoSqlServer ComisionistasDao
        {
            get
            {
                return FactoriaDAOs.ComisionistasDaoSqlServer;
            }
        }

        private ComisionesDaoSqlServer ComisionesDao
        {
            get
            {
                return FactoriaDAOs.ComisionesDaoSqlServer;
            }
        }

        /// <summary>
        /// Devuelve una lista con los valores del Enum ComisionesEstado convertidos en string.
        /// </summary>
        /// <returns></returns>
        /// <summary>
        /// Tipos de comisión que se pueden asignar a un elemento: los tipos de comisión de la empresa (combovalores comision/tipo).
        /// </summary>
        public List<comisionTipoOpor> ObtenerComisionesTipoDeTipoElemento(Modelo.Contexto.ContextoUsu contexto, int icodcliTrabajador, TipoElementoComision tipoElemento, bool soloActivas)
        {
            // Maps each combovalores row to a comisionTipoOpor, keeping the row id and using its
            // valor as the description. Only contexto.instancia is read from the context.
            return Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores(contexto.instancia, TABLA_COMBOVALORES, TIPO_COMISION_COMBOVALORES)
                .Select(c => new comisionTipoOpor { id = c.id, descripcion = c.valor }).ToList();
        }

        /// <summary>
        /// El tipo de comisión (combovalores comision/tipo) con ese id; null si no existe.
        /// </summary>
        public comisionTipoOpor BuscarComisionPorTipoOportunidad(Modelo.Contexto.ContextoUsu contexto, int id)
        {
            Modelo.Entidades.combovalores valor = Modelo.Factorias.Servicios.ServicioComun.buscarCombovalores(contexto.instancia, id);
            // The lookup by id is not limited to the commission table, so a row with that id from
            // another combovalores table is reported as null.
            if (valor == null || valor.tabla != TABLA_COMBOVALORES)
                return null;
            return new comisionTipoOpor { id = valor.id, descripcion = valor.valor };
        }

        /// <summary>
        /// Deja en la oportunidad el tipo de comisión dado (o el que ya tenía) solo si sigue siendo uno
        /// de los tipos de comisión de la empresa.
        /// </summary>
        public void CubrirEnOportunidadDatosComision(string instancia, int numEmpresa, Modelo.Entidades.oporcli oportunidad, int? idTipoComision)
        {
            // An explicit idTipoComision takes precedence over the one already on the opportunity.
            // For example, with a null argument and a stored 7, the 7 is kept only if 7 is among
            // the company's types; otherwise the field is set to null.
            int? id = idTipoComision ?? oportunidad.idTipoComision;
            // The context is built from instancia and numEmpresa alone, and the list holds every
            // commission type of that instance.
            List<comisionTipoOpor> tipos = ObtenerComisionesTipoDeTipoElemento(new Modelo.Contexto.ContextoUsu(instancia, numEmpresa), -1, TipoElementoComision.Oportunidad, true);
            // The change is made on the passed entity only, and nothing in this method saves it.
            oportunidad.idTipoComision = id != null && tipos.Exists(t => t.id == id.Value) ? id : null;
        }

        /// <summary>
        /// Copia el reparto de comisionistas dado (el de un cliente) al expediente. Devuelve false si
        /// alguno no se ha podido copiar.
        /// </summary>
        public bool TraspasarComisionistasAFicha(string instancia, int numEmpresa, int inumexp, int iyear, List<comisionista> comisionistas)
        {
            bool correcto = true;
            // Each source entry is copied field by field into a new comisionista carrying the
            // target expedient's inumexp and iyear. The source id is not copied. One failure does
            // not stop the loop, and entries created before it stay saved.
            foreach (comisionista origen in comisionistas)
            {
                try
                {
                    CrearComisionista(instancia, numEmpresa, new comisionista
                    {
                        concepto = origen.concepto,
                        icodcli = origen.icodcli,
                        importe = origen.importe,
                        inumexp = inumexp,
                        iyear = iyear,
                        tipocomision = origen.tipocomision,
                        orden = origen.orden,
                        restoprevias = origen.restoprevias,
                        TipoImporte = origen.TipoImporte,
                        TipoLiquidacion = origen.TipoLiquidacion
                    });
                }
                catch (Exception)
                {
                    // CrearComisionista has already logged the cause, so here only the result flag
                    // is cleared.
                    correcto = false;
                }
            }
            return correcto;
        }

        public List<string> GetListaEstados()
        {
            List<string> estados = new List<string>();
            foreach (Estado estado in Enum.GetValues(typeof(Estado)))
                estados.Add(estado.ToDescription());
            return estados;
        }

        // COMISIONISTAS
        /// <summary>
        /// Crea la comisionista
        /// </summary>
        /// <param name="comisiones">Comisiones a crear</param>
        public void CrearComisionista(string instancia, int numEmpresa, comisionista comisiones)
        {
            // The thrown exception carries only the fixed message and no inner exception, so the
            // real cause is available only in the log. The other wrappers below follow the same
            // pattern.
            try
            {
                ComisionistasDao.Crear(instancia, numEmpresa, comisiones);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear comisiones");
            }
        }

        /// <summary>
        /// Actualiza la comisionista
        /// </summary>
        /// <param name="comisiones">comisiones a actualizar</param>
        public void ActualizarComisionista(string instancia, int numEmpresa, comisionista comisiones)
        {
            try
            {
                ComisionistasDao.Actualizar(instancia, numEmpresa, comisiones);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar comisiones");
            }
        }

        /// <summary>
        /// Elimina la comisionista
        /// </summary>
        /// <param name="id">Id comisiones</param>
        public void EliminarComisionista(string instancia, int numEmpresa, int id)
        {
            try
            {
                ComisionistasDao.Eliminar(instancia, numEmpresa, id);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar comisiones");
            }
        }

        /// <summary>
        /// Busca la comisionista
        /// </summary>
        /// <param name="id">Id comisiones</param>
        public comisionista BuscarComisionista(string instancia, int numEmpresa, int id)
        {
            try
            {
                return ComisionistasDao.Buscar(instancia, numEmpresa, id);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar comisiones");
            }
        }

        /// <summary>
        /// iyear defaults to -1 and is passed to the DAO unchanged.
        /// </summary>
        public List<comisionista> ObtenerRepartoDeFicha(string instancia, int numEmpresa, int cod, int iyear = -1)
        {
            try
            {
                return ComisionistasDao.ObtenerListaComisionistasPorFicha(instancia, numEmpresa, cod, iyear);
            }
            catch (Exception exc)
            {
                string msg = "Error al obtener el listado de comisiones";
                Modelo.Logs.LogManager.RecordMessage(string.Format("{0}. Exc: {1}", msg, exc.ToString()), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception(msg);
            }
        }

        public DataTable ObtenerComisionistasPorFicha(string instancia, int numEmpresa, int cod, int iyear = -1)
        {
            try
            {
                return ComisionistasDao.ObtenerComisionistasPorFicha(instancia, numEmpresa, cod, iyear);
            }
            catch (Exception exc)
            {
                // Unlike the other wrappers, the exception thrown here includes the full text of
                // the original exception in its message.
                string msg = "Error al obtener comisiones";
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception(string.Format("{0}. Exc: {1}", msg, exc.ToString()));
            }
        }

        public void GenerarComisionesFactura(string instancia, int numEmpresa, Modelo.Entidades.facturas factura)
        {
            // Nothing is generated when the invoice has no related expedient or no TotalEuro. The
            // commission base is the invoice's BaseImponible, not its total.
            if (!factura.TieneExpedienteRelacionado || !factura.TotalEuro.HasValue)
                return;

            // The .Value reads throw InvalidOperationException if the related expedient number or
            // year is null.
            GenerarComisionesExpediente(instancia,
                                        numEmpresa,
                                        factura.inumexprelacionado.Value,
                                        factura.iyearrelacionado.Value,
                                        factura.BaseImponible,
                                        factura.iva,
                                        factura.irpf,
                                        (c) => {
                                            // The callback runs once per computed commission,
                                            // inside the generation loop. If CrearComision throws,
                                            // the later commissions are never created, and the
                                            // earlier ones stay saved.
                                            c.inumfacturarelacionado = factura.inumfactura;
                                            c.subusufactrelacionado = factura.codsubusu;
                                            c.serierelacionado = factura.serie;
                                            c.yearfactrelacionado = factura.yearfact;
                                            CrearComision(instancia, numEmpresa, c);
                                        },
                                        TipoLiquidacion.Factura);
        }

        public void GenerarComisionesCobro(string instancia, int numEmpresa, Modelo.Entidades.prevcobros cobro)
        {
            // Only a collection marked cobrado == 1 that has a base and a related expedient number
            // and year produces commissions.
            if (cobro.cobrado != 1 || !cobro.baseimp.HasValue || !cobro.inumexprelacionado.HasValue || !cobro.iyearrelacionado.HasValue)
                return;

            decimal baseImponible;
            baseImponible = cobro.baseimp.HasValue ? cobro.baseimp.Value : 0;
            // A zero header base is rebuilt from the collection's lines by summing their baseimp
            // column. Values that do not parse as decimal, including an empty string from a DBNull
            // cell, are skipped. For example, lines "100", "" and "50" give a base of 150.
            if (baseImponible == 0)
            {
                var lineas = Modelo.Factorias.Servicios.ServicioCobros.obtenerLineasPrevisionCobro(instancia, numEmpresa, cobro.id);
                foreach (DataRow drLinea in lineas.Rows)
                {
                    // TryParse overwrites the -1 whatever the outcome; the value is added only
                    // when parsing succeeds.
                    var baseimp = -1m;
                    if (decimal.TryParse(drLinea["baseimp"]?.ToString(), out baseimp))
                        baseImponible += baseimp;
                }
            }

            GenerarComisionesExpediente(instancia,
                                        numEmpresa,
                                        cobro.inumexprelacionado.Value,
                                        cobro.iyearrelacionado.Value,
                                        baseImponible,
                                        cobro.poriva,
                                        cobro.porirpf,
                                        (c) => {
                                                // Besides the invoice references carried by the
                                                // collection, the commission also stores the
                                                // collection id.
                                                c.idprevcobros = cobro.id;
                                                c.inumfacturarelacionado = cobro.inumfactura;
                                                c.subusufactrelacionado = cobro.codsubusu;
                                                c.serierelacionado = cobro.serie;
                                                c.yearfactrelacionado = cobro.yearfact;
                                                CrearComision(instancia, numEmpresa, c);
                                        },
                                        TipoLiquidacion.Cobro);
        }

        /// <summary>
        /// Entries that have restoprevias set and an orden value are handled after all others, in
        /// ascending orden, and each takes its share of what remains of the base. All other
        /// entries, including restoprevias ones without an orden, are computed on the full base.
        /// For example, with base 1000 and normal entries of 10% and fixed 50, the commissions are
        /// 100 and 50, leaving 850. A resto entry at orden 1 with 20% then gets 170, leaving 680
        /// for the next one.
        /// </summary>
        private List<comision> GenerarComisionesExpediente(string instancia, int numEmpresa, int inumexp, int iyear, decimal baseimponible, decimal? poriva, decimal? porirpf, Action<comision> postAction = null, TipoLiquidacion tipoLiquidacion = TipoLiquidacion.Factura)
        {
            var comisiones = new List<comision>();
            var comisionistas = ObtenerRepartoDeFicha(instancia, numEmpresa, inumexp, iyear).
                                    Where(x => x.TipoLiquidacion == tipoLiquidacion).
                                    ToList();
            var comisionistasRestoAntes = comisionistas.Where(x => x.restoprevias && x.orden.HasValue).OrderBy(x => x.orden).ToList();
            // Except also removes duplicates, as judged by the comisionista type's equality, from
            // the normal list.
            var comisionistasNormales = comisionistas.Except(comisionistasRestoAntes).ToList();
            comision comision;

            var baseRestante = baseimponible;
            foreach (var comcomi in comisionistasNormales)
            {
                comision = ComisionFromComisionista(comcomi, baseimponible, poriva, porirpf);
                postAction?.Invoke(comision);
                comisiones.Add(comision);
                // Normal entries never read baseRestante, but subtracting here is what leaves the
                // resto entries with the base minus every normal commission.
                baseRestante -= comision.baseimponible;
            }
            foreach (var comcomi in comisionistasRestoAntes)
            {
                comision = ComisionFromComisionista(comcomi, baseRestante, poriva, porirpf);
                postAction?.Invoke(comision);
                comisiones.Add(comision);
                // Each resto entry reduces the base for the entries with a higher orden. A fixed
                // amount larger than the remainder drives baseRestante below zero, and later
                // percentage entries then get negative bases.
                baseRestante -= comision.baseimponible;
            }

            return comisiones;
        }

        /// <summary>
        /// Builds an unsaved commission from one distribution entry. For example, with base 500 and
        /// a Porcentaje entry of importe 10, the commission base is 500 * 10 / 100 = 50. An IVA of
        /// 21 then gives totaliva 10.5, and an IRPF of 15 gives totalirpf 7.5.
        /// </summary>
        private comision ComisionFromComisionista(comisionista comisionista, decimal baseImponible, decimal? porIva, decimal? porIrpf)
        {
            var comision = new comision();
            if (comisionista.TipoImporte == TipoImporte.Porcentaje) comision.baseimponible = (baseImponible * comisionista.importe / 100m);
            else comision.baseimponible = comisionista.importe;
            comision.poriva = porIva;
            
            // With a null percentage, the matching total is not assigned and keeps the value set
            // by the comision constructor. The same applies to IRPF below.
            if (porIva != null) { var operacion = comision.baseimponible * porIva / 100; comision.totaliva = operacion; }
            
            comision.porirpf = porIrpf;
            
            if (porIrpf != null) { var operacion = comision.baseimponible * porIrpf / 100; comision.totalirpf = operacion; }
            
            comision.TipoLiquidacion = comisionista.TipoLiquidacion;
            comision.inumexp = comisionista.inumexp;
            comision.iyear = comisionista.iyear;
            comision.icodcli = comisionista.icodcli;
            comision.tipocomision = comisionista.tipocomision;
            comision.concepto = comisionista.concepto;
            // idcomisionista links the commission back to the distribution entry that produced it.
            comision.idcomisionista = comisionista.id;
            // DateTime.Today is the local date with the time part at midnight.
            comision.fecha = DateTime.Today;
            return comision;
        }

        /// <summary>
        /// Crea la comisión.
        /// </summary>
        /// <param name="comision">comision a crear</param>
        public void CrearComision(string instancia, int numEmpresa, comision comision)
        {
            // The generation callbacks call this method for each commission they build, so a
            // failure here interrupts generation as described in GenerarComisionesFactura.
            try
            {
                ComisionesDao.CrearComision(instancia, numEmpresa, comision);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear comision");
            }
        }

        /// <summary>
        /// Actualiza la comision
        /// </summary>
        /// <param name="comision">comision a actualizar</param>
        public void ActualizarComision(string instancia, int numEmpresa, comision comision)
        {
            try
            {
                ComisionesDao.actualizarComision(instancia, numEmpresa, comision);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar comisión");
            }
        }

        /// <summary>
        /// Elimina la comisión
        /// </summary>
        /// <param name="id">Id comisión</param>
        public void EliminarComision(string instancia, int numEmpresa, int id)
        {
            try
            {
                ComisionesDao.EliminarComision(instancia, numEmpresa, id);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar comisión");
            }
        }

        /// <summary>
        /// Busca la comisión.
        /// </summary>
        /// <param name="id">Id comisión</param>
        public comision BuscarComision(string instancia, int numEmpresa, int id)
        {
            try
            {
                return ComisionesDao.BuscarComision(instancia, numEmpresa, id);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar comisión");
            }
        }

        public DataTable ObtenerComisionesPorExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return ComisionesDao.ObtenerComisionesPorExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener comisiones del expediente");
            }
        }

        /// <summary>
        /// backcolor is passed to the DAO as given, null included. The thrown message names the
        /// commission id, and only the log holds the original exception.
        /// </summary>
        public void AplicarColorFondoComision(string instancia, int numEmpresa, int id, int? backcolor)
        {
            try
            {
                ComisionesDao.AplicarColorFondoComision(instancia, numEmpresa, id, backcolor);
            }
            catch (Exception exc)
            {
                var msg = string.Format("Error al actualizar el color de la comisión {0}", id);
                Modelo.Logs.LogManager.RecordMessage(msg + ". Excepción no contemplada: " + exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception(msg);
            }
        }

        public void ActualizarEstadoComision(string instancia, int numEmpresa, int id, Estado estado)
        {
            try
            {
                // The Estado value goes to the DAO as the enum itself; this method applies no rule
                // about which state changes are allowed.
                ComisionesDao.ActualizarEstadoComision(instancia, numEmpresa, id, estado);
            }
            catch (Exception exc)
            {
                var msg = string.Format("Error al actualizar estado de comisión {0}", id);
                Modelo.Logs.LogManager.RecordMessage(msg + ". Excepción no contemplada: " + exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception(string.Format("Error al actualizar estado de comisión {0}", id));
            }
        }

        public DataTable ObtenerComisionesPorCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Returns the DAO's DataTable unchanged, with columns and rows as the DAO builds
                // them.
                return ComisionesDao.ObtenerComisionesPorCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage(exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener comisiones asociadas al cliente");
            }
        }
    }
}
