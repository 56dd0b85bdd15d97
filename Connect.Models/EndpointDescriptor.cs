/*
 * Describes one command endpoint: its key, command string, display text, body and response types,
 * HTTP method and device-limit flags. The parameterless constructor sets an empty POST descriptor
 * with no body and a CmdResponse reply, and every other constructor builds on it. The FieldInfo
 * constructor reads a static field through reflection. It takes the command from the field's value
 * and everything else from the attributes on the field, so a class of decorated string constants
 * can be turned into descriptors.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Connect.Library;
using Connect.Library.Attributes;
using Connect.Models.REST.RequestContracts;
using Connect.Models.REST.Response;

namespace Connect.Models
{
    public sealed class EndpointDescriptor
    {
        public string Key { get; set; }
        public string Command { get; set; }
        public string DisplayText { get; set; }
        public bool PlusOnly { get; set; }
        public bool EIDC32Only { get; set; }
        public bool Ignore { get; set; }
        public bool NoBody { get; set; }
        public Type BodyType { get; set; }
        public Type ResponseType { get; set; }
        public string HTTPMethod { get; set; }
        public bool IsEmpty { get; set; }

        public EndpointDescriptor()
        {
            Key = string.Empty;
            Command = string.Empty;
            DisplayText = string.Empty;
            PlusOnly = false;
            EIDC32Only = false;
            Ignore = false;
            NoBody = false;
            BodyType = typeof(NoBody);
            ResponseType = typeof(CmdResponse);
            HTTPMethod = "POST";
            IsEmpty = true;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor, except that the caller chooses IsEmpty.
        /// </summary>
        public EndpointDescriptor(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public EndpointDescriptor(string name, string value) : this()
        {
            Key = name;
            Command = value;
            // The display text is looked up by the key name through DisplayStrings.
            DisplayText = DisplayStrings.GetString(name);
            IsEmpty = false;
        }

        public EndpointDescriptor(FieldInfo fieldInfo) : this()
        {
            // Attributes
            Ignore = (fieldInfo.GetCustomAttributes(typeof(IgnoreAttribute), false).FirstOrDefault() as IgnoreAttribute)?.Value ?? false;
            // The key comes from DescriptionAttribute and is empty when there is none; a field
            // described as "AddCard" with value "ADC" gives Key "AddCard" and Command "ADC".
            Key = (fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute)?.Description ?? "";
            PlusOnly = (fieldInfo.GetCustomAttributes(typeof(PlusAttribute), false).FirstOrDefault() as PlusAttribute)?.Value ?? false;
            // EIDC32Only is read only when PlusOnly is false, so this constructor never sets both
            // flags.
            if (!PlusOnly)
            {
                EIDC32Only = (fieldInfo.GetCustomAttributes(typeof(EIDC32OnlyAttribute), false).FirstOrDefault() as EIDC32OnlyAttribute)?.Value ?? false;
            }

            // Property Assignment
            Command = fieldInfo.GetValue(null)?.ToString() ?? string.Empty;
            NoBody = (fieldInfo.GetCustomAttributes(typeof(NoBodyAttribute), false).FirstOrDefault() as NoBodyAttribute)?.Value ?? false;
            // BodyAttribute is consulted only without NoBody; a missing BodyAttribute leaves
            // BodyType null, and the next check handles that.
            if (!NoBody)
            {
                BodyType = (fieldInfo.GetCustomAttributes(typeof(BodyAttribute), false).FirstOrDefault() as BodyAttribute)?.Value;
            }
            // After this step BodyType is never null: it is either the attribute's type or the
            // NoBody type, and in the second case the NoBody flag is true.
            if (BodyType == null)
            {
                NoBody = true;
                BodyType = typeof(NoBody);
            }
            ResponseType = (fieldInfo.GetCustomAttributes(typeof(ResponseAttribute), false).FirstOrDefault() as ResponseAttribute)?.Value ?? typeof(CmdResponse);
            // Display text is keyed by the description, not by the field name, so a field without
            // a Description looks up an empty key.
            DisplayText = DisplayStrings.GetString(Key);

            // Method Assignment // Defaults to PUT unless an attribute specifies otherwise
            if ((fieldInfo.GetCustomAttributes(typeof(POSTAttribute), false).FirstOrDefault() as POSTAttribute)?.Value ?? false)
            {
                HTTPMethod = "POST";
            }
            else if ((fieldInfo.GetCustomAttributes(typeof(GETAttribute), false).FirstOrDefault() as GETAttribute)?.Value ?? false)
            {
                HTTPMethod = "GET";
            }
            else if ((fieldInfo.GetCustomAttributes(typeof(DELETEAttribute), false).FirstOrDefault() as DELETEAttribute)?.Value ?? false)
            {
                HTTPMethod = "DELETE";
            }
            else
            {
                HTTPMethod = "PUT";
            }
            IsEmpty = false;
        }
        public override string ToString()
        {
            if (!IsEmpty)
            {
                // For example "AddCard (ADC)"; an empty descriptor prints "Empty".
                return Key + " (" + Command + ")";
            }
            return "Empty";
        }
    }
}
