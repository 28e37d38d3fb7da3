/*
 * Acquires Microsoft Graph access tokens for an MNGraphContext and stores the token, its expiry
 * and the signed-in account on that context. Scopes are chosen by context type: file access for
 * OneDrive and calendar access otherwise. The usual path tries a silent acquisition first and
 * falls back to an interactive sign-in after warning the user. A separate path redeems an
 * authorization code for OneDrive and only accepts it for the account already configured.
 */
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using Microsoft.Identity.Client;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Modelo.MicrosoftGraph.Auth
{
    public static class UserAuth
    {
        private static readonly string[] Scopes = new string[] { "Files.ReadWrite.All" };
        private static readonly string[] ScopesCalendario = new string[] { "Calendars.ReadWrite" };

        /// <summary>
        /// Copies the token and expiry into the context, then records the account id (or
        /// "Desconocido" when the result has no user) in the OneDrive or the calendar
        /// configuration, depending on Tipo.
        /// </summary>
        private static void SaveToken(MNGraphContext context, TokenCacheHelper tokenHelper, AuthenticationResult authResult, MNGraphContext.TipoContexto Tipo)
        {
            context.TokenForUser = authResult.Token;
            context.Expiration = authResult.ExpiresOn;
            if (Tipo == MNGraphContext.TipoContexto.OneDrive)
                context.config.setUserMail(authResult.User?.DisplayableId ?? "Desconocido");
            else
                context.configCalen.setUserMail(tokenHelper.configagenda, authResult.User?.DisplayableId ?? "Desconocido");
        }


        static async Task auxAuthResul(MNGraphContext context,
                        Func<string[], Task<AuthenticationResult>> AcquireToken, MNGraphContext.TipoContexto Tipo)
        {
            TokenCacheHelper tokenHelper = new TokenCacheHelper(context.Instancia, context.Operador, Tipo);
            // Scopes follow context.Tipo, while the helper is built from the Tipo argument.
            var scopes = context.Tipo == MNGraphContext.TipoContexto.OneDrive ? Scopes : ScopesCalendario;
            var authResult = await AcquireToken(scopes);
            SaveToken(context, tokenHelper, authResult, Tipo);
        }

        public static async Task GetTokenForUserAsync(MNGraphContext context)
        {
            try
            {
                // Silent attempt first; any exception from it, not only a missing token, leads to
                // the catch.
                await auxAuthResul(context, context.IdentityClientApp.AcquireTokenSilentAsync, context.Tipo);
            }
            catch (Exception)
            {
                // With SilentOnly set, the failure is swallowed and the method returns with the
                // context's token left unchanged.
                if (!context.SilentOnly)
                {
                    var msgProveedor = string.Empty;
                    // For any other context type, the provider name in the message stays empty.
                    if (context.Tipo == MNGraphContext.TipoContexto.OneDrive)
                        msgProveedor = "OneDrive";
                    else if (context.Tipo == MNGraphContext.TipoContexto.Outlook)
                        msgProveedor = "Office365/Outlook Calendar";
                    MessageBox.Show(string.Format("A continuación se te pedirá que inicies sesión en tu cuenta de {0} para autorizar el acceso.", msgProveedor), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Interactive acquisition; exceptions thrown here are not caught and reach the
                    // caller.
                    await auxAuthResul(context, context.IdentityClientApp.AcquireTokenAsync, context.Tipo);
                }
            }
        }

        public static async Task<AuthenticationResult> GetTokenWithAuthorizationCode(MNGraphContext context, string authCode)
        {
            try
            {
                TokenCacheHelper tokenHelper = new TokenCacheHelper(context.Instancia, context.Operador, MNGraphContext.TipoContexto.OneDrive);
                var authResult = await context.WebClientApp.AcquireTokenByAuthorizationCodeAsync(Scopes, authCode);
                // Rejects a null result and any account whose id differs from the configured
                // OneDrive mail, before anything is saved to the context.
                if (authResult == null || authResult.User?.DisplayableId != context.config.getUserMail())
                    throw new Exception("La cuenta configurada no coincide con la cuenta de autorización de acceso");
                SaveToken(context, tokenHelper, authResult, MNGraphContext.TipoContexto.OneDrive);

                return authResult;
            }
            catch (Exception ex)
            {
                // The full exception goes only to the log; the caller receives a new exception
                // carrying just this fixed message.
                var msg = "No se ha podido completar el inicio de sesión en OneDrive";
                LogManager.RecordWarning(String.Format("{0}. {1}",msg, ex.ToString()));
                throw new Exception(msg);
            }  
        }
    }
}
