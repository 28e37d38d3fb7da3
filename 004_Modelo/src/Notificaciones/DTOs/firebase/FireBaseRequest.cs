/*
 * Shapes a Firebase push message. to names the target device, and notification holds the visible
 * title, body, badge and sound. data carries the full NotifiactionSearchResponse for the app to
 * read.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Modelo.Notificaciones.DTOs.firebase
{
    [DataContract]
    public class FireBaseRequest
    {
        [DataMember(Name = "to")]
        public String IdDevice { get; set; }

        [DataMember(Name = "notification")]
        public NotificationPush PushNotification { get; set; }

        [DataMember(Name = "data")]
        public NotifiactionSearchResponse Notification { get; set; }
    }

    [DataContract]
    public class NotificationPush
    {
        [DataMember(Name = "title")]
        public String Title { get; set; }

        [DataMember(Name = "body")]
        public String Body { get; set; }

        /// <summary>
        /// Badge and sound are sent as strings, not numbers.
        /// </summary>
        [DataMember(Name = "badge")]
        public String Badge { get; set; }

        [DataMember(Name = "sound")]
        public String Sound { get; set; }
    }
}
