/*
 * Defines the JSON shapes for searching and sending notifications. A search request carries a
 * token and a user id, and each notification found is a NotifiactionSearchResponse. That same type
 * serves as the payload inside a send request. Send requests can be grouped per icodcli and
 * service GUID in a bulk request, whose reply lists device strings under dispositivosBaja.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace Modelo.Notificaciones.DTOs
{
    #region SEARCH

    [DataContract]
    public class NotifiactionSearchRequest
    {
        [DataMember(Name = "token")]
        public String Token { get; set; }

        [DataMember(Name = "user_id")]
        public String UserId { get; set; }
    }

    [DataContract]
    public class NotifiactionSearchResponse
    {
        [DataMember(Name = "id")]
        public Int32 Id { get; set; }

        /// <summary>
        /// Date has no DataMember, so it crosses the wire only through this string: day, month,
        /// four-digit year, then 24-hour time. The slashes are escaped so they stay literal.
        /// ParseExact throws FormatException on any other shape.
        /// </summary>
        [DataMember(Name = "date")]
        public String DateStr
        {
            get
            {
                return Date.ToString("dd\\/MM\\/yyyy HH:mm:ss");
            }
            set
            {
                Date = DateTime.ParseExact(value, "dd\\/MM\\/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }

        public DateTime Date { get; set; }

        [DataMember(Name = "read")]
        public Boolean Read { get; set; }

        [DataMember(Name = "title")]
        public String Title { get; set; }

        [DataMember(Name = "icon_url")]
        public String IconUrl { get; set; }

        [DataMember(Name = "link_url")]
        public String LinkUrl { get; set; }

        [DataMember(Name = "section_identifier")]
        public String SectionIdentifier { get; set; }
    }

    #endregion

    #region SEND

    [DataContract]
    public class SendNotificationRequest
    {
        [DataMember(Name = "id_device")]
        public String IdDevice { get; set; }

        [DataMember(Name = "device_type")]
        public Entidades.DeviceType DeviceType { get; set; }

        /// <summary>
        /// Same type that FireBaseRequest sends as its data field.
        /// </summary>
        [DataMember(Name = "notification")]
        public NotifiactionSearchResponse Notification { get; set; }
    }

    [DataContract]
    public class SendNotificationResponse
    {
        [DataMember(Name = "result")]
        public String Result { get; set; }

        /// <summary>
        /// Firebase reply in the shape of FireBaseResponse, whose per-message results can flag
        /// unregistered devices.
        /// </summary>
        [DataMember(Name = "firebase_response")]
        public firebase.FireBaseResponse FireBaseResponse { get; set; }
    }

    [DataContract]
    public class SendNotificationRequestBulk
    {
        [DataMember(Name = "icodcli")]
        public Int32 ICodCli { get; set; }

        [DataMember(Name = "service_guid")]
        public Guid GuidService { get; set; }

        [DataMember(Name = "notifications")]
        public ICollection<SendNotificationRequest> Notificaciones { get; set; }
    }

    [DataContract]
    public class SendNotificationResponseBulk
    {
        [DataMember(Name = "dispositivosBaja")]
        public List<String> DispositivosDadosDeBaja { get; set; }
    }

    #endregion
}
