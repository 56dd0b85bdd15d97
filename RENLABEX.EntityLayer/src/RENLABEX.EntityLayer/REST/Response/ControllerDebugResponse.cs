/*
 * Controller command response whose optional body is a ControllerDebugContract, possibly null.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class ControllerDebugResponse : CmdResponse
{
    public ControllerDebugContract? Body { get; set; }
}
