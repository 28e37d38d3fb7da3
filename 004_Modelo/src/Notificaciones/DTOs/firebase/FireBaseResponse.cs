/*
 * Maps Firebase's send reply: counts of successes, failures and canonical ids, plus a collection
 * of Result entries. Each entry can tell whether its device is no longer registered.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Modelo.Notificaciones.DTOs.firebase
{
    [DataContract]
    public class FireBaseResponse
    {
        [DataMember(Name = "multicast_id")]
        public Int64 MulticastId { get; set; }

        [DataMember(Name = "success")]
        public Int32 Success { get; set; }

        [DataMember(Name = "failure")]
        public Int32 Failure { get; set; }

        [DataMember(Name = "canonical_ids")]
        public Int32 CanonicalIds { get; set; }

        [DataMember(Name = "results")]
        public ICollection<Result> Results { get; set; }
    }

    [DataContract]
    public class Result
    {
        [DataMember(Name = "message_id")]
        public String MessageId { get; set; }

        [DataMember(Name = "registration_id")]
        public String RegistrationId { get; set; }

        [DataMember(Name = "error")]
        public String Error { get; set; }
        
        /// <summary>
        /// True when Error contains NotRegistered (ordinal, case-sensitive); a null Error gives
        /// false. For example, "NotRegistered" gives true and "InvalidRegistration" gives false.
        /// </summary>
        public Boolean DadoDeBaja
        {
            get => Error?.Contains("NotRegistered") ?? false;
        }
    }
}
