/*
 * Controller command response whose body deserializes into a HolidayListContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class HolidayListResponse : CmdResponse
{
    public HolidayListContract Body { get; set; }
}
