/*
 * A call type that adds no members of its own to BaseCall.
 */
using RENLABEX.EntityLayer.REST.Entities;
using RENLABEX.EntityLayer.REST.Interfaces;

namespace RENLABEX.EntityLayer.Entities
{
    public class RESTCall : BaseCall
    {
        public RESTCall() { }
    }
}
