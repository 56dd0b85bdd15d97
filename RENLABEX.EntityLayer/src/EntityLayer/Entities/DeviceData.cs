using Common.Library;
using RENLABEX.EntityLayer.Enums;
using System;

namespace RENLABEX.EntityLayer.Entities
{
    /// <summary>
    /// Entity class for holding data information about the device.
    /// 
    /// Holds a single data point about the device, ex. name, value pairs such as 
    /// "Connection type - IP" or "IP address - 192.168.6.64" or "Port number 10001", 
    /// or a TCP / REST interaction with its command, body and response.
    /// </summary>
    public class DeviceData : CommonBase
    {
        /// <summary>
        /// Display string for device item.
        /// 
        /// A displayable string that indicates what the device will do with the given 
        /// connection data or what has occured and what the data displayed is about. 
        /// ex."Connection Type"
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Value of data specified in Name.
        /// 
        /// The data value of the connection type selected.  This value will depend on 
        /// what is in the Name field. ex. 192.168.6.64"
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// Date time stamp for the creation of this device item.
        /// 
        /// A time stamp that indicates when this device data was created.
        /// </summary>
        public DateTime TimeDiscovered { get; set; }
        public string Command { get; set; }
        public string Body { get; set; }
        public string Response { get; set; }
        public string RawResponse { get; set; }
        public string HTTPMethod { get; set; }
        public int HTTPStatus { get; set; }
        public DICategory Category { get; set; }
        public TimeSpan CallDuration { get; set; }

        /// <summary>
        /// Default constructor for DeviceData that initializes a new device data entity 
        /// with empty strings and current date and time.
        /// </summary>
        public DeviceData()
        {
            Name = string.Empty;
            Value = string.Empty;
            // Uses local time, not UTC.
            TimeDiscovered = DateTime.Now;
            Category = DICategory.NotSet;
            Command = string.Empty;
            Body = string.Empty;
            Response = string.Empty;
            RawResponse = string.Empty;
            // Defaults to POST so that REST data built without an explicit method still prints a
            // method in ToString.
            HTTPMethod = "POST";
            // 0 is the "no status" value that the TCP format checks for.
            HTTPStatus = 0;
            CallDuration = TimeSpan.Zero;
        }

        /// <summary>
        /// Constructor that receives name and value data. The category is set to Error 
        /// when the name is the error display string, otherwise to Property.
        /// 
        /// Example name and value formats:
        /// - Connection Type - IP Address
        /// - IP Address - 192.168.6.64
        /// - Port Number - 10001
        /// </summary>
        /// <param name="name">Display string for device item</param>
        /// <param name="value">Value of data specified in Name</param>
        public DeviceData(string name, string value) : this()
        {
            Name = name;
            Value = value;

            // The match ignores case, so any casing of the error display string yields Error.
            if (string.Equals(name, DisplayStrings.Error, StringComparison.OrdinalIgnoreCase))
            {
                Category = DICategory.Error;
            }
            else
            {
                Category = DICategory.Property;
            }
        }

        /// <summary>
        /// Constructor with explicit category for property data.
        /// </summary>
        public DeviceData(string name, string value, DICategory category) : this()
        {
            Name = name;
            Value = value;
            Category = category;
        }

        /// <summary>
        /// Constructor for TCP interaction data.
        /// </summary>
        public DeviceData(string command, string body, string response, DICategory category) : this()
        {
            // Name and Value stay as the empty strings set by the default constructor for
            // interaction data.
            Command = command;
            Body = body;
            Response = response;
            Category = category;
        }

        /// <summary>
        /// Constructor for REST interaction data with HTTP status.
        /// </summary>
        public DeviceData(string command, string body, string response, int httpStatus, DICategory category)
            : this(command, body, response, category)
        {
            // Runs after the chained constructor, so the status is applied on top of the command,
            // body, response and category.
            HTTPStatus = httpStatus;
        }

        /// <summary>
        /// Constructor for REST interaction data with HTTP status and method.
        /// </summary>
        public DeviceData(string command, string body, string response, int httpStatus, string httpMethod, DICategory category)
            : this(command, body, response, httpStatus, category)
        {
            // Set last, replacing the POST default from the parameterless constructor.
            HTTPMethod = httpMethod;
        }

        /// <summary>
        /// ToString override that returns a simplified format of category, name, and value.
        /// 
        /// For TCP interactions: "TCP-Command Body | Response" (status included when set)
        /// For REST interactions: "REST-POST endpoint body | status | response"
        /// For errors: "Error-Value"
        /// For properties: "Property-Name: Value"
        /// </summary>
        /// <returns>Formatted string representation of this device data entity</returns>
        public override string ToString()
        {
            switch (Category)
            {
                case DICategory.TCP:
                    // The status segment appears only when HTTPStatus is nonzero, so 0 means "no
                    // status" here: status 200 gives "TCP-cmd body | 200 | resp", and status 0
                    // gives "TCP-cmd body | resp".
                    return $"{Category}-{Command} {Body} |{(HTTPStatus != 0 ? $" {HTTPStatus} |" : "")} {Response}";
                case DICategory.REST:
                    // Unlike TCP, REST always prints the status, so an unset status shows as "| 0
                    // |".
                    return $"{Category}-{HTTPMethod} {Command} {Body} | {HTTPStatus} |" + $" {Response}";
                case DICategory.Error:
                    return $"{Category}-{Value}";
                case DICategory.Property:
                // NotSet and any other category not listed above also fall through to the "Name:
                // Value" format.
                default:
                    return $"{Category}-{Name}: {Value}";
            }
        }
    }
}
