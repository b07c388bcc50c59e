/*
 * Models a communication type whose JSON keys carry a "CommunicationType:" prefix, mapped through
 * JsonProperty attributes. A nested factory enforces the mandatory fields. ToJson writes only the
 * set fields, nested under a CommunicationType object.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Models
{
    public class CommunicationType
    {
        public static class CommunicationTypeFactory
        {
            public static CommunicationType Create(Guid? id = null, string name = null, string usage = null, string communicationBaseType = null)
            {
                // Creation fails with ArgumentException when id is null or name is null or empty.
                // usage and communicationBaseType may stay null.
                if (id == null || String.IsNullOrEmpty(name))
                    throw new ArgumentException("Mandatory fields 'ID' and 'Name' cannot be null or empty.");

                return new CommunicationType
                {
                    ID = id,
                    Name = name,
                    Usage = usage,
                    CommunicationBaseType = communicationBaseType
                };
            }
        }

        [JsonProperty("CommunicationType:ID")]
        public Guid? ID { get; set; }

        [JsonProperty("CommunicationType:Name")]
        public string Name { get; set; }

        [JsonProperty("CommunicationType:Usage")]
        public string Usage { get; set; }

        [JsonProperty("CommunicationType:CommunicationBaseType")]
        public string CommunicationBaseType { get; set; }

        public string ToJson()
        {
            // Fields are added only when set, so a null ID or a null or empty string is left out
            // instead of being written as null or "". For example, an ID and a Name of "Mail" give
            // {"CommunicationType":{"CommunicationType:ID":...,"CommunicationType:Name":"Mail"}}.
            var innerTypeDictionary = new Dictionary<string, object>();

            if (ID.HasValue)
                innerTypeDictionary.Add("CommunicationType:ID", ID.Value);

            if (!String.IsNullOrEmpty(Name))
                innerTypeDictionary.Add("CommunicationType:Name", Name);

            if (!String.IsNullOrEmpty(Usage))
                innerTypeDictionary.Add("CommunicationType:Usage", Usage);

            if (!string.IsNullOrEmpty(CommunicationBaseType))
            {
                innerTypeDictionary.Add("CommunicationType:CommunicationBaseType", CommunicationBaseType);
            }

            // The anonymous wrapper supplies the outer CommunicationType key around the prefixed
            // entries.
            var container = new { CommunicationType = innerTypeDictionary };
            return JsonConvert.SerializeObject(container, new JsonSerializerSettings{ NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore });
        }
    }
}
