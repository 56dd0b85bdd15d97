/*
 * Controller command response whose body deserializes into a CardFormatContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class CardFormatResponse : CmdResponse
{
    public CardFormatContract Body { get; set; }
}
