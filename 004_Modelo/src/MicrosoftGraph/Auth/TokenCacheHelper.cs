/*
 * Keeps an MSAL token cache persisted in the program's stored configuration, so that a user's
 * sign-in survives between runs. A OneDrive context keeps its cache in the general configuration,
 * and any other context keeps it in the operator's agenda configuration. Both configurations are
 * loaded lazily through ServicioComun. The before-access hook decompresses the stored blob and
 * loads it into the cache. The after-access hook compresses a changed cache and writes it back.
 */
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using Microsoft.Identity.Client;
using System;

namespace Modelo.MicrosoftGraph.Auth
{
    internal class TokenCacheHelper
    {
        #region propiedades
        private configgenerales _configgenerales = null;
        private confagenda _configagenda = null;

        /// <summary>
        /// Loaded from ServicioComun on first read, then reused from the field; assigning it
        /// replaces the cached copy without saving anything.
        /// </summary>
        public configgenerales configgenerales
        {
            get
            {
                if (_configgenerales == null)
                    _configgenerales = ServicioComun.obtenerConfiguracionesGenerales(instancia);
                return _configgenerales;
            }
            set
            {
                this._configgenerales = value;
            }
        }

        public confagenda configagenda
        {
            get
            {
                // Runs on every read, even after a successful load. A null operator maps to -1, so
                // it throws just as a CodOpe of 0 does.
                if ((_operador?.CodOpe ?? -1) <= 0)
                    throw new Exception("Credenciales de operador no válidas");
                // The per-operator agenda configuration is fetched once and reused afterwards.
                if (_configagenda == null)
                    _configagenda = ServicioComun.obtenerConfiguracionAgenda
                    (instancia, _operador.CodOpe, ObtenerConfiguracion.version.abogados);
                return _configagenda;
            }
            set
            {
                this._configagenda = value;
            }
        }
        #endregion

        private string instancia;
        private Entidades.Operador _operador;
        private MNGraphContext.TipoContexto tipoContexto;
        private TokenCache usertokenCache;
        /// <summary>
        /// Shared by both notification hooks, so a read of the stored blob never overlaps a
        /// write-back of it.
        /// </summary>
        private readonly object Lock = new object();
        public TokenCacheHelper(string instancia, Operador operador, MNGraphContext.TipoContexto tipoContexto)
        {
            this.instancia = instancia;
            this._operador = operador;
            this.tipoContexto = tipoContexto;
        }

        /// <summary>
        /// Builds the cache on first call and attaches the two hooks; later calls return the same
        /// instance.
        /// </summary>
        public TokenCache GetUserCache()
        {
            if (usertokenCache == null)
            {
                usertokenCache = new TokenCache();
                usertokenCache.BeforeAccess = BeforeAccessNotification;
                usertokenCache.AfterAccess = AfterAccessNotification;
            }
            return usertokenCache;
        }

        void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (Lock)
            {

                // OneDrive uses onedrivedata from the general configuration, and every other
                // context type uses officeData from the agenda configuration, whose getter can
                // throw for an invalid operator.
                var cache = tipoContexto == MNGraphContext.TipoContexto.OneDrive ? configgenerales?.onedrivedata : configagenda?.officeData;

                // The blob is stored compressed; a null blob is passed to Deserialize as is.
                if (cache != null)
                    cache = Compresion.Descomprimir(cache);
                args.TokenCache.Deserialize(cache);
            }

        }

        /// <summary>
        /// Mirror of the load path: serialize, then compress, so the stored form matches what
        /// BeforeAccessNotification decompresses.
        /// </summary>
        private byte[] Serializar(TokenCache cache)
        {
            byte[] data = cache.Serialize();
            if (data != null)
                data = Compresion.Comprimir(data);
            return data;
        }

        void AfterAccessNotification(TokenCacheNotificationArgs args)
        {

            // Checked before taking the lock, so reads that changed nothing cause no database
            // write.
            if (args.TokenCache.HasStateChanged)
            {
                lock (Lock)
                {
                    if (tipoContexto == MNGraphContext.TipoContexto.OneDrive)
                    {
                        // Overwrites the in-memory blob and then saves the whole configuration
                        // record.
                        configgenerales.onedrivedata = Serializar(args.TokenCache);
                        ServicioComun.actualizarConfiguracionesGenerales(instancia, configgenerales);
                    }
                    else
                    {
                        configagenda.officeData = Serializar(args.TokenCache);
                        ServicioComun.actualizarConfiguracionAgenda(instancia, configagenda);
                    }

                    // reset the cache notification change state after write operation is complete.
                    args.TokenCache.HasStateChanged = false;
                }
            }
        }
    }
}
