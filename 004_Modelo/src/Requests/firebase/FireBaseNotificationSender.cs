/*
 * Sends push notifications to Firebase Cloud Messaging. Send builds a FireBaseRequest from the
 * device token and notification, adds iOS-only badge and sound fields, and posts its JSON through
 * RequestHandler.PostRequest. The endpoint and key used in the Authorization header come from the
 * dictionary filled in the constructor.
 */
using System.Collections.Generic;
using Modelo.Conversores;
using Modelo.Notificaciones.DTOs.firebase;
using Modelo.Entidades;
using Modelo.Notificaciones.DTOs;

namespace Modelo.Requests.firebase
{
    public class FireBaseNotificationSender
    {
        private readonly Dictionary<string, string> _config;
        private static FireBaseNotificationSender instance;
        /// <summary>
        /// Created on the first read through the null-coalescing assignment. The constructor stays
        /// public, so separate instances can still be made.
        /// </summary>
        public static FireBaseNotificationSender Instance => instance ?? (instance = new FireBaseNotificationSender());

        public FireBaseNotificationSender()
        {
            _config = new Dictionary<string, string> {
              {"apiKey", "YOUR_FIREBASE_SERVER_KEY"},
              {"authDomain", "YOUR_AUTH_DOMAIN"},
              {"databaseURL", "https://firebase-database.example"},
              {"projectId", "YOUR_PROJECT_ID"},
              {"storageBucket", "YOUR_STORAGE_BUCKET"},
              {"messagingSenderId", "YOUR_MESSAGING_SENDER_ID"},
              {"postUri", "https://fcm.googleapis.com/fcm/send"}
            };
        }
        
        public FireBaseResponse Send(string deviceToken, NotifiactionSearchResponse notif, DeviceType tipo, int pendientes = -1)
        {
            // The visible push body reuses notif.Title, while the full notif object also travels
            // in Notification.
            var msg = new FireBaseRequest()
            {
                IdDevice = deviceToken,
                PushNotification = new NotificationPush()
                {
                    Title = "WelleTo ",
                    Body = notif.Title
                },
                Notification = notif
            };

            switch (tipo)
            {
                case DeviceType.Ios:
                    // The badge is the count as text, so the default of -1 is sent as "-1".
                    msg.PushNotification.Badge = pendientes.ToString();
                    msg.PushNotification.Sound = "default";
                    break;
                case DeviceType.Android:
                    break;
            }
            
            string url = _config["postUri"];

            var headers = new Dictionary<string, string>
            {
                {"Authorization", $"key={_config["apiKey"]}"}
            };
            // Uses PostRequest's default 100-second timeout. Transport and deserialization errors
            // are not caught here and reach the caller.
            FireBaseResponse result = RequestHandler.PostRequest<FireBaseResponse>(url, msg.ToJSON(), headers);

            return result;
        }
    }
}
