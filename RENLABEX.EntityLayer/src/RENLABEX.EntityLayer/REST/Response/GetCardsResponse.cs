/*
 * Controller command response whose body deserializes into a CardsContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class GetCardsResponse : CmdResponse
{
    public CardsContract Body { get; set; }
}
