using Comun.Auxiliar;
using Modelo.Logs;
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using WS = Florentis;

namespace Comun.Wacom
{
    public static class WacomFuncs
    {
        static bool sdkNoInstalado = false;
        static bool dispositivoNoDisponible = false;
        static bool? guardarLogs;
        const string LICENCIA = "LICENCE_KEY_PLACEHOLDER";

        //true si no está instalado el SDK
        public static bool SdkNoInstalado { get { return sdkNoInstalado; } }

        //true si no está disponible el dispositivo de captura 
        public static bool DispositivoNoDisponible { get { return dispositivoNoDisponible; } }

        static bool GuardarLog
        {
            get
            {
                // The setting is read once and cached for the life of the process. Any value other
                // than "1", including a missing key, turns logging off.
                if (!guardarLogs.HasValue)
                    guardarLogs = (ConfigurationManager.AppSettings["logsWacom"] == "1");

                return guardarLogs.Value;
            }
        }


        /// <summary>
        /// Registra un log en el thread de procesamiento de logs
        /// </summary>
        static void Log(string mensaje)
        {
            if (GuardarLog)
                LogManager.RecordMessage(mensaje, Modelo.Logs.LogManager.MessageType.DEBUG);
        }




        /// <summary>
        /// Obtiene una imagen (bitmap) con la firma
        /// </summary>
        public static Image ObtenerImagenFirma(int ancho, int alto, out string datosFirma)
        {
            Image img = null;
            datosFirma = null;
            // Both flags are cleared on every call, so after a call they describe only that
            // capture attempt. CapturarImagenWacom may set dispositivoNoDisponible again.
            sdkNoInstalado = false;
            dispositivoNoDisponible = false;
            try
            {
                img = CapturarImagenWacom(ancho, alto, out datosFirma);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error Wacom: " + ex.ToString());
                // An exception whose message contains " COM " is taken to mean the SDK is not
                // installed. Any other exception marks the device as unavailable.
                if (ex.Message.Contains(" COM "))
                    sdkNoInstalado = true;
                else
                    dispositivoNoDisponible = true;
            }
            return img;
        }


        /// <summary>
        /// Obtiene una imagen (bitmap) con la firma. Retorna null si se ha producido error o el usuario cancela.
        /// </summary>
        private static Image CapturarImagenWacom(int ancho, int alto, out string datosFirma)
        {
            Image img = null;
            datosFirma = null;
            string file = null;

            Log("Iniciando captura de firma...");

            //Componente wacom encargado de la visualizacion en la pantalla con OCX
            WS.SigCtl wSigCtl = new WS.SigCtlClass();
            //Establecer licencia del control
            ((WS.ISigCtl3)wSigCtl).SetProperty("Licence", LICENCIA);

            //Componente encargado de obtener la captura 
            WS.DynamicCapture capture = new WS.DynamicCaptureClass();

            //Ejecutar la captura
            WS.DynamicCaptureResult result = ((WS.IDynamicCapture3)capture).Capture(wSigCtl, "MN", "Firma", null, null);

            if (result == WS.DynamicCaptureResult.DynCaptOK)
            {
                //La captura se ha hecho correctamente, realmente se guardará en wSigCtl, 
                //así que habría que cogerla de dicho objeto
                Log("Firma capturada correctamente");

                // The captured signature is held by the control, not by the capture result.
                WS.SigObj sigObj = (WS.SigObj)((WS.ISigCtl3)wSigCtl).Signature;
                DateTime ahora = DateTime.Now;
                string extra = $"{Environment.MachineName}: {ahora.ToShortDateString()} {ahora.ToShortTimeString()}";
                ((WS.ISigObj3)sigObj).set_ExtraData("Adicional", extra);

                try
                {
                    // RenderOutputFilename makes RenderBitmap write to a file, so the image goes
                    // through a temporary file.
                    file = Path.GetTempFileName();
                    ((WS.ISigObj3)sigObj).RenderBitmap(file, ancho, alto,
                        "image/png", 0.9f, 0xFF0000 /*Azul*/, 0xFFFFFF /*Blanco*/, 10.0f, 10.0f,
                        (WS.RBFlags)(WS.RBFlags.RenderOutputFilename | WS.RBFlags.RenderColor32BPP | WS.RBFlags.RenderEncodeData));

                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        // The image reads from a memory copy that it keeps, so it stays usable, with
                        // its PNG format, after the file is closed and deleted.
                        MemoryStream ms = new MemoryStream();
                        fs.CopyTo(ms);
                        img = Image.FromStream(ms);
                        // If reading the image fails, datosFirma stays null along with the image.
                        datosFirma = ((WS.ISigObj3)sigObj).SigText;
                        fs.Close();
                    }
                    Log("Imagen leída del fichero");
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowError("Se ha producido un error al capturar la firma.");
                    LogManager.RecordError("ObtenerImagenFirma: " + ex.ToString());
                }
                finally
                {
                    // The temporary file is removed even after a failure. A failed delete is only
                    // logged, so it does not change the result.
                    try
                    {
                        if (File.Exists(file))
                            File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        LogManager.RecordError("ObtenerImagenFirma: " + ex.ToString());
                    }
                }
            }
            else if (result == WS.DynamicCaptureResult.DynCaptCancel)
            {
                // Cancelling returns null and sets no flag, so callers can tell a cancellation
                // apart from a device failure.
                Log("Firma cancelada por el usuario");
            }
            else
            {
                // Every result other than OK or Cancel marks the device as unavailable. The switch
                // only chooses the log message.
                dispositivoNoDisponible = true;
                Log("Error en la captura de firma ( " + result + ")");
                switch (result)
                {
                    case WS.DynamicCaptureResult.DynCaptError:
                        Log("No está disponible la captura de firma");
                        break;

                    case WS.DynamicCaptureResult.DynCaptPadError:
                        Log("Error en el dispositivo");
                        break;

                    default:
                        Log("Error desconocido");
                        break;
                }
            }

            return img;
        }
    }
}
