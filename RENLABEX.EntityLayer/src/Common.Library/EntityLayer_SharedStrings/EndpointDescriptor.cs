/*
 * Describes one command endpoint: a lookup key, the command string, display text fetched from
 * DisplayStrings by key, model-restriction and body flags, optional body and response types, and
 * an HTTP method. A descriptor can be created empty, from a name and value pair, or from a field's
 * custom attributes through reflection. The reflection path reads the field's value with no
 * instance as the command. It picks the HTTP method from the POST, GET and DELETE attributes in
 * that priority, falling back to PUT.
 */
using RENLABEX.EntityLayer.Enums;
using System;
using System.Linq;
using Common.Library.Attributes;
using Common.Library;
using System.Text;

namespace RENLABEX.EntityLayer
{
    public class EndpointDescriptor
    {
        public string Key { get; set; }
        public string Command { get; set; }
        public string DisplayText { get; set; }
        public bool PlusOnly { get; set; }
        public bool EIDC32Only { get; set; }
        public bool Ignore { get; set; }
        public bool NoBody { get; set; }
        public Type? BodyType { get; set; }
        public Type? ResponseType { get; set; }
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
            BodyType = null;
            ResponseType = null;
            HTTPMethod = "POST";
            IsEmpty = true;
        }

        /// <summary>
        /// The flag argument is never read, so the descriptor is empty whatever value is passed.
        /// </summary>
        public EndpointDescriptor(bool empty) : this()
        {
            IsEmpty = true;
        }

        public EndpointDescriptor(string name, string value) : this()
        {
            Key = name;
            Command = value;
            DisplayText = DisplayStrings.GetString(name);
            IsEmpty = false;
        }

        public EndpointDescriptor(System.Reflection.FieldInfo fieldInfo) : this()
        {
            // Each lookup takes the first non-inherited attribute of that type; a missing
            // attribute gives false, or null for the type properties, through the null-conditional
            // and coalescing operators.
            Ignore = (fieldInfo.GetCustomAttributes(typeof(IgnoreAttribute), false).FirstOrDefault() as IgnoreAttribute)?.Value ?? false;
            // Key comes from the Description attribute, or an empty string without one, and
            // DisplayText below is looked up with that key.
            Key = (fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false).FirstOrDefault() as System.ComponentModel.DescriptionAttribute)?.Description ?? "";
            PlusOnly = (fieldInfo.GetCustomAttributes(typeof(PlusAttribute), false).FirstOrDefault() as PlusAttribute)?.Value ?? false;
            // EIDC32Only is read only when PlusOnly is false, so the two are never both true.
            if (PlusOnly == false)
                EIDC32Only = (fieldInfo.GetCustomAttributes(typeof(EIDC32OnlyAttribute), false).FirstOrDefault() as EIDC32OnlyAttribute)?.Value ?? false;
            Command = fieldInfo.GetValue(null)?.ToString() ?? string.Empty;
            NoBody = (fieldInfo.GetCustomAttributes(typeof(NoBodyAttribute), false).FirstOrDefault() as NoBodyAttribute)?.Value ?? false;
            // BodyType stays null whenever NoBody is set, even if a Body attribute is present.
            if (NoBody == false)
                BodyType = (fieldInfo.GetCustomAttributes(typeof(BodyAttribute), false).FirstOrDefault() as BodyAttribute)?.Value;
            ResponseType = (fieldInfo.GetCustomAttributes(typeof(ResponseAttribute), false).FirstOrDefault() as ResponseAttribute)?.Value;
            DisplayText = DisplayStrings.GetString(Key);
            var post = (fieldInfo.GetCustomAttributes(typeof(POSTAttribute), false).FirstOrDefault() as POSTAttribute)?.Value ?? false;
            var get = (fieldInfo.GetCustomAttributes(typeof(GETAttribute), false).FirstOrDefault() as GETAttribute)?.Value ?? false;
            var delete = (fieldInfo.GetCustomAttributes(typeof(DELETEAttribute), false).FirstOrDefault() as DELETEAttribute)?.Value ?? false;
            // The order sets priority: a field marked both POST and GET gets POST, and a field
            // with none of the three gets PUT rather than the default POST.
            if (post)
                HTTPMethod = "POST";
            else if (get)
                HTTPMethod = "GET";
            else if (delete)
                HTTPMethod = "DELETE";
            else
                HTTPMethod = "PUT";
            IsEmpty = false;
        }

        public override string ToString()
        {
            // Key "Reset" with Command "RST" gives "Reset (RST)".
            return IsEmpty ? "Empty" : $"{Key} ({Command})";
        }
    }
}
